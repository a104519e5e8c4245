/*
 * Fills in the remote address and port of a SocketConnection from the +USOPA reply to AT+USOPA for
 * a handle, and returns true once it reads a line with at least three fields.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class SocketGetConnectionPeerAddressCommand : IProductCommand<bool>
{
    private SocketConnection _connection;
    private int _connectionHandle;

    public SocketGetConnectionPeerAddressCommand(SocketConnection connection, int connectionHandle)
    {
        _connection = connection;
        _connectionHandle = connectionHandle;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken=default)
    {
        var lines = await controller.SendCommandAsync($"AT+USOPA={_connectionHandle}");

        foreach (string line in lines)
        {
            if (line.StartsWith("+USOPA:"))
            {
                // Splitting on every ':' keeps only the text between the first and second colon as
                // parts[1].
                var parts = line.Split(':');
                if (parts.Length >= 2)
                {
                    var fields = parts[1].Split(',');
                    if (fields.Length >= 3)
                    {
                        // Field 0 is skipped, and Trim removes only whitespace, so any quotes
                        // around the address stay; a non-numeric port makes int.Parse throw after
                        // RemoteAddress has already been written.
                        _connection.RemoteAddress = fields[1].Trim();
                        _connection.RemotePort = int.Parse(fields[2].Trim());
                        return true;
                    }
                }

            }
        }
        
        return false;
    }
}
