// Module stand-in: the MQTT client (AT+UMQCP, AT+UMQKA, AT+UMQC, AT+UMQS, AT+UMQPS, AT+UMQPB, AT+UMQRS, AT+UMQDC).
// The module is a real MQTT client (MQTTnet) of a broker, e.g. one on 127.0.0.1. Messages from the broker wait in a
// queue, each announced by +UEMQDA, until AT+UMQRS reads them. Only MQTT id 0 exists; it needs the Wi-Fi station.
using System.Buffers;
using System.Collections.Concurrent;
using System.Text;
using MQTTnet;
using MQTTnet.Protocol;

namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    private readonly ConcurrentQueue<(string Topic, byte[] Payload)> _mqttInbox = new();
    private IMqttClient? _mqtt;

    partial void RegisterMqttCommands()
    {
        Default("mqtt.host", "");
        Default("mqtt.port", "1883");
        Default("mqtt.keepalive", "60");

        Commands["+UMQCP"] = c =>
        {
            MqttId(c);
            Config["mqtt.host"] = c.Arg(1);
            Config["mqtt.port"] = c.Int(2).ToString();
        };
        Commands["+UMQKA"] = c =>
        {
            MqttId(c);
            Config["mqtt.keepalive"] = c.Int(1).ToString();
        };
        Commands["+UMQC"] = c =>
        {
            MqttId(c);
            if (!StationConnected || _mqtt is { IsConnected: true } || Config["mqtt.host"] == "")
                throw new AtException(AtError.NotAllowed);
            c.Then = () => _ = MqttConnectAsync();      // +UEMQC once the broker has accepted
        };
        Commands["+UMQS"] = c =>
        {
            var client = MqttClient(c);
            int action = c.Int(1);
            if (action == 0) Wait(client.SubscribeAsync(c.Arg(2)));
            else if (action == 1) Wait(client.UnsubscribeAsync(c.Arg(2)));
            else throw new AtException(AtError.InvalidParameter);
        };
        Commands["+UMQPS"] = c => MqttPublish(c, Encoding.UTF8.GetBytes(c.Arg(4)));
        Commands["+UMQPB"] = c => MqttPublish(c, TakeBinary());
        Commands["+UMQRS"] = c =>
        {
            MqttId(c);
            if (!_mqttInbox.TryDequeue(out var m)) throw new AtException(AtError.NotAllowed);
            Send($"+UMQRS:0,\"{m.Topic}\",{m.Payload.Length},\"{Encoding.UTF8.GetString(m.Payload)}\"");
        };
        Commands["+UMQDC"] = c =>
        {
            var client = MqttClient(c);
            c.Then = () => _ = client.DisconnectAsync();   // +UEMQDC when the link is down
        };
        OnReboot(() =>
        {
            var old = _mqtt;
            _mqtt = null;
            _mqttInbox.Clear();
            old?.Dispose();
        });
    }

    private async Task MqttConnectAsync()
    {
        var client = new MqttClientFactory().CreateMqttClient();
        client.ApplicationMessageReceivedAsync += e =>
        {
            var payload = e.ApplicationMessage.Payload.ToArray();
            _mqttInbox.Enqueue((e.ApplicationMessage.Topic, payload));
            Send($"+UEMQDA:0,{payload.Length}");
            return Task.CompletedTask;
        };
        client.DisconnectedAsync += e =>
        {
            if (e.ClientWasConnected && client == _mqtt) Send("+UEMQDC:0");
            return Task.CompletedTask;
        };
        var old = _mqtt;
        _mqtt = client;
        old?.Dispose();

        var options = new MqttClientOptionsBuilder()
            .WithTcpServer(Config["mqtt.host"], int.Parse(Config["mqtt.port"]))
            .WithKeepAlivePeriod(TimeSpan.FromSeconds(int.Parse(Config["mqtt.keepalive"])))
            .WithClientId(SerialNumber)
            .Build();
        try
        {
            await client.ConnectAsync(options);
            Send("+UEMQC:0");
        }
        catch (Exception e)
        {
            Log?.Invoke("MQTT connect failed: " + e.Message);
            if (client == _mqtt) Send("+UEMQDC:0");
        }
    }

    private void MqttPublish(AtCommand c, byte[] payload)
    {
        var client = MqttClient(c);
        int qos = c.Int(1), retain = c.Int(2);
        if (qos is < 0 or > 2 || retain is < 0 or > 1) throw new AtException(AtError.InvalidParameter);
        Wait(client.PublishAsync(new MqttApplicationMessageBuilder()
            .WithTopic(c.Arg(3))
            .WithPayload(payload)
            .WithQualityOfServiceLevel((MqttQualityOfServiceLevel)qos)
            .WithRetainFlag(retain == 1)
            .Build()));
    }

    /// <summary>The connected client of MQTT id 0; anything else ends the command with an error.</summary>
    private IMqttClient MqttClient(AtCommand c)
    {
        MqttId(c);
        return _mqtt is { IsConnected: true } client ? client : throw new AtException(AtError.NotAllowed);
    }

    private static void MqttId(AtCommand c)
    {
        if (c.Int(0) != 0) throw new AtException(AtError.InvalidParameter);
    }

    /// <summary>Waits for the broker's answer, so that OK follows it; a failure or no answer is an error.</summary>
    private static void Wait(Task broker)
    {
        try
        {
            if (broker.Wait(TimeSpan.FromSeconds(4))) return;
        }
        catch (AggregateException) { }
        throw new AtException(AtError.NotAllowed);
    }
}
