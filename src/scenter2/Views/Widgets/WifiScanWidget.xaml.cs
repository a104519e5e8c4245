/*
 * Creates the Wi-Fi scan widget bound to the given view model, which the ViewModel property
 * returns as its typed view model.
 */
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class WifiScanWidget : UserControl
{
    public WifiScanWidgetViewModel ViewModel => (WifiScanWidgetViewModel)this.DataContext;

    public WifiScanWidget(WifiScanWidgetViewModel vm)
    {
        this.InitializeComponent();
        this.DataContext = vm;
    }
}
