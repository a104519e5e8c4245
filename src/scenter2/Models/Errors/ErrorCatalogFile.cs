/*
 * Schema for an error-codes JSON catalog, shaped for System.Text.Json, plus ErrorInfo, a flat
 * record describing one code within a module.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Windows.Storage;

namespace scenter2.Models.Errors
{
    // ---- Loaded data model --------------------------------------------------------
    public sealed record ErrorInfo(
        string Module,
        string ModuleKey,
        int Code,
        string Name,
        string SourceTitle,
        DateTimeOffset GeneratedOn
    );

    // ---- Schema classes (match your error_codes.json) -----------------------------
    public sealed class ErrorCatalogFile
    {
        /// <summary>
        /// Lower-case names match the JSON keys directly, since System.Text.Json matches names
        /// case-sensitively by default.
        /// </summary>
        public string title { get; set; } = "";
        public string generated_on { get; set; } = "";
        public string? description { get; set; }
        public SummaryNode? summary { get; set; }
        /// <summary>
        /// Initialized empty so that a catalog without modules deserializes to an empty map, not
        /// null.
        /// </summary>
        public Dictionary<string, ModuleNode> modules { get; set; } = new();
    }

    public sealed class SummaryNode
    {
        public int total_modules { get; set; }
        public int total_error_codes { get; set; }
    }

    public sealed class ModuleNode
    {
        public int error_count { get; set; }
        public List<ErrorNode> errors { get; set; } = new();
    }

    public sealed class ErrorNode
    {
        public string name { get; set; } = "";
        /// <summary>
        /// The numeric error code within its module.
        /// </summary>
        public int value { get; set; }
    }
}
