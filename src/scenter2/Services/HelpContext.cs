namespace scenter2.Services
{
    /// <summary>
    /// 幫助上下文：UI 狀態與幫助頁面之間的對應型態。
    /// 由 HelpManager 決定當前是哪個上下文，MainWindowViewModel 依此載入對應的 Help ViewModel。
    /// 新增幫助頁面時，請在此新增對應的型態。
    /// </summary>
    public enum HelpContext
    {
        /// <summary>
        /// 空的：尚未選中任何工作區。
        /// </summary>
        Empty = 0,
        /// <summary>
        /// 選取工作區：Workspace 列有沒有被選中。
        /// </summary>
        WorkspaceSelection_SelectWorkspace,
        /// <summary>
        /// 工作區：沒有任何產品連線。
        /// </summary>
        Workspace_NoProduct,
        /// <summary>
        /// 產品：有掃到產品。
        /// </summary>
        ProductSelected,
        /// <summary>
        /// 產品：辨認不出機型。
        /// </summary>
        Product_FailedToIdentifyModel,
    }
}
