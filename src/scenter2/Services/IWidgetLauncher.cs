/*
 * Opens widgets: Show for a product-bound kind, ShowGattClient for one Bluetooth connection, and
 * ShowStandalone for kinds with no product; the latter two may return null.
 */
using scenter2.Enums;
using scenter2.ViewModels;

namespace scenter2.Services
{
    public interface IWidgetLauncher
    {
        WidgetViewModel Show(ProductViewModel product, WidgetKind kind);
        BluetoothGattClientWidgetViewModel? ShowGattClient(ProductViewModel product, BluetoothConnectionFeature connection);
        WidgetBaseViewModel? ShowStandalone(WidgetKind kind);

    }
}
