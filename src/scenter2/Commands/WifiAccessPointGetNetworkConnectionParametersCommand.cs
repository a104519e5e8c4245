/*
 * Queries the access point's SSID and channel and writes them into the WifiAccessPoint given to
 * the constructor. The result tells whether a usable +UWAPCP line came back.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class WifiAccessPointGetNetworkConnectionParametersCommand : IProductCommand<bool>
{
    private readonly WifiAccessPoint _wifiAccessPoint;

    public WifiAccessPointGetNetworkConnectionParametersCommand(WifiAccessPoint wifiAccessPoint)
    {
        _wifiAccessPoint = wifiAccessPoint;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWAPCP?");

        foreach (var line in lines)
        {
            // +UWAPCP:"<ssid>",<channel>
            if (!line.StartsWith("+UWAPCP:")) continue;

            var fields = line.Substring("+UWAPCP:".Length).Split(',');
            // Only the first +UWAPCP line is used. If it lacks a channel field, the command fails
            // instead of trying later lines.
            if (fields.Length < 2) return false;

            _wifiAccessPoint.Ssid = fields[0].Trim('\"');
            _wifiAccessPoint.Channel = int.TryParse(fields[1], out int channel) ? channel : 0;
            return true;
        }
        return false;
    }
}
