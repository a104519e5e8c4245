/*
 * Sends the SSID in quotes as AT+UWSCP=0,"<ssid>" and treats any reply line containing OK as
 * success; the SSID is passed as given.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class SetWifiSsidCommand : IProductCommand<bool>
{
    private readonly string _ssid;
    
    public SetWifiSsidCommand(string ssid)
    {
        _ssid = ssid;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWSCP=0,\"{_ssid}\"");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
