using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Coms
{
    /// <summary>
    /// A raw, exclusive serial session (Debug Log widget), implemented by RawSerialSession.
    /// </summary>
    public interface IRawSerialSession : IAsyncDisposable
    {
        event Action<byte[]>? DataReceived;
        event Action<string>? Info;
        event Action<Exception>? Error;

        /// <summary>
        /// The session has an explicit open and close pair in addition to DisposeAsync from
        /// IAsyncDisposable.
        /// </summary>
        Task OpenAsync(string portName, int baudRate, CancellationToken ct = default);
        Task CloseAsync();
        /// <summary>
        /// Taking ReadOnlyMemory&lt;byte&gt; lets callers pass a slice of a larger buffer.
        /// </summary>
        Task WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken ct = default);
    }
}
