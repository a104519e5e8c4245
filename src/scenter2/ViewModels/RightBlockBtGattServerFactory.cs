/*
 * Delegate that builds the Bluetooth GATT server right-block view model for a product.
 */
using scenter2.Services;

namespace scenter2.ViewModels
{
    public delegate RightBlockBluetoothGattServerViewModel RightBlockBtGattServerFactory(ProductViewModel product);
}
