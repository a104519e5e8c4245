/*
 * Writes a string to a socket in pieces of at most 1000 characters, each sent as an AT+USOWS
 * command with the socket handle and the escaped piece. The count reported in each reply moves the
 * offset forward, and a missing or unparsable reply ends the write with false.
 */
using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.Commands;

public class SocketWriteStringCommand : IProductCommand<bool>
{
    private readonly SocketConnection _socketConnection;
    private readonly int _socketHandle;
    private readonly string _data;
    
    public SocketWriteStringCommand(int socketHandle, string data, SocketConnection socketConnection)
    {
        _socketHandle = socketHandle;
        _data = data ?? throw new ArgumentNullException(nameof(data));
        _socketConnection = socketConnection ?? throw new ArgumentNullException(nameof(socketConnection));
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        int offset = 0;
        int maxChunkSize = 1000;

        while (offset < _data.Length)
        {
            int remaining = _data.Length - offset;
            int chunkLength = Math.Min(remaining, maxChunkSize);
            string chunk = _data.Substring(offset, chunkLength);
            
            string command = $"AT+USOWS={_socketHandle},\"{TextHelper.EscapeAtString(chunk)}\"";
            var lines = await controller.SendCommandAsync(command);
            
            // Look for the response that confirms the number of bytes written
            var writtenLength = lines.FirstOrDefault(line => line.StartsWith("+USOWS:"+_socketHandle));
            if (writtenLength == null)
                return false;

            // "+USOWS:3,12" splits into "+USOWS", "3" and "12", so the third part is the written
            // count.
            var parts = writtenLength.Split(new char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || !int.TryParse(parts[2], out int written))
                return false;

            // For 1500 characters with 800 written on the first pass, the offset becomes 800 and
            // the next pass sends the remaining 700 after a 100 ms pause.
            offset += written;
            if (written < chunkLength)
                await Task.Delay(100, cancellationToken);
        }

        return true;
    }
}
