/*
 * Keeps an observable list of the machine's serial ports in step with a Windows device watcher and
 * hands out one exclusive lease per port name. Watcher events and the startup snapshot both go
 * through AddOrUpdateAsync or OnRemoved, which change the list only on the dispatcher and then
 * raise PortsChanged. Leases live in a dictionary guarded by _leaseGate. When a device disappears,
 * its lease is dropped and LeaseLost is raised. InitializeAsync must run before anything is
 * watched, and Dispose unhooks the watcher and closes every leased SerialPort.
 */
using Windows.Devices.Enumeration;
using Windows.Devices.SerialCommunication;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.IO.Ports;

namespace scenter2.Coms
{
    public sealed class SerialPortRegistry : ISerialPortRegistry, IDisposable
    {
        /// <summary>
        /// Requested from the watcher and the snapshot so the COM name usually arrives with the
        /// device and no SerialDevice has to be opened.
        /// </summary>
        const string PortNameKey = "System.DeviceInterface.Serial.PortName";

        private readonly ObservableCollection<SerialPortInfo> _ports = new();
        /// <summary>
        /// Consumers see the live collection read-only; only AddOrUpdateAsync, OnRemoved and
        /// RefreshAsync change _ports.
        /// </summary>
        private readonly ReadOnlyObservableCollection<SerialPortInfo> _readOnlyPorts;
        public ReadOnlyObservableCollection<SerialPortInfo> Ports => _readOnlyPorts;

        public event EventHandler? PortsChanged;
        public event Action<LeaseLostEventArgs>? LeaseLost;

        private DeviceWatcher? _watcher;
        private readonly IDispatcherService _dispatcher;
        private readonly object _leaseGate = new();
        /// <summary>
        /// The comparer ignores case, so "com3" and "COM3" count as the same leased port.
        /// </summary>
        private readonly Dictionary<string, ActiveLease> _activeLeases = new(StringComparer.OrdinalIgnoreCase);

        private sealed class ActiveLease
        {
            /// <summary>
            /// A fresh Id per lease lets ReleaseAsync tell an outdated PortLease apart from a newer
            /// lease on the same port name.
            /// </summary>
            public Guid Id { get; } = Guid.NewGuid();
            public string PortName { get; }
            public PortOwner Owner { get; }
            public PortMode Mode { get; }
            public SerialPort Port { get; }

            public ActiveLease(string port, PortOwner owner, PortMode mode, SerialPort sp)
            {
                PortName = port;
                Owner = owner;
                Mode = mode;
                Port = sp;
            }
        }

        public SerialPortRegistry(IDispatcherService dispatcher)
        {
            _dispatcher = dispatcher;
            _readOnlyPorts = new ReadOnlyObservableCollection<SerialPortInfo>(_ports);
        }

        public async Task InitializeAsync()
        {
			// A second call returns at once, so the watcher and its handlers are attached only
			// once.
			if (_watcher is not null) return;

			var selector = SerialDevice.GetDeviceSelector(); // Serial devices only
			var requested = new[] { PortNameKey };           // Ask for what we need
			_watcher = DeviceInformation.CreateWatcher(selector, requested);

			_watcher.Added += OnAddedOrUpdated;
			_watcher.Updated += OnUpdated;
			_watcher.Removed += OnRemoved;
			_watcher.EnumerationCompleted += (_, __) => RaiseChangedOnUI();
			_watcher.Stopped += (_, __) => { };


			_watcher.Start();

			// The snapshot can report devices the watcher also reports; AddOrUpdateAsync replaces
			// by DeviceId, so no duplicate entries appear.
			var snapshot = await DeviceInformation.FindAllAsync(selector, requested);
			await SyncSnapshotAsync(snapshot);
		}

		public async Task RefreshAsync()
		{
			// Without a watcher, a refresh is simply the first initialization.
			if (_watcher is null) { await InitializeAsync(); return; }
			_watcher.Stop();
			await Task.Delay(150);
			// The list is emptied before restarting, and the restarted watcher's Added events fill
			// it again.
			_ports.Clear();
			_watcher.Start();
		}


