/*
 * Shows a product's Bluetooth GATT server summary: whether the product has Bluetooth, whether it
 * is open, and how many services the feature holds. The count is set once in the constructor.
 * After that it is kept current only if the services collection raises change events. Product
 * changes are forwarded as notifications for IsValid and IsOpen, and Dispose detaches from both
 * sources.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class RightBlockBluetoothGattServerViewModel : ObservableObject, IDisposable
{
    private readonly ProductViewModel         _product;
    private readonly BluetoothGattServerFeature _feature;
    private readonly IWidgetLauncher          _launcher;
    private INotifyCollectionChanged?         _servicesNcc;

    [ObservableProperty] private int bluetoothMode;
    [ObservableProperty] private int servicesCount;

    public bool IsValid => _product.HasBluetooth;
    public bool IsOpen  => _product.IsOpen;

    public RightBlockBluetoothGattServerViewModel(ProductViewModel product, IWidgetLauncher launcher)
    {
        _product  = product;
        _launcher = launcher;
        _feature  = _product.GetFeature<BluetoothGattServerFeature>();

        _product.PropertyChanged += OnProductChanged;

        // A null Services gives 0, and later changes are seen only if the collection implements
        // INotifyCollectionChanged.
        ServicesCount = _feature.Services?.Count ?? 0;
        HookServices(_feature.Services);
    }

    private void HookServices(object? services)
    {
        if (services is INotifyCollectionChanged ncc)
        {
            _servicesNcc = ncc;
            _servicesNcc.CollectionChanged += OnServicesChanged;
        }
    }

    private void UnhookServices()
    {
        if (_servicesNcc is not null)
        {
            _servicesNcc.CollectionChanged -= OnServicesChanged;
            // Clearing the field makes a second Dispose call do nothing.
            _servicesNcc = null;
        }
    }

    private void OnServicesChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // The count comes from the collection that raised the event, so 3 services plus one add
        // gives 4. Without a countable sender, only a notification is raised and ServicesCount
        // keeps its old value.
        if (sender is ICollection coll)
            ServicesCount = coll.Count;
        else
            OnPropertyChanged(nameof(ServicesCount));
    }

    private void OnProductChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ProductViewModel.IsOpen):       OnPropertyChanged(nameof(IsOpen));  break;
            case nameof(ProductViewModel.HasBluetooth): OnPropertyChanged(nameof(IsValid)); break;
        }
    }

    [RelayCommand]
    private void OpenWidget() => _launcher.Show(_product, WidgetKind.BluetoothGattServer);

    public void Dispose()
    {
        _product.PropertyChanged -= OnProductChanged;
        UnhookServices();
    }
}
