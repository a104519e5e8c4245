/*
 * Initialize supplies the UI DispatcherQueue. Work is then queued fire-and-forget through Enqueue,
 * or awaited through EnqueueAsync, which can optionally return a result.
 */
using Microsoft.UI.Dispatching;

namespace scenter2.Services
{

    public interface IDispatcherService
    {
        void Initialize(DispatcherQueue uiQueue);

        bool HasThreadAccess { get; }

        void Enqueue(Action action);

        Task EnqueueAsync(Action action);

        Task EnqueueAsync(Func<Task> func);

        Task<T> EnqueueAsync<T>(Func<Task<T>> func);
    }
}
