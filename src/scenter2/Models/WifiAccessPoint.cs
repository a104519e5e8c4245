/*
 * Observable models for Wi-Fi access point settings and a Wi-Fi station connection.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace scenter2.Models
{
    public partial class WifiAccessPoint : ObservableObject
    {
        public WifiAccessPoint()
        {
        }

        /// <summary>
        /// Get-only, so added or removed stations are reported through collection events, not
        /// property changes.
        /// </summary>
        public ObservableCollection<string> Stations { get; } = new();

        [ObservableProperty]
        private bool isActive = false;

        [ObservableProperty]
        private string ipAddress;
        [ObservableProperty]
        private string subnetMask;
        [ObservableProperty]
        private string gateway;
        [ObservableProperty]
        private string dns1;
        [ObservableProperty]
        private string dns2;
        [ObservableProperty]
        private string ipv6Address;

        /// <summary>
        /// The toolkit generates Ssid, Channel and the rest from these fields, and only those
        /// generated properties raise change notifications.
        /// </summary>
        [ObservableProperty]
        public string ssid;
        [ObservableProperty]
        public int channel;
        [ObservableProperty]
        public int securityMode;
        [ObservableProperty]
        public int wpaVersion;
        [ObservableProperty]
        public string wpaPassword;
    }

    /// <summary>
    /// Although it derives from ObservableObject, its auto-properties raise no change
    /// notifications.
    /// </summary>
    public class WifiConnection : ObservableObject
    {
        public WifiConnection()
        {
            
        }

        public string Bssid { get; set; }
        public string Ssid { get; set; }
        public int Rssi { get; set; }
        public int Channel { get; set; }
        public int AuthenticationSuites { get; set; }
        public int UnicastCiphers { get; set; }
        public int GroupCiphers { get; set; }
        public bool IsConnected { get; set; } = false;
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; }
        public string Ipv6Address { get; set; }
    }

}
