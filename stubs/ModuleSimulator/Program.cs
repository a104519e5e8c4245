// Stand-in for the u-calnetra module (NORA-W36 / NORA-B26): answers AT commands on a serial port.
// Usage: dotnet run --project stubs/ModuleSimulator -- <port> [<debug-log port>]   (on Linux, ends of socat pty pairs)
using ModuleSimulator;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: ModuleSimulator <serial port> [<debug-log port>]");
    return 2;
}

using var module = new SimulatedModule(args[0]);
module.Log = Console.WriteLine;
using var debugLog = args.Length > 1 ? new DebugLogWriter(args[1]) : null;
debugLog?.Attach(module);
module.Start();
Console.WriteLine($"Module stand-in listening on {args[0]}; Ctrl+C to stop.");

var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
return 0;
