/*
 * Holds one Bluetooth connection's state as observable values, and the class must stay partial for
 * this to work. The CommunityToolkit generator turns each annotated private field into a public
 * property that raises PropertyChanged only when an assigned value differs.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;

public partial class BluetoothConnection : ObservableObject
{
    /// <summary>
    /// The generated property name capitalizes the field's first letter, so remoteAddress becomes
    /// RemoteAddress, and bindings use that name.
    /// </summary>
    [ObservableProperty]
    private string remoteAddress;

    [ObservableProperty]
    private int maxDataSize;

    [ObservableProperty]
    private int propertyConnectionInterval;

    [ObservableProperty]
    private int propertyPeripheralLatency;

    [ObservableProperty]
    private int propertySupervisionTimeout;

    [ObservableProperty]
    private int propertyMtuSize;

    [ObservableProperty]
    private int propertyDataChannelTxPduPayloadLength;

    [ObservableProperty]
    private int propertyDataChannelRxPduPayloadLength;

    [ObservableProperty]
    private int propertyDataLengthExtensionState;

    [ObservableProperty]
    private int propertyLocalRole;

    [ObservableProperty]
    private int propertyTxPhy;

    [ObservableProperty]
    private int propertyRxPhy;

    /// <summary>
    /// Both flags start false and change only when assigned; nothing here ties them together.
    /// </summary>
    [ObservableProperty]
    private bool isSpsConnected;

    [ObservableProperty]
    private bool isInTransparentMode;
}
