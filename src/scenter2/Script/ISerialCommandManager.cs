/*
 * Sends one command with a timeout and cancellation and returns the response as a list of strings.
 */
namespace scenter2.Script
{
    public interface ISerialCommandManager
    {
        Task<IReadOnlyList<string>> SendCommandAsync(string command, int timeoutMs, CancellationToken ct);
    }
}
