/*
 * Shows the left sidebar and gives it a fresh LeftSideBarViewModel of its own, created directly
 * instead of taken from the service container.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;


namespace scenter2.Views
{
    public sealed partial class LeftSideBarView : UserControl
    {

        public LeftSideBarView()
        {
            this.InitializeComponent();
            
            DataContext = new ViewModels.LeftSideBarViewModel();
        }

    }
}
