// Stand-in for the u-calnetra module (NORA-W36 / NORA-B26); it is not the module's firmware.
// It opens a serial port and answers AT commands from its own state, by the line rules the app imposes
// : every line ends with CRLF, a command ends with OK or ERROR / ERROR:<n>, and URCs
// follow their command. Each command group lives in a partial file and adds its handlers to Commands.
using System.IO.Ports;
using System.Text;

namespace ModuleSimulator;

/// <summary>The error codes the stand-in sends after AT+USYEE=1.</summary>
public enum AtError
{
    UnknownCommand = 1,
    InvalidParameter = 2,
    NotAllowed = 3,
}

/// <summary>Ends a command with ERROR, or ERROR:&lt;code&gt; once extended errors are on.</summary>
public sealed class AtException(AtError error) : Exception(error.ToString())
{
    public AtError Error { get; } = error;
}

/// <summary>One parsed command line: AT&lt;Name&gt;[=args | ? | =?].</summary>
public sealed class AtCommand
{
    public required string Name { get; init; }   // "+GMR", "E", "&W", "" for a plain AT
    public required string Tail { get; init; }   // what follows the name
    public IReadOnlyList<string> Args { get; init; } = [];
    public bool IsRead => Tail == "?";
    public bool IsSet => Tail.StartsWith('=') && Tail != "=?";

    /// <summary>Runs after the final OK has been sent, e.g. a reboot or a baud change.</summary>
    public Action? Then { get; set; }

    public string Arg(int i) => i < Args.Count ? Args[i] : throw new AtException(AtError.InvalidParameter);
    public int Int(int i) => int.TryParse(Arg(i), out var v) ? v : throw new AtException(AtError.InvalidParameter);
}

public sealed partial class SimulatedModule : IDisposable
{
    private readonly SerialPort _port;
    private readonly object _writeGate = new();
    private readonly List<byte> _line = [];
    private readonly Dictionary<string, string> _defaults = [];
    private readonly List<Action> _onReboot = [];
    private Dictionary<string, string> _stored;
    private Thread? _reader;
    private volatile bool _running;

    /// <summary>Handlers by command name ("+GMR", "E", "&amp;W", ""); each command group adds its own.</summary>
    public Dictionary<string, Action<AtCommand>> Commands { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The current settings. AT&amp;W stores them; a reboot goes back to the stored ones.</summary>
    public Dictionary<string, string> Config { get; private set; }

    /// <summary>When set, received bytes go here instead of to the AT parser (transparent mode, XMODEM).</summary>
    public Action<byte[]>? RawReceiver { get; set; }

    public Action<string>? Log { get; set; }

    /// <summary>How long the UART is away while it restarts at another baud rate.</summary>
    public int UartRestartMs { get; set; } = 300;

    public int ActiveBaudRate => _port.BaudRate;

    public SimulatedModule(string portName)
    {
        _port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 200, WriteTimeout = 1000 };
        RegisterSystemCommands();
        RegisterTransparentMode();
        RegisterBluetoothCommands();
        RegisterWifiCommands();
        RegisterSocketCommands();
        RegisterMqttCommands();
        RegisterFirmwareCommands();
        RegisterBackgroundDiscovery();
        Config = new(_defaults);
        _stored = new(_defaults);
    }

    public void Start()
    {
        _port.BaudRate = int.Parse(Config["uart.baud"]);
        _port.Open();
        _running = true;
        _reader = new Thread(ReadLoop) { IsBackground = true, Name = "module stand-in" };
        _reader.Start();
    }

    public void Dispose()
    {
        _running = false;
        _reader?.Join(2000);
        try { _port.Close(); } catch (IOException) { }
    }

    // The command groups, each in its own partial file.
    partial void RegisterBluetoothCommands();
    partial void RegisterWifiCommands();
    partial void RegisterSocketCommands();
    partial void RegisterMqttCommands();
    partial void RegisterFirmwareCommands();
    partial void RegisterBackgroundDiscovery();

    /// <summary>Set by the Wi-Fi group while the station is connected; sockets and MQTT need it.</summary>
    public bool StationConnected { get; set; }

    /// <summary>A setting with its factory value; a command group calls this while it registers.</summary>
    private void Default(string key, string value) => _defaults[key] = value;

    /// <summary>Runtime state a command group clears when the module reboots.</summary>
    private void OnReboot(Action reset) => _onReboot.Add(reset);

