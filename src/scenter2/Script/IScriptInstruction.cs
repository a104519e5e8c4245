/*
 * One executable script step, run asynchronously against a shared ScriptContext with cancellation.
 */
namespace scenter2.Script
{
    public interface IScriptInstruction
    {
        /// <summary>
        /// 執行指令
        /// </summary>
        Task ExecuteAsync(ScriptContext context, CancellationToken cancellationToken);
    }
}
