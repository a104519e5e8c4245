/*
 * Connects an existing socket handle to the remote address and port held in a SocketConnection by
 * sending AT+USOC, and succeeds on a reply line that starts with OK.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class SocketConnectCommand : IProductCommand<bool>
{
    private readonly SocketConnection _socketConnection;
    private readonly int _socketHandle;
    
    public SocketConnectCommand(int socketHandle, SocketConnection socketConnection)
    {
        _socketHandle = socketHandle;
        // The connection is required here, so that ExecuteAsync can read RemoteAddress and
        // RemotePort without a null check.
        _socketConnection = socketConnection ?? throw new ArgumentNullException(nameof(socketConnection));
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+USOC={_socketHandle},\"{_socketConnection.RemoteAddress}\",{_socketConnection.RemotePort}");

        // first, check standard responses to see if an error occurred
        foreach (string line in lines)
        {
            if (line.StartsWith("OK"))
            {
                return true;
            }
        }
        
        return false;
    }
}
