/*
 * Loads the page's XAML, then binds it to a debug-log configuration view model from the app's
 * service container.
 */
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;
using Microsoft.Extensions.DependencyInjection;

namespace scenter2.Pages;

public sealed partial class AddDebugLogPage : Page
{
    public AddDebugLogPage()
    {
        InitializeComponent();

        // GetRequiredService throws when no such registration exists, so the page fails to
        // construct.
        this.DataContext = App.Services.GetRequiredService<DebugLogConfigurationViewModel>();
    }
}
