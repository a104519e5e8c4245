/*
 * Sets the MQTT remote address and port with AT+UMQCP, with the address in quotes and the port as
 * a plain number, and succeeds when any reply line contains OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class MqttSetConnectionParametersCommand : IProductCommand<bool>
{
    private string _remoteAddress;
    private int _remotePort;
    public MqttSetConnectionParametersCommand(string remoteAddress, int remotePort)
    {
        _remoteAddress = remoteAddress;
        _remotePort = remotePort;
    }
    
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UMQCP=0,\"{_remoteAddress}\",{_remotePort}");
        
        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
