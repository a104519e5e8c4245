/*
 * Runs the Bluetooth scan widget. It mirrors the feature's Results into Items and copies the items
 * whose device name or address contains SearchText into FilteredItems. A device added at the end
 * of the results is appended to both lists directly, and any other change rebuilds both lists.
 * Status text changes from the feature are raised again through the dispatcher. Dispose removes
 * both subscriptions and disposes the feature.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace scenter2.ViewModels
{
    public sealed partial class BluetoothScanWidgetViewModel : WidgetViewModel, IDisposable
    {
        private readonly BluetoothWizardFactory _wizardFactory;

        /// <summary>
        /// Used to queue the StatusText notification through the dispatcher service.
        /// </summary>
        private readonly IDispatcherService _dispatcher;

        public override WidgetKind Kind => WidgetKind.BluetoothScan;

        public override string WidgetLabel
        {
            get
            {
                if (base.Product == null)
                {
                    return "---";
                }
                return $"Bluetooth scanning - {base.Product.LabeledName} - {base.Product.Name} ({base.Product.PortName})";
            }
        }

        public BluetoothScanFeature Feature { get; }

        /// <summary>
        /// Forwards the feature's text; its change notice is raised by OnFeaturePropertyChanged.
        /// </summary>
        public override string StatusText => Feature?.StatusText;

        public ObservableCollection<BluetoothScanItemViewModel> Items { get; } = new ObservableCollection<BluetoothScanItemViewModel>();

        public ObservableCollection<BluetoothScanItemViewModel> FilteredItems { get; } = new ObservableCollection<BluetoothScanItemViewModel>();

        [ObservableProperty]
        private string searchText;

        /// <summary>
        /// Kept so Dispose can unsubscribe; it stays null when Results does not raise collection
        /// changes.
        /// </summary>
        private INotifyCollectionChanged _resultsNcc;

        public IAsyncRelayCommand ScanAsyncCommand { get; }

        public BluetoothScanWidgetViewModel(ProductViewModel product, BluetoothScanFeature feature, BluetoothWizardFactory wizardFactory, IDispatcherService dispatcher)
            : base(product)
        {
            Feature = feature;
            Feature.PropertyChanged += OnFeaturePropertyChanged;
            if (Feature.Results is INotifyCollectionChanged incc)
            {
                _resultsNcc = incc;
                _resultsNcc.CollectionChanged += OnResultsChanged;
            }
            _dispatcher = dispatcher;
            _wizardFactory = wizardFactory;
            // Items must be built before ApplyFilter runs, because the filter reads Items.
            RebuildItems();
            ApplyFilter();
            ScanAsyncCommand = new AsyncRelayCommand(ScanAsync);
            base.X = 150.0;
            base.Y = 150.0;
            base.Width = 800.0;
            base.Height = 700.0;
        }

        private void OnFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StatusText")
            {
                // The notification goes through _dispatcher.Enqueue rather than being raised in
                // the feature's event handler.
                _dispatcher.Enqueue(delegate
                {
                    OnPropertyChanged("StatusText");
                });
            }
        }

        private void OnResultsChanged(object s, NotifyCollectionChangedEventArgs e)
        {
            // The fast path runs only for an append: the index is unspecified (-1) or equals
            // Items.Count. For example, with 3 items, an add at index 3 is appended, while an add
            // at index 1 rebuilds both lists.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null && (e.NewStartingIndex < 0 || e.NewStartingIndex == Items.Count))
            {
                string q = (SearchText ?? "").Trim();
                foreach (Models.BluetoothDevice dev in e.NewItems)
                {
                    BluetoothScanItemViewModel item = new BluetoothScanItemViewModel(dev, base.Product, _wizardFactory);
                    Items.Add(item);
                    // Uses the same test as ApplyFilter, so the append path and the rebuild path
                    // agree.
                    if (MatchesFilter(item, q))
                    {
                        FilteredItems.Add(item);
                    }
                }
                return;
            }
            RebuildItems();
            ApplyFilter();
        }

        private static bool MatchesFilter(BluetoothScanItemViewModel i, string q)
        {
            // A null name or address counts as no match, and the caller passes an already trimmed
            // query.
            return q.Length == 0 || (i.Device.Name?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false) || (i.Device.Address?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false);
        }

        private void RebuildItems()
        {
            // Builds new item view models, so earlier expansion state and wizards are dropped.
            Items.Clear();
            foreach (Models.BluetoothDevice dev in Feature.Results)
            {
                Items.Add(new BluetoothScanItemViewModel(dev, base.Product, _wizardFactory));
            }
        }

        private void ApplyFilter()
        {
            FilteredItems.Clear();
            string q = (SearchText ?? "").Trim();
            // An empty query copies every item, with no filter test.
            if (q.Length == 0)
            {
                foreach (BluetoothScanItemViewModel item in Items)
                {
                    FilteredItems.Add(item);
                }
                return;
            }
            // Same condition as MatchesFilter, written as a query.
            foreach (BluetoothScanItemViewModel item2 in from i in Items
                                                         where (i.Device.Name?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false) || (i.Device.Address?.Contains(q, StringComparison.OrdinalIgnoreCase) ?? false)
                                                         select i)
            {
                FilteredItems.Add(item2);
            }
        }

        private async Task ScanAsync()
        {
            // Results reach the lists through the collection events, not through this call's
            // return.
            await Feature.ScanAsync();
        }

        public void Dispose()
        {
            if (_resultsNcc != null)
            {
                // Both subscriptions are removed before the feature is disposed.
                _resultsNcc.CollectionChanged -= OnResultsChanged;
            }
            Feature.PropertyChanged -= OnFeaturePropertyChanged;
            Feature?.Dispose();
        }

        partial void OnSearchTextChanged(string oldValue, string newValue)
        {
            ApplyFilter();
        }
    }
}
