// Stand-in for the u-calnetra module (NORA-W36 / NORA-B26): answers AT commands on a serial port.
// Usage: dotnet run --project stubs/ModuleSimulator -- <port>   (on Linux, one end of a socat pty pair)
using ModuleSimulator;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: ModuleSimulator <serial port>");
    return 2;
}

using var module = new SimulatedModule(args[0]);
module.Log = Console.WriteLine;
module.Start();
Console.WriteLine($"Module stand-in listening on {args[0]}; Ctrl+C to stop.");

var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
return 0;
