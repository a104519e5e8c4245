/*
 * Sets the local device name by sending it as it is between double quotes, and returns true when
 * any reply line contains "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetLocalNameCommand : IProductCommand<bool>
{
    private string _localName;
    public BluetoothSetLocalNameCommand(string localName)
    {
        _localName = localName;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTLN=\"" + _localName + "\"");
        return lines.Any(l => l.Contains("OK"));
    }
}
