/*
 * Edits a Wi-Fi access point feature through observable copies of its values that the form binds
 * to. The constructor seeds these copies from the feature and subscribes to its change
 * notifications, so device-side updates overwrite the form fields; Dispose removes that
 * subscription. Save and SaveAndPersist validate the fields, push all of them in one
 * ApplyConfigAsync call, then raise RequestClose. SaveAndPersist also awaits the product's
 * StoreAsync between those two steps.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;

namespace scenter2.ViewModels;

/// <summary>
/// Widget for configuring the device's Wi-Fi Access Point.
/// Applies changes to the product on Save; Save and Persist also stores them.
/// </summary>
public sealed partial class WifiAccessPointConfigurationWidgetViewModel : WidgetViewModel, IDisposable
{
  [ObservableProperty] private string ssid;
  [ObservableProperty] private int channel;
  [ObservableProperty] private string wpaPassword;
  [ObservableProperty] private int wpaVersion;
  [ObservableProperty] private int securityMode;
  [ObservableProperty] private bool isActivateEnabled;

  [ObservableProperty] private string errorMessage;

  public override WidgetKind Kind => WidgetKind.WifiApConfig;
  public WifiAccessPointFeature Feature { get; }

  public WifiAccessPointConfigurationWidgetViewModel(ProductViewModel product, WifiAccessPointFeature feature) : base(product)
  {
    Feature = feature;

    Ssid = Feature.Ssid;
    Channel = Feature.Channel;
    WpaPassword = Feature.WpaPassword;
    WpaVersion = Feature.WpaVersion;
    SecurityMode = Feature.SecurityMode;
    IsActivateEnabled = Feature.IsActive;

    // A change raised by the feature replaces the matching form field and discards any unsaved
    // edit there; Dispose must run to detach this handler.
    Feature.PropertyChanged += OnFeatureChanged;

    X = 70; Y = 40; Width = 500; Height = 500;
    Title = "Wi-Fi Access Point";
  }

  private void OnFeatureChanged(object s, System.ComponentModel.PropertyChangedEventArgs e)
  {
    switch (e.PropertyName)
    {
      case nameof(WifiAccessPointFeature.Ssid):
        Ssid = Feature.Ssid;
        break;
      case nameof(WifiAccessPointFeature.Channel):
        Channel = Feature.Channel;
        break;
      case nameof(WifiAccessPointFeature.WpaPassword):
        WpaPassword = Feature.WpaPassword;
        break;
      case nameof(WifiAccessPointFeature.WpaVersion):
        WpaVersion = Feature.WpaVersion;
        break;
      case nameof(WifiAccessPointFeature.SecurityMode):
        SecurityMode = Feature.SecurityMode;
        break;
      case nameof(WifiAccessPointFeature.IsActive):
        IsActivateEnabled = Feature.IsActive;
        break;
    }
  }

  public override string WidgetLabel
    => Product is null
       ? "No product"
       : $"Wi-Fi AP Configuration — {Product.LabeledName} — {Product.Name} ({Product.PortName})";

  public IReadOnlyList<int> AvailableChannels { get; } =
      new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 36, 40, 44, 48 };

  // ── Commands ─────────────────────────────────────────────────

  private bool Validate()
  {
    // Clearing first means a passing check leaves no stale error. Checks stop at the first
    // failure: an empty SSID with Channel 0 reports only the SSID message.
    ErrorMessage = null;
    if (string.IsNullOrWhiteSpace(Ssid)) { ErrorMessage = "SSID is required."; return false; }
    if (Channel <= 0) { ErrorMessage = "Channel must be greater than 0."; return false; }
    // SecurityMode 0 is the only value that skips the password requirement.
    if (SecurityMode != 0 && string.IsNullOrWhiteSpace(WpaPassword))
    {
      ErrorMessage = "WPA password is required for secured modes.";
      return false;
    }
    return true;
  }

  [RelayCommand]
  private async Task Save()
  {
    if (!Validate()) return;

    await Feature.ApplyConfigAsync(Ssid, Channel, SecurityMode, WpaPassword, WpaVersion, IsActivateEnabled);
    // Close is requested only after the apply call completes. If that call throws, the widget
    // stays open.
    RequestClose?.Invoke();
  }

  [RelayCommand]
  private async Task SaveAndPersist()
  {
    if (!Validate()) return;

    await Feature.ApplyConfigAsync(Ssid, Channel, SecurityMode, WpaPassword, WpaVersion, IsActivateEnabled);
    // This runs only after apply finishes. If apply throws, nothing is stored and the widget stays
    // open.
    await Product.StoreAsync();
    RequestClose?.Invoke();
  }

  [RelayCommand]
  private void Cancel()
  {
    RequestClose?.Invoke();
  }

  public void Dispose()
  {
    Feature.PropertyChanged -= OnFeatureChanged;
  }
}
