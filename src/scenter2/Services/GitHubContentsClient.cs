// GitHubContentsClient.cs
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Services;

/// <summary>
/// Lists a directory through the GitHub Contents API. An optional ETag turns the request into a
/// conditional GET, so an unchanged directory comes back as not modified with no body.
/// </summary>
public sealed class GitHubContentsClient
{
    private readonly HttpClient _http;

    /// <summary>
    /// Escapes each path segment separately and drops empty ones, so "/MDB//TIM 2/" becomes
    /// "MDB/TIM%202" while the slashes between segments stay unescaped.
    /// </summary>
    internal static string EncodePath(string path)
    {
        var parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        return string.Join("/", parts.Select(Uri.EscapeDataString));
    }

    /// <summary>
    /// Headers go on the passed client's defaults, so they apply to every request made through that
    /// HttpClient. A blank or whitespace token adds no Authorization header.
    /// </summary>
    public GitHubContentsClient(HttpClient? http = null, string? token = null)
    {
        _http = http ?? new HttpClient();
        _http.DefaultRequestHeaders.UserAgent.ParseAdd("s-center2/1.0");
        if (!string.IsNullOrWhiteSpace(token))
            _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
    }

    /// <summary>
    /// Lists contents of a directory using the Contents API with optional ETag support.
    /// Throws HttpRequestException on non-2xx (after 304 check).
    /// </summary>
    /// <param name="owner">Repo owner/org</param>
    /// <param name="repo">Repo name</param>
    /// <param name="path">Directory path, e.g. "MDB/TIM2"</param>
    /// <param name="ref">Branch/tag/sha</param>
    /// <param name="ifNoneMatch">ETag from a previous call (conditional GET)</param>
    /// <returns>(items, etag, notModified)</returns>
    public async Task<(List<Models.Github.GitHubContentItem>? Items, string? ETag, bool NotModified)>
        ListDirectoryAsync(string owner, string repo, string path, string @ref = "main",
                           string? ifNoneMatch = null, CancellationToken ct = default)
    {
        var safePath = EncodePath(path);
        // Only the path and the ref are escaped here; owner and repo are inserted as given.
        var url = $"https://api.github.com/repos/{owner}/{repo}/contents/{safePath}?ref={Uri.EscapeDataString(@ref)}";

        using var req = new HttpRequestMessage(HttpMethod.Get, url);
        // The ETag must be passed in quoted form, as the ETag header returns it, because the
        // header value type rejects unquoted text.
        if (!string.IsNullOrEmpty(ifNoneMatch))
            req.Headers.IfNoneMatch.Add(new EntityTagHeaderValue(ifNoneMatch));

        HttpResponseMessage resp;
        try
        {
            resp = await _http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, ct);
        }
        catch (HttpRequestException ex)
        {
            // Transport failures are rethrown with the URL added, and the original is kept as the
            // inner exception. Cancellation does not raise HttpRequestException, so it passes
            // through unwrapped.
            throw new HttpRequestException($"GET {url} failed at request level: {ex.Message}", ex);
        }

        if (resp.StatusCode == HttpStatusCode.NotModified)
        {
            // Items is null on 304, so the caller must keep its cached list and store the returned
            // ETag with it.
            return (null, resp.Headers.ETag?.Tag, true);
        }

        // The body is read before the status check so that error responses can be quoted in the
        // exception.
        var json = await resp.Content.ReadAsStringAsync(ct);
        if (!resp.IsSuccessStatusCode)
        {
            // Surface GitHub’s JSON message (e.g., no_kv_connection, rate limits)
            resp.Headers.TryGetValues("X-RateLimit-Remaining", out var rlRemain);
            resp.Headers.TryGetValues("X-RateLimit-Reset", out var rlReset);
            // Error bodies longer than 400 characters are cut to their first 400 plus an ellipsis.
            var snippet = json.Length > 400 ? json.Substring(0, 400) + "…" : json;
            // Missing rate-limit headers appear as "?" in the message.
            throw new HttpRequestException(
                $"GET {url} -> {(int)resp.StatusCode} {resp.ReasonPhrase}. " +
                $"Body: {snippet}. " +
                $"RateRemaining={rlRemain?.FirstOrDefault() ?? "?"}, Reset={rlReset?.FirstOrDefault() ?? "?"}");
        }

        var etag = resp.Headers.ETag?.Tag;

        // A JSON null body gives an empty list rather than null.
        var items = System.Text.Json.JsonSerializer.Deserialize<List<Models.Github.GitHubContentItem>>(json) ?? new();
        return (items, etag, false);
    }
}
