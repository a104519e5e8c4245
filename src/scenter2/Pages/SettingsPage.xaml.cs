/*
 * Loads the page's XAML and binds it to the shared static AppSettingsViewModel instance.
 */
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Pages;

public sealed partial class SettingsPage : Page
{
    public SettingsPage()
    {
        InitializeComponent();
        this.DataContext = AppSettingsViewModel.Instance;
    }
}
