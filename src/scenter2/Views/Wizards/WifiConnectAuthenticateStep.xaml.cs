/*
 * Copies the password box's text into the view model on every change, and lets Enter run the
 * connect command when it can execute.
 */
using scenter2.Helpers;
using scenter2.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;

namespace scenter2.Views.Wizards;

public sealed partial class WifiConnectAuthenticateStep : UserControl
{
    public WifiConnectAuthenticateStep()
    {
        InitializeComponent();
        // This call must come after InitializeComponent, which creates MyPasswordBox.
        PasswordBoxHelper.SetBoundPassword(MyPasswordBox, string.Empty);
    }

    private void PasswordBox_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == Windows.System.VirtualKey.Enter)
        {
            // The sender's DataContext must be this step's view model, or the cast throws.
            WifiConnectAuthenticateStepViewModel vm = (WifiConnectAuthenticateStepViewModel)((FrameworkElement)sender).DataContext;
            vm.Password = ((PasswordBox)sender).Password;
            if (vm.ConnectCommand.CanExecute(null))
            {
                vm.ConnectCommand.Execute(null);
            }
            // Enter is marked handled even when the command cannot run, so the key goes no
            // further.
            e.Handled = true;
        }
    }

    private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        ((WifiConnectAuthenticateStepViewModel)((FrameworkElement)sender).DataContext).Password = ((PasswordBox)sender).Password;
    }
}
