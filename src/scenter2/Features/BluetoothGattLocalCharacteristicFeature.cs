/*
 * Wraps one locally hosted GATT characteristic model for the UI and registers descriptors under
 * it. AddDescriptorAsync asks the product's Bluetooth connection manager to create the descriptor,
 * and only on success builds a descriptor model from the returned handle and adds a descriptor
 * feature to Descriptors.
 */
using System.Collections.ObjectModel;
using scenter2.Enums;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed class BluetoothGattLocalCharacteristicFeature : ProductFeatureBase
{
    public BluetoothGattCharacteristic Model { get; }

    public ObservableCollection<BluetoothGattLocalDescriptorFeature> Descriptors { get; } = [];

    public BluetoothGattLocalCharacteristicFeature(ProductViewModel product, BluetoothGattCharacteristic model)
        : base(product)
    {
        Model = model;
    }

    // projections
    public int ValueHandle => Model.ValueHandle;
    public int AttrHandle => Model.AttrHandle;
    public string Uuid => Model.Uuid;
    public string Properties => Model.Properties;

    public async Task<bool> AddDescriptorAsync(string uuid, GattSecurityLevel securityRead, GattSecurityLevel securityWrite,
        byte[] defaultValue, int maxLength = 23)
    {
        var handle = await Product.Controller.BluetoothConnectionManager.CreateGattLocalDescriptorAsync(uuid, securityRead, securityWrite, defaultValue, maxLength);

        // A handle of -1 from the manager means creation failed, so nothing is added and the
        // caller gets false.
        if (handle == -1)
        {
            return false;
        }

        var descriptorModel = new BluetoothGattDescriptor { Uuid = uuid, DescHandle = handle };
        Descriptors.Add(new BluetoothGattLocalDescriptorFeature(Product, descriptorModel));
        return true;
    }
}
