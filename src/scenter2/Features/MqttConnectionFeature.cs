/*
 * Presents the product's MQTT connection manager to the UI: the current connection, the topic
 * list, and one MqttTopicSession per topic holding its message logs. The constructor hooks the
 * manager's events, and every handler pushes its work onto the dispatcher, so _sessions,
 * _sessionList and Current change only there. Sessions are created for existing topics and on
 * TopicAdded, removed and disposed on TopicRemoved, and have their logs cleared on disconnect.
 * Dispose unhooks every handler, including the one on the current connection, and disposes all
 * sessions.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using scenter2.Controllers;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed class MqttConnectionFeature : ProductFeatureBase, IDisposable
{
    private readonly MqttConnectionManager _mgr;
    private readonly IDispatcherService _dispatcher;

    public ReadOnlyObservableCollection<MqttTopicSession> TopicSessions { get; }
    public ReadOnlyObservableCollection<MqttTopic> Topics => _mgr.Topics;
    public MqttConnection Current { get; private set; }
    public bool IsConnected => Current?.IsConnected ?? false;
    public string RemoteAddress => Current?.RemoteAddress;

    /// <summary>
    /// Lookup by topic for routing incoming and outgoing data; kept in step with _sessionList,
    /// which is the collection the view binds to.
    /// </summary>
    private readonly Dictionary<MqttTopic, MqttTopicSession> _sessions = new();
    private readonly ObservableCollection<MqttTopicSession> _sessionList = new();

    private readonly ObservableCollection<MqttTopic> _topics = new();

    public MqttConnectionFeature(ProductViewModel product, IDispatcherService dispatcher) : base(product)
    {
        _dispatcher = dispatcher;
        _mgr = Product.Controller.MqttConnectionManager;

        TopicSessions = new ReadOnlyObservableCollection<MqttTopicSession>(_sessionList);

        _mgr.DataReceived    += OnDataReceived;
        _mgr.DataSent        += OnDataSent;
        _mgr.MqttConnected   += OnMqttConnected;
        _mgr.MqttDisconnected += OnMqttDisconnected;
        _mgr.TopicAdded      += OnTopicAdded;
        _mgr.TopicRemoved    += OnTopicRemoved;

        // Existing topics are added through the dispatcher like later ones, and AddSession skips
        // duplicates, so a topic reported both here and by TopicAdded gets one session.
        foreach (var t in _mgr.Topics)
            _dispatcher.Enqueue(() => AddSession(t));
    }

    public MqttTopicSession? GetSession(MqttTopic topic) =>
        _sessions.TryGetValue(topic, out var session) ? session : null;
    
    public Task ConnectAsync(MqttConnection conn) => _mgr.Connect(conn);
    
    public Task DisconnectAsync() => _mgr.DisconnectFromMqttAsync();

    public Task AddTopicAsync(string topicName, bool subscribe)
    {
        var model = new MqttTopic { Topic = topicName, Subscribed = subscribe };
        // Subscribing topics go through the manager's async add-and-subscribe; otherwise the
        // synchronous AddTopic runs on the thread pool.
        return subscribe
            ? _mgr.AddAndSubscribeToTopicAsync(model)
            : Task.Run(() => _mgr.AddTopic(model));
    }
    
    public Task RemoveTopicAsync(MqttTopic t)             => _mgr.RemoveTopicAsync(t);
    public Task PublishAsync(MqttTopic t, string payload) => _mgr.PublishToTopicAsync(t, payload);

    /// <summary>
    /// Relays changes to the current connection's IsConnected and RemoteAddress as changes of this
    /// feature's matching properties, raised on the dispatcher.
    /// </summary>
    private void OnConnChanged(object s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(MqttConnection.IsConnected) ||
            e.PropertyName == nameof(MqttConnection.RemoteAddress))
        {
            _dispatcher.Enqueue(() =>
            {
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(RemoteAddress));
            });
        }
    }

    private void OnDataReceived(MqttTopic topic, MqttMessage message)
    {
        _dispatcher.Enqueue(() =>
        {
            // Data for a topic with no session is dropped; AppendIncoming queues the actual add on
            // the dispatcher once more.
            if (_sessions.TryGetValue(topic, out var session))
                session.AppendIncoming(message);
        });
    }

    private void OnDataSent(MqttTopic topic, string payload)
    {
        _dispatcher.Enqueue(() =>
        {
            if (_sessions.TryGetValue(topic, out var session))
                session.AppendOutgoing(payload);
        });
    }

    private void OnMqttConnected(MqttConnection conn)
    {
        _dispatcher.Enqueue(() => SwapCurrent(conn));
    }

    private void OnMqttDisconnected(MqttConnection _)
    {
        _dispatcher.Enqueue(() =>
        {
            // Clearing Current makes IsConnected false and RemoteAddress null; sessions survive a
            // disconnect but lose their logs.
            SwapCurrent(null);
            ClearAllSessions();
        });
    }

    private void OnTopicAdded(MqttTopic t)
    {
        _dispatcher.Enqueue(() => AddSession(t));
    }
    
    private void OnTopicRemoved(MqttTopic t)
    {
        _dispatcher.Enqueue(() => RemoveSession(t));
    }
    
    private void SwapCurrent(MqttConnection next)
    {
        // The handler moves from the old connection to the new one before the notifications are
        // raised, so a replaced connection no longer raises into this feature.
        if (Current is INotifyPropertyChanged old)
            old.PropertyChanged -= OnConnChanged;

        Current = next;

        if (Current is INotifyPropertyChanged cur)
            cur.PropertyChanged += OnConnChanged;

        OnPropertyChanged(nameof(Current));
        OnPropertyChanged(nameof(IsConnected));
        OnPropertyChanged(nameof(RemoteAddress));
    }

    private void AddSession(MqttTopic t)
    {
        if (_sessions.ContainsKey(t))
            return;

        var session = new MqttTopicSession(t, _mgr, _dispatcher);
        _sessions[t] = session;
        _sessionList.Add(session);
    }

    private void RemoveSession(MqttTopic t)
    {
        // The session leaves both the lookup and the bound list before it is disposed.
        if (_sessions.Remove(t, out var session))
        {
            _sessionList.Remove(session);
            session.Dispose();
        }
    }

    private void ClearAllSessions()
    {
        foreach (var s in _sessionList)
            s.ClearLogs();
    }

    public override void Dispose()
    {
        _mgr.DataReceived     -= OnDataReceived;
        _mgr.DataSent         -= OnDataSent;
        _mgr.MqttConnected    -= OnMqttConnected;
        _mgr.MqttDisconnected -= OnMqttDisconnected;
        _mgr.TopicAdded       -= OnTopicAdded;
        _mgr.TopicRemoved     -= OnTopicRemoved;

        if (Current is INotifyPropertyChanged cur)
            cur.PropertyChanged -= OnConnChanged;

        foreach (var session in _sessionList)
            session.Dispose();
        _sessionList.Clear();
        _sessions.Clear();

        base.Dispose();
    }
}
