using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using ModuleSimulator;
using scenter2.Coms;
using scenter2.Helpers;
using scenter2.ViewModels;

namespace scenter2.Tests;

/// <summary>The module's debug log on a second port, read by RawSerialSession and parsed as the widget does.</summary>
public class DebugLogTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    private RawSerialSession NewSession() => new(_f.Services.GetRequiredService<ISerialPortRegistry>());

    // The widget's own ParseRxLine. Its constructor builds a WinRT brush, so it runs on an object built without one.
    private static LogLine Parse(string raw) => (LogLine)typeof(DebugLogWidgetViewModel)
        .GetMethod("ParseRxLine", BindingFlags.NonPublic | BindingFlags.Instance)!
        .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(DebugLogWidgetViewModel)), [raw])!;

    [Fact]
    public async Task Structured_and_unstructured_lines_from_the_log_port_are_parsed()
    {
        var (app, mod) = _f.AddPtyPair();
        await using var session = NewSession();
        // No BOM, and invalid bytes become replacement characters instead of throwing in the read
        // handler.
        var framer = new TextLineFramer(new UTF8Encoding(false, false));
        var lines = new BlockingCollection<LogLine>();
        session.DataReceived += data =>                                      // as the widget's OnData
            framer.Feed(data, l => { if (!string.IsNullOrWhiteSpace(l)) lines.Add(Parse(l)); });
        await session.OpenAsync(app, 115200);

        using var writer = new DebugLogWriter(mod);
        writer.Attach(_f.Module);                                            // boot line, then the module's activity
        var controller = await _f.ConnectAsync();
        await controller.SendCommandAsync("AT+NOPE");

        var seen = new List<LogLine>();
        // Reads up to the module's reply to AT+NOPE; each line must come within 5 s.
        while (seen.LastOrDefault()?.Text != "-> ERROR:1")
        {
            Assert.True(lines.TryTake(out var line, 5000), "log line missing after: " + string.Join(" | ", seen));
            seen.Add(line);
        }

        // The writer is attached before connecting, so the boot line comes first.
        var boot = seen[0];
        // The boot line has no structure: no category, no device timestamp and Unknown severity.
        Assert.Equal(($"u-calnetra boot, software {_f.Module.SoftwareVersion}", null, null, LogSeverity.Unknown),
            (boot.Text, boot.Category, boot.DeviceTimestamp, boot.Severity));
        var command = seen.Single(l => l.Text == "<- AT+USYEE=1");
        Assert.Equal(("AT", LogSeverity.Debug), (command.Category, command.Severity));
        Assert.Matches(@"^\d\d:\d\d:\d\d\.\d{3}$", command.DeviceTimestamp);
        Assert.Equal(LogSeverity.Error, seen[^1].Severity);
    }

    [Fact]
    public async Task Port_leased_by_the_product_is_refused()
    {
        await _f.ConnectAsync();
        await using var session = NewSession();

        // The fixture's controller already leases the app port.
        await Assert.ThrowsAsync<IOException>(() => session.OpenAsync(_f.AppPort, 115200));
        Assert.False(session.IsOpen);
    }
}
