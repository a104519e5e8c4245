/*
 * Loads this tab view's XAML-defined content and adds no behavior of its own.
 */
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace scenter2.Views.Tabs
{
    public sealed partial class DetailsTabView : UserControl
    {
        public DetailsTabView()
        {
            this.InitializeComponent();
        }
    }
}
