/*
 * Sends an ACL disconnect for the given connection handle and reports success when any reply line
 * contains "OK" anywhere in it.
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothDisconnectAclCommand : IProductCommand<bool>
{
    private int _connectionHandle;

    public BluetoothDisconnectAclCommand(int connectionHandle)
    {
        this._connectionHandle = connectionHandle;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        //AT + UBTDC =
        var lines = await controller.SendCommandAsync($"AT+UBTDC={_connectionHandle}");
        return lines.Any(l => l.Contains("OK"));
    }
}
