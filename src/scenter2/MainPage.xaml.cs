/*
 * Hosts the main navigation shell: a NavigationView whose menu holds one item per workspace, and a
 * content frame driven by the shared NavigationService. The constructor wires up services, the
 * back button and the workspace collection. The first Loaded event then initializes the workspace
 * manager and either opens a workspace or shows the selection page. Menu items follow the
 * manager's Workspaces collection through a dictionary keyed by workspace id. Picking a menu item
 * selects that workspace and sends a NavigationMessage, and every NavigationMessage received moves
 * the menu selection to the item for its parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using scenter2.Coms;
using scenter2.Messages;
using scenter2.Pages;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2
{
    public sealed partial class MainPage : Page
    {
        private WorkspaceManagerViewModel? _workspaceManagerViewModel;
        /// <summary>
        /// Guards OnMainPageLoaded, because Loaded can fire again each time the page re-enters the
        /// visual tree; without it the workspaces would be initialized and opened twice.
        /// </summary>
        private bool _initialized;
        int idx;
        /// <summary>
        /// Maps Workspace.Id to its menu item, so a workspace added twice gets only one item and
        /// removal finds its item without scanning the menu.
        /// </summary>
        private readonly Dictionary<string, NavigationViewItem> _workspaceItems = new();

        public MainPage()
        {
            // Must run first, because it creates NavView and ContentFrame, which every later step
            // uses.
            InitializeComponent();

            // Initialize singleton services that require UI context
            App.Services.GetRequiredService<IDispatcherService>().Initialize(DispatcherQueue);
            // Initialize the serial port registry asynchronously for best performance
            App.Services.GetRequiredService<ISerialPortRegistry>().InitializeAsync();

            var ns = App.Services.GetRequiredService<NavigationService>();
            ns.Initialize(ContentFrame);
            // Keeps the back button's enabled state in step with the frame's history as the
            // navigation service reports it.
            ns.CanGoBackChanged += (_, can) => NavView.IsBackEnabled = can;

            NavView.BackRequested += (_, __) => ns.GoBack();

            _workspaceManagerViewModel =
                App.Services.GetRequiredService<WorkspaceManagerViewModel>();
            DataContext = _workspaceManagerViewModel;
            // Subscribed before InitializeAsync runs in OnMainPageLoaded, so workspaces loaded
            // there also get menu items.
            _workspaceManagerViewModel.Workspaces.CollectionChanged += OnWorkspacesCollectionChanged;
            // Every navigation message, including the ones this page sends itself, moves the menu
            // selection to match its parameter.
            App.Messenger.Register<NavigationMessage>(this, (r, m) =>
            {
                UpdateSelectedNavItem(m.Value.Parameter);
            });
            this.Loaded += OnMainPageLoaded;
        }

        /// <summary>
        /// async void because it is an event handler; exceptions from InitializeAsync are caught
        /// below and do not escape to the dispatcher.
        /// </summary>
        private async void OnMainPageLoaded(object sender, RoutedEventArgs e)
        {
            if (_initialized)
                return;

            _initialized = true;

            // Set window title with version number
            SetWindowTitleAndIcon();

            try
            {
                // The field is set in the constructor, before Loaded can fire.
                await _workspaceManagerViewModel!.InitializeAsync();

                // If there are no workspaces, show the workspace selection page
                if (_workspaceManagerViewModel.Workspaces.Count == 0)
                {
                    ContentFrame.Navigate(typeof(WorkspaceSelectionPage));
                }
                else
                {
                    _workspaceManagerViewModel.OpenWorkspace(null);
                }
            }
            catch (Exception)
            {
                // If initialization throws, the same OpenWorkspace(null) call is made, so a
                // failure never lands on the selection page.
                _workspaceManagerViewModel!.OpenWorkspace(null);
            }
        }

        private void SetWindowTitleAndIcon()
        {
            try
            {
                var window = App.MainWindow;
                if (window != null)
                {
                    // Get version from package identity
                    var version = GetAppVersion();
                    window.Title = $"s-center - Version {version}";

                }
            }
            catch (Exception)
            {
                // Ignore errors setting window title/icon
            }
        }

        private static string GetAppVersion()
        {
            try
            {
                // Package.Current throws when the app runs without package identity; the catch
                // then returns "0.0".
                var packageVersion = Windows.ApplicationModel.Package.Current.Id.Version;
                return $"{packageVersion.Major}.{packageVersion.Minor}";
            }
            catch (Exception)
            {
                // Fallback to a default version if we can't get the package version
                return "0.0";
            }
        }

        private void OnWorkspacesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Add and Remove are applied item by item. Replace, Move and Reset fall to the default
            // and rebuild, which also covers a Reset from Clear, where the old items are not
            // listed.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (WorkspaceViewModel? workspaceVm in e.NewItems!)
                    {
                        AddWorkspaceNavItem(workspaceVm);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (WorkspaceViewModel? workspaceVm in e.OldItems!)
                    {
                        RemoveWorkspaceNavItem(workspaceVm);
                    }
                    break;
                default:
                    // For complex changes, rebuild the nav items
                    RebuildWorkspaceNavItems();
                    break;
            }
        }

        private void AddWorkspaceNavItem(WorkspaceViewModel workspaceVm)
        {
            // Skips a workspace whose id already has an item, so repeated adds or a rebuild create
            // no duplicates.
            if (_workspaceItems.ContainsKey(workspaceVm.Workspace.Id))
                return;

            var navItem = new NavigationViewItem
            {
                Content = workspaceVm.Workspace.Label,
                Tag = workspaceVm,
                Icon = new SymbolIcon(Symbol.OpenFile)
            };


            // Each add appends to the end of the menu, so menu order follows the order of adds.
            _workspaceItems[workspaceVm.Workspace.Id] = navItem;
            NavView.MenuItems.Add(navItem);

            // Listen for label changes (changes to Workspace.Label property)
            workspaceVm.PropertyChanged += (_, args) =>
            {
                // Reacts to a replaced Workspace object or to a forwarded "Workspace.Label" name.
                // The item is looked up by the current Id, so it is updated only while that id is
                // still registered.
                if (args.PropertyName == nameof(WorkspaceViewModel.Workspace) ||
                    args.PropertyName == nameof(WorkspaceViewModel.Workspace) + "." + nameof(Models.Workspace.Label))
                {
                    if (_workspaceItems.TryGetValue(workspaceVm.Workspace.Id, out var item))
                    {
                        item.Content = workspaceVm.Workspace.Label;
                    }
                }
            };
        }

        private void RemoveWorkspaceNavItem(WorkspaceViewModel workspaceVm)
        {
            // Removing an id that has no item does nothing.
            if (_workspaceItems.Remove(workspaceVm.Workspace.Id, out var navItem))
            {
                NavView.MenuItems.Remove(navItem);
            }
        }

        private void RebuildWorkspaceNavItems()
        {
            // Remove all workspace items
            foreach (var item in _workspaceItems.Values)
            {
                // Only workspace items are removed; other menu entries stay where they are.
                NavView.MenuItems.Remove(item);
            }
            _workspaceItems.Clear();

            // Re-add all workspaces
            if (_workspaceManagerViewModel != null)
            {
                // Re-adding in collection order also puts the items back in order after a Move.
                foreach (var vm in _workspaceManagerViewModel.Workspaces)
                {
                    AddWorkspaceNavItem(vm);
                }
            }
        }

        private void UpdateSelectedNavItem(object? o)
        {

            if (o is WorkspaceViewModel vm)
            {
                // Searches the live menu rather than the dictionary and matches on the item's Tag.
                var matchingItem = NavView.MenuItems
                    .OfType<NavigationViewItem>()
                    .FirstOrDefault(i => i.Tag is WorkspaceViewModel w && w == vm);


                if (matchingItem != null)
                {
                    NavView.SelectedItem = matchingItem;
                    if (_workspaceManagerViewModel != null)
                    {
                        // Keeps the view model's selection in step when the navigation did not
                        // come from the menu.
                        _workspaceManagerViewModel.SelectedWorkspace = matchingItem.Tag as WorkspaceViewModel;
                    }
                }
                else
                {
                    // A workspace with no menu item falls back to the same "settings" value as a
                    // parameter that is not a workspace.
                    NavView.SelectedItem = "settings";
                }
            }
            else
            {
                NavView.SelectedItem = "settings";
            }
        }

        private void NavView_SelectionChanged(
            NavigationView sender,
            NavigationViewSelectionChangedEventArgs args)
        {
            // Only workspace items act here; the settings item is handled in
            // NavigationView_ItemInvoked.
            if (args.SelectedItem is NavigationViewItem item &&
                item.Tag is WorkspaceViewModel vm)
            {
                _workspaceManagerViewModel!.SelectedWorkspace = vm;

                // This triggers the NavigationService → MainPage to show WorkspacePage
                App.Messenger.Send(
                    new NavigationMessage(typeof(WorkspacePage), vm)
                );
            }
        }

        /// <summary>
        /// Sends a navigation to SettingsPage with a null parameter, which the handler registered
        /// in the constructor answers by setting the selection to "settings".
        /// </summary>
        private void NavigationView_ItemInvoked(NavigationView sender, NavigationViewItemInvokedEventArgs args)
        {
            if (args.IsSettingsInvoked)
            {
                // Don't clear workspace - keep the last selected workspace visible
                // Navigate to Settings page
                App.Messenger.Send(
                    new NavigationMessage(typeof(SettingsPage), null)
                );
            }
        }
    }
}
