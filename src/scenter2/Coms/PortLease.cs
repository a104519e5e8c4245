/*
 * Holds one granted port lease: the port name, owner, mode and the SerialPort to use. Only this
 * assembly can create a lease or read its LeaseId.
 */
using System;

namespace scenter2.Coms
{
    // Lease
    public sealed class PortLease
    {
        internal PortLease(string portName, PortOwner owner, PortMode mode,
                           System.IO.Ports.SerialPort serialPort, Guid leaseId)
        {
            PortName = portName;
            Owner = owner;
            Mode = mode;
            SerialPort = serialPort;
            LeaseId = leaseId;
        }
        public string PortName { get; }
        public PortMode Mode { get; }
        public PortOwner Owner { get; }
        public System.IO.Ports.SerialPort SerialPort { get; }
        internal Guid LeaseId { get; }
    }
}
