namespace scenter2.Enums
{
	/// <summary>
	/// 右側側邊欄的分頁。
	/// </summary>
	public enum RightSidebarTabs
	{
		/// <summary>
		/// 概要頁面。
		/// </summary>
		Overview = 0,
		/// <summary>
		/// 詳細頁面。
		/// </summary>
		Details = 1,
		/// <summary>
		/// 幫助頁面。
		/// </summary>
		Help = 2,
	}
}
