using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Controllers
{
    /// <summary>
    /// Transparent-mode throughput tester:
    /// - Expects SerialCommandManager.TransparentDataReceived(byte[]) to be set up
    /// - Uses SerialCommandManager.SendTransparentRawAsync(byte[]) to send data without "+USORD" commands
    /// - Reports stats periodically
    /// </summary>
    public class TransparentDataTransferManager
    {
        private readonly SerialCommandManager _serial;

        private CancellationTokenSource _cts;
        private Task _transferTask;

        // Sending parameters
        private byte[] _payload;
        private int _baudDate;

        // Receive-side measurement accumulators
        private long _rxBytesThisInterval;

        // Identifier for current one-time transfer (for saving)
        private string _uniqueId;

        public event Action<TransferStats> StatsReported;
        public event Action TransferCompleted;

        // Configurable report interval (ms)
        private readonly int _reportIntervalMs = 1000;
        private int _chunkSizeBytes = 1024; // Max chunk size in bytes for each command

        private TransferStats _ongoingTransferStats = new TransferStats();

        /// <summary>
        /// This stopwatch starts at construction and is restarted only on a report. The first
        /// receive interval can therefore include idle time before the transfer, which lowers its
        /// speed.
        /// </summary>
        private readonly Stopwatch _rxIntervalWatch = Stopwatch.StartNew(); // measures elapsed time for current receive interval for speed measurement
        /// <summary>
        /// Holds at most _rxAvgWindow per-interval speeds in bits per second, oldest first.
        /// </summary>
        private readonly Queue<double> _rxSpeedHistory = new Queue<double>(); // current average speed measured locally (window only)
        private readonly int _rxAvgWindow = 5; // length of sliding window in which average speed is computed

        public TransparentDataTransferManager(SerialCommandManager serial)
        {
            _serial = serial ?? throw new ArgumentNullException(nameof(serial));
            _serial.TransparentDataReceived += OnTransparentDataReceived;
        }

        /// <summary>
        /// Starts the transfer in the background.
        /// </summary>
        public void Start(int durationMs = -1, int packetSize = 1024, int baudRate = 115200)
        {
            _ongoingTransferStats.Reset();
            // A UART frame carries 8 data bits out of 10, hence 80%. For example, 115200 baud
            // gives 92160 bit/s.
            _ongoingTransferStats.TheoreticalMaxSpeed = baudRate * 80.0 / 100.0;
            _ongoingTransferStats.TheoreticalMaxSpeedOther = baudRate * 80.0 / 100.0;
            
            // Only one transfer may run at a time.
            if (_transferTask != null && !_transferTask.IsCompleted)
                throw new InvalidOperationException("Transfer already running");

            // Initialize state values
            _payload = Encoding.UTF8.GetBytes(new string('X', packetSize));
            _chunkSizeBytes = packetSize;
            _baudDate = baudRate;
            _cts = new CancellationTokenSource();
            // A zero or negative duration means the transfer runs until Stop is called.
            if (durationMs > 0)
            {
                _cts.CancelAfter(durationMs);
            }

            _transferTask = Task.Run(() => TransferLoopAsync(_cts.Token));
        }

        /// <summary>
        /// This only requests cancellation. The end of the transfer is signalled by
        /// TransferCompleted.
        /// </summary>
        public void Stop()
        {
            _cts?.Cancel();
        }

        /// <summary>
        /// Speed is computed only when data arrives, so receive stats are not reported while
        /// nothing is received. Reports are raised on the thread that delivers the data.
        /// </summary>
        private void OnTransparentDataReceived(byte[] data)
        {
            try
            {
                _ongoingTransferStats.TotalBytesReceived += data.Length;
                _rxBytesThisInterval += data.Length;

                // Check if one second passed
                if (_rxIntervalWatch.ElapsedMilliseconds >= _reportIntervalMs)
                {
                    // How many seconds have passed
                    double intervalSec = _rxIntervalWatch.Elapsed.TotalSeconds;

                    // Bps (8BPS = bits per second; bitrate)
                    double instantBps = (8.0 * _rxBytesThisInterval) / intervalSec;
                    // Example: 11520 bytes received over 1.0 s gives 92160 bit/s.
                    _rxSpeedHistory.Enqueue(instantBps);
                    if (_rxSpeedHistory.Count > _rxAvgWindow) _rxSpeedHistory.Dequeue();
                    double avgBps = _rxSpeedHistory.Average();

                    // Set visual stats
                    _ongoingTransferStats.AverageReceiveSpeed = avgBps;
                    _ongoingTransferStats.CurrentReceiveSpeed = instantBps;

                    // Report
                    StatsReported?.Invoke(_ongoingTransferStats.Clone());
                    
                    // Restart the interval timer and byte counter
                    _rxIntervalWatch.Restart();
                    _rxBytesThisInterval = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        private async Task TransferLoopAsync(CancellationToken token)
        {
            long totalBytesSent = 0;
            var overallWatch = Stopwatch.StartNew();
            var intervalWatch = Stopwatch.StartNew();

            // Calculate how many ms it would take to send a given payload through UART given the baud rate (used for transmission delay)
            int sendIntervalMs = CalculateDelayForBaudRate(_baudDate, _chunkSizeBytes, 1.2);

            // For 1024 bytes at 115200 baud with factor 1.2: 10240 bits / 115200 = 88.9 ms,
            // divided by 1.2 gives 74.07 ms, rounded up to a 75 ms interval.
            try
            {
                long bytesThisInterval = 0;
                _ongoingTransferStats.StartTime = DateTime.UtcNow;
                // Cancellation is checked only between sends, and the send call takes no token, so
                // a send already in progress completes. Cancellation normally surfaces from
                // Task.Delay and counts as a normal end.
                while (!token.IsCancellationRequested)
                {
                    // Directly enqueue raw bytes to the serial send queue
                    await _serial.SendTransparentRawAsync(_payload);

                    totalBytesSent += _payload.Length;
                    bytesThisInterval += _payload.Length;
                    _ongoingTransferStats.TotalBytesSent += _payload.Length;

                    // Report send stats on interval
                    if (intervalWatch.ElapsedMilliseconds >= _reportIntervalMs)
                    {
                        // This average covers the whole run since the loop started, not just the
                        // current interval.
                        _ongoingTransferStats.AverageSendSpeed = (8.0 * totalBytesSent) / overallWatch.Elapsed.TotalSeconds;
                        _ongoingTransferStats.CurrentSendSpeed = (8.0 * bytesThisInterval) / intervalWatch.Elapsed.TotalSeconds;

                        StatsReported?.Invoke(_ongoingTransferStats.Clone());
                        intervalWatch.Restart();
                        bytesThisInterval = 0;
                    }

                    // Delay between individual sends
                    await Task.Delay(sendIntervalMs, token);
                }
            }
            catch (OperationCanceledException) { }
            finally
            {
                StatsReported?.Invoke(_ongoingTransferStats.Clone());   // the final counts
                // Raised on every exit, including one caused by a failing send, whose exception
                // then faults the transfer task.
                TransferCompleted?.Invoke();
            }
        }

        /// <summary>
        /// Computes the send interval (in ms) for a given number of bytes
        /// at the given baud rate.
        /// </summary>
        /// <param name="baudRate">Baud rate in bits per second (e.g., 115200)</param>
        /// <param name="packetSizeBytes">Number of bytes per packet</param>
        /// <param name="overshootFactor">Optional divisor applied to the packet time (e.g. 1.05 shortens the interval by about 5%)</param>
        /// <returns>Send interval in milliseconds</returns>
        private int CalculateDelayForBaudRate(int baudRate, int packetSizeBytes, double overshootFactor = 1.05)
        {
            // bits per packet = bytes * 10 (8 bits + start + stop)
            int bitsPerPacket = packetSizeBytes * 10;

            // time per packet in seconds at given baud
            double packetTimeSec = (double)bitsPerPacket / baudRate;

            // shorten the packet time by the overshoot factor
            packetTimeSec /= overshootFactor;

            // Ceiling keeps the interval from rounding below the packet time. The 1 ms floor
            // covers a zero-byte packet.
            double intervalMs = Math.Ceiling(packetTimeSec * 1000.0);
            intervalMs = Math.Max(intervalMs, 1); // must be at least 1 ms
            return (int)intervalMs;
        }
    }
}
