/*
 * Tracks Bluetooth connections for a ProductController and wraps each Bluetooth operation as a
 * command object run against that controller. Two dictionaries guarded by one lock map each
 * BluetoothConnection to its numeric handle and to a CancellationTokenSource. They are rebuilt by
 * LoadProductStatusAsync and changed by unsolicited messages that arrive through the controller's
 * MessageReceived event. Most public calls first check that the controller is open and look up the
 * connection's handle, and they return false, -1, null or an empty list when either check fails.
 * Connect, disconnect and incoming-data messages are turned into the events below, and connect and
 * SPS state changes are raised on the UI thread.
 */
using Microsoft.UI.Dispatching;
using scenter2.Commands;
using scenter2.Enums;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.Controllers;

public class BluetoothConnectionManager
{
    private readonly ProductController _controller;

    // Events for data transfer
    public event Action<BluetoothConnection, string>? DataSent;
    /// <summary>
    /// Raised with the text of an SPS data message, or with the result of the read that an
    /// availability message triggers.
    /// </summary>
    public event Action<BluetoothConnection, string>? DataReceived;
    /// <summary>
    /// Raised from the UI thread only after the connection-status command for the new handle has
    /// completed.
    /// </summary>
    public event Action<BluetoothConnection, int>? DeviceAclConnected;
    /// <summary>
    /// Raised straight from the message handler, before any UI dispatch, and its connection
    /// argument is null when the handle was not registered.
    /// </summary>
    public event Action<BluetoothConnection, int>? DeviceAclDisconnected;
    public event Action<BluetoothConnection, int>? DeviceSpsConnected;
    public event Action<BluetoothConnection, int>? DeviceSpsDisconnected;

    /// <summary>
    /// A connection counts as known while it is a key here. The handle values are searched linearly
    /// by FindConnection and UnregisterConnectionHandle.
    /// </summary>
    private readonly Dictionary<BluetoothConnection, int> _connectionHandles = new();
    /// <summary>
    /// Holds an entry only for connections added through RegisterConnection. DisconnectAclAsync and
    /// WriteStringToConnectionAsync require this entry as well as a handle.
    /// </summary>
    private readonly Dictionary<BluetoothConnection, CancellationTokenSource> _activeConnections = new();
    /// <summary>
    /// Guards both dictionaries. The Monitor lock is reentrant, which is why RegisterConnection can
    /// call RegisterConnectionHandle while already holding it.
    /// </summary>
    private readonly object _sync = new();

    public BluetoothConnectionManager(ProductController controller)
    {
        _controller = controller;
        // From here on, every message the controller raises goes through OnMessageReceived,
        // including those sent before any connection is registered.
        _controller.MessageReceived += OnMessageReceived;
    }
    
    /// <summary>
    /// Returns false when the connection has no registered handle, so the controller is never asked
    /// about an unknown link.
    /// </summary>
    public async Task<bool> EnterTransparentMode(BluetoothConnection connection,
        CancellationToken cancellationToken = default)
    {
        
        if (!TryGetHandle(connection, out int connectionHandle))
        {
            return false;
        }
        
        if (!await _controller.Scm.EnterTransparentMode(0, connectionHandle, cancellationToken))
        {
            return false;
        }

        // The flag is set only after the controller reports success, and it is left unchanged on
        // failure.
        connection.IsInTransparentMode = true;
        return true;
    }
    
    /// <summary>
    /// Needs no handle lookup, so it also runs for a connection that has already been unregistered.
    /// </summary>
    public async Task<bool> ExitTransparentMode(BluetoothConnection connection)
    {
        if (!await _controller.Scm.ExitTransparentMode())
            return false;
        connection.IsInTransparentMode = false;
        return true;
    }

    /// <summary>On the UI thread; with no window (tests) on the thread pool, never on the serial read thread.</summary>
    private static void OnUiThread(Func<Task> work)
    {
        // The async lambda is only queued, so the caller returns at once and work runs later on
        // the dispatcher thread.
        if (App.DispatcherQueue is { } queue) queue.TryEnqueue(async () => await work());
        else _ = Task.Run(work);
    }

    /// <summary>
    /// Each lookup takes the lock, because the message handlers change the dictionaries from
    /// another thread.
    /// </summary>
    private bool TryGetHandle(BluetoothConnection connection, out int connectionHandle)
    {
        lock (_sync) return _connectionHandles.TryGetValue(connection, out connectionHandle);
    }

