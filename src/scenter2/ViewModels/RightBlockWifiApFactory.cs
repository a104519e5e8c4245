/*
 * Delegate that builds the Wi-Fi access point right-block view model for a product.
 */
using scenter2.Services;

namespace scenter2.ViewModels
{
    public delegate RightBlockWifiAccessPointViewModel RightBlockWifiApFactory(ProductViewModel product);
}
