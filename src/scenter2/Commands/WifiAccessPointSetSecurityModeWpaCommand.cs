/*
 * Sets WPA security on the access point by sending the quoted password and the version number in
 * one AT+UWAPSW command. Success means any reply line contains OK.
 */
namespace scenter2.Commands;

public class WifiAccessPointSetSecurityModeWpaCommand : IProductCommand<bool>
{
    private readonly string _wpaPassword;
    private readonly int _wpaVersion;

    public WifiAccessPointSetSecurityModeWpaCommand(string wpaPassword, int wpaVersion)
    {
        _wpaPassword = wpaPassword;
        _wpaVersion = wpaVersion;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWAPSW=\"{_wpaPassword}\",{_wpaVersion}");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
