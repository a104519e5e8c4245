/*
 * Hosts the Bluetooth connections view and binds its XAML to the supplied view model through
 * DataContext.
 */
#nullable enable

using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class BluetoothConnectionsWidget : UserControl
{
    public BluetoothConnectionsWidget(BluetoothConnectionsWidgetViewModel vm)
    {
        InitializeComponent();
        DataContext = vm;
    }
}
