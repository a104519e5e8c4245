// Module stand-in: transparent mode (AT+UTM=<link type>,<handle>). Raw bytes pass both ways between the UART
// and the link until the +++ escape: 1 s of silence, +++, 1 s of silence, then OK in command mode.
namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    private static readonly TimeSpan GuardTime = TimeSpan.FromSeconds(1);
    private readonly object _transparentGate = new();
    private Timer? _escapeTimer;

    /// <summary>Link types a group offers for AT+UTM (0 = SPS, 1 = socket): given a handle, the sink that carries
    /// the UART's bytes to the link; it throws AtException for an unknown handle.</summary>
    public Dictionary<int, Func<int, Action<byte[]>>> TransparentLinks { get; } = [];

    /// <summary>The link in transparent mode, if any.</summary>
    public (int Type, int Handle)? TransparentLink { get; private set; }

    private void RegisterTransparentMode()
    {
        Commands["+UTM"] = c =>
        {
            int type = c.Int(0), handle = c.Int(1);
            if (!TransparentLinks.TryGetValue(type, out var open)) throw new AtException(AtError.InvalidParameter);
            var sink = open(handle);
            c.Then = () => EnterTransparent(type, handle, sink);
        };
        OnReboot(() => { _escapeTimer?.Dispose(); TransparentLink = null; });
    }

    /// <summary>Data from a link: raw to the UART when that link is in transparent mode (returns true).</summary>
    public bool ToTransparent(int type, int handle, byte[] data)
    {
        if (TransparentLink != (type, handle)) return false;
        WriteRaw(data);
        return true;
    }

    private void EnterTransparent(int type, int handle, Action<byte[]> sink)
    {
        var lastData = DateTime.UtcNow;
        var pluses = new List<byte>();
        TransparentLink = (type, handle);
        RawReceiver = data =>
        {
            lock (_transparentGate)
            {
                var now = DateTime.UtcNow;
                _escapeTimer?.Dispose();
                if (data.All(b => b == '+') && pluses.Count + data.Length <= 3 &&
                    (pluses.Count > 0 || now - lastData >= GuardTime))
                {
                    pluses.AddRange(data);
                    if (pluses.Count == 3)
                        _escapeTimer = new Timer(_ => LeaveTransparent(), null, GuardTime, Timeout.InfiniteTimeSpan);
                    return;
                }
                if (pluses.Count > 0) { sink([.. pluses]); pluses.Clear(); }   // they were data after all
                sink(data);
                lastData = now;
            }
        };
    }

    private void LeaveTransparent()
    {
        lock (_transparentGate)
        {
            RawReceiver = null;
            TransparentLink = null;
        }
        Send("OK");
    }
}
