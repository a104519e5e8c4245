/*
 * Bluetooth summary panel for one product. It reads IsOpen and HasBluetooth from the
 * ProductViewModel and the other values from its BluetoothFeature, then re-raises PropertyChanged
 * under its own names so bindings refresh. Both subscriptions are made in the constructor and
 * undone in Dispose, which the owner must call to drop them. OpenWidget shows the
 * BluetoothConfiguration widget through the launcher.
 */
using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Features;
using scenter2.Services;
using WidgetKind = scenter2.Enums.WidgetKind;

namespace scenter2.ViewModels;

public sealed partial class RightBlockBluetoothViewModel : ObservableObject, IDisposable
{
    private readonly ProductViewModel _product;
    private readonly BluetoothFeature _feature;
    private readonly IWidgetLauncher _launcher;

    public bool IsValid => _product.HasBluetooth;
    public bool IsOpen => _product.IsOpen;

    public int    BluetoothMode              => _feature.BluetoothMode;
    /// <summary>
    /// Shows an em dash while the feature has no local name.
    /// </summary>
    public string LocalName                  => _feature.LocalName ?? "—";
    public bool   IsLegacyAdvertisingEnabled => _feature.IsLegacyAdvertisingEnabled;
    public bool   IsSpsEnabled               => _feature.IsSpsEnabled;
    public bool   IsBackgroundDiscoveryEnabled => _feature.IsBackgroundDiscoveryEnabled;

    public RightBlockBluetoothViewModel(ProductViewModel product, IWidgetLauncher launcher)
    {
        _product  = product;
        _launcher = launcher;
        // The feature is resolved once and kept, so Dispose detaches from the same instance the
        // constructor subscribed to.
        _feature  = _product.GetFeature<BluetoothFeature>();

        _product.PropertyChanged  += OnProductChanged;
        _feature.PropertyChanged  += OnFeatureChanged;
    }

    /// <summary>
    /// Only IsOpen and HasBluetooth matter here; HasBluetooth is forwarded as IsValid.
    /// </summary>
    private void OnProductChanged(object? s, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ProductViewModel.IsOpen):
                OnPropertyChanged(nameof(IsOpen));
                break;
            case nameof(ProductViewModel.HasBluetooth):
                OnPropertyChanged(nameof(IsValid));
                break;
        }
    }

    /// <summary>
    /// Each matched feature property is re-raised under the same name here; a new feature value
    /// shown by this panel needs its own case.
    /// </summary>
    private void OnFeatureChanged(object? s, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(BluetoothFeature.BluetoothMode):
                OnPropertyChanged(nameof(BluetoothMode));
                break;
            case nameof(BluetoothFeature.LocalName):
                OnPropertyChanged(nameof(LocalName));
                break;
            case nameof(BluetoothFeature.IsLegacyAdvertisingEnabled):
                OnPropertyChanged(nameof(IsLegacyAdvertisingEnabled));
                break;
            case nameof(BluetoothFeature.IsSpsEnabled):
                OnPropertyChanged(nameof(IsSpsEnabled));
                break;
            case nameof(BluetoothFeature.IsBackgroundDiscoveryEnabled):
                OnPropertyChanged(nameof(IsBackgroundDiscoveryEnabled));
                break;
        }
    }

    [RelayCommand]
    private void OpenWidget() => _launcher.Show(_product, WidgetKind.BluetoothConfiguration);

    public void Dispose()
    {
        _product.PropertyChanged  -= OnProductChanged;
        _feature.PropertyChanged  -= OnFeatureChanged;
    }
}
