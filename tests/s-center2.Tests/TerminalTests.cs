/*
 * Tests send AT commands through a controller from ModuleFixture. They check the reply lines, the
 * sent and received events, and that an error code taken from a reply is described by an error
 * catalog loaded from YAML.
 */
using Microsoft.Extensions.DependencyInjection;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Tests;

/// <summary>Terminal, user commands, error codes — against the module stand-in.</summary>
public class TerminalTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose()
    {
        // The trim setting lives on the static AppSettingsViewModel.Instance, so it is set back to
        // true here and the first test's change does not reach later tests.
        AppSettingsViewModel.Instance.TrimDoubleQuotesOnIncomingDataEnabled = true;
        _f.Dispose();
    }

    [Fact]
    public async Task Typed_and_user_commands_round_trip_and_show_in_the_log()
    {
        var controller = await _f.ConnectAsync();
        AppSettingsViewModel.Instance.TrimDoubleQuotesOnIncomingDataEnabled = false;   // the terminal keeps the quotes
        var log = new List<string>();
        // Sent lines get a "> " prefix and are trimmed, so "AT+GMR" plus its line ending is logged
        // as "> AT+GMR". Both handlers lock the list because they can run while the test reads it.
        controller.MessageSent += l => { lock (log) log.Add("> " + l.Trim()); };
        controller.MessageReceived += l => { lock (log) log.Add(l); };

        // Terminal: CommunicationLogFeature.SendAsync → ProductViewModel.Send → SendCommandAsync(text, 5000)
        Assert.Equal([$"\"{_f.Module.SoftwareVersion}\"", "OK"], await controller.SendCommandAsync("AT+GMR", 5000));
        // User command: UserDefinedCommandsFeature.RunAsync sends the stored text the same way
        var user = new UserDefinedCommand("bad", "AT+NOPE", "", true);
        Assert.Equal(["ERROR:1"], await controller.SendCommandAsync(user.Command, 5000));

        // Lines are raised from the read thread, so a reply may show just after the next command.
        string[] expected = ["> AT+GMR", $"\"{_f.Module.SoftwareVersion}\"", "OK", "> AT+NOPE", "ERROR:1"];
        // Waits up to 100 polls of 10 ms, about 1 s, for all five lines. The check below then
        // reports any line still missing.
        await Until(() => { lock (log) return expected.All(log.Contains); });
        lock (log) Assert.All(expected, e => Assert.Contains(e, log));
    }

    [Fact]
    public async Task Module_error_code_is_described_by_the_catalog()
    {
        var yaml = Path.GetTempFileName();
        File.WriteAllText(yaml, """
            title: Test catalog
            modules:
              UBX_AT_ERR_MODULE:
                errors:
                  - name: UBX_AT_ERR_UNKNOWN_COMMAND
                    value: 1
            """);
        await _f.Services.GetRequiredService<IErrorCatalogReloader>().LoadFromYamlFileAsync(yaml);
        File.Delete(yaml);
        var controller = await _f.ConnectAsync();

        var reply = await controller.SendCommandAsync("AT+NOPE");
        // The last reply line, e.g. "ERROR:1", is sliced after the six characters of "ERROR:",
        // leaving "1", which is parsed to code 1.
        int code = int.Parse(reply[^1]["ERROR:".Length..]);

        // With the prefix "AT" and code 1, the lookup must match value 1 under UBX_AT_ERR_MODULE
        // from the YAML above, and the label must carry its name.
        Assert.True(_f.Services.GetRequiredService<IErrorCodeService>().TryDescribe("AT", code, out var label, out _));
        Assert.Contains("UBX_AT_ERR_UNKNOWN_COMMAND", label);
    }

    private static async Task Until(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++) await Task.Delay(10);
    }
}
