namespace scenter2.Models.Github
{
	/// <summary>
	/// 韌體版本狀態。
	/// </summary>
	public enum FirmwareUpdateState
	{
		/// <summary>
		/// 尚未做版本狀態判斷。
		/// </summary>
		Idle,

		/// <summary>
		/// 判斷中。
		/// </summary>
		Checking,

		/// <summary>
		/// 最新狀態。
		/// </summary>
		UpToDate,

		/// <summary>
		/// 可更新。
		/// </summary>
		UpdateAvailable,

		/// <summary>
		/// 狀態錯誤。
		/// </summary>
		Error
	}
}
