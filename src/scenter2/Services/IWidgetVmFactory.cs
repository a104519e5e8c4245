/*
 * Creates widget view models by WidgetKind. Product-bound ones can be seeded with an optional
 * WidgetDto. It also builds a GATT client view model for one Bluetooth connection and standalone
 * ones that have no product.
 */
using scenter2.Enums;
using scenter2.Models.Persistence;
using scenter2.ViewModels;

namespace scenter2.Services
{
    /// <summary>
    /// ViewModel 工廠服務介面。
    /// 專責於依類型生成 ViewModel，實作於 Views 層或主專案以統一注入所有相依服務。
    /// </summary>
    public interface IWidgetVmFactory
    {
        WidgetViewModel Create(WidgetKind kind, ProductViewModel product, WidgetDto? state = null);
        /// <summary>
        /// This overload also passes an extra context object alongside the product.
        /// </summary>
        WidgetViewModel Create(WidgetKind kind, ProductViewModel product, object context, WidgetDto? state = null);
        BluetoothGattClientWidgetViewModel CreateGattClient(ProductViewModel product, BluetoothConnectionFeature connection);
        WidgetBaseViewModel CreateStandalone(WidgetKind kind);
    }
}
