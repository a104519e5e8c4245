/*
 * Exposes a descriptor model's handle and UUID for binding, reading both from the model on every
 * access.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Models;

namespace scenter2.ViewModels;

public partial class BluetoothGattLocalDescriptorViewModel(ProductViewModel productViewModel, BluetoothGattDescriptor descriptor) : ObservableObject
{
    private readonly ProductViewModel _productViewModel = productViewModel;
    private readonly BluetoothGattDescriptor _descriptor = descriptor;
    public int Handle => _descriptor.DescHandle;
    public string Uuid => _descriptor.Uuid;
}
