/*
 * Pairs a connection handle and value handle with the value's bytes.
 */
namespace scenter2.Models;
public class BluetoothGattCharacteristicValue
{
    public int ConnectionHandle { get; set; }
    public int ValueHandle { get; set; }
    public byte[] Value { get; set; }
}
