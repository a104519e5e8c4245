namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for activate already defined GATT Local Service.
	/// </summary>
	public class BluetoothActivateGattLocalServiceCommand : IProductCommand<bool>
	{
		// Represents the AT command "AT+UBTGSA".
		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			var lines = await controller.SendCommandAsync("AT+UBTGSA", 5000);

			// Success is judged only by some response line containing "OK"; no other reply text is
			// inspected.
			return lines.Any(l => l.Contains("OK"));
		}
	}
}
