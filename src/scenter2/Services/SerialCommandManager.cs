using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Coms;
using scenter2.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services
{
    public partial class SerialCommandManager : ObservableObject, IDisposable, Script.ISerialCommandManager
    {
        /// <summary>
        /// Sometimes the AT command handler tries to do some weird shit to us when the connection
        /// is terminated after the Negation phase, shutting the port that we used as a temporary
        /// communication channel. This tells other coms that the old tasks should relax, because
        /// we will start a new listener soon :)
        /// </summary>
        public bool IsReconfiguringSerial { get; private set; }

        private readonly SemaphoreSlim _writeLock = new(1, 1);
        private readonly ConcurrentQueue<string> _lineQueue = new();
        private readonly AutoResetEvent _lineAvailable = new(false);
        private readonly StringBuilder _partialLineBuffer = new();
        private readonly List<byte> _transparentSendBuffer = new();
        private readonly List<byte> _transparentReceiveBuffer = new();
        private readonly Queue<string> _recentUrcs = new();
        private readonly object _urcLock = new();
        private readonly object _binaryLock = new();
        private List<byte>? _binaryReceived;   // set while ReadBinaryAsync waits: the read loop hands it the raw bytes
        private readonly List<(string Match, TaskCompletionSource Tcs)> _pendingUrcWaiters = new();
        private static readonly byte[] PlusSequence = Encoding.ASCII.GetBytes("+++");
        private int _linkTypeTransparentMode = -1;
        private int _connectionHandleTransparentMode = -1;
        private Task _readTask;

        public Task ReadTask => _readTask;

        public event Action<int, int>? TransparentModeEnter;
        public event Action<int, int>? TransparentModeExit;
        public event Action<byte[]>? TransparentDataReceived;
        public event Action<byte[]>? TransparentDataSent;
        public event Action<string>? MessageSent;
        public event Action<string>? MessageReceived;
        public event Action<string>? SerialOpened;
        public event Action<string>? SerialClosed;

        public SerialCommandManager(ISerialPortShim portShim, string portName, int baudRate = 115200)
        {
            IsOpen = false;
            BaudRate = baudRate;
            PortName = portName;
            FlowControl = false;

            _port = portShim;
            _port.PortName = portName;
            _port.BaudRate = baudRate;
            _port.NewLine = "\r\n";
            _port.ReadTimeout = 1000;
            _port.WriteTimeout = 1000;
            _port.DataBits = 8;
            _port.StopBits = StopBits.One;
            _port.Parity = Parity.None;
            _port.Handshake = Handshake.None;

            _port.ErrorReceived += (s, e) =>
            {
            };
        }
        public async Task<bool> EnterTransparentMode(int linkType, int connectionHandle, CancellationToken cancellationToken = default)
        {
            if (!_port.IsOpen || _isInTransparentMode)
                return false;

            var result = await SendCommandAsync($"AT+UTM={linkType},{connectionHandle}", 5000);

            if (result.Any(l => l.Contains("OK")))
            {
                _linkTypeTransparentMode = linkType;
                _connectionHandleTransparentMode = connectionHandle;
                _isInTransparentMode = true;
                _transparentReceiveBuffer.Clear();
                _transparentSendBuffer.Clear();
                TransparentModeEnter?.Invoke(linkType, connectionHandle);
                return true;
            }

            return false;
        }

        public async Task<bool> ExitTransparentMode(CancellationToken cancellationToken = default)
        {
            if (!_port.IsOpen || !_isInTransparentMode)
                return false;

            // Send "+++" sequence as per u-calnetra documentation
            var plusSequence = Encoding.UTF8.GetBytes("+++");
            var success = await SendTransparentAsync(plusSequence);

            if (!success)
                return false;

            return true;
        }

        private IDisposable BeginTransportChange()
        {
            IsReconfiguringSerial = true;
            OnPropertyChanged(nameof(IsReconfiguringSerial)); // if you want UI to react
            return new Scope(() =>
            {
                // restore normal operation
                IsReconfiguringSerial = false;
                OnPropertyChanged(nameof(IsReconfiguringSerial));
            });
        }

        private sealed class Scope : IDisposable
        {
            private readonly Action _end;
            public Scope(Action end) => _end = end;
            public void Dispose() => _end();
        }

        /// <summary>
        /// Better reconfiguring of serial parameters. Handles gracefully reconfiguring the parameters on both sides.
        /// </summary>
        /// <param name="newBaudRate"></param>
        /// <param name="flowControl"></param>
        /// <returns></returns>
        /// <exception cref="DeviceException"></exception>
        public async Task<bool> ChangeSerialParameters(
       int newBaudRate,
       bool flowControl)
        {
            if (!IsOpen)
            {
                // fallback: just flip local settings for next open
                _port.BaudRate = newBaudRate;
                _port.Handshake = flowControl ? Handshake.RequestToSend : Handshake.None;
                BaudRate = newBaudRate;
                FlowControl = flowControl;
                return true;
            }

            try
            {
                using var _ = BeginTransportChange();

                // 1) Tell the module what to do on next boot
                //    (status code b: 0 => none, 1 => CTS/RTS)
                var flowCode = flowControl ? 1 : 0;
                var cmdRes = await SendCommandAsync($"AT+USYUS={newBaudRate},{flowCode},1", 5000);
                if (!cmdRes.Any(l => l.Contains("OK")))
                {
                    throw new DeviceException(DeviceErrorCode.Unknown, "Device didn't accept new UART settings.");
                }

                // 2) Flush both sides to avoid half-lines
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();

                // Optional: release HW lines briefly so module can settle on command boundary
                _port.Handshake = Handshake.None;
                _port.DtrEnable = false;
                _port.RtsEnable = false;

                await Task.Delay(50);

                // 5) Re-apply flow-control on *our* side to match the new state
                //    (Host must be aware once CTR/RTS is enabled)
                _port.Handshake = flowControl ? Handshake.RequestToSend : Handshake.None;

                // 3) Change *our* side first to the new config
                _port.BaudRate = newBaudRate;

                // brief physical settle
                await Task.Delay(150);

                // 4) Assert lines again to wake the port
                _port.DtrEnable = true;
                if (_port.Handshake == Handshake.None) _port.RtsEnable = flowControl;

                // 6) Wake the module & verify communications with robust retries
                if (!await TryPingAtAsync("AT", attempts: 6, delayMs: 120))
                {
                    // Last-resort: force a port reopen *using the new params*
                    if (!SafeReopen(newBaudRate, flowControl))
                        throw new DeviceException(DeviceErrorCode.Unknown, "Reopen after UART retune failed.");

                    if (!await TryPingAtAsync("AT", attempts: 2, delayMs: 150))
                        throw new DeviceException(DeviceErrorCode.Unknown, "No response after UART retune.");
                }

                // 7) Persist (now that both sides are confirmed working)
                BaudRate = newBaudRate;
                FlowControl = flowControl;

                var save = await SendCommandAsync("AT&W", 5000);
                if (!save.Any(l => l.Contains("OK")))
                    throw new DeviceException(DeviceErrorCode.Unknown, "Device didn't store new UART settings.");

                return true;
            }
            catch (Exception ex)
            {
                throw new DeviceException(DeviceErrorCode.Unknown, "Failed to switch serial parameters", ex);
            }
        }

        // Helpers
        private async Task<bool> TryPingAtAsync(string cmd, int attempts, int delayMs)
        {
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    var res = await SendCommandAsync(cmd, 5000);
                    if (res.Any(l => l.Contains("OK")))
                        return true;
                }
                catch (DeviceException) when (IsReconfiguringSerial)
                {
                    // expected during transport changes
                }
                catch (OperationCanceledException) when (IsReconfiguringSerial)
                {
                    // expected during transport changes
                }

                await Task.Delay(delayMs);
            }

            return false;
        }

        private bool SafeReopen(int baud, bool flowControl)
        {
            try
            {
                var name = _port.PortName;
                var parity = _port.Parity;
                var dataBits = _port.DataBits;
                var stopBits = _port.StopBits;
                var ry = _port.ReadTimeout;
                var wy = _port.WriteTimeout;

                _port.Close();
                _port.BaudRate = baud;
                _port.Handshake = flowControl ? Handshake.RequestToSend : Handshake.None;

                // Restore others (if you kept copies). Minimal assumptions here:
                _port.Parity = parity;
                _port.DataBits = dataBits;
                _port.StopBits = stopBits;
                _port.ReadTimeout = ry;
                _port.WriteTimeout = wy;

                _port.Open();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Changes the active COM port used for communication.
        /// </summary>
        /// <param name="comPort">The new COM port to switch to (e.g., "COM3").</param>
        /// <param name="owner">The owner requesting the switch (Main or Patch).</param>
        /// <param name="ct">Optional cancellation token.</param>
        /// <returns>True if the switch succeeded; otherwise, throws or returns false.</returns>
        public async Task<bool> ChangeComPortAsync(string comPort, PortOwner owner, CancellationToken ct = default)
        {
            try
            {
                // Check if we need to close the port first
                bool wasOpen = IsOpen;

                // Close current port if open
                if (wasOpen)
                {
                    ClosePort();
                }

                // Switch the port using the injected ISerialPortShim
                await _port.SwitchPortAsync(comPort, owner, PortMode.CommandMode, ct);

                // Update the PortName property
                PortName = comPort;

                // Reset state
                _isInTransparentMode = false;


                // Reopen with previous settings if it was open before
                if (wasOpen)
                {
                    OpenPort(BaudRate, FlowControl);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new DeviceException(DeviceErrorCode.Unknown, $"Failed to switch COM port to {comPort}", ex);
            }
        }

        public void OpenPort(int baudrate = 115200, bool flowControl = false)
        {
            if (_port.IsOpen) return;

            _port.BaudRate = baudrate;
            _port.Handshake = flowControl ? Handshake.RequestToSend : Handshake.None;
            _port.Open();
            IsOpen = true;

            BaudRate = baudrate;
            FlowControl = flowControl;

            SerialOpened?.Invoke(_port.PortName);

            _cts = new CancellationTokenSource();
            _readTask = Task.Run(() => ReadLoop(_cts.Token));
        }

        public void ClosePort()
        {
            try
            {
                _cts?.Cancel();
            }
            catch { }

            try
            {
                _port.Close();
            }
            catch { }

            IsOpen = false;
            SerialClosed?.Invoke(_port.PortName);
        }

        public async Task SuspendAsync()
        {
            if (IsOpen) ClosePort();
            await Task.CompletedTask;
        }

        public async Task ResumeAsync()
        {
            if (!IsOpen) OpenPort(BaudRate, FlowControl);
            await Task.CompletedTask;
        }


        //Process all incoming messages and device URC-otifications here 
        private void ReadLoop(CancellationToken token)
        {
            byte[] buffer = new byte[4096];

            _port.ReadTimeout = Timeout.Infinite;

            while (!token.IsCancellationRequested)
            {
                if (!_port.IsOpen)
                {
                    if (IsReconfiguringSerial)
                    {
                        Thread.Sleep(10); // let the port breathe during retune
                        continue;
                    }
                    throw new IOException("Port closed");
                }

                try
                {
                    int read = _port.Read(buffer, 0, buffer.Length);
                    if (read <= 0) continue;

                    lock (_binaryLock)
                        if (_binaryReceived != null) { _binaryReceived.AddRange(buffer.Take(read)); continue; }

                    if (_isInTransparentMode)
                    {
                        HandleTransparentReceive(buffer, read);
                    }
                    else
                    {
                        string str = Encoding.UTF8.GetString(buffer, 0, read);
                        ProcessIncomingChunk(str);
                    }
                }
                catch (TimeoutException) when (IsReconfiguringSerial)
                {
                    // swallow timeouts while reconfiguring
                }
                catch (OperationCanceledException) when (IsReconfiguringSerial)
                {
                    // swallow cancellations while reconfiguring
                }
                catch (IOException) when (IsReconfiguringSerial)
                {
                    // device will vanish & reappear during retune — ignore
                }
                catch (UnauthorizedAccessException) when (IsReconfiguringSerial)
                {
                    // ignore transient access errors while we close/reopen
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    IsOpen = false;
                    break;
                }
                catch
                {
                    if (token.IsCancellationRequested) IsOpen = false;
                    else ClosePort();
                    break;
                }
            }
        }



        private void ProcessIncomingChunk(string chunk)
        {
            _partialLineBuffer.Append(chunk);
            string[] lines = _partialLineBuffer.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);

            for (int i = 0; i < lines.Length - 1; i++)
            {
                string line = lines[i].Trim();
                if (!string.IsNullOrEmpty(line))
                {
                    _lineQueue.Enqueue(line);
                    _lineAvailable.Set();
                    HandleIncomingLine(line);
                }
            }

            _partialLineBuffer.Clear();
            _partialLineBuffer.Append(lines[^1]);
        }

        public async Task<bool> SendTransparentRawAsync(byte[] data)
        {
            await _writeLock.WaitAsync();
            try
            {
                _port.Write(data, 0, data.Length);
                return true;
            }
            catch (Exception)
            {
                // Log error if needed
            }
            finally
            {
                _writeLock.Release();
            }

            return false;
        }

        private void HandleTransparentReceive(byte[] buffer, int count)
        {
            try
            {
                TransparentDataReceived?.Invoke(buffer.Take(count).ToArray());
            }
            catch (Exception)
            {
                // Log error if needed
            }
        }
        public async Task<bool> SendTransparentAsync(byte[] data)
        {
            if (!_port.IsOpen || !_isInTransparentMode)
                throw new InvalidOperationException("Port must be open and in transparent mode");


            await _writeLock.WaitAsync();
            try
            {
                _transparentSendBuffer.AddRange(data);

                int pattern = FindPlusSequence(_transparentSendBuffer);
                if (pattern >= 0)
                {
                    var toSend = _transparentSendBuffer.Take(pattern).ToArray();
                    if (toSend.Length > 0)
                    {
                        _port.Write(toSend, 0, toSend.Length);
                        TransparentDataSent?.Invoke(toSend);
                    }

                    int transmitTime = CalculateTransmitTimeMs(toSend.Length, _port.BaudRate);

                    // Comply with mandatory wait before and after guard sequence (1s) rule
                    // 5000ms if guard sequence check is handled in mobile-chipset
                    await Task.Delay(5000);
                    await Task.Delay(1010);
                    // Back to line mode before the guard sequence: the module's OK follows it after its guard time,
                    // and only that OK counts, not one seen earlier
                    lock (_urcLock) _recentUrcs.Clear();
                    _isInTransparentMode = false;

                    // Send guard sequence
                    var plusSequence = Encoding.ASCII.GetBytes("+++");
                    _port.Write(plusSequence, 0, plusSequence.Length);
                    TransparentDataSent?.Invoke(plusSequence);

                    _transparentSendBuffer.Clear();

                    int timeoutMs = 1010 + 2000;
                    using var cts = new CancellationTokenSource(timeoutMs);
                    try
                    {
                        await WaitForUrcAsync("OK", cts.Token);
                        TransparentModeExit?.Invoke(_linkTypeTransparentMode, _connectionHandleTransparentMode);
                        return true;
                    }
                    catch (OperationCanceledException) // timeout
                    {
                        _isInTransparentMode = true;
                        return false;
                    }
                }

                _port.Write(data, 0, data.Length);
                TransparentDataSent?.Invoke(data);
                _transparentSendBuffer.Clear();      // written: not to be written again before a later +++
                return true;
            }
            finally
            {
                _writeLock.Release();
            }
        }

        public async Task<string[]> SendCommandAsync(string command, int timeoutMs = 5000, CancellationToken cancellationToken = default)
        {
            if (_isInTransparentMode)
            {
                await SendTransparentAsync(Encoding.UTF8.GetBytes(command));
                return [];
            }

            var bytes = Encoding.UTF8.GetBytes(command + "\r\n");
            return await SendCommandAsync(bytes, timeoutMs, cancellationToken);
        }

        // The script feature's view of the line (ScriptFeature → AtCommandInstruction)
        async Task<IReadOnlyList<string>> Script.ISerialCommandManager.SendCommandAsync(string command, int timeoutMs, CancellationToken ct)
            => await SendCommandAsync(command, timeoutMs, ct);

        /// <summary>
        /// Sends a command to the port and await a response, or an UTF8 string. For now, all methods support this synchronous response testing. For binary data, we will later use the ReadBinaryAsync.
        /// </summary>
        /// <param name="buffer">The raw command bytes to write to the port</param>
        /// <param name="timeoutMs">Device timeout</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<string[]> SendCommandAsync(byte[] buffer, int timeoutMs = 5000, CancellationToken cancellationToken = default)
        {
            if (_port == null || !_port.IsOpen)
            {
                return new string[] { "ERROR" };
            }


            await _writeLock.WaitAsync();
            try
            {
                // Flush older potential contents
                while (_lineQueue.TryDequeue(out _)) { }

                _port.Write(buffer, 0, buffer.Length);
                MessageSent?.Invoke(Encoding.UTF8.GetString(buffer));

                var responseLines = new List<string>();
                var sw = Stopwatch.StartNew();
                bool complete = false;

                while (sw.ElapsedMilliseconds < timeoutMs)
                {
                    if (_lineQueue.TryDequeue(out var line))
                    {
                        responseLines.Add(line);
                        if (line.StartsWith("OK") || line.StartsWith("ERROR"))
                        {
                            complete = true;
                            break;
                        }
                    }
                    else
                    {
                        await Task.Run(() => _lineAvailable.WaitOne(50)).ConfigureAwait(false);
                    }
                }

                if (!complete)
                {
                    throw new DeviceException(DeviceErrorCode.Timeout, "Device timeout on AT-command");
                }

                return responseLines.ToArray();
            }
            finally
            {
                _writeLock.Release();
            }
        }
        public void HandleIncomingLine(string line)
        {
            // Handle URCs (including multiline ones)
            lock (_urcLock)
            {
                _recentUrcs.Enqueue(line);
                if (_recentUrcs.Count > 50)
                    _recentUrcs.Dequeue();

                for (int i = _pendingUrcWaiters.Count - 1; i >= 0; i--)
                {
                    var (match, tcs) = _pendingUrcWaiters[i];
                    if (line.Contains(match))
                    {
                        tcs.TrySetResult();
                        _pendingUrcWaiters.RemoveAt(i);
                    }
                }
            }

            if (string.IsNullOrEmpty(line))
                return;

            // Classic response lines → raise directly
            line = line.Trim('\r', '\n');
            string cleaned = ViewModels.AppSettingsViewModel.Instance.TrimDoubleQuotesOnIncomingDataEnabled
                && line.Length >= 2 && line[0] == '"' && line[^1] == '"'
                ? line[1..^1]
                : line;

            MessageReceived?.Invoke(cleaned);
        }

        public Task WaitForUrcAsync(string match, CancellationToken cancellationToken)
        {
            lock (_urcLock)
            {
                // Check if the match is already in recent URCs
                if (_recentUrcs.Any(line => line.Contains(match)))
                    return Task.CompletedTask;

                // Not yet seen: register a waiter
                var tcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                _pendingUrcWaiters.Add((match, tcs));

                cancellationToken.Register(() =>
                {
                    lock (_urcLock)
                    {
                        _pendingUrcWaiters.RemoveAll(w => w.Tcs == tcs);
                        tcs.TrySetCanceled(cancellationToken);
                    }
                });

                return tcs.Task;
            }
        }


        public async Task<byte[]> ReadBinaryAsync(int byteCount, int timeoutMs = 3000)
        {
            byte[] buffer = new byte[byteCount];
            int bytesRead = 0;
            var sw = Stopwatch.StartNew();
            var received = new List<byte>();
            lock (_binaryLock) _binaryReceived = received;   // the read loop stays the port's only reader

            while (bytesRead < byteCount && sw.ElapsedMilliseconds < timeoutMs)
            {
                int chunk;
                lock (_binaryLock)
                {
                    chunk = Math.Min(received.Count, byteCount - bytesRead);
                    received.CopyTo(0, buffer, bytesRead, chunk);
                    received.RemoveRange(0, chunk);
                }
                if (chunk > 0)
                    bytesRead += chunk;
                else
                    await Task.Delay(10);
            }

            lock (_binaryLock)
            {
                _binaryReceived = null;
                if (received.Count > 0) ProcessIncomingChunk(Encoding.UTF8.GetString(received.ToArray()));   // what follows the binary data is text again
            }
            return buffer.Take(bytesRead).ToArray();
        }

        public void Dispose()
        {
            ClosePort();
            IsOpen = false;
            _cts?.Dispose();
            _writeLock?.Dispose();
        }

        private int FindPlusSequence(List<byte> buffer)
        {
            for (int i = 0; i <= buffer.Count - 3; i++)
            {
                if (buffer[i] == '+' && buffer[i + 1] == '+' && buffer[i + 2] == '+')
                    return i;
            }
            return -1;
        }

        private int CalculateTransmitTimeMs(int bytes, int baudRate)
        {
            double bitsPerByte = 10; // 1 start + 8 data + 1 stop
            double totalBits = bytes * bitsPerByte;
            double seconds = totalBits / baudRate;
            return (int)Math.Ceiling(seconds * 1000);
        }


        [ObservableProperty]
        private bool isOpen;

        [ObservableProperty]
        private int baudRate;

        [ObservableProperty]
        private string portName;

        [ObservableProperty]
        private bool flowControl;

        private CancellationTokenSource? _cts;
        private readonly ISerialPortShim _port;
        private volatile bool _isInTransparentMode;
        private const int MaxBufferSize = 50;
    }
}
