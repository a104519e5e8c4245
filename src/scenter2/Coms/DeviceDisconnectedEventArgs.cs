/*
 * Carries why a device connection ended: a reason code, a text message and, when there is one, the
 * exception that caused it, all fixed at construction.
 */
using System;

namespace scenter2.Coms
{
    public sealed class DeviceDisconnectedEventArgs : EventArgs
    {
        public DisconnectionReason Reason { get; }
        public string Message { get; }
        public Exception Exception { get; }

        public DeviceDisconnectedEventArgs(DisconnectionReason reason, string message, Exception exception = null)
        {
            Reason = reason;
            Message = message;
            Exception = exception;
        }
    }
}
