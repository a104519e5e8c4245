/*
 * Mirrors a product's Bluetooth settings as observable properties for data binding, reading and
 * writing them through the controller's Bluetooth connection manager. OnConnectedAsync runs
 * RefreshAsync, which fetches mode, local name, legacy advertising flag and data, scan response
 * data and the SPS flag. OnDisconnectedAsync does nothing, so the last fetched values stay shown.
 * The setters for those six values await the device call before updating the property. Background
 * discovery goes through a command object instead.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Commands;
using scenter2.ViewModels;

namespace scenter2.Features
{
	/// <summary>
	/// Bluetooth feature.
	/// </summary>
	public sealed partial class BluetoothFeature : ProductFeatureBase, IProductFeatureLifecycle
	{
		/// <summary>
		/// The source generator turns each annotated field into a public property, such as
		/// BluetoothMode, that raises change notifications.
		/// </summary>
		[ObservableProperty]
		private int bluetoothMode;

		[ObservableProperty]
		private string localName;

		[ObservableProperty]
		private bool isLegacyAdvertisingEnabled;

		[ObservableProperty]
		private string legacyAdvertisingData;

		[ObservableProperty]
		private string scanResponseData;

		[ObservableProperty]
		private bool isSpsEnabled;

		/// <summary>
		/// RefreshAsync does not read this value; only SetBackgroundDiscoveryAsync changes it.
		/// </summary>
		[ObservableProperty]
		private bool isBackgroundDiscoveryEnabled;

		[ObservableProperty]
		private int scanInterval;

		[ObservableProperty]
		private int scanWindow;

		public BluetoothFeature(ProductViewModel product)
			: base(product)
		{
		}

		/// <summary>
		/// This method from the interface is called when the product is connected to the VM.
		/// </summary>
		public Task OnConnectedAsync()
		{
			return RefreshAsync();
		}

		public Task OnDisconnectedAsync()
		{
			return Task.CompletedTask;
		}

		public async Task RefreshAsync()
		{
			var bt = Product.Controller.BluetoothConnectionManager;
			// The reads run one after another; if one throws, the properties after it keep their
			// previous values.
			BluetoothMode = await bt.GetBluetoothGetModeAsync();
			LocalName = await bt.GetBluetoothGetLocalNameAsync();
			IsLegacyAdvertisingEnabled = await bt.GetLegacyAdvertisingEnabledAsync();
			LegacyAdvertisingData = await bt.GetLegacyAdvertisingDataAsync();
			ScanResponseData = await bt.GetScanResponseDataAsync();
			IsSpsEnabled = await bt.GetSpsEnabledAsync();
		}

		public async Task SetModeAsync(int mode)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothModeAsync(mode);
			// Set only after the await completes, so a thrown exception leaves the old value in
			// place.
			BluetoothMode = mode;
		}

		public async Task SetLocalNameAsync(string name)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothLocalNameAsync(name);
			LocalName = name;
		}

		public async Task SetLegacyAdvertisingAsync(bool enabled)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothLegacyAdvertisingModeAsync(enabled);
			IsLegacyAdvertisingEnabled = enabled;
		}

		public async Task SetLegacyAdvertisingPayloadAsync(string adv)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothLegacyAdvertisingDataAsync(adv);
			LegacyAdvertisingData = adv;
		}

		public async Task SetScanResponseDataAsync(string scanRsp)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothScanResponseDataAsync(scanRsp);
			ScanResponseData = scanRsp;
		}

		public async Task SetSpsEnabledAsync(bool enabled)
		{
			await Product.Controller.BluetoothConnectionManager.SetBluetoothSpsModeAsync(enabled);
			IsSpsEnabled = enabled;
		}

		public async Task SetBackgroundDiscoveryAsync(bool enabled)
		{
			// The property changes only when the command returns true; on false it keeps its
			// earlier value.
			if (await new BluetoothSetBackgroundDiscoveryModeCommand(enabled).ExecuteAsync(Product.Controller))
				IsBackgroundDiscoveryEnabled = enabled;
		}

		public async Task SetScanParamsAsync(int interval, int window)
		{
		}
	}
}
