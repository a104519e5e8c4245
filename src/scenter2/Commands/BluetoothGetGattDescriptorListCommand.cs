/*
 * Discovers the descriptors of one characteristic by sending the connection handle, the
 * characteristic's value handle and its end handle. Each "+UBTGCDD:" line with at least four
 * fields becomes a BluetoothGattDescriptor, and other lines are ignored.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetGattDescriptorListCommand : IProductCommand<List<BluetoothGattDescriptor>>
{
    private int _connectionHandle;
    private int _characteristicValueHandle;
    private int _characteristicEndHandle;
    public BluetoothGetGattDescriptorListCommand(int connectionHandle, int characteristicValueHandle, int characteristicEndHandle)
    {
        this._connectionHandle = connectionHandle;
        this._characteristicValueHandle = characteristicValueHandle;
        this._characteristicEndHandle = characteristicEndHandle;
    }
    public async Task<List<BluetoothGattDescriptor>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var result = new List<BluetoothGattDescriptor>();
        //AT + UBTGCDD =
        var lines = await controller.SendCommandAsync($"AT+UBTGCDD={_connectionHandle},{_characteristicValueHandle},{_characteristicEndHandle}");

        foreach (var line in lines)
        {
            Parse(line, result);
        }
        return result;
    }
    private bool Parse(string line, List<BluetoothGattDescriptor> result)
    {
        if (!line.StartsWith("+UBTGCDD:"))
            return false;

        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;

        // Only the text between the first and second colon is split, so anything after a second
        // colon is not seen here.
        var data = payload[1].Split(",");
        if (data.Length < 4)
            return false;

        // Field 0 is not stored. For fields 0,70,71,"1234" this gives CharHandle 70, DescHandle 71
        // and a Uuid that keeps its quotes; a non-numeric handle makes int.Parse throw.
        result.Add(new BluetoothGattDescriptor
        {
            CharHandle = int.Parse(data[1]),
            DescHandle = int.Parse(data[2]),
            Uuid = data[3],
        });

        return true;
    }
}
