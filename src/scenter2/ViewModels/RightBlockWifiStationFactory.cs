/*
 * Delegate that builds the Wi-Fi station right-block view model for a product.
 */
namespace scenter2.ViewModels
{
    public delegate RightBlockWifiStationViewModel RightBlockWifiStationFactory(ProductViewModel product);
}
