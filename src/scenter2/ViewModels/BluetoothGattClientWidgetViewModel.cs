/*
 * Keeps ServiceItems, a list of dialog-aware wrappers, in step with the GATT client feature's
 * Services collection. The list is filled once at construction and then follows add and remove
 * notifications when the collection raises them. ReloadAsync detaches from the current collection,
 * reloads the feature and rebuilds the whole list from whatever Services holds afterwards. Dispose
 * detaches the last subscribed collection.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using scenter2.Features;
using scenter2.Services;
using System;
using System.Collections.Generic;


namespace scenter2.ViewModels
{
    /// <summary>
    /// Floating window listing the GATT services of a product's Bluetooth GATT client connection.
    /// </summary>
    public sealed class BluetoothGattClientWidgetViewModel : WidgetViewModel, IDisposable
    {
        public override Enums.WidgetKind Kind => Enums.WidgetKind.BluetoothGattClient;

        public override string WidgetLabel =>
            Product is null
            ? "No product"
            : $"Bluetooth GATT Client - {Product.LabeledName} - {Product.Name} ({Product.PortName})";

        /// <summary>
        /// Built from the kind and the remote address, so two widgets for the same remote address
        /// get the same Id.
        /// </summary>
        public override string Id => $"{Kind}|{Feature.Connection.RemoteAddress}";


        #region Route to features
        public BluetoothGattClientFeature Feature { get; }
        public System.Collections.ObjectModel.ObservableCollection<BluetoothGattClientServiceItemViewModel> ServiceItems { get; } = new();

        public IAsyncRelayCommand ReloadAsyncCommand { get; }
        #endregion
        private readonly IContentDialogService _dialogs;
        /// <summary>
        /// Holds the collection currently subscribed, so that ReloadAsync and Dispose can
        /// unsubscribe from exactly that instance.
        /// </summary>
        private System.Collections.Specialized.INotifyCollectionChanged? _servicesNcc;

        public BluetoothGattClientWidgetViewModel(
            IContentDialogService dialogs,
            ProductViewModel product,
            BluetoothGattClientFeature feature)
            : base(product)
        {
            _dialogs = dialogs;
            Feature = feature;
            // A Services collection that raises no change notifications is only picked up at
            // construction and by ReloadAsync.
            if (Feature.Services is System.Collections.Specialized.INotifyCollectionChanged ncc)
            {
                _servicesNcc = ncc;
                _servicesNcc.CollectionChanged += OnServicesChanged;
            }

            foreach (var svc in Feature.Services)
                ServiceItems.Add(new BluetoothGattClientServiceItemViewModel(_dialogs, svc));
            ReloadAsyncCommand = new AsyncRelayCommand(ReloadAsync);

            X = 100; Y = 10; Width = 800; Height = 600;
        }


        /// <summary>
        /// New services get new wrappers. A removed service drops the first wrapper whose Feature
        /// equals it by ==. A Reset event carries neither list, so it changes nothing here.
        /// </summary>
        private void OnServicesChanged(object? s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems is not null)
                foreach (var o in e.NewItems)
                    if (o is BluetoothGattClientServiceFeature sf)
                        ServiceItems.Add(new BluetoothGattClientServiceItemViewModel(_dialogs, sf));

            if (e.OldItems is not null)
                foreach (var o in e.OldItems)
                    if (o is BluetoothGattClientServiceFeature sf)
                    {
                        var item = System.Linq.Enumerable.FirstOrDefault(ServiceItems, x => x.Feature == sf);
                        if (item is not null) ServiceItems.Remove(item);
                    }
        }

        private async System.Threading.Tasks.Task ReloadAsync()
        {
            // drop subscription to the old collection, rebuild from the new one
            if (_servicesNcc is not null) _servicesNcc.CollectionChanged -= OnServicesChanged;
            await Feature.ReloadAsync();     // repopulates Feature.Services (fresh collection, maybe new instance)
            // ServiceItems is cleared only after the reload completes, so the old entries stay
            // visible while it runs.
            ServiceItems.Clear();
            if (Feature.Services is System.Collections.Specialized.INotifyCollectionChanged ncc)
            {
                _servicesNcc = ncc;
                _servicesNcc.CollectionChanged += OnServicesChanged;
            }
            foreach (var svc in Feature.Services)
                ServiceItems.Add(new BluetoothGattClientServiceItemViewModel(_dialogs, svc));
        }

        /// <summary>
        /// Only unsubscribes; the feature and its services are left untouched.
        /// </summary>
        public void Dispose()
        {
            if (_servicesNcc is not null) _servicesNcc.CollectionChanged -= OnServicesChanged;
        }
    }
}
