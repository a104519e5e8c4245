/*
 * Tracks socket connections reported by a socket manager as per-connection session objects whose
 * state, traffic logs and throughput figures a page can bind to. The feature class subscribes to
 * the manager's listener, connect, disconnect and data events, creates a session the first time a
 * connection is started or connected, routes later data into that session's incoming or outgoing
 * log, and removes and disposes it on disconnect. Each session mirrors its connection's
 * properties, builds a status string from its flags, and can run a transparent-mode data pump over
 * the serial command manager. Every change to bindable state or collections is queued through the
 * dispatcher service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Controllers;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Features;

// --- Per-socket session ---

public sealed partial class SocketConnectionSession : ObservableObject, IDisposable
{
    /// <summary>
    /// The model this session wraps; its PropertyChanged events are forwarded to the session's own
    /// mirrored properties until Dispose unsubscribes.
    /// </summary>
    public SocketConnection Connection { get; }

    public ReadOnlyObservableCollection<Line> IncomingLines { get; }
    public ReadOnlyObservableCollection<Line> OutgoingLines { get; }

    //  Backing observable collections (UI layer marshals to UI thread)
    private readonly ObservableCollection<Line> _incoming = new();
    private readonly ObservableCollection<Line> _outgoing = new();

    private readonly SocketConnectionManager _mgr;
    private readonly SerialCommandManager _serial;
    private readonly IDispatcherService _dispatcher;
    /// <summary>
    /// Created on the first StartDataPumpAsync call and kept for later runs, so its event handlers
    /// are attached only once; Dispose sets it back to null.
    /// </summary>
    private TransparentDataTransferManager? _transfer;

    // ---------- Bindable (computed) properties ----------
    public int Protocol => Connection.Protocol;
    public bool IsClient => Connection.IsClient;
    public int LocalPort => Connection.LocalPort;
    public int RemotePort => Connection.RemotePort;
    public string RemoteAddress => Connection.RemoteAddress;
    public string RemoteEndpoint => IsClient ? $"{RemoteAddress}:{RemotePort}" : $":{LocalPort}";
    public bool IsInTransparentMode => Connection.IsInTransparentMode;

    // ---------- Observable UI state ----------
    [ObservableProperty] private bool isConnected;
    [ObservableProperty] private bool isListening;
    [ObservableProperty] private int socketHandle;
    [ObservableProperty] private string statusText = "Idle";

    [ObservableProperty] private bool isDataPumpRunning;

    // RX speed
    [ObservableProperty] private int rxSpeedMax;
    [ObservableProperty] private int rxSpeedCurrent;
    [ObservableProperty] private int rxSpeedAverage;
    [ObservableProperty] private long rxBytesReceived;

    // TX speed
    [ObservableProperty] private int txSpeedMax;
    [ObservableProperty] private int txSpeedCurrent;
    [ObservableProperty] private int txSpeedAverage;
    [ObservableProperty] private long txBytesSent;

    public SocketConnectionSession(SocketConnection connection,
    SocketConnectionManager mgr,
    SerialCommandManager serial,
    IDispatcherService dispatcher)
    {
        Connection = connection ?? throw new ArgumentNullException(nameof(connection));
        _mgr = mgr ?? throw new ArgumentNullException(nameof(mgr));
        _serial = serial ?? throw new ArgumentNullException(nameof(serial));
        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));

        IncomingLines = new ReadOnlyObservableCollection<Line>(_incoming);
        OutgoingLines = new ReadOnlyObservableCollection<Line>(_outgoing);

        Connection.PropertyChanged += OnConnectionChanged;
        RecomputeStatusText();
    }

    // ---------- Operations ----------
    public Task SendAsync(string text)
    {
        // Null, empty or whitespace-only text is not sent and gives an already completed task.
        if (string.IsNullOrWhiteSpace(text))
            return Task.CompletedTask;
        return _mgr.WriteStringToSocketAsync(Connection, text);
    }

    public Task CloseAsync() => _mgr.DisconnectAsync(Connection);

    // ---------- Transparent mode operations ----------
    public Task<bool> EnterTransparentModeAsync() =>
        _mgr.EnterTransparentMode(Connection);

    public Task<bool> ExitTransparentModeAsync() =>
        _mgr.ExitTransparentMode(Connection);

    public Task SendExitTransparentSequenceAsync()
    {
        // To exit transparent mode, send the exit sequence ("+++") with its guard times and back to command mode
        return _serial.ExitTransparentMode();
    }

    public Task SendTestDataAsync()
    {
        // Send test data in transparent mode (example: "Hello")
        byte[] testData = new byte[] { 0x48, 0x65, 0x6C, 0x6C, 0x6F }; // "Hello"
        return _serial.SendTransparentAsync(testData);
    }

    // ---------- State updates (dispatcher-safe) ----------
    internal void SetConnected(bool value)
    {
        _dispatcher.Enqueue(() =>
        {
            IsConnected = value;
        });
    }

    internal void SetListening(bool value)
    {
        _dispatcher.Enqueue(() =>
        {
            IsListening = value;
        });
    }
    internal void SetHandle(int handle)
    {
        _dispatcher.Enqueue(() =>
        {
            SocketHandle = handle;
        });
    }

    internal void AppendIncoming(string data) =>
        _dispatcher.Enqueue(() =>
        {
            // Each log line is stamped with local time in the format produced by Now, when the
            // queued action runs.
            _incoming.Add(new Line { Message = data, ReceivedAt = Now() });
        });

    internal void AppendOutgoing(string data) =>
        _dispatcher.Enqueue(() =>
        {
            _outgoing.Add(new Line { Message = data, ReceivedAt = Now() });
        });

    public void ClearLogs()
    {
        _dispatcher.Enqueue(() =>
        {
            _incoming.Clear();
            _outgoing.Clear();
        });
    }

    /// <summary>
    /// Start the TransparentDataTransfer data pump over this socket's associated serial link.
    /// Throughput is computed and reported. When completed, transparent mode is exited automatically.
    /// </summary>
    public async Task StartDataPumpAsync(int durationMs, int txSize, int baudRate)
    {
        // Lazily create the transfer manager (one per session)
        if (_transfer is null)
        {
            // The transfer manager runs over the serial command manager, not over the socket
            // manager.
            _transfer = new TransparentDataTransferManager(_serial);

            // Clears the running flag first, which recomputes the status, then exits transparent
            // mode; the completion message is queued afterwards so it replaces the recomputed
            // text.
            _transfer.TransferCompleted += async () =>
            {
                _dispatcher.Enqueue(() => IsDataPumpRunning = false);
                await _mgr.ExitTransparentMode(Connection);
                _dispatcher.Enqueue(() =>
                {
                    StatusText = $"Data pump completed! Avg Rx: {RxSpeedAverage} kbit/s, Avg Tx: {TxSpeedAverage} kbit/s";
                });
            };

            _transfer.StatsReported += s =>
            {
                _dispatcher.Enqueue(() =>
                {
                    // ----- TX -----
                    TxSpeedCurrent = (int)Math.Round(s.CurrentSendSpeed / 1024.0);
                    TxSpeedAverage = (int)Math.Round(s.AverageSendSpeed / 1024.0);
                    TxSpeedMax = (int)Math.Round(s.TheoreticalMaxSpeed / 1024.0);
                    TxBytesSent = s.TotalBytesSent;

                    // ----- RX -----
                    RxSpeedCurrent = (int)Math.Round(s.CurrentReceiveSpeed / 1024.0);
                    RxSpeedAverage = (int)Math.Round(s.AverageReceiveSpeed / 1024.0);
                    RxSpeedMax = (int)Math.Round(s.TheoreticalMaxSpeedOther / 1024.0);
                    RxBytesReceived = s.TotalBytesReceived;
                });
            };
        }

        // The running flag is raised before transparent mode is entered, so the status reads "Data
        // pump running!" while the mode change is awaited.
        _dispatcher.Enqueue(() => IsDataPumpRunning = true);

        // If entering transparent mode fails, the flag is cleared and the failure text is queued
        // after it, so it overwrites the status that RecomputeStatusText would set.
        if (!await _mgr.EnterTransparentMode(Connection))
        {
            _dispatcher.Enqueue(() =>
            {
                IsDataPumpRunning = false;
                StatusText = "Failed to enter transparent mode";
            });
            return;
        }

        _transfer.Start(durationMs, txSize, baudRate);
    }

    /// <summary>
    /// Does nothing if no pump has ever been started on this session.
    /// </summary>
    public void StopDataPump() => _transfer?.Stop();

    // ---------- Internals ----------
    private void OnConnectionChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only the four listed connection properties are forwarded as changes on the session;
        // other property names are ignored.
        switch (e.PropertyName)
        {
            case nameof(SocketConnection.IsInTransparentMode):
                OnPropertyChanged(nameof(IsInTransparentMode));
                RecomputeStatusText();
                break;
            case nameof(SocketConnection.LocalPort):
                OnPropertyChanged(nameof(LocalPort));
                break;
            case nameof(SocketConnection.RemotePort):
                OnPropertyChanged(nameof(RemotePort));
                break;
            case nameof(SocketConnection.RemoteAddress):
                OnPropertyChanged(nameof(RemoteAddress));
                break;
        }
    }

    private static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

    private void RecomputeStatusText()
    {
        // While the pump runs, the status set by the pump logic is kept and not replaced by
        // connection state.
        if (IsDataPumpRunning)
            return;

        // Priority is transparent mode, then listening, then connected, then idle; a listener with
        // handle 3 reads "Listening (#3)", and with handle 0 just "Listening".
        StatusText = IsInTransparentMode
                ? "Transparent mode"
                : (IsListening ? (SocketHandle > 0 ? $"Listening (#{SocketHandle})" : "Listening")
                : (IsConnected ? "Connected" : "Idle"));
    }

    /// <summary>
    /// These generated-property hooks keep StatusText in step whenever one of its inputs changes.
    /// </summary>
    partial void OnIsConnectedChanged(bool oldValue, bool newValue) => RecomputeStatusText();
    partial void OnIsListeningChanged(bool oldValue, bool newValue) => RecomputeStatusText();
    partial void OnSocketHandleChanged(int oldValue, int newValue) => RecomputeStatusText();
    partial void OnIsDataPumpRunningChanged(bool oldValue, bool newValue)
    {
        if (newValue)
            StatusText = "Data pump running!";
        else
            RecomputeStatusText();
    }

    public void Dispose()
    {
        // Unhooks from the connection and stops any pump so that the removed session no longer
        // reacts to the model or the transfer.
        Connection.PropertyChanged -= OnConnectionChanged;
        _transfer?.Stop();
        _transfer = null;
    }
}

// --- Feature ---

public sealed class SocketConnectionsFeature : ProductFeatureBase, IDisposable
{
    private readonly ProductViewModel _product;
    private readonly SocketConnectionManager _mgr;
    private readonly IDispatcherService _dispatcher;

    // Exposed read-only collection for Page bindings
    public ReadOnlyObservableCollection<SocketConnectionSession> Sessions { get; }

    // Internal backing
    private readonly Dictionary<SocketConnection, SocketConnectionSession> _sessions = new();
    /// <summary>
    /// The dictionary finds a session by its connection for event routing, and the list keeps the
    /// display order for the page; GetOrCreate and OnDisconnected update both together.
    /// </summary>
    private readonly ObservableCollection<SocketConnectionSession> _sessionList = new();

    public SocketConnectionsFeature(ProductViewModel product, IDispatcherService dispatcher)
        : base(product)
    {
        _product = product;
        _dispatcher = dispatcher;
        _mgr = _product.Controller.SocketConnectionManager;

        Sessions = new ReadOnlyObservableCollection<SocketConnectionSession>(_sessionList);

        // Hook events once; dispatch all UI touches via _dispatcher
        _mgr.SocketListenerStarted += OnListenerStarted;
        _mgr.SocketConnected += OnConnected;
        _mgr.SocketDisconnected += OnDisconnected;
        _mgr.DataReceived += OnDataReceived;
        _mgr.DataSent += OnDataSent;
    }

    private void OnListenerStarted(SocketConnection conn, int handle)
    {
        _dispatcher.Enqueue(() =>
        {
            var s = GetOrCreate(conn, handle);
            s.SetListening(true);
            // A listener is marked both listening and connected, so its status reads "Listening"
            // rather than "Connected".
            s.SetConnected(true); // Consider a passive listener "connected" at protocol level
        });
    }

    private void OnConnected(SocketConnection conn, int handle)
    {
        _dispatcher.Enqueue(() =>
        {
            var s = GetOrCreate(conn, handle);
            s.SetConnected(true);
        });
    }

    private void OnDisconnected(SocketConnection conn, int handle)
    {
        _dispatcher.Enqueue(() =>
        {
            // A disconnect for a connection with no session is ignored; otherwise the flags are
            // cleared, then the session leaves both collections and is disposed.
            if (_sessions.TryGetValue(conn, out var s))
            {
                s.SetConnected(false);
                s.SetListening(false);
                _sessionList.Remove(s);
                _sessions.Remove(conn);
                s.Dispose();
            }
        });
    }

    private void OnDataReceived(SocketConnection conn, string data)
    {
        // Route into the correct per-session log (no reflection)
        _dispatcher.Enqueue(() =>
        {
            // Data for a connection that has no session yet is dropped, because sessions are
            // created only by listener or connect events.
            if (_sessions.TryGetValue(conn, out var s))
                s.AppendIncoming(data);
        });
    }

    private void OnDataSent(SocketConnection conn, string data)
    {
        _dispatcher.Enqueue(() =>
        {
            if (_sessions.TryGetValue(conn, out var s))
                s.AppendOutgoing(data);
        });
    }

    /// <summary>
    /// Runs inside an already queued action, while SetHandle queues the handle change again as a
    /// separate dispatcher item.
    /// </summary>
    private SocketConnectionSession GetOrCreate(SocketConnection conn, int handle)
    {
        // A repeated start or connect event for the same connection reuses its session and only
        // updates its handle.
        if (_sessions.TryGetValue(conn, out var existing))
        {
            existing.SetHandle(handle);
            return existing;
        }

        var session = new SocketConnectionSession(conn, _mgr, _product.Controller.Scm, _dispatcher);
        session.SetHandle(handle);

        _sessions[conn] = session;
        _sessionList.Add(session);
        return session;
    }

    // ---------- Public API used by the Page ----------
    public Task<bool> StartListenerAsync(SocketConnection model) =>
        _mgr.StartSocketListenerAsync(model);

    public Task<bool> ConnectToRemoteAsync(SocketConnection model) =>
        _mgr.ConnectoToRemoteHostAsync(model);

    public Task<bool> DisconnectAsync(SocketConnection model) =>
        _mgr.DisconnectAsync(model);

    public Task<bool> EnterTransparentAsync(SocketConnection model) =>
        _mgr.EnterTransparentMode(model);

    public Task<bool> ExitTransparentAsync(SocketConnection model) =>
        _mgr.ExitTransparentMode(model);

    public Task<bool> SendAsync(SocketConnection model, string text) =>
        _mgr.WriteStringToSocketAsync(model, text);

    public override void Dispose()
    {
        _mgr.SocketListenerStarted -= OnListenerStarted;
        _mgr.SocketConnected -= OnConnected;
        _mgr.SocketDisconnected -= OnDisconnected;
        _mgr.DataReceived -= OnDataReceived;
        _mgr.DataSent -= OnDataSent;

        // Every remaining session is disposed before both collections are emptied.
        foreach (var s in _sessionList)
            s.Dispose();
        _sessionList.Clear();
        _sessions.Clear();

        base.Dispose();
    }
}
