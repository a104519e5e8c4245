using System;

namespace scenter2.Models.Github
{
    /// <summary>
    /// Where to fetch one release's files. The binary and changelog URLs are required, and the YAML
    /// URLs may be null.
    /// </summary>
    public sealed class FirmwareAssetsRemote
    {
        // Product name (NORA-B26, NORA-W36, ...)
        public required string Product { get; init; }
        public required Version Version { get; init; }

        // Remote names (as in release assets)
        public required string BinaryName { get; init; }
        public required string BinaryUrl { get; init; }

        public string? CompiledYamlUrl { get; init; }
        public string? ErrorCodesYamlUrl { get; init; }
        // Release body markdown fetched as text (not via assets)
        public required string ChangelogUrl { get; init; }
    }

}
