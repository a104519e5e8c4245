/*
 * Switches background discovery on or off and, through the two-argument constructor, also sends a
 * second flag taken from enableUrcs. Success is any reply line containing "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetBackgroundDiscoveryModeCommand : IProductCommand<bool>
{
    /// <summary>
    /// The -1 initializer applies only to _urcs. The one-argument constructor leaves it at -1, so
    /// ExecuteAsync omits the second parameter; enable=true with enableUrcs=false sends
    /// "AT+UBTBGD=1,0".
    /// </summary>
    private int _mode,_urcs = -1;
    public BluetoothSetBackgroundDiscoveryModeCommand(bool enable, bool enableUrcs)
    {
        _mode = enable ? 1 : 0;
        _urcs = enableUrcs ? 1 : 0;
    }
    public BluetoothSetBackgroundDiscoveryModeCommand(bool enable)
    {
        _mode = enable ? 1 : 0;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = (_urcs != -1) 
            ? await controller.SendCommandAsync($"AT+UBTBGD={_mode},{_urcs}")
            : await controller.SendCommandAsync($"AT+UBTBGD={_mode}");
        return lines.Any(l => l.Contains("OK"));
    }
}
