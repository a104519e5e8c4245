/*
 * Opens a serial port through a command-mode lease from an ISerialPortRegistry and exposes its raw
 * stream. OpenAsync closes any current lease, acquires, sets the baud rate and 500 ms timeouts,
 * and opens. CloseAsync closes the port and releases the lease.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Coms
{
    public sealed class LeasedSerialTransport : ISerialTransport, IAsyncDisposable
    {
        private readonly ISerialPortRegistry _registry;
        private PortLease? _lease;

        public LeasedSerialTransport(ISerialPortRegistry registry) => _registry = registry;

        /// <summary>
        /// Open here means a lease is held, not that the SerialPort reports IsOpen.
        /// </summary>
        public bool IsOpen => _lease != null;
        public string PortName => _lease?.PortName ?? string.Empty;
        public Stream BaseStream => _lease?.SerialPort.BaseStream ?? throw new InvalidOperationException("Transport not open.");

        public async Task OpenAsync(string portName, int baudRate, CancellationToken ct = default)
        {
            if (IsOpen) await CloseAsync();
            var owner = new PortOwner("Product", "Product Controller");
            _lease = await _registry.AcquireAsync(portName, PortMode.CommandMode, owner, ct);

            try
            {
                var sp = _lease.SerialPort;
                sp.BaudRate = baudRate;
                sp.ReadTimeout = 500;
                sp.WriteTimeout = 500;
                sp.Open();
            }
            catch
            {
                // On a configure or open failure, the lease is released before rethrowing, so none
                // stays held.
                await CloseAsync();
                throw;
            }
        }

        public async Task CloseAsync()
        {
            var l = _lease;
            if (l != null)
            {
                try { if (l.SerialPort.IsOpen) l.SerialPort.Close(); } catch { }
                // If release throws, _lease stays set, so a later CloseAsync tries again.
                await _registry.ReleaseAsync(l);
                _lease = null;
            }
        }

        public async ValueTask DisposeAsync() => await CloseAsync();
    }
}
