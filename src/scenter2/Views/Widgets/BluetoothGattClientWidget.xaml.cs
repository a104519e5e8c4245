/*
 * Hosts the Bluetooth GATT client view and binds its XAML to the supplied view model through
 * DataContext.
 */
#nullable enable

using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class BluetoothGattClientWidget : UserControl
{
    public BluetoothGattClientWidget(BluetoothGattClientWidgetViewModel vm)
    {
        InitializeComponent();
        DataContext = vm;
    }
}
