/*
 * Creates the Wi-Fi access point configuration widget and binds it to the view model passed to the
 * constructor.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets
{
    public sealed partial class WifiAccessPointConfigurationWidget : UserControl
    {
        public WifiAccessPointConfigurationWidget(WifiAccessPointConfigurationWidgetViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
