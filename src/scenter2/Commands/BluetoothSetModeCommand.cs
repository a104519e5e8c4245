/*
 * Sets the Bluetooth mode by sending the given integer without range checks, and returns true when
 * any reply line contains "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetModeCommand : IProductCommand<bool>
{
    private int _mode;

    public BluetoothSetModeCommand(int mode)
    {
        this._mode = mode;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UBTM={_mode}");
        return lines.Any(l => l.Contains("OK"));
    }
}
