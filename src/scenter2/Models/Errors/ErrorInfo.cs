/*
 * Immutable record for one error code, carrying its raw and normalized module names and the
 * catalog title and generation time it came from.
 */
using System;

namespace scenter2.Models.Errors
{
    public sealed class ErrorInfo
    {
        public string Name { get; }
        public string Module { get; }             // e.g. "UBX_WIFI_ERR_MODULE"
        public string ModuleKey { get; }          // e.g. "WIFI" (normalized)
        public int Code { get; }
        public string CatalogTitle { get; }
        public DateTimeOffset GeneratedOn { get; }
        /// <summary>
        /// The parameter order differs from the property order, and FromRaw passes the raw error
        /// value as code.
        /// </summary>
        public ErrorInfo(string module, string moduleKey, int code, string name, string catalogTitle, DateTimeOffset generatedOn)
        {
            Module = module;
            ModuleKey = moduleKey;
            Code = code;
            Name = name;
            CatalogTitle = catalogTitle;
            GeneratedOn = generatedOn;
        }
    }
}
