/*
 * Refreshes the Stations list of a WifiAccessPoint from the +UWAPCS lines of the AT+UWAPCS? reply,
 * and returns true if at least one station was added.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class WifiAccessPointGetConnectedStationsCommand : IProductCommand<bool>
{
    private WifiAccessPoint _wifiAccessPoint;
    
    public WifiAccessPointGetConnectedStationsCommand(WifiAccessPoint wifiAccessPointV)
    {
        _wifiAccessPoint = wifiAccessPointV;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        // The list is cleared before sending, so it stays empty when the reply has no station
        // lines or the command fails.
        _wifiAccessPoint.Stations.Clear();
        var lines = await controller.SendCommandAsync("AT+UWAPCS?");

        bool found = false;
        foreach (var line in lines)
        {
            if (Parse(line))
                found = true;
        }
       
        return found;
    }
    
    // +UWAPCS:"IB110  OS"
    private bool Parse(string line)
    {
        if (!line.StartsWith("+UWAPCS:")) return false;

        var parts = line.Split(":");
        if (parts.Length < 2) return false;

        // For +UWAPCS:"IB110  OS" this is "IB110  OS", and the trim below leaves IB110  OS; a name
        // containing ':' keeps only the part before it.
        var values = parts[1]; // don't need to split this, just trim the quotes

        // Add the station name to the list, removing any surrounding quotes
        _wifiAccessPoint.Stations.Add(values.Trim('\"'));


        return true;
    }
}
