/*
 * Observable firmware update state for UI binding, where the toolkit generates a change-notifying
 * property for each marked field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace scenter2.Models.Github
{
    public sealed partial class FirmwareUpdateStatus : ObservableObject
    {
        [ObservableProperty]
        private FirmwareUpdateState state = FirmwareUpdateState.UpToDate;

        [ObservableProperty]
        private Version availableVersion;

        [ObservableProperty]
        private string assetName;

        [ObservableProperty]
        private string assetUrl;

        [ObservableProperty]
        private bool isChecking;

        [ObservableProperty]
        private DateTimeOffset? lastCheckedUtc;

        [ObservableProperty]
        private string? error;

        [ObservableProperty]
        private string? lastDownloadedFolder;

        [ObservableProperty]
        private string? changelogPath;

        [ObservableProperty]
        private string? remoteChangelogUrl;

        /// <summary>
        /// This is computed from State and raises no change notification of its own when State
        /// changes.
        /// </summary>
        public bool HasUpdate => State == FirmwareUpdateState.UpdateAvailable;
    }
}
