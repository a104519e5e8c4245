using scenter2.Enums;
using scenter2.Helpers;
using System;


namespace scenter2.Commands
{
	/// <summary>
	/// Responsible for creating GATT Local Characteristic.
	/// </summary>
	public class BluetoothCreateGattLocalCharacteristicCommand : IProductCommand<CreateGattLocalCharacteristicResult>
	{
		private string _uuid;
		private GattCharacteristicProperties _properties;
		private GattSecurityLevel _securityRead;
		private GattSecurityLevel _securityWrite;
		private byte[] _defaultValue;
		private int _maxLength;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="uuid">UUID</param>
		/// <param name="properties">Properties of GATT Local Characteristic</param>
		/// <param name="securityRead">Read Security Level</param>
		/// <param name="securityWrite">Write Security Level</param>
		/// <param name="defaultValue">Default value</param>
		/// <param name="maxLength">Valid values: 1..244</param>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public BluetoothCreateGattLocalCharacteristicCommand(
			string uuid,
			GattCharacteristicProperties properties,
			GattSecurityLevel securityRead,
			GattSecurityLevel securityWrite,
			byte[] defaultValue,
			int maxLength)
		{
			_uuid = uuid; 
			_properties = properties; 
			_securityRead = securityRead; 
			_securityWrite = securityWrite;
			// A null default value is sent as an empty hex field.
			_defaultValue = defaultValue ?? Array.Empty<byte>();  
			_maxLength = maxLength;
			// maxLength must be between 1 and 244, and the default value may be at most 244 bytes.
			// Either violation throws before any command is sent.
			if (_maxLength < 1 || _maxLength > 244)
			{
				throw new ArgumentOutOfRangeException(nameof(maxLength), "Valid values: 1..244");
			}
			if (_defaultValue.Length > 244)
			{
				throw new ArgumentOutOfRangeException(nameof(defaultValue), "Max default value length is 244 bytes.");
			}
		}

		/// <inheritdoc cref="IProductCommand{T}.ExecuteAsync(ProductController)"/>
		public async Task<CreateGattLocalCharacteristicResult> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
		{
			// The bytes are turned into hex without dashes, for example {0x01, 0xAB} becomes
			// "01AB".
			var valueStr = BitConverter.ToString(_defaultValue).Replace("-", string.Empty);

			var propertiesStr = GattUuidHelper.ToHexString(_properties);
			var lines = await controller.SendCommandAsync(
				$"AT+UBTGC={_uuid},{propertiesStr},{(int)_securityRead},{(int)_securityWrite},{valueStr},{_maxLength}", 5000);
			foreach (var item in lines) 
			{

				int valueHandle;
				int cccdHandle;
				if(TryParseMode(item, out valueHandle, out cccdHandle))
				{
					return new CreateGattLocalCharacteristicResult(valueHandle, cccdHandle); 
				}
			}

			// Returns null when no line in the response parses as +UBTGC.
			return null;
		}

		/// <summary>
		/// Parses one line, should have the required fields, returns the fetched data.
		/// +UBTGC:<valueHandle>,<cccdHandle>
		/// </summary>
		/// <param name="line">line with the incoming data</param>
		/// <param name="valueHandle">value handle</param>
		/// <param name="cccdHandle">flag is needed</param>
		/// <returns>true on success</returns>
		private bool TryParseMode(string line, out int valueHandle, out int cccdHandle)
		{
			//default
			valueHandle = 0;
			cccdHandle = 0;

			// The prefix check is case-sensitive. Only the first two comma fields are read, for
			// example "+UBTGC:12,13" gives valueHandle 12 and cccdHandle 13.
			if (!line.StartsWith("+UBTGC:"))
				return false;

			var split1 = line.Split(":");
			if (split1.Length < 2) return false;

			var split2 = split1[1].Split(',');
			if (split2.Length < 2) return false;

			
			if (int.TryParse(split2[0], out var valueInt))
			{
				valueHandle = valueInt;
			}
			else
			{
				return false;
			}

			//has notification property?
			if (int.TryParse(split2[1], out var propertiesInt))
			{
				cccdHandle = propertiesInt;
			}
			else
			{
				return false;
			}
			return true;

		}
	}
}
