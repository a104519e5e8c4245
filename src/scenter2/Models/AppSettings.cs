/*
 * Holds application option flags and a terminal line buffer size as plain mutable properties, each
 * starting from its initializer's default.
 */
namespace scenter2.Models;

public class AppSettings
{
    public bool ShutdownDeviceOnDisconnectEnabled { get; set; } = false;
    public bool ColorWidgetsByProductEnabled { get; set; } = true;
    public bool ShowAllCommunicationEnabled { get; set; } = true;
    /// <summary>
    /// Defaults to 1000, and no bound is enforced here, so any int is accepted.
    /// </summary>
    public int TerminalLineBufferSize { get; set; } = 1000;
    public bool FilterEmptySSIDsOnScanEnabled { get; set; } = true;
    public bool FilterEmptyNamesOnScanEnabled { get; set; } = true;
    public bool TrimDoubleQuotesOnIncomingDataEnabled { get; set; } = true;
}
