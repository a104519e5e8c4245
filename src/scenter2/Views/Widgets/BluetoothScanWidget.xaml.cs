/*
 * Loads the XAML layout and binds it to the caller's view model.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace scenter2.Views.Widgets;

public sealed partial class BluetoothScanWidget : UserControl
{
    public BluetoothScanWidget(ViewModels.BluetoothScanWidgetViewModel vm)
    {
        this.InitializeComponent();
        this.DataContext = vm;
    }
    /// <summary>
    /// Re-reads DataContext on each access: null if it was cleared, a cast exception if it was set
    /// to another type.
    /// </summary>
    public scenter2.ViewModels.BluetoothScanWidgetViewModel? ViewModel =>
        (scenter2.ViewModels.BluetoothScanWidgetViewModel?)this.DataContext;
}
