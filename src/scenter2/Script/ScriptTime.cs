namespace scenter2.Script
{
    /// <summary>
    /// Wall-clock time for WAIT lines.
    /// </summary>
    public sealed class ScriptTime : IScriptTime
    {
        /// <summary>
        /// A cancelled token ends the wait by throwing TaskCanceledException instead of completing.
        /// </summary>
        public Task DelayAsync(int milliseconds, CancellationToken ct) => Task.Delay(milliseconds, ct);
    }
}
