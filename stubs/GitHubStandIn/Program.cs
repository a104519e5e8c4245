// Stand-in for the GitHub Releases API (api.github.com) and release downloads, on 127.0.0.1.
// Usage: dotnet run --project stubs/GitHubStandIn -- [port] [releases folder]   (default 5080, ./releases)
// Then start the app with SCENTER2_GITHUB_API=http://127.0.0.1:<port>.
using GitHubStandIn;

await using var server = new GitHubReleasesServer(args.Length > 1 ? args[1] : null);
await server.StartAsync(args.Length > 0 ? int.Parse(args[0]) : 5080);
Console.WriteLine($"GitHub stand-in on {server.BaseUrl}; Ctrl+C to stop.");

var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
await stop.Task;
