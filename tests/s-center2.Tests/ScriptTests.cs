/*
 * Tests ScriptFeatureViewModel running scripts over a connected controller's serial line.
 * NewScriptAsync connects through the fixture and records every line the controller sends,
 * trimmed. It then builds ScriptFeature from the controller's Scm and a provider holding only
 * IScriptTime, and loads the script text. The tests run the script and check the status of each
 * line and which commands reached the module.
 */
using Microsoft.Extensions.DependencyInjection;
using scenter2.Script;
using scenter2.ViewModels;

namespace scenter2.Tests;

/// <summary>Scripts run on the product's serial line, joined as WidgetVmFactory joins them.</summary>
public class ScriptTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    private async Task<(ScriptFeatureViewModel Vm, List<string> Sent)> NewScriptAsync(string text)
    {
        var controller = await _f.ConnectAsync();
        var sent = new List<string>();
        // Lines are trimmed, so the asserts compare bare commands without line endings; the list
        // is locked because the handler and the test both use it.
        controller.MessageSent += l => { lock (sent) sent.Add(l.Trim()); };
        // ActivatorUtilities takes the Scm argument directly and resolves only IScriptTime from
        // this small provider.
        var sp = new ServiceCollection().AddSingleton<IScriptTime, ScriptTime>().BuildServiceProvider();   // as App registers it
        var vm = new ScriptFeatureViewModel(ActivatorUtilities.CreateInstance<ScriptFeature>(sp, controller.Scm));
        vm.LoadScript(text);
        return (vm, sent);
    }

    [Fact]
    public async Task Script_sets_waits_sends_and_follows_its_branches()
    {
        // Line indexes count from "# a script" as 0, which makes AT+GSN index 7 and the final AT
        // index 9. mode is quick, so the first IF falls through and "GOTO Done" reaches ":done":
        // AT is sent and AT+GSN is not, so labels are expected to match regardless of case.
        var (vm, sent) = await NewScriptAsync("""
            # a script
            SET mode = quick
            WAIT 100
            IF mode == slow GOTO slow
            AT+GMR
            IF mode == quick GOTO Done
            :slow
            AT+GSN
            :done
            AT
            """);

        var run = System.Diagnostics.Stopwatch.StartNew();
        await vm.RunAsync();

        // WAIT 100 counts in milliseconds, so the run takes at least 100 ms.
        Assert.True(run.ElapsedMilliseconds >= 100);
        Assert.Equal(["AT+GMR", "AT"], sent);
        Assert.Equal(ScriptLineStatus.Pending, vm.Lines[7].Status);   // AT+GSN, jumped over
        // Indexes 1 to 5 are SET, WAIT, both IFs and AT+GMR, and 9 is AT. The IF whose condition
        // is false also ends as Succeeded.
        Assert.All([1, 2, 3, 4, 5, 9], i => Assert.Equal(ScriptLineStatus.Succeeded, vm.Lines[i].Status));
        Assert.False(vm.IsRunning);
    }

    [Fact]
    public async Task Malformed_line_is_marked_skipped_and_the_run_goes_on()
    {
        // "WAIT soon" has no number and "IF mode = 1" uses a single '='. Both lines are skipped,
        // and the run still reaches AT+GMR.
        var (vm, sent) = await NewScriptAsync("WAIT soon\nIF mode = 1 GOTO end\nAT+GMR");

        await vm.RunAsync();

        Assert.Equal([ScriptLineStatus.Skipped, ScriptLineStatus.Skipped, ScriptLineStatus.Succeeded],
            vm.Lines.Select(l => l.Status));
        Assert.Equal(["AT+GMR"], sent);
    }

    [Fact]
    public async Task Stop_ends_a_running_script()
    {
        // The 10 s WAIT is far longer than the 100 ms delay plus the 2 s limit, so only Stop can
        // end the run in time.
        var (vm, sent) = await NewScriptAsync("WAIT 10000\nAT+GMR");

        var run = vm.RunAsync();          // what the Run button's command awaits
        await Task.Delay(100);
        vm.StopCommand.Execute(null);
        await run.WaitAsync(TimeSpan.FromSeconds(2));   // ends, without an exception for the UI thread

        Assert.False(vm.IsRunning);
        // The interrupted WAIT is marked Skipped, and AT+GMR after it is never sent.
        Assert.Equal(ScriptLineStatus.Skipped, vm.Lines[0].Status);
        Assert.Empty(sent);
    }
}
