/*
 * Shows the Wi-Fi scan results of one product as a widget whose list can be filtered by text. Each
 * entry in the feature's Results collection is wrapped in a WifiScanItemViewModel. Any change to
 * that collection rebuilds Items completely and then refills FilteredItems from it, so neither
 * list is patched in place. Changes to the feature's StatusText are re-raised as this widget's
 * StatusText through the dispatcher. Dispose removes both event handlers and disposes the feature
 * if it implements IDisposable.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Messages;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;


namespace scenter2.ViewModels;

public sealed partial class WifiScanWidgetViewModel : WidgetViewModel, IDisposable
{
	public override WidgetKind Kind => WidgetKind.WifiScan;
	public override string WidgetLabel
	{
		get => Product is null ? "---" : $"Wi-Fi Scanning - {Product.LabeledName} - {Product.Name} ({Product.PortName})";
	}
	public WifiScanFeature Feature { get; }
	private WifiConnectWizardFactory _wizardFactory;
	private readonly IDispatcherService _dispatcher;
	[ObservableProperty]
	public partial string SearchText { get; set; }
	public override string? StatusText => Feature?.StatusText;
	public ObservableCollection<WifiScanItemViewModel> Items { get; } = [];
	public ObservableCollection<WifiScanItemViewModel> FilteredItems { get; } = [];
	public IAsyncRelayCommand ScanAsyncCommand { get; }
	private INotifyCollectionChanged? _resultsNcc;
	public WifiScanWidgetViewModel(ProductViewModel product, WifiScanFeature feature, WifiConnectWizardFactory wizardFactory, IDispatcherService dispatcher)
		: base(product)
	{
		Feature = feature;
		Feature.PropertyChanged += OnFeaturePropertyChanged;
		// A handler is attached only when Results exists at construction, so results are tracked
		// only for that collection instance.
		if (Feature.Results is not null)
		{
			_resultsNcc = Feature.Results;
			_resultsNcc.CollectionChanged += OnResultsChanged;
		}

		_dispatcher = dispatcher;
		_wizardFactory = wizardFactory;
		RebuildItems();
		ApplyFilter();
		ScanAsyncCommand = new AsyncRelayCommand(ScanAsync);

		// These are the widget's default position and size on the workspace.
		X = 70;
		Y = 150;
		Width = 800;
		Height = 700;
	}

	private void OnFeaturePropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(Feature.StatusText))
			_dispatcher.Enqueue(() => OnPropertyChanged(nameof(StatusText)));
	}

	private void OnResultsChanged(object? s, NotifyCollectionChangedEventArgs e)
	{
		RebuildItems();
		ApplyFilter();
	}
	private void RebuildItems()
	{
		// New row view models replace the old ones, so IsExpanded and any wizard already built
		// start afresh after every change to the results.
		Items.Clear();
		foreach (var c in Feature.Results)
			Items.Add(new WifiScanItemViewModel(c, Product, _wizardFactory));
	}

	private void ApplyFilter()
	{
		FilteredItems.Clear();
		// The query is trimmed and matched case-insensitively against the SSID or the BSSID, and a
		// null field never matches. For example, "  home " becomes "home" and matches the SSID
		// "MyHome". A blank query copies every item.
		var q = (SearchText ?? "").Trim();
		if (q.Length == 0)
		{
			foreach (var i in Items) FilteredItems.Add(i);
			return;
		}
		foreach (var i in Items.Where(i =>
			(i.Device.Ssid?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false)
			|| (i.Device.Bssid?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false)))
			FilteredItems.Add(i);
	}

	partial void OnSearchTextChanged(string? oldValue, string? newValue) => ApplyFilter();

	private async Task ScanAsync() { await Feature.ScanAsync(); }

	public void Dispose()
	{
		if (_resultsNcc is not null)
			_resultsNcc.CollectionChanged -= OnResultsChanged;
		Feature.PropertyChanged -= OnFeaturePropertyChanged;
		(Feature as IDisposable)?.Dispose();
	}

}
