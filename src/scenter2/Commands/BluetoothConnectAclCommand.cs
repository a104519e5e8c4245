namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for Bluetooth connect to a peer device.
	/// </summary>
	public class BluetoothConnectAclCommand : IProductCommand<bool>
	{
		private string _remoteAddress;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="remoteAddress">Bluetooth address of the peer.</param>
		public BluetoothConnectAclCommand(string remoteAddress)
		{
			_remoteAddress = remoteAddress;
		}

		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			// The address is appended as given, with no formatting or checking, so it must already
			// be in the form the adapter expects.
			var lines = await controller.SendCommandAsync("AT+UBTC=" + _remoteAddress,5000);
			return lines.Any(l => l.Contains("OK"));

		}
	}

}
