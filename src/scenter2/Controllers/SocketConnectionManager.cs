/*
 * Tracks the product's socket resources through a ProductController and turns the product's
 * unsolicited text messages into events. Two dictionaries keyed by SocketConnection hold the
 * product handle and a cancellation source for each socket. RegisterSocket fills both, and
 * UnregisterSocketHandle cancels the source and removes both entries. A socket must be created
 * first, which registers its handle, before it can be connected, listened on, written to or put
 * into transparent mode. OnMessageReceived routes the '+UESOCL', '+UESOIC', '+UESODA' and '+UESOC'
 * notifications to handlers that find the connection by scanning the dictionary for the handle
 * value.
 */
using scenter2.Commands;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Controllers
{
    /// <summary>
    /// Manages Socket networking on the product
    /// </summary>
    public class SocketConnectionManager
    {
        /// <summary>
        /// The data events carry the text that was sent or read, and the socket events below also
        /// carry the product handle.
        /// </summary>
        public event Action<SocketConnection, string> DataSent;
        public event Action<SocketConnection, string> DataReceived;
        public event Action<SocketConnection, int> SocketCreated;
        public event Action<SocketConnection, int> SocketConnected;
        public event Action<SocketConnection, int> SocketDisconnected;
        public event Action<SocketConnection, int> SocketListenerStarted;

        /// <summary>
        /// Maps each connection to the handle the product assigned. Lookups by handle scan the
        /// values, so if two connections share a handle, whichever entry enumeration reaches first
        /// is used.
        /// </summary>
        private readonly Dictionary<SocketConnection, int> _socketHandles = new();
        /// <summary>
        /// A connection needs an entry here as well as a handle before DisconnectAsync,
        /// DisconnectAllAsync or WriteStringToSocketAsync will act on it.
        /// </summary>
        private readonly Dictionary<SocketConnection, CancellationTokenSource> _activeConnections = new();
        private readonly ProductController _controller;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller"></param>
        public SocketConnectionManager(ProductController controller)
        {
            _controller = controller;
            // Both the controller's message stream and the Scm transparent-mode notifications are
            // hooked here, so product events are handled from construction on.
            _controller.MessageReceived += OnMessageReceived;
            _controller.Scm.TransparentModeEnter += OnTransparentModeEnter;
            _controller.Scm.TransparentModeExit += OnTransparentModeExit;
        }

        /// <summary>
        /// Sets the transparent-mode flag on the connection that owns the handle. Notifications for
        /// other link types, or for handles no connection owns, are ignored.
        /// </summary>
        private void OnTransparentModeEnter(int linkType, int handle)
        {
            if (linkType == 1) // socket
            {
                // The Any check keeps First from throwing when no connection owns the handle.
                if (_socketHandles.Any(kv => kv.Value == handle))
                {
                    var socket = _socketHandles.First(kv => kv.Value == handle).Key;
                    socket.IsInTransparentMode = true;
                }
            }
        }

        /// <summary>
        /// Mirrors OnTransparentModeEnter, clearing the flag under the same link-type and handle
        /// checks.
        /// </summary>
        private void OnTransparentModeExit(int linkType, int handle)
        {
            if (linkType == 1) // socket
            {
                if (_socketHandles.Any(kv => kv.Value == handle))
                {
                    var socket = _socketHandles.First(kv => kv.Value == handle).Key;
                    socket.IsInTransparentMode = false;
                }
            }
        }

        /// <summary>
        /// Returns false without contacting the product when the connection has no handle.
        /// Otherwise it asks Scm to enter link type 1 on that handle. IsInTransparentMode is set
        /// later by OnTransparentModeEnter, not here.
        /// </summary>
        public async Task<bool> EnterTransparentMode(SocketConnection connection, CancellationToken cancellationToken = default)
        {
            if (!_socketHandles.TryGetValue(connection, out var socketHandle)) return false;

            return await _controller.Scm.EnterTransparentMode(1, socketHandle);
        }

        /// <summary>
        /// Only checks that the connection is registered, because the exit request itself carries
        /// no handle.
        /// </summary>
        public async Task<bool> ExitTransparentMode(SocketConnection connection)
        {
            if (!_socketHandles.TryGetValue(connection, out var socketHandle)) return false;

            return await _controller.Scm.ExitTransparentMode();
        }

        public void Cleanup()
        {
        }

        /// <summary>
        /// Rebuilds local state from the product. Each listed connection is recreated as a client
        /// connection, kept only if its peer address can be read, then registered and announced
        /// through SocketConnected. Returns true once the list is processed, whatever the
        /// individual peer queries returned.
        /// </summary>
        public async Task<bool> LoadProductStatusAsync()
        {
            // After clearing, connections created before this call are no longer found by handle,
            // so later events for those handles reach only the newly built objects.
            _socketHandles.Clear();
            _activeConnections.Clear();
            var cmd = new SocketGetConnectionListCommand();
            var connectionList = await cmd.ExecuteAsync(_controller);
            foreach (var info in connectionList)
            {
                var connection = new SocketConnection
                {
                    IsClient = true,
                    Type = 1, // value always 1 (TCP)
                    IsPersistent = false,
                    Protocol = info.Protocol
                };
                // The peer query fills in the new connection from the product. A false result
                // skips registration, so that socket is neither tracked nor reported.
                var peerCmd = new SocketGetConnectionPeerAddressCommand(connection, info.Handle);
                if (await peerCmd.ExecuteAsync(_controller))
                {
                    RegisterSocket(connection, info.Handle);
                    SocketConnected?.Invoke(connection, info.Handle);
                }
            }
            return true;
        }

        public void RegisterSocketHandle(SocketConnection connection, int socketHandle)
        {
            // Overwrites any existing handle for the connection and creates no cancellation
            // source, unlike RegisterSocket.
            _socketHandles[connection] = socketHandle;
        }

        /// <summary>
        /// Registers a connection only once. A connection that already has a handle returns false
        /// and keeps its existing handle and source. When externalToken is given, the stored source
        /// is linked to it, so cancelling that token also cancels the source.
        /// </summary>
        private bool RegisterSocket(SocketConnection connection, int socketHandle, CancellationToken? externalToken = null)
        {
            if (_socketHandles.ContainsKey(connection)) return false; // already registered
            var cts = externalToken != null 
                ? CancellationTokenSource.CreateLinkedTokenSource(externalToken.Value)
                : new CancellationTokenSource();

            // Track everything
            RegisterSocketHandle(connection, socketHandle);
            _activeConnections[connection] = cts;
            return true;
        }

        /// <summary>
        /// Returns the connection that owned the handle, or null when none did. Callers use the
        /// null to tell whether a disconnect has already been reported.
        /// </summary>
        public SocketConnection UnregisterSocketHandle(int socketHandle)
        {
            // When nothing matches, FirstOrDefault yields a default pair whose Key is null, and
            // the check below relies on that.
            var kvp = _socketHandles.FirstOrDefault(kv => kv.Value == socketHandle);
            if (kvp.Key != null)
            {
                var connection = kvp.Key;

                if (_activeConnections.TryGetValue(connection, out var cts))
                {
                    cts.Cancel();
                    _activeConnections.Remove(connection);
                }

                _socketHandles.Remove(connection);
                return connection;
            }
            return null;
        }

        /// <summary>
        /// Creates a new socket resource on the u-calnetra product. Must be called before attempting to connect or listen.
        /// Response: +USOCR:<socket>
        /// </summary>
        public async Task<bool> CreateAsync(SocketConnection connection, CancellationToken cancellationToken = default)
        {
            if (!_controller.IsOpen) return false;
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            var cmd = new SocketCreateCommand(connection);
            // A non-null result is the handle the product assigned, for example 3, which is then
            // registered and passed to SocketCreated.
            int? result = await cmd.ExecuteAsync(_controller, cts.Token);

            if (result is null) return false;

            // Fails when this connection object is already registered, and in that case
            // SocketCreated is not raised.
            bool ok = RegisterSocket(connection, result.Value, cancellationToken);
            if (!ok) return false;

            SocketCreated?.Invoke(connection, result.Value);
            return true;
        }

        /// <summary>
        /// The checks are independent ifs rather than else-ifs. The four prefixes are distinct,
        /// because '+UESOCL:' differs from '+UESOC:' at the character after 'C'.
        /// </summary>
        private void OnMessageReceived(string message)
        {
            if (message.StartsWith("+UESOCL:"))
            {
                // Remote host closed the connection (disconnection triggered from the other side / server socket)
                HandleDisconnectedConnection(message);
            }

            if (message.StartsWith("+UESOIC:"))
            {
                // Incoming connection for a listening socket
                HandleIncomingConnection(message);
            }

            // A data-available notice; the payload is fetched by a separate read command.
            if (message.StartsWith("+UESODA:"))
            {
                HandleIncomingSocketDataEvent(message);
            }

            if (message.StartsWith("+UESOC:"))
            {
                // Socket connected
                HandleOutgoingConnection(message);
            }
        }

        /// <summary>
        /// Connects a previously created socket resource on the u-calnetra product to a remote end point. Create must be called before attempting to connect.
        /// </summary>
        public async Task<bool> ConnectAsync(SocketConnection connection, CancellationToken cancellationToken = default)
        {
            // Nothing is registered here. The product's later +UESOC message raises
            // SocketConnected through HandleOutgoingConnection.
            if (!_controller.IsOpen) return false;
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            
            // We can only attempt to connect a socket that has been created
            if (!_socketHandles.TryGetValue(connection, out var socket)) return false;

            var cmd = new SocketConnectCommand(socket, connection);
            var result = await cmd.ExecuteAsync(_controller, cts.Token);
            if (!result)
            {
                // A failed connect also shows a user-visible snackbar message before returning
                // false.
                SnackbarService.Instance.ShowMessage("Cannot connect socket");
                return false;
            }
            return true;
        }

        // Listen for incoming connections
        public async Task<bool> ListenAsync(SocketConnection connection, CancellationToken cancellationToken = default)
        {
            if (!_controller.IsOpen) return false;
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            // We can only attempt to connect a socket that has been created
            if (!_socketHandles.TryGetValue(connection, out var socketHandle)) return false;

            var cmd = new SocketListenCommand(socketHandle, connection);
            var result = await cmd.ExecuteAsync(_controller, cts.Token);
            if (!result) return false;

            RegisterSocket(connection, socketHandle, cts.Token);
            // Raised with the created handle once the product accepts the listen command.
            SocketListenerStarted?.Invoke(connection, socketHandle);
            return true;
        }

        /// <summary>
        /// On a successful disconnect command, unregisters the handle, which cancels the stored
        /// source.
        /// </summary>
        public async Task<bool> DisconnectAsync(SocketConnection connection, CancellationToken cancellationToken = default)
        {
            if (!_activeConnections.TryGetValue(connection, out var cts)) return false;
            if (!_socketHandles.TryGetValue(connection, out var socket)) return false;

            var cmd = new SocketDisconnectCommand(socket);
            var result = await cmd.ExecuteAsync(_controller, cancellationToken);
            if (!result) return false;

            if (UnregisterSocketHandle(socket) != null)   // else its +UESOCL has reported it already
                SocketDisconnected?.Invoke(connection, socket);
            return true;
        }

        public async Task DisconnectAllAsync(CancellationToken cancellationToken = default)
        {
            // The keys are copied with ToList because DisconnectAsync removes entries from
            // _activeConnections during the loop. Disconnects run one at a time, and their results
            // are ignored.
            foreach (var kvp in _activeConnections.Keys.ToList())
            {
                await DisconnectAsync(kvp, cancellationToken);
            }
        }

        /// <summary>
        /// Convenience method to create and start a socket listener.
        /// </summary>
        public async Task<bool> StartSocketListenerAsync(
            SocketConnection connection,
            CancellationToken cancellationToken = default)
        {
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            
            // Create and listen run in sequence. A listen failure returns false, but the created
            // socket stays registered.
            var result = await CreateAsync(connection, cts.Token);
            if (!result) return false;

            result = await ListenAsync(connection, cts.Token);
            if (!result) return false;

            return true;
        }

        /// <summary>
        /// Connects to a remote host through a socket. Creates a socket if necessary.
        /// </summary>
        public async Task<bool> ConnectoToRemoteHostAsync(
            SocketConnection connection,
            CancellationToken cancellationToken = default)
        {
            var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            // If CreateAsync fails, including when the connection is already registered, no
            // connect command is sent.
            var result = await CreateAsync(connection, cts.Token);
            if (!result) return false;

            result = await ConnectAsync(connection, cts.Token);
            if (!result) return false;

            return true;
        }

        public async Task<bool> WriteStringToSocketAsync(
            SocketConnection connection,
            string data,
            CancellationToken cancellationToken = default)
        {
            // Connections known only through RegisterSocketHandle have no source entry and so
            // cannot be written. DataSent is raised with the original string only after the write
            // command succeeds.
            if (!_activeConnections.TryGetValue(connection, out var cts)) return false;
            if (!_socketHandles.TryGetValue(connection, out var socket)) return false;
            var cmd = new SocketWriteStringCommand(socket, data, connection);
            var result = await cmd.ExecuteAsync(_controller, cancellationToken);
            if (!result) return false;
            DataSent?.Invoke(connection, data);
            return true;
        }

        /// <summary>
        /// Splits on ':' and then ',' to get the handle, a remaining-byte count and a quoted text
        /// field with its quotes trimmed. For example, X:2,0,"hi" raises DataReceived with hi for
        /// the connection on handle 2. A non-numeric field makes int.Parse throw out of this
        /// method.
        /// </summary>
        private void HandleIncomingSocketData(string message)
        {
            string[] parts = message.Split(':');
            if (parts.Length < 2) return;

            string[] dataParts = parts[1].Split(',');
            if (dataParts.Length < 3) return;

            int socketHandle = int.Parse(dataParts[0]);
            int bytesRemaining = int.Parse(dataParts[1]);
            string content = dataParts[2].Trim('"');

            if (_socketHandles.Any(kv => kv.Value == socketHandle))
            {
                var connection = _socketHandles.First(kv => kv.Value == socketHandle).Key;

                if (content != null)
                {
                    DataReceived?.Invoke(connection, content);
                }
            }
        }

        /// <summary>
        /// Parses handle,length, so +UESODA:0,12 means 12 bytes on handle 0. The parsing is outside
        /// any try, so malformed numbers throw back to the message source. The read runs on a
        /// background task that the handler does not await. Its exceptions are swallowed, and
        /// DataReceived is raised on the thread-pool thread.
        /// </summary>
        private void HandleIncomingSocketDataEvent(string message)
        {
            string[] parts = message.Split(':');
            if (parts.Length < 2) return;

            string[] dataParts = parts[1].Split(',');
            if (dataParts.Length < 2) return;

            int socketHandle = int.Parse(dataParts[0]);
            int length = int.Parse(dataParts[1]);

            if (_socketHandles.Any(kv => kv.Value == socketHandle))
            {
                var connection = _socketHandles.First(kv => kv.Value == socketHandle).Key;

                // Fire-and-forget background task
                _ = Task.Run(async () =>
                {
                    try
                    {
                        // Read the data
                        string? data = await new SocketReadStringCommand(socketHandle, length, connection).ExecuteAsync(_controller);

                        if (data is not null)
                        {
                            DataReceived?.Invoke(connection, data);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Expects prefix:handle, for example +UESOCL:1. Unregistering cancels the connection's
        /// source before the event fires.
        /// </summary>
        private void HandleDisconnectedConnection(string message)
        {
            string[] parts = message.Split(':');
            if (parts.Length < 2) return;

            int socketHandle = int.Parse(parts[1]);
            var connection = UnregisterSocketHandle(socketHandle);
            if (connection != null) SocketDisconnected?.Invoke(connection, socketHandle);   // null: DisconnectAsync reported it
        }

        /// <summary>
        /// Expects listeningHandle,remoteAddress,newHandle after the colon. An accepted connection
        /// becomes a new SocketConnection that copies the listener's Protocol and is registered
        /// under the new handle. Unknown listeners are ignored, and parse errors are swallowed by
        /// the catch.
        /// </summary>
        private void HandleIncomingConnection(string message)
        {
            try
            {
                string[] parts = message.Split(':');
                if (parts.Length < 2) return;

                string[] dataParts = parts[1].Split(',');
                if (dataParts.Length < 3) return;
                
                int listeningSocketHandle = int.Parse(dataParts[0]);
                string remoteIp = dataParts[1];
                int newSocketHandle = int.Parse(dataParts[2]);

                if (_socketHandles.Any(kv => kv.Value == listeningSocketHandle))
                {
                    var connectionListener = _socketHandles.First(kv => kv.Value == listeningSocketHandle).Key;

                    SocketConnection connection = new SocketConnection()
                    {
                        RemoteAddress = remoteIp,
                        IsClient = true,
                        Type = 1, // always TCP
                        IsPersistent = false,
                        Protocol = connectionListener.Protocol
                    };
                    if (!RegisterSocket(connection, newSocketHandle)) return;

                    SocketConnected?.Invoke(connection, newSocketHandle);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For a message such as +UESOC:4, the connection registered under handle 4 is marked as a
        /// TCP client and SocketConnected is raised. Handles not in the map are ignored.
        /// </summary>
        private void HandleOutgoingConnection(string message)
        {
            try
            {
                string[] parts = message.Split(':');
                if (parts.Length < 2) return;

                int socketHandle = int.Parse(parts[1]);
                if (_socketHandles.Any(kv => kv.Value == socketHandle))
                {
                    SocketConnection connection = _socketHandles.First(kv => kv.Value == socketHandle).Key;
                    connection.Type = 1; // TCP
                    connection.IsClient = true;
                    SocketConnected?.Invoke(connection, socketHandle);
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
