using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Helpers;
using scenter2.Features;

namespace scenter2.ViewModels;

/// <summary>
/// ViewModel for a single GATT descriptor.
/// </summary>
public sealed partial class BluetoothGattClientDescriptorItemViewModel : ObservableObject
{
  // ----------------------------------------------------------------
  // Tree-view properties
  // ----------------------------------------------------------------

  /// <summary>Whether this descriptor row is expanded.</summary>
  [ObservableProperty]
  public partial bool IsExpanded { get; set; }

  /// <summary>The underlying feature, forwarded for XAML binding.</summary>
  public BluetoothGattClientDescriptorFeature Feature { get; }

  public string Uuid => Feature.Uuid;

  // Descriptors get no name lookup; always empty.
  public string UuidName => "";

  public int Handle => Feature.Handle;

  /// <summary>Command to toggle the expanded state.</summary>
  public IRelayCommand ToggleExpandCommand { get; }

  /// <summary>
  /// Unlike characteristic rows, this row takes no dialog service and owns no child collection, so
  /// IsExpanded has nothing nested beneath it.
  /// </summary>
  public BluetoothGattClientDescriptorItemViewModel(
      BluetoothGattClientDescriptorFeature feature)
  {
    Feature = feature;

    ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
  }
}
