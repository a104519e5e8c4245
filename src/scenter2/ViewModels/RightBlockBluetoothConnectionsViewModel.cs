/*
 * Exposes a product's Bluetooth connection list to a side panel and keeps the panel's visibility
 * flags current. Product changes and connection-list changes become change notifications for the
 * derived flags, which are computed on each read rather than stored. A command opens the matching
 * widget, and Dispose detaches both event handlers.
 */
using System;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class RightBlockBluetoothConnectionsViewModel : ObservableObject, IDisposable
{
    private readonly ProductViewModel _product;
    private readonly BluetoothConnectionsFeature _feature;
    private readonly IWidgetLauncher _launcher;

    private INotifyCollectionChanged? _connectionsNcc;

    public bool IsValid        => _product.HasBluetooth;
    /// <summary>
    /// The panel needs at least one connection and an open product, and a change to either one
    /// raises ShowPanel.
    /// </summary>
    public bool ShowPanel      => HasConnections && _product.IsOpen;
    public System.Collections.ObjectModel.ObservableCollection<BluetoothConnectionFeature> Connections => _feature.Connections;
    public bool HasConnections => Connections.Count > 0;

    public RightBlockBluetoothConnectionsViewModel(ProductViewModel product, IWidgetLauncher launcher)
    {
        _product  = product;
        _launcher = launcher;
        _feature  = _product.GetFeature<BluetoothConnectionsFeature>();

        _product.PropertyChanged += OnProductChanged;

        // The instance is kept so Dispose detaches from the same collection it subscribed to.
        _connectionsNcc = _feature.Connections;
        _connectionsNcc.CollectionChanged += OnConnectionsChanged;
        
        OnPropertyChanged(nameof(HasConnections));
    }

    private void OnProductChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ProductViewModel.HasBluetooth)) OnPropertyChanged(nameof(IsValid));
        if (e.PropertyName == nameof(ProductViewModel.IsOpen))        OnPropertyChanged(nameof(ShowPanel));
    }

    /// <summary>
    /// Any add, remove or reset can move the count across zero, so both count-dependent flags are
    /// re-announced.
    /// </summary>
    private void OnConnectionsChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(HasConnections));
        OnPropertyChanged(nameof(ShowPanel));
    }

    [RelayCommand] private void OpenConnectionsWidget()
        => _launcher.Show(_product, WidgetKind.BluetoothConnections);

    public void Dispose()
    {
        _product.PropertyChanged -= OnProductChanged;
        if (_connectionsNcc is not null) _connectionsNcc.CollectionChanged -= OnConnectionsChanged;
    }
}
