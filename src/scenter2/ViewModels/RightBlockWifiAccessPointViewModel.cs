/*
 * Wraps a product and its Wi-Fi access point feature so a view can bind to them, passing their
 * values through as read-only properties and forwarding their change notifications. Four product
 * properties are mapped to this model's own names, feature changes are re-raised under the same
 * name, and changes to the station collection raise StationCount. The commands hand the work to
 * the feature or the product. Dispose detaches all three handlers, which would otherwise keep this
 * object reachable from the product, the feature and the collection.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;

namespace scenter2.ViewModels;

public sealed class RightBlockWifiAccessPointViewModel : ObservableObject, IDisposable
{
    private readonly ProductViewModel _product;
    private readonly WifiAccessPointFeature _feature;
    /// <summary>
    /// Kept so that Dispose can unsubscribe from the same collection instance that was captured in
    /// the constructor; it stays null when Stations does not raise collection events.
    /// </summary>
    private INotifyCollectionChanged? _stationsNcc;

    public bool IsValid => _product.HasWifi;
    public bool IsOpen => _product.IsOpen;
    public bool IsWifiConnected => _product.IsWifiConnected;
    public bool IsApUp => _product.IsApUp;

    public string? Ssid => _feature.Ssid;
    public int Channel => _feature.Channel;
    public int SecurityMode => _feature.SecurityMode;
    public bool IsActive => _feature.IsActive;
    public string? IpAddress => _feature.IpAddress;
    public string? SubnetMask => _feature.SubnetMask;
    public string? Gateway => _feature.Gateway;
    public string? Dns1 => _feature.Dns1;
    public string? Dns2 => _feature.Dns2;
    public string? Ipv6Address => _feature.Ipv6Address;
    public int StationCount => _feature.StationCount;

    public IAsyncRelayCommand ActivateCommand { get; }
    public IAsyncRelayCommand DeactivateCommand { get; }
    public IRelayCommand OpenWidgetCommand { get; }

    public RightBlockWifiAccessPointViewModel(ProductViewModel product)
    {
        _product = product;
        _feature = _product.GetFeature<WifiAccessPointFeature>();

        // The toolkit's AsyncRelayCommand by default reports CanExecute false while a previous run
        // is pending, so a repeated click is ignored until ActivateAsync finishes.
        ActivateCommand = new AsyncRelayCommand(_feature.ActivateAsync);
        DeactivateCommand = new AsyncRelayCommand(_feature.DeactivateAsync);
        OpenWidgetCommand = new RelayCommand(() => _product.EnsureWidget(WidgetKind.WifiApConfig));

        _product.PropertyChanged += OnProductChanged;
        _feature.PropertyChanged += OnFeatureChanged;

        // StationCount is derived from this collection, so its add and remove events are the only
        // way a count change reaches the view.
        if (_feature.Stations is INotifyCollectionChanged ncc)
        {
            _stationsNcc = ncc;
            _stationsNcc.CollectionChanged += OnStationsChanged;
        }
    }

    private void OnStationsChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(StationCount));
    }

    private void OnProductChanged(object? s, PropertyChangedEventArgs e)
    {
        // The product's names differ from this model's (HasWifi becomes IsValid), so each one is
        // mapped explicitly and any other product property is ignored.
        if (e.PropertyName == nameof(ProductViewModel.IsOpen))
            OnPropertyChanged(nameof(IsOpen));
        if (e.PropertyName is nameof(ProductViewModel.HasWifi))
            OnPropertyChanged(nameof(IsValid));
        if (e.PropertyName is nameof(ProductViewModel.IsWifiConnected))
            OnPropertyChanged(nameof(IsWifiConnected));
        if (e.PropertyName is nameof(ProductViewModel.IsApUp))
            OnPropertyChanged(nameof(IsApUp));
    }

    private void OnFeatureChanged(object? s, PropertyChangedEventArgs e)
    {
        // This relies on the feature's property names matching this model's pass-through names, so
        // that a change to Ssid raises Ssid here; a null or empty name is forwarded as is, which
        // bindings treat as every property changing.
        OnPropertyChanged(e.PropertyName);
        // Stations itself is not exposed here, so replacing it is shown to the view as a change of
        // StationCount.
        if (e.PropertyName == nameof(WifiAccessPointFeature.Stations))
            OnPropertyChanged(nameof(StationCount));
    }

    public void Dispose()
    {
        _product.PropertyChanged -= OnProductChanged;
        _feature.PropertyChanged -= OnFeatureChanged;
        if (_stationsNcc is not null)
            _stationsNcc.CollectionChanged -= OnStationsChanged;
    }
}
