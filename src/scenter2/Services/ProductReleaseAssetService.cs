/*
 * Fetches one product release's files from a GitHub repository into a local cache.
 * DownloadAllAsync lists the version folder to pick the firmware .bin and the two YAML files, then
 * lists the product folder to pick a changelog. It then downloads each item it found, one after
 * another, through DownloadToFileAsync. Items that are not found are skipped and come back as null
 * paths, while a failing download throws and stops the remaining ones. Version files go under
 * base\product\version, and the changelog goes one level up, in the product folder.
 */
using scenter2.Models.Github;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services;

public sealed class ProductReleaseAssetService
{
    /// <summary>
    /// Result of DownloadAllAsync: LocalRoot is the version folder, and each other path is null
    /// when that file was not found.
    /// </summary>
    public sealed class ProductAssetPaths
    {
        public required string LocalRoot;                               // C:\...\ColibriO\1.20
        public string? FirmwareBinPath { get; init; }
        public string? CompiledProductYamlPath { get; init; }
        public string? ErrorCodesYamlPath { get; init; }
        public string? ChangelogPath { get; init; }                     // path under .../ColibriO/CHANGELOG-ColibriO.md
    }

    private readonly GitHubContentsClient _gh;
    private readonly HttpClient _http;

    public ProductReleaseAssetService(GitHubContentsClient gh, HttpClient? http = null)
    {
        _gh = gh;
        _http = http ?? new HttpClient();
        // These headers are added to whatever client is passed in, so they also apply to its other
        // requests; octet-stream asks for raw file bytes.
        _http.DefaultRequestHeaders.UserAgent.ParseAdd("s-center2/1.0");
        _http.DefaultRequestHeaders.Accept.ParseAdd("application/octet-stream");
    }

    /// <summary>
    /// Downloads:
    ///  - firmware .bin from releases/&lt;product&gt;/&lt;version&gt;
    ///  - compiled_product.yaml from same folder
    ///  - error_codes.yaml from same folder
    ///  - changelog from releases/&lt;product&gt; (by explicit name or best match by product)
    /// Saves under:  %LocalBaseFolder%\&lt;product&gt;\&lt;version&gt;\...
    /// and          %LocalBaseFolder%\&lt;product&gt;\CHANGELOG-&lt;something&gt;.md
    /// </summary>
    public async Task<ProductAssetPaths> DownloadAllAsync(
        string owner, string repo, string branch,
        string product, Version version,
        string localBaseFolder,
        string? changelogFileName = null,           // pass explicit name if you already know it
        CancellationToken ct = default)
    {
        // Local folders
        var productRoot = Path.Combine(localBaseFolder, product);
        // Version.ToString keeps only the components the version was built with, so new Version(1,
        // 20) gives "1.20", both for this folder and for the remote path.
        var versionRoot = Path.Combine(productRoot, version.ToString());
        Directory.CreateDirectory(versionRoot);

        // --- 1) GitHub listing: version folder (bin + yaml)
        var (versionFolder, _, _) = await _gh.ListDirectoryAsync(owner, repo, $"releases/{product}/{version}", branch);
        // A null listing is treated as empty, so nothing is selected and nothing from this folder
        // is downloaded.
        var files = versionFolder ?? new List<GitHubContentItem>();

        var bin = SelectFirmwareBin(files, product, version);
        // The name matches either extension, ignoring case.
        var compiledYaml = files.FirstOrDefault(f =>
            f.type == "file" && IsName(f.name, "compiled_product.yaml", "compiled_product.yml"));
        var errorYaml = files.FirstOrDefault(f =>
            f.type == "file" && IsName(f.name, "error_codes.yaml", "error_codes.yml"));

        // --- 2) GitHub listing: product folder (changelog & maybe yaml duplicates)
        var (productFolder, _, _) = await _gh.ListDirectoryAsync(owner, repo, $"releases/{product}", branch);
        var productFiles = productFolder ?? new List<GitHubContentItem>();

        GitHubContentItem? changelog = null;
        // An explicit name must match exactly apart from case; if no such file exists, changelog
        // stays null and no pattern matching is tried.
        if (!string.IsNullOrWhiteSpace(changelogFileName))
        {
            changelog = productFiles.FirstOrDefault(f =>
                f.type == "file" && f.name.Equals(changelogFileName, StringComparison.OrdinalIgnoreCase));
        }
        else
        {
            // Try to find a changelog that “belongs” to the product (ColibriO/ColibriW/ColibriWv2)
            var changelogCandidates = productFiles
                .Where(f => f.type == "file" && Regex.IsMatch(f.name, @"^CHANGELOG-.*\.md$", RegexOptions.IgnoreCase))
                .ToList();
            changelog = PreferChangelogForProduct(changelogCandidates, product);
        }

        // --- 3) Download (only if found)
        string? localBin = null, localCompiled = null, localError = null, localChangelog = null;

        if (bin?.download_url is { } url1)
        {
            localBin = Path.Combine(versionRoot, bin.name);
            await DownloadToFileAsync(url1, localBin, ct);
        }
        if (compiledYaml?.download_url is { } url2)
        {
            localCompiled = Path.Combine(versionRoot, compiledYaml.name);
            await DownloadToFileAsync(url2, localCompiled, ct);
        }
        if (errorYaml?.download_url is { } url3)
        {
            localError = Path.Combine(versionRoot, errorYaml.name);
            await DownloadToFileAsync(url3, localError, ct);
        }
        if (changelog?.download_url is { } url4)
        {
            // The changelog is saved beside the version folders, not inside one, so all versions
            // of a product share it and each later download overwrites it.
            localChangelog = Path.Combine(productRoot, changelog.name);
            await DownloadToFileAsync(url4, localChangelog, ct);
        }

        return new ProductAssetPaths
        {
            LocalRoot = versionRoot,
            FirmwareBinPath = localBin,
            CompiledProductYamlPath = localCompiled,
            ErrorCodesYamlPath = localError,
            ChangelogPath = localChangelog
        };
    }

