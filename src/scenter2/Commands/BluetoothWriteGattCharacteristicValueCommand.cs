/*
 * Writes a byte array to a handle on a connection by sending it as hex text in AT+UBTGWNR, and
 * succeeds when any reply line contains OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class BluetoothWriteGattCharacteristicValueCommand : IProductCommand<bool>
{
    private readonly int _connectionHandle;
    private readonly int _valueHandle;
    private readonly byte[] _value;
    
    public BluetoothWriteGattCharacteristicValueCommand(int connectionHandle, int valueHandle, byte[] value)
    {
        _connectionHandle = connectionHandle;
        _valueHandle = valueHandle;
        _value = value;
    }
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        // Convert.ToHexString gives two uppercase hex digits per byte, so {0x01, 0xAB} becomes
        // 01AB; an empty array gives an empty string, and a null array throws.
        string data = Convert.ToHexString(_value);
        var lines = await controller.SendCommandAsync($"AT+UBTGWNR={_connectionHandle},{_valueHandle},{data}");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
