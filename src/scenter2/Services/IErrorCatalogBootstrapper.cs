namespace scenter2.Services
{
    /// <summary>
    /// Per the contract below, a load failure here must not stop application startup.
    /// </summary>
    public interface IErrorCatalogBootstrapper
    {
        /// <summary>
        /// 啟動時將常見的錯誤頁讀進快取, 讓 ID/訊息轉成文字用的查表服務知道可用的資料。
        /// 找不到檔或解析失敗時啟動流程照常進行, 只會記錄一行警告 Log (所有功能都和它無關時也不會出問題)。
        /// </summary>
        Task InitializeAsync(CancellationToken ct = default);
    }
}
