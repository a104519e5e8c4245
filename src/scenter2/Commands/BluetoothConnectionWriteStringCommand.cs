using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for writing a string to the Bluetooth peer (from connection handle).
	/// </summary>
	public class BluetoothConnectionWriteStringCommand : IProductCommand<bool>
	{
		private readonly BluetoothConnection _bluetoothConnection;
		private readonly int _connectionHandle;
		private readonly string _data;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="socketHandle">Connection handle of the consumer.</param>
		/// <param name="data">Data to be sent.</param>
		/// <param name="bluetoothConnection">Model object to represent Bluetooth connection after successful fetch</param>
		public BluetoothConnectionWriteStringCommand(int socketHandle, string data, BluetoothConnection bluetoothConnection)
		{
			_connectionHandle = socketHandle;
			_data = data ?? throw new ArgumentNullException(nameof(data));
			_bluetoothConnection = bluetoothConnection ?? throw new ArgumentNullException(nameof(bluetoothConnection));
		}

		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			int offset = 0;
			int maxChunkSize = 1000; // Known adapter limit

			while (offset < _data.Length)
			{
				int remaining = _data.Length - offset;
				int chunkLength = Math.Min(remaining, maxChunkSize);
				string chunk = _data.Substring(offset, chunkLength);

				var command = $"AT+USPSWS={_connectionHandle},\"{TextHelper.EscapeAtString(chunk)}\"";
				var lines = await controller.SendCommandAsync(command, 5000);
				var responseLine = lines.FirstOrDefault(line => line.StartsWith($"+USPSWS:{_connectionHandle}"));

				if (responseLine == null)
					return false;

				// Response format: +USPSWS:<socketHandle>,<length>,<OK|Error>
				var parts = responseLine.Split(new[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries);

				if (parts.Length < 3 || !int.TryParse(parts[2], out var acceptedBytes))
					return false;

				offset += acceptedBytes;

				// If BT stack accepted fewer bytes than sent, wait before retrying
				if (acceptedBytes < chunkLength)
				{
					await Task.Delay(100, cancellationToken); // small pause to let BT send
				}
			}

			return true; // All data written
		}
	}
}
