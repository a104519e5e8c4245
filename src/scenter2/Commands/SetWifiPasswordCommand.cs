/*
 * Sends the password in quotes inside AT+UWSSW=0,"<password>",0 and returns true when any reply
 * line contains OK; the password is not checked or changed first.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class SetWifiPasswordCommand : IProductCommand<bool>
{
    private readonly string _password;
    
    public SetWifiPasswordCommand(string password)
    {
        _password = password;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UWSSW=0,\"{_password}\",0");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
