/*
 * Finds firmware in a GitHub repository laid out as one folder per product, with one sub-folder
 * per version. It reads folders through a contents-listing client and builds raw-content URLs for
 * the files. CheckAsync lists the product folder with an optional ETag, picks the highest version
 * folder above the current one, then lists that folder to choose an asset and an optional checksum
 * file. GetAssetsForVersionAsync reads a given version folder directly and also reports two
 * optional YAML helper files. Both map product names to folder names the same way and return null
 * when nothing usable is found.
 */
using scenter2.Models.Github;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services
{
    public sealed class DirectoryBasedFirmwareChecker
    {
        private readonly GitHubContentsClient _gh;

        public DirectoryBasedFirmwareChecker(GitHubContentsClient gh) => _gh = gh;

        /// <summary>
        /// Get assets for a specific product + version (no ETag).
        /// Looks in /{product}/{version}/ and returns the main binary and optional helper files.
        /// </summary>
        public async Task<FirmwareAssetsRemote> GetAssetsForVersionAsync(
            string owner,
            string repo,
            string branch,
            string product,
            Version version,
            CancellationToken ct = default)
        {
            // RepoProductFolder drops one trailing X in either case, so product PumpX with version
            // 2.1.0 gives the path Pump/2.1.0.
            var productFolder = RepoProductFolder(product);
            var versionPath = $"{productFolder}/{version}";

            var resp = await _gh.ListDirectoryAsync(owner, repo, versionPath, branch, ct: ct);
            var files = resp.Items;
            if (files == null || files.Count == 0) return null;

            // Choose main firmware: allowed asset, preferring .bin
            var bin = files
                .Where(f => f.type == "file" && IsAllowedAsset(f.name))
                .OrderByDescending(f => f.name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
                .FirstOrDefault();


            // bin is the first .bin or .zip file, with .bin ranked first. Ordering on the bool
            // puts true ahead of false and keeps listing order among ties, so [a.zip, c.bin] picks
            // c.bin. With neither kind present the result is null.
            if (bin == null) return null; // no firmware, treat as “no update” or “error” depending on your policy

            // Optional helper files (raw URLs) ***/
            var compiledYaml = files.FirstOrDefault(f =>
                f.type == "file" && f.name.Equals("compiled_product.yaml", StringComparison.OrdinalIgnoreCase));

            var errorCodesYaml = files.FirstOrDefault(f =>
                f.type == "file" && f.name.Equals("error_codes.yaml", StringComparison.OrdinalIgnoreCase));

            // Map GH item → remote assets
            return new FirmwareAssetsRemote
            {
                Product = productFolder,
                Version = version,
                BinaryName = bin.name,
                BinaryUrl = BuildFileUrl(bin.name),
                CompiledYamlUrl = compiledYaml != null ? BuildFileUrl("compiled_product.yaml") : null,
                ErrorCodesYamlUrl = errorCodesYaml != null ? BuildFileUrl("error_codes.yaml") : null,
                ChangelogUrl = BuildChangelogUrl(owner, repo, branch, productFolder)
            };

            // local helpers *****/
            string BuildFileUrl(string fileName)
                => $"{RawContentBase(owner, repo, branch)}/{versionPath}/{fileName}";
        }


        /// <summary>
        /// Returns null for every no-update case alike: ETag not modified, empty product folder, no
        /// version above currentVersion, empty version folder, or no file accepted by
        /// assetSelector. The new ETag reaches the caller only inside a non-null result.
        /// </summary>
        public async Task<FirmwareUpdateInfo> CheckAsync(
            string owner,
            string repo,
            string branch,
            string product,
            Version currentVersion,
            string versionsEtag = null,
            Func<string, bool> assetSelector = null,
            CancellationToken ct = default)
        {
            var productFolder = RepoProductFolder(product);

            // 1) List product root → versions (dirs). 
            var (entries, newEtag, notModified) = await _gh.ListDirectoryAsync(	
                owner, repo, productFolder, branch, versionsEtag, ct);

            if (notModified) return null;
            if (entries == null || entries.Count == 0) return null;

            // Only directories whose names pass Version.TryParse count, so names like "v1.2" or
            // "1" are skipped. Sorting is numeric, so 1.10 ranks above 1.9.
            List<Version> available = [.. entries
                .Where(e => e.type == "dir")
                .Select(e => TryParseVersion(e.name))
                .Where(v => v is not null)
                .Select(v => v!)
                .OrderByDescending(v => v) ];

            // Because the list is sorted descending, this is the highest version above
            // currentVersion, not the next one: with folders 1.0, 1.2 and 1.10 and a current
            // version of 1.1, it picks 1.10.
            var newer = available.FirstOrDefault(v => v > currentVersion);
            if (newer is null) return null;

            // 2) List the chosen version folder to find firmware files
            var versionPath = $"{productFolder}/{newer}";
            var vresp = await _gh.ListDirectoryAsync(												   
                owner, repo, versionPath, branch, null, ct);

            var files = vresp.Items;  
            if (files == null || files.Count == 0) return null;

            // Without a selector, .bin and .zip files are accepted, the same rule as
            // IsAllowedAsset.
            assetSelector ??= name =>
                name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);

            var candidates = files
                .Where(f => f.type == "file" && assetSelector(f.name))
                .ToList();

            if (candidates.Count == 0)
                return null;

            // Prefer .bin
            var pick = candidates
                .OrderByDescending(f => f.name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
                .First();

            // Optional .sha256 file (if any)
            var sha = files.FirstOrDefault(f =>
                f.type == "file" &&
                (f.name.EndsWith(".sha256", StringComparison.OrdinalIgnoreCase) ||
                 f.name.EndsWith(".sha256.txt", StringComparison.OrdinalIgnoreCase)))?.name;

            // If API gave a direct download_url, prefer it; otherwise fall back to raw URL
            var assetUrl = !string.IsNullOrEmpty(pick.download_url)
                ? pick.download_url
                : BuildVersionFileUrl(owner, repo, branch, productFolder, newer, pick.name);

            // The checksum is the first .sha256 or .sha256.txt file in the folder, not one matched
            // to the asset's name. Its URL is always the raw form, even when the asset uses
            // download_url.
            var shaUrl = sha == null
                ? null
                : BuildVersionFileUrl(owner, repo, branch, productFolder, newer, sha);

            // Its parameters shadow the method's, so each path part comes from the arguments
            // passed at the call.
            string BuildVersionFileUrl(
    string owner, string repo, string branch,
    string productFolder, Version version, string fileName)
    => $"{RawBase(owner, repo, branch)}/{productFolder}/{version}/{fileName}";



            return new FirmwareUpdateInfo
            {
                Product = productFolder,
                AvailableVersion = newer,
                AssetName = pick.name,
                AssetUrl = assetUrl,
                AssetBytes = pick.size,
                Sha256Url = shaUrl,
                VersionsEtag = newEtag, // keep for next call
                ChangelogUrl = BuildChangelogUrl(owner, repo, branch, productFolder)
            };
        }

        // Maps GitHub product names to repo folder names
        private static string RepoProductFolder(string githubProductName) =>
            githubProductName.EndsWith("X", StringComparison.OrdinalIgnoreCase)
                ? githubProductName[..^1]
                : githubProductName;

        private static string RawBase(string owner, string repo, string branch) =>
            $"https://raw.githubusercontent.com/{owner}/{repo}/{branch}";

        /// <summary>
        /// The changelog sits in the product folder and is named after it: folder Pump gives
        /// Pump/CHANGELOG-Pump.md under the raw base, whichever version was found.
        /// </summary>
        private static string BuildChangelogUrl(
            string owner, string repo, string branch, string productFolder)
        {
            var changelogFileName = $"CHANGELOG-{productFolder}.md";
            return $"{RawBase(owner, repo, branch)}/{productFolder}/{changelogFileName}";
        }


        private static Version TryParseVersion(string s)
            => Version.TryParse(s, out var v) ? v : null;

        internal static bool IsAllowedAsset(string name)
            => name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) ||
               name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
        internal static string RawContentBase(string owner, string repo, string branch)
            => $"https://raw.githubusercontent.com/{owner}/{repo}/{branch}";
    }
}
