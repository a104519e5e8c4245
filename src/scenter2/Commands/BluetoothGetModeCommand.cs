/*
 * Queries the Bluetooth mode with "AT+UBTM?" and returns the integer from the first "+UBTM:" line
 * that parses, or -1 when none does, so callers must treat -1 as no answer.
 */
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetModeCommand : IProductCommand<int>
{
    public async Task<int> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTM?");
        foreach (var line in lines)
        {
            if (TryParseMode(line, out int mode))
            {
                return mode;
            }
        }
        return -1; // Indicate failure or not found
    }
    private bool TryParseMode(string line, out int mode)
    {
        mode = -1; // Default to -1 if parsing fails
        if (!line.StartsWith("+UBTM:"))
            return false;
        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;
        // int.TryParse accepts spaces around the number, so "+UBTM: 3" yields 3. A line with extra
        // fields after the number fails, and the loop tries the next line.
        if (int.TryParse(payload[1], out int m))
        {
            mode = m; // Extract mode value
            return true;
        }
        return false;
    }
}
