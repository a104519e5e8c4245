/*
 * Reads one MQTT message with AT+UMQRS=0 and turns the first reply line in +UMQRS form into an
 * MqttMessage, or returns null when no line matches. TryParse takes four regex groups, removes any
 * binary prefix that PayloadHelper detects, and stamps the local time.
 */
using scenter2.Helpers;
using scenter2.Models;
using System.Text.RegularExpressions;

namespace scenter2.Commands;

public class MqttReadStringCommand : IProductCommand<MqttMessage>
{
    private readonly int _socketHandle;
    private readonly int _length;
    
    public MqttReadStringCommand(int length)
    {
        _length = length;
    }
    
    public async Task<MqttMessage> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UMQRS=0");

        foreach (var line in lines)
        {
            if (TryParse(line, out var message))
                return message;
        }
        return null;
    }
    
    /// <summary>
    /// Parse a string like:
    /// +UMQRS:0,"example/topic",&lt;length&gt;,"&lt;hex&gt;"
    /// </summary>
    private bool TryParse(string line, out MqttMessage? outVal)
    {
        outVal = null;

        // Regex matches: +UMQRS:<handle>,"<topic>",<length>,"<hex>"
        var regex = new Regex(@"\+UMQRS:(\d+),""([^""]+)"",(\d+),""(.*)""");

        var match = regex.Match(line);
        if (!match.Success)
            return false;

        string msg = match.Groups[4].Value;
        
        // The hex form is tested before the raw form, and a payload matching neither is kept as
        // received.
        if (PayloadHelper.IsBinaryHexPayload(msg))
            msg = PayloadHelper.StripBinaryPrefixFromHex(msg);
        else if (PayloadHelper.IsBinaryPayload(msg))
            msg = PayloadHelper.StripBinaryPrefix(msg);
        
        
        // For +UMQRS:0,"a/b",5,"hello" the fields are 0, a/b, 5 and hello; the digit groups still
        // make int.Parse throw when a value is above int.MaxValue.
        outVal = new MqttMessage
        {
            MqttId = int.Parse(match.Groups[1].Value),
            Topic = match.Groups[2].Value,
            Length = int.Parse(match.Groups[3].Value),
            Message = msg,
            ReceivedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            
        };

        return true;
    }
}
