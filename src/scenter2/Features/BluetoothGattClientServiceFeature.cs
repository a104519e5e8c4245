using System.Collections.ObjectModel;
using System.Threading.Tasks;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features
{
	/// <summary>
	/// Bluetooth GATT client service feature.
	/// </summary>
	public sealed class BluetoothGattClientServiceFeature : ProductFeatureBase
	{
		/// <summary>
		/// Bluetooth connection.
		/// </summary>
		public BluetoothConnection Connection { get; }

		/// <summary>
		/// Bluetooth GATT service.
		/// </summary>
		public BluetoothGattService Model { get; }

		/// <summary>
		/// Start handle.
		/// </summary>
		public int StartHandle => Model.StartHandle;

		/// <summary>
		/// End handle.
		/// </summary>
		public int EndHandle => Model.EndHandle;

		/// <summary>
		/// Service UUID.
		/// </summary>
		public string Uuid => Model.Uuid;

		/// <summary>
		/// Collection of characteristics.
		/// </summary>
		public ObservableCollection<BluetoothGattClientCharacteristicFeature> Characteristics { get; } = new ObservableCollection<BluetoothGattClientCharacteristicFeature>();

		/// <summary>
		/// Constructor.
		/// </summary>
		public BluetoothGattClientServiceFeature(ProductViewModel product, BluetoothConnection conn, BluetoothGattService model)
			: base(product)
		{
			Connection = conn;
			Model = model;
		}

		public async Task LoadCharacteristicsAsync()
		{
			var list = await Product.Controller.BluetoothConnectionManager.GetGattCharacteristicsAsync(Connection, Model);
			Characteristics.Clear();

			// Each characteristic ends at the next one's attribute handle, and the last ends at
			// the service's end, assuming the list is in handle order. Example: with service end
			// 20 and characteristics at 2, 5 and 9, the end handles are 5, 9 and 20.
			BluetoothGattCharacteristic prevChar = null;
			foreach (var v in list)
			{
				if (prevChar != null)
				{
					prevChar.EndHandle = v.AttrHandle;
				}
				prevChar = v;
			}

			// Skipped for an empty list, which has nothing to assign.
			if (prevChar != null)
			{
				prevChar.EndHandle = EndHandle;
			}

			// End handles are set in the pass above, so every one is in place before any
			// descriptor load.
			foreach (var v in list)
			{
				var ch = new BluetoothGattClientCharacteristicFeature(Product, Connection, v);
				await ch.LoadDescriptorsAsync();
				Characteristics.Add(ch);
			}
		}
	}
}
