/*
 * Delegate that builds the overview right-block view model for a product.
 */
namespace scenter2.ViewModels
{
    public delegate RightBlockOverviewViewModel RightBlockOverviewFactory(ProductViewModel product);
}
