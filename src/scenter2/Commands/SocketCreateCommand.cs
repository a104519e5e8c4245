/*
 * Asks the device for a new socket with AT+USOCR and the connection's protocol, and returns the
 * handle from the +USOCR reply, or null on ERROR or when no handle parses.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class SocketCreateCommand : IProductCommand<int?>
{
    private readonly SocketConnection _socketConnection;
    
    public SocketCreateCommand(SocketConnection socketConnection)
    {
        _socketConnection = socketConnection ?? throw new ArgumentNullException(nameof(socketConnection));
    }
    
    
    public async Task<int?> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+USOCR={_socketConnection.Protocol}");

        foreach (string line in lines)
        {
            // is this our number?
            if (line.StartsWith("+USOCR:", StringComparison.OrdinalIgnoreCase))
            {
                // The line starts with +USOCR:, so index 1 always exists; +USOCR: 3 gives 3, while
                // a value that doesn't parse lets the loop go on to later lines.
                string value = line.Split(':')[1].Trim();
                
                if(int.TryParse(value, out int socketHandle))
                    return socketHandle;
            }
            else if (line.Trim().Equals("ERROR", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
        }
        return null;
    }
}
