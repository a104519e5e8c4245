/*
 * Loads a compiled product description, turns its command groups into an observable catalog of
 * command and URC descriptors, and builds an ordered list of regexes that map raw command,
 * response and URC text to a short description. LoadFromCompiledYamlAsync is the single loading
 * path: it runs one load at a time under a semaphore, reads the file off the calling thread,
 * rebuilds the regex list in place, then rebuilds the groups through the dispatcher and marks the
 * feature loaded there. Filter searches the loaded groups by substring, and GetBriefFromCommand
 * returns the description of the first regex that matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using scenter2.Helpers;
using scenter2.Models.Api;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Features;

/// <summary>
/// 加载 compiled_product.yaml 并生成分组目录 + 搜索。
/// </summary>
public sealed class AtManualFeature : ProductFeatureBase
{
    private readonly IDispatcherService _dispatcher;

    /// <summary>
    /// Field initializers run before this body, so _groups already exists when it is wrapped. The
    /// wrapper is a live read-only view, so later changes to _groups show through CommandGroups.
    /// </summary>
    public AtManualFeature(ProductViewModel product, IDispatcherService dispatcher) : base(product)
    {
        _dispatcher = dispatcher;
        CommandGroups = new ReadOnlyObservableCollection<AtCommandGroup>(_groups);
    }

    private readonly ObservableCollection<AtCommandGroup> _groups = new();
    public ReadOnlyObservableCollection<AtCommandGroup> CommandGroups { get; }
    /// <summary>
    /// Ordered (regex, description) pairs. GetBriefFromCommand scans them front to back and the
    /// first match wins, so registration order in BuildBriefPatterns decides which description
    /// applies.
    /// </summary>
    private readonly List<(Regex Regex, string Brief)> _briefPatterns = new();

    public bool IsLoaded { get; private set; }

    private readonly SemaphoreSlim _loadLock = new(1, 1);

    private static string GetBundledAssetPath()
        => Path.Combine(AppContext.BaseDirectory, "Assets", "compiled_product.yaml");

    public async Task LoadFromCompiledYamlAsync(string filePath, CancellationToken ct = default)
    {
        // Only one load runs at a time. The token cancels only the wait and a Task.Run that has
        // not yet started, not parsing that is already under way.
        await _loadLock.WaitAsync(ct);
        try
        {
            CompiledProduct? compiled = null;
            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {
                compiled = await Task.Run(() => CompiledProductLoader.Load(filePath), ct);
            }

            // The bundled asset is used when the given path is blank, missing, or loading it
            // yielded null.
            if (compiled is null)
            {
                var asset = GetBundledAssetPath();
                if (File.Exists(asset))
                {
                    compiled = await Task.Run(() => CompiledProductLoader.Load(asset), ct);
                }
            }

            // Returning before any Clear leaves the previously loaded groups and patterns
            // untouched when nothing could be loaded.
            if (compiled is null)
            {
                return;
            }

            // The pattern list is rebuilt on the calling thread, while the observable groups are
            // only changed inside the dispatched callback below.
            _briefPatterns.Clear();
            BuildBriefPatterns(compiled);

            await _dispatcher.EnqueueAsync(() =>
            {
                _groups.Clear();
                foreach (var (name, group) in compiled.CommandGroups)
                {
                    var commands = group.Commands.Select(kvp =>
                        new AtCommandDescriptor(kvp.Key, kvp.Value.Brief, kvp.Value.Desc ?? string.Empty,
                            kvp.Value)).ToList();
                    // URC keys are cut at the first colon for the display name, so "+ABC:<x>"
                    // becomes "+ABC". The brief falls back from Brief to Desc to "Unknown", the
                    // reverse of the Desc-first order used when registering URC patterns.
                    var urcs = (group.Urcs ?? new Dictionary<string, UrcDefinition>()).Select(kvp =>
                            new UrcDescriptor(kvp.Key.Split(':')[0], kvp.Value.ApiName,
                                kvp.Value.Brief ?? kvp.Value.Desc ?? "Unknown",
                                kvp.Value.Desc ?? string.Empty,
                                kvp.Value))
                        .ToList();

                    _groups.Add(new AtCommandGroup(name, commands, urcs));
                }

                // IsLoaded becomes true only after the groups have been rebuilt in this callback,
                // and nothing here sets it back to false.
                IsLoaded = true;
            });
        }
        finally
        {
            _loadLock.Release();
        }
    }

    /// <summary>
    /// Returns at once when already loaded. Otherwise it loads from preferredPath if that file
    /// exists, else from the bundled asset, and reports whether a load succeeded.
    /// </summary>
    public async Task<bool> EnsureLoadedAsync(string preferredPath = null, CancellationToken ct = default)
    {
        if (IsLoaded) return true;
        if (!string.IsNullOrWhiteSpace(preferredPath) && File.Exists(preferredPath))
        {
            await LoadFromCompiledYamlAsync(preferredPath, ct);
            return IsLoaded;
        }

        // 回退到内置
        await LoadFromCompiledYamlAsync(GetBundledAssetPath(), ct);
        return IsLoaded;
    }

    public Task LoadFromFileAsync(string path = null, CancellationToken ct = default)
        => LoadFromCompiledYamlAsync(path ?? GetBundledAssetPath(), ct);

    /// <summary>
    /// Matches the trimmed query case-insensitively as a substring of name, brief and description,
    /// over all groups in order. A blank or null query returns every command. The result is lazy
    /// and reads _groups only when enumerated.
    /// </summary>
    public IEnumerable<AtCommandDescriptor> Filter(string query)
    {
        var q = (query ?? string.Empty).Trim().ToLowerInvariant();
        var all = _groups.SelectMany(g => g.Commands);
        if (string.IsNullOrEmpty(q)) return all;

        return all.Where(c =>
               c.Name.ToLowerInvariant().Contains(q)
               || (c.Brief?.ToLowerInvariant().Contains(q) ?? false)
               || (c.Desc?.ToLowerInvariant().Contains(q) ?? false));
    }

    /// <summary>
    /// Returns string.Empty when no pattern matches or nothing is loaded. raw must not be null,
    /// since Regex.IsMatch throws on null input.
    /// </summary>
    public string GetBriefFromCommand(string raw)
    {
        foreach (var (regex, brief) in _briefPatterns)
        {
            if (regex.IsMatch(raw)) return brief;
        }

        return string.Empty;
    }

    /// <summary>
    /// Registration order within each group is: each syntax key of each command, followed by that
    /// syntax's responses, then the group's URCs. Because lookup is first-match, an earlier key
    /// shadows a later one matching the same text, and a response name shared by several commands
    /// keeps the first description.
    /// </summary>
    private void BuildBriefPatterns(CompiledProduct compiled)
    {
        foreach (var group in compiled.CommandGroups.Values)
        {
            // AT 命令 & AT响应
            foreach (var (commandName, command) in group.Commands)
            {
                foreach (var (syntaxKey, syntax) in command.Syntax)
                {
                    // commandName 是 "AT+ICCID?"
                    var brief = syntax.Desc ?? command.Brief ?? "Unknown";
                    AddPattern(syntaxKey, brief); // 创建 Regex->brief

                    // 响应也注册（常见成功/失败/CME/CMS 等）
                    if (syntax.Responses is not null)
                    {
                        foreach (var (respName, resp) in syntax.Responses)
                        {
                            AddPattern(respName, resp.Desc ?? "Unknown");
                        }
                    }
                }
            }

            // URC
            foreach (var (urcName, urc) in group.Urcs ?? new Dictionary<string, UrcDefinition>())
            {
                var brief = urc.Desc ?? urc.Brief ?? "Unknown";
                AddPattern(urcName, brief);
            }
        }
    }

    /// <summary>
    /// Turns a syntax key into an anchored regex of one of three shapes. Keys starting with '+'
    /// match their head plus any colon suffix, keys without &lt;...&gt; placeholders match exactly,
    /// and other keys get one value group per placeholder.
    /// </summary>
    private void AddPattern(string syntaxKey, string brief)
    {
        // A trailing colon is dropped first, so "+ABC:" and "+ABC" register the same pattern.
        syntaxKey = syntaxKey.TrimEnd(':'); // 去掉末尾冒号

        // CME ERROR:<err>
        if (syntaxKey.StartsWith("+"))
        {
            // 多响应码格式，例如 +CME ERROR:<err>，直接取 '+CME ERROR' 部分
            var compoundIndex = syntaxKey.IndexOf(':');
            // Everything from the first colon on is ignored, placeholders included. For example,
            // "+CME ERROR:<err>" yields a pattern matching both "+CME ERROR" and "+CME ERROR: 10".
            if (compoundIndex >= 0)
                syntaxKey = syntaxKey.Substring(0, compoundIndex);

            var compoundPattern = @"^" + Regex.Escape(syntaxKey) + @"(:.*)?$";
            _briefPatterns.Add((new Regex(compoundPattern, RegexOptions.Compiled), brief));
            return;
        }

        // 没有参数占位符 <...>
        if (!Regex.IsMatch(syntaxKey, @"<[^>]+>"))
        {
            // Keys with no placeholder, such as "OK" or "AT+XYZ?", must match the whole input
            // literally.
            var fixedPattern = @"^" + Regex.Escape(syntaxKey) + @"$";
            _briefPatterns.Add((new Regex(fixedPattern, RegexOptions.Compiled), brief));
            return;
        }

        // 有参数，构造正则
        var segments = Regex.Split(syntaxKey, @"<[^>]+>");
        var matches = Regex.Matches(syntaxKey, @"<[^>]+>");

        var patternBuilder = new System.Text.StringBuilder();

        for (int i = 0; i < segments.Length; i++)
        {
            patternBuilder.Append(Regex.Escape(segments[i]));
            if (i < matches.Count)
            {
                // A value is an optionally negative integer, a double-quoted string, an
                // alphanumeric token, a [...] list or a {...} block.
                patternBuilder.Append(@"(-?\d+|""[^""]*""|[A-Za-z0-9]+|\[[^\]]*?\]|\{.*?\})");
                // After the last placeholder of a set command (contains '=' and does not end in
                // '?'), any number of extra comma-separated values are accepted. For example,
                // "AT+X=<a>,<b>" matches AT+X=1,"s" as well as AT+X=1,2,3.
                if (i == matches.Count - 1 && syntaxKey.Contains('=') && !syntaxKey.EndsWith("?"))
                {
                    patternBuilder.Append(@"(?:,(-?\d+|""[^""]*""|[A-Za-z0-9]+|\[[^\]]*?\]|\{.*?\}))*");
                }
            }
        }

        // 如果 syntaxKey 有冒号（通常不会用于 syntax，但保险起见）
        if (syntaxKey.Contains(':'))
            patternBuilder.Append(@".*");

        // Anchoring both ends means the whole raw text must fit. For example, "AT+X=<a>" does not
        // match "AT+X=1 " with a trailing space.
        var finalPattern = $"^{patternBuilder}$";
        _briefPatterns.Add((new Regex(finalPattern, RegexOptions.Compiled), brief));
    }
}
