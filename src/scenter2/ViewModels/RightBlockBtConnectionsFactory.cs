/*
 * Delegate that builds the Bluetooth connections right-block view model for a product.
 */
using scenter2.Services;

namespace scenter2.ViewModels
{
    public delegate RightBlockBluetoothConnectionsViewModel RightBlockBtConnectionsFactory(ProductViewModel product);
}
