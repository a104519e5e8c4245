using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using scenter2.Helpers;
using scenter2.Features;
using scenter2.Services;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

/// <summary>
/// ViewModel for a single GATT characteristic.
/// Also owns the "Write" dialog for a selected characteristic.
/// </summary>
public sealed partial class BluetoothGattClientCharacteristicItemViewModel : ObservableObject
{
  private readonly IContentDialogService _dialogs;

  // ----------------------------------------------------------------
  // Tree-view properties
  // ----------------------------------------------------------------

  /// <summary>Whether this characteristic row is expanded.</summary>
  [ObservableProperty]
  public partial bool IsExpanded { get; set; }

  /// <summary>Last value successfully written via "Write…".</summary>
  [ObservableProperty]
  public partial string? LastWrittenValue { get; set; }

  [ObservableProperty]
  public partial string ValueString { get; set; }

  /// <summary>The underlying feature, forwarded for XAML binding.</summary>
  public BluetoothGattClientCharacteristicFeature Feature { get; }

  public string Uuid => Feature.Uuid;

  // Human-readable name for the UUID, looked up by the GATT UUID helper.
  public string UuidName => GattUuidHelper.GetCharacteristicName(Feature.Uuid);

  public int ValueHandle => Feature.ValueHandle;

  public int AttrHandle => Feature.AttrHandle;

  public string Properties => Feature.Properties;

  public byte[] Value => Feature.Value;

  /// <summary>Nested descriptor rows shown when this characteristic is expanded.</summary>
  public ObservableCollection<BluetoothGattClientDescriptorItemViewModel> DescriptorItems { get; } = [];

  /// <summary>Command to toggle the expanded state.</summary>
  public IRelayCommand ToggleExpandCommand { get; }

  public BluetoothGattClientCharacteristicItemViewModel(
      IContentDialogService dialogs,
      BluetoothGattClientCharacteristicFeature feature)
  {
    _dialogs = dialogs;
    Feature = feature;

    // The display text starts as the value handle in decimal, e.g. handle 42 gives "42".
    ValueString = Convert.ToString(Feature.ValueHandle);

    // Only a collection that raises change events is followed. Any other collection is copied
    // once, here.
    if (Feature.Descriptors is INotifyCollectionChanged ncc)
      ncc.CollectionChanged += OnDescsChanged;

    foreach (var desc in Feature.Descriptors)
      DescriptorItems.Add(new BluetoothGattClientDescriptorItemViewModel(desc));

    ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
  }

  private void OnDescsChanged(object? s, NotifyCollectionChangedEventArgs e)
  {
    if (e.NewItems != null)
      foreach (var item in e.NewItems)
        if (item is BluetoothGattClientDescriptorFeature desc)
          DescriptorItems.Add(new BluetoothGattClientDescriptorItemViewModel(desc));

    if (e.OldItems != null)
      foreach (var item in e.OldItems)
        if (item is BluetoothGattClientDescriptorFeature desc)
        {
          // Rows are matched to removed descriptors by Feature reference. Only the first match is
          // removed.
          var match = DescriptorItems.FirstOrDefault(x => x.Feature == desc);
          if (match != null)
            DescriptorItems.Remove(match);
        }
  }

  // ----------------------------------------------------------------
  // Write support
  // ----------------------------------------------------------------

  /// <summary>Opens a dialog to write a new value to this characteristic.</summary>
  [RelayCommand]
  private async Task ShowWriteDialogAsync(XamlRoot xamlRoot)
  {
    // Falls back to the raw UUID when the name lookup returns null.
    var title = $"Write {(UuidName ?? Uuid)}";
    var (ok, value) = await _dialogs.ShowEditStringAsync(
        xamlRoot,
        title,
        LastWrittenValue,
        "e.g. AA FF 01 00 or ASCII text",
        "Enter hex (space/comma separated) or plain text");
    // A cancelled dialog or blank input writes nothing and keeps LastWrittenValue.
    if (!ok || string.IsNullOrWhiteSpace(value))
      return;

    // Hex is tried first, then UTF-8 text. "AA FF 01" becomes 0xAA 0xFF 0x01, and "hello" (odd
    // length) becomes 5 text bytes. "cafe" is valid hex, so it is written as 0xCA 0xFE, not as
    // text.
    byte[] payload = TryParseHex(value, out var bytes)
        ? bytes
        : System.Text.Encoding.UTF8.GetBytes(value);

    await WriteCharacteristicAsync(payload);
    // Set only after the write completes. If the write throws, the previous value is kept.
    LastWrittenValue = value;
  }

  /// <summary>
  /// Parses "AA FF 01" / "AA,FF,01" / "aaff01" into raw bytes. Returns false if the
  /// string contains non-hex digits or has an odd length.
  /// </summary>
  private static bool TryParseHex(string s, out byte[] bytes)
  {
    // Whitespace, commas and semicolons are dropped, so "AA,FF;01" becomes "AAFF01". Input made
    // only of separators cleans to empty and parses as zero bytes.
    string cleaned = new string(s.Where(c => !char.IsWhiteSpace(c) && c is not (',' or ';')).ToArray());
    if (cleaned.Length % 2 != 0) { bytes = Array.Empty<byte>(); return false; }
    try
    {
      // Each pair of characters is read as one base-16 byte. A non-hex pair throws, which the
      // catch below turns into false.
      bytes = Enumerable.Range(0, cleaned.Length / 2)
          .Select(i => Convert.ToByte(cleaned.Substring(i * 2, 2), 16))
          .ToArray();
      return true;
    }
    catch
    {
      bytes = Array.Empty<byte>();
      return false;
    }
  }

  private async Task WriteCharacteristicAsync(byte[] payload)
      => await Feature.WriteCharacteristicValueAsync(payload);
}
