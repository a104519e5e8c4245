/*
 * Builds the GATT service tree for one Bluetooth connection. ReloadAsync clears Services, fetches
 * the service list and loads each service's characteristics before adding it, so items appear
 * fully populated. IsBusy and StatusText bracket the work for the UI. Any exception is stored in
 * LastError, leaving Services filled up to the failing service.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Features
{
	/// <summary>
	/// Bluetooth GATT client feature.
	/// </summary>
	public sealed partial class BluetoothGattClientFeature : ProductFeatureBase
	{
		[ObservableProperty]
		private bool isBusy;

		[ObservableProperty]
		private string lastError;

		[ObservableProperty]
		private string statusText;

		/// <summary>
		/// Bluetooth connection.
		/// </summary>
		public BluetoothConnection Connection { get; }

		/// <summary>
		/// Collection of GATT services.
		/// </summary>
		public ObservableCollection<BluetoothGattClientServiceFeature> Services { get; } = new ObservableCollection<BluetoothGattClientServiceFeature>();

		/// <summary>
		/// Constructor.
		/// </summary>
		public BluetoothGattClientFeature(ProductViewModel product, BluetoothConnection connection)
			: base(product)
		{
			Connection = connection;
		}

		public async Task ReloadAsync()
		{
			try
			{
				IsBusy = true;
				StatusText = "Loading GATT information…";

				// Cleared before the fetch, so a failed fetch leaves the list empty rather than
				// stale.
				Services.Clear();
				var list = await Product.Controller.BluetoothConnectionManager.GetGattServicesAsync(Connection);
				foreach (var v in list)
				{
					var srv = new BluetoothGattClientServiceFeature(Product, Connection, v);
					await srv.LoadCharacteristicsAsync();
					Services.Add(srv);
				}
			}
			catch (Exception ex)
			{
				LastError = ex.Message;
			}
			finally
			{
				// Runs on success and failure, so the busy state is always reset.
				StatusText = null;
				IsBusy = false;
			}
		}
	}
}
