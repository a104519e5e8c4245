using scenter2.Models;

namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for reading string data from a given Bluetooth connection handle.
	/// </summary>
	public class BluetoothConnectionReadStringCommand : IProductCommand<string>
	{
		private readonly BluetoothConnection _bluetoothConnection;
		private readonly int _connectionHandle;
		private readonly int _length;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectionHandle">Connection handle for reading data.</param>
		/// <param name="length">Maximum number of bytes to read at once.</param>
		/// <param name="bluetoothConnection">Model object to represent Bluetooth connection after successful fetch</param>
		public BluetoothConnectionReadStringCommand(int connectionHandle, int length, BluetoothConnection bluetoothConnection)
		{
			_connectionHandle = connectionHandle;
			_length = length;
			_bluetoothConnection = bluetoothConnection ?? throw new ArgumentNullException(nameof(bluetoothConnection));
		}

		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<string> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			var line = (await controller.SendCommandAsync($"AT+USPSRS={_connectionHandle},{_length}",5000));

			// Returns the data from the first +USPSRS line in the response, or null when no line
			// matches.
			foreach(var item in line)
			{
				string outParseData;
				if (TryParse(item, out outParseData))
				{
					return outParseData;
				}
			}
			return null;
		}

		/// <summary>
		/// Parses the data from adapter response.
		/// </summary>
		/// <param name="line">line with the incoming data</param>
		/// <param name="outVal">requested data</param>
		/// <returns>true on success</returns>
		private bool TryParse(string line, out string outVal)
		{
			
			outVal = null;

			// Expected format: +USPSRS:<handle>,<length>,<data>
			if (!line.StartsWith("+USPSRS"))
				return false;

			// Split on the first colon only, so colons inside the data stay intact.
			var split1 = line.Split(":", 2);
			if (split1.Length < 2) return false;

			// At most three fields, so commas in the data stay in the third. Example:
			// +USPSRS:0,5,"a,b,c" gives data a,b,c.
			var split2 = split1[1].Split(",", 3);
			if (split2.Length < 3) return false;

			

			var parseString = true;
			// Trim removes every leading and trailing double quote, not just one pair.
			outVal = (parseString) ? split2[2].Trim('"') : split2[2];
			return true;
		}
	}
}