    private bool TryGetActive(BluetoothConnection connection, out CancellationTokenSource? cts)
    {
        lock (_sync) return _activeConnections.TryGetValue(connection, out cts);
    }

    private BluetoothConnection? FindConnection(int connectionHandle)
    {
        // On no match, FirstOrDefault returns a default pair whose Key is null, which becomes the
        // null result. If two connections shared a handle, whichever entry enumerates first wins.
        lock (_sync) return _connectionHandles.FirstOrDefault(kv => kv.Value == connectionHandle).Key;
    }

    public void Cleanup()
    {
    }

    public async Task<int> GetBluetoothGetModeAsync()
    {
        return await new BluetoothGetModeCommand().ExecuteAsync(_controller);
    }

    public async Task<string?> GetBluetoothGetLocalNameAsync()
    {
        return await new BluetoothGetLocalNameCommand().ExecuteAsync(_controller);
    }


    /// <summary>
    /// A missing response and any value other than 1 both count as disabled.
    /// </summary>
    public async Task<bool> GetLegacyAdvertisingEnabledAsync()
    {
        var response = await new BluetoothGetAdvertismentModeCommand().ExecuteAsync(_controller);
        return response?.LegacyAdvertisement == 1;
    }

    public async Task<string?> GetLegacyAdvertisingDataAsync()
    {
        return await new BluetoothGetLegacyAdvertisingDataCommand().ExecuteAsync(_controller);
    }

    public async Task<bool> GetSpsEnabledAsync()
    {
        int spsMode = await new BluetoothGetSpsModeCommand().ExecuteAsync(_controller);
        // Only a mode value of exactly 1 reports enabled.
        return spsMode == 1;
    }

    public async Task<string?> GetScanResponseDataAsync()
    {
        return await new BluetoothGetScanResponseDataCommand().ExecuteAsync(_controller);
    }

    /// <summary>
    /// Rebuilds the connection state from the controller's own list and discards everything known
    /// before.
    /// </summary>
    public async Task<bool> LoadProductStatusAsync()
    {
        // Both maps are emptied before the list query, so lookups made while it is pending find no
        // connections.
        lock (_sync)
        {
            _activeConnections.Clear();
            _connectionHandles.Clear();
        }

        var connectionList = await new BluetoothGetConnectionListCommand().ExecuteAsync(_controller);

        foreach ((int handle, string remoteAddress) in connectionList)
        {
            var connection = new BluetoothConnection
            {
                RemoteAddress = remoteAddress
            };

            // Each listed entry gets a new BluetoothConnection object, and each registration
            // queues its own status query and DeviceAclConnected event.
            RegisterConnection(connection, handle);
        }

        // The result is true whenever the list command returns without throwing, even for an empty
        // list.
        return true;
    }

    /// <summary>
    /// Overwrites the handle and leaves _activeConnections alone. A connection added only here can
    /// be used for GATT and SPS calls, but it cannot be ACL-disconnected or written to through this
    /// class.
    /// </summary>
    public void RegisterConnectionHandle(BluetoothConnection connection, int connectionHandle)
    {
        lock (_sync) _connectionHandles[connection] = connectionHandle;
    }

    /// <summary>
    /// Returns false without changing anything when the connection is already a key. Otherwise it
    /// adds both entries under a single lock, so no reader sees one entry without the other.
    /// </summary>
    private bool RegisterConnection(BluetoothConnection connection, int connectionHandle,
        CancellationToken? externalToken = null)
    {
        lock (_sync)
        {
            if (_connectionHandles.ContainsKey(connection))
            {
                return false;
            }

            // With an external token the new source is linked, so cancelling that token also
            // cancels this connection's source. Otherwise it is a standalone source.
            var cts = externalToken.HasValue
                ? CancellationTokenSource.CreateLinkedTokenSource(externalToken.Value)
                : new CancellationTokenSource();

            _activeConnections.Add(connection, cts);
            RegisterConnectionHandle(connection, connectionHandle);
        }

        // The status query and the event run outside the lock, on the UI thread, after the maps
        // already hold the connection, so handlers can immediately look it up.
        OnUiThread(async () =>
        {
            await new BluetoothGetConnectionStatusCommand(connection, connectionHandle).ExecuteAsync(_controller);
            DeviceAclConnected?.Invoke(connection, connectionHandle);
        });

        return true;
    }


