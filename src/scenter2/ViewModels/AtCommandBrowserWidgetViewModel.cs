/*
 * Shows the AT-command manual as a searchable list. Each change to the search text, and each
 * change to the feature's command groups, rebuilds FilteredCommands from AtManualFeature.Filter,
 * wrapping each descriptor in a fresh row view model. SelectFromDescriptor drives the same path by
 * writing the search text, and can also select a new row built directly for the descriptor.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;

namespace scenter2.ViewModels;

public partial class AtCommandBrowserWidgetViewModel : WidgetViewModel
{
    private readonly AtManualFeature _feature;

    [ObservableProperty] private string? searchQuery;
    [ObservableProperty] private AtCommandRowViewModel? selectedCommand;

    public ObservableCollection<AtCommandRowViewModel> FilteredCommands { get; } = new();
    
    public ReadOnlyObservableCollection<AtCommandGroup> Groups => _feature.CommandGroups;

    public IRelayCommand ClearSelectionCommand { get; }
    
    public override WidgetKind Kind => WidgetKind.AtManual;

    public override string WidgetLabel => Product is null ? "AT-command manual" : $"AT-command manual - {Product.Name}";

    public AtCommandBrowserWidgetViewModel(ProductViewModel product, AtManualFeature feature)
        : base(product)
    {
        _feature = feature;
        ClearSelectionCommand = new RelayCommand(() => SelectedCommand = null);
        X = 220;
        Y = 50;
        Width = 600;
        Height = 700;
        // Fills the list at construction, so a manual that has already loaded shows without
        // waiting for a change event.
        Refilter();
        // the manual usually loads after the widget opens: list its commands once they arrive
        ((System.Collections.Specialized.INotifyCollectionChanged)_feature.CommandGroups).CollectionChanged += (_, _) => Refilter();
    }

    private void Refilter()
    {
        // Rows are rebuilt rather than reused, so any CustomCommand or edit state in an old row is
        // lost on every refilter.
        FilteredCommands.Clear();
        foreach (var d in _feature.Filter(SearchQuery))
            FilteredCommands.Add(new AtCommandRowViewModel(Product!, d, _feature));
    }

    public void SelectFromDescriptor(AtCommandDescriptor d, bool selectImmediately = false)
    {
        SearchQuery = d.Name;
        // Setting SearchQuery has already refiltered. The row selected here is a separate
        // instance, not one of the FilteredCommands entries.
        if (selectImmediately)
            SelectedCommand = new AtCommandRowViewModel(Product!, d, _feature);
    }

    partial void OnSearchQueryChanged(string? value) => Refilter();
}
