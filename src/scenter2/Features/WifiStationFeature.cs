/*
 * Tracks the product's current Wi-Fi station connection and exposes its fields as flat properties
 * for binding. The constructor subscribes to the manager's connect and disconnect events. Those
 * handlers run through the optional dispatcher and set Current. Current's setter moves the
 * PropertyChanged subscription from the old connection to the new one and re-raises every proxy.
 * OnCurrentChanged forwards single field changes. Dispose removes every subscription.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Threading.Tasks;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;
namespace scenter2.Features;
public sealed partial class WifiStationFeature : ProductFeatureBase, IProductFeatureLifecycle {
    private readonly IDispatcherService? _dispatcher;
    private WifiConnection? _current;
    /// <summary>
    /// The old connection is unhooked before it is replaced and the new one is hooked afterwards,
    /// so changes are forwarded only from the current object. All proxies are raised because they
    /// all change at once. IsConnected follows the connection's own flag.
    /// </summary>
    public WifiConnection? Current { get => _current; private set { if (_current is not null) _current.PropertyChanged -= OnCurrentChanged; SetProperty(ref _current, value); if (_current is not null) _current.PropertyChanged += OnCurrentChanged; RaiseAllProxies(); IsConnected = _current?.IsConnected == true; } }
    /// <summary>
    /// With no connection, each proxy property returns null.
    /// </summary>
    public string? Bssid => Current?.Bssid;
    public string? Ssid => Current?.Ssid;
    public int? Rssi => Current?.Rssi;
    public int? Channel => Current?.Channel;
    public int? AuthenticationSuites => Current?.AuthenticationSuites;
    public int? UnicastCiphers => Current?.UnicastCiphers;
    public int? GroupCiphers => Current?.GroupCiphers;
    public string? IpAddress => Current?.IpAddress;
    public string? SubnetMask => Current?.SubnetMask;
    public string? Gateway => Current?.Gateway;
    public string? Dns1 => Current?.Dns1;
    public string? Dns2 => Current?.Dns2;
    public string? Ipv6Address => Current?.Ipv6Address;
    [ObservableProperty] private bool isConnected;
    /// <summary>
    /// With no dispatcher, event handlers run on whatever thread the manager raises the event from.
    /// </summary>
    public WifiStationFeature(ProductViewModel product, IDispatcherService? dispatcher = null) : base(product) { _dispatcher = dispatcher; var m = Product.Controller.WifiStationManager; m.WifiConnected += OnWifiConnected; m.WifiDisconnected += OnWifiDisconnected; }
    /// <summary>
    /// Only the candidate's Ssid is passed on. The bool comes straight from the manager.
    /// </summary>
    public async Task<bool> ConnectAsync(WifiConnection candidate, string passphrase) => await Product.Controller.WifiStationManager.ConnectToWifiAsync(candidate.Ssid, passphrase);
    public Task OnConnectedAsync() => RefreshAsync();
    public Task OnDisconnectedAsync() => Task.CompletedTask;
    /// <summary>
    /// This only reloads configuration and does not set Current, which changes only through the
    /// manager events. The second await does nothing.
    /// </summary>
    public async Task RefreshAsync() { await Product.Controller.WifiStationManager.LoadProductConfigurationAsync(); await Task.CompletedTask; }
    public Task DisconnectAsync() => Product.Controller.WifiStationManager.DisconnectFromWifiAsync();
    /// <summary>
    /// Assigning Current derives IsConnected from the connection, and the next assignment then
    /// forces it to true.
    /// </summary>
    private void OnWifiConnected(WifiConnection connection) => Dispatch(() => { Current = connection; IsConnected = true; });
    /// <summary>
    /// Setting Current to null also unhooks the previous connection's PropertyChanged.
    /// </summary>
    private void OnWifiDisconnected(WifiConnection _) => Dispatch(() => { Current = null; IsConnected = false; });
    /// <summary>
    /// A change to the connection's IsConnected is raised and then re-derived locally. Property
    /// names not listed here are ignored.
    /// </summary>
    private void OnCurrentChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e) { switch (e.PropertyName) { case nameof(WifiConnection.Bssid): OnPropertyChanged(nameof(Bssid)); break; case nameof(WifiConnection.Ssid): OnPropertyChanged(nameof(Ssid)); break; case nameof(WifiConnection.Rssi): OnPropertyChanged(nameof(Rssi)); break; case nameof(WifiConnection.Channel): OnPropertyChanged(nameof(Channel)); break; case nameof(WifiConnection.AuthenticationSuites): OnPropertyChanged(nameof(AuthenticationSuites)); break; case nameof(WifiConnection.UnicastCiphers): OnPropertyChanged(nameof(UnicastCiphers)); break; case nameof(WifiConnection.GroupCiphers): OnPropertyChanged(nameof(GroupCiphers)); break; case nameof(WifiConnection.IsConnected): OnPropertyChanged(nameof(IsConnected)); IsConnected = Current?.IsConnected == true; break; case nameof(WifiConnection.IpAddress): OnPropertyChanged(nameof(IpAddress)); break; case nameof(WifiConnection.SubnetMask): OnPropertyChanged(nameof(SubnetMask)); break; case nameof(WifiConnection.Gateway): OnPropertyChanged(nameof(Gateway)); break; case nameof(WifiConnection.Dns1): OnPropertyChanged(nameof(Dns1)); break; case nameof(WifiConnection.Dns2): OnPropertyChanged(nameof(Dns2)); break; case nameof(WifiConnection.Ipv6Address): OnPropertyChanged(nameof(Ipv6Address)); break; } }
    private void RaiseAllProxies() { OnPropertyChanged(nameof(Bssid)); OnPropertyChanged(nameof(Ssid)); OnPropertyChanged(nameof(Rssi)); OnPropertyChanged(nameof(Channel)); OnPropertyChanged(nameof(AuthenticationSuites)); OnPropertyChanged(nameof(UnicastCiphers)); OnPropertyChanged(nameof(GroupCiphers)); OnPropertyChanged(nameof(IpAddress)); OnPropertyChanged(nameof(SubnetMask)); OnPropertyChanged(nameof(Gateway)); OnPropertyChanged(nameof(Dns1)); OnPropertyChanged(nameof(Dns2)); OnPropertyChanged(nameof(Ipv6Address)); }
    /// <summary>
    /// Enqueue defers the action to the dispatcher instead of running it inline.
    /// </summary>
    private void Dispatch(System.Action action) { if (_dispatcher is null) action(); else _dispatcher.Enqueue(action); }
    /// <summary>
    /// Unhooking stops the manager and the last connection from calling into this object after it
    /// is disposed.
    /// </summary>
    public override void Dispose() { var m = Product.Controller.WifiStationManager; m.WifiConnected -= OnWifiConnected; m.WifiDisconnected -= OnWifiDisconnected; if (_current is not null) _current.PropertyChanged -= OnCurrentChanged; }
}
