/*
 * Delegate that builds a Bluetooth connect wizard for one device on one product.
 */
using scenter2.Models;

namespace scenter2.ViewModels
{
    public delegate BluetoothConnectWizardViewModel BluetoothWizardFactory(
        BluetoothDevice device,
        ProductViewModel product);
}
