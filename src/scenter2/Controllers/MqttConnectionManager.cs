/*
 * Manages one MQTT connection and its topics on a module reached through ProductController. Public
 * methods build MQTT commands and execute them on the controller. Unsolicited result codes from
 * MessageReceived are parsed to track connection state and to read incoming messages. Topics are
 * kept in two dictionaries guarded by _gate, one keyed by topic object and one by name, plus an
 * observable collection that is changed only through the dispatcher, which also raises every
 * event. A disconnect code clears the connection and all topics.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using scenter2.Commands;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.Controllers
{
    public class MqttConnectionManager : IDisposable
    {
        private readonly ProductController _controller;
        private readonly IDispatcherService _dispatcher;
        /// <summary>
        /// Guards both dictionaries, which are touched from caller threads and from the thread-pool
        /// task that reads incoming data.
        /// </summary>
        private readonly object _gate = new();
        /// <summary>
        /// Keyed by the topic object; membership here is what RemoveTopicAsync and
        /// UnsubscribeFromToTopicAsync check.
        /// </summary>
        private readonly Dictionary<MqttTopic, string> _topicHandles = new();
        /// <summary>
        /// Ordinal lookup by topic name, used to route received messages to their MqttTopic, so
        /// names must match exactly, case included.
        /// </summary>
        private readonly Dictionary<string, MqttTopic> _topicsByName = new(StringComparer.Ordinal);
        /// <summary>
        /// Changed only inside dispatcher callbacks; callers see it through the read-only Topics
        /// wrapper.
        /// </summary>
        private readonly ObservableCollection<MqttTopic> _topics = new();
        public MqttConnection? CurrentConnection { get; private set; }
        public ReadOnlyObservableCollection<MqttTopic> Topics { get; }
        
        
        public event Action<MqttTopic, string>? DataSent;
        public event Action<MqttTopic, MqttMessage>? DataReceived;
        public event Action<MqttTopic>? TopicAdded;
        public event Action<MqttTopic>? TopicRemoved;
        public event Action<MqttTopic>? TopicSubscribed;
        public event Action<MqttTopic>? TopicUnsubscribed;
        public event Action<MqttConnection>? MqttConnected;
        public event Action<MqttConnection>? MqttDisconnected;
        public MqttConnectionManager(ProductController controller, IDispatcherService dispatcher)
        {
            _controller = controller;
            _dispatcher = dispatcher;
            Topics = new ReadOnlyObservableCollection<MqttTopic>(_topics);
            // Stays subscribed for the manager's lifetime; Dispose removes it.
            _controller.MessageReceived += OnMessageReceived;
        }

        /// <summary>
        /// Sends the parameters, then the keep-alive, then the connect command, in that order;
        /// CurrentConnection is stored only after all three complete. IsConnected is set later,
        /// when the +UEMQC: code arrives.
        /// </summary>
        public async Task Connect(MqttConnection connection)
        {
            if (connection is null) throw new ArgumentNullException(nameof(connection));
            await new MqttSetConnectionParametersCommand(connection.RemoteAddress, connection.RemotePort)
                .ExecuteAsync(_controller);
            await new MqttSetKeepAliveCommand(connection.KeepAlive)
                .ExecuteAsync(_controller);
            await new MqttConnectCommand()
                .ExecuteAsync(_controller);
            CurrentConnection = connection;
        }

        /// <summary>
        /// Does nothing without a stored connection; clearing CurrentConnection and the topics is
        /// left to the +UEMQDC: handler.
        /// </summary>
        public async Task DisconnectFromMqttAsync()
        {
            if (CurrentConnection == null)
                return;             

            await new MqttDisconnectCommand().ExecuteAsync(_controller);
        }

        public void AddTopic(MqttTopic topic)
        {
            lock (_gate)
            {
                // A topic is rejected when either the same object or another topic with the same
                // name is already known, so each name maps to one topic.
                if (_topicHandles.ContainsKey(topic) || _topicsByName.ContainsKey(topic.Topic))
                    return;
                _topicHandles[topic] = topic.Topic;
                _topicsByName[topic.Topic] = topic;
            }
            // The dictionaries are already updated when this returns, while the collection change
            // and TopicAdded are queued.
            _dispatcher.Enqueue(() =>
            {
                _topics.Add(topic);
                TopicAdded?.Invoke(topic);
            });
        }

        public async Task AddAndSubscribeToTopicAsync(MqttTopic topic)
        {
            AddTopic(topic);
            // The topic stays added even if subscribing fails; Subscribed is set only when the
            // command reports success.
            if (await new MqttSubscribeToTopicCommand(topic).ExecuteAsync(_controller))
            {
                _dispatcher.Enqueue(() =>
                {
                    topic.Subscribed = true;
                    TopicSubscribed?.Invoke(topic);
                });
            }
        }

        public async Task RemoveTopicAsync(MqttTopic topic)
        {
            bool wasPresent;
            // The lock is released before the awaited unsubscribe, because C# does not allow an
            // await inside a lock block.
            lock (_gate)
            {
                wasPresent = _topicHandles.ContainsKey(topic);
            }
            if (!wasPresent) 
                return;

            // Removal goes on whether or not the unsubscribe command reports success.
            await UnsubscribeFromToTopicAsync(topic);
            lock (_gate)
            {
                _topicHandles.Remove(topic);
                _topicsByName.Remove(topic.Topic);
            }
            _dispatcher.Enqueue(() =>
            {
                _topics.Remove(topic);
                TopicRemoved?.Invoke(topic);
            });
        }

        public async Task UnsubscribeFromToTopicAsync(MqttTopic topic)
        {
            if (!_topicHandles.ContainsKey(topic)) return;
            if (await new MqttUnsubscribeFromTopicCommand(topic).ExecuteAsync(_controller))
            {
                _dispatcher.Enqueue(() =>
                {
                    topic.Subscribed = false;
                    TopicUnsubscribed?.Invoke(topic);
                });
            }
        }

        public async Task PublishToTopicAsync(MqttTopic topic, string data)
        {
            var success = false;

            // IsBinaryEnabled chooses the binary or the string publish command; DataSent fires
            // only on success and carries the original data string.
            if (topic.IsBinaryEnabled)
            {
                success = await new MqttPublishBinaryToTopicCommand(topic, data).ExecuteAsync(_controller);
            }
            else
            {
                success = await new MqttPublishStringToTopicCommand(topic, data).ExecuteAsync(_controller);
            }

            if (success)
            {
                _dispatcher.Enqueue(() =>
                {
                    DataSent?.Invoke(topic, data);
                });
            }
        }

        /// <summary>
        /// Prefixes are tested in this order, and lines with any other prefix are ignored.
        /// </summary>
        private void OnMessageReceived(string message)
        {
            // Expected URCs:
            // +UEMQC: [<socket_id>]<CR><LF> on connection
            // +UEMQDC: [<socket_id>]<CR><LF> on disconnection
            // +UEMQDA: [<socket_id>],<length><CR><LF> data header preceding string payload
            if (message.StartsWith("+UEMQC:", StringComparison.Ordinal))
            {
                HandleConnected(message);
                return;
            }
            if (message.StartsWith("+UEMQDC:", StringComparison.Ordinal))
            {
                HandleDisconnected(message);
                return;
            }
            if (message.StartsWith("+UEMQDA:", StringComparison.Ordinal))
            {
                HandleIncomingMqttDataEvent(message);
                return;
            }
        }

        private void HandleIncomingMqttDataEvent(string urc) {
                        // e.g. "+UEMQDA: 0,30"
            var colon = urc.IndexOf(':');
            if (colon < 0) return;
            var j = urc.AsSpan(colon + 1);                 // "0,30"
            var comma = j.IndexOf(',');
            if (comma < 0) return;
            if (!int.TryParse(j[(comma + 1)..].Trim(), out var length)) return;

            // The payload is read by a separate command on a thread-pool task, so the message
            // callback returns without waiting for it, and any exception from the read is
            // swallowed.
            _ = Task.Run(async () =>
            {
                try
                {
                    var mqttMsg = await new MqttReadStringCommand(length)
                        .ExecuteAsync(_controller)
                        .ConfigureAwait(false);

                    // A null read result is dropped, and so is a message whose topic name matches
                    // no known topic.
                    if (mqttMsg is null) 
                        return;
                    MqttTopic? topic;
                    lock (_gate)
                        _topicsByName.TryGetValue(mqttMsg.Topic, out topic);

                    if (topic != null)
                    {
                        _dispatcher.Enqueue(() =>
                        {
                            DataReceived?.Invoke(topic, mqttMsg);
                        });
                    }
                }
                catch (Exception) 
                {
                }
            });
        }

        private void HandleConnected(string message)
        {
            // The code is ignored unless Connect has already stored a connection.
            if (CurrentConnection is not null)
            {
                _dispatcher.Enqueue(() =>
                {
                    CurrentConnection.IsConnected = true;
                    MqttConnected?.Invoke(CurrentConnection);
                });
            }
        }

        private void HandleDisconnected(string message)
        {
            // +UEMQDC: 0
            _dispatcher.Enqueue(() =>
            {
                if (CurrentConnection != null)
                { 
                    CurrentConnection.IsConnected = false;
                }

                MqttDisconnected?.Invoke(CurrentConnection!);
                CurrentConnection = null;
                lock (_gate)
                {
                    _topicHandles.Clear();
                    _topicsByName.Clear();
                }
                _topics.Clear();
            });
        }
        
        public void Dispose()
        {
            // Only detaches from the controller; queued dispatcher callbacks and running read
            // tasks are not stopped.
            _controller.MessageReceived -= OnMessageReceived;
        }
    }   
}
