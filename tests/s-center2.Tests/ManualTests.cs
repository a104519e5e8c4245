using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using ModuleSimulator;
using scenter2.Features;

namespace scenter2.Tests;

/// <summary>The shipped AT manual and error catalog, loaded from the output's Assets folder.</summary>
public class ManualTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Shipped_manual_loads_and_gives_the_terminal_a_brief_for_each_line()
    {
        // GetFeature builds it with the product, which the feature only keeps (a ProductViewModel needs WinRT)
        var manual = new AtManualFeature(null!, new DispatcherService());
        Assert.True(await manual.EnsureLoadedAsync());   // <AppBase>/Assets/compiled_product.yaml

        // The terminal looks up a sent line whole and a received line by its prefix before ':'
        Assert.Equal("Set the local name", manual.GetBriefFromCommand("AT+UBTLN=\"my device\""));
        Assert.Equal("Local name", manual.GetBriefFromCommand("+UBTLN:\"my device\"".Split(':')[0]));
        Assert.Equal("Set echo on or off", manual.GetBriefFromCommand("ATE0"));
        // An unknown command gives an empty string, not null.
        Assert.Equal(string.Empty, manual.GetBriefFromCommand("AT+NOPE"));

        var commands = manual.Filter(null!).ToList();
        Assert.Contains(commands, c => c.Name == "AT+USYEE");
        foreach (var (form, syntax) in commands.SelectMany(c => c.Full.Syntax!))
        {
            Assert.NotEmpty(syntax.Desc);
            // Every <placeholder> becomes "1", so "AT+X=<a>,<b>" is sent as "AT+X=1,1". Each
            // syntax form must map back to its own description.
            Assert.Equal(syntax.Desc, manual.GetBriefFromCommand(Regex.Replace(form, "<[^>]+>", "1")));
        }
    }

    [Fact]
    public async Task Shipped_error_catalog_describes_the_modules_error_codes()
    {
        // Built from the fixture's provider, so it fills the same singleton catalog that
        // IErrorCodeService reads below.
        var boot = ActivatorUtilities.CreateInstance<ErrorCatalogBootstrapper>(_f.Services);
        await boot.InitializeAsync();   // <AppBase>/Assets/error_codes.yaml, as App.OnLaunched
        var errors = _f.Services.GetRequiredService<IErrorCodeService>();
        var controller = await _f.ConnectAsync();

        var reply = await controller.SendCommandAsync("AT+NOPE");
        // A single "ERROR:1" line, because ConnectAsync turned extended errors on.
        Assert.Equal(["ERROR:1"], reply);
        // as CommunicationLogFeature.ParseLine reads it
        Assert.True(errors.TryDescribe("AT", int.Parse(reply[0].Split(':')[1]), out var label, out var text));
        Assert.Equal("AT · 1 (UNKNOWN_COMMAND)", label);
        Assert.Contains("2025-12-10", text);   // generatedOn bound

        // Every AtError member needs a catalog entry, so a new member without one fails here.
        foreach (var code in Enum.GetValues<AtError>())
            Assert.True(errors.TryDescribe("AT", (int)code, out _, out _), code.ToString());
    }
}
