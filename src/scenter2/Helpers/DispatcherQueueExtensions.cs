/*
 * Wraps a callback posted to a DispatcherQueue in an awaitable Task. The action runs on the
 * queue's thread, and the task completes when the action returns or faults with the exception it
 * threw.
 */
using System;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;

namespace scenter2.Helpers;

public static class DispatcherQueueExtensions
{
    // Awaitable wrapper for TryEnqueue
    public static Task EnqueueAsync(this DispatcherQueue queue, Action action)
    {
        var tcs = new TaskCompletionSource();

        queue.TryEnqueue(() =>
        {
            try
            {
                action();
                tcs.SetResult();
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }
        });

        return tcs.Task;
    }
}
