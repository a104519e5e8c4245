/*
 * Switches a mode on or off on the device by sending AT+USPS with 1 or 0, and reports success when
 * any reply line contains OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class BluetoothSetSpsModeCommand : IProductCommand<bool>
{
    private bool _enable;
    
    public BluetoothSetSpsModeCommand(bool enable)
    {
        _enable = enable;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        int enable = _enable ? 1 : 0;
        var lines = await controller.SendCommandAsync($"AT+USPS={enable}");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
