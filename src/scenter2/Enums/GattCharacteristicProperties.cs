using System;

namespace scenter2.Enums
{
	/// <summary>
	/// Gatt特性屬性。
	/// </summary>
	[Flags]
	public enum GattCharacteristicProperties : byte
	{
		/// <summary>
		/// 支援廣播。
		/// </summary>
		Broadcast = 0x01,

		/// <summary>
		/// 支援讀。
		/// </summary>
		Read = 0x02,

		/// <summary>
		/// 支援寫、無應答。
		/// </summary>
		WriteWithoutResponse = 0x04,
		
		/// <summary>
		/// 支援寫、帶應答。
		/// </summary>
		Write = 0x08,

		/// <summary>
		/// 支援通知。
		/// </summary>
		Notify = 0x10,

		/// <summary>
		/// 支援指示。
		/// </summary>
		Indicate = 0x20,

		/// <summary>
		/// 支援驗證過的寫入。
		/// </summary>
		AuthenticatedSignedWrites = 0x40,
	}
}
