/*
 * Shows the view model's command groups in a TreeView built in code, where each group node holds
 * its command descriptors and, when present, a nested node of unsolicited responses. The tree is
 * built on load and rebuilt on any change to Groups, which is subscribed on load and released on
 * unload. Invoking a command node passes its descriptor to the view model, and double-tapping the
 * list sets the selected row.
 */
#nullable enable

using System.Collections.Specialized;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using scenter2.Features;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets;

public sealed partial class AtCommandBrowserWidget : UserControl
{
    public AtCommandBrowserWidgetViewModel? ViewModel;

    public AtCommandBrowserWidget(AtCommandBrowserWidgetViewModel viewModel)
    {
        InitializeComponent();             // compiled from XAML
        this.DataContext = viewModel;
        ViewModel = viewModel;
        Loaded   += OnLoaded;
        Unloaded += OnUnloaded;
    }

    void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The tree is built before the subscription, so the first fill does not depend on a
        // collection change.
        BuildCommandTree();

        // Rebuild the tree whenever VM.Groups changes
        if (DataContext is AtCommandBrowserWidgetViewModel vm && vm.Groups != null)
            ((INotifyCollectionChanged)vm.Groups).CollectionChanged += OnGroupsChanged;
    }

    void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Detaching here stops the collection from triggering rebuilds while the control is out of
        // the visual tree.
        if (DataContext is AtCommandBrowserWidgetViewModel vm && vm.Groups != null)
            ((INotifyCollectionChanged)vm.Groups).CollectionChanged -= OnGroupsChanged;
    }

    void OnGroupsChanged(object? sender, NotifyCollectionChangedEventArgs e) => BuildCommandTree();

    private void BuildCommandTree()
    {
        // Clearing first makes each rebuild replace the whole tree, so nodes come back collapsed
        // and earlier expansion is lost.
        CommandTree.RootNodes.Clear();

        if (DataContext is not AtCommandBrowserWidgetViewModel vm)
            return;

        foreach (var group in vm.Groups)
        {
            var groupNode = new TreeViewNode
            {
                Content    = group.Name,
                IsExpanded = false
            };

            foreach (var cmd in group.Commands)
            {
                groupNode.Children.Add(new TreeViewNode
                {
                    Content = cmd        // one AtCommandDescriptor per row
                });
            }

            // The nested node is added only when Urcs is non-null and has at least one item, so
            // other groups list commands only.
            if (group.Urcs is {Count: > 0})
            {
                var urcG = new TreeViewNode
                {
                    Content = "Unsolicited responses",
                    IsExpanded = false
                };
                foreach (var u in group.Urcs)
                    urcG.Children.Add(new TreeViewNode { Content = u });
                groupNode.Children.Add(urcG);
            }

            CommandTree.RootNodes.Add(groupNode);
        }
    }

    private void CommandTree_ItemInvoked(TreeView sender, TreeViewItemInvokedEventArgs args)
    {
        if (DataContext is not AtCommandBrowserWidgetViewModel vm)
            return;

        var node = args.InvokedItem as TreeViewNode;
        // InvokedItem may be the node itself or its content, so falling back to InvokedItem
        // resolves the descriptor in both cases.
        var desc = (node?.Content ?? args.InvokedItem);

        switch (desc)
        {
            case AtCommandDescriptor:
                vm.SelectFromDescriptor((AtCommandDescriptor)desc, true);
                break;
            case UrcDescriptor:
                scenter2.Services.SnackbarService.Instance.ShowMessage("NOT YET IMPLEMENTED!");
                break;
            // ignore group nodes or other types
        }
    }

    private void CommandList_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        if (DataContext is not AtCommandBrowserWidgetViewModel vm)
            return;

        // A null selection or any item that is not an AtCommandRowViewModel leaves SelectedCommand
        // unchanged.
        if (CommandList.SelectedItem is AtCommandRowViewModel row)
        {
            vm.SelectedCommand = row;
        }
    }
}
