using System.Linq;
using scenter2.Models.Errors;

namespace scenter2.Services
{
    public sealed class ErrorCodeService : IErrorCodeService
    {
        private readonly IErrorCatalogAccessor _accessor;
        public ErrorCodeService(IErrorCatalogAccessor accessor) => _accessor = accessor;

        public bool TryDescribe(string module, int code, out string shortLabel, out string longText)
        {
            // The catalog is read once, so a catalog swapped in during the call cannot mix results
            // from two catalogs.
            var catalog = _accessor.Current;
            if (catalog.TryResolve(module, code, out var first, out var all))
            {
                // For example, module Net, code 5 and name Timeout give "Net · 5 (Timeout)". With
                // several matches, this label comes from the first one and longText lists them
                // all.
                shortLabel = $"{first.Module} · {first.Code} ({first.Name})";
                if (all.Count > 1)
                {
                    var lines = all.Select(e => $"- {e.Module} · {e.Code} ({e.Name})");
                    longText = $"Multiple matches from {first.SourceTitle}:\n" + string.Join("\n", lines);
                }
                else
                {
                    longText = $"From {first.SourceTitle}. Generated: {first.GeneratedOn:yyyy-MM-dd HH:mm}";
                }
                return true;
            }

            // With no match, shortLabel is empty but longText is null, so callers should check the
            // return value first.
            shortLabel = string.Empty;
            longText = null;
            return false;
        }
    }
}
