/*
 * Describes a GATT service by UUID and its start and end handles.
 */
namespace scenter2.Models;
public class BluetoothGattService
{
    public int StartHandle { get; set; }
    public int EndHandle { get; set; }
    public string Uuid { get; set; }
}