    /// <summary>Sends one line (a response or a URC), terminated by CRLF.</summary>
    public void Send(string line)
    {
        Log?.Invoke("-> " + line);
        WriteRaw(Encoding.UTF8.GetBytes(line + "\r\n"));
    }

    public void WriteRaw(byte[] data)
    {
        lock (_writeGate)
        {
            try { _port.Write(data, 0, data.Length); }
            catch (Exception e) when (e is IOException or InvalidOperationException or TimeoutException) { /* UART away */ }
        }
    }

    /// <summary>Sends a URC a little later, after the reply to the current command.</summary>
    public void Later(int delayMs, Action action) => _ = Task.Delay(delayMs).ContinueWith(_ => action());

    private void ReadLoop()
    {
        var buffer = new byte[4096];
        bool afterCommand = false;                                  // the CR of a command line was the last byte
        while (_running)
        {
            int n;
            try { n = _port.Read(buffer, 0, buffer.Length); }
            catch (TimeoutException) { continue; }
            catch (Exception) when (_running) { Thread.Sleep(20); continue; }
            catch (Exception) { break; }

            for (int i = 0; i < n; i++)
            {
                if (afterCommand && buffer[i] == '\n') { afterCommand = false; continue; }   // its CRLF's LF
                afterCommand = false;
                if (RawReceiver is { } raw)
                {
                    raw(buffer[i..n]);
                    break;
                }
                byte b = buffer[i];
                if (b == '\r')
                {
                    HandleLine(Encoding.UTF8.GetString([.. _line]));
                    _line.Clear();
                    afterCommand = true;
                }
                else if (b == 0x01) BeginBinary();                 // binary data follows (BinaryTransfer.cs)
                else if (b != '\n')
                {
                    _line.Add(b);
                }
            }
        }
    }

    private void HandleLine(string text)
    {
        Log?.Invoke("<- " + text);
        if (Config["echo"] == "1") Send(text);
        if (text.Trim().Length == 0) return;

        try
        {
            var cmd = Parse(text.Trim());
            if (!Commands.TryGetValue(cmd.Name, out var handler))
                throw new AtException(AtError.UnknownCommand);
            handler(cmd);
            Send("OK");
            cmd.Then?.Invoke();
        }
        catch (AtException e)
        {
            Send(Config["errors.extended"] == "1" ? $"ERROR:{(int)e.Error}" : "ERROR");
        }
    }

    private static AtCommand Parse(string text)
    {
        if (!text.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
            throw new AtException(AtError.UnknownCommand);

        var rest = text[2..];
        int nameLength = rest.Length == 0 ? 0
            : rest[0] == '+' ? (rest.IndexOfAny(['=', '?']) is var end and >= 0 ? end : rest.Length)
            : rest[0] == '&' ? Math.Min(2, rest.Length)
            : 1;                                                    // basic commands such as E0
        var name = rest[..nameLength];
        var tail = rest[nameLength..];

        IReadOnlyList<string> args = tail.StartsWith('=') && tail != "=?" ? SplitArgs(tail[1..])
            : tail.Length > 0 && tail != "?" ? [tail]
            : [];
        return new AtCommand { Name = name, Tail = tail, Args = args };
    }

    /// <summary>Splits on commas outside quotes; quotes are removed and \" or \\ unescaped.</summary>
    private static List<string> SplitArgs(string s)
    {
        var args = new List<string>();
        var current = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (quoted && c == '\\' && i + 1 < s.Length) current.Append(s[++i]);
            else if (c == '"') quoted = !quoted;
            else if (c == ',' && !quoted) { args.Add(current.ToString()); current.Clear(); }
            else current.Append(c);
        }
        args.Add(current.ToString());
        return args;
    }

    /// <summary>Restarts the UART at another baud rate; what arrives meanwhile is lost.</summary>
    private void RestartUart(int baud)
    {
        lock (_writeGate)
        {
            try { _port.Close(); } catch (IOException) { }
            Thread.Sleep(UartRestartMs);
            _port.BaudRate = baud;
            _port.Open();
            _port.DiscardInBuffer();
        }
        _line.Clear();
        Log?.Invoke($"UART now at {baud} baud");
    }

    /// <summary>Power cycle: back to the stored settings, runtime state cleared, then +STARTUP.</summary>
    private void Reboot()
    {
        Config = new(_stored);
        foreach (var reset in _onReboot) reset();
        RawReceiver = null;
        int baud = int.Parse(Config["uart.baud"]);
        if (baud != _port.BaudRate) RestartUart(baud);
        Later(100, () => Send("+STARTUP"));
    }
}
