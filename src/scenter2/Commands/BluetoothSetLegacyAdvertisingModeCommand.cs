/*
 * Starts or stops legacy advertising with two separate commands, "AT+UBTAL" to enable and
 * "AT+UBTALD" to disable, and returns true when any reply line contains "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetLegacyAdvertisingModeCommand : IProductCommand<bool>
{
    private bool _enable;
    public BluetoothSetLegacyAdvertisingModeCommand(bool enable)
    {
        _enable = enable;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = _enable ? await controller.SendCommandAsync("AT+UBTAL") : await controller.SendCommandAsync("AT+UBTALD");
        return lines.Any(l => l.Contains("OK"));
    }
}
