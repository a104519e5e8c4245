namespace scenter2.Enums
{
	/// <summary>
	/// Gatt連線安全等級。
	/// </summary>
	public enum GattSecurityLevel
	{
		/// <summary>
		/// 連線未要求任何加密或配對。任何人只要有 Service UUID 就能直接讀寫。
		/// </summary>
		None = 1,

		/// <summary>
		/// 只要求建立加密連線（Encrypted），但不驗證對方身分（Authenticated）。
		/// 攔截者雖然看不懂內容，但如果是中間人攻擊 (MITM)，仍可能成功通訊。
		/// </summary>
		Unauthenticated = 2,

		/// <summary>
		/// 最高安全等級。要求建立加密連線，且必須驗證對方身分（通常是透過 6 位數配對碼）。
		/// </summary>
		Authenticated = 3
	}
}
