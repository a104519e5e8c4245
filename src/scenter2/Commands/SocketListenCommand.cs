/*
 * Puts a socket handle into listening on the connection's LocalPort with AT+USOL, and decides by
 * the first line that trims to OK or ERROR, ignoring case.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class SocketListenCommand : IProductCommand<bool>
{
    private readonly SocketConnection _socketConnection;
    private readonly int _socketHandle;
    
    public SocketListenCommand(int socketHandle, SocketConnection socketConnection)
    {
        _socketHandle = socketHandle;
        _socketConnection = socketConnection ?? throw new ArgumentNullException(nameof(socketConnection));
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+USOL={_socketHandle},{_socketConnection.LocalPort}");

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
        // When the reply holds neither OK nor ERROR, including when it is empty, the result is
        // true.
        return true;
    }
}
