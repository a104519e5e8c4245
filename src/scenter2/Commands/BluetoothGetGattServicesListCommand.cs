/*
 * Discovers the primary services on a connection and turns each "+UBTGPSD:" line with at least
 * four fields into a BluetoothGattService holding its start handle, end handle and UUID text.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetGattServicesListCommand : IProductCommand<List<BluetoothGattService>>
{
    private int _connectionHandle;
    public BluetoothGetGattServicesListCommand(int connectionHandle)
    {
        this._connectionHandle = connectionHandle;
    }
    public async Task<List<BluetoothGattService>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var result = new List<BluetoothGattService>();
        //AT + UBTGPSD =
        var lines = await controller.SendCommandAsync($"AT+UBTGPSD={_connectionHandle}");
        
        foreach (var line in lines)
        {
            Parse(line, result);
        }
        return result;
    }
    private bool Parse(string line, List<BluetoothGattService> result)
    {
        //+ UBTGPSD: 0, 1, 20, "5348412D3239382D"
        if (!line.StartsWith("+UBTGPSD:"))
            return false;

        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;

        var data = payload[1].Split(",");
        if (data.Length < 4)
            return false;

        // Field 0 is dropped. Fields 1 and 2 go through int.Parse, which tolerates the spaces
        // after commas but throws on non-numeric text. Field 3 is stored as it is, quotes
        // included.
        result.Add(new BluetoothGattService
        {
            StartHandle = int.Parse(data[1]),
            EndHandle = int.Parse(data[2]),
            Uuid = data[3],
        });

        return true;
    }
}
