/*
 * Reads the station interface's network status into the WifiConnection given to the constructor,
 * mapping each numbered status line to one address field.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class WifiNetworkStatusCommand : IProductCommand<bool>
{
    private readonly WifiConnection _wifiConnection;

    public WifiNetworkStatusCommand(WifiConnection wifiConnection)
    {
        _wifiConnection = wifiConnection;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWSNST?");

        // Lines are parsed before OK is checked, so fields are updated even when the reply lacks
        // OK and the command returns false.
        foreach (var line in lines)
            Parse(line);

        return lines.Any(l => l.Contains("OK"));
    }

    // +UWSNST:<status_id>,<address>  (0 IPv4, 1 mask, 2 gateway, 3 DNS 1, 4 DNS 2, 5 IPv6)
    private void Parse(string line)
    {
        if (!line.StartsWith("+UWSNST:")) return;

        // The number before the first comma picks the field, and the rest, with its quotes
        // trimmed, becomes the value. Ids outside 0 to 5 are skipped.
        var fields = line.Substring("+UWSNST:".Length).Split(',', 2);
        if (fields.Length < 2 || !int.TryParse(fields[0], out int id)) return;

        var value = fields[1].Trim('\"');
        switch (id)
        {
            case 0: _wifiConnection.IpAddress = value; break;
            case 1: _wifiConnection.SubnetMask = value; break;
            case 2: _wifiConnection.Gateway = value; break;
            case 3: _wifiConnection.Dns1 = value; break;
            case 4: _wifiConnection.Dns2 = value; break;
            case 5: _wifiConnection.Ipv6Address = value; break;
        }
    }
}
