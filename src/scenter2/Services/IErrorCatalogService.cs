namespace scenter2.Services
{
    /// <summary>
    /// Same load operation as IErrorCatalogReloader, exposed under a separate interface.
    /// </summary>
    public interface IErrorCatalogService
    {
        /// <summary>
        /// 重新讀取一個 YAML 檔並替換內部使用的錯誤資訊對照包。
        /// </summary>
        Task LoadFromYamlFileAsync(string filePath, CancellationToken ct = default);
    }
}
