/*
 * Runs the GATT server widget. It mirrors the feature's Services collection into ServiceItems and
 * copies matching items into FilteredServiceItems according to SearchText. It subscribes to
 * collection changes and to each service's PropertyChanged. This keeps CanAddNewService, which is
 * false while any item is inactive, and AddServiceCommand's CanExecute current. New services never
 * enter ServiceItems directly from the add command; they arrive when the feature's collection
 * reports them. Dispose undoes both kinds of subscription.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace scenter2.ViewModels
{
    public sealed partial class BluetoothGattServerWidgetViewModel : WidgetViewModel, IDisposable
    {
        public override WidgetKind Kind => WidgetKind.BluetoothGattServer;

        public Features.BluetoothGattServerFeature Feature { get; }

        /// <summary>
        /// Holds one item per attached service, in the order the services were attached.
        /// </summary>
        public ObservableCollection<BluetoothGattLocalServiceItemViewModel> ServiceItems { get; } = new ObservableCollection<BluetoothGattLocalServiceItemViewModel>();

        /// <summary>
        /// Rebuilt as a whole from ServiceItems by ApplyFilter and never updated item by item.
        /// </summary>
        public ObservableCollection<BluetoothGattLocalServiceItemViewModel> FilteredServiceItems { get; } = new ObservableCollection<BluetoothGattLocalServiceItemViewModel>();

        [ObservableProperty]
        private string newUUID;

        [ObservableProperty]
        private bool isEditMode;

        [ObservableProperty]
        private string searchText;

        /// <summary>
        /// Kept so Dispose can unsubscribe; it stays null when Services does not raise collection
        /// changes, and then only the initial snapshot is shown.
        /// </summary>
        private INotifyCollectionChanged _servicesNcc;

        /// <summary>
        /// True for an empty list or when every item is active. For example, with A active and B
        /// inactive it is false, so only one inactive service can be pending at a time.
        /// </summary>
        public bool CanAddNewService => !ServiceItems.Any((BluetoothGattLocalServiceItemViewModel s) => !s.IsActive);

        public IAsyncRelayCommand AddServiceCommand { get; }

        public IRelayCommand ToggleEditModeCommand { get; }

        public BluetoothGattServerWidgetViewModel(ProductViewModel product, Features.BluetoothGattServerFeature feature)
            : base(product)
        {
            Feature = feature;
            ToggleEditModeCommand = new RelayCommand(() =>
            {
                IsEditMode = !IsEditMode;
            });
            // The CanExecute predicate reads CanAddNewService, so every change to it must be
            // followed by NotifyCanExecuteChanged.
            AddServiceCommand = new AsyncRelayCommand(AddServiceAsync, () => CanAddNewService);
            if (Feature.Services is INotifyCollectionChanged incc)
            {
                _servicesNcc = incc;
                _servicesNcc.CollectionChanged += OnBackendServicesChanged;
            }
            // Services present before the subscription are attached here. Later ones come through
            // OnBackendServicesChanged.
            foreach (Features.BluetoothGattLocalServiceFeature service in Feature.Services)
            {
                AttachService(service);
            }
            // SearchText is still null here, so the filtered list starts as a copy of
            // ServiceItems.
            ApplyFilter();
            base.X = 100.0;
            base.Y = 40.0;
            base.Width = 800.0;
            base.Height = 600.0;
            base.Title = "GATT Server";
            // CanAddNewService is computed rather than observable, so its change is raised by
            // hand.
            OnPropertyChanged("CanAddNewService");
            AddServiceCommand.NotifyCanExecuteChanged();
        }

        public override string WidgetLabel
        {
            get
            {
                if (base.Product == null)
                {
                    return "No product";
                }
                return $"Bluetooth GATT Server - {base.Product.LabeledName} - {base.Product.Name} ({base.Product.PortName})";
            }
        }

        private async Task AddServiceAsync()
        {
            // Surrounding whitespace is trimmed off before validation and before the UUID reaches
            // the feature.
            string uuid = NewUUID?.Trim();
            if (!GattUuidHelper.IsValidUuid(uuid))
            {
                SnackbarService.Instance.ShowMessage("Please enter a valid 16- or 128-bit UUID.");
            }
            else
            {
                // No item is added here; it appears when the feature's Services collection raises
                // the add.
                await Feature.CreateLocalGattService(uuid);
            }
        }

        /// <summary>
        /// Removals run before additions, so a Replace detaches the old service and then attaches
        /// the new one.
        /// </summary>
        private void OnBackendServicesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (object oldItem in e.OldItems)
                {
                    // Items that are not service features are ignored.
                    if (oldItem is Features.BluetoothGattLocalServiceFeature s)
                    {
                        DetachService(s);
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (object newItem in e.NewItems)
                {
                    if (newItem is Features.BluetoothGattLocalServiceFeature s2)
                    {
                        AttachService(s2);
                    }
                }
            }
            // The filtered list is rebuilt in full after every backend change, and the add rule is
            // re-raised because the set of services may have changed.
            ApplyFilter();
            OnPropertyChanged("CanAddNewService");
            AddServiceCommand.NotifyCanExecuteChanged();
        }

        private void AttachService(Features.BluetoothGattLocalServiceFeature s)
        {
            BluetoothGattLocalServiceItemViewModel vm = new BluetoothGattLocalServiceItemViewModel(s);
            // The subscription lets an IsActive change in the feature refresh CanAddNewService.
            s.PropertyChanged += OnServiceFeatureChanged;
            ServiceItems.Add(vm);
        }

        private void DetachService(Features.BluetoothGattLocalServiceFeature s)
        {
            s.PropertyChanged -= OnServiceFeatureChanged;
            // Matched by reference. If no view model wraps the service, only the unsubscription
            // happens.
            BluetoothGattLocalServiceItemViewModel toRemove = ServiceItems.FirstOrDefault((BluetoothGattLocalServiceItemViewModel v) => v.Feature == s);
            if (toRemove != null)
            {
                ServiceItems.Remove(toRemove);
            }
        }

        private void OnServiceFeatureChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsActive affects CanAddNewService; other property changes are ignored.
            if (e.PropertyName == "IsActive")
            {
                OnPropertyChanged("CanAddNewService");
                AddServiceCommand.NotifyCanExecuteChanged();
            }
        }

        private void ApplyFilter()
        {
            FilteredServiceItems.Clear();
            // A null search is treated as empty, and an empty query lets every item through.
            string q = (SearchText ?? "").Trim();
            foreach (BluetoothGattLocalServiceItemViewModel item in ServiceItems)
            {
                // Case-insensitive substring match on the UUID or its name; for example, the query
                // "180f" matches a UUID containing "180F".
                if (string.IsNullOrEmpty(q) || item.Uuid.Contains(q, StringComparison.OrdinalIgnoreCase) || item.UuidName.Contains(q, StringComparison.OrdinalIgnoreCase))
                {
                    FilteredServiceItems.Add(item);
                }
            }
        }

        public void Dispose()
        {
            if (_servicesNcc != null)
            {
                _servicesNcc.CollectionChanged -= OnBackendServicesChanged;
            }
            // Unsubscribes the services that are in Feature.Services at the time Dispose runs.
            foreach (Features.BluetoothGattLocalServiceFeature s in Feature.Services)
            {
                s.PropertyChanged -= OnServiceFeatureChanged;
            }
        }

        partial void OnSearchTextChanged(string oldValue, string newValue)
        {
            ApplyFilter();
        }
    }
}
