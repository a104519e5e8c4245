/*
 * Periodically asks ReleaseBasedFirmwareChecker whether a newer firmware release exists, and
 * mirrors the answer into an observable FirmwareUpdateStatus. Start launches a background loop
 * that waits a random 0–3 s and then runs one check every six hours, or every thirty minutes after
 * a failure. ManualCheckAsync runs the same check on demand. Both paths pass through a one-slot
 * semaphore, so checks never overlap. Status is only written inside dispatcher callbacks, while
 * the current-version read, the checker call and the ETag load and save run outside them. Stop
 * cancels the loop and resets Status to Idle.
 */
using scenter2.Models.Github;
using scenter2.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Helpers
{
    public sealed class FirmwareUpdateMonitor : IDisposable
    {
        /// <summary>
        /// Observable state for the UI; every write to it goes through the dispatcher queue.
        /// </summary>
        public FirmwareUpdateStatus Status { get; } = new();
        /// <summary>
        /// Raised for each check whose checker result is non-null, on the thread that ran the check
        /// rather than through the dispatcher.
        /// </summary>
        public event Action<FirmwareUpdateInfo>? UpdateDetected;
        private readonly ReleaseBasedFirmwareChecker _checker;
        private readonly IDispatcherService _dispatcher;
        private readonly string _owner, _repo, _branch, _productName;
        private readonly Func<Version?> _getCurrentVersion;
        private readonly Func<string, Task> _persistEtagAsync;
        private readonly Func<Task<string?>> _loadEtagAsync;

        /// <summary>
        /// Wait between checks after a success; _errorPeriod replaces it for the next wait after a
        /// check throws.
        /// </summary>
        private readonly TimeSpan _normalPeriod = TimeSpan.FromHours(6);
        private readonly TimeSpan _errorPeriod = TimeSpan.FromMinutes(30);

        /// <summary>
        /// Guards _cts and _loopTask so that Start and Stop on different threads see them change
        /// together.
        /// </summary>
        private readonly object _gate = new();
        private CancellationTokenSource? _cts;
        private Task? _loopTask;
        /// <summary>
        /// Shared by the loop and ManualCheckAsync, so a manual check waits for a running scheduled
        /// check instead of overlapping it.
        /// </summary>
        private readonly SemaphoreSlim _checkLock = new(1, 1);

        public FirmwareUpdateMonitor(
            ReleaseBasedFirmwareChecker checker,
            IDispatcherService dispatcher,
            string owner, string repo, string branch, string productName,
            Func<Version?> getCurrentVersion,
            Func<Task<string?>> loadEtagAsync,
            Func<string?, Task> persistEtagAsync)
        {
            _checker = checker;
            _dispatcher = dispatcher;
            _owner = owner;
            _repo = repo;
            _branch = branch;
            _productName = productName;
            _getCurrentVersion = getCurrentVersion;
            _loadEtagAsync = loadEtagAsync;
            _persistEtagAsync = persistEtagAsync;
        }

        public void Start()
        {
            lock (_gate)
            {
                // A non-null token source means a loop is already running, so a repeated Start
                // does nothing until Stop clears it.
                if (_cts != null) return;
                _cts = new CancellationTokenSource();
                _loopTask = Task.Run(() => RunAsync(_cts.Token));
            }
        }

        public void Stop()
        {
            lock (_gate)
            {
                // The loop task is not awaited, so Stop returns before the loop has noticed the
                // cancellation.
                _cts?.Cancel();
                _cts = null;
                _loopTask = null;
            }
            // The reset to Idle is queued without awaiting, so it lands on the dispatcher after
            // Stop returns.
            _ = _dispatcher.EnqueueAsync(() =>
            {
                Status.IsChecking = false;
                Status.State = FirmwareUpdateState.Idle;
            });
        }

        public void Dispose()
        => Stop();

        private async Task RunAsync(CancellationToken ct)
        {
            // Cancellation during this random start offset throws out of RunAsync before the first
            // check.
            await Task.Delay(Random.Shared.Next(0, 3000), ct);
            var period = _normalPeriod;

            while (!ct.IsCancellationRequested)
            {
                try
                {
                    await RunOneCheckAsync(force: false, ct);
                    period = _normalPeriod;
                }
                catch (OperationCanceledException) { break; }
                catch (Exception ex)
                {
                    var e = ex;
                    await _dispatcher.EnqueueAsync(() =>
                    {
                        Status.IsChecking = false;
                        Status.State = FirmwareUpdateState.Error;
                        Status.Error = e.Message;
                        Status.LastCheckedUtc = DateTimeOffset.UtcNow;
                    });
                    // One failure shortens the next wait to 30 minutes; the next success restores
                    // the 6-hour period.
                    period = _errorPeriod;
                }

                // A fresh timer on each pass lets the period change, and its first tick comes one
                // full period later, so it acts as a delay. Cancellation here throws outside the
                // try and ends the loop.
                using var timer = new PeriodicTimer(period);
                if (!await timer.WaitForNextTickAsync(ct)) break;
            }
        }

        public Task ManualCheckAsync(bool force = false, CancellationToken ct = default)
        => RunOneCheckAsync(force, ct);

        private async Task RunOneCheckAsync(bool force, CancellationToken ct)
        {
            // The wait honours ct, so a cancelled caller gives up without taking the slot.
            await _checkLock.WaitAsync(ct);
            try { await CheckOnceAsync(ct, force); }
            finally { _checkLock.Release(); }
        }

        private async Task CheckOnceAsync(CancellationToken ct, bool force = false)
        {
            // Read once, then used both by the checker and to decide whether a remembered version
            // is still newer.
            var current = _getCurrentVersion();

            Version? prevAvail = null; string? prevChangelog = null;
            // The previous version and changelog are captured before the status switches to
            // Checking, so that a check returning nothing can restore them.
            await _dispatcher.EnqueueAsync(() =>
            {
                prevAvail = Status.AvailableVersion;
                prevChangelog = Status.RemoteChangelogUrl;

                Status.IsChecking = true;
                Status.State = FirmwareUpdateState.Checking;
                Status.Error = null;
            });

            // A forced check passes a null ETag to the checker.
            var etag = force ? null : await _loadEtagAsync();
            var info = await _checker.CheckAsync(_owner, _repo, _branch, _productName, current, etag, ct);
            await _dispatcher.EnqueueAsync(() =>
            {
                Status.IsChecking = false;
                Status.LastCheckedUtc = DateTimeOffset.UtcNow;

                // Example: the status showed 1.3 and the current version is 1.2, so it stays
                // UpdateAvailable at 1.3 and AssetName and AssetUrl keep their old values. Once
                // the current version reaches 1.3, every asset field is cleared and the state
                // becomes UpToDate.
                if (info is null)
                {
                    // Nincs új asset vagy nincs jobb mint current
                    if (prevAvail is Version av && av > current)
                    {
                        Status.State = FirmwareUpdateState.UpdateAvailable;
                        Status.AvailableVersion = av;
                        Status.RemoteChangelogUrl = prevChangelog;
                    }
                    else
                    {
                        Status.State = FirmwareUpdateState.UpToDate;
                        Status.AvailableVersion = null;
                        Status.AssetName = null;
                        Status.AssetUrl = null;
                        Status.RemoteChangelogUrl = null;
                    }
                    return;
                }

                // Talált friss asset és jobb mint current → frissül az UI
                Status.State = FirmwareUpdateState.UpdateAvailable;
                Status.AvailableVersion = info.AvailableVersion;
                Status.AssetName = info.AssetName;
                Status.AssetUrl = info.AssetUrl;
                Status.RemoteChangelogUrl = info.ChangelogUrl;
            });

            // Raised only after the dispatcher update has run, and again on every check that
            // returns a result, even for the same version.
            if (info is not null) UpdateDetected?.Invoke(info);

            // ETag mentése külön, NEM az UI logika része
            await _persistEtagAsync(info?.VersionsEtag);
        }

    }
}
