/*
 * Sends JSON messages from native code into a WebView2 page. Attach must be called first to supply
 * the CoreWebView2 and the UI DispatcherQueue, and until then both send methods return without
 * posting anything. Each message is serialized on the caller's thread and then posted with
 * PostWebMessageAsJson from a work item queued on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;
using Microsoft.Web.WebView2.Core;

namespace scenter2.Demo.Dice.Bridge
{
    public sealed class WebView2SceneBridge : IJsSceneBridge
    {
        private CoreWebView2? _core;
        private DispatcherQueue? _ui;

        public void Attach(CoreWebView2 core, DispatcherQueue ui)
        {
            _core = core;
            _ui = ui;
        }

        public async Task SendOrientBatchAsync(IEnumerable<(string key, double roll, double pitch, double yaw)> items)
        {
            if (_core == null) return;
            // Serializes to {"type":"orientBatch","items":[{"key":…,"roll":…,"pitch":…,"yaw":…}]},
            // and the angles pass through unchanged.
            var payload = new
            {
                type = "orientBatch",
                items = items.Select(x => new { key = x.key, roll = x.roll, pitch = x.pitch, yaw = x.yaw }) // radians
            };
            var json = JsonSerializer.Serialize(payload);
            var tcs = new TaskCompletionSource();
            _ui!.TryEnqueue(() =>
            {
                try { _core.PostWebMessageAsJson(json); tcs.SetResult(); }
                catch (Exception ex) { tcs.SetException(ex); }
            });

            // The returned task completes without waiting for the queued post to run.
            await Task.CompletedTask;
        }

        public Task SendControlAsync(string type)
        {
            if (_core == null || _ui == null) return Task.CompletedTask;

            // Serializes to {"type": value}, so a caller puts the whole command in the type
            // string, as with "start" or "stats 5 3".
            var payload = new { type = type };
            var json = JsonSerializer.Serialize(payload);
            var tcs = new TaskCompletionSource();
            _ui.TryEnqueue(() =>
            {
                try { _core.PostWebMessageAsJson(json); tcs.SetResult(); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            // This task completes only after the UI thread has posted the message, or it faults
            // with the posting exception.
            return tcs.Task;
        }
    }
}
