/*
 * Passes notices to Published subscribers and drops repeats of non-error notices that share a key
 * within 30 seconds.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Concurrent;

namespace scenter2.Services;

public sealed class NotificationService : INotificationService
{
    public event Action<Notice>? Published;

    private readonly ConcurrentDictionary<string, DateTimeOffset> _cooldowns = new();
    private readonly TimeSpan _defaultCooldown = TimeSpan.FromSeconds(30);

    public void Publish(Notice n)
    {
        var key = n.Code ?? $"{n.Severity}:{n.Title}";
        var now = DateTimeOffset.UtcNow;

        // Basic spam suppression for non-critical messages
        if (n.Severity is not (NoticeSeverity.Error or NoticeSeverity.Critical))
        {
            // Example: a warning published at 0s and again at 10s is dropped, because skipped
            // notices never update the stored time; at 35s it passes and restarts the window.
            if (_cooldowns.TryGetValue(key, out var next) && (now - next) < _defaultCooldown)
                return; // skip this one

            _cooldowns[key] = now; // reset window
        }

        Published?.Invoke(n); // UI shell listens and displays
    }
}
