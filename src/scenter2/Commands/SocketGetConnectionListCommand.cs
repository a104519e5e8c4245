/*
 * Lists sockets by sending AT+USOST? and turning each +USOST line into a BluetoothConnectionInfo;
 * an empty list means no line matched.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

/// <summary>
/// Holds the three integers of one +USOST line in their order: Status, Handle, Protocol.
/// </summary>
public class BluetoothConnectionInfo
{
    public int Status { get; set; }
    public int Handle { get; set; }
    public int Protocol { get; set; }
}

public class SocketGetConnectionListCommand : IProductCommand<List<BluetoothConnectionInfo>>
{
    public async Task<List<BluetoothConnectionInfo>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var result = new List<BluetoothConnectionInfo>();

        var lines = await controller.SendCommandAsync("AT+USOST?");

        foreach (var line in lines)
        {
            Parse(line, result);
        }
        return result;
    }

    // +USOST: 0,1,1
    // OK
    private bool Parse(string line, List<BluetoothConnectionInfo> result)
    {
        if (!line.StartsWith("+USOST:")) return false;

        var parts = line.Split(":");
        if (parts.Length < 2) return false;

        // For +USOST: 0,1,1 the values are 0, 1 and 1; int.Parse accepts the leading space, but
        // fewer than three values, or a value that is not an integer, throws and ends the whole
        // call.
        var values = parts[1].Split(",");

        result.Add(new BluetoothConnectionInfo
        {
            Status = int.Parse(values[0]),
            Handle = int.Parse(values[1]),
            Protocol = int.Parse(values[2]),
        });

        return true;
    }
}
