using System;

namespace scenter2.Enums
{
	/// <summary>
	/// Gatt客戶端配置。
	/// </summary>
	[Flags]
	public enum GattClientConfig
	{
		/// <summary>
		/// 什麼都不支援。
		/// </summary>
		None = 0,
		
		/// <summary>
		/// 啟用通知。
		/// </summary>
		EnableNotifications = 0x01,

		/// <summary>
		/// 啟用指示。
		/// </summary>
		EnableIndications = 0x02,

		/// <summary>
		/// 啟用通知和指示。
		/// </summary>
		EnableAll = EnableNotifications | EnableIndications,
	}
}
