/*
 * Shows a live serial debug log. Bytes from a raw serial session are decoded and split into lines
 * by a text framer. Each nonblank line is parsed as "[time][level][category] message" when it
 * matches and is then added to Lines through the dispatcher. Session info and error events, and
 * each sent command, also become log lines. Open, close and send are enabled from IsOpen and
 * SelectedPort, and each change to these re-queries the commands. The log keeps at most MaxLines
 * entries by dropping the oldest.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.IO.Ports;
using System.IO;

namespace scenter2.ViewModels;

public sealed partial class DebugLogWidgetViewModel : WidgetBaseViewModel, IDisposable
{
    public override WidgetKind Kind => WidgetKind.DebugLog;
    public override string WidgetLabel => "Debug Log";

    public override SolidColorBrush ProductColor { get; } = new SolidColorBrush(Colors.Chocolate);


    private readonly IRawSerialSession _session;
    private readonly IDispatcherService _dispatcher;
    private readonly ISerialPortRegistry _registry;
    private readonly INotificationService _notifier;

    /// <summary>
    /// This comes from the shared registry and differs from Ports, which RefreshPorts fills
    /// straight from the operating system.
    /// </summary>
    public ReadOnlyObservableCollection<SerialPortInfo> AvailablePorts => _registry.Ports;

    // --- Start: Character Framer (IDE pattern) ---
    private readonly TextLineFramer _framer = new(new UTF8Encoding(false, false));
    // --- End: Character Framer ---

    public ObservableCollection<int> BaudRates { get; } = new ObservableCollection<int>
    {
        115200, 128000, 230400, 250000, 460800, 500000, 576000, 921600,
        1000000, 1152000, 1500000, 2000000, 3000000, 3500000, 4000000
    };

    [ObservableProperty] private double fontSize = 12;
    [ObservableProperty] private string selectedPort;
    [ObservableProperty] private int baudRate = 115200;
    [ObservableProperty] private bool isOpen;
    [ObservableProperty] private bool showTimestamps = true;

    public ObservableCollection<string> Ports { get; } = new();
    public ObservableCollection<LogLine> Lines { get; } = new();

    public IAsyncRelayCommand OpenAsyncCommand { get; }
    public IAsyncRelayCommand CloseAsyncCommand { get; }
    public IAsyncRelayCommand<string> SendAsyncCommand { get; }

    public IRelayCommand ClearLogsCommand { get; }

    public IRelayCommand IncreaseFontCommand { get; }
    public IRelayCommand DecreaseFontCommand { get; }
    public IRelayCommand ResetFontCommand { get; }


    private const int MaxLines = 5000;
    /// <summary>
    /// Font commands clamp to this range: at 36, Increase computes Math.Min(36, 37) and stays at
    /// 36.
    /// </summary>
    private const double MinFont = 8, MaxFont = 36;

    // [TIME][LEVEL][CATEGORY] message
    private static readonly Regex LogPattern = new Regex(
        @"^\[(?<devts>\d{2}:\d{2}:\d{2}\.\d{3})\]\[(?<lvl>[IiDdWwEe])\]\[(?<cat>[^\]]+)\]\s*(?<msg>.*)$",
        RegexOptions.Compiled);

    /// <summary>
    /// The session and dispatcher come from the widget context, and the commands are built by hand
    /// so their CanExecute delegates can read IsOpen and SelectedPort.
    /// </summary>
    public DebugLogWidgetViewModel(IWidgetContext ctx, ISerialPortRegistry registry, INotificationService notifier)
    {
        Title = "Debug Log";
        Width = 720;
        Height = 420;
        IsOpen = false;

        _notifier = notifier;
        _registry = registry;
        _session = ctx.GetService<IRawSerialSession>();
        _dispatcher = ctx.GetService<IDispatcherService>();

        OpenAsyncCommand = new AsyncRelayCommand(OpenAsync, CanOpen);
        CloseAsyncCommand = new AsyncRelayCommand(CloseAsync, CanClose);
        // Send is enabled only while the port is open; RaiseCanExec re-queries it after each open
        // or close.
        SendAsyncCommand = new AsyncRelayCommand<string>(SendAsync, _ => IsOpen);



        ClearLogsCommand = new RelayCommand(() =>
        {
            // Clearing goes through the dispatcher like every other change to Lines.
            _dispatcher.Enqueue(() => Lines.Clear());
        });

        IncreaseFontCommand = new RelayCommand(() => FontSize = Math.Min(MaxFont, FontSize + 1));
        DecreaseFontCommand = new RelayCommand(() => FontSize = Math.Max(MinFont, FontSize - 1));
        ResetFontCommand = new RelayCommand(() => FontSize = 12);

        _registry.PortsChanged += (_, __) => OnPropertyChanged(nameof(AvailablePorts));

        // These handlers only enqueue changes to Lines, so they never touch the collection from
        // the event's own thread.
        _session.DataReceived += OnData;
        _session.Info += s => AppendInfo(s);
        _session.Error += ex => AppendError(ex);

        RefreshPorts();
        LoadSettings();
    }

    // --- UI text handling -----------------------------------------------------
    // Map device chars → LogSeverity enum
    private static LogSeverity MapLevel(char c) => char.ToUpperInvariant(c) switch
    {
        'D' => LogSeverity.Debug,
        'I' => LogSeverity.Info,
        'W' => LogSeverity.Warning,
        'E' => LogSeverity.Error,
        _ => LogSeverity.Unknown
    };

    /// <summary>
    /// For "[13:51:59.564][w][BLE] connected", DeviceTimestamp is "13:51:59.564", Severity is
    /// Warning, Category is "BLE" and the text is "connected". A line that does not match keeps its
    /// raw text and gets no device fields.
    /// </summary>
    private LogLine ParseRxLine(string raw)
    {
        // This is the host time at parse, taken only when ShowTimestamps is on.
        var ts = ShowTimestamps ? DateTimeOffset.Now : (DateTimeOffset?)null;

        var m = LogPattern.Match(raw);
        if (!m.Success)
        {
            // Unstructured: show raw, no dev_ts, keep simple
            return new LogLine("RX", raw, ts, Kind: "rx");
        }

        // The pattern admits exactly one of IiDdWwEe here, so index 0 always exists and MapLevel
        // never returns Unknown for a matched line.
        var lvl = m.Groups["lvl"].Value[0];
        var cat = m.Groups["cat"].Value;              // category (caller)
        var msg = m.Groups["msg"].Value;

        return new LogLine("RX", msg, ts, Kind: "rx")
        {
            DeviceTimestamp = m.Groups["devts"].Value, // e.g., "13:51:59.564"
            Category = cat,                             // e.g., "BLE       "
            Severity = MapLevel(lvl)                    // Debug/Info/Warning/Error
        };
    }
    // ------------------------------------------------------------

    private bool CanOpen() => !IsOpen && !string.IsNullOrWhiteSpace(SelectedPort);
    private bool CanClose() => IsOpen;

    private async Task OpenAsync()
    {
        try
        {
            // IsOpen becomes true only after the session opens. On IOException it stays false and
            // a notice is published; other exception types reach the caller.
            await _session.OpenAsync(SelectedPort!, BaudRate);
            IsOpen = true;
            RaiseCanExec();
        }
        catch (IOException)
        {
            _notifier.Publish(new Notice("serial/communication","Unable to open COM port",NoticeSeverity.Error)); 
        }
        

    }

    private async Task CloseAsync()
    {
        // The framer is flushed after the session closes. Its leftover text is added as Info
        // lines, without parsing and without the MaxLines trim.
        await _session.CloseAsync();

        // --- Start: Flush at session end so tail is not lost ---
        _framer.Flush(line =>
            _dispatcher.Enqueue(() => Lines.Add(LogLine.Info(line, ShowTimestamps ? DateTimeOffset.Now : (DateTimeOffset?)null))));
        // --- End ---


        IsOpen = false;
        RaiseCanExec();
    }

    // --- TX: show what you type (no echo) -------------------------------------
    private async Task SendAsync(string? text)
    {
        // Only null or empty input is ignored; whitespace-only text is still sent.
        if (string.IsNullOrEmpty(text)) return;

        // ASCII + CRLF as command terminator
        var payload = Encoding.ASCII.GetBytes(text + "\r\n");
        // For "ver" the payload is the 5 bytes 76 65 72 0D 0A, and any non-ASCII character is
        // encoded as '?'. The line is logged only after the write completes.
        await _session.WriteAsync(payload);
        AppendTx(text);
    }
    // --------------------------------------------------------------------------

    private void OnData(byte[] data)
    {
        // --- Start: Character buffering + CRLF framing (UTF-8 decode) ---
        _framer.Feed(data, line =>
        {
            if (string.IsNullOrWhiteSpace(line)) return;

            // Parsing runs on the calling thread; only the collection change is queued.
            var parsed = ParseRxLine(line);
            _dispatcher.Enqueue(() =>
            {
                Lines.Add(parsed);
                // Adding the 5001st line removes index 0, so the count stays at 5000.
                if (Lines.Count > MaxLines) Lines.RemoveAt(0);
            });
        });
        // --- End ---
    }
    
    private void AppendRx(string s)
        => _dispatcher.Enqueue(() => Lines.Add(LogLine.Rx(s, ShowTimestamps?DateTimeOffset.Now:null)));

    private void AppendTx(string s)
        => _dispatcher.Enqueue(() => Lines.Add(LogLine.Tx(s, ShowTimestamps ? DateTimeOffset.Now : null)));

    /// <summary>
    /// These helpers read ShowTimestamps and the clock when the dispatcher runs the lambda, while
    /// ParseRxLine reads them at parse time.
    /// </summary>
    private void AppendInfo(string s)
        => _dispatcher.Enqueue(() => Lines.Add(LogLine.Info(s, ShowTimestamps ? DateTimeOffset.Now : null)));

    /// <summary>
    /// Only the exception message is shown.
    /// </summary>
    private void AppendError(Exception ex)
        => _dispatcher.Enqueue(() => Lines.Add(LogLine.Error(ex.Message, ShowTimestamps ? DateTimeOffset.Now : null)));


    private void RefreshPorts()
    {
        Ports.Clear();
        // The default string ordering puts "COM10" before "COM2".
        foreach (var p in SerialPort.GetPortNames().OrderBy(x => x))
            Ports.Add(p);
    }

    private void LoadSettings()
    {
    }

    /// <summary>
    /// CanOpen depends on SelectedPort, so the open command must be re-queried whenever the port
    /// changes.
    /// </summary>
    partial void OnSelectedPortChanged(string oldValue, string newValue)
        => (OpenAsyncCommand as AsyncRelayCommand)?.NotifyCanExecuteChanged();

    /// <summary>
    /// Send is not re-queried here; RaiseCanExec covers it.
    /// </summary>
    partial void OnIsOpenChanged(bool oldValue, bool newValue)
    {
        (OpenAsyncCommand as AsyncRelayCommand)?.NotifyCanExecuteChanged();
        (CloseAsyncCommand as AsyncRelayCommand)?.NotifyCanExecuteChanged();
    }

    public void Dispose()
    {
        // This blocks the caller until the session's asynchronous disposal completes.
        _session.DisposeAsync().AsTask().Wait();
    }

    [RelayCommand(AllowConcurrentExecutions = false)]
    private async Task RefreshPortsAsync() => await _registry.RefreshAsync();

    /// <summary>
    /// Unlike OnIsOpenChanged, this also refreshes the send command.
    /// </summary>
    private void RaiseCanExec()
    {
        (OpenAsyncCommand as AsyncRelayCommand)?.NotifyCanExecuteChanged();
        (CloseAsyncCommand as AsyncRelayCommand)?.NotifyCanExecuteChanged();
        (SendAsyncCommand as AsyncRelayCommand<string>)?.NotifyCanExecuteChanged();
    }
}
