/*
 * Delegate that builds the Bluetooth right-block view model for a given product.
 */
namespace scenter2.ViewModels
{
    public delegate RightBlockBluetoothViewModel RightBlockBluetoothFactory(ProductViewModel product);
}
