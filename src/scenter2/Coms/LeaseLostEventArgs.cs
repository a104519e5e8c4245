/*
 * Event data saying a port lease was lost: which port, the reason, and the new owner when one is
 * known, otherwise null.
 */
using System;

namespace scenter2.Coms
{
    // Args
    public sealed class LeaseLostEventArgs : EventArgs
    {
        public string PortName { get; }
        public LeaseLostReason Reason { get; }
        public PortOwner? NewOwner { get; }
        public LeaseLostEventArgs(string portName, LeaseLostReason reason, PortOwner? newOwner = null)
        { PortName = portName; Reason = reason; NewOwner = newOwner; }
    }
}
