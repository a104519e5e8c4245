using scenter2.ViewModels;

namespace scenter2.Features
{
    /// <summary>
    /// 裝置「功能區塊」的抽象。
    /// 架構核心，讓 ProductViewModel 根據產品類型動態組裝功能。
    /// </summary>
    public interface IProductFeature : IDisposable
    {
        /// <summary>
        /// 取得此功能所屬的產品實體。
        /// 功能模組需要透過它來存取底層的 <see cref="scenter2.Coms.IDeviceChannel"/> 發送與接收資料。
        /// </summary>
        ProductViewModel Product { get; }
    }
}