    /// <summary>
    /// Removes the connection handle from the internal dictionary.
    /// </summary>
    /// <param name="connectionHandle">The connection handle to remove.</param>
    /// <returns>The associated BluetoothConnection, or null if not found.</returns>
    public BluetoothConnection? UnregisterConnectionHandle(int connectionHandle)
    {
        // The search, the cancellation and both removals run under one lock, so no reader sees a
        // half-removed connection.
        lock (_sync)
        {
            var handleEntry = _connectionHandles.FirstOrDefault(kv => kv.Value == connectionHandle);

            if (handleEntry.Key != null)
            {
                var connection = handleEntry.Key;

                // Cancel the CancellationTokenSource if present
                if (_activeConnections.TryGetValue(connection, out var cts))
                {
                    // The source is cancelled before it is removed, so anything holding its token
                    // sees cancellation.
                    cts.Cancel();

                    _activeConnections.Remove(connection);
                }

                _connectionHandles.Remove(connection);
                return connection;
            }
        }

        return null; // Not found
    }

    /// <summary>
    /// The descriptor search is bounded by the characteristic's AttrHandle and EndHandle range.
    /// </summary>
    public async Task<List<BluetoothGattDescriptor>> GetGattDescriptorsAsync(BluetoothConnection connection,
        BluetoothGattCharacteristic characteristic)
    {
        // A closed controller and an unknown connection both produce an empty list, the same as
        // finding no descriptors.
        if (!_controller.IsOpen)
            return [];

        if (!TryGetHandle(connection, out int connectionHandle))
            return [];

        return await new BluetoothGetGattDescriptorListCommand(connectionHandle, characteristic.AttrHandle,
            characteristic.EndHandle).ExecuteAsync(_controller);
    }

    /// <summary>
    /// The characteristic search is bounded by the service's StartHandle and EndHandle.
    /// </summary>
    public async Task<List<BluetoothGattCharacteristic>> GetGattCharacteristicsAsync(BluetoothConnection connection,
        BluetoothGattService service)
    {
        if (!_controller.IsOpen)
            return [];

        if (!TryGetHandle(connection, out int connectionHandle))
            return [];

        return await new BluetoothGetGattCharacteristicsListCommand(connectionHandle, service.StartHandle,
            service.EndHandle).ExecuteAsync(_controller);
    }

    /// <summary>
    /// The value is written to the characteristic's ValueHandle, not to its AttrHandle.
    /// </summary>
    public async Task<bool> WriteCharacteristicValueAsync(BluetoothConnection connection,
        BluetoothGattCharacteristic characteristic, byte[] value)
    {
        if (!_controller.IsOpen)
            return false;

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        return await new BluetoothWriteGattCharacteristicValueCommand(
                connectionHandle,
                characteristic.ValueHandle,
                value
            )
            .ExecuteAsync(_controller);
    }

