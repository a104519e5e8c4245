/*
 * Wraps one serial command manager, built by the injected factory with no port name at 115200
 * baud, and gives the feature managers a shared way to reach the device. OpenPortAsync is the
 * expected entry point: it points the manager at a port, takes a command-mode lease through the
 * shim, opens the port and watches the read loop for faults. Lines, IsOpen and BaudRate changes
 * from the manager are re-raised as this controller's own events. Losing a lease on the active
 * port, or a faulted read loop, is reported through DeviceDisconnected with reason TransportError.
 * CloseAsync and Dispose close the port before they release the lease.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml.Controls;
using scenter2.Classes;
using scenter2.Coms;
using scenter2.Controllers;
using scenter2.Features;
using scenter2.Foundation;
using scenter2.Services;
using scenter2.ViewModels;
using scenter2.Views.Controls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace scenter2.Classes
{
    /// <summary>
    /// Extension controller for known product communication and workflows.
    /// It provides convenience functions in a manageable and reusable way.
    ///
    /// Owns its SerialCommandManager — created (via factory) in the constructor,
    /// shared by reference with the managers it spawns; ChangeComPortAsync
    /// rebinds it to another COM port (see SerialCommandManager.ChangeComPortAsync).
    /// </summary>
    public class ProductController : ObservableObject, IDisposable
    {
        readonly IDispatcherService _dispatcher;
        readonly SerialCommandManager _scm;
        readonly ISerialPortRegistry _registry;
        readonly ISerialPortShim _shim;
        readonly PortOwner _owner;

        /// <summary>
        /// Only cancelled in Dispose; its token is handed to each ObserveSerialAsync watcher
        /// started by OpenPortAsync.
        /// </summary>
        private CancellationTokenSource _cts = new();
        #region Self Services
        public SerialCommandManager Scm => _scm;
        public ISerialPortShim Shim => _shim;
        public PortOwner Owner => _owner;

        /// <summary>
        /// Both read through to the manager; OnSerialPropertyChanged re-raises their change
        /// notifications under these names, so bindings on this controller stay current.
        /// </summary>
        public bool IsOpen => _scm.IsOpen;
        public int BaudRate => _scm.BaudRate;
        #endregion

        #region Managers
        /// <summary>
        /// Toggle to enter and exit WiFi Station Mode. Wifi Station Mode is used to access or join an existing Wi-Fi network. permits to use AT+USOCO, AT+MQTTC, AT+EPINGCMD etc.
        /// </summary>
        public WifiStationManager WifiStationManager { get; }

        /// <summary>
        /// Toggle to enter and exit WiFi Access Point Mode. Wifi Access Point Mode is used to create local Wi-Fi network. permits to use AT+UDCP
        /// </summary>
        public WifiAccessPointManager WifiAccessPointManager { get; }
        /// <summary>
        /// Bluetooth connection functionality
        /// </summary>
        public BluetoothConnectionManager BluetoothConnectionManager { get; }
        /// <summary>
        /// Wifi Station Mode AT+Socket functionality
        /// </summary>
        public SocketConnectionManager SocketConnectionManager { get; }
        /// <summary>
        /// Wifi Station Mode AT+MQTTC functionality
        /// </summary>
        public MqttConnectionManager MqttConnectionManager { get; }
        #endregion

        public event Action<string>? MessageReceived;
        public event Action<string>? MessageSent;
        public event Action<byte[]>? BinaryDataReceived;

        /// <summary>Raised when the active serial communication encounters an error.</summary>
        public event EventHandler<DeviceDisconnectedEventArgs>? DeviceDisconnected;

        /// <summary>Raised when the com port is opened.</summary>
        public event Action? DeviceConnected;


        #region Constructor
        public ProductController(
            ISerialPortRegistry registry,
             ISerialPortShim shim,
            SerialCommandManagerFactory factory, IDispatcherService dispatcher)
        {
            // The GUID suffix makes the owner id unique to each controller instance; the same
            // owner is passed to both ChangeComPortAsync and AcquireAsync.
            _owner = new PortOwner($"product:{Guid.NewGuid():N}", "Product Controller");
            _dispatcher = dispatcher;
            _registry = registry;
            _registry.LeaseLost += OnLeaseLost;

            _shim = shim;
            // The port name stays empty until OpenPortAsync or ChangeComPortAsync sets one.
            _scm = factory(shim, "", 115200);

            _scm.MessageReceived += HandleMessageReceived;
            _scm.MessageSent += HandleMessageSent;
            _scm.PropertyChanged += OnSerialPropertyChanged;

            // The managers are built last, after _scm is assigned and its events are wired, so
            // anything they read from this controller is already set up.
            WifiStationManager = new WifiStationManager(this);
            BluetoothConnectionManager = new BluetoothConnectionManager(this);
            SocketConnectionManager = new SocketConnectionManager(this);
            MqttConnectionManager = new MqttConnectionManager(this, _dispatcher);
            WifiAccessPointManager = new WifiAccessPointManager(this);

        }
        #endregion

        public async Task<Result> OpenPortAsync(string portName, int baudrate = 115200, bool flowControl = false, CancellationToken ct = default)
        {
            try
            {
                await _scm.ChangeComPortAsync(portName, _owner, default);                   // re-points + sets Owner

                // The cast throws InvalidCastException for any other shim type; the catch below
                // turns that into a failed Result.
                await ((LeasedSerialPortShim)_shim)
                        .AcquireAsync(_owner, PortMode.CommandMode, ct);
                _scm.OpenPort(baudrate, flowControl);
                // ReadTask can be null, and then no watcher runs; otherwise the watcher is
                // fire-and-forget and reports a faulted read loop as DeviceDisconnected.
                if (_scm.ReadTask != null) _ = ObserveSerialAsync(_scm.ReadTask, _cts.Token);
                DeviceConnected?.Invoke();
                return Result.Ok();
            }
            catch (Exception ex)
            {
                // Any exception from the re-point, acquire or open step ends up here with code
                // "connect/open"; DeviceConnected is not raised.
                return Result.Fail($"Failed opening {portName}.", code: "connect/open", hint: "Check cable/power.", exception: ex);
            }
        }
        /// <summary>
        /// Closes the port first and then releases the lease. A failed release is ignored so that
        /// the station, Bluetooth and socket manager cleanups still run.
        /// </summary>
        public async Task CloseAsync()
        {
            _scm.ClosePort();
            try
            {
                await ((LeasedSerialPortShim)_shim).ReleaseAsync();
            }
            catch { }
            WifiStationManager.Cleanup();
            BluetoothConnectionManager.Cleanup();
            SocketConnectionManager.Cleanup();
        }

        /// <summary>
        /// The registry raises this event for every port, so it is filtered by a case-insensitive
        /// name match, e.g. a lost lease on "com3" applies when the shim holds "COM3".
        /// </summary>
        void OnLeaseLost(LeaseLostEventArgs e)
        {
            if (!string.Equals(e.PortName, _shim.PortName, StringComparison.OrdinalIgnoreCase))
                return;                                            // another port's lease ended

            // Normalize into the existing disconnect pipeline so the UI/manager react
            // exactly as they do for other transport errors. Dispatch onto the UI thread first.
            _dispatcher.EnqueueAsync(async () =>
            {
                try
                {
                    // Mirrors CloseAsync: close, then release the lease while ignoring release
                    // errors, then map the lease reason to text; ForcedByOther with no new owner
                    // reads "Port taken by another tool.".
                    _scm.ClosePort();
                    try { await ((LeasedSerialPortShim)_shim).ReleaseAsync(); } catch { }
                    var reason = e.Reason switch
                    {
                        LeaseLostReason.DeviceRemoved => "Device removed / port disappeared.",
                        LeaseLostReason.ForcedByOther => $"Port taken by {e.NewOwner?.OwnerDisplay ?? "another tool"}.",
                        LeaseLostReason.SerialFault => "Serial transport faulted.",
                        _ => "Serial transport lost.",
                    };
                    // Every lease reason maps to TransportError, and only the message text carries
                    // the detail, so subscribers handle it like any other transport error.
                    OnDeviceDisconnected(new DeviceDisconnectedEventArgs(DisconnectionReason.TransportError, reason, null));
                }
                catch (Exception ex)
                {
                    // If closing the port throws, a disconnect is still reported, carrying that
                    // exception and its message.
                    OnDeviceDisconnected(new DeviceDisconnectedEventArgs(DisconnectionReason.TransportError, ex.Message, ex));
                }
            });
        }

        /// <summary>
        /// A read loop that ends normally raises nothing. Because of ConfigureAwait(false), a fault
        /// may be reported off the UI thread, unlike OnLeaseLost, which dispatches first.
        /// </summary>
        async Task ObserveSerialAsync(Task readTask, CancellationToken ct)
        {
            try { await readTask.ConfigureAwait(false); }
            catch (Exception ex)
            {
                // Unwraps to the root cause, e.g. an AggregateException wrapping an IOException
                // reports the IOException's message.
                var inner = (ex as AggregateException)?.GetBaseException() ?? ex;
                OnDeviceDisconnected(new DeviceDisconnectedEventArgs(DisconnectionReason.TransportError, inner.Message, inner));
            }
        }

        private void OnDeviceDisconnected(DeviceDisconnectedEventArgs e) => DeviceDisconnected?.Invoke(this, e);

        private void OnSerialPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SerialCommandManager.IsOpen))
                OnPropertyChanged(nameof(IsOpen));

            if (e.PropertyName == nameof(SerialCommandManager.BaudRate))
                OnPropertyChanged(nameof(BaudRate));
        }

        /// <summary>
        /// Throws on a null product. Runs OnConnectedAsync for every feature that implements the
        /// lifecycle interface, all at once, and always returns true.
        /// </summary>
        public async Task<bool> LoadProductConfigurationAsync(ProductViewModel product)
        {
            if (product is null)
                throw new ArgumentNullException(nameof(product));

            // activate features that need async after connect
            var onConnectTasks = new List<Task>();
            foreach (var f in product.GetAllFeatures())
            {
                if (f is IProductFeatureLifecycle lc)
                    onConnectTasks.Add(SafeOnConnect(lc.OnConnectedAsync));
            }
            await Task.WhenAll(onConnectTasks);

            return true;
        }
        /// <summary>
        /// The delegate is invoked inside the try, so both synchronous throws and faulted tasks are
        /// swallowed and one failing feature cannot fault the Task.WhenAll above.
        /// </summary>
        internal static async Task SafeOnConnect(Func<Task> fn)
        {
            try { await fn(); }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs in sequence: Bluetooth status first, then access point and socket status for WiFi
        /// products. Exceptions from a manager propagate to the caller.
        /// </summary>
        public async Task<bool> LoadProductStatusAsync(ProductViewModel product)
        {
            if (product is null)
                throw new ArgumentNullException(nameof(product));

            if (product.HasBluetooth)
                await BluetoothConnectionManager.LoadProductStatusAsync();

            if (product.HasWifi)
            {
                await WifiAccessPointManager.LoadProductStatusAsync();
                await SocketConnectionManager.LoadProductStatusAsync();
            }
            return await Task.FromResult(true);
        }

        /// <summary>
        /// Does nothing when the port is already closed; otherwise it disconnects while the port is
        /// still open and closes afterwards.
        /// </summary>
        public async Task CleanupOnExit()
        {
            if (!IsOpen) return;
            await DisconnectAsync();
            await CloseAsync();
        }

        /// <summary>
        /// Runs sequentially, so an exception in an earlier step skips the later ones.
        /// </summary>
        public async Task DisconnectAsync()
        {
            await WifiStationManager.DisconnectFromWifiAsync();
            await SocketConnectionManager.DisconnectAllAsync();
            await BluetoothConnectionManager.DisconnectAllAclAsync();
        }

        public async Task<string[]> SendCommandAsync(string command, int timeoutMs = 5000)
        {
            // delegate to manager
            return await _scm.SendCommandAsync(command, timeoutMs);
        }

        public async Task<byte[]> ReadBinaryAsync(int length)
        {
            // Binary reads always use a fixed 3000 ms timeout.
            return await _scm.ReadBinaryAsync(length, 3000);
        }


        /// <summary>
        /// Cancels the watcher token, disposes the manager and then blocks the calling thread until
        /// the lease is released. The pattern check skips release for non-leased shims, and every
        /// error is ignored.
        /// </summary>
        public void Dispose()
        {
            _cts.Cancel();
            try { _scm.Dispose(); } catch { }
            try {
                if (_shim is LeasedSerialPortShim leased) leased.ReleaseAsync().GetAwaiter().GetResult(); } catch { }
            _registry.LeaseLost -= OnLeaseLost;
        }

        #region Handlers - Manager to Product

        private void HandleMessageSent(string line)
        {
            MessageSent?.Invoke(line);
        }
        private void HandleMessageReceived(string line)
        {
            MessageReceived?.Invoke(line);
        }
        #endregion


        /// <summary>Change the device communication parameters.</summary>
        public async Task<Result> ChangeSerialParameters(int baudRate, bool flowControl)
        {
            try
            {
                // Any failure is returned as a Result with code "connect/parameters" rather than
                // thrown.
                await Scm.ChangeSerialParameters(baudRate, flowControl);
                return Result.Ok();
            }
            catch (Exception ex)
            {
                return Result.Fail("Failed change serial communication parameters.", code: "connect/parameters", exception: ex);
            }
        }

        /// <summary>
        /// Switch this product's serial communication to another COM port.
        /// </summary>
        public async Task<Result> ChangeComPortAsync(string comPort, CancellationToken ct = default)
        {
            try
            {
                // An open port is closed and its lease released before re-pointing. The port is
                // not reopened, so OpenPortAsync is needed afterwards.
                if (_scm.IsOpen)
                {
                    _scm.ClosePort();
                    try { await ((LeasedSerialPortShim)_shim).ReleaseAsync(); } catch { }
                }
                await _scm.ChangeComPortAsync(comPort, _owner, ct);
                return Result.Ok();
            }
            catch (Exception ex)
            {
                return Result.Fail($"Failed switching COM port to {comPort}.",
                    code: "connect/port", hint: "Check selection.", exception: ex);
            }
        }

        /// <summary>
        /// To wait for an incoming event / message from the hardware module
        /// </summary>
        public async Task<string> WaitForEventAsync(string expectedPrefix, TimeSpan timeout, CancellationToken cancellationToken = default)
        {
            // Completes with the first received line that starts with the prefix, ignoring case,
            // e.g. prefix "+ev" accepts "+EV:1"; later matches are ignored by TrySetResult.
            var tcs = new TaskCompletionSource<string>();

            void Handler(string line)
            {
                if (line.StartsWith(expectedPrefix, StringComparison.OrdinalIgnoreCase))
                    tcs.TrySetResult(line);
            }

            // Subscribes to the manager directly, before the timeout is armed, so a line arriving
            // at once is not missed.
            _scm.MessageReceived += Handler;
            // The caller's token and the timeout share one source, and either one cancels the wait
            // with TaskCanceledException; the finally always unsubscribes the handler.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            cts.CancelAfter(timeout);

            try
            {
                using (cts.Token.Register(() => tcs.TrySetCanceled()))
                    return await tcs.Task;
            }
            finally { _scm.MessageReceived -= Handler; }
        }
    }
}
