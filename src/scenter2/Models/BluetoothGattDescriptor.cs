/*
 * Identifies a GATT descriptor by UUID plus characteristic and descriptor handles.
 */
namespace scenter2.Models;
public class BluetoothGattDescriptor
{
    public string Uuid { get; set; }
    public int CharHandle { get; set; }
    public int DescHandle { get; set; }
}
