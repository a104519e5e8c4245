/*
 * Delegate that builds a Wi-Fi connect wizard for one WifiConnection on one product.
 */
using scenter2.Models;

namespace scenter2.ViewModels
{
    public delegate WifiConnectWizardViewModel WifiConnectWizardFactory(
        scenter2.Models.WifiConnection device,
        ProductViewModel product);
}
