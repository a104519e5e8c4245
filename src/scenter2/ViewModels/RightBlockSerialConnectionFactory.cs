/*
 * Delegate that builds the serial connection right-block view model for a product.
 */
using scenter2.Coms;

namespace scenter2.ViewModels
{
    public delegate RightBlockSerialConnectionViewModel RightBlockSerialConnectionFactory(ProductViewModel product);
}
