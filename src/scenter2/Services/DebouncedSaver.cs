#nullable enable

using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services
{
    /// <summary>
    /// Coalesces a burst of change notifications (e.g. many property sets while the user
    /// edits) into a single save after a quiet period. Thread-safe; saves run off the
    /// caller's thread. The owner wires it to its own "is loading" state via
    /// <see cref="Suppress"/> so loading values does not mark the document dirty.
    /// </summary>
    public sealed class DebouncedSaver : IDisposable
    {
        private readonly Func<CancellationToken, Task> _save;
        private readonly TimeSpan _delay;
        private readonly object _lock = new();
        /// <summary>
        /// Holds the source for the newest pending Bump only; each Bump cancels the one before it.
        /// </summary>
        private CancellationTokenSource? _cts;
        /// <summary>
        /// Depth of nested Suppress scopes; while above zero, Bump only sets
        /// _pendingWhileSuppressed.
        /// </summary>
        private int _suppressCount;
        private bool _pendingWhileSuppressed;

        /// <param name="save">The save operation to run once the queue goes quiet.</param>
        /// <param name="milliseconds">Quiet period before saving.</param>
        public DebouncedSaver(Func<CancellationToken, Task> save, int milliseconds = 300)
        {
            _save = save ?? throw new ArgumentNullException(nameof(save));
            _delay = TimeSpan.FromMilliseconds(milliseconds);
        }

        /// <summary>Request a save. Restarts the delay; coalesces rapid calls into one save.</summary>
        public void Bump()
        {
            CancellationToken token;
            CancellationTokenSource? previous = null;
            lock (_lock)
            {
                if (_suppressCount > 0)
                {
                    _pendingWhileSuppressed = true; // replay one Bump when suppression ends
                    return;
                }
                // The source is swapped under the lock and the old one is cancelled outside it, so
                // callbacks registered on the old token never run while _lock is held.
                previous = _cts;
                _cts = new CancellationTokenSource();
                token = _cts.Token;
            }

            previous?.Cancel();
            // Passing the token means a Bump that is superseded before the task starts never runs
            // its body at all.
            _ = Task.Run(async () =>
            {
                try
                {
                    // With the 300 ms default, Bumps at 0, 100 and 250 ms give one save at about
                    // 550 ms. A save that has already started only gets a cancelled token.
                    await Task.Delay(_delay, token);
                    await _save(token);
                }
                catch (OperationCanceledException)
                {
                    // Superseded by a newer Bump — expected.
                }
                catch (Exception)
                {
                    // Swallow: a failed background save must not crash the app. Callers that
                    // need to observe save failures do so inside their save delegate.
                }
            }, token);
        }

        /// <summary>
        /// While the returned scope is alive, <see cref="Bump"/> calls are ignored (used to
        /// wrap bulk loading). One coalesced Bump request made during the scope is replayed
        /// when the first surviving-to-zero scope is disposed, so user edits made while
        /// loading still persist. Nested scopes are reference-counted. If the underlying
        /// saver is disposed while a scope is alive, that one pending replay is dropped.
        /// </summary>
        public IDisposable Suppress()
        {
            // The count is raised before the scope exists, and each Scope lowers it at most once.
            lock (_lock) _suppressCount++;
            return new Scope(this);
        }

        private sealed class Scope : IDisposable
        {
            private readonly DebouncedSaver _owner;
            private bool _disposed;
            public Scope(DebouncedSaver owner) => _owner = owner;

            public void Dispose()
            {
                // A second Dispose of the same scope returns here, so the shared count is not
                // lowered twice.
                if (_disposed) return;
                _disposed = true;

                bool replay;
                lock (_owner._lock)
                {
                    _owner._suppressCount--;
                    // Only the outermost scope replays. With two nested scopes and an edit inside,
                    // the inner Dispose takes 2 to 1 with no replay, and the outer takes 1 to 0
                    // and Bumps once.
                    replay = _owner._suppressCount == 0 && _owner._pendingWhileSuppressed;
                    if (replay)
                        _owner._pendingWhileSuppressed = false;
                }

                // Bump runs after the lock is released and takes _lock itself.
                if (replay)
                    _owner.Bump();
            }
        }

        /// <summary>Cancel the pending debounce and save immediately (await completion). Safe to call
        /// from shutdown paths where the UI may already be gone.</summary>
        public async Task FlushAsync(CancellationToken ct = default)
        {
            CancellationTokenSource? pending;
            lock (_lock)
            {
                // Taking _cts out means a later Dispose has no pending debounce left to cancel.
                pending = _cts;
                _cts = null;
            }
            pending?.Cancel();
            // This runs even when nothing was pending. Unlike in Bump, exceptions from _save reach
            // the caller here.
            await _save(ct);
        }

        /// <summary>Cancel any pending debounce (no save).</summary>
        public void Dispose()
        {
            lock (_lock)
            {
                _cts?.Cancel();
                _cts = null;
                // Clearing the counters drops any replay a live scope would otherwise have made.
                _suppressCount = 0;
                _pendingWhileSuppressed = false;
            }
        }
    }
}
