/*
 * Holds a titled set of error entries and answers lookups by module name and numeric code. FromRaw
 * flattens each module's error list into ErrorInfo records, sorts them and passes them to the
 * constructor. The constructor builds two indexes over the same entries, one by normalized module
 * and code and one by code alone. TryResolve tries the first index, falls back to the second, and
 * lets ChooseBest pick one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace scenter2.Models.Errors
{
    public sealed partial class ErrorCatalog
    {
        /// <summary>
        /// Entries sharing a module key and code all stay in one list, and a list is only created
        /// when an entry is added, so no list is empty.
        /// </summary>
        private readonly Dictionary<(string moduleKey, int code), List<ErrorInfo>> _byModuleAndCode;
        private readonly Dictionary<int, List<ErrorInfo>> _byCodeOnly;

        public string Title { get; }
        public DateTimeOffset GeneratedOn { get; }
        public IReadOnlyList<ErrorInfo> All { get; }

        public ErrorCatalog(string title, DateTimeOffset generatedOn, List<ErrorInfo> all)
        {
            Title = title;
            GeneratedOn = generatedOn;
            All = all;

            _byModuleAndCode = new();
            _byCodeOnly = new();

            foreach (var e in all)
            {
                var key = (e.ModuleKey, e.Code);
                if (!_byModuleAndCode.TryGetValue(key, out var list))
                    _byModuleAndCode[key] = list = new();
                list.Add(e);

                if (!_byCodeOnly.TryGetValue(e.Code, out var bucket))
                    _byCodeOnly[e.Code] = bucket = new();
                bucket.Add(e);
            }
        }

        public static ErrorCatalog FromRaw(ErrorCatalogFile raw, DateTimeOffset generatedOn)
        {
            var items = new List<ErrorInfo>();

            foreach (var (moduleName, node) in raw.modules)
            {
                var moduleKey = NormalizeModule(moduleName);
                foreach (var en in node.errors)
                    items.Add(new ErrorInfo(moduleName, moduleKey, en.value, en.name, raw.title, generatedOn));
            }

            // Sort: by module then code then name
            items.Sort((a, b) =>
            {
                // This order sets which entry comes first in each index list, and so which one
                // ChooseBest returns when no name contains the module key.
                var c = StringComparer.OrdinalIgnoreCase.Compare(a.ModuleKey, b.ModuleKey);
                if (c != 0) return c;
                c = a.Code.CompareTo(b.Code);
                if (c != 0) return c;
                return StringComparer.OrdinalIgnoreCase.Compare(a.Name, b.Name);
            });

            return new ErrorCatalog(raw.title, generatedOn, items);
        }

        public bool TryResolve(string module, int code, out ErrorInfo? best, out IReadOnlyList<ErrorInfo> allMatches)
        {
            var moduleKey = NormalizeModule(module);

            // The tuple key compares module keys with the default case-sensitive string comparer,
            // unlike the case-insensitive sort.
            if (_byModuleAndCode.TryGetValue((moduleKey, code), out var list))
            {
                allMatches = list;
                best = ChooseBest(list);
                return true;
            }

            // Fallback: exact code exists somewhere, but module key may differ
            if (_byCodeOnly.TryGetValue(code, out var candidates))
            {
                // This list may mix modules, so callers can compare best.ModuleKey with the module
                // they asked for.
                allMatches = candidates;
                best = ChooseBest(candidates);
                return true;
            }

            best = null;
            allMatches = Array.Empty<ErrorInfo>();
            return false;
        }

        /// <summary>
        /// The token comes from the first entry, so in a mixed code-only list every name is matched
        /// against that first entry's module key.
        /// </summary>
        private static ErrorInfo ChooseBest(List<ErrorInfo> list)
        {
            // Prefer first match that contains the module token in the name,
            // else just first.
            var moduleKey = list[0].ModuleKey;

            var preferred = list.FindIndex(e =>
                e.Name.Contains(moduleKey, StringComparison.OrdinalIgnoreCase));

            return preferred >= 0 ? list[preferred] : list[0];
        }
    }
}
