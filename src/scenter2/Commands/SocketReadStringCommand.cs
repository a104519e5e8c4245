/*
 * Reads up to a given length from a socket with AT+USORS and returns the data of the first +USORS
 * line, or null when no line has one.
 */
using scenter2.Models;

namespace scenter2.Commands;

public class SocketReadStringCommand : IProductCommand<string>
{
    private readonly SocketConnection _socketConnection;
    private readonly int _socketHandle;
    private readonly int _length;
    
    public SocketReadStringCommand(int socketHandle, int length, SocketConnection socketConnection)
    {
        _socketHandle = socketHandle;
        _length = length;
        _socketConnection = socketConnection ?? throw new ArgumentNullException(nameof(socketConnection));
    }
    
    public async Task<string> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+USORS={_socketHandle},{_length}");

        foreach (var line in lines)
        {
            if (TryParse(line, out var statusEvent))
                return statusEvent;
        }
        return null;
    }

    private bool TryParse(string line, out string? outVal)
    {
        outVal = null;

        if (!line.StartsWith("+USORS"))
            return false;

        // The limited splits keep the data whole: +USORS:0,5,"a,b:c" gives 0,5,"a,b:c" here, and
        // a,b:c after the comma split and the quote trim.
        var parts = line.Split(":", 2);
        if (parts.Length < 2) return false;

        var values = parts[1].Split(",", 3);   // the data keeps its own ',' and ':'
        if (values.Length < 3) return false;

        // Trim('"') removes every leading and trailing quote, so data that itself begins or ends
        // with a quote loses that quote.
        outVal = values[2].Trim('"');
        return true;
    }
}
