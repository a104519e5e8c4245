/*
 * Discovers the characteristics of one service by sending the connection handle and the service's
 * start and end handles. Each "+UBTGSCD:" line with at least six fields becomes a
 * BluetoothGattCharacteristic, and lines that do not match are skipped.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetGattCharacteristicsListCommand : IProductCommand<List<BluetoothGattCharacteristic>>
{
    private int _connectionHandle;
    private int _serviceStartHandle;
    private int _serviceEndHandle;
    public BluetoothGetGattCharacteristicsListCommand(int connectionHandle, int servicStartHandle, int serviceEndHandle)
    {
        this._connectionHandle = connectionHandle;
        this._serviceStartHandle = servicStartHandle;
        this._serviceEndHandle = serviceEndHandle;
    }
    public async Task<List<BluetoothGattCharacteristic>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var result = new List<BluetoothGattCharacteristic>();
        //AT + UBTGSCD =
        var lines = await controller.SendCommandAsync($"AT+UBTGSCD={_connectionHandle},{_serviceStartHandle},{_serviceEndHandle}");

        foreach (var line in lines)
        {
            Parse(line, result);
        }
        return result;
    }
    private bool Parse(string line, List<BluetoothGattCharacteristic> result)
    {
        //+ UBTGSCD: 0, 61, 2, 4098, 62,"2AF0"
        if (!line.StartsWith("+UBTGSCD:"))
            return false;

        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;

        var data = payload[1].Split(",");
        if (data.Length < 6)
            return false;

        // For fields 0,61,2,4098,62,"2AF0" this stores 61, "2", 62 and "\"2AF0\"", and fields 0
        // and 3 are not kept. Properties and Uuid keep any spaces and quotes because only the
        // handles go through int.Parse, which throws on non-numeric text.
        result.Add(new BluetoothGattCharacteristic
        {
            AttrHandle = int.Parse(data[1]),
            Properties = data[2],
            ValueHandle = int.Parse(data[4]),
            Uuid = data[5],
        });

        return true;
    }
}
