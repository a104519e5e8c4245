using GitHubStandIn;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Controllers;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Models.Github;

namespace scenter2.Tests;

/// <summary>Check the releases on the GitHub stand-in, download and unzip the asset, flash it over XMODEM.</summary>
public class FirmwareUpdateTests : IAsyncLifetime
{
    private readonly ModuleFixture _f = new();
    private readonly GitHubReleasesServer _github = new();
    /// <summary>
    /// Assigned in InitializeAsync, once the server has started, from its BaseUrl.
    /// </summary>
    private ReleaseBasedFirmwareChecker _checker = null!;

    public async Task InitializeAsync()
    {
        await _github.StartAsync();
        // as App.ConfigureServices builds it, with the API setting pointed at the stand-in
        _checker = new ReleaseBasedFirmwareChecker(new GitHubReleasesClient(new HttpClient(), _github.BaseUrl));
    }

    public async Task DisposeAsync()
    {
        await _github.DisposeAsync();
        _f.Dispose();
    }

    [Fact]
    public async Task Release_check_finds_the_newer_version_then_gets_304()
    {
        string? etag = null;
        FirmwareUpdateInfo? detected = null;
        // The delegates report an installed version of 3.1.0 and keep the ETag in the local etag.
        // It starts null, so the first check is sent without If-None-Match.
        var monitor = new FirmwareUpdateMonitor(_checker, new DispatcherService(), "u-calnetra", "u-connectXpress", "main",
            "NORA-W36", () => new Version(3, 1, 0), () => Task.FromResult(etag), e => { etag = e; return Task.CompletedTask; });
        monitor.UpdateDetected += info => detected = info;

        await monitor.ManualCheckAsync();

        Assert.Equal(FirmwareUpdateState.UpdateAvailable, monitor.Status.State);
        Assert.Equal(new Version(3, 4, 0), monitor.Status.AvailableVersion);     // not NORA-B26X's 3.5.0
        Assert.Equal("NORA-W36X-SW-3.4.0.zip", detected?.AssetName);
        // The first check has stored the server's ETag through the setter delegate.
        Assert.NotNull(etag);

        await monitor.ManualCheckAsync();                                          // sends If-None-Match
        // The 304 answer leaves the status found by the first check in place.
        Assert.Equal(1, _github.NotModifiedCount);
        Assert.Equal(new Version(3, 4, 0), monitor.Status.AvailableVersion);
    }

    [Fact]
    public async Task Release_is_downloaded_unzipped_and_flashed_into_the_module()
    {
        var controller = await _f.ConnectAsync();
        // The lookup for 3.4.0 is expected to find assets; the result is dereferenced without a
        // null check.
        var remote = await _checker.GetAssetsForVersionAsync("u-calnetra", "u-connectXpress", "main", "NORA-W36", new Version(3, 4, 0));
        // The download yields the binary, the error-code yaml and the folder holding them; the
        // finally block deletes that folder.
        var local = await new FirmwareAssetDownloader().DownloadAsync(remote!);
        try
        {
            Assert.Equal("NORA-W36X-SW-3.4.0.bin", Path.GetFileName(local.BinaryPath));
            Assert.NotNull(local.ErrorCodesYamlPath);

            // as ProductViewModel builds it and DownloadAndFlashAsync calls it
            var flasher = ActivatorUtilities.CreateInstance<FlashingManager>(_f.Services, controller);
            // Waiting for +STARTUP starts before the flash, this time with a 20 s limit.
            var startup = controller.WaitForEventAsync("+STARTUP", TimeSpan.FromSeconds(20));
            // Math.Max never lowers the baud: at 9600 the flash runs at 115200, and at 921600 it
            // stays at 921600.
            await flasher.FlashAsync(local.BinaryPath, controller.BaudRate, Math.Max(controller.BaudRate, 115200));

            Assert.Equal(FlashingState.Completed, flasher.FlashingState);
            // The version the module reports after the reboot carries the build suffix of the
            // flashed release image.
            Assert.Equal("3.4.0-100", await FirmwareFlashTests.VersionAfterRebootAsync(controller, startup));
        }
        finally
        {
            // The downloaded files are removed even when an assertion above fails.
            Directory.Delete(local.Folder, recursive: true);
        }
    }
}
