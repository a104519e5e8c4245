/*
 * Sends AT+CPWROFF and succeeds only if the lines returned by that one SendCommandAsync call
 * already include a +STARTUP line.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class RestartCommand : IProductCommand<bool>
{
    private string _remoteAddress;

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+CPWROFF");

        // check if any lines contain "+STARTUP"
        return lines.Any(l => l.Contains("+STARTUP"));
    }
}
