/*
 * Runs a Wi-Fi scan through the base class's operation wrapper. It then replaces Results, skipping
 * blank SSIDs when the app setting asks for that.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using scenter2.ViewModels;
namespace scenter2.Features;
public sealed class WifiScanFeature : ProductFeatureBase {
    public ObservableCollection<Models.WifiConnection> Results { get; } = new()
;
    public WifiScanFeature(ProductViewModel product) : base(product) { }
    public Task ScanAsync() => RunOperationAsync(async ct => {
        var list = await Product.Controller.WifiStationManager.ScanForStationsAsync(ct);
        // Clearing happens only after the scan returns, so a scan that throws leaves the earlier
        // results in place.
        Results.Clear();
        // The setting is read once per scan, and null or whitespace SSIDs are skipped.
        var filterEmpty = AppSettingsViewModel.Instance.FilterEmptySSIDsOnScanEnabled; foreach (var c in list) { if (filterEmpty && string.IsNullOrWhiteSpace(c.Ssid)) continue; Results.Add(c); }
        ClearStatus();
    }, "Scanning for Wi-Fi access points…", true);
    public override void Dispose() => base.Dispose();
}
