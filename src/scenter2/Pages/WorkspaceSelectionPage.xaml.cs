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
        // Resolved from App.Services. OnNavigatedFrom disposes it if it implements IDisposable.
        DataContext = App.Services.GetRequiredService<WorkspaceSelectionViewModel>();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        string? folder = e.Parameter as string;
    }

    // a clicked tile (new or existing workspace) goes to the VM; the tile's button only shows the label
    private void WorkspaceSelection_ItemClick(object sender, ItemClickEventArgs e)
        => ((WorkspaceSelectionViewModel)DataContext).ItemClickedCommand.Execute(e.ClickedItem);

    /// <summary>
    /// Leaving the page disposes the view model, and the page does not resolve a new one
    /// afterwards.
    /// </summary>
    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        (DataContext as IDisposable)?.Dispose();
        base.OnNavigatedFrom(e);
    }
}
