using System.Threading.Tasks;

namespace scenter2.Services
{
    /// <summary>
    /// 提供跨桌面平台的檔案選取功能的服務介面。
    /// </summary>
    public interface IFilePickerService
    {
        /// <summary>
        /// 開啟一個檔案選取對話框來選取單一檔案。
        /// </summary>
        /// <returns>回傳選取檔案的絕對路徑；若使用者取消選取則回傳 null。</returns>
        Task<string?> PickFileAsync();
    }
}
