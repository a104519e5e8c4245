/*
 * Wraps a local GATT descriptor feature for display, forwarding its UUID and handle on each read;
 * UuidName is always an empty string.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class BluetoothGattLocalDescriptorItemViewModel : ObservableObject
{
    public BluetoothGattLocalDescriptorFeature Feature { get; }

    public string Uuid => Feature.Uuid;
    public string UuidName => "";
    public int Handle => Feature.Handle;

    public BluetoothGattLocalDescriptorItemViewModel(BluetoothGattLocalDescriptorFeature feature)
    {
        Feature = feature;
    }
}
