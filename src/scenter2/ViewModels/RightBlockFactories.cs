/*
 * Groups one factory per right-hand panel type into a single object. Because the properties are
 * required and init-only, every factory must be supplied at creation and none can be replaced
 * afterwards.
 */
using scenter2.Features;

namespace scenter2.ViewModels;

public sealed class RightBlockFactories
{
    public required RightBlockOverviewFactory Overview { get; init; }
    public required RightBlockSerialConnectionFactory Serial { get; init; }
    public required RightBlockWifiStationFactory WifiSta { get; init; }
    public required RightBlockWifiApFactory WifiAp { get; init; }
    public required RightBlockMqttFactory Mqtt { get; init; }
    public required RightBlockSocketFactory Socket { get; init; }

    public required RightBlockBluetoothFactory Bt { get; init; }
    public required RightBlockBtConnectionsFactory BtConn { get; init; }
    public required RightBlockBtGattServerFactory BtGatt { get; init; }
}
