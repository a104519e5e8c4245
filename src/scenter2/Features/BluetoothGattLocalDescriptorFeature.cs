/*
 * Read-only wrapper that exposes a local GATT descriptor model's UUID and handle to the UI,
 * holding no state beyond the model it was given.
 */
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed class BluetoothGattLocalDescriptorFeature : ProductFeatureBase
{
    public BluetoothGattDescriptor Model { get; }

    public BluetoothGattLocalDescriptorFeature(ProductViewModel product, BluetoothGattDescriptor model)
        : base(product)
    {
        Model = model;
    }

    // projections
    public string Uuid => Model.Uuid;
    public int Handle => Model.DescHandle;
}
