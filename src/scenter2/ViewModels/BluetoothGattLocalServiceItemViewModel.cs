/*
 * Wraps a local GATT service feature for display and keeps one characteristic item view model per
 * characteristic the feature holds. Handles, UUID and active state are forwarded from the feature,
 * and IsActive is re-raised whenever the feature reports a change to it, so bindings refresh. The
 * constructor subscribes to the characteristic list's notifications before seeding the existing
 * entries, and the handler then adds or removes matching items. Activation and characteristic
 * creation are both delegated to the feature, and a new characteristic reaches CharacteristicItems
 * only through the list's notification.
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

public sealed partial class BluetoothGattLocalServiceItemViewModel : ObservableObject
{
    // Single source of truth
    public BluetoothGattLocalServiceFeature Feature { get; }

    // Exposed bits the control needs
    public ProductViewModel Product => Feature.Product;

    // Display bits
    public int StartHandle => Feature.StartHandle;
    public int EndHandle => Feature.EndHandle;
    public string Uuid => Feature.Uuid;
    /// <summary>
    /// The service name is looked up through the helper on every read.
    /// </summary>
    public string UuidName => GattUuidHelper.GetServiceName(Feature.Uuid);
    public bool IsActive => Feature.IsActive;

    // UI state / commands
    [ObservableProperty] private bool isExpanded = false;
    [ObservableProperty] private bool isEditMode = false;
    [ObservableProperty] private string newUUID;

    public IRelayCommand ToggleExpandCommand { get; }
    public IRelayCommand ToggleEditModeCommand { get; }
    public IAsyncRelayCommand ActivateServiceCommand { get; }
    public IAsyncRelayCommand AddCharacteristicCommand { get; }

    // The collection the control binds to
    public ObservableCollection<BluetoothGattLocalCharacteristicItemViewModel> CharacteristicItems { get; }
        = new ObservableCollection<BluetoothGattLocalCharacteristicItemViewModel>();

    public BluetoothGattLocalServiceItemViewModel(BluetoothGattLocalServiceFeature feature)
    {
        Feature = feature;

        // Commands
        ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
        ToggleEditModeCommand = new RelayCommand(() => IsEditMode = !IsEditMode);
        // The command awaits the feature's ActivateAsync directly, so any outcome or exception
        // comes from the feature.
        ActivateServiceCommand = new AsyncRelayCommand(Feature.ActivateAsync);
        AddCharacteristicCommand = new AsyncRelayCommand(AddCharacteristicAsync);

        // React to feature changes
        Feature.PropertyChanged += (_, e) =>
        {
            // Only IsActive is relayed. Other feature property changes, such as handle updates,
            // raise no notification from this view model.
            if (e.PropertyName == nameof(Feature.IsActive))
                OnPropertyChanged(nameof(IsActive));
        };

        // Keep local collection synced if feature mutates its list over time
        if (Feature.Characteristics is INotifyCollectionChanged ncc)
        {
            _charsNcc = ncc;
            _charsNcc.CollectionChanged += OnCharacteristicsChanged;
        }

        // Seed from feature
        foreach (var c in Feature.Characteristics)
            CharacteristicItems.Add(new BluetoothGattLocalCharacteristicItemViewModel(c));
    }

    private async Task AddCharacteristicAsync()
    {
        // An invalid or empty UUID shows a snackbar message and stops before the feature is
        // called.
        if (!GattUuidHelper.IsValidUuid(NewUUID))
        {
            SnackbarService.Instance.ShowMessage("Please enter a valid 16- or 128-bit UUID.");
            return;
        }

        // New characteristics are Broadcast, Read and Write, with unauthenticated security, a
        // one-byte default of 0xAA, and a maximum length of 244.
        await Feature.AddCharacteristicAsync(
            uuid:           NewUUID,
            properties:     GattCharacteristicProperties.Broadcast | GattCharacteristicProperties.Read | GattCharacteristicProperties.Write,
            securityRead:   GattSecurityLevel.Unauthenticated,
            securityWrite:  GattSecurityLevel.Unauthenticated,
            defaultValue:   HexHelper.HexStringToBytes("AA"),
            maxLength:      244
        );
    }

    private INotifyCollectionChanged _charsNcc;

    /// <summary>
    /// Added characteristics are wrapped in fresh item view models. Removed ones are matched by
    /// comparing Feature with ==, and entries of any other type are skipped. A Reset notification
    /// carries no item lists and changes nothing here.
    /// </summary>
    private void OnCharacteristicsChanged(object s, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems != null)
        {
            foreach (var o in e.NewItems)
                if (o is BluetoothGattLocalCharacteristicFeature f)
                    CharacteristicItems.Add(new BluetoothGattLocalCharacteristicItemViewModel(f));
        }
        if (e.OldItems != null)
        {
            foreach (var o in e.OldItems)
                if (o is BluetoothGattLocalCharacteristicFeature f)
                {
                    // Only the first matching item is removed, and a characteristic with no
                    // matching item is ignored.
                    var vm = CharacteristicItems.FirstOrDefault(x => x.Feature == f);
                    if (vm != null) CharacteristicItems.Remove(vm);
                }
        }
    }
}
