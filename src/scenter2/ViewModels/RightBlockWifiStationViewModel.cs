/*
 * Wi-Fi station panel for one product. It exposes the WifiStationFeature's link details as
 * bindable properties, using N/A for missing text and -1 for missing numbers. Feature and product
 * PropertyChanged events are re-raised under matching names. ShowPanel needs both a connected
 * feature and an open product, so either side raises it. The disconnect command calls the feature,
 * the widget commands open the socket and MQTT widgets through the launcher, and Dispose detaches
 * both subscriptions.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Services;

namespace scenter2.ViewModels;

public partial class RightBlockWifiStationViewModel : ObservableObject
{
    private readonly ProductViewModel _product;
    private readonly WifiStationFeature _feature;
    private readonly IWidgetLauncher _launcher;

    public bool IsValid => _product.HasWifi;
    public bool IsOpen => _product.IsOpen;
    /// <summary>
    /// For example, a connected feature on a closed product gives false; each side raises this name
    /// when its half changes.
    /// </summary>
    public bool ShowPanel => _feature.IsConnected && _product.IsOpen;
    public bool IsConnected => _feature.IsConnected;
    public string IpAddress => _feature.IpAddress ?? "N/A";
    public string Bssid => _feature.Bssid ?? "N/A";
    public string Ssid => _feature.Ssid ?? "N/A";
    /// <summary>
    /// A null reading is shown as -1, here and in the numeric properties below.
    /// </summary>
    public int Rssi => _feature.Rssi ?? -1;
    public int Channel => _feature.Channel ?? -1;
    public int AuthenticationSuites => _feature.AuthenticationSuites ?? -1;
    public int UnicastCiphers => _feature.UnicastCiphers ?? -1;
    public int GroupCiphers => _feature.GroupCiphers ?? -1;
    public string SubnetMask => _feature.SubnetMask ?? "N/A";
    public string Gateway => _feature.Gateway ?? "N/A";
    public string Dns1 => _feature.Dns1 ?? "N/A";
    public string Dns2 => _feature.Dns2 ?? "N/A";
    public string Ipv6Address => _feature.Ipv6Address ?? "N/A";

    /// <summary>
    /// Resolves the feature once from the product and subscribes to both; Dispose detaches from
    /// these same instances.
    /// </summary>
    public RightBlockWifiStationViewModel(ProductViewModel product, IWidgetLauncher launcher)
    {
        _product = product;
        _launcher = launcher;
        _feature = _product.GetFeature<WifiStationFeature>();

        _product.PropertyChanged += OnProductChanged;
        _feature.PropertyChanged += OnFeatureChanged;
    }

    /// <summary>
    /// IsOpen also feeds ShowPanel; HasWifi is forwarded as IsValid.
    /// </summary>
    private void OnProductChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ProductViewModel.IsOpen))
        {
            OnPropertyChanged(nameof(IsOpen));
            OnPropertyChanged(nameof(ShowPanel));
        }
        if (e.PropertyName is nameof(ProductViewModel.HasWifi))
            OnPropertyChanged(nameof(IsValid));
    }

    /// <summary>
    /// Each case re-raises the same-named property, and IsConnected also re-raises ShowPanel. Names
    /// not listed are ignored.
    /// </summary>
    private void OnFeatureChanged(object? s, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(WifiStationFeature.IsConnected):
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(ShowPanel));
                break;
            case nameof(WifiStationFeature.Bssid):
                OnPropertyChanged(nameof(Bssid));
                break;
            case nameof(WifiStationFeature.Ssid):
                OnPropertyChanged(nameof(Ssid));
                break;
            case nameof(WifiStationFeature.Rssi):
                OnPropertyChanged(nameof(Rssi));
                break;
            case nameof(WifiStationFeature.Channel):
                OnPropertyChanged(nameof(Channel));
                break;
            case nameof(WifiStationFeature.AuthenticationSuites):
                OnPropertyChanged(nameof(AuthenticationSuites));
                break;
            case nameof(WifiStationFeature.UnicastCiphers):
                OnPropertyChanged(nameof(UnicastCiphers));
                break;
            case nameof(WifiStationFeature.GroupCiphers):
                OnPropertyChanged(nameof(GroupCiphers));
                break;
            case nameof(WifiStationFeature.IpAddress):
                OnPropertyChanged(nameof(IpAddress));
                break;
            case nameof(WifiStationFeature.SubnetMask):
                OnPropertyChanged(nameof(SubnetMask));
                break;
            case nameof(WifiStationFeature.Gateway):
                OnPropertyChanged(nameof(Gateway));
                break;
            case nameof(WifiStationFeature.Dns1):
                OnPropertyChanged(nameof(Dns1));
                break;
            case nameof(WifiStationFeature.Dns2):
                OnPropertyChanged(nameof(Dns2));
                break;
            case nameof(WifiStationFeature.Ipv6Address):
                OnPropertyChanged(nameof(Ipv6Address));
                break;
        }
    }

    /// <summary>
    /// Must run when the panel is discarded, or the product and feature keep this instance alive
    /// through their handlers.
    /// </summary>
    public void Dispose()
    {
        _product.PropertyChanged -= OnProductChanged;
        _feature.PropertyChanged -= OnFeatureChanged;
    }

    /// <summary>
    /// Generates DisconnectWifiCommand, because the toolkit drops the Async suffix from the command
    /// name.
    /// </summary>
    [RelayCommand]
    public async Task DisconnectWifiAsync()
    {
        await _feature.DisconnectAsync();
    }

    [RelayCommand]
    private void OpenConnectionsWidget()
    {
        _launcher.Show(_product, WidgetKind.SocketConnections);
    }

    /// <summary>
    /// Opens the MQTT connection widget for the same product.
    /// </summary>
    [RelayCommand]
    private void OpenMqttConnectionWidget()
    {
        _launcher.Show(_product, WidgetKind.MqttConnection);
    }
}
