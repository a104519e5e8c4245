// Stand-in for the GitHub Releases API (api.github.com) and its release downloads; it is not GitHub.
// It serves on 127.0.0.1, from a folder laid out as <root>/<owner>/<repo>/<tag>/<asset>, where every tag folder
// is a published release and every file in it an asset (a folder named *.zip is an asset zipped on the fly):
//   GET /repos/{owner}/{repo}/releases                   all releases, newest tag first
//   GET /repos/{owner}/{repo}/releases/tags/{tag}        one release, 404 when there is none
//   GET /{owner}/{repo}/releases/download/{tag}/{asset}  an asset's bytes (browser_download_url)
//   GET /{owner}/{repo}/releases/tag/{tag}               the release page (html_url), a short HTML list
// The two API answers carry an ETag; a request whose If-None-Match names it gets 304 Not Modified.
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GitHubStandIn;

public sealed class GitHubReleasesServer(string? root = null) : IAsyncDisposable
{
    private readonly string _root = root ?? Path.Combine(AppContext.BaseDirectory, "releases");
    private WebApplication? _app;
    private int _notModified;

    /// <summary>http://127.0.0.1:&lt;port&gt;: the API base and the host of the download URLs.</summary>
    public string BaseUrl { get; private set; } = "";

    /// <summary>How many requests were answered 304 Not Modified.</summary>
    public int NotModifiedCount => _notModified;

    /// <summary>Starts listening; port 0 takes a free one.</summary>
    public async Task StartAsync(int port = 0)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        _app = builder.Build();

        _app.MapGet("/repos/{owner}/{repo}/releases", (HttpContext c, string owner, string repo) =>
            Directory.Exists(Path.Combine(_root, owner, repo))
                ? Api(c, Directory.GetDirectories(Path.Combine(_root, owner, repo))
                    .OrderByDescending(d => d, StringComparer.Ordinal)
                    .Select(d => Release(owner, repo, Path.GetFileName(d))).ToList())
                : Results.NotFound());
        _app.MapGet("/repos/{owner}/{repo}/releases/tags/{tag}", (HttpContext c, string owner, string repo, string tag) =>
            Directory.Exists(Path.Combine(_root, owner, repo, tag)) ? Api(c, Release(owner, repo, tag)) : Results.NotFound());
        _app.MapGet("/{owner}/{repo}/releases/download/{tag}/{asset}", (string owner, string repo, string tag, string asset) =>
        {
            var path = Path.Combine(_root, owner, repo, tag, asset);
            return File.Exists(path) || Directory.Exists(path)
                ? Results.Bytes(AssetBytes(path), ContentType(asset), asset)
                : Results.NotFound();
        });
        _app.MapGet("/{owner}/{repo}/releases/tag/{tag}", (string owner, string repo, string tag) =>
            Directory.Exists(Path.Combine(_root, owner, repo, tag))
                ? Results.Content($"<html><body><h1>{tag}</h1><ul>{string.Concat(Assets(owner, repo, tag).Select(a => $"<li>{a}</li>"))}</ul></body></html>", "text/html")
                : Results.NotFound());

        await _app.StartAsync();
        BaseUrl = _app.Urls.First().TrimEnd('/');
    }

    public async ValueTask DisposeAsync()
    {
        if (_app is not null) await _app.DisposeAsync();
    }

    // JSON with an ETag, or 304 when the client already has it.
    private IResult Api(HttpContext c, object body)
    {
        var json = JsonSerializer.Serialize(body);
        var etag = $"\"{Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(json)))[..16]}\"";
        c.Response.Headers.ETag = etag;
        if (c.Request.Headers.IfNoneMatch.Any(v => v?.Replace("W/", "") == etag))
        {
            Interlocked.Increment(ref _notModified);
            return Results.StatusCode(StatusCodes.Status304NotModified);
        }
        return Results.Content(json, "application/json");
    }

    // The fields GitHub returns that the app reads.
    private object Release(string owner, string repo, string tag) => new
    {
        tag_name = tag,
        name = tag,
        draft = false,
        prerelease = false,
        published_at = new DateTimeOffset(Directory.GetLastWriteTimeUtc(Path.Combine(_root, owner, repo, tag))),
        html_url = $"{BaseUrl}/{owner}/{repo}/releases/tag/{tag}",
        assets = Assets(owner, repo, tag).Select(name => new
        {
            name,
            size = AssetBytes(Path.Combine(_root, owner, repo, tag, name)).Length,
            browser_download_url = $"{BaseUrl}/{owner}/{repo}/releases/download/{tag}/{name}",
            content_type = ContentType(name),
        }).ToList(),
    };

    private IEnumerable<string> Assets(string owner, string repo, string tag) =>
        Directory.GetFileSystemEntries(Path.Combine(_root, owner, repo, tag)).Select(p => Path.GetFileName(p)).Order(StringComparer.Ordinal);

    private static byte[] AssetBytes(string path)
    {
        if (File.Exists(path)) return File.ReadAllBytes(path);
        using var zip = new MemoryStream();
        ZipFile.CreateFromDirectory(path, zip);
        return zip.ToArray();
    }

    private static string ContentType(string name) =>
        name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) ? "application/zip" : "application/octet-stream";
}