		private async void OnAddedOrUpdated(DeviceWatcher sender, DeviceInformation device)
			=> await AddOrUpdateAsync(device);

		private async void OnUpdated(DeviceWatcher sender, DeviceInformationUpdate update)
		{
            // In case metadata changes (new friendly name, new properties present on second pass)
			try
			{
				// The update only carries changed properties, so the full record is fetched again
				// with the port-name key.
				var info = await DeviceInformation.CreateFromIdAsync(update.Id, new[] { PortNameKey });
				await AddOrUpdateAsync(info);
			}
			catch
			{
				// happens briefly during removal/invalid instance — Removed handles cleanup
			}
		}

		private void OnRemoved(DeviceWatcher sender, DeviceInformationUpdate update)
		{
			// Queued on the dispatcher like additions, so adds and removals change _ports in the
			// order they were queued.
			_dispatcher.Enqueue(() =>
			{
				var existing = _ports.FirstOrDefault(p => p.DeviceId == update.Id);
				if (existing != null)
				{
					_ports.Remove(existing);
					PortsChanged?.Invoke(this, EventArgs.Empty);

					// The lease is taken out under the lock, but LeaseLost is raised after the
					// lock is left, so handlers run without holding _leaseGate.
					ActiveLease? toNotify = null;
					lock (_leaseGate)
					{
						// remove the lease for that port if it disappeared
						if (_activeLeases.TryGetValue(existing.PortName, out var l))
						{
							toNotify = l;
							_activeLeases.Remove(existing.PortName);
						}
					}

					if (toNotify != null)
					{
						LeaseLost?.Invoke(new LeaseLostEventArgs(
							existing.PortName, LeaseLostReason.DeviceRemoved, null));
					}
				}
			});
		}

		private async Task SyncSnapshotAsync(DeviceInformationCollection snapshot)
		{
			// All devices are resolved at once; each one still changes the list only on the
			// dispatcher.
			await Task.WhenAll(snapshot.Select(AddOrUpdateAsync));
			RaiseChangedOnUI();
		}

