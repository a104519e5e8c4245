/*
 * Scans for Bluetooth devices through the product controller and fills Results with what it finds.
 * The work runs inside RunOperationAsync, which supplies the cancellation token and the status
 * text. Results is cleared only after the scan returns, so the previous list stays visible while a
 * scan is running.
 */
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels {

    /// <summary>
    /// A feature (page) that scans the Bluetooth devices
    /// </summary>
    public sealed class BluetoothScanFeature : ProductFeatureBase
    {
        public ObservableCollection<BluetoothDevice>  Results { get; } = new ObservableCollection<BluetoothDevice>();

        public BluetoothScanFeature(ProductViewModel product)
            : base(product)
        {
        }

        public Task ScanAsync()
        {
            return RunOperationAsync(async (ct) =>
            {
                var results = await Product.Controller.BluetoothConnectionManager.ScanForDevicesAsync(ct);

                Results.Clear();

                // The filter setting is read once per scan. When it is enabled, devices whose name
                // is null, empty or whitespace are skipped.
                bool filterEmpty = AppSettingsViewModel.Instance.FilterEmptyNamesOnScanEnabled;

                foreach (var device in results)
                {
                    if (!filterEmpty || !string.IsNullOrWhiteSpace(device.Name))
                    {
                        Results.Add(device);
                    }
                }

                ClearStatus();

            }, "Scanning for Bluetooth devices…", clearStatusOnFinish: true);
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }

}
