/*
 * Shows the workspace selected in the workspace manager at construction time, and fills the widget
 * canvas from that workspace's VisibleWidgets once the page has loaded.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Extensions.DependencyInjection;
using scenter2.ViewModels;
using scenter2.Views;

namespace scenter2.Pages;

public sealed partial class WorkspacePage : Page
{
    /// <summary>
    /// Get-only and set once in the constructor, so this page keeps the workspace that was selected
    /// when it was created.
    /// </summary>
    public WorkspaceViewModel ViewModel { get; }

    public WorkspacePage()
    {
        InitializeComponent();

        // Use the workspace currently selected in the workspace manager
        var workspaceManager = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        this.ViewModel = workspaceManager.SelectedWorkspace;

        // Wire up the canvas with the workspace's visible widgets
        this.Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        WireCanvasTo(this.ViewModel);
    }

    private void WireCanvasTo(WorkspaceViewModel vm)
    {
        // ItemsSource keeps the collection reference, so later changes appear only if the
        // collection raises change notifications.
        WidgetCanvas.ItemsSource = vm.VisibleWidgets;
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        _ = e.Parameter as string;
    }
}
