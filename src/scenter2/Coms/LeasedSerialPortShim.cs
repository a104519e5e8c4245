/*
 * Presents a SerialPort-shaped API over a port obtained as a lease from an ISerialPortRegistry.
 * Settings written while no lease is held are stored as pending values and copied onto the port
 * when AcquireAsync or SwitchPortAsync binds one. Settings written while bound are stored and
 * applied at once. Getters read the live port first, then the pending value, then a built-in
 * default. ErrorReceived subscribers are kept in one combined delegate so they move from port to
 * port. The expected order is set PortName, AcquireAsync, Open, do I/O, then ReleaseAsync or
 * Dispose; I/O methods throw InvalidOperationException while nothing is bound.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Coms
{
    /// <summary>
    /// SerialPort wrapper that leases a physical COM and exposes a stable, lightweight API.
    /// </summary>
    public sealed class LeasedSerialPortShim : ISerialPortShim, IDisposable
    {
        /// <summary>
        /// Every acquire and release of the physical port goes through this registry.
        /// </summary>
        private readonly ISerialPortRegistry _registry;

        // Active lease & port
        private PortLease? _lease;
        /// <summary>
        /// The port that belongs to _lease. The two are set and cleared together under _gate, so
        /// _sp is null exactly when no lease is held.
        /// </summary>
        private SerialPort? _sp;

        // --- Desired settings (apply before/after Acquire) ---
        private string? _pendingPort;
        /// <summary>
        /// Pending values: null means the caller never set the value, so getters and
        /// ApplyPendingToPort_NoThrow fall back to the Default constants. They survive release and
        /// port switches, so the next bound port gets the same settings.
        /// </summary>
        private int? _pendingBaud;
        private int? _pendingReadTimeout;
        private int? _pendingWriteTimeout;
        private int? _pendingDataBits;
        private StopBits? _pendingStopBits;
        private Parity? _pendingParity;
        private Handshake? _pendingHandshake;
        private string? _pendingNewLine;
        private bool? _pendingDtr;
        private bool? _pendingRts;

        // Defaults used before the first Acquire
        private const int DefaultBaud = 115200;
        /// <summary>
        /// These defaults fill any unset value at every bind, not only the first. For example, a
        /// port bound with no ReadTimeout set gets 1000 ms.
        /// </summary>
        private const int DefaultReadTimeout = 1000;
        private const int DefaultWriteTimeout = 1000;
        private const int DefaultDataBits = 8;
        private const StopBits DefaultStopBits = StopBits.One;
        private const Parity DefaultParity = Parity.None;
        private const Handshake DefaultHandshake = Handshake.None;
        private const string DefaultNewLine = "\r\n";

        // ErrorReceived subscribers held until a port is acquired
        private SerialErrorReceivedEventHandler? _errorHandlers;

        // Simple lock to keep state coherent during switch/release
        private readonly object _gate = new();

        public LeasedSerialPortShim(ISerialPortRegistry registry)
        {
            _registry = registry;
        }

        /// <summary>
        /// Property-based API matching SerialPort.
        /// Setter only records intent; the port is acquired in AcquireAsync/SwitchPortAsync.
        /// </summary>
        public string PortName
        {
            // Reports the bound port's name if there is one, else the requested name, else an
            // empty string.
            get { return _sp?.PortName ?? _pendingPort ?? string.Empty; }
            set
            {
                // Setting this while a port is bound does not move the live port, and the getter
                // keeps reporting the bound name. AcquireAsync returns early while a lease is
                // held, so changing ports needs SwitchPortAsync.
                lock (_gate)
                {
                    _pendingPort = value; // Actual acquire happens in SwitchPortAsync / AcquireAsync
                }
            }
        }

        public int BaudRate
        {
            get { return _sp?.BaudRate ?? _pendingBaud ?? DefaultBaud; }
            set
            {
                lock (_gate)
                {
                    // The value is stored first so a later bind reuses it. TryApplyNow then pushes
                    // it to a bound port and discards any exception, so this setter never throws.
                    // The other setters below follow the same pattern.
                    _pendingBaud = value;
                    TryApplyNow(sp => sp.BaudRate = value);
                }
            }
        }

        public int ReadTimeout
        {
            get { return _sp?.ReadTimeout ?? _pendingReadTimeout ?? DefaultReadTimeout; }
            set
            {
                lock (_gate)
                {
                    _pendingReadTimeout = value;
                    TryApplyNow(sp => sp.ReadTimeout = value);
                }
            }
        }

        public int WriteTimeout
        {
            get { return _sp?.WriteTimeout ?? _pendingWriteTimeout ?? DefaultWriteTimeout; }
            set
            {
                lock (_gate)
                {
                    _pendingWriteTimeout = value;
                    TryApplyNow(sp => sp.WriteTimeout = value);
                }
            }
        }

        public int DataBits
        {
            get { return _sp?.DataBits ?? _pendingDataBits ?? DefaultDataBits; }
            set
            {
                lock (_gate)
                {
                    _pendingDataBits = value;
                    TryApplyNow(sp => sp.DataBits = value);
                }
            }
        }

        public StopBits StopBits
        {
            get { return _sp?.StopBits ?? _pendingStopBits ?? DefaultStopBits; }
            set
            {
                lock (_gate)
                {
                    _pendingStopBits = value;
                    TryApplyNow(sp => sp.StopBits = value);
                }
            }
        }

        public Parity Parity
        {
            get { return _sp?.Parity ?? _pendingParity ?? DefaultParity; }
            set
            {
                lock (_gate)
                {
                    _pendingParity = value;
                    TryApplyNow(sp => sp.Parity = value);
                }
            }
        }

        public Handshake Handshake
        {
            get { return _sp?.Handshake ?? _pendingHandshake ?? DefaultHandshake; }
            set
            {
                lock (_gate)
                {
                    _pendingHandshake = value;
                    TryApplyNow(sp => sp.Handshake = value);
                }
            }
        }

        public string NewLine
        {
            get { return _sp?.NewLine ?? _pendingNewLine ?? DefaultNewLine; }
            set
            {
                lock (_gate)
                {
                    _pendingNewLine = value;
                    TryApplyNow(sp => sp.NewLine = value);
                }
            }
        }

        public bool DtrEnable
        {
            // DTR and RTS have no default constant. When unset they read as false here, and
            // ApplyPendingToPort_NoThrow leaves the port's own value alone.
            get { return _sp?.DtrEnable ?? (_pendingDtr ?? false); }
            set
            {
                lock (_gate)
                {
                    _pendingDtr = value;
                    TryApplyNow(sp => sp.DtrEnable = value);
                }
            }
        }

        public bool RtsEnable
        {
            get { return _sp?.RtsEnable ?? (_pendingRts ?? false); }
            set
            {
                lock (_gate)
                {
                    _pendingRts = value;
                    TryApplyNow(sp => sp.RtsEnable = value);
                }
            }
        }

        public bool IsOpen
        {
            // False both when no port is bound and when a bound port has not been opened.
            get { return _sp?.IsOpen ?? false; }
        }

        public Stream BaseStream
        {
            // Throws rather than returning null, so callers must acquire before touching the
            // stream.
            get { return (_sp ?? throw new InvalidOperationException("Serial port not acquired yet.")).BaseStream; }
        }

        /// <summary> Forwarded event so existing ErrorReceived subscriptions keep working. </summary>
        public event SerialErrorReceivedEventHandler? ErrorReceived
        {
            add
            {
                lock (_gate)
                {
                    // The handler is attached to the live port right away and also recorded, so
                    // the next bind reattaches it to whatever port it installs.
                    if (_sp != null)
                        _sp.ErrorReceived += value!;
                    _errorHandlers = (SerialErrorReceivedEventHandler?)Delegate.Combine(_errorHandlers, value);
                }
            }
            remove
            {
                lock (_gate)
                {
                    // The handler is removed from both the live port and the stored delegate, so a
                    // later bind does not reattach it.
                    if (_sp != null)
                        _sp.ErrorReceived -= value!;
                    _errorHandlers = (SerialErrorReceivedEventHandler?)Delegate.Remove(_errorHandlers, value);
                }
            }
        }

        // ------- SerialPort-like methods -------

        public void Open()
        {
            // Opens only when not already open, so a second call does nothing.
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            if (!sp.IsOpen) sp.Open();
        }

        public void Close()
        {
            // Closes the port but keeps the lease. With no port bound this does nothing, and any
            // exception from Close is discarded.
            try { _sp?.Close(); } catch { /* swallow */ }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            sp.Write(buffer, offset, count);
        }

        public void Write(string text)
        {
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            sp.Write(text);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            // SerialPort.Read blocks until data arrives or ReadTimeout expires (1000 ms unless
            // set), and then throws TimeoutException.
            return sp.Read(buffer, offset, count);
        }

        public void DiscardInBuffer()
        {
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            sp.DiscardInBuffer();
        }

        public void DiscardOutBuffer()
        {
            var sp = _sp ?? throw new InvalidOperationException("Serial port not acquired.");
            sp.DiscardOutBuffer();
        }

        // ---- Lease lifecycle ----

        public async Task AcquireAsync(PortOwner owner, PortMode mode = PortMode.CommandMode, CancellationToken ct = default)
        {
            // Binds the port but does not open it; callers still call Open afterwards.
            PortLease lease;
            SerialPort sp;

            lock (_gate)
            {
                // A held lease makes this a no-op, even if PortName now names a different port.
                if (_lease != null)
                    return;
                if (string.IsNullOrWhiteSpace(_pendingPort))
                    throw new InvalidOperationException("PortName not set.");
            }

            // The registry call runs outside _gate because a lock cannot be held across await. If
            // it throws, no field has been changed.
            lease = await _registry.AcquireAsync(_pendingPort!, mode, owner, ct);
            sp = lease.SerialPort;

            lock (_gate)
            {
                _lease = lease;
                _sp = sp;

                // Settings are copied onto the port before it becomes visible to error
                // subscribers.
                ApplyPendingToPort_NoThrow(_sp);

                // Moves the remembered ErrorReceived subscribers onto the newly bound port.
                if (_errorHandlers != null)
                    _sp.ErrorReceived += _errorHandlers;
            }
        }

        public async Task SwitchPortAsync(string newPort, PortOwner owner, PortMode mode, CancellationToken ct = default)
        {
            PortLease? oldLease = null;
            SerialPort? oldSp = null;

            // Detach current port first
            lock (_gate)
            {
                // The old port is detached while still under the lock, so no error handler fires
                // on it after the switch starts.
                oldSp = _sp;
                if (oldSp != null && _errorHandlers != null)
                {
                    try { oldSp.ErrorReceived -= _errorHandlers; } catch { }
                }
                // With both fields cleared, I/O calls made during the switch throw
                // InvalidOperationException instead of using the old port.
                oldLease = _lease;
                _lease = null;
                _sp = null;

                _pendingPort = newPort; // set new target
            }

            // Close old without holding the gate
            try
            {
                // Close and release run outside the lock because release is awaited. Their
                // failures are ignored so the switch always goes on to the new acquire.
                if (oldSp?.IsOpen == true)
                    oldSp.Close();
            }
            catch { /* ignore */ }

            if (oldLease != null)
            {
                try { await _registry.ReleaseAsync(oldLease); } catch { }
            }

            // Acquire new
            var newLease = await _registry.AcquireAsync(newPort, mode, owner, ct);
            // If the acquire above throws, the shim holds no lease, and _pendingPort already names
            // newPort.
            var newSp = newLease.SerialPort;

            lock (_gate)
            {
                _lease = newLease;
                _sp = newSp;

                // The new port gets the same pending settings as the old one, so baud rate,
                // timeouts and the rest carry over; the port is not opened here.
                ApplyPendingToPort_NoThrow(_sp);

                if (_errorHandlers != null)
                    _sp.ErrorReceived += _errorHandlers;
            }
        }

        public async Task ReleaseAsync()
        {
            PortLease? lease;
            SerialPort? sp;

            lock (_gate)
            {
                // State is detached under the lock, and close and release follow outside it. A
                // second call finds a null lease and port and does nothing.
                lease = _lease;
                _lease = null;
                sp = _sp;
                if (sp != null && _errorHandlers != null)
                {
                    try { sp.ErrorReceived -= _errorHandlers; } catch { }
                }
                _sp = null;
            }

            try { if (sp?.IsOpen == true) sp.Close(); } catch { }

            if (lease != null)
            {
                // Release errors are discarded, so the shim always ends with no lease even if the
                // registry failed.
                try { await _registry.ReleaseAsync(lease); } catch { }
            }
        }

        /// <summary>
        /// Runs the same teardown as ReleaseAsync by blocking on it. Pending settings and stored
        /// handlers stay in place.
        /// </summary>
        public void Dispose()
        {
            // Deterministic teardown in case you also use 'using' at call sites:
            try { ReleaseAsync().GetAwaiter().GetResult(); } catch { }
        }

        // ---- Helpers ----

        private void TryApplyNow(Action<SerialPort> apply)
        {
            // Callers already hold _gate. With nothing bound, only the pending value recorded by
            // the setter remains.
            var sp = _sp;
            if (sp == null) return;
            try { apply(sp); } catch { /* port closed etc. */ }
        }

        /// <summary>
        /// Sets baud rate, data bits, parity, stop bits, handshake, both timeouts and NewLine in
        /// that order. One try block wraps them all, so the first assignment that throws skips
        /// every one after it.
        /// </summary>
        private void ApplyPendingToPort_NoThrow(SerialPort sp)
        {
            try
            {
                sp.BaudRate = _pendingBaud ?? DefaultBaud;
                sp.DataBits = _pendingDataBits ?? DefaultDataBits;
                sp.Parity = _pendingParity ?? DefaultParity;
                sp.StopBits = _pendingStopBits ?? DefaultStopBits;
                sp.Handshake = _pendingHandshake ?? DefaultHandshake;
                sp.ReadTimeout = _pendingReadTimeout ?? DefaultReadTimeout;
                sp.WriteTimeout = _pendingWriteTimeout ?? DefaultWriteTimeout;
                sp.NewLine = _pendingNewLine ?? DefaultNewLine;
                // DTR and RTS are set only when the caller chose a value; otherwise the port keeps
                // its current state.
                if (_pendingDtr.HasValue) sp.DtrEnable = _pendingDtr.Value;
                if (_pendingRts.HasValue) sp.RtsEnable = _pendingRts.Value;
            }
            catch { /* ignore apply errors on first bind */ }
        }
    }
}