    // ------------------- helpers -------------------

    private static bool IsName(string actual, params string[] expected)
        => expected.Any(e => actual.Equals(e, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Keeps .bin files whose names contain -SW-&lt;version&gt;, ranks names that start with the
    /// product first, then longer names. Example for ColibriO 1.20: ColibriO-SW-1.20.bin beats
    /// X-SW-1.20.bin, and between two ColibriO matches the longer name wins.
    /// </summary>
    private static GitHubContentItem? SelectFirmwareBin(
        IEnumerable<GitHubContentItem> files, string product, Version version)
    {
        var vstr = version.ToString();
        return files
            .Where(f => f.type == "file"
                     && f.name.EndsWith(".bin", StringComparison.OrdinalIgnoreCase)
                     && f.name.Contains($"-SW-{vstr}", StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(f => f.name.StartsWith(product, StringComparison.OrdinalIgnoreCase))
            .ThenByDescending(f => f.name.Length) // prefer more specific names
            .FirstOrDefault();
    }

    /// <summary>
    /// Ranks names that contain the product minus its last letter first, then sorts alphabetically;
    /// an empty candidate list yields null.
    /// </summary>
    private static GitHubContentItem? PreferChangelogForProduct(IEnumerable<GitHubContentItem> files, string product)
    {
        // Expect names like CHANGELOG-ColibriO.md / CHANGELOG-ColibriW.md / CHANGELOG-ColibriWv2.md
        // Prefer names containing the base family (strip trailing letter e.g. 'O','W','G')
        var baseKey = Regex.Replace(product, @"[A-Za-z]$", ""); // Colibri-O -> Colibri-, Colibri-W -> Colibri-

        // A product ending in a digit, such as Colibri-WV2, loses nothing to the regex, so its
        // full name becomes the key.
        return files
            .OrderByDescending(f => f.name.Contains(baseKey, StringComparison.OrdinalIgnoreCase))
            .ThenBy(f => f.name)
            .FirstOrDefault();
    }

    /// <summary>
    /// Streams the body as soon as the headers arrive instead of buffering it; a non-success status
    /// throws before any file is created.
    /// </summary>
    private async Task DownloadToFileAsync(string url, string destinationPath, CancellationToken ct)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(destinationPath)!);
        using var req = new HttpRequestMessage(HttpMethod.Get, url);
        using var resp = await _http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct);
        resp.EnsureSuccessStatusCode();

        // Writing to a .tmp file and then moving it over the target means an existing file is
        // replaced only after the copy finishes.
        var tmp = destinationPath + ".tmp";
        // The using block closes the stream before File.Move, which needs the file released.
        using (var fs = File.Create(tmp))
            await resp.Content.CopyToAsync(fs, ct);

        File.Move(tmp, destinationPath, overwrite: true);
    }
}
