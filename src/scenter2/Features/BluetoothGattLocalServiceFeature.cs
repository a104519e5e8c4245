/*
 * Represents one locally hosted GATT service and the characteristics added to it.
 * AddCharacteristicAsync forwards to the Bluetooth connection manager and, when handles come back,
 * builds a characteristic model and feature and appends it to Characteristics. ActivateAsync asks
 * the manager to activate the local service and records success in IsActive.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Commands;
using scenter2.Enums;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed partial class BluetoothGattLocalServiceFeature : ProductFeatureBase
{
    public BluetoothGattService Model { get; }

    public ObservableCollection<BluetoothGattLocalCharacteristicFeature> Characteristics { get; } = [];

    [ObservableProperty]
    private bool isActive;

    public BluetoothGattLocalServiceFeature(ProductViewModel product, BluetoothGattService model)
        : base(product)
    {
        Model = model;
    }

    // projections
    public int StartHandle => Model.StartHandle;
    public int EndHandle => Model.EndHandle;
    public string Uuid => Model.Uuid;
    
    public async Task<bool> ActivateAsync()
    {
        var status = await Product.Controller.BluetoothConnectionManager.ActivateLocalGattService();
        // IsActive is only ever set to true here; a failed activation leaves it unchanged.
        if (status)
            IsActive = true;
        
        return status;
    }
    
    public async Task<bool> AddCharacteristicAsync(string uuid, GattCharacteristicProperties properties, 
        GattSecurityLevel securityRead, GattSecurityLevel securityWrite, byte[] defaultValue, int maxLength = 244)
    {
        var result = await Product.Controller.BluetoothConnectionManager.CreateGattLocalCharacteristicAsync(uuid, properties,
             securityRead, securityWrite, defaultValue, maxLength);

        // A null result signals failure, so no characteristic is recorded.
        if (result is null)
        {
            return false;
        }

        // AttrHandle is filled from the returned CccdHandle, and Properties stores the enum's
        // ToString text rather than the enum value.
        var charModel = new BluetoothGattCharacteristic
        {
            Uuid = uuid,
            ValueHandle = result.ValueHandle,
            AttrHandle = result.CccdHandle,
            Properties = properties.ToString()
        };

        Characteristics.Add(new BluetoothGattLocalCharacteristicFeature(Product, charModel));
        return true;
    }
}
