using System.Collections.ObjectModel;
using System.Threading.Tasks;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features
{
	/// <summary>
	/// Bluetooth GATT client characteristic feature.
	/// </summary>
	public sealed class BluetoothGattClientCharacteristicFeature : ProductFeatureBase
	{
		/// <summary>
		/// Bluetooth connection.
		/// </summary>
		public BluetoothConnection Connection { get; }

		/// <summary>
		/// Bluetooth GATT characteristic.
		/// </summary>
		public BluetoothGattCharacteristic Model { get; }

		/// <summary>
		/// Characteristic value handle.
		/// </summary>
		public int ValueHandle => Model.ValueHandle;

		/// <summary>
		/// Characteristic attribute handle.
		/// </summary>
		public int AttrHandle => Model.AttrHandle;

		/// <summary>
		/// Characteristic UUID.
		/// </summary>
		public string Uuid => Model.Uuid;

		/// <summary>
		/// Characteristic UUID name.
		/// </summary>
		public string UuidName { get; }

		/// <summary>
		/// Characterstic properties.
		/// </summary>
		public string Properties => Model.Properties;

		/// <summary>
		/// End handle of the last discovered attribute or characteristic value declaration in service.
		/// </summary>
		public int EndHandle => Model.EndHandle;

		/// <summary>
		/// Characteristic value.
		/// </summary>
		public byte[] Value => Model.Value;

		/// <summary>
		/// List of descriptors.
		/// </summary>
		public ObservableCollection<BluetoothGattClientDescriptorFeature> Descriptors { get; } = new ObservableCollection<BluetoothGattClientDescriptorFeature>();

		/// <summary>
		/// Wraps one discovered characteristic of a connection; Descriptors stays empty until
		/// LoadDescriptorsAsync runs.
		/// </summary>
		public BluetoothGattClientCharacteristicFeature(ProductViewModel product, BluetoothConnection conn, BluetoothGattCharacteristic model)
			: base(product)
		{
			Connection = conn;
			Model = model;

			// The name is resolved once here and is not recomputed if the model's UUID changes.
			UuidName = GattUuidHelper.GetCharacteristicName(Model.Uuid);
		}

		/// <summary>
		/// Replaces the descriptor list; exceptions from the manager propagate to the caller.
		/// </summary>
		public async Task LoadDescriptorsAsync()
		{
			// Fetched before clearing, so a failed fetch leaves the previous descriptors in place.
			var list = await Product.Controller.BluetoothConnectionManager.GetGattDescriptorsAsync(Connection, Model);
			Descriptors.Clear();
			foreach (var v in list)
			{
				Descriptors.Add(new BluetoothGattClientDescriptorFeature(Product, Connection, v));
			}
		}

		public async Task WriteCharacteristicValueAsync(byte[] value)
		{
			await Product.Controller.BluetoothConnectionManager.WriteCharacteristicValueAsync(Connection, Model, value);
		}

		/// <summary>
		/// Returns no value; Value always forwards to Model.Value.
		/// </summary>
		public async Task ReadCharacteristicValueAsync()
		{
			await Product.Controller.BluetoothConnectionManager.ReadCharacteristicValueAsync(Connection, Model);
		}
	}
}
