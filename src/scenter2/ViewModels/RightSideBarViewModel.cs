/*
 * Holds the right sidebar's three tab models and its expanded state, and reloads the General and
 * Help tabs whenever the selected workspace or that workspace's selected product changes. It
 * listens to the workspace manager for SelectedWorkspace and to the current workspace for
 * SelectedProduct, and both paths end in repopulateTabs. The Details tab is resolved from
 * App.Services along with the others, but it is not reloaded here.
 */
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;

namespace scenter2.ViewModels;

public partial class RightSideBarViewModel : ObservableObject
{
    private readonly IMessenger _messenger;
    private readonly WorkspaceManagerViewModel _workspaceManager;

    public GeneralTabViewModel GeneralTabViewModel { get; } = App.Services.GetRequiredService<GeneralTabViewModel>();

    public DetailsTabViewModel DetailsTabViewModel { get; } = App.Services.GetRequiredService<DetailsTabViewModel>();

    public HelpTabViewModel HelpTabViewModel { get; } = App.Services.GetRequiredService<HelpTabViewModel>();

    /// <summary>
    /// The toolkit generates a public SelectedTabIndex property that raises PropertyChanged from
    /// this field.
    /// </summary>
    [ObservableProperty]
    private int selectedTabIndex;

    [ObservableProperty]
    private bool isExpanded;

    public RightSideBarViewModel()
    {
        _messenger = App.Messenger;
        _workspaceManager = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        _workspaceManager.PropertyChanged += WorkspaceManager_PropertyChanged;
        // The sidebar starts open, and ToggleExpandCommand flips the state from there.
        IsExpanded = true;

        // Subscribing at once fills the tabs for a workspace that was already selected before this
        // model existed, without waiting for a change event.
        if (_workspaceManager.SelectedWorkspace is not null)
            SubscribeToWorkspace(_workspaceManager.SelectedWorkspace);
    }

    private void WorkspaceManager_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(WorkspaceManagerViewModel.SelectedWorkspace))
        {
            UnsubscribeFromOldWorkspace();
            SubscribeToWorkspace(_workspaceManager.SelectedWorkspace);
        }
    }

    private void SubscribeToWorkspace(WorkspaceViewModel workspace)
    {
        // When the selection is cleared no handler is attached and the tabs keep the content they
        // last loaded.
        if (workspace is not null)
        {
            workspace.PropertyChanged += Workspace_PropertyChanged;
            repopulateTabs(workspace);
        }
    }

    private void Workspace_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(WorkspaceViewModel.SelectedProduct))
            repopulateTabs(_workspaceManager.SelectedWorkspace!);
    }

    private void UnsubscribeFromOldWorkspace()
    {
        if (_workspaceManager.SelectedWorkspace is not null)
            _workspaceManager.SelectedWorkspace.PropertyChanged -= Workspace_PropertyChanged;
    }

    // Replace the old tabs' content by reloading
    private void repopulateTabs(WorkspaceViewModel workspace)
    {
        GeneralTabViewModel.ReloadContent(workspace);
        HelpTabViewModel.ReloadContent(workspace);
    }

    /// <summary>
    /// The toolkit generates a ToggleExpandCommand property that calls this method.
    /// </summary>
    [RelayCommand]
    private void ToggleExpand()
    {
        IsExpanded = !IsExpanded;
    }
}
