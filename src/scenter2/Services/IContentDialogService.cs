using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Services
{
    /// <summary>
    /// 提供集中管理 WinUI ContentDialog 的服務介面。
    /// </summary>
    public interface IContentDialogService
    {
        /// <summary>
        /// WinUI requires a ContentDialog's XamlRoot to be set before the dialog is shown. Callers
        /// therefore pass the root of the window that owns the dialog.
        /// </summary>
        Task<ContentDialogResult> ShowDialogAsync(XamlRoot xamlRoot, ContentDialog dialog);

        /// <summary>
        /// 顯示一個文字輸入對話框。
        /// </summary>
        /// <param name="xamlRoot">目前視窗的 XamlRoot。</param>
        /// <param name="title">對話框標題。</param>
        /// <param name="initialValue">輸入框的初始值。</param>
        /// <param name="placeholder">輸入框的提示文字。</param>
        /// <returns>一個元組，<c>IsPrimaryButtonClicked</c> 指示使用者是否點擊確定，<c>Value</c> 為輸入的字串。</returns>
        Task<(bool IsPrimaryButtonClicked, string Value)> ShowEditStringAsync(
            XamlRoot xamlRoot,
            string title,
            string? initialValue = null,
            string? placeholder = null,
            string? hint = null);
    }
}
