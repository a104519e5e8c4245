namespace scenter2.Enums
{
	/// <summary>
	/// 功能表項目型態列舉。
	/// </summary>
	public enum MenuItemType
	{
		/// <summary>
		/// 一般的功能表項目：按下後觸發 Commands。
		/// View 端會用 MenuFlyoutItem 呈現。
		/// </summary>
		Command,

		/// <summary>
		/// 分隔線：View 端會用 MenuFlyoutSeparator 呈現，不含內容。
		/// </summary>
		Separator,

		/// <summary>
		/// 上層目錄（群組標記）：用於在 UI 上呈現階層感。
		/// View 端預期會用 MenuFlyoutSubItem 呈現。
		/// </summary>
		Header,
	}
}
