/*
 * Sends a command carrying the given connection handle and returns true when any reply line
 * contains the substring "OK", and false otherwise, including when no lines come back.
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothDisconnectSpsCommand : IProductCommand<bool>
{
    private int _connectionHandle;

    public BluetoothDisconnectSpsCommand(int connectionHandle)
    {
        this._connectionHandle = connectionHandle;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+XXX={_connectionHandle}");
        return lines.Any(l => l.Contains("OK"));
    }
}
