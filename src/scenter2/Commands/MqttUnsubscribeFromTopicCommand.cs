/*
 * Sends the same AT+UMQS command as MqttSubscribeToTopicCommand but with 1 as the second argument,
 * and returns true when any reply line contains OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttUnsubscribeFromTopicCommand : IProductCommand<bool>
{
    private MqttTopic _topic;

    public MqttUnsubscribeFromTopicCommand(MqttTopic topic)
    {
        _topic = topic;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UMQS=0,1,\"{_topic.Topic}\"");
        return lines.Any(l => l.Contains("OK"));
    }
}
