/*
 * Tab view whose code-behind only loads its XAML layout, with no other logic.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;
using Windows.Storage;

namespace scenter2.Views.Tabs
{
    public sealed partial class GeneralTabView : UserControl
    {
        public GeneralTabView()
        {
            InitializeComponent();
        }
    }
}
