/*
 * Reads the scan response data and returns the raw text after the colon of the first "+UBTASD:"
 * reply line, without trimming or hex conversion, or null if no such line is present.
 */
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetScanResponseDataCommand : IProductCommand<string>
{
    public async Task<string?> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTASD?");
        foreach (var line in lines)
        {
            if (TryParseMode(line, out string mode))
            {
                return mode;
            }
        }
        return null;
    }
    private bool TryParseMode(string line, out string mode)
    {
        mode = null;
        if (!line.StartsWith("+UBTASD:"))
            return false;
        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;
        // Any text after a second colon in the line is not included.
        mode = payload[1]; // Extract scan response data
        return true;
    }
}
