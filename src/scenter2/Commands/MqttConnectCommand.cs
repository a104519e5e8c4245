/*
 * Sends AT+UMQC=0 and returns true at the first reply line that starts with OK; lines are not
 * trimmed, so a space before OK means the line doesn't count.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttConnectCommand : IProductCommand<bool>
{
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UMQC=0");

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
