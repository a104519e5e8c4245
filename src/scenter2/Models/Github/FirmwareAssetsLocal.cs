using System;

namespace scenter2.Models.Github
{
    /// <summary>
    /// Files stored on disk for one product version. Only the binary path is required, and the
    /// other paths may be null.
    /// </summary>
    public sealed class FirmwareAssetsLocal
    {
        // Product name (NORA-B26, NORA-W36, ...)
        public required string Product { get; init; }
        public required Version Version { get; init; }

        // Local destination folder for everything for this version/platform combination
        public required string Folder { get; init; }

        // Local paths (files)
        public required string BinaryPath { get; init; }
        public string? CompiledYamlPath { get; init; }
        public string? ErrorCodesYamlPath { get; init; }
        public string? ChangelogPath { get; init; }
    }

}
