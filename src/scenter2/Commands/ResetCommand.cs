/*
 * Sends AT+CPWROFF and returns true when any reply line contains OK; RestartCommand sends the same
 * text but checks for +STARTUP.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class ResetCommand : IProductCommand<bool>
{
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+CPWROFF");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
