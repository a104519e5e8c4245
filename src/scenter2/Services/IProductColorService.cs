/*
 * Returns the SolidColorBrush chosen for a given product id.
 */
using Microsoft.UI.Xaml.Media;

namespace scenter2.Services
{
    public interface IProductColorService
    {
        SolidColorBrush GetBrushForProduct(string productId);
    }
}
