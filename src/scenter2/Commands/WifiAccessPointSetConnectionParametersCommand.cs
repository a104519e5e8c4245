/*
 * Sets the access point's SSID and channel in one AT+UWAPCP write, with the SSID placed inside
 * quotes as given. Success means any reply line contains OK.
 */
namespace scenter2.Commands;

public class WifiAccessPointSetConnectionParametersCommand : IProductCommand<bool>
{
    private readonly string _ssid;
    private readonly int _channel;

    public WifiAccessPointSetConnectionParametersCommand(string ssid, int channel)
    {
        _ssid = ssid;
        _channel = channel;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWAPCP=\"{_ssid}\",{_channel}");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
