using System;
using scenter2.ViewModels;

namespace scenter2.Services
{
    /// <summary>
    /// WorkspaceViewModel 的工廠服務介面。
    /// 實作於 Views 层。
    /// </summary>
    public interface IWorkspaceVmFactory
    {
        /// <summary>
        /// requestSave lets the workspace ask its owner to persist changes.
        /// </summary>
        WorkspaceViewModel Create(string id, string label, Action requestSave);
    }
}
