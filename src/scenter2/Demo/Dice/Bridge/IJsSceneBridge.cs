using System.Collections.Generic;
using System.Threading.Tasks;

namespace scenter2.Demo.Dice.Bridge
{
    /// <summary>
    /// C# → JS bridge 的 typed facade。
    ///
    /// 讓 ViewModel / ActionExecutor 不再直接拼 <c>"window.sceneController.setTiltByOrientation(..."</c>
    /// 字串，改成呼叫具名方法。好處：
    ///   1. 字串協議集中在一個地方（之後 API 改名 / 改 camelCase 不會在 5 個檔案裡 fall apart）。
    ///   2. Unit test 可以 mock interface 而不是 stub WebView2。
    ///   3. 控制命令（autorotate / normal）從一個入口進出，行為 idempotent。
    ///
    /// 不在這層做 throttling / coalescing；那些留給 <see cref="IJsSceneBridge"/> 的呼叫者（例如
    /// MotionStreamController 的 30 Hz 批次）負責。
    /// </summary>
    public interface IJsSceneBridge
    {
        /// <summary>
        /// 一次推多筆姿態更新到 JS。<paramref name="items"/> 元素結構：
        /// <c>(channel, pitch, roll, yaw)</c>，單位 degree。
        ///
        /// JS 端會把整批轉成一個 JSON 陣列傳給 <c>setTiltManyByOrientationBatch</c>，
        /// 用箱單一次 RenderOnce 把所有變更畫出來，避免 5 個骰子分 5 次重繪。
        ///
        /// 空集合 → no-op（ex. 還沒連任何骰子時）。
        /// </summary>
        Task SendOrientBatchAsync(IEnumerable<(string key, double roll, double pitch, double yaw)> items);

        /// <summary>
        /// 切換控制模式。<paramref name="type"/> 目前支援 <c>"autorotate"</c> 與 <c>"normal"</c>。
        /// JS 端 (sceneController.postMessage) 只認這兩個字串，其他一律忽略。
        /// 對已經處於該模式下呼叫是 no-op（performance + idempotency）。
        /// </summary>
        Task SendControlAsync(string type);
    }
}
