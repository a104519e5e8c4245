namespace scenter2.ViewModels
{
    /// <summary>
    /// Widget 上下文介面，用作 DI 容器的服務解析容器。
    /// </summary>
    public interface IWidgetContext
    {
        /// <summary>
        /// 從 DI 容器解析取得指定型別的服務。
        /// </summary>
        T GetService<T>();

        /// <summary>
        /// Nullable, because a widget may have no product. Check for null before use.
        /// </summary>
        ProductViewModel? Product { get; }
    }
}