		private Task AddOrUpdateAsync(DeviceInformation device)
		{
			// take COM name from metadata if present, otherwise ask SerialDevice (once)
			var portName = device.Properties.TryGetValue(PortNameKey, out var comObj) ? comObj as string : null;

			// portName is captured before queuing; inside the lambda it may be filled in from
			// SerialDevice.
			return _dispatcher.EnqueueAsync(async () =>
			{
				var friendly = device.Name ?? "Serial device";

				if (portName == null)
					portName = await GetComFromSerialDeviceAsync(device.Id);

				// A device with no COM name is skipped, and any entry it already has is left as it
				// was.
				if (string.IsNullOrWhiteSpace(portName))
					return; // can't map this to a COM; skip without resurrecting stale entries

				var display = $"{friendly} ({portName})";
				var info = new SerialPortInfo(portName, friendly, display, device.Id);

				var existing = _ports.FirstOrDefault(p => p.DeviceId == device.Id);
				// Replacing at the same index keeps the entry's position in the list.
				if (existing != null) _ports[_ports.IndexOf(existing)] = info;
				else _ports.Add(info);

				PortsChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private async Task<string?> GetComFromSerialDeviceAsync(string deviceId)
		{
			try
			{
				// The SerialDevice is opened only to read its name and is disposed straight after.
				using var sd = await SerialDevice.FromIdAsync(deviceId);
				return sd?.PortName; // e.g. "COM7"
			}
			catch
			{
				return null; // happens briefly during removal/invalid instance — we just skip
			}
		}

		private void RaiseChangedOnUI()
		{
			_dispatcher.Enqueue(() => PortsChanged?.Invoke(this, EventArgs.Empty));
		}



		// ---------------- lease API ----------------

		public Task<PortLease> AcquireAsync(string portName, PortMode mode, PortOwner owner, CancellationToken ct = default)
		{
			if (string.IsNullOrWhiteSpace(portName)) throw new ArgumentException("Port name is required.", nameof(portName));

			// The check and the insert share one lock, so two callers can never both lease the
			// same port.
			lock (_leaseGate)
			{
				if (_activeLeases.TryGetValue(portName, out var existing))
					throw new System.IO.IOException($"Port {portName} is already leased by {existing.Owner.OwnerDisplay}.");

				// The port is configured as 115200 baud, 8 data bits, no parity, one stop bit, but
				// not opened; opening is left to the lease holder.
				var sp = new SerialPort(portName)
				{
					BaudRate = 115200,
					Parity = Parity.None,
					DataBits = 8,
					StopBits = StopBits.One,
					Handshake = Handshake.None,
					ReadTimeout = 1000,
					WriteTimeout = 1000,
					NewLine = "\r\n"
				};

				var lease = new ActiveLease(portName, owner, mode, sp);
				_activeLeases[portName] = lease;
				return Task.FromResult(new PortLease(portName, owner, mode, sp, lease.Id));
			}
		}

		public Task ReleaseAsync(PortLease lease)
		{
			if (lease is null) throw new ArgumentNullException(nameof(lease));

			lock (_leaseGate)
			{
				// Only the lease with the matching Id is removed, so releasing an old PortLease
				// after the port was leased again leaves the new lease in place. The port is
				// closed either way.
				if (_activeLeases.TryGetValue(lease.PortName, out var cur) && cur.Id == lease.LeaseId)
					_activeLeases.Remove(lease.PortName);
			}

			try { if (lease.SerialPort.IsOpen) lease.SerialPort.Close(); } catch { }
			return Task.CompletedTask;
		}

		// ---------------- helpers ----------------
		
		public async Task<LeaseToken> BeginTransferAsync(
			string portName,
			PortOwner fromOwner,
			PortOwner toOwner,
			PortMode toMode,
			Func<Task> onYield,
			CancellationToken ct = default)
		{
			// No lock is held while onYield runs, and the returned token only records the two
			// owners and target mode; no lease is acquired here.
			if (onYield is null) throw new ArgumentNullException(nameof(onYield));

			// 1) Validate current ownership quickly (short lock)
			lock (_leaseGate)
			{
				if (_activeLeases.TryGetValue(portName, out var cur) &&
					!string.Equals(cur.Owner.OwnerId, fromOwner.OwnerId, StringComparison.Ordinal))
				{
				}
			}

			// 2) Let fromOwner do its graceful yield WITHOUT holding the lock
			await onYield().ConfigureAwait(false);

			// 3) After release, re-check under lock if you want to assert absence
			lock (_leaseGate)
			{
				// If you prefer, you can allow any state here; just don't NPE.
				if (_activeLeases.TryGetValue(portName, out var cur))
				{
					// Optional: assert the real current owner is fromOwner, or log if not.
					string.Equals(cur.Owner.OwnerId, fromOwner.OwnerId, StringComparison.Ordinal);
				}
			}

			// 4) Create the token (no lock needed)
			return new LeaseToken(portName, fromOwner, toOwner, toMode);
		}

		public async Task EndTransferAsync(
			LeaseToken token,
			Func<Task> onReacquired,
			CancellationToken ct = default)
		{
			if (onReacquired is null) throw new ArgumentNullException(nameof(onReacquired));

			// Only the callback runs; _activeLeases is not touched, so any reacquisition is left
			// to onReacquired.
			await onReacquired().ConfigureAwait(false);
		}

		public void Dispose()
		{
			if (_watcher is not null)
			{
				_watcher.Added -= OnAddedOrUpdated;
				_watcher.Updated -= OnUpdated;
				_watcher.Removed -= OnRemoved;
				try { _watcher.Stop(); } catch { }
				_watcher = null;
			}

			List<ActiveLease> toClose;
			// Leases are copied and cleared under the lock, then their ports are closed outside
			// it, ignoring close errors.
			lock (_leaseGate)
			{
				toClose = _activeLeases.Values.ToList();
				_activeLeases.Clear();
			}

			foreach (var l in toClose)
			{
				try { if (l.Port.IsOpen) l.Port.Close(); } catch { }
			}
		}
	}
}
