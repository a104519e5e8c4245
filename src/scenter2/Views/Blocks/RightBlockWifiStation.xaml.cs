/*
 * Code-behind for a user control that builds its content from XAML and subscribes a handler to
 * DataContextChanged. The handler runs whenever the control's DataContext is set or inherited.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.Storage.Pickers;


namespace scenter2.Views.Blocks
{
    public sealed partial class RightBlockWifiStation : UserControl
    {
        public RightBlockWifiStation()
        {
            // This must run before anything touches the named elements declared in XAML.
            InitializeComponent();
            DataContextChanged += RightBlockOverview_DataContextChanged;
        }

        private void RightBlockOverview_DataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
        {

        }
    }
}
