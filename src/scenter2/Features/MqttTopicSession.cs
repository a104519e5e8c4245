/*
 * Holds one MQTT topic's view state: separate incoming and outgoing log lines, plus the binary
 * flag and last-received value stored on the MqttTopic itself. Appends and clears are queued on
 * the dispatcher. The publish, subscribe, unsubscribe and remove calls pass straight to the shared
 * connection manager with this topic.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Controllers;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.Features;

public sealed class MqttTopicSession : ObservableObject, IDisposable
{
    private readonly MqttConnectionManager _mgr;
    private readonly IDispatcherService _dispatcher;

    private readonly ObservableCollection<Line> _incoming = new();
    private readonly ObservableCollection<Line> _outgoing = new();

    public MqttTopic Topic { get; }

    public ReadOnlyObservableCollection<Line> IncomingLines { get; }
    public ReadOnlyObservableCollection<Line> OutgoingLines { get; }

    public string TopicName  => Topic.Topic;
    public bool   Subscribed => Topic.Subscribed;
    
    /// <summary>
    /// Writes through to the topic model and raises a change only when the value actually differs.
    /// </summary>
    public bool IsBinaryEnabled
    {
        get => Topic.IsBinaryEnabled;
        set
        {
            if (Topic.IsBinaryEnabled != value)
            {
                Topic.IsBinaryEnabled = value;
                OnPropertyChanged(nameof(IsBinaryEnabled));
            }
        }
    }

    public string LastReceived
    {
        get => Topic.LastReceived;
        // Set only from incoming messages, using the message's own ReceivedAt text.
        private set
        {
            if (Topic.LastReceived != value)
            {
                Topic.LastReceived = value;
                OnPropertyChanged(nameof(LastReceived));
            }
        }
    }

    internal MqttTopicSession(MqttTopic topic, MqttConnectionManager mgr, IDispatcherService dispatcher)
    {
        // All three arguments are required; a null one throws ArgumentNullException.
        Topic       = topic    ?? throw new ArgumentNullException(nameof(topic));
        _mgr        = mgr      ?? throw new ArgumentNullException(nameof(mgr));
        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));

        IncomingLines = new ReadOnlyObservableCollection<Line>(_incoming);
        OutgoingLines = new ReadOnlyObservableCollection<Line>(_outgoing);
    }

    internal void AppendIncoming(MqttMessage msg)
    {
        // The log add and the LastReceived update run together on the dispatcher, so both change
        // in the same step.
        _dispatcher.Enqueue(() =>
        {
            _incoming.Add(new Line { Message = msg.Message, ReceivedAt = msg.ReceivedAt });
            LastReceived = msg.ReceivedAt;
        });
    }

    internal void AppendOutgoing(string payload)
    {
        // Outgoing lines get the local time at which the dispatcher runs the add, formatted as
        // year-month-day hours:minutes:seconds and stored in ReceivedAt.
        _dispatcher.Enqueue(() =>
            _outgoing.Add(new Line
            {
                Message    = payload,
                ReceivedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            }));
    }

    public Task PublishAsync(string payload)          => _mgr.PublishToTopicAsync(Topic, payload);
    public Task SubscribeAsync()                      => _mgr.AddAndSubscribeToTopicAsync(Topic);
    public Task UnsubscribeAsync()                    => _mgr.UnsubscribeFromToTopicAsync(Topic);
    public Task RemoveAsync()                         => _mgr.RemoveTopicAsync(Topic);

    public void ClearLogs()
    {
        _dispatcher.Enqueue(() =>
        {
            _incoming.Clear();
            _outgoing.Clear();
        });
    }

    public void Dispose()
    {
        // nothing else to do — no per-session timers or external subscriptions.
    }
}
