/*
 * Async open and close of a named port at a given baud rate, with the raw Stream used for IO.
 */
namespace scenter2.Coms;

// 物理 port 只負責 IO；不知道「誰在用」與「什麼模式」
public interface ISerialTransport : IAsyncDisposable
{
    bool IsOpen { get; }
    string PortName { get; }

    Task OpenAsync(string portName, int baudRate, CancellationToken ct = default);
    Task CloseAsync();
    Stream BaseStream { get; }
}
