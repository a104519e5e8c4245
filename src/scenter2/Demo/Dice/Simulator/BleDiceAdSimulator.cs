/*
 * Produces synthetic scan-report text lines at a fixed rate on a background task and passes each
 * one to the callback given at construction. On each tick it computes the angles for every die,
 * packs them into an advertisement byte layout made of a flags record and a manufacturer-data
 * record, renders the bytes as spaced hex and embeds that hex in a line whose address and name are
 * built from the die id. Start and StopAsync share one lock, so the loop task and its cancellation
 * source are swapped together. DisposeAsync stops the loop before it releases the source.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Demo.Dice.Simulator
{
    /// <summary>
    /// Emits fake +UEBTBGD lines carrying manufacturer data for die ids 0xD1/0xD2/0xD3.
    /// Each die moves along roll/pitch/yaw sinusoids (0.35/0.46/0.52 Hz with phase offsets).
    /// </summary>
    public sealed class BleDiceAdSimulator : IAsyncDisposable
    {
        private readonly Action<string> _lineSink;
        private Task? _loop;
        /// <summary>
        /// This is true only while a started loop has not finished. StopAsync clears _loop, so it
        /// reads false as soon as stopping begins.
        /// </summary>
        public bool IsRunning => _loop != null && !_loop.IsCompleted;
        private CancellationTokenSource _cts = new();
        private readonly object _gate = new();

        private readonly (byte dieId, double freq, double phase)[] _dice =
        {
            (0xD1, 0.35, 0.0),
            (0xD2, 0.46, 0.8),
            (0xD3, 0.52, 1.6),
        };

        /// <summary>
        /// This is read once when the loop starts. At 20 Hz the period is 1000/20 = 50 ms; at 200
        /// Hz or more it is held at 5 ms, and zero or a negative value gives 1000 ms.
        /// </summary>
        public int RateHz { get; set; } = 20;
        /// <summary>
        /// CompanyId and Flags are read on every tick, so a change shows up in the next line that
        /// is emitted.
        /// </summary>
        public ushort CompanyId { get; set; } = 0x1234;
        public byte Flags { get; set; } = 0x06;

        public BleDiceAdSimulator(Action<string> lineSink) =>
            _lineSink = lineSink ?? throw new ArgumentNullException(nameof(lineSink));

        public void Start()
        {
            lock (_gate)
            {
                // A second Start while the loop is running does nothing. Otherwise the old token
                // source is disposed and a fresh one is made, so an earlier cancellation cannot
                // end the new loop.
                if (IsRunning) return;
                _cts?.Dispose();
                _cts = new CancellationTokenSource();
                var token = _cts.Token;
                _loop = Task.Run(() => RunAsync(token), token);
            }
        }

        public async Task StopAsync()
        {
            Task? loop;
            lock (_gate)
            {
                // The loop is detached and cancelled under the lock and then awaited outside it,
                // so the current tick can finish without blocking Start. Any exception from the
                // loop is swallowed.
                loop = _loop;
                _loop = null;
                _cts?.Cancel();
            }
            if (loop is not null)
            {
                try { await loop; } catch { }
            }
        }

        public async ValueTask DisposeAsync()
        {
            await StopAsync();
            // The source is disposed only after the loop has ended.
            lock (_gate) { _cts?.Dispose(); _cts = null!; }
        }

        private async Task RunAsync(CancellationToken token)
        {
            var sw = Stopwatch.StartNew();
            var periodMs = Math.Max(5, 1000 / Math.Max(1, RateHz));

            while (!token.IsCancellationRequested)
            {
                // Time is counted from the start of the loop, so every restart begins the
                // sinusoids at t = 0.
                var t = sw.Elapsed.TotalSeconds; // seconds

                foreach (var (dieId, f, phase) in _dice)
                {
                    // per-die motion
                    var rollDeg = 30 * Math.Sin(2 * Math.PI * f * t + 0.0 + phase);
                    // Pitch runs at 1.31 times the die's frequency and yaw at 0.61 times, so the
                    // axes drift out of step. The amplitudes are ±30, ±22 and ±180 degrees.
                    var pitchDeg = 22 * Math.Sin(2 * Math.PI * (f * 1.31) * t + 0.7 + phase);
                    var yawDeg = 180 * Math.Sin(2 * Math.PI * (f * 0.61) * t + 1.3 + phase); // 360-ish by design

                    var adv = BuildEulerAdvertisement(dieId, rollDeg, pitchDeg, yawDeg, CompanyId, Flags);
                    var hex = BytesToHex(adv);
                    // For die 0xD1 the line has address C0DE0000D100r, a constant RSSI of -50, the
                    // name "Die-D1" and an address-type field of 1.
                    var line = $"+UEBTBGD:C0DE0000{dieId:X2}00r,-50,\"Die-{dieId:X2}\",1,{hex}";

                    _lineSink(line);
                }

                // Cancellation cuts the delay short. The exception is absorbed here, so the while
                // test ends the loop normally.
                try { await Task.Delay(periodMs, _cts.Token); }
                catch (OperationCanceledException) { }
            }
        }

        /// <summary>
        /// With Flags 0x06, CompanyId 0x1234 and angles of 10, -5 and 0 degrees, the result is 02
        /// 01 06 09 FF 34 12 E8 03 0C FE 00 00: a 3-byte flags record followed by a 10-byte
        /// manufacturer record.
        /// </summary>
        private static byte[] BuildEulerAdvertisement(byte dieId, double rollDeg, double pitchDeg, double yawDeg, ushort companyId, byte flags)
        {
            var adv = new byte[]
            {
                0x02, 0x01, flags               // Flags
            };

            var r = ToCenti(rollDeg);
            var p = ToCenti(pitchDeg);
            var y = ToCenti(yawDeg);
            var cidLo = (byte)(companyId & 0xFF);
            var cidHi = (byte)(companyId >> 8);

            // Manufacturer Data TLV (type 0xFF): [company lo][company hi][rollLE][pitchLE][yawLE]; the die is told by its name
            var md = new byte[]
            {
                0xFF, cidLo, cidHi,
                (byte)(r & 0xFF), (byte)((r >> 8) & 0xFF),
                (byte)(p & 0xFF), (byte)((p >> 8) & 0xFF),
                (byte)(y & 0xFF), (byte)((y >> 8) & 0xFF)
            };
            var mdTlv = new byte[1 + md.Length];
            mdTlv[0] = (byte)md.Length; // length (excludes the length byte)
            Buffer.BlockCopy(md, 0, mdTlv, 1, md.Length);

            var total = new byte[adv.Length + mdTlv.Length];
            Buffer.BlockCopy(adv, 0, total, 0, adv.Length);
            Buffer.BlockCopy(mdTlv, 0, total, adv.Length, mdTlv.Length);
            return total;
        }

        private static short ToCenti(double deg)
        {
            // The value is rounded to hundredths and clamped to the short range, so ±327.67
            // degrees is the widest angle that can be encoded. Yaw at ±180 degrees (18000) fits.
            int v = (int)Math.Round(deg * 100.0);
            if (v < short.MinValue) v = short.MinValue;
            if (v > short.MaxValue) v = short.MaxValue;
            return (short)v;
        }

        private static string BytesToHex(byte[] bytes)
        {
            // The output is uppercase pairs joined by single spaces, so {0x02, 0xFF} becomes "02
            // FF". ParseHexToBytes skips the spaces.
            var sb = new StringBuilder(bytes.Length * 3);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0) sb.Append(' ');
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
