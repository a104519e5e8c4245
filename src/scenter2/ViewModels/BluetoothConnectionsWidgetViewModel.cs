/*
 * Hosts the list of Bluetooth connections for one product. Items holds one item view model per
 * connection in the feature's Connections collection. These are copied at construction and then
 * kept in step through collection change notifications, when that collection raises them.
 * HasConnections is derived from Items.Count and is raised by hand after each update.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;
using scenter2.Enums;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class BluetoothConnectionsWidgetViewModel
    : WidgetViewModel, IDisposable
{
    private readonly IWidgetLauncher _launcher;

    public override WidgetKind Kind => WidgetKind.BluetoothConnections;

    /// <summary>
    /// Returns a fixed text when no product is set; otherwise it combines the labeled name, name
    /// and port name.
    /// </summary>
    public override string WidgetLabel { 
        get { 
            if (Product == null) { 
                return "No product"; 
            } 
            return $"Bluetooth Connections - {Product.LabeledName} - {Product.Name} ({Product.PortName })"; 
        } 
    }

    public BluetoothConnectionsFeature Feature { get; }

    public bool HasConnections => Items.Count > 0;

    public ObservableCollection<BluetoothConnectionItemViewModel> Items { get; } = new();


    private INotifyCollectionChanged? _connsNcc;

    public BluetoothConnectionsWidgetViewModel(
        IWidgetLauncher launcher,
        ProductViewModel product,
        BluetoothConnectionsFeature feature)
        : base(product)
    {
        _launcher = launcher;

        Feature = feature;

        // Subscribes only if Connections raises change notifications; otherwise Items reflects
        // just the connections present now.
        if (Feature.Connections is INotifyCollectionChanged ncc)
        {
            _connsNcc = ncc;
            _connsNcc.CollectionChanged += OnBackendConnectionsChanged;
        }

        foreach (var backend in Feature.Connections) //  BluetoothConnectionFeature
            Items.Add(new BluetoothConnectionItemViewModel(_launcher, backend));

        X = 330; Y = 50; Width = 800; Height = 700;
        OnPropertyChanged(nameof(HasConnections));
    }

    private void OnBackendConnectionsChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems != null)
        {
            foreach (var it in e.NewItems)
                if (it is BluetoothConnectionFeature f)
                    Items.Add(new BluetoothConnectionItemViewModel(_launcher, f));
        }

        if (e.OldItems != null)
        {
            foreach (var it in e.OldItems)
                if (it is BluetoothConnectionFeature f)
                {
                    // Removal finds the item whose Feature equals the removed connection; if none
                    // matches, nothing is removed.
                    var vm = Items.FirstOrDefault(x => x.Feature == f);
                    if (vm != null) Items.Remove(vm);
                }
        }

        // HasConnections is computed, not stored, so bindings learn of a new count only through
        // this call.
        OnPropertyChanged(nameof(HasConnections));
    }

    public void Dispose()
    {
        if (_connsNcc != null) _connsNcc.CollectionChanged -= OnBackendConnectionsChanged;
    }
}
