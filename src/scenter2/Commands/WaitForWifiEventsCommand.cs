/*
 * Waits up to 60 seconds for two controller messages, one starting with +UEWLU: and one starting
 * with +UEWSNU, in either order, and returns true only when both arrive. A local handler on
 * MessageReceived completes two task sources, and the finally block removes it.
 */
using System.Windows;
using scenter2.Models;

namespace scenter2.Commands;

public class WaitForWifiEventsCommand : IProductCommand<bool>
{
    private WifiConnection _wifiDevice;
    
    public WaitForWifiEventsCommand(WifiConnection CurrentConnection)
    {
        _wifiDevice = CurrentConnection ?? throw new ArgumentNullException(nameof(CurrentConnection), "CurrentConnection cannot be null.");
    }
    
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        // RunContinuationsAsynchronously keeps the awaiting code from running inside the event
        // handler when TrySetResult is called; TrySetResult ignores repeat messages.
        var linkUpTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        var networkUpTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        // handler that checks incoming messages for the events we are waiting for,
        // giving up after some time if we don't see them
        void handler(string message)
        {
            if (message.StartsWith("+UEWLU:"))
                linkUpTcs.TrySetResult(true);

            if (message.StartsWith("+UEWSNU"))
                networkUpTcs.TrySetResult(true);
        }

        // The subscription happens here, so messages raised before this point are not seen.
        controller.MessageReceived += handler;

        try
        {
            // Wait for both events or timeout after 60 seconds
            var timeoutTask = Task.Delay(TimeSpan.FromSeconds(60), cancellationToken);
            var allEvents = Task.WhenAll(linkUpTcs.Task, networkUpTcs.Task);

            // On cancellation the delay task completes as canceled, and WhenAny returns it without
            // throwing, so the result is false.
            var completed = await Task.WhenAny(allEvents, timeoutTask);

            return completed == allEvents;
        }
        finally
        {
            controller.MessageReceived -= handler;
        }
    }    
}
