/*
 * Publishes a string to an MQTT topic by sending one AT+UMQPS command through the controller, and
 * reports success when any reply line begins with OK.
 */
using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttPublishStringToTopicCommand : IProductCommand<bool>
{
    private MqttTopic _topic;
    private string _data;
    
    public MqttPublishStringToTopicCommand(MqttTopic topic, string data)
    {
        _topic = topic;
        _data = data;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        // QoS and retain are both fixed at 0 and go into the second and third command fields.
        int qos = 0;
        int retain = 0;

        var lines = await controller.SendCommandAsync($"AT+UMQPS=0,{qos},{retain},\"{_topic.Topic}\",\"{TextHelper.EscapeAtString(_data)}\"");

        // first, check standard responses to see if an error occurred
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
