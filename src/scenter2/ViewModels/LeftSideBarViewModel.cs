/*
 * Drives the left sidebar. It follows the workspace manager's selected workspace, mirrors that
 * workspace's products into Products, and sends navigation messages from its commands. Events flow
 * in a chain: a manager SelectedWorkspace change re-points the subscriptions to the new workspace,
 * and that workspace's product-collection and SelectedProduct changes rebuild Products. Most
 * commands also collapse the flyout flag they belong to after navigating.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WinRT;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.Specialized;
using scenter2.Messages;
using scenter2.Pages;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Demo.Dice.Views.Web;

#nullable enable

namespace scenter2.ViewModels;

public partial class LeftSideBarViewModel : ObservableObject {

    private readonly IMessenger _messenger;
    private readonly WorkspaceManagerViewModel _workspaceManager;
    /// <summary>
    /// The workspace whose Products and PropertyChanged events are currently handled. It is kept so
    /// those handlers can be detached when the selection changes.
    /// </summary>
    private WorkspaceViewModel? _subscribedWorkspace;

    [ObservableProperty] public partial bool IsExpanded { get; set; }
    [ObservableProperty] public partial bool IsToolsExpanded { get; set; }
    [ObservableProperty] public partial bool IsDemoExpanded { get; set; }
    [ObservableProperty] public partial bool HasWorkspace { get; set; }
    /// <summary>
    /// Holds the same ProductViewModel instances as the workspace. It is rebuilt in full on every
    /// change rather than updated item by item.
    /// </summary>
    public ObservableCollection<ProductViewModel> Products { get; } = new();
    /// <summary>
    /// Subscribes to the manager and then syncs immediately, so HasWorkspace and Products reflect
    /// the current selection before any change happens.
    /// </summary>
    public LeftSideBarViewModel() {
        _messenger = App.Messenger;
        _workspaceManager = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        _workspaceManager.PropertyChanged += WorkspaceManager_PropertyChanged;
        SubscribeToWorkspace(_workspaceManager.SelectedWorkspace);
    }

    private void WorkspaceManager_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(WorkspaceManagerViewModel.SelectedWorkspace))
            SubscribeToWorkspace(_workspaceManager.SelectedWorkspace);
    }
    private void SubscribeToWorkspace(WorkspaceViewModel? workspace) {
        // Detaches from the old workspace before attaching to the new one, so stale workspaces
        // stop updating the list.
        if (_subscribedWorkspace is not null) {
            _subscribedWorkspace.Products.CollectionChanged -= Products_CollectionChanged;
            _subscribedWorkspace.PropertyChanged -= Workspace_PropertyChanged;
        }

        _subscribedWorkspace = workspace;
        HasWorkspace = workspace is not null;

        if (workspace is not null) {
            workspace.Products.CollectionChanged += Products_CollectionChanged;
            workspace.PropertyChanged += Workspace_PropertyChanged;
        }

        // Runs even for a null workspace, which leaves Products empty.
        updateProductMenuItems();
    }

    private void Workspace_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) {
        if (e.PropertyName == nameof(WorkspaceViewModel.SelectedProduct))
            updateProductMenuItems();
    }

    private void Products_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) {
        updateProductMenuItems();
    }

    [RelayCommand]
    public void OpenWorkspace() {
        _messenger.Send(new NavigationMessage(typeof(WorkspaceSelectionPage)));
        IsExpanded = false;
    }

    [RelayCommand]
    public void AddProductToWorkspace() {
        App.Messenger.Send(new NavigationMessage(typeof(AddProductPage)));
    }

    [RelayCommand]
    public void OpenDiceDemo() {
        App.Messenger.Send(new NavigationMessage(typeof(DiceDemoView)));
        IsDemoExpanded = false;
    }

    [RelayCommand]
    public void OpenDebugWidget() {
        // Opens a page where the port and baud are entered first. The debug widget itself is
        // opened from that page.
        _messenger.Send(new NavigationMessage(typeof(AddDebugLogPage)));   // port and baud first; the page opens the widget
        IsToolsExpanded = false;
    }

    /// <summary>
    /// Resolves the manager from the service provider again and deletes whichever workspace is
    /// currently selected there.
    /// </summary>
    [RelayCommand]
    public void DeleteWorkspace() {
        var mgr = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        mgr.DeleteWorkspace(mgr.SelectedWorkspace);
        IsExpanded = false;
    }

    /// <summary>
    /// Reads the manager's selection rather than the subscribed workspace. Clearing first means a
    /// missing workspace or a null product collection yields an empty list. For example, a
    /// workspace with three products raises one reset notification followed by three add
    /// notifications.
    /// </summary>
    private void updateProductMenuItems() {
        WorkspaceViewModel? workspace = _workspaceManager.SelectedWorkspace;
        Products.Clear();

        if (workspace != null) {
            var workspaceProducts = workspace.Products;
            if (workspaceProducts == null) return;
            foreach (var product in workspaceProducts) {
                Products.Add(product);
            }
        }
    }
}
