/*
 * Code-behind for the overview block, which wires a dialog service into its view model. Whenever
 * the block's data context becomes a RightBlockOverviewViewModel, the view model gets a new
 * ContentDialogService.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Views.Blocks;

public sealed partial class RightBlockOverview
{
    public RightBlockOverview()
    {
        InitializeComponent();
        DataContextChanged += RightBlockOverview_DataContextChanged;
    }

    private void RightBlockOverview_DataContextChanged(Microsoft.UI.Xaml.FrameworkElement sender, Microsoft.UI.Xaml.DataContextChangedEventArgs args)
    {
        // Null or any other data-context type is ignored, so a view model set earlier keeps its
        // service.
        if (args.NewValue is RightBlockOverviewViewModel viewModel)
        {
            // A new service instance is created on each such change; none is shared between views.
            viewModel.DialogService = new ContentDialogService();
        }
    }
}
