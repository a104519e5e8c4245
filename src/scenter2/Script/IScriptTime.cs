/*
 * Cancellable millisecond delay used by scripts, kept behind an interface.
 */
namespace scenter2.Script
{
    public interface IScriptTime
    {
        Task DelayAsync(int milliseconds, CancellationToken ct);
    }
}
