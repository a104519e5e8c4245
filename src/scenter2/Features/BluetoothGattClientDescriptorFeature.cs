using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features
{
	/// <summary>
	/// Bluetooth GATT client descriptor feature.
	/// </summary>
	public sealed class BluetoothGattClientDescriptorFeature : ProductFeatureBase
	{
		/// <summary>
		/// Bluetooth connection.
		/// </summary>
		public BluetoothConnection Connection { get; }

		/// <summary>
		/// Bluetooth GATT descriptor.
		/// </summary>
		public BluetoothGattDescriptor Model { get; }

		/// <summary>
		/// Descriptor UUID.
		/// </summary>
		public string Uuid => Model.Uuid;

		/// <summary>
		/// Descriptor handle.
		/// </summary>
		public int Handle => Model.DescHandle;

		/// <summary>
		/// Holds one descriptor; Handle forwards Model.DescHandle, and this class never calls the
		/// connection itself.
		/// </summary>
		public BluetoothGattClientDescriptorFeature(ProductViewModel product, BluetoothConnection conn, BluetoothGattDescriptor model)
			: base(product)
		{
			Connection = conn;
			Model = model;
		}
	}
}
