/*
 * Tests flashing a local firmware file through FlashingManager on the simulated module, and how
 * FirmwareFileProcessor treats a .bin, a zip and other files. Each flash test gets its controller
 * and flasher from ConnectAsync, which starts waiting for +STARTUP before the flash begins, so the
 * reboot the flash ends with is caught. VersionAfterRebootAsync then awaits that wait and reads
 * the version the module reports. The module's LineNoise hook chooses, by block number, which
 * blocks arrive garbled, and RejectedBlocks counts the blocks it refused. Images are random bytes
 * with a version marker, written to a per-test temp directory that Dispose deletes.
 */
using System.IO.Compression;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Commands;
using scenter2.Controllers;
using scenter2.Enums;
using scenter2.Helpers;

namespace scenter2.Tests;

/// <summary>Flashing a local file, and the XMODEM rules the flash rests on, against the module stand-in.</summary>
public class FirmwareFlashTests : IDisposable
{
    private readonly ModuleFixture _f = new();
    /// <summary>
    /// Each test instance gets its own directory; Dispose deletes it with everything inside.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("s-center2-flash-").FullName;

    public void Dispose()
    {
        _f.Dispose();
        Directory.Delete(_dir, recursive: true);
    }

    // An image of random bytes that names its version (see stubs/ModuleSimulator/FirmwareCommands.cs).
    private string Image(string version, int size)
    {
        var bytes = new byte[size];
        // Seeding with the size makes the bytes repeatable, so two images of 3000 bytes differ
        // only in their version marker.
        new Random(size).NextBytes(bytes);
        // The NUL-terminated marker overwrites bytes from offset 100 on. For example,
        // "SW-VERSION=1.0.0\0" is 17 bytes and ends at 117, inside the 200-byte image of the
        // processor test; a shorter array makes CopyTo throw.
        Encoding.ASCII.GetBytes($"SW-VERSION={version}\0").CopyTo(bytes, 100);
        // The name carries the version, so a second image with the same version in one test
        // overwrites the first.
        var path = Path.Combine(_dir, $"image-{version}.bin");
        File.WriteAllBytes(path, bytes);
        return path;
    }

    // After +STARTUP the host sends ATE0 again and reads AT+GMR, as ProductViewModel.LoadDeviceInfoAsync does.
    internal static async Task<string> VersionAfterRebootAsync(ProductController controller, Task startup)
    {
        await startup;
        await Task.Yield();   // leave the serial read thread, on which WaitForEventAsync can complete
        Assert.True(await new SetEchoCommand(false).ExecuteAsync(controller));
        return await new GetSoftwareVersionCommand().ExecuteAsync(controller);
    }

    /// <summary>
    /// The flasher takes this controller directly and its other dependencies from the fixture's
    /// provider. The +STARTUP wait is started here with a 30 s limit and is returned unawaited.
    /// </summary>
    private async Task<(ProductController, FlashingManager, Task<string> Startup)> ConnectAsync()
    {
        var controller = await _f.ConnectAsync();
        var flasher = ActivatorUtilities.CreateInstance<FlashingManager>(_f.Services, controller);
        return (controller, flasher, controller.WaitForEventAsync("+STARTUP", TimeSpan.FromSeconds(30)));
    }

    [Fact]
    public async Task Local_zip_is_flashed_at_the_chosen_baud_and_a_garbled_block_is_sent_again()
    {
        var zip = Path.Combine(_dir, "firmware.zip");
        using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            archive.CreateEntryFromFile(Image("3.5.0-7", 4200), "NORA-W36X-SW-3.5.0.bin");   // 4 x 1024 + 128
        var (controller, flasher, startup) = await ConnectAsync();
        int garbled = 0;
        // The post-increment compares 0 before garbled becomes 1, so only the first send of block
        // 2 is garbled and its resend passes; that is why one rejected block is expected.
        _f.Module.LineNoise = block => block == 2 && garbled++ == 0;

        // as SoftwareDownloadViewModel.DownloadSoftwareAsync does it
        var result = await new FirmwareFileProcessor().ProcessAsync(zip, Path.Combine(_dir, "work"));
        // The target baud differs from the current one, and the module is expected back at 115200
        // after the reboot.
        await flasher.FlashAsync(result.BinaryPath, controller.BaudRate, 921600);

        Assert.Equal(FlashingState.Completed, flasher.FlashingState);
        Assert.Equal(1, _f.Module.RejectedBlocks);
        Assert.Equal("3.5.0-7", await VersionAfterRebootAsync(controller, startup));
        Assert.Equal(115200, _f.Module.ActiveBaudRate);
    }

    [Fact]
    public async Task Cancelled_flash_leaves_the_old_version_and_the_port_usable()
    {
        var (controller, flasher, startup) = await ConnectAsync();
        var version = _f.Module.SoftwareVersion;
        // Running continuations asynchronously keeps the test's Cancel call from running inline
        // inside the StateChanged handler.
        var flashing = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        flasher.StateChanged += s => { if (s == FlashingState.Flashing) flashing.TrySetResult(); };

        // Not awaited yet: the flash runs while the test waits for the Flashing state. Start and
        // target baud are equal, so no baud change is involved.
        var flash = flasher.FlashAsync(Image("9.0.0", 3000), controller.BaudRate, controller.BaudRate);
        await flashing.Task;
        flasher.Cancel();
        // The cancelled flash is expected to complete without throwing; only Completed is ruled
        // out as its end state.
        await flash;

        Assert.NotEqual(FlashingState.Completed, flasher.FlashingState);
        // The module still reports +STARTUP and keeps the version it had before the flash.
        Assert.Equal(version, await VersionAfterRebootAsync(controller, startup));
    }

    [Fact]
    public async Task Block_that_never_gets_through_fails_the_flash()
    {
        var (controller, flasher, startup) = await ConnectAsync();
        var version = _f.Module.SoftwareVersion;
        // Block 1 is garbled on every send, so it never gets through and the sender gives up after
        // its tries.
        _f.Module.LineNoise = block => block == 1;

        await flasher.FlashAsync(Image("9.0.0", 3000), controller.BaudRate, controller.BaudRate);

        Assert.Equal(FlashingState.Failed, flasher.FlashingState);
        Assert.Equal(10, _f.Module.RejectedBlocks);                                // the sender's retries
        Assert.Equal(version, await VersionAfterRebootAsync(controller, startup));
    }

    [Fact]
    public async Task Processor_passes_a_bin_and_refuses_other_files()
    {
        var processor = new FirmwareFileProcessor();
        // A 200-byte .bin is passed on as it is: the result points at the input path and is not
        // marked as a zip.
        var bin = Image("1.0.0", 200);
        var result = await processor.ProcessAsync(bin, Path.Combine(_dir, "work"));
        Assert.Equal(bin, result.BinaryPath);
        Assert.False(result.WasZipFile);

        var noBin = Path.Combine(_dir, "yaml-only.zip");
        using (var archive = ZipFile.Open(noBin, ZipArchiveMode.Create))
            archive.CreateEntry("error_codes.yaml");
        await Assert.ThrowsAsync<InvalidOperationException>(() => processor.ProcessAsync(noBin, Path.Combine(_dir, "work")));
        var hex = Path.ChangeExtension(bin, ".hex");
        File.Copy(bin, hex);
        // The .hex copy has the same bytes as the .bin, so it is refused by its extension alone.
        await Assert.ThrowsAsync<NotSupportedException>(() => processor.ProcessAsync(hex, _dir));
    }
}
