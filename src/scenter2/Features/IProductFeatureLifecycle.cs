using System.Threading.Tasks;

namespace scenter2.Features;

/// <summary>
/// 實作此介面（選用）的功能模組在產品「成功連線」與「斷線」完成後會被通知一次。
/// 用於需要在連線成立後主動執行初始化動作的功能，例如：
///   - MESH Proxy   — 連線後立刻送 AT+MESHPROXY 啟用 GATT Proxy
///   - （未來其他需要主動 handshake 的功能）
///
/// 各功能的 lifecycle 通知彼此獨立 — 若某個功能的 hook 拋出例外，
/// 其他功能的 hook 仍照常會被呼叫（ProductViewModel 端會 best-effort 處理每個 feature）。
///
/// 注意：這裡的 lifecycle 是「產品層級」的連線狀態，跨所有功能共用。
/// 每個功能有自己的訊息路由與 wire-format（見各自類別的標頭說明）。
/// </summary>
public interface IProductFeatureLifecycle
{
    /// <summary>產品成功連線後被呼叫。功能可在此啟動週期性任務、發送初始化指令等。</summary>
    Task OnConnectedAsync();

    /// <summary>產品斷線後被呼叫。功能可在此停止週期性任務、清除狀態等。</summary>
    Task OnDisconnectedAsync();
}
