/*
 * Sends the keep-alive value as AT+UMQKA=0,<value>, so 60 becomes AT+UMQKA=0,60; there is no range
 * check here, and success is any line containing OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttSetKeepAliveCommand : IProductCommand<bool>
{
    private int _keepAlive;
    
    public MqttSetKeepAliveCommand(int keepAlive)
    {
        _keepAlive = keepAlive;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UMQKA=0,{_keepAlive}");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
