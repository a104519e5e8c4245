/*
 * Sends the UUID to create a local GATT service and returns the service handle from the first
 * "+UBTGS:" reply line whose text after the colon parses as an integer, or -1 if none does.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothCreateGattLocalServiceCommand : IProductCommand<int>
{
    private string _uuid;
    public BluetoothCreateGattLocalServiceCommand(string uuid)
    {
        this._uuid = uuid;
    }
    public async Task<int> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTGS=" + _uuid);
        foreach (var line in lines)
        {
            if (TryParseMode(line, out int mode))
            {
                return mode;
            }
        }
        return -1; // Indicate failure or not found
    }
    private bool TryParseMode(string line, out int handle)
    {
        handle = -1;
        if (!line.StartsWith("+UBTGS:"))
            return false;
        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;

        // Only the text between the first and second colon is parsed; int.TryParse tolerates
        // surrounding spaces, so "+UBTGS: 5" yields 5.
        if (int.TryParse(payload[1], out int h))
        {
            handle = h; // Extract handle
            return true;
        }
        return false;
    }
}
