/*
 * Reads GitHub releases for a repository. It can list the first page of up to 100 with ETag-based
 * conditional requests, or fetch one release by tag. Both calls build URLs from a configurable API
 * base and deserialize with web defaults into records whose snake_case parameter names match the
 * API's field names.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services;

public sealed class GitHubReleasesClient
{
    private static readonly JsonSerializerOptions JsonOpts = new(JsonSerializerDefaults.Web);

    public const string DefaultApiBase = "https://api.github.com";

    private readonly HttpClient _http;

    /// <summary>Where the Releases API is served; set (e.g. to a local stand-in) where the client is built.</summary>
    public string ApiBase { get; }

    public GitHubReleasesClient(HttpClient http, string? apiBase = null)
    {
        _http = http;
        ApiBase = (string.IsNullOrWhiteSpace(apiBase) ? DefaultApiBase : apiBase).TrimEnd('/');

        // Required/nice headers
        _http.DefaultRequestHeaders.Accept.ParseAdd("application/vnd.github+json");
        // These defaults apply to every request sent through the passed HttpClient, not only to
        // this client's requests.
        _http.DefaultRequestHeaders.UserAgent.ParseAdd("scenter2/1.0");
    }

    public async Task<(IReadOnlyList<GhRelease> Items, string? ETag, bool NotModified)>
        ListReleasesAsync(string owner, string repo, string? etag = null, CancellationToken ct = default)
    {
        // Only one page is requested, so releases beyond the first 100 are not returned.
        using var req = new HttpRequestMessage(HttpMethod.Get,
            $"{ApiBase}/repos/{owner}/{repo}/releases?per_page=100");

        if (!string.IsNullOrEmpty(etag))
            req.Headers.IfNoneMatch.Add(new EntityTagHeaderValue(etag));

        using var res = await _http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct);

        // On 304, Items is empty rather than null, so callers must check NotModified before
        // treating an empty list as no releases.
        if (res.StatusCode == HttpStatusCode.NotModified)
            return (Array.Empty<GhRelease>(), res.Headers.ETag?.Tag, true);

        // Any other non-2xx status throws HttpRequestException.
        res.EnsureSuccessStatusCode();
        var list = JsonSerializer.Deserialize<List<GhRelease>>(await res.Content.ReadAsStringAsync(ct), JsonOpts) ?? new();
        return (list, res.Headers.ETag?.Tag, false);
    }

    public async Task<GhRelease?> GetReleaseByTagAsync(string owner, string repo, string tag, CancellationToken ct = default)
    {
        // The tag is escaped as a single segment, so a tag containing '/' still addresses one
        // release.
        using var res = await _http.GetAsync($"{ApiBase}/repos/{owner}/{repo}/releases/tags/{Uri.EscapeDataString(tag)}", ct);
        // A missing tag returns null instead of throwing; all other failures throw.
        if (res.StatusCode == HttpStatusCode.NotFound) return null;
        res.EnsureSuccessStatusCode();
        return JsonSerializer.Deserialize<GhRelease>(await res.Content.ReadAsStringAsync(ct), JsonOpts);
    }
}

public sealed record GhRelease(
    string tag_name,
    string name,
    bool draft,
    bool prerelease,
    DateTimeOffset published_at,
    string html_url,
    List<GhAsset> assets);

public sealed record GhAsset(
    string name,
    long size,
    string browser_download_url,
    string content_type);
