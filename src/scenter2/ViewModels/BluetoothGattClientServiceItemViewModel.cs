using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Helpers;
using scenter2.Features;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace scenter2.ViewModels;

/// <summary>
/// ViewModel for a single GATT service.
/// </summary>
public sealed partial class BluetoothGattClientServiceItemViewModel : ObservableObject
{
  private readonly IContentDialogService _dialogs;

  // ----------------------------------------------------------------
  // Tree-view properties
  // ----------------------------------------------------------------

  /// <summary>Whether this service row is expanded.</summary>
  [ObservableProperty]
  public partial bool IsExpanded { get; set; }

  /// <summary>The underlying feature, forwarded for XAML binding.</summary>
  public BluetoothGattClientServiceFeature Feature { get; }

  public string Uuid => Feature.Uuid;

  // Human-readable name for the UUID, looked up by the GATT UUID helper.
  public string UuidName => GattUuidHelper.GetServiceName(Feature.Uuid);

  public int StartHandle => Feature.StartHandle;
  public int EndHandle => Feature.EndHandle;

  /// <summary>Nested characteristic rows shown when this service is expanded.</summary>
  public ObservableCollection<BluetoothGattClientCharacteristicItemViewModel> CharacteristicItems { get; } = [];

  /// <summary>Command to toggle the expanded state.</summary>
  public IRelayCommand ToggleExpandCommand { get; }

  public BluetoothGattClientServiceItemViewModel(
      IContentDialogService dialogs,
      BluetoothGattClientServiceFeature feature)
  {
    // Held only to pass into each characteristic row, which uses it for its Write dialog.
    _dialogs = dialogs;
    Feature = feature;

    // Only a collection that raises change events is followed. Any other collection is copied
    // once, below.
    if (Feature.Characteristics is INotifyCollectionChanged ncc)
      ncc.CollectionChanged += OnCharsChanged;

    foreach (var ch in Feature.Characteristics)
      CharacteristicItems.Add(new BluetoothGattClientCharacteristicItemViewModel(_dialogs, ch));

    ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
  }

  /// <summary>
  /// Added characteristics get a new row at the end of the list. Removed ones are matched to
  /// existing rows by Feature reference.
  /// </summary>
  private void OnCharsChanged(object? s, NotifyCollectionChangedEventArgs e)
  {
    if (e.NewItems != null)
      foreach (var item in e.NewItems)
        if (item is BluetoothGattClientCharacteristicFeature ch)
          CharacteristicItems.Add(new BluetoothGattClientCharacteristicItemViewModel(_dialogs, ch));

    if (e.OldItems != null)
      foreach (var item in e.OldItems)
        if (item is BluetoothGattClientCharacteristicFeature ch)
        {
          // Only the first row holding this exact characteristic instance is removed.
          var match = CharacteristicItems.FirstOrDefault(x => x.Feature == ch);
          if (match != null)
            CharacteristicItems.Remove(match);
        }
  }
}
