using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using System;
using scenter2.ViewModels;

namespace scenter2.Pages;

public sealed partial class WorkspaceSelectionPage : Page
{
    public WorkspaceSelectionPage()
    {
        this.InitializeComponent();
        DataContext = App.Services.GetRequiredService<WorkspaceSelectionViewModel>();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        string? folder = e.Parameter as string;
    }

    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        (DataContext as IDisposable)?.Dispose();
        base.OnNavigatedFrom(e);
    }
}
