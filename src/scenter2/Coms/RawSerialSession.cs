/*
 * Holds an exclusive raw lease on a serial port and runs a background loop that raises
 * DataReceived with each chunk read. OpenAsync acquires, sets 200 ms timeouts and opens, and only
 * then starts the loop. CloseAsync cancels and awaits the loop before it closes the port and
 * releases the lease, so no read is left running against a released port. Info reports opening and
 * closing, and Error reports unexpected read failures.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Coms
{
    public sealed class RawSerialSession : IRawSerialSession, IAsyncDisposable
    {
        private readonly ISerialPortRegistry _registry;
        private PortLease? _lease;
        private CancellationTokenSource? _readCts;
        private Task? _readLoop;

        /// <summary>
        /// True once a lease is held; the lease is set only after the port opened.
        /// </summary>
        public bool IsOpen => _lease != null;
        public string PortName => _lease?.PortName ?? string.Empty;

        public event Action<byte[]>? DataReceived;
        public event Action<string>? Info;
        public event Action<Exception>? Error;

        public RawSerialSession(ISerialPortRegistry registry) => _registry = registry;

        public async Task OpenAsync(string portName, int baudRate, CancellationToken ct = default)
        {
            if (IsOpen) await CloseAsync();
            var lease = await _registry.AcquireAsync(portName, PortMode.RawExclusive,
                                                     new PortOwner("DebugLog", "Debug Log Widget"), ct);
            var sp = lease.SerialPort;
            try
            {
                sp.BaudRate = baudRate;
                sp.ReadTimeout = 200;
                sp.WriteTimeout = 200;
                sp.Open();
            }
            catch
            {
                // _lease is not set yet, so CloseAsync would not see this lease; it is released
                // here before rethrowing.
                await _registry.ReleaseAsync(lease);
                throw;
            }
            _lease = lease;

            _readCts = new CancellationTokenSource();
            // The loop runs on the thread pool. Its Task is kept so CloseAsync can wait for it to
            // end.
            _readLoop = Task.Run(() => ReadLoopAsync(sp, _readCts.Token));
            Info?.Invoke($"Opened {portName} @ {baudRate}.");
        }

        public async Task CloseAsync()
        {
            _readCts?.Cancel();
            // A blocking Read ignores the token and returns only on data or its 200 ms
            // ReadTimeout, so this wait can last that long. Exceptions from the loop are
            // discarded.
            if (_readLoop != null) { try { await _readLoop; } catch { } }
            _readCts?.Dispose(); _readCts = null; _readLoop = null;

            var l = _lease;
            if (l != null)
            {
                try { if (l.SerialPort.IsOpen) l.SerialPort.Close(); } catch { }
                await _registry.ReleaseAsync(l);
                _lease = null;
            }
            // This is raised even when nothing was open.
            Info?.Invoke("Closed.");
        }

        public async Task WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken ct = default)
        {
            var sp = _lease?.SerialPort ?? throw new InvalidOperationException("Not open.");
            // The blocking write runs on the thread pool. ct only stops it from starting, and the
            // 200 ms WriteTimeout bounds it.
            await Task.Run(() => sp.BaseStream.Write(buffer.Span), ct);
        }

        private async Task ReadLoopAsync(System.IO.Ports.SerialPort sp, CancellationToken ct)
        {
            // One 4096-byte buffer is reused. Each event gets a fresh copy of just the bytes read,
            // so handlers may keep the array.
            var buf = new byte[4096];
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    // A read that sees no data for 200 ms throws TimeoutException, which is
                    // expected and simply retried. OperationCanceledException ends the loop.
                    int n = await Task.Run(() => sp.BaseStream.Read(buf, 0, buf.Length), ct);
                    if (n > 0) DataReceived?.Invoke(buf.AsSpan(0, n).ToArray());
                }
                catch (OperationCanceledException) { break; }
                catch (TimeoutException) { /* normal */ }
                catch (Exception ex)
                {
                    Error?.Invoke(ex);
                    // The delay keeps the loop from spinning on a failing port. A cancel during
                    // the delay throws out of the loop, and the await in CloseAsync discards that
                    // exception.
                    await Task.Delay(150, ct); // small backoff on unexpected I/O error
                }
            }
        }

        public async ValueTask DisposeAsync() => await CloseAsync();
    }
}
