/*
 * Publishes a payload to an MQTT topic as one byte array: the AT+UMQPB command text in UTF-8,
 * followed directly by the bytes that PayloadHelper builds from the data string.
 */
using System.Text;
using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttPublishBinaryToTopicCommand : IProductCommand<bool>
{
    private MqttTopic _topic;
    private string _data;
        
    public MqttPublishBinaryToTopicCommand(MqttTopic topic, string data)
    {
        _topic = topic;
        _data = data;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        int qos = 0;
        int retain = 0;

        // AT+UMQPB=0,<qos>,<retain>,"<topic>" followed by the binary data: SOH, 2-byte length, bytes
        byte[] command = [.. Encoding.UTF8.GetBytes($"AT+UMQPB=0,{qos},{retain},\"{_topic.Topic}\""),
                          .. PayloadHelper.ConvertToBinaryPayload(_data)];
        // Unlike the string commands, this goes through controller.Scm with raw bytes and passes
        // the cancellation token on; success is a reply line starting with OK.
        var lines = await controller.Scm.SendCommandAsync(command, cancellationToken: cancellationToken);

        foreach (string line in lines)
        {
            if (line.StartsWith("OK"))
            {
                return true;
            }
        }

        return false;
    }
}
