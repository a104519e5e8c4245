/*
 * Contract for tracking serial ports and leasing them. A caller acquires a port in a PortMode for
 * an owner and later releases it. A BeginTransferAsync/EndTransferAsync pair moves a port from one
 * owner to another through a LeaseToken. PortsChanged and LeaseLost report list changes and ended
 * leases.
 */
using System.Collections.ObjectModel;

namespace scenter2.Coms;

public enum PortMode
{
    CommandMode,
    TransparentMode,
    RawExclusive
}

public enum LeaseLostReason
{
    Unknown,
    DeviceRemoved,
    ForcedByOther,
    SerialFault
}

public interface ISerialPortRegistry : IDisposable
{
    ReadOnlyObservableCollection<SerialPortInfo> Ports { get; }

    Task InitializeAsync();
    Task RefreshAsync();

    Task<PortLease> AcquireAsync(string portName, PortMode mode, PortOwner owner, CancellationToken ct = default);
    Task ReleaseAsync(PortLease lease);

    Task<LeaseToken> BeginTransferAsync(
        string portName,
        PortOwner fromOwner,
        PortOwner toOwner,
        PortMode toMode,
        Func<Task> onYield,
        CancellationToken ct = default);

    Task EndTransferAsync(LeaseToken token, Func<Task> onReacquired, CancellationToken ct = default);

    event EventHandler PortsChanged;
    event Action<LeaseLostEventArgs> LeaseLost;
}
