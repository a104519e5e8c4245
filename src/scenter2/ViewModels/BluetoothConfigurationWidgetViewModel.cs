/*
 * Holds an editable copy of a Bluetooth feature's settings for a configuration widget. The
 * constructor copies each value from BluetoothFeature and subscribes to its PropertyChanged event.
 * Later feature changes then overwrite the matching field, including fields the user has edited
 * but not saved. PersistAsync validates the advertising data, then writes the values back through
 * the feature's setters in a fixed order. Save closes the widget after that, while SaveAndPersist
 * first calls the product's StoreAsync. Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels;

/// <summary>
/// ViewModel for the Bluetooth Configuration widget. Loads/edits/saves the
/// values held by <see cref="BluetoothFeature"/>.
/// </summary>
public sealed partial class BluetoothConfigurationWidgetViewModel : WidgetViewModel, IDisposable
{
    public override WidgetKind Kind => WidgetKind.BluetoothConfiguration;

    public BluetoothFeature Feature { get; }

    [ObservableProperty] private string? localName;
    [ObservableProperty] private int bluetoothMode;
    [ObservableProperty] private bool isLegacyAdvertisingEnabled;
    [ObservableProperty] private string? legacyAdvertisingData;
    [ObservableProperty] private string? scanResponseData;
    [ObservableProperty] private bool isSpsEnabled;
    [ObservableProperty] private bool isBackgroundDiscoveryEnabled;
    [ObservableProperty] private int scanInterval;
    [ObservableProperty] private int scanWindow;
    /// <summary>
    /// Set by PersistAsync when validation fails. The save commands close the widget only when this
    /// is null.
    /// </summary>
    [ObservableProperty] private string? errorMessage;

    public BluetoothConfigurationWidgetViewModel(ProductViewModel product, BluetoothFeature feature)
        : base(product)
    {
        Feature = feature;
        X = 170;
        Y = 200;
        Width = 500;
        Height = 700;
        Title = "Bluetooth Configuration";

        // Values are copied before subscribing, so the starting state comes from the feature
        // itself rather than from events.
        CopyFromFeature();
        Feature.PropertyChanged += OnFeatureChanged;
    }

    private void CopyFromFeature()
    {
        LocalName = Feature.LocalName;
        BluetoothMode = Feature.BluetoothMode;
        IsLegacyAdvertisingEnabled = Feature.IsLegacyAdvertisingEnabled;
        LegacyAdvertisingData = Feature.LegacyAdvertisingData;
        ScanResponseData = Feature.ScanResponseData;
        IsSpsEnabled = Feature.IsSpsEnabled;
        IsBackgroundDiscoveryEnabled = Feature.IsBackgroundDiscoveryEnabled;
        ScanInterval = Feature.ScanInterval;
        ScanWindow = Feature.ScanWindow;
    }

    /// <summary>
    /// Each listed feature property name updates exactly one field, and any other name is ignored.
    /// </summary>
    private void OnFeatureChanged(object? s, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(BluetoothFeature.LocalName): LocalName = Feature.LocalName; break;
            case nameof(BluetoothFeature.BluetoothMode): BluetoothMode = Feature.BluetoothMode; break;
            case nameof(BluetoothFeature.IsLegacyAdvertisingEnabled): IsLegacyAdvertisingEnabled = Feature.IsLegacyAdvertisingEnabled; break;
            case nameof(BluetoothFeature.LegacyAdvertisingData): LegacyAdvertisingData = Feature.LegacyAdvertisingData; break;
            case nameof(BluetoothFeature.ScanResponseData): ScanResponseData = Feature.ScanResponseData; break;
            case nameof(BluetoothFeature.IsSpsEnabled): IsSpsEnabled = Feature.IsSpsEnabled; break;
            case nameof(BluetoothFeature.IsBackgroundDiscoveryEnabled): IsBackgroundDiscoveryEnabled = Feature.IsBackgroundDiscoveryEnabled; break;
            case nameof(BluetoothFeature.ScanInterval): ScanInterval = Feature.ScanInterval; break;
            case nameof(BluetoothFeature.ScanWindow): ScanWindow = Feature.ScanWindow; break;
        }
    }

    public override string WidgetLabel => Product is null
        ? "No product"
        : $"Bluetooth Configuration - {Product.LabeledName} - {Product.Name} ({Product.PortName})";

    private async System.Threading.Tasks.Task PersistAsync()
    {
        // Cleared first, so a message from an earlier failed attempt does not block closing after
        // a successful one.
        ErrorMessage = null;
        // Only the legacy advertising payload is checked. With legacy advertising off, an empty
        // payload is allowed and is written below as an empty string.
        if (IsLegacyAdvertisingEnabled && string.IsNullOrWhiteSpace(LegacyAdvertisingData))
        {
            ErrorMessage = "Advertising data cannot be empty when Legacy Advertising is enabled.";
            return;
        }

        await Feature.SetModeAsync(BluetoothMode);
        // A blank local name is skipped rather than sent, leaving the feature's name as it was.
        if (!string.IsNullOrWhiteSpace(LocalName))
            await Feature.SetLocalNameAsync(LocalName!);
        // The payload and scan response are written before legacy advertising is switched on or
        // off.
        await Feature.SetLegacyAdvertisingPayloadAsync(LegacyAdvertisingData ?? string.Empty);
        await Feature.SetScanResponseDataAsync(ScanResponseData ?? string.Empty);
        await Feature.SetLegacyAdvertisingAsync(IsLegacyAdvertisingEnabled);
        await Feature.SetSpsEnabledAsync(IsSpsEnabled);
        await Feature.SetBackgroundDiscoveryAsync(IsBackgroundDiscoveryEnabled);
        await Feature.SetScanParamsAsync(ScanInterval, ScanWindow);
    }

    [RelayCommand]
    private async System.Threading.Tasks.Task Save()
    {
        await PersistAsync();
        // On a validation error the widget stays open, and ErrorMessage stays set.
        if (ErrorMessage is null) RequestClose?.Invoke();
    }

    [RelayCommand]
    private async System.Threading.Tasks.Task SaveAndPersist()
    {
        await PersistAsync();
        if (ErrorMessage is null)
        {
            // StoreAsync runs only when validation passed and after every setter call in
            // PersistAsync has completed.
            await Product.StoreAsync();
            RequestClose?.Invoke();
        }
    }

    [RelayCommand]
    private void Cancel() => RequestClose?.Invoke();

    /// <summary>
    /// Unsubscribing stops the feature from holding a reference to this view model and from
    /// updating it after it is closed.
    /// </summary>
    public void Dispose() => Feature.PropertyChanged -= OnFeatureChanged;
}
