namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for connecting to the peer activity (from connection handle).
	/// </summary>
	public class BluetoothConnectSpsCommand : IProductCommand<bool>
	{
		private int _connectionHandle;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectionHandle">Connection handle of the consumer.</param>
		public BluetoothConnectSpsCommand(int connectionHandle)
		{
			_connectionHandle = connectionHandle;
		}

		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			// The handle is sent as a decimal number. The result is true only when some response
			// line contains "OK"; any other reply gives false.
			var lines = await controller.SendCommandAsync($"AT+USPSC={_connectionHandle}",5000);

			return lines.Any(l => l.Contains("OK"));
		}

	}
}
