namespace scenter2.Services
{
    using scenter2.Models.Errors;

    /// <summary>
    /// 把「是否有錯誤對照表？有的話拿出來」這件事集中在一個格子，免得大家各自開櫃子翻找。
    /// </summary>
    public interface IErrorCatalogAccessor
    {
        /// <summary>
        /// 目前的錯誤對照表。沒訂閱過或讀檔失敗時, 為 <c>null</c>。
        /// </summary>
        ErrorCatalog? Current { get; }

        /// <summary>
        /// 放上/換掉一份對照表。傳 <c>null</c> 表示「目前沒有可用的對照表」。
        /// </summary>
        void Set(ErrorCatalog? catalog);
    }
}
