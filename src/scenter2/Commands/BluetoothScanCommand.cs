/*
 * Runs device discovery with "AT+UBTD" and collects a BluetoothDevice for each "+UBTD:" line with
 * at least five comma-separated fields, returning an empty list when none arrive.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothScanCommand : IProductCommand<List<BluetoothDevice>>
{
    public async Task<List<BluetoothDevice>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var results = new List<BluetoothDevice>();
        var lines = await controller.SendCommandAsync("AT+UBTD", 10000);

        foreach (var line in lines)
        {
            if (TryParseDevice(line, out var device))
            {
                results.Add(device);
            }
        }
        return results;
    }
    private bool TryParseDevice(string line, out BluetoothDevice device)
    {
        device = null;
        if (!line.StartsWith("+UBTD:"))
            return false;

        var split = line.Split(":");
        if (split.Length < 2)
            return false;

        var parts = split[1].Split(",");
        if (parts.Length < 5)
            return false;

        // The fields map in order to address, RSSI, name, data type and data. A bad RSSI or data
        // type falls back to 0 and bad hex data to an empty array. The name loses its surrounding
        // quotes, while the address is kept raw.
        device = new BluetoothDevice
        {
            Address = parts[0],
            Rssi = int.TryParse(parts[1], out int rssi) ? rssi : 0,
            Name = parts[2].Trim('\"'),
            DataType = int.TryParse(parts[3], out int dataType) ? dataType : 0,
            Data = TextHelper.TryParseHexString(parts[4], out byte[] hexData) ? hexData : []
        };
        return true;
    }
}
