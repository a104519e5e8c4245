/*
 * Holds the list of local GATT services created through the product's Bluetooth connection
 * manager. CreateLocalGattService asks the manager for a service handle and, unless it is -1,
 * wraps a new service model in a feature and adds it to Services.
 */
using System.Collections.ObjectModel;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed class BluetoothGattServerFeature : ProductFeatureBase
{
    public ObservableCollection<BluetoothGattLocalServiceFeature> Services { get; } = [];

    public BluetoothGattServerFeature(ProductViewModel product) : base(product)
    {
    }

    public async Task CreateLocalGattService(string uuid)
    {
        var handle = await Product.Controller.BluetoothConnectionManager.CreateGattLocalServiceAsync(uuid, default);
        
        if (handle == -1)
            return;

        // A new service starts with StartHandle and EndHandle both equal to the returned handle.
        var model = new BluetoothGattService
        {
            StartHandle = handle,
            EndHandle = handle,
            Uuid = uuid
        };

        var service = new BluetoothGattLocalServiceFeature(Product, model);
        Services.Add(service);
    }

    public void RemoveService(BluetoothGattLocalServiceFeature service)
    {
        if (service is null)
            return;

        // Only the Services entry is removed; no call reaches the connection manager.
        Services.Remove(service);
    }
}
