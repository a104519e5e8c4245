/*
 * Exposes the product's current Wi-Fi access point model to the UI and pushes configuration
 * changes to the device through the access point manager. The constructor needs the manager to
 * already hold a current access point and throws if it does not. It then feeds station connect and
 * disconnect events into the model's Stations list, and re-raises the model's property and
 * collection changes as this object's own notifications. ApplyConfigAsync sends SSID and channel,
 * then security, then the activation state. It copies values into the model only when the manager
 * reports success.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using scenter2.Controllers;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels {
    /// <summary>
    /// A feature (page) that manages the Wifi access point of the product
    /// </summary>
    public sealed class WifiAccessPointFeature : ProductFeatureBase, IProductFeatureLifecycle
    {
        private readonly WifiAccessPointManager _mgr;
        /// <summary>
        /// The access point instance is fixed at construction. Every pass-through property and
        /// every handler refers to this one instance.
        /// </summary>
        private readonly WifiAccessPoint        _ap;

        public WifiAccessPointFeature(ProductViewModel product)
            : base(product)
        {
            _mgr = Product.Controller.WifiAccessPointManager;
            _ap  = _mgr.CurrentAccessPoint 
                 ?? throw new InvalidOperationException("WifiAccessPointManager.CurrentAccessPoint is null.");

            // Forward manager events & model changes
            _mgr.StationConnected    += OnStationConnected;
            _mgr.StationDisconnected += OnStationDisconnected;
            _ap.PropertyChanged      += OnApChanged;
            if (_ap.Stations is INotifyCollectionChanged incc)
                incc.CollectionChanged += OnStationsChanged;
        }

        // ===== Properties =====

        public bool IsActive        => _ap.IsActive;
        /// <summary>
        /// These properties have no storage of their own. The UI is told of changes by OnApChanged,
        /// which re-raises the model's property name, so each name here must match the model's
        /// name.
        /// </summary>
        public string IpAddress     => _ap.IpAddress;
        public string SubnetMask    => _ap.SubnetMask;
        public string Gateway       => _ap.Gateway;
        public string Dns1          => _ap.Dns1;
        public string Dns2          => _ap.Dns2;
        public string Ipv6Address   => _ap.Ipv6Address;
        public string Ssid          => _ap.Ssid;
        public int    Channel       => _ap.Channel;
        public int    SecurityMode  => _ap.SecurityMode;
        public int    WpaVersion    => _ap.WpaVersion;
        public string WpaPassword   => _ap.WpaPassword;
        public ObservableCollection<string> Stations => _ap.Stations;
        /// <summary>
        /// This count is derived, so it is raised by OnStationsChanged on every add or remove, and
        /// also when the model reports Stations itself as changed.
        /// </summary>
        public int    StationCount   => Stations.Count;

        // ===== Lifecycle: Tab opened/closed =====

        public Task OnConnectedAsync() => RefreshAsync();
        public Task OnDisconnectedAsync() => Task.CompletedTask; // (no extra timers owned here)

        // ===== Commands exposed to XAML =====

        public async Task RefreshAsync()
        {
            // Pull latest from device and update model
            await Product.Controller.WifiAccessPointManager.LoadProductConfigurationAsync();
            await Task.CompletedTask;
        }

        /// <summary>
        /// Each step runs on its own, and a failed step does not stop the later ones. For example,
        /// with ssid "", channel 6, securityMode 0 and activate true, the SSID and channel step is
        /// skipped, while open security and activation are still sent.
        /// </summary>
        public async Task ApplyConfigAsync(
            string ssid, 
            int    channel, 
            int    securityMode, 
            string wpaPassword,
            int    wpaVersion,
            bool   activate)
        {
            // SSID/channel first
            if (!string.IsNullOrWhiteSpace(ssid) && channel > 0 && 
                await _mgr.SetAccessPointConnectionParametersAsync(ssid, channel, default))
            {
                _ap.Ssid    = ssid;
                _ap.Channel = channel;
            }

            // Security
            if (securityMode == 0)
            {
                // A securityMode of 0 means open. Any other value takes the WPA branch with the
                // given password and version.
                if (await _mgr.SetAccessPointSecurityModeOpenAsync(default))
                {
                    _ap.SecurityMode = securityMode;
                }
            }
            else if (await _mgr.SetAccessPointSecurityModeWpaAsync(wpaPassword ?? string.Empty, wpaVersion, default))
            {
                // A null password is sent to the device as an empty string, but the model stores
                // wpaPassword exactly as it was passed.
                _ap.SecurityMode = securityMode;
                _ap.WpaPassword  = wpaPassword;
            }

            // Activate if requested
            if (activate)
                await _mgr.ActivateAccessPointAsync(default);
            else
                await _mgr.DeactivateAccessPointAsync(default);
        }

        /// <summary>
        /// These only call the manager and do not change the model here.
        /// </summary>
        public Task ActivateAsync()   => _mgr.ActivateAccessPointAsync(default);
        public Task DeactivateAsync() => _mgr.DeactivateAccessPointAsync(default);

        // ===== Event handlers =====

        private void OnApChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raise simple properties
            OnPropertyChanged(e.PropertyName);
            if (e.PropertyName == nameof(WifiAccessPoint.Stations))
                OnPropertyChanged(nameof(StationCount));
        }

        /// <summary>
        /// This runs for each change to the Stations collection that the constructor subscribed to.
        /// </summary>
        private void OnStationsChanged(object? s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(StationCount));
        }

        private void OnStationConnected(string mac)
        {
            // Add does not check for duplicates, so a repeated connect event for the same MAC
            // lists it twice. Remove takes out only the first match and does nothing if the MAC is
            // absent.
            _ap.Stations.Add(mac);
        }

        private void OnStationDisconnected(string mac)
        {
            _ap.Stations.Remove(mac);
        }

        /// <summary>
        /// This detaches the four subscriptions made in the constructor, including the collection
        /// handler under the same type check.
        /// </summary>
        public override void Dispose()
        {
            _mgr.StationConnected    -= OnStationConnected;
            _mgr.StationDisconnected -= OnStationDisconnected;
            _ap.PropertyChanged      -= OnApChanged;
            if (_ap.Stations is INotifyCollectionChanged incc)
                incc.CollectionChanged -= OnStationsChanged;
        }
    }
}
