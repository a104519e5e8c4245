using System.Collections.Concurrent;
using System.Reflection;
using System.Text.RegularExpressions;
using scenter2.Commands;
using scenter2.Demo.Dice.Simulator;
using scenter2.Demo.Dice.ViewModels;

namespace scenter2.Tests;

/// <summary>Background discovery on the module stand-in, and the dice demo's advertisement parser.</summary>
public class DiceDemoTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    // DiceDemoViewModel's own parsing steps (its constructor needs a UI thread): regex, hex, Euler angles in degrees.
    private static (double Roll, double Pitch, double Yaw)? ParsePose(string line)
    {
        const BindingFlags priv = BindingFlags.NonPublic | BindingFlags.Static;
        var vm = typeof(DiceDemoViewModel);
        var m = ((Regex)vm.GetField("UebtbgdRx", priv)!.GetValue(null)!).Match(line);
        Assert.True(m.Success, line);
        // Reflection writes the three out values back into args[1..3], which is why the array is
        // kept.
        object?[] args = [vm.GetMethod("ParseHexToBytes", priv)!.Invoke(null, [m.Groups["hex"].Value]), 0.0, 0.0, 0.0];
        return (bool)vm.GetMethod("TryParseEulerFromAdvertisement", priv)!.Invoke(null, args)!
            ? ((double)args[1]!, (double)args[2]!, (double)args[3]!) : null;
    }

    private static string Take(BlockingCollection<string> lines, Func<string, bool> match)
    {
        // Lines that do not match are skipped; if no line at all comes within 5 s, the helper
        // throws.
        while (lines.TryTake(out var line, 5000))
            if (match(line)) return line;
        throw new TimeoutException("no matching line");
    }

    [Fact]
    public async Task Background_discovery_brings_the_die_pose_to_the_parser()
    {
        var controller = await _f.ConnectAsync();
        // Compared exactly below, so the pose must survive encoding and parsing without rounding,
        // including a yaw near 180.
        _f.Module.DiceOrientation = (-45.5, 12.25, 179.99);
        var heard = new BlockingCollection<string>();
        controller.Scm.MessageReceived += heard.Add;                       // as DiceDemoViewModel listens

        Assert.True(await new BluetoothSetBackgroundDiscoveryModeCommand(enable: true, enableUrcs: true).ExecuteAsync(controller));
        Assert.Equal((-45.5, 12.25, 179.99), ParsePose(Take(heard, l => l.Contains("\"Die-D1\""))));
        Assert.Null(ParsePose(Take(heard, l => l.Contains("\"Thermo-7\""))));   // no pose in its maker data

        Assert.True(await new BluetoothSetBackgroundDiscoveryModeCommand(enable: false).ExecuteAsync(controller));
    }

    [Fact]
    public async Task The_demo_simulator_speaks_what_the_parser_reads()
    {
        var lines = new BlockingCollection<string>();
        // At 20 Hz the three lines needed arrive well within Take's 5 s.
        await using var sim = new BleDiceAdSimulator(lines.Add) { RateHz = 20, CompanyId = 0x1234, Flags = 6 };
        sim.Start();

        var names = new HashSet<string>();
        for (int i = 0; i < 3; i++)
        {
            var line = Take(lines, _ => true);
            var (roll, pitch, yaw) = ParsePose(line)!.Value;
            Assert.True(Math.Abs(roll) <= 30 && Math.Abs(pitch) <= 22 && Math.Abs(yaw) <= 180, line);   // its amplitudes
            // The die's name is the text between the first pair of quotes.
            names.Add(line.Split('"')[1]);
        }
        // Three lines with three different names.
        Assert.Equal(3, names.Count);                                       // one name a die: the VM's cube mapping
    }
}
