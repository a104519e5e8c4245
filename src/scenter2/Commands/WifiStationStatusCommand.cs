/*
 * Queries the station's current link with AT+UWSST and fills the shared WifiConnection from
 * numbered status lines. It returns whether any reply line contains OK.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class WifiStationStatusCommand : IProductCommand<bool>
{
    private readonly WifiConnection _wifiConnection;

    public WifiStationStatusCommand(WifiConnection wifiConnection)
    {
        _wifiConnection = wifiConnection;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWSST");

        // Every line is parsed before OK is checked, so the model is updated even when the command
        // then returns false.
        foreach (var line in lines)
            Parse(line);

        return lines.Any(l => l.Contains("OK"));
    }

    // +UWSST:<status_id>,<value>  (0 SSID, 1 BSSID, 2 channel, 3 connection status: 2 = connected, 4 RSSI)
    private void Parse(string line)
    {
        if (!line.StartsWith("+UWSST:")) return;

        var fields = line.Substring("+UWSST:".Length).Split(',', 2);
        if (fields.Length < 2 || !int.TryParse(fields[0], out int id)) return;

        var value = fields[1].Trim('\"');
        switch (id)
        {
            case 0: _wifiConnection.Ssid = value; break;
            case 1: _wifiConnection.Bssid = value; break;
            // Channel and RSSI fall back to 0 when the value is not an integer, so a malformed
            // line overwrites an earlier reading.
            case 2: _wifiConnection.Channel = int.TryParse(value, out int channel) ? channel : 0; break;
            // After quote trimming, any value other than 2, such as 0 or 1, sets IsConnected to
            // false.
            case 3: _wifiConnection.IsConnected = value == "2"; break;
            case 4: _wifiConnection.Rssi = int.TryParse(value, out int rssi) ? rssi : 0; break;
        }
    }
}
