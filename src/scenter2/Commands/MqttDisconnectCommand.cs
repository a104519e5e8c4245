/*
 * Sends AT+UMQDC=0 and returns true as soon as a line starts with OK, and false when no line does,
 * including when the reply is empty.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttDisconnectCommand : IProductCommand<bool>
{
    public MqttDisconnectCommand()
    {
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UMQDC=0");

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
