/*
 * Sends AT+UWAPA with no arguments and returns true when any reply line contains OK as a substring
 * anywhere in the line.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class WifiAccessPointActivateCommand : IProductCommand<bool>
{
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWAPA");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
