/*
 * Drives a three-cube dice view from text lines sent by the selected product's serial manager and
 * by an in-process simulator. It pulls roll, pitch and yaw out of the advertisement hex in
 * scan-report lines and keeps the newest pose for each cube key, in radians. Names take cube keys
 * in the order they first arrive, and while only one name has been seen every cube mirrors that
 * name's pose. Each accepted line triggers a coalesced push that sends all three poses through the
 * bridge on the UI thread. A loop also reports ad and push counts once per second.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using scenter2.Commands;
using scenter2.Demo.Dice.Bridge;
using scenter2.Demo.Dice.Simulator;
using scenter2.ViewModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Demo.Dice.ViewModels
{
    public partial class DiceDemoViewModel : ObservableObject, IAsyncDisposable
    {
        // Match: +UEBTBGD: <addr>, <rssi>, "<name>" , <atype>, <hex>
        private static readonly Regex UebtbgdRx = new(
            @"^\+UEBTBGD\s*:\s*(?<addr>[^,]+)\s*,\s*(?<rssi>-?\d+)\s*,\s*""(?<name>[^""]*)""\s*,\s*(?<atype>\d+)\s*,\s*(?<hex>.+)\s*$",
            RegexOptions.Compiled);

        // DIEID → cube mapping
        private static readonly Dictionary<byte, string> DieIdToCube = new() { [0xD1] = "cube0", [0xD2] = "cube1", [0xD3] = "cube2" };

        // Name → cube mapping (assigned in arrival order)
        private readonly Dictionary<string, string> _nameToCube = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// New names take cube keys in this order. Once all three keys are taken, any further name
        /// shares cube0.
        /// </summary>
        private readonly Queue<string> _freeCubes = new(new[] { "cube0", "cube1", "cube2" });
        /// <summary>
        /// This is used only to count distinct names for the mirroring rule in OnMessage.
        /// </summary>
        private readonly HashSet<string> _seenNames = new(StringComparer.OrdinalIgnoreCase);

        // Cube-key mapping & freshest pose buffer (radians)
        private readonly Dictionary<string, (double roll, double pitch, double yaw)> _latest = new()
        {
            ["cube0"] = (0, 0, 0),
            ["cube1"] = (0, 0, 0),
            ["cube2"] = (0, 0, 0),
        };

        /// <summary>
        /// These counters are incremented with Interlocked from handler threads. The stats loop
        /// swaps them back to zero once per second.
        /// </summary>
        private int _adsThisSec;
        private int _pushesThisSec;

        /// <summary>
        /// DisposeAsync cancels this to end the stats loop and any pending push delay.
        /// </summary>
        private CancellationTokenSource _cts = new();
        private readonly object _lock = new();
        private BleDiceAdSimulator? _sim;
        private readonly DispatcherQueue _ui;
        private IJsSceneBridge? _bridge;
        private readonly scenter2.ViewModels.ProductViewModel? _product;
        private readonly SerialCommandManager? _scm;

        // simple WebMessage coalescer
        private bool _pending;

        public DiceDemoViewModel()
        {
            // The object must be constructed on the UI thread, because bridge pushes are queued on
            // the dispatcher captured here.
            _ui = DispatcherQueue.GetForCurrentThread();
            // Without a selected product, only the simulator feeds OnMessage and both discovery
            // commands do nothing.
            _product = App.Services.GetRequiredService<WorkspaceManagerViewModel>().SelectedWorkspace?.SelectedProduct;

            if (_product != null)
            {
                _scm = _product.Controller.Scm;
                _scm.MessageReceived += OnMessage;
            }

            // Simulator lines go through the same OnMessage path as serial input, so parsing and
            // cube mapping behave the same for both.
            _sim = new BleDiceAdSimulator(OnMessage) { RateHz = 20, CompanyId = 0x1234, Flags = 6 };
            _sim.Start(); // start the simulator, not the receiver
            StartStatsLoop();
        }

        [RelayCommand]
        private async Task StartBackgroundDiscovery()
        {
            var cmd = new BluetoothSetBackgroundDiscoveryModeCommand(enable: true, enableUrcs: true);
            if (_product != null) await cmd.ExecuteAsync(_product.Controller);
        }

        [RelayCommand]
        private async Task StopBackgroundDiscovery()
        {
            var cmd = new BluetoothSetBackgroundDiscoveryModeCommand(enable: false);
            if (_product != null) await cmd.ExecuteAsync(_product.Controller);
        }

        [RelayCommand]
        void StartSimulation()
        {
            _sim?.Start();
            // The control message is not awaited. Start does nothing if the simulator is already
            // running.
            _bridge?.SendControlAsync("start");
        }

        [RelayCommand]
        async Task StopSimulationAsync()
        {
            if (_sim != null) await _sim.StopAsync();
            // "stopSmooth" is sent only after the simulator loop has ended.
            if (_bridge != null) await _bridge.SendControlAsync("stopSmooth");
        }

        public void SetBridge(IJsSceneBridge bridge) => _bridge = bridge;

        private void OnMessage(string line)
        {
            // A cheap prefix test runs before the regex, so all other serial traffic is ignored
            // here.
            if (!line.StartsWith("+UEBTBGD:", StringComparison.OrdinalIgnoreCase)) return;

            try
            {
                // A simulated line such as +UEBTBGD:C0DE0000D100r,-50,"Die-D1",1,02 01 06 … gives
                // the name Die-D1 and the hex group "02 01 06 …".
                var m = UebtbgdRx.Match(line);
                if (!m.Success) return;

                var name = m.Groups["name"].Value;
                var bytes = ParseHexToBytes(m.Groups["hex"].Value);

                // A line without a manufacturer record that holds at least eight data bytes is
                // dropped and is not counted.
                if (!TryParseEulerFromAdvertisement(bytes, out var roll, out var pitch, out var yaw))
                    return;

                Interlocked.Increment(ref _adsThisSec);

                lock (_lock)
                {
                    // A) Stable name->cube mapping in arrival order
                    if (!_nameToCube.TryGetValue(name, out var cube))
                    {
                        // With the simulator, Die-D1, Die-D2 and Die-D3 arriving in that order
                        // take cube0, cube1 and cube2. A fourth name would get cube0.
                        cube = _freeCubes.Count > 0 ? _freeCubes.Dequeue() : "cube0";
                        _nameToCube[name] = cube;
                    }

                    // B) Mirror the same pose to all cubes while only one name has been seen
                    _seenNames.Add(name);
                    // This turns false on the second distinct name. After that, each reporting
                    // cube holds only its own pose, and a cube that has not reported yet keeps the
                    // last mirrored pose.
                    bool singleName = _seenNames.Count <= 1;

                    double rollRad = ToRad(roll);
                    double pitchRad = ToRad(pitch);
                    double yawRad = ToRad(yaw);

                    if (singleName)
                    {
                        _latest["cube0"] = (rollRad, pitchRad, yawRad);
                        _latest["cube1"] = (rollRad, pitchRad, yawRad);
                        _latest["cube2"] = (rollRad, pitchRad, yawRad);
                    }
                    // Per-name update once several names have been seen
                    else if (_latest.ContainsKey(cube))
                        _latest[cube] = (rollRad, pitchRad, yawRad);
                }

                // The push is fire-and-forget, and calls made while a push is pending return at
                // once.
                _ = ThrottledPushAsync();
            }
            catch (Exception ex)
            {
                // Hex with an odd digit count reaches here as a FormatException. The error is only
                // logged and the line is discarded.
                System.Diagnostics.Debug.WriteLine($"OnMessage error: {ex.Message}");
            }
        }

        // ---------------------------- Parsing helpers ---------------------------
        private static byte[] ParseHexToBytes(string hex)
        {
            // Only hex digits are kept, so separators are skipped: "02 01 06" becomes the bytes
            // 02, 01 and 06.
            var sb = new StringBuilder(hex.Length);
            foreach (var ch in hex)
                if (Uri.IsHexDigit(ch)) sb.Append(ch);
            if (sb.Length % 2 != 0) throw new FormatException("Odd number of hex nibbles");
            var arr = new byte[sb.Length / 2];
            for (int i = 0; i < arr.Length; i++)
                arr[i] = Convert.ToByte(sb.ToString(i * 2, 2), 16);
            return arr;
        }

        private static bool TryParseEulerFromAdvertisement(byte[] ad, out double rollDeg, out double pitchDeg, out double yawDeg)
        {
            rollDeg = pitchDeg = yawDeg = 0;
            int i = 0;
            while (i < ad.Length)
            {
                // Each record starts with a length byte that covers the type byte and the data. A
                // zero length, or a record that runs past the end, stops the walk.
                int len = ad[i++];
                if (len == 0 || i + len > ad.Length) break;

                byte type = ad[i++];
                int dataLen = len - 1;

                if (type == 0xFF && dataLen >= 8)
                {
                    // The two company-id bytes are skipped without being checked. The angles are
                    // signed little-endian centi-degrees, so E8 03 gives 1000, which is 10.00
                    // degrees, and 0C FE gives -500, which is -5.00.
                    int p = i + 2; // [company lo][company hi]
                    short r = (short)(ad[p] | (ad[p + 1] << 8)); p += 2;
                    short pt = (short)(ad[p] | (ad[p + 1] << 8)); p += 2;
                    short y = (short)(ad[p] | (ad[p + 1] << 8)); p += 2;

                    rollDeg = r / 100.0;
                    pitchDeg = pt / 100.0;
                    yawDeg = y / 100.0;
                    return true;
                }

                // This skips the record's data to reach the next length byte. The first
                // manufacturer record with enough data is the one used.
                i += dataLen;
            }
            return false;
        }

        // ---------------------------- Push to UI (WebMessage) -------------------
        private async Task ThrottledPushAsync()
        {
            // Pushes wait until a bridge is set. While _pending is set, more calls return at once,
            // and the one push sends whatever poses are newest when the snapshot is taken.
            if (_bridge == null || _pending) return;
            _pending = true;
            try
            {
                // The delay is about one frame at 60 Hz and lets more ads update _latest before
                // the snapshot.
                await Task.Delay(16, _cts.Token);

                // Build snapshot of (cube, roll, pitch, yaw) in radians
                List<(string key, double roll, double pitch, double yaw)> snapshot;
                lock (_lock)
                {
                    // The snapshot is copied under the lock, so the UI-thread send gets a
                    // consistent set of three poses while handlers keep writing.
                    snapshot = _latest
                        .Select(kv => (key: kv.Key, roll: kv.Value.roll, pitch: kv.Value.pitch, yaw: kv.Value.yaw))
                        .ToList();
                }

                var tcs = new TaskCompletionSource();
                // The bridge call runs on the UI thread, and the push is counted only after the
                // bridge task completes. tcs keeps this method waiting, so _pending stays set
                // until that work is done.
                _ui.TryEnqueue(async () =>
                {
                    try
                    {
                        await _bridge!.SendOrientBatchAsync(snapshot);
                        Interlocked.Increment(ref _pushesThisSec);
                        tcs.SetResult();
                    }
                    catch (Exception ex) { tcs.SetException(ex); }
                });
                await tcs.Task;
            }
            catch (OperationCanceledException) { }
            finally { _pending = false; }
        }

        // ---------------------------- Optional: stats to JS --------------------
        private void StartStatsLoop()
        {
            // Once per second, if a bridge is attached, this sends "stats <ads> <pushes>" with the
            // counts since the last report and resets them. Before SetBridge the counts keep
            // building up.
            _ = Task.Run(async () =>
            {
                while (!_cts.IsCancellationRequested)
                {
                    if (_bridge != null)
                    {
                        var ads = Interlocked.Exchange(ref _adsThisSec, 0);
                        var psh = Interlocked.Exchange(ref _pushesThisSec, 0);
                        try { await _bridge?.SendControlAsync($"stats {ads} {psh}"); }
                        catch { }
                    }
                    await Task.Delay(1000, _cts.Token);
                }
            }, _cts.Token);
        }

        // ---------------------------- Lifecycle --------------------------------
        public async ValueTask DisposeAsync()
        {
            // Cancelling first stops the stats loop and any pending push delay. Unsubscribing then
            // stops serial lines, and disposing the simulator waits for its loop to end.
            _cts.Cancel();
            if (_scm != null)
                _scm.MessageReceived -= OnMessage;
            if (_sim != null)
                await _sim.DisposeAsync();
            _cts.Dispose();
            await Task.CompletedTask;
        }

        // ---------------- Orientation math (degrees -> radians) ----------------
        public static double ToRad(double deg) => Math.PI * deg / 180.0;
    }
}
