/*
 * Closes a socket by handle with AT+USOCL and returns the result of the first line that trims to
 * OK or ERROR, ignoring case, or false when neither appears.
 */
namespace scenter2.Commands;

public class SocketDisconnectCommand : IProductCommand<bool>
{
    private readonly int _socketHandle;
    
    public SocketDisconnectCommand(int socketHandle)
    {
        _socketHandle = socketHandle;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+USOCL={_socketHandle}");

        // Checking stops at the first status line, so later lines in the same reply are ignored.
        foreach (string line in lines)
        {
            if (line.Trim().Equals("OK", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (line.Trim().Equals("ERROR", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
        }
        return false;
    }
}
