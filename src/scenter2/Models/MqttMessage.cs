/*
 * Plain data holder for one MQTT message; ReceivedAt is stored as text, not a DateTime.
 */
namespace scenter2.Models
{
    public class MqttMessage
    {
        public int MqttId { get; set; }
        public string Topic { get; set; }
        public int Length { get; set; }
        public string Message { get; set; }
        public string ReceivedAt { get; set; }
    }
}
