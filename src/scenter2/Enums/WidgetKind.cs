/*
 * Widget kinds take positional values 0 to 12, while DebugLog has a fixed explicit value, so
 * inserting kinds never renumbers it.
 */
namespace scenter2.Enums
{
	/// <summary>
	/// Widget 的種類。
	/// </summary>
	public enum WidgetKind
	{
		TerminalColored,
		BluetoothScan,
		BluetoothConnections,
		BluetoothConfiguration,
		BluetoothGattServer,
		BluetoothGattClient,
		WifiScan,
		SocketConnections,
		MqttConnection,
		WifiApConfig,
		AtManual,
		UserCommands,
		Scripting,
		DebugLog = 9001,
	}
}
