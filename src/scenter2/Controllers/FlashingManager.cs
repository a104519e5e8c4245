/*
 * Flashes a firmware image to a serial-attached module over XModem while temporarily taking the
 * port away from the product's command channel. FlashAsync validates its inputs and asks the port
 * registry to transfer the port from the product owner to a flasher owner; on yield, the command
 * manager is suspended and its shim is released. The port is then opened at the current baud rate
 * to send a baud-switch command, reopened at the flashing rate, and the XModem send is run. XModem
 * events go through the dispatcher to update Progress, the packet total and FlashingState, and
 * StateChanged re-raises each state change. The finally block unhooks the handlers and, where they
 * were obtained, releases the flasher lease and ends the transfer, which reacquires the shim in
 * command mode and resumes the command manager.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using XModemProtocol;
using XModemProtocol.EventData;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Exceptions;
using scenter2.Services;

namespace scenter2.Controllers
{
    public partial class FlashingManager : ObservableObject
    {
        private readonly ProductController _controller;
        private readonly ISerialPortRegistry _registry;
        private readonly IDispatcherService _dispatcher;

        private readonly SerialCommandManager _scm;
        /// <summary>
        /// Must be a LeasedSerialPortShim at run time, because the transfer callbacks cast it to
        /// that type to release and reacquire it.
        /// </summary>
        private readonly ISerialPortShim _scmPortShim;
        /// <summary>
        /// Identity that holds the port in normal operation; the flasher owner is derived from its
        /// OwnerId and the shim is reacquired with it.
        /// </summary>
        private readonly PortOwner _ownerProduct;
        /// <summary>
        /// Replaced on each FlashAsync call and kept afterwards so Cancel can reach the transfer in
        /// progress.
        /// </summary>
        private XModemCommunicator? _xmodem;

        [ObservableProperty]
        private FlashingState flashingState;

        [ObservableProperty]
        private int progress;

        /// <summary>
        /// Fraction of packets sent: with 200 packets built and Progress at 50, this is 50 / 200.0
        /// = 0.25. _maxProgress is a double, so this is not integer division, and it starts at 1 so
        /// the value is defined before packets are counted.
        /// </summary>
        public double ProgressPercent =>
            Progress / _maxProgress;

        /// <summary>
        /// The same fraction scaled to 0–100 and rounded, so 0.254 gives 25.
        /// </summary>
        public int ProgressPercentInt =>
            (int)Math.Round(ProgressPercent * 100);

        public event Action<FlashingState>? StateChanged;
        private double _maxProgress = 1;

        public FlashingManager(ProductController controller, ISerialPortRegistry registry, IDispatcherService dispatcher)
        {
            _controller = controller;
            _registry = registry;
            _dispatcher = dispatcher;
            _scm = _controller.Scm;
            _scmPortShim = _controller.Shim;
            _ownerProduct = _controller.Owner;
        }

        /// <summary>
        /// The event handlers below discard the returned task, so XModem callbacks do not wait for
        /// the UI update to run.
        /// </summary>
        private Task UI(Action a) => _dispatcher.EnqueueAsync(a);

        public async Task FlashAsync(string filePath, int currentBaudRate, int flashingBaudRate, CancellationToken ct = default)
        {

            // Validation runs before the try block, so these DeviceExceptions reach the caller
            // unwrapped and FlashingState is not changed.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                throw new DeviceException(DeviceErrorCode.InvalidArgument, $"File not found: {filePath}");

            byte[] data = File.ReadAllBytes(filePath);
            if (data.Length == 0)
                throw new DeviceException(DeviceErrorCode.InvalidArgument, "Firmware file is empty.");

            if (currentBaudRate <= 0 || flashingBaudRate <= 0)
                throw new DeviceException(DeviceErrorCode.InvalidArgument, "Invalid baud rate.");

            var ownerProduct = _ownerProduct;
            // A distinct owner derived from the product's id, so the registry can tell the flasher
            // apart from the product during the transfer.
            var ownerFlasher = new PortOwner("flasher:" + ownerProduct.OwnerId, "Firmware Flasher");
            var portName = _scm.PortName;

            _xmodem = new XModemCommunicator();
            // wire XModem events (marshal to UI)
            EventHandler<PacketsBuiltEventArgs> onPacketsBuilt = (s, e) => UI(() =>
            {
                // Math.Max keeps the divisor at least 1 when zero packets are reported, so
                // ProgressPercent never divides by zero.
                _maxProgress = Math.Max(1, e.Packets.Count);
                // The percent properties are computed, so a change of the total has to raise their
                // notifications explicitly.
                OnPropertyChanged(nameof(ProgressPercent));
                OnPropertyChanged(nameof(ProgressPercentInt));
            });
            EventHandler<PacketToSendEventArgs> onPacketToSend = (s, e) => UI(() => Progress = e.PacketNumber);
            EventHandler<CompletedEventArgs> onCompleted = (s, e) => UI(() => FlashingState = FlashingState.Completed);
            EventHandler<AbortedEventArgs> onAborted = (s, e) => UI(() => FlashingState = FlashingState.Failed);
            _xmodem.PacketsBuilt += onPacketsBuilt;
            _xmodem.PacketToSend += onPacketToSend;
            _xmodem.Completed += onCompleted;
            _xmodem.Aborted += onAborted;

            PortLease? flLease = null;
            LeaseToken? token = null;

            try
            {
                // === 1) SUSPEND/RELEASE TX AND DISPOSER 
                token = await _registry.BeginTransferAsync(
                    portName,
                    ownerProduct,
                    ownerFlasher,
                    PortMode.RawExclusive,
                    onYield: async () =>
                    {
                        // Runs when the product owner yields the port: the command manager stops
                        // first, then its shim gives up its lease, so no command traffic is
                        // written once the flasher takes over.
                        await _scm.SuspendAsync();
                        await ((LeasedSerialPortShim)_scmPortShim).ReleaseAsync();
                    },
                    ct: ct);

                // === 2) CONNECT AND SWITCH BAUD
                flLease = await _registry.AcquireAsync(portName, PortMode.RawExclusive, ownerFlasher, ct);
                var sp = flLease.SerialPort;
                sp.ReadTimeout = 10000;
                sp.WriteTimeout = 10000;
                sp.Handshake = Handshake.None;
                
                // Set on the calling context directly, unlike the XModem event updates, which go
                // through the dispatcher.
                FlashingState = FlashingState.Preparing;

                ct.ThrowIfCancellationRequested();

                // IMPORTANT: use the baud rate that your module uses at flash start (not flashingBaudRate)
                sp.BaudRate = currentBaudRate;
                if (!sp.IsOpen) sp.Open();
                // Setting the modem control lines can throw IOException on ports without them,
                // such as a pseudo-terminal; that failure is ignored and flashing continues.
                try { sp.DtrEnable = true; sp.RtsEnable = true; } catch (IOException) { /* a pty has no modem lines */ }

                // Clears bytes left from the previous owner before the baud-switch command is
                // written.
                sp.DiscardInBuffer();
                sp.DiscardOutBuffer();
                sp.NewLine = "\r";

                // Ask module to switch it's baudrate temporarly to flashing baudrate 
                sp.Write($"AT+USYFWUS={flashingBaudRate}\r");

                // Gives the module 300 ms to answer; the reply is then read and dropped, and read
                // errors are ignored, so the answer is never checked.
                await Task.Delay(300, ct);
                try
                {
                    sp.ReadExisting();
                }
                catch { }

                // The baud rate is changed while the port is closed, then the port is reopened,
                // e.g. moving from 115200 to 921600, and both buffers are cleared again.
                sp.Close();
                sp.BaudRate = flashingBaudRate;
                sp.Open();
                sp.DiscardInBuffer();
                sp.DiscardOutBuffer();

                // === 3) FLASH (XMODEM) ===
                _xmodem.Port = sp;
                _xmodem.Data = data;
                FlashingState = FlashingState.Flashing;

                // Send is synchronous, so it runs on a thread-pool thread; the token only stops it
                // from starting, while Cancel stops a running transfer through CancelOperation.
                await Task.Run(() => _xmodem.Send(), ct);
                sp.Close();
                // The Completed event may already have set the state through the dispatcher; this
                // covers the case where it has not, and leaves Failed or Cancelled as they are.
                if (FlashingState == FlashingState.Flashing)
                {
                    FlashingState = FlashingState.Completed;
                } 
            }
            catch (OperationCanceledException)
            {
                FlashingState = FlashingState.Cancelled;
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the transfer setup, is wrapped in a
                // DeviceException that keeps the original as its inner exception.
                FlashingState = FlashingState.Failed;
                throw new DeviceException(DeviceErrorCode.Unknown, "Flashing failed", ex);
            }
            finally
            {
                // Unhooked on success, failure and cancellation alike, so this communicator sends
                // no further updates to the dispatcher.
                _xmodem.PacketsBuilt -= onPacketsBuilt;
                _xmodem.PacketToSend -= onPacketToSend;
                _xmodem.Completed -= onCompleted;
                _xmodem.Aborted -= onAborted;
                if (flLease != null)
                {
                    // Errors from cleanup are swallowed so they never replace the exception
                    // already being thrown.
                    try { await _registry.ReleaseAsync(flLease); } catch { }
                }
                if (token != null)
                {
                    try
                    {
                        // Uses CancellationToken.None so the command channel is restored even when
                        // ct has been cancelled.
                        await _registry.EndTransferAsync(
                            token,
                            onReacquired: async () =>
                            {
                                // reopen TX shim with same owner
                                await ((LeasedSerialPortShim)_scmPortShim).AcquireAsync(ownerProduct, PortMode.CommandMode, CancellationToken.None);
                                // Resume runs only after the shim has reacquired the port in
                                // CommandMode with the original owner.
                                await _scm.ResumeAsync();
                            },
                            ct: CancellationToken.None);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Asks the current communicator to stop and marks the state Cancelled at once, without
        /// waiting for FlashAsync to return.
        /// </summary>
        public void Cancel()
        {
            // Cooperative cancel for XModem transfer
            _xmodem?.CancelOperation();
            FlashingState = FlashingState.Cancelled;
        }

        partial void OnFlashingStateChanged(FlashingState oldValue, FlashingState newValue)
        {
            // Re-raises each FlashingState change, whether it comes from FlashAsync, the XModem
            // handlers or Cancel, on whichever thread made it.
            StateChanged?.Invoke(newValue);
        }

        partial void OnProgressChanged(int oldValue, int newValue)
        {
            OnPropertyChanged(nameof(ProgressPercent));
            OnPropertyChanged(nameof(ProgressPercentInt));
        }
    }
}
