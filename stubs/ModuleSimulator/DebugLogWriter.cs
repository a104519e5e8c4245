// Module stand-in: the module's debug-log UART, a second serial port apart from the AT port. After one
// unstructured boot line it writes what the module does (each command received, each line sent, UART restarts)
// as lines of the form [HH:mm:ss.fff][I|D|W|E][CATEGORY] text, which the app's Debug Log widget reads.
using System.IO.Ports;
using System.Text;

namespace ModuleSimulator;

public sealed class DebugLogWriter : IDisposable
{
    private readonly SerialPort _port;
    private readonly object _gate = new();

    public DebugLogWriter(string portName, int baudRate = 115200)
    {
        _port = new SerialPort(portName, baudRate) { Encoding = new UTF8Encoding(false), WriteTimeout = 1000 };
        _port.Open();
    }

    /// <summary>Prints the boot line, then logs everything the module logs (its Log is kept).</summary>
    public void Attach(SimulatedModule module)
    {
        WriteLine($"u-calnetra boot, software {module.SoftwareVersion}");
        var log = module.Log;
        module.Log = text => { log?.Invoke(text); Write(text); };
    }

    private void Write(string text)
    {
        bool at = text.StartsWith("<- ") || text.StartsWith("-> ");
        char level = text.Contains("ERROR") ? 'E' : at ? 'D' : 'I';
        WriteLine($"[{DateTime.Now:HH:mm:ss.fff}][{level}][{(at ? "AT" : "SYS")}] {text}");
    }

    private void WriteLine(string line)
    {
        lock (_gate)
        {
            try { _port.Write(line + "\r\n"); }
            catch (Exception e) when (e is IOException or InvalidOperationException or TimeoutException) { /* port gone */ }
        }
    }

    public void Dispose() => _port.Close();
}
