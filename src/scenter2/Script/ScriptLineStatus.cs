namespace scenter2.Script
{
    /// <summary>
    /// Pending is 0, the default value, so a fresh status reads as Pending.
    /// </summary>
    public enum ScriptLineStatus
    {
        Pending,    // 灰色 - 等待執行
        Running,    // 藍色 - 執行中
        Succeeded,  // 綠色 - 執行成功
        Skipped,    // 黃色 - 被略過
        Failed      // 紅色 - 執行失敗
    }
}
