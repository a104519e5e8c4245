/*
 * Hosts the Bluetooth configuration view and binds its XAML to the supplied view model through
 * DataContext.
 */
#nullable enable

using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class BluetoothConfigurationWidget : UserControl
{
    public BluetoothConfigurationWidget(BluetoothConfigurationWidgetViewModel vm)
    {
        InitializeComponent();
        DataContext = vm;
    }
}
