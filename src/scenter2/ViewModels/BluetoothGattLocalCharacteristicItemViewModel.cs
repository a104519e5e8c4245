/*
 * Wraps a local GATT characteristic feature for display, forwarding its handles, UUID and
 * properties, and keeps DescriptorItems mirrored from the feature's descriptor list. The
 * constructor first subscribes to that list's change notifications, when it raises them, and then
 * seeds one item per existing descriptor. Later additions and removals arrive through
 * OnDescriptorsChanged. AddDescriptorAsync validates the typed UUID and hands creation to the
 * feature, so a new descriptor shows up only when the feature's list reports it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

public sealed partial class BluetoothGattLocalCharacteristicItemViewModel : ObservableObject
{
    public BluetoothGattLocalCharacteristicFeature Feature { get; }

    // Expose product & properties for the control (read-only style for UI)
    public ProductViewModel Product => Feature.Product;
    public int ValueHandle => Feature.ValueHandle;
    public int AttrHandle => Feature.AttrHandle;
    public string Uuid => Feature.Uuid;
    /// <summary>
    /// The name is looked up through the helper on every read rather than stored.
    /// </summary>
    public string UuidName => GattUuidHelper.GetCharacteristicName(Feature.Uuid);
    public string Properties => Feature.Properties;

    /// <summary>
    /// Each of these generated properties raises change notification, so the bound control's expand
    /// and edit state follows the toggle commands.
    /// </summary>
    [ObservableProperty] private bool isExpanded;
    [ObservableProperty] private bool isEditMode;
    [ObservableProperty] private string newUUID;

    public IRelayCommand ToggleExpandCommand { get; }
    public IRelayCommand ToggleEditModeCommand { get; }
    public IAsyncRelayCommand AddDescriptorCommand { get; }

    /// <summary>
    /// This collection is filled only by the constructor seed and by OnDescriptorsChanged;
    /// AddDescriptorAsync never adds to it directly.
    /// </summary>
    public ObservableCollection<BluetoothGattLocalDescriptorItemViewModel> DescriptorItems { get; } = new();

    public BluetoothGattLocalCharacteristicItemViewModel(BluetoothGattLocalCharacteristicFeature feature)
    {
        Feature = feature;

        ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
        ToggleEditModeCommand = new RelayCommand(() => IsEditMode = !IsEditMode);
        AddDescriptorCommand = new AsyncRelayCommand(AddDescriptorAsync);

        // seed + subscribe
        if (Feature.Descriptors is INotifyCollectionChanged ncc)
        {
            _descNcc = ncc;
            _descNcc.CollectionChanged += OnDescriptorsChanged;
        }

        foreach (var d in Feature.Descriptors)
            DescriptorItems.Add(new BluetoothGattLocalDescriptorItemViewModel(d));
    }

    private async Task AddDescriptorAsync()
    {
        // An invalid or empty UUID shows a snackbar message and returns without calling the
        // feature.
        if (!GattUuidHelper.IsValidUuid(NewUUID))
        {
            SnackbarService.Instance.ShowMessage("Please enter a valid 16- or 128-bit UUID.");
            return;
        }

        // The new descriptor gets unauthenticated read and write, a one-byte default value of 0x00
        // parsed from hex, and a maximum length of 23.
        await Feature.AddDescriptorAsync(
            uuid: NewUUID,
            securityRead: GattSecurityLevel.Unauthenticated,
            securityWrite: GattSecurityLevel.Unauthenticated,
            defaultValue: HexHelper.HexStringToBytes("00"),
            maxLength: 23
        );
    }

    private INotifyCollectionChanged _descNcc;

    /// <summary>
    /// New items are wrapped in fresh item view models. Removed items are matched by comparing
    /// Feature with ==. Entries of any other type are skipped. A Reset notification carries neither
    /// list, so it leaves DescriptorItems unchanged.
    /// </summary>
    private void OnDescriptorsChanged(object s, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems != null)
        {
            foreach (var o in e.NewItems)
                if (o is BluetoothGattLocalDescriptorFeature f)
                    DescriptorItems.Add(new BluetoothGattLocalDescriptorItemViewModel(f));
        }
        if (e.OldItems != null)
        {
            foreach (var o in e.OldItems)
                if (o is BluetoothGattLocalDescriptorFeature f)
                {
                    // Only the first matching item is removed, and a descriptor with no item is
                    // ignored.
                    var vm = DescriptorItems.FirstOrDefault(x => x.Feature == f);
                    if (vm != null) DescriptorItems.Remove(vm);
                }
        }
    }
}
