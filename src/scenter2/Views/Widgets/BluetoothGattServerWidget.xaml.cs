/*
 * Loads the control's XAML layout, then binds it to the view model handed in by the caller.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class BluetoothGattServerWidget : UserControl
{
    public BluetoothGattServerWidget(BluetoothGattServerWidgetViewModel vm)
    {
        this.InitializeComponent();
        this.DataContext = vm;
    }
}
