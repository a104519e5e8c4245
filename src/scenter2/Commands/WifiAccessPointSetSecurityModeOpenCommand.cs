/*
 * Switches the access point to open security with AT+UWAPSO, reporting success when any reply line
 * contains OK.
 */
namespace scenter2.Commands;

public class WifiAccessPointSetSecurityModeOpenCommand : IProductCommand<bool>
{
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UWAPSO");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
