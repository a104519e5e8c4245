/*
 * Sends AT+UWSC=0 and, if any reply line contains OK, returns a new WifiConnection with only
 * IsConnected set; otherwise it returns null, and it doesn't wait for link events.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class StartWifiConnectionCommand : IProductCommand<WifiConnection>
{
    public async Task<WifiConnection> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWSC=0");

        // check if any lines contain "OK"
        bool success = lines.Any(l => l.Contains("OK"));
        
        
        if (success)
        {
            return new WifiConnection
            {
                IsConnected = true
            };
        }
        
        return null;
    }
}
