/*
 * Sends AT+UWSDC and, only when a reply line contains OK, clears the passed WifiConnection in
 * place: its text fields become null and its numeric fields -1.
 */
using System.Windows;
using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.Commands;

public class StopWifiConnectionCommand : IProductCommand<bool>
{
    private WifiConnection _wifiDevice;

    public StopWifiConnectionCommand(WifiConnection wifiDevice)
    {
        _wifiDevice = wifiDevice;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWSDC");

        // check if any lines contain "OK"
        bool success = lines.Any(l => l.Contains("OK"));
        
        
        if (success)
        {
            // The object is changed only on success, so after a failed reply it keeps its earlier
            // values and the method returns false.
            _wifiDevice.IsConnected = false;
            _wifiDevice.IpAddress = null;
            _wifiDevice.Bssid = null;
            _wifiDevice.Ssid = null;
            _wifiDevice.Channel = -1;
            _wifiDevice.Rssi = -1;
            _wifiDevice.AuthenticationSuites = -1;
            _wifiDevice.UnicastCiphers = -1;
            _wifiDevice.GroupCiphers = -1;
            _wifiDevice.SubnetMask = null;
            _wifiDevice.Gateway = null;
            _wifiDevice.Dns1 = null;
            _wifiDevice.Dns2 = null;
            _wifiDevice.Ipv6Address = null;
            
            return true;
        }
        
        return false;
    }
}
