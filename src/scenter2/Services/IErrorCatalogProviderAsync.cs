namespace scenter2.Services
{
    /// <summary>
    /// Only parses and returns the catalog. Installing it as the current catalog is a separate
    /// step.
    /// </summary>
    public interface IErrorCatalogProviderAsync
    {
        /// <summary>
        /// 讀取、解析後得到一份錯誤對照表。
        /// </summary>
        /// <param name="yamlStream">YAML 的資料流（呼叫端處理關閉）。</param>
        /// <param name="ct">取消權杖。</param>
        Task<scenter2.Models.Errors.ErrorCatalog> LoadAsync(Stream yamlStream, CancellationToken ct = default);
    }
}
