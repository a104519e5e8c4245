/*
 * Keeps a list of per-connection view models in step with the Bluetooth connection manager of the
 * product's controller. The constructor subscribes to four manager events, and each handler posts
 * its work through the dispatcher, so in this class the Connections list is only changed inside
 * enqueued callbacks. A connect event finds or creates the matching entry, marks it connected and
 * then reloads its GATT data. A disconnect event removes the entry, and data events append lines
 * to the matching entry's logs. Dispose detaches the same four handlers before the base cleanup.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using scenter2.Features;
using scenter2.Services;
using scenter2.Models;

namespace scenter2.ViewModels {
    /// <summary>
    /// Manages multiple Bluetooth connections
    /// </summary>
    public sealed class BluetoothConnectionsFeature : ProductFeatureBase
    {
        private readonly IDispatcherService _dispatcher;

        public ObservableCollection<BluetoothConnectionFeature>  Connections { get; } =  new ObservableCollection<BluetoothConnectionFeature>();

        /// <summary>
        /// This value is computed and has no backing field, so the UI hears of changes only through
        /// the CollectionChanged handler that the constructor attaches.
        /// </summary>
        public bool HasAtLeastOneBluetoothConnection {
            get { return Connections.Count > 0; }
        }

        public BluetoothConnectionsFeature(IDispatcherService dispatcher, ProductViewModel product)
            : base(product)
        {
            _dispatcher = dispatcher;

            // subscribe to device connections
            var manager = Product.Controller.BluetoothConnectionManager;
            manager.DeviceAclConnected    += OnDeviceConnected;
            manager.DeviceAclDisconnected += OnDeviceDisconnected;
            manager.DataReceived          += OnDataReceived;
            manager.DataSent              += OnDataSent;

            // Connections is an ObservableCollection, so this check always succeeds. The lambda
            // raises the computed property's change on every add, remove or clear.
            if (Connections is INotifyCollectionChanged incc)
            {
                incc.CollectionChanged += (_, __) =>
                {
                    OnPropertyChanged(nameof(HasAtLeastOneBluetoothConnection));
                };
            }
        }

        /// <summary>
        /// Connect to a Bluetooth device  
        /// </summary>
        public Task ConnectAsync(string remoteAddress)
        {
            // This passes the default cancellation token, so the connect cannot be cancelled from
            // here. No entry is added here either; the entry appears when DeviceAclConnected
            // fires.
            return Product.Controller.BluetoothConnectionManager.ConnectAclAsync(remoteAddress, default);
        }

        public Task ConnectAsync(BluetoothDevice device)
        {
            return ConnectAsync(device.Address);
        }

        /// <summary>
        /// This returns the manager's success flag unchanged. The Sent log is not touched here;
        /// OnDataSent fills it.
        /// </summary>
        public async Task<bool> SendAsync(BluetoothConnection connection, string data)
        {
            return await Product.Controller.BluetoothConnectionManager.WriteStringToConnectionAsync(
                        connection, data, default);
        }

        private void OnDeviceConnected(BluetoothConnection connection, int connectionHandle)
        {
            _dispatcher.Enqueue(async () =>
            {
                // Entries are matched by their connection object. When a connect event arrives for
                // a known connection, only its state and handle are updated; otherwise a new entry
                // is created already marked as connected.
                var vm = Connections.FirstOrDefault(c => c.Connection == connection);

                if (vm != null)
                {
                    vm.IsConnected  = true;
                    vm.ConnectionHandle = connectionHandle;
                }
                else
                {
                    vm = new BluetoothConnectionFeature(this, Product, connection)
                    {
                        IsConnected = true,
                        ConnectionHandle = connectionHandle
                    };
                    Connections.Add(vm);
                }
                // load service/characteristic data on connect
                try
                {
                    // Any exception from the reload is swallowed, so a failed GATT read still
                    // leaves the entry listed and marked connected.
                    await vm.GattClient.ReloadAsync();
                }
                catch
                {
                }
            });
        }

        private void OnDeviceDisconnected(BluetoothConnection connection, int connectionHandle)
        {
            _dispatcher.Enqueue(() =>
            {
                var vm = Connections.FirstOrDefault(c => c.Connection == connection);
                if (vm != null)
                {
                    vm.IsConnected = false;
                    // The entry is removed outright, so setting IsConnected to false first only
                    // matters to code that still holds a reference to vm.
                    Connections.Remove(vm);
                }
            });
        }

        private void OnDataReceived(BluetoothConnection connection, string data)
        {
            _dispatcher.Enqueue(() =>
            {
                var vm = Connections.FirstOrDefault(c => c.Connection == connection);
                // Data for a connection that has no entry is dropped, for example when it is
                // queued before the connect callback has added the entry.
                vm?.AppendIncomingDataLine(data);
            });
        }

        private void OnDataSent(BluetoothConnection connection, string data)
        {
            // update the Sent log
            _dispatcher.Enqueue(() =>
            {
                var vm = Connections.FirstOrDefault(c => c.Connection == connection);
                vm?.AppendOutgoingDataLine(data);
            });
        }

        /// <summary>
        /// This detaches exactly the four handlers added in the constructor, so the manager stops
        /// calling into this instance.
        /// </summary>
        public override void Dispose()
        {
            // unsubscribe
            var manager = Product.Controller.BluetoothConnectionManager;
            manager.DeviceAclConnected    -= OnDeviceConnected;
            manager.DeviceAclDisconnected -= OnDeviceDisconnected;
            manager.DataReceived          -= OnDataReceived;
            manager.DataSent              -= OnDataSent;

            base.Dispose();
        }
    }

}    
