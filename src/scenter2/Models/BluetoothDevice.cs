/*
 * Carries one scanned device's details as plain auto-properties, which raise no change
 * notifications despite the ObservableObject base.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;
public partial class BluetoothDevice : ObservableObject
{
    public string Name { get; set; }
    public string Address { get; set; }
    public int Rssi { get; set; }
    public int DataType { get; set; }
    public byte[]? Data { get; set; } // For raw advertisement data
}
