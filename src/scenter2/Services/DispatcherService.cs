/*
 * Runs work on the UI thread's DispatcherQueue once Initialize has supplied it. Every method runs
 * the work inline when no queue is set or the caller is already on that thread, and otherwise
 * posts it to the queue. The async overloads return a task that finishes when the posted work
 * does.
 */
using scenter2.Helpers;
using Microsoft.UI.Dispatching;
using System;
using System.Threading.Tasks;
namespace scenter2.Services
{
    public class DispatcherService : IDispatcherService
    {
        private DispatcherQueue _uiQueue;

        public void Initialize(DispatcherQueue uiQueue)
        {
            _uiQueue = uiQueue;
        }

        /// <summary>
        /// This is false before Initialize, so callers that check it then will treat themselves as
        /// off the UI thread.
        /// </summary>
        public bool HasThreadAccess => _uiQueue?.HasThreadAccess ?? false;

        public void Enqueue(Action action)
        {
            if (_uiQueue == null)
            {
                action.Invoke();
                return;
            }

            if (HasThreadAccess)
            {
                action.Invoke();
            }
            else
            {
                _uiQueue.TryEnqueue(() => action.Invoke());
            }
        }

        public Task EnqueueAsync(Action action)
        {
            if (_uiQueue == null || HasThreadAccess)
            {
                action.Invoke();
                return Task.CompletedTask;
            }

            return _uiQueue.EnqueueAsync(action);
        }

        public Task EnqueueAsync(Func<Task> func)
        {
            // On the inline path, an exception thrown synchronously by func reaches the caller
            // directly. On the queued path it is caught and set on the returned task.
            if (_uiQueue == null || HasThreadAccess)
            {
                return func.Invoke();
            }

            // The TaskCompletionSource links the queued async lambda, which TryEnqueue cannot
            // await, to the caller. The task completes or faults only after func's own task
            // finishes.
            var tcs = new TaskCompletionSource();
            _uiQueue.TryEnqueue(async () =>
            {
                try
                {
                    await func().ConfigureAwait(false);
                    tcs.SetResult();
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        public Task<T> EnqueueAsync<T>(Func<Task<T>> func)
        {
            if (_uiQueue == null || HasThreadAccess)
            {
                return func.Invoke();
            }

            var tcs = new TaskCompletionSource<T>();
            _uiQueue.TryEnqueue(async () =>
            {
                try
                {
                    var result = await func().ConfigureAwait(false);
                    tcs.SetResult(result);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }
    }
}
