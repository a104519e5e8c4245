/*
 * Presents a local GATT characteristic model and creates descriptors on it through the product
 * controller's Bluetooth connection manager. Once creation succeeds, it builds the descriptor
 * model and its view model itself and appends them to Descriptors. The three commands toggle
 * expand state, toggle edit state, and run AddDescriptor.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Helpers;
using scenter2.Enums;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;

namespace scenter2.ViewModels;

public partial class BluetoothGattLocalCharacteristicViewModel(ProductViewModel productViewModel, BluetoothGattCharacteristic characteristic) : ObservableObject
{
    private readonly ProductViewModel _productViewModel = productViewModel;
    private readonly BluetoothGattCharacteristic _characteristic = characteristic;
    public int ValueHandle => _characteristic.ValueHandle;
    public int AttrHandle => _characteristic.AttrHandle;
    public string Uuid => _characteristic.Uuid;
    /// <summary>
    /// UuidName is resolved once, from the constructor argument, whereas Uuid and the handles read
    /// the model on each access.
    /// </summary>
    public string UuidName { get; } = GattUuidHelper.GetCharacteristicName(characteristic.Uuid);
    public string Properties => _characteristic.Properties;
    [ObservableProperty]
    private string newUUID;
    /// <summary>
    /// Each read of this property builds a new RelayCommand, and every one of them toggles the same
    /// IsExpanded.
    /// </summary>
    public ICommand ToggleExpandCommand => new RelayCommand(() => IsExpanded = !IsExpanded);
    [ObservableProperty]
    private bool isExpanded = false;
    public ICommand ToggleEditModeCommand => new RelayCommand(() => IsEditMode = !IsEditMode);
    [ObservableProperty]
    private bool isEditMode = false;
    public ICommand AddDescriptorCommand => new AsyncRelayCommand(AddDescriptor);
    public ObservableCollection<BluetoothGattLocalDescriptorViewModel> Descriptors { get; } = new();

    /// <summary>
    /// AddDescriptor returns false after showing a snackbar when the UUID is invalid; otherwise it
    /// returns the creation result.
    /// </summary>
    private async Task<bool> AddDescriptor()
    {
        if (!GattUuidHelper.IsValidUuid(NewUUID))
        {
            SnackbarService.Instance.ShowMessage("Please enter a valid 16 or 128-bit UID.");
            return false;
        }
        // The default value is a single 0x00 byte, and maxLength falls back to 23.
        return await CreateLocalGattDescriptor(NewUUID, GattSecurityLevel.Unauthenticated, GattSecurityLevel.Unauthenticated, HexHelper.HexStringToBytes("00"));
    }

    private async Task<bool> CreateLocalGattDescriptor(string uuid, GattSecurityLevel securityRead, GattSecurityLevel securityWrite, byte[] defaultValue, int maxLength = 23)
    {
        // The manager reports failure as -1, and any other value is used as the new descriptor's
        // handle.
        var descHandle = await _productViewModel.Controller.BluetoothConnectionManager.CreateGattLocalDescriptorAsync(uuid, securityRead, securityWrite, defaultValue, maxLength);
        if (descHandle != -1)
        {
            // The model is given only the UUID and the handle.
            var desc = new BluetoothGattDescriptor
            {
                Uuid = uuid,
                DescHandle = descHandle
            };
            var descVm = new BluetoothGattLocalDescriptorViewModel(_productViewModel, desc);
            Descriptors.Add(descVm);
            return true;
        }
        // On failure Descriptors is left unchanged and false is returned.
        return false;
    }
}
