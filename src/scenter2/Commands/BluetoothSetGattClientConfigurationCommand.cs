/*
 * Writes a client configuration value to a descriptor on a connection and reports success when any
 * reply line contains "OK".
 */
using scenter2.Enums;
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetGattClientConfigurationCommand : IProductCommand<bool>
{
    private int _connectionHandle, _descriptorHandle;
    private GattClientConfig _config;
    public BluetoothSetGattClientConfigurationCommand(int connectionHandle, int descriptorHandle, GattClientConfig config)
    {
        _connectionHandle = connectionHandle;
        _descriptorHandle = descriptorHandle;
        _config = config;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        //UBTGCCW = 0, 70, 3
        var lines = await controller.SendCommandAsync($"AT+UBTGCCW={this._connectionHandle},{this._descriptorHandle},{(int)this._config}");
        return lines.Any(l => l.Contains("OK"));
    }
}
