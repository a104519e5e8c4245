/*
 * Shows the right sidebar with its view model and snackbar view model taken from the service
 * container, so both are shared instances. It also switches the tab view whenever a
 * SwitchToTabMessage arrives.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using scenter2.Messages;
using scenter2.ViewModels;


namespace scenter2.Views
{
    public sealed partial class RightSideBarView : UserControl
    {

        public RightSideBarView()
        {
            this.InitializeComponent();
            DataContext = App.Services.GetRequiredService<RightSideBarViewModel>();
            // Set snackbar DataContext to shared instance
            var snackbarVm = App.Services.GetRequiredService<SnackbarViewModel>();
            SnackbarHost.DataContext = snackbarVm;
            // Default to the Messages tab (index 2)
            TabView.SelectedIndex = 2;
            // Listen for tab switch messages
            WeakReferenceMessenger.Default.Register<SwitchToTabMessage>(this, (r, m) =>
            {
                // TabIndex is cast straight to the selected index, so its numeric value must match
                // a tab's position.
                TabView.SelectedIndex = (int)m.TabIndex;
            });
        }
    
    }
}
