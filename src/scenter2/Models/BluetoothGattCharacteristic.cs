/*
 * Describes one GATT characteristic by handles, UUID and properties text; Value stays null until
 * assigned.
 */
namespace scenter2.Models;
public class BluetoothGattCharacteristic
{
    public string Properties { get; set; }
    public int AttrHandle { get; set; }
    public string Uuid { get; set; }
    public int ValueHandle { get; set; }
    public int EndHandle { get; set; }

    public byte[]? Value { get; set; }
}
