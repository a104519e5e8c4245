/*
 * Queries the access point's network status, copies each reported address into the shared
 * WifiAccessPoint, then derives IsActive from the IPv4 address. A reply without OK returns false
 * before anything is written, so the model keeps its earlier values.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class WifiAccessPointGetNetworkStatusCommand : IProductCommand<bool>
{
    private readonly WifiAccessPoint _wifiAccessPoint;

    public WifiAccessPointGetNetworkStatusCommand(WifiAccessPoint wifiAccessPoint)
    {
        _wifiAccessPoint = wifiAccessPoint;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWAPNST?");
        if (!lines.Any(l => l.Contains("OK"))) return false;

        foreach (var line in lines)
            Parse(line);

        // The access point is up while its interface has an address
        _wifiAccessPoint.IsActive = !string.IsNullOrEmpty(_wifiAccessPoint.IpAddress) && _wifiAccessPoint.IpAddress != "0.0.0.0";
        return true;
    }

    // +UWAPNST:<status_id>,<address>  (0 IPv4, 1 mask, 2 gateway, 3 DNS 1, 4 DNS 2, 5 IPv6)
    private void Parse(string line)
    {
        if (!line.StartsWith("+UWAPNST:")) return;

        var fields = line.Substring("+UWAPNST:".Length).Split(',', 2);
        if (fields.Length < 2 || !int.TryParse(fields[0], out int id)) return;

        var value = fields[1].Trim('\"');
        // Unknown ids are ignored, and a field not reported in this reply keeps its previous
        // value.
        switch (id)
        {
            case 0: _wifiAccessPoint.IpAddress = value; break;
            case 1: _wifiAccessPoint.SubnetMask = value; break;
            case 2: _wifiAccessPoint.Gateway = value; break;
            case 3: _wifiAccessPoint.Dns1 = value; break;
            case 4: _wifiAccessPoint.Dns2 = value; break;
            case 5: _wifiAccessPoint.Ipv6Address = value; break;
        }
    }
}
