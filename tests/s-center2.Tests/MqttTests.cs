using System.Net;
using System.Net.Sockets;
using System.Threading.Channels;
using MQTTnet;
using MQTTnet.Server;
using scenter2.Models;

namespace scenter2.Tests;

/// <summary>MQTT through MqttConnectionManager, with the module stand-in as a client of a broker on 127.0.0.1.</summary>
public class MqttTests : IAsyncLifetime
{
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);
    private readonly ModuleFixture _f = new();
    private readonly int _port = FreePort();
    private readonly Channel<(string Topic, string Text)> _onBroker = Channel.CreateUnbounded<(string, string)>();
    private MqttServer _broker = null!;
    private IMqttClient _peer = null!;

    public async Task InitializeAsync()
    {
        _broker = new MqttServerFactory().CreateMqttServer(new MqttServerOptionsBuilder().WithDefaultEndpoint()
            .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(_port).Build());
        await _broker.StartAsync();

        // The test's own client on the broker: it sees what the module publishes.
        _peer = new MqttClientFactory().CreateMqttClient();
        _peer.ApplicationMessageReceivedAsync += e => _onBroker.Writer.WriteAsync(
            (e.ApplicationMessage.Topic, e.ApplicationMessage.ConvertPayloadToString())).AsTask();
        await _peer.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", _port).Build());
        await _peer.SubscribeAsync("module/#");
    }

    public async Task DisposeAsync()
    {
        _f.Dispose();
        _peer.Dispose();
        await _broker.StopAsync();
        _broker.Dispose();
    }

    [Fact]
    public async Task Connect_subscribe_receive_publish_unsubscribe_disconnect()
    {
        var controller = await _f.ConnectAsync();
        _f.Module.StationConnected = true;
        var mgr = controller.MqttConnectionManager;
        var connected = Signal<MqttConnection>();
        var disconnected = Signal<MqttConnection>();
        var received = Channel.CreateUnbounded<(MqttTopic Topic, string Text)>();
        var sent = new List<string>();
        mgr.MqttConnected += c => connected.TrySetResult(c);
        mgr.MqttDisconnected += c => disconnected.TrySetResult(c);
        mgr.DataReceived += (t, m) => received.Writer.TryWrite((t, m.Message));
        mgr.DataSent += (_, data) => sent.Add(data);

        // Connect: AT+UMQCP, AT+UMQKA, AT+UMQC, then +UEMQC
        await mgr.Connect(new MqttConnection { RemoteAddress = "127.0.0.1", RemotePort = _port, KeepAlive = 30 });
        Assert.True((await connected.Task.WaitAsync(Timeout)).IsConnected);

        // Subscribe; a message published on the broker arrives on that topic (+UEMQDA, AT+UMQRS)
        var topic = new MqttTopic { Topic = "sensors/temp" };
        await mgr.AddAndSubscribeToTopicAsync(topic);
        Assert.True(topic.Subscribed);
        await _peer.PublishStringAsync("sensors/temp", "21.5 C");
        Assert.Equal((topic, "21.5 C"), await received.Reader.ReadAsync().AsTask().WaitAsync(Timeout));

        // Publish from the module, as text and as binary (which carries quotes and commas as they are)
        var outTopic = new MqttTopic { Topic = "module/out" };
        mgr.AddTopic(outTopic);
        await mgr.PublishToTopicAsync(outTopic, "hello \"broker\"");
        Assert.Equal(("module/out", "hello \"broker\""), await _onBroker.Reader.ReadAsync().AsTask().WaitAsync(Timeout));
        outTopic.IsBinaryEnabled = true;
        await mgr.PublishToTopicAsync(outTopic, "say \"hi\", twice");
        Assert.Equal(("module/out", "say \"hi\", twice"), await _onBroker.Reader.ReadAsync().AsTask().WaitAsync(Timeout));
        Assert.Equal(["hello \"broker\"", "say \"hi\", twice"], sent);

        // Unsubscribe: what follows on that topic no longer arrives, while a topic still subscribed does
        await mgr.UnsubscribeFromToTopicAsync(topic);
        Assert.False(topic.Subscribed);
        var other = new MqttTopic { Topic = "sensors/hum" };
        await mgr.AddAndSubscribeToTopicAsync(other);
        await _peer.PublishStringAsync("sensors/temp", "22.0 C");
        await _peer.PublishStringAsync("sensors/hum", "40 %");
        Assert.Equal((other, "40 %"), await received.Reader.ReadAsync().AsTask().WaitAsync(Timeout));

        // Disconnect: AT+UMQDC, then +UEMQDC clears the connection and the topics
        await mgr.DisconnectFromMqttAsync();
        Assert.False((await disconnected.Task.WaitAsync(Timeout)).IsConnected);
        for (int i = 0; i < 100 && (mgr.CurrentConnection != null || mgr.Topics.Count > 0); i++)
            await Task.Delay(10);   // the URC handler clears them just after it raises MqttDisconnected
        Assert.Null(mgr.CurrentConnection);
        Assert.Empty(mgr.Topics);
    }

    private static TaskCompletionSource<T> Signal<T>() => new(TaskCreationOptions.RunContinuationsAsynchronously);

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
