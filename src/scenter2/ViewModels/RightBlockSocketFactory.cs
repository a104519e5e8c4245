/*
 * Delegate that builds the socket connections right-block view model for a product.
 */
using scenter2.Services;

namespace scenter2.ViewModels
{
    public delegate RightBlockSocketConnectionsViewModel RightBlockSocketFactory(ProductViewModel product);
}
