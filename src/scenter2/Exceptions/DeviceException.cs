/*
 * Exception that carries a DeviceErrorCode along with its message and inner exception.
 */
namespace scenter2.Exceptions;

public sealed class DeviceException : Exception {
    public DeviceErrorCode Code { get; }
    public DeviceException(DeviceErrorCode code, string message, Exception? inner = null) : base(message, inner) { Code = code; }
}
