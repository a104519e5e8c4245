using System;

namespace scenter2.ViewModels;

/// <summary>Una línea mostrada en el panel de informes.</summary>
public sealed record LogLine(
    string Direction,          // "RX" | "TX" | "INFO" | "ERR"
    string Text,
    DateTimeOffset? Timestamp,
    string Kind)               // "rx", "tx", "info", "err"
{
    /// <summary>Timestamp del dispositivo. NULL si no estaba habilitado.</summary>
    public string? DeviceTimestamp { get; init; }

    /// <summary>Categoría semántica: AT, Error, Event, Trace, Net, GNSS, etc.</summary>
    public string? Category { get; init; }

    /// <summary>Severidad del log: Debug, Info, Warning, Error, etc.</summary>
    public LogSeverity Severity { get; init; } = LogSeverity.Unknown;

    /// <summary>Host timestamp formatted (HH:mm:ss.fff) para left panel display.</summary>
    public string HostTimestampText => Timestamp?.ToString("HH:mm:ss.fff") ?? string.Empty;

    /// <summary>
    /// Each factory pairs an upper-case Direction with its lower-case Kind; Rx gives "RX" and "rx".
    /// DeviceTimestamp and Category stay null, and Severity stays Unknown. A null timestamp makes
    /// HostTimestampText empty.
    /// </summary>
    public static LogLine Rx(string t, DateTimeOffset? ts) => new("RX", t, ts, "rx");
    public static LogLine Tx(string t, DateTimeOffset? ts) => new("TX", t, ts, "tx");
    public static LogLine Info(string t, DateTimeOffset? ts) => new("INFO", t, ts, "info");
    public static LogLine Error(string t, DateTimeOffset? ts) => new("ERR", t, ts, "err");
}
