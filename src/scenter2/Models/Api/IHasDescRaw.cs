namespace scenter2.Models.Api
{
	/// <summary>
	/// 提供原始 JSON 資訊的介面。
	/// </summary>
	public interface IHasDescRaw
	{
		/// <summary>
		/// 表示對此物件的敘述。
		/// </summary>
		string Desc { get; }

		/// <summary>
		/// 表示一個組態資料。
		/// </summary>
		object DescRaw { get; set; }
	}
}
