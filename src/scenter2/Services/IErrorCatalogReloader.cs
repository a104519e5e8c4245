namespace scenter2.Services
{
    /// <summary>
    /// Callers should catch here: a bad path or bad YAML surfaces as an exception.
    /// </summary>
    public interface IErrorCatalogReloader
    {
        /// <summary>
        /// 重新讀某個 YAML 檔, 取代掉查表服務知道的舊資料。路徑填維護人員使用的錯誤資訊對照包路徑。
        /// 失敗時把例外往外丟讓呼叫端看情況處理; 查表服務本身不吞掉資訊, 保留舊資料。
        /// </summary>
        Task LoadFromYamlFileAsync(string yamlPath, CancellationToken ct = default);
    }
}
