namespace scenter2.Models.Github
{
    /// <summary>
    /// Minimal model for GitHub "contents" API responses (directory listing).
    /// </summary>
    public sealed class GitHubContentItem
    {
        /// <summary>
        /// Lower-case names match the JSON field names, so default deserialization maps them
        /// without attributes.
        /// </summary>
        public string name { get; set; } = "";
        public string path { get; set; } = "";
        public string type { get; set; } = ""; // "dir" or "file"
        public string? download_url { get; set; }
        public long? size { get; set; }
    }
}
