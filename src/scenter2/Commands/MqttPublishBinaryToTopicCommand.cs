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
        // Placeholder implementation for publishing binary data to an
        // MQTT topic
        return false;
    }
}
