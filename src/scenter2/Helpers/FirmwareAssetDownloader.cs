/*
 * Fetches one firmware release into a folder under local app data that is specific to its product
 * and version, and reports where each file landed. The binary is downloaded first and passed to
 * FirmwareFileProcessor, which unpacks a ZIP and may find the compiled product and error-code YAML
 * inside it. A YAML file is downloaded from its own URL only when the ZIP did not contain it.
 * Failures in the binary download or processing propagate, while YAML and changelog failures just
 * leave that path null.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Windows.Storage;
using scenter2.Models.Github;

namespace scenter2.Helpers;

/// <summary>
/// Downloads firmware-related release assets from GitHub
/// </summary>
public sealed class FirmwareAssetDownloader
{
    private readonly HttpClient _http;
    private readonly FirmwareFileProcessor _processor;

    public FirmwareAssetDownloader(string? githubToken = null)
    {
        _http = new HttpClient();

        _http.DefaultRequestHeaders.UserAgent.ParseAdd("s-center2/1.0");
        // Asking for octet-stream makes GitHub asset API URLs return the file bytes rather than
        // JSON metadata.
        _http.DefaultRequestHeaders.Accept.ParseAdd("application/octet-stream");

        // A blank or whitespace token sends no Authorization header, so requests go
        // unauthenticated.
        if (!string.IsNullOrWhiteSpace(githubToken))
        {
            _http.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", githubToken);
        }

        _processor = new FirmwareFileProcessor();
    }

    public async Task<FirmwareAssetsLocal> DownloadAsync(
        FirmwareAssetsRemote r,
        CancellationToken ct = default)
    {
        // Each product and version maps to its own folder, so downloading the same release again
        // overwrites the same files.
        var folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), // unpackaged: no ApplicationData
            "s-center2",
            "firmware",
            r.Product,
            r.Version.ToString()
        );

        Directory.CreateDirectory(folder);

        // Download the original file (could be .bin or .zip)
        string downloadedFirmwarePath = Path.Combine(folder, r.BinaryName);
        await DownloadToFileAsync(r.BinaryUrl, downloadedFirmwarePath, ct);

        // Process the downloaded file (extract if ZIP)
        var extractionFolder = Path.Combine(folder, "extracted");
        var processResult = await _processor.ProcessAsync(downloadedFirmwarePath, extractionFolder, ct);

        // Use extracted YAML files if available, otherwise download from remote
        string? compiledPath = processResult.CompiledYamlPath;
        // A YAML file found in the ZIP takes priority over the URL. A failed download resets the
        // path, so the caller gets null rather than a path to a failed file.
        if (compiledPath == null && !string.IsNullOrEmpty(r.CompiledYamlUrl))
        {
            try
            {
                compiledPath = Path.Combine(folder, "compiled_product.yaml");
                await DownloadToFileAsync(r.CompiledYamlUrl, compiledPath, ct);
            }
            catch
            {
                compiledPath = null;
            }
        }

        string? errorsPath = processResult.ErrorCodesYamlPath;
        if (errorsPath == null && !string.IsNullOrEmpty(r.ErrorCodesYamlUrl))
        {
            try
            {
                errorsPath = Path.Combine(folder, "error_codes.yaml");
                await DownloadToFileAsync(r.ErrorCodesYamlUrl, errorsPath, ct);
            }
            catch
            {
                errorsPath = null;
            }
        }

        // Download changelog if available
        string? changelogPath = null;
        try
        {
            // A null or malformed changelog URL throws in the Uri constructor inside the try,
            // which gives a null path. The saved file takes the last segment of the URL path as
            // its name.
            changelogPath = Path.Combine(folder, Path.GetFileName(new Uri(r.ChangelogUrl).AbsolutePath));
            await DownloadToFileAsync(r.ChangelogUrl, changelogPath, ct);
        }
        catch
        {
            changelogPath = null;
        }

        return new FirmwareAssetsLocal
        {
            Product = r.Product,
            Version = r.Version,
            Folder = folder,
            BinaryPath = processResult.BinaryPath,
            CompiledYamlPath = compiledPath,
            ErrorCodesYamlPath = errorsPath,
            ChangelogPath = changelogPath
        };
    }

    private async Task DownloadToFileAsync(string url, string path, CancellationToken ct)
    {
        // Reading only the headers first lets the body stream to disk instead of being buffered. A
        // non-success status throws, and the caller either propagates or catches that.
        using var resp = await _http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, ct);
        resp.EnsureSuccessStatusCode();

        await using var s = await resp.Content.ReadAsStreamAsync(ct);
        // File.Create truncates any earlier copy at this path.
        await using var fs = File.Create(path);
        await s.CopyToAsync(fs, ct);
    }
}