    /// <summary>
    /// On success the value read is stored on the characteristic object passed in, and the method
    /// returns only a flag.
    /// </summary>
    public async Task<bool> ReadCharacteristicValueAsync(BluetoothConnection connection,
        BluetoothGattCharacteristic characteristic)
    {
        if (!_controller.IsOpen)
            return false;

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        var result = await new BluetoothReadGattCharacteristicValueCommand(
            connectionHandle,
            characteristic.ValueHandle
        ).ExecuteAsync(_controller);

        // A null result leaves the characteristic's previous Value untouched.
        if (result != null)
        {
            characteristic.Value = result.Value;
        }
        else
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Returns an empty list when the controller is closed or the connection has no handle.
    /// </summary>
    public async Task<List<BluetoothGattService>> GetGattServicesAsync(BluetoothConnection connection)
    {
        if (!_controller.IsOpen)
            return [];

        if (!TryGetHandle(connection, out int connectionHandle))
            return [];

        var result = await new BluetoothGetGattServicesListCommand(connectionHandle).ExecuteAsync(_controller);

        return result;
    }

    /// <summary>
    /// Adds nothing to the maps. A connection enters them only through LoadProductStatusAsync, a
    /// +UEBTC: message or RegisterConnectionHandle.
    /// </summary>
    public async Task<bool> ConnectAclAsync(string remoteAddress, CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
            return false;

        if (!await new BluetoothConnectAclCommand(remoteAddress).ExecuteAsync(_controller, cancellationToken))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Does not set IsSpsConnected. That flag changes only when a +UESPSC: message is handled.
    /// </summary>
    public async Task<bool> ConnectSpsAsync(BluetoothConnection connection,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            // Only this SPS path and DisconnectSpsAsync tell the user through the snackbar, and an
            // unknown handle still fails silently.
            SnackbarService.Instance.ShowMessage("Controller is not connected, cannot connect to Bluetooth.");
            return false;
        }

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        if (!await new BluetoothConnectSpsCommand(connectionHandle).ExecuteAsync(_controller, cancellationToken))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// IsSpsConnected is cleared later by the +UESPSDC: handler, not here.
    /// </summary>
    public async Task<bool> DisconnectSpsAsync(BluetoothConnection connection,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            SnackbarService.Instance.ShowMessage("Controller is not connected, cannot connect to Bluetooth.");
            return false;
        }

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;


        if (!await new BluetoothDisconnectSpsCommand(connectionHandle).ExecuteAsync(_controller, cancellationToken))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Requires both a token source and a handle. The maps are not changed here, and the entries
    /// are removed only when the +UEBTDC: message reaches UnregisterConnectionHandle.
    /// </summary>
    public async Task<bool> DisconnectAclAsync(BluetoothConnection connection,
        CancellationToken cancellationToken = default)
    {
        if (!TryGetActive(connection, out var cts))
            return false;

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        if (!await new BluetoothDisconnectAclCommand(connectionHandle).ExecuteAsync(_controller, cancellationToken))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Disconnects one at a time and ignores each result, so a failure on one connection does not
    /// stop the rest.
    /// </summary>
    public async Task DisconnectAllAclAsync(CancellationToken cancellationToken = default)
    {
        List<BluetoothConnection> connections;
        // Takes a snapshot under the lock, because disconnect messages may remove entries while
        // the awaits below are pending.
        lock (_sync) connections = _activeConnections.Keys.ToList();
        foreach (var connection in connections)
        {
            await DisconnectAclAsync(connection, cancellationToken);
        }
    }
    
    /// <summary>
    /// A closed controller and any exception both give an empty list, which looks the same as a
    /// scan that found nothing.
    /// </summary>
    public async Task<List<BluetoothDevice>> ScanForDevicesAsync(CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return [];
        }

        try
        {
            // Send AT command to start scanning and receive discovered devices
            return await new BluetoothScanCommand().ExecuteAsync(_controller,cancellationToken);
        }
        catch (Exception)
        {
            return [];
        }
    }
    
    
    /// <summary>
    /// Passes the connection object itself to the status command, so the command can update it as
    /// well as report success.
    /// </summary>
    public async Task<bool> UpdateBluetoothConnectionStatusAsync(BluetoothConnection connection, CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        try
        {
            return await new BluetoothGetConnectionStatusCommand(connection, connectionHandle).ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
            return false;
        }
    }
    
    /// <summary>
    /// Any exception becomes false, the same result as a closed controller.
    /// </summary>
    public async Task<bool> ActivateLocalGattService(CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
            return false;

        try
        {
            return await new BluetoothActivateGattLocalServiceCommand().ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
            return false;
        }
    }
    
    /// <summary>
    /// Returns -1 when the controller is closed or the command throws, and otherwise whatever
    /// handle the command returns.
    /// </summary>
    public async Task<int> CreateGattLocalServiceAsync(string uuid, CancellationToken cancellationToken = default)
    {
        int serviceHandle = -1;
        if (!_controller.IsOpen)
            return -1;

        try
        {
            serviceHandle = await new BluetoothCreateGattLocalServiceCommand(uuid).ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
        }

        return serviceHandle;
    }

    
    /// <summary>
    /// Returns null when the controller is closed or the command throws.
    /// </summary>
    public async Task<CreateGattLocalCharacteristicResult?> CreateGattLocalCharacteristicAsync(
        string uuid,
        GattCharacteristicProperties properties,
        GattSecurityLevel securityRead,
        GattSecurityLevel securityWrite,
        byte[] defaultValue,
        int maxLength,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
            return null;

        CreateGattLocalCharacteristicResult? result = null;
        try
        {
            result = await new BluetoothCreateGattLocalCharacteristicCommand(
                uuid, properties, securityRead, securityWrite, defaultValue, maxLength
            ).ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
        }

        return result;
    }
    
    /// <summary>
    /// Like CreateGattLocalServiceAsync, -1 marks both a closed controller and a thrown exception.
    /// </summary>
    public async Task<int> CreateGattLocalDescriptorAsync(
        string uuid,
        GattSecurityLevel securityRead,
        GattSecurityLevel securityWrite,
        byte[] defaultValue,
        int maxLength,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
            return -1;

        int handle = -1;
        try
        {
            handle = await new BluetoothCreateGattLocalDescriptorCommand(
                uuid, securityRead, securityWrite, defaultValue, maxLength
            ).ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
        }

        return handle;
    }
    
    
    /// <summary>
    /// Targets the descriptor's DescHandle on this connection's handle, and an exception gives
    /// false.
    /// </summary>
    public async Task<bool> SetGattClientConfiguration(
        BluetoothConnection connection,
        BluetoothGattDescriptor descriptor,
        GattClientConfig config,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
            return false;

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        bool result = false;
        try
        {
            result = await new BluetoothSetGattClientConfigurationCommand(
                connectionHandle, descriptor.DescHandle, config
            ).ExecuteAsync(_controller, cancellationToken);
        }
        catch (Exception)
        {
        }

        return result;
    }




    /// <summary>
    /// Each prefix is tested separately, but none of them is the start of another, so at most one
    /// handler runs for a message.
    /// </summary>
    private void OnMessageReceived(string message)
    {
        if (message.StartsWith("+UEBTC:"))
        {
            HandleAclConnection(message);
        }

        if (message.StartsWith("+UEBTDC:"))
        {
            HandleAclDisconnection(message);
        }


        if (message.StartsWith("+UESPSC:"))
        {
            HandleSpsConnection(message);
        }

        if (message.StartsWith("+UESPSDC:"))
        {
            HandleSpsDisconnection(message);
        }

        if (message.StartsWith("+UESPSDS:"))
        {
            HandleIncomingConnectionStringData(message);
        }

        if (message.StartsWith("+UESPSDA:"))
        {
            HandleIncomingConnectionStringDataAvailable(message);
        }
    }

    // Handles +UESPSDA indication: request actual data
    private void HandleIncomingConnectionStringDataAvailable(string message)
    {
        // Example "+UESPSDA:1,20" gives parts[1] "1,20", handle 1 and length 20. Text after a
        // second colon is dropped.
        var parts = message.Split(':');
        if (parts.Length < 2) return;

        var dataParts = parts[1].Split(',');
        if (dataParts.Length < 2) return;

        int connectionHandle = int.Parse(dataParts[0]);
        int length = int.Parse(dataParts[1]);

        // Find the matching connection
        if (FindConnection(connectionHandle) is { } connection)
        {

            // Fire off read command
            Task.Run(async () =>
            {
                // The read runs on the thread pool, so this handler returns without waiting for
                // the controller's reply, and any error in the read is dropped.
                try
                {
                    var data = await new BluetoothConnectionReadStringCommand(connectionHandle, length, connection)
                        .ExecuteAsync(_controller);
                    DataReceived?.Invoke(connection, data);
                }
                catch (Exception)
                {
                }
            });
        }
    }

    private void HandleIncomingConnectionStringData(string message)
    {
        // Both splits use a limit of 2, so colons and commas inside the payload survive. For
        // example "+UESPSDS:1,\"a,b:c\"" gives handle 1 and data "a,b:c".
        var parts = message.Split(':', 2);
        if (parts.Length < 2) return;

        var dataParts = parts[1].Split(',', 2);
        if (dataParts.Length < 2) return;
        // Parse socket handle and data
        int socketHandle = int.Parse(dataParts[0]);
        bool needsUnquote = true;
        // Trim removes every leading and trailing double quote, not only one matching pair.
        string data = needsUnquote ? dataParts[1].Trim('"') : dataParts[1];


        // Find the matching connection
        if (FindConnection(socketHandle) is { } connection)
        {

            if (data != null)
            {
                DataReceived?.Invoke(connection, data);
            }
        }
    }

    private void HandleSpsDisconnection(string message)
    {
        try
        {
            var parts = message.Split(':');
            if (parts.Length < 2)
                return;

            int connectionHandle = int.Parse(parts[1]);

            var connection = FindConnection(connectionHandle);
            if (connection != null)
            {
                // The flag change and the event both run on the UI thread, so bound UI sees them
                // together.
                OnUiThread(() =>
                {
                    connection.IsSpsConnected = false;
                    DeviceSpsDisconnected?.Invoke(connection, connectionHandle);
                    return Task.CompletedTask;
                });
            }
        }
        catch (Exception)
        {
        }
    }


    private void HandleSpsConnection(string message)
    {
        try
        {
            var parts = message.Split(':');
            if (parts.Length < 2)
                return;

            // Example "+UESPSC:4" gives handle 4. A handle with no registered connection is
            // ignored.
            int connectionHandle = int.Parse(parts[1]);

            var connection = FindConnection(connectionHandle);
            if (connection != null)
            {
                OnUiThread(() =>
                {
                    connection.IsSpsConnected = true;
                    DeviceSpsConnected?.Invoke(connection, connectionHandle);
                    return Task.CompletedTask;
                });
            }
        }
        catch (Exception)
        {
        }
    }

    private void HandleAclConnection(string message)
    {
        try
        {
            var parts = message.Split(':');
            if (parts.Length < 2)
                return;

            // Example "+UEBTC:2,X" splits into handle "2" and address "X". A message with fewer
            // than two comma fields is ignored.
            var dataParts = parts[1].Split(',');

            if (dataParts.Length < 2)
                return;

            int connHandle = int.Parse(dataParts[0]);
            var remoteAddr = dataParts[1];

            var newConn = new BluetoothConnection
            {
                RemoteAddress = remoteAddr
            };

            // The returned flag is ignored, and an already-known connection object is left as it
            // is.
            RegisterConnection(newConn, connHandle);
        }
        catch (Exception)
        {
        }
    }

    private void HandleAclDisconnection(string message)
    {
        try
        {
            var parts = message.Split(':');
            if (parts.Length < 2)
                return;

            int connHandle = int.Parse(parts[1]);

            // This also cancels the connection's token source and removes both map entries,
            // returning null for an unknown handle.
            var connection = UnregisterConnectionHandle(connHandle);
            // The event is raised even for an unknown handle, and in that case subscribers receive
            // null.
            DeviceAclDisconnected?.Invoke(connection!, connHandle);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns false when the controller is closed or the command reports failure.
    /// </summary>
    public async Task<bool> SetBluetoothLocalNameAsync(string localName, CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetLocalNameCommand(localName).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// Same pattern as SetBluetoothLocalNameAsync: false when the controller is closed or the
    /// command fails.
    /// </summary>
    public async Task<bool> SetBluetoothScanResponseDataAsync(string scanResponseData,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetScanResponseDataCommand(scanResponseData).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// Returns true only when the controller is open and the command reports success.
    /// </summary>
    public async Task<bool> SetBluetoothLegacyAdvertisingDataAsync(string advertisingData,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetLegacyAdvertisingDataCommand(advertisingData).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// The mode value is passed to the command unchanged, with no range check here.
    /// </summary>
    public async Task<bool> SetBluetoothModeAsync(int bluetoothMode,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetModeCommand(bluetoothMode).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// The flag goes to the command unchanged, and the result follows the same open-and-success
    /// rule as the other setters.
    /// </summary>
    public async Task<bool> SetBluetoothLegacyAdvertisingModeAsync(bool enable,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetLegacyAdvertisingModeCommand(enable).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// Setting the SPS mode here is separate from SPS links, which ConnectSpsAsync opens for one
    /// handle.
    /// </summary>
    public async Task<bool> SetBluetoothSpsModeAsync(bool enable,
        CancellationToken cancellationToken = default)
    {
        if (!_controller.IsOpen)
        {
            return false;
        }

        var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

        if (!await new BluetoothSetSpsModeCommand(enable).ExecuteAsync(_controller))
        {
            return false;
        }


        return true;
    }


    /// <summary>
    /// Writes raw data to a specific Bluetooth connection.
    /// </summary>
    /// <param name="connection">The BluetoothConnection to write data to.</param>
    /// <param name="data">The data to send.</param>
    /// <param name="cancellationToken">Optional cancellation token.</param>
    /// <returns>True if the write command succeeds.</returns>
    public async Task<bool> WriteStringToConnectionAsync(BluetoothConnection connection, string data,
        CancellationToken cancellationToken = default)
    {
        // Requires an entry in _activeConnections, so a connection known only through
        // RegisterConnectionHandle is refused.
        if (!TryGetActive(connection, out var cts))
            return false;

        if (!TryGetHandle(connection, out int connectionHandle))
            return false;

        if (!await new BluetoothConnectionWriteStringCommand(connectionHandle, data, connection)
                .ExecuteAsync(_controller, cancellationToken))
        {
            return false;
        }

        // DataSent fires only after the write command succeeds, so subscribers never see text that
        // failed to send.
        DataSent?.Invoke(connection, data);


        return true;
    }
}
