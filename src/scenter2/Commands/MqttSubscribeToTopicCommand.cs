/*
 * Subscribes to a topic by sending AT+UMQS with 0 as the second argument and the quoted topic, and
 * succeeds when any reply line contains OK as a substring.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttSubscribeToTopicCommand : IProductCommand<bool>
{
    private MqttTopic _topic;

    public MqttSubscribeToTopicCommand(MqttTopic topic)
    {
        _topic = topic;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        //AT+UMQS=0,0,"example/test"
        var lines = await controller.SendCommandAsync($"AT+UMQS=0,0,\"{_topic.Topic}\"");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
        
    }
}
