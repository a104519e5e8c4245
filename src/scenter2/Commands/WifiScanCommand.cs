/*
 * Runs a Wi-Fi scan and turns each +UWSSC result line into a new WifiConnection, returning them in
 * reply order. Lines of other kinds are skipped, and an empty list means nothing parsed.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class WifiScanCommand : IProductCommand<List<WifiConnection>>
{
    private readonly bool _activeScan;

    public WifiScanCommand(bool activeScan)
    {
        _activeScan = activeScan;
    }

    public async Task<List<WifiConnection>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var results = new List<WifiConnection>();
        // An active scan sends 0 and a passive one sends 1. This is the only command here that
        // passes a second argument, 10000, to SendCommandAsync.
        var lines = await controller.SendCommandAsync($"AT+UWSSC={(_activeScan ? 0 : 1)}", 10000);

        foreach (var line in lines)
        {
            if (TryParse(line, out var network))
                results.Add(network);
        }
        return results;
    }

    // +UWSSC:<bssid>,"<ssid>",<channel>,<rssi>,<auth_suites>,<unicast_ciphers>,<group_ciphers>
    private static bool TryParse(string line, out WifiConnection network)
    {
        network = null;
        if (!line.StartsWith("+UWSSC:")) return false;

        var parts = line.Substring("+UWSSC:".Length).Split(',');
        // Lines with fewer than seven comma-separated fields are dropped. Each numeric field that
        // fails to parse becomes 0 rather than discarding the network.
        if (parts.Length < 7) return false;

        network = new WifiConnection
        {
            Bssid = parts[0],
            Ssid = parts[1].Trim('\"'),
            Channel = int.TryParse(parts[2], out int channel) ? channel : 0,
            Rssi = int.TryParse(parts[3], out int rssi) ? rssi : 0,
            AuthenticationSuites = int.TryParse(parts[4], out int auth) ? auth : 0,
            UnicastCiphers = int.TryParse(parts[5], out int unicast) ? unicast : 0,
            GroupCiphers = int.TryParse(parts[6], out int group) ? group : 0
        };
        return true;
    }
}
