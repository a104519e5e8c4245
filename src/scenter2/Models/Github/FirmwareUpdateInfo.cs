/*
 * Data about an available firmware update, defaulting to version 0.0.0 and empty strings rather
 * than null.
 */
using System;

namespace scenter2.Models.Github
{
    public sealed class FirmwareUpdateInfo
    {
        public Version AvailableVersion { get; init; } = new(0, 0, 0);
        public string Product { get; init; } = "";
        public string AssetName { get; init; } = "";
        public string AssetUrl { get; init; } = "";
        public long? AssetBytes { get; init; }
        public string? Sha256Url { get; init; }
        public string? VersionsEtag { get; init; }
        public string? ChangelogUrl { get; init; }
    }
}
