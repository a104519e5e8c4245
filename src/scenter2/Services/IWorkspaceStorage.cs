using scenter2.Models.Persistence;

namespace scenter2.Services
{
    /// <summary>
    /// 工作區儲存服務介面，負責將 App 的狀態（工作區、產品、Widget）非同步存讀到本地檔案系統。
    /// </summary>
    public interface IWorkspaceStorage
    {
        /// <summary>
        /// 取得儲存檔案的絕對路徑。
        /// </summary>
        string StoragePath { get; }

        /// <summary>
        /// 從本地檔案系統中讀取並解析 JSON 資料，轉換為記憶體中的 DTO(Data Transfer Object)。
        /// </summary>
        Task<WorkspacesFileV1?> LoadAsync(CancellationToken ct = default);

        /// <summary>
        /// 將記憶體中的工作區資料(DTO)序列化為 JSON 格式並寫入硬碟。
        /// </summary>
        Task SaveAsync(WorkspacesFileV1 data, CancellationToken ct = default);
    }
}
