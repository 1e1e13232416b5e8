namespace C1FlexExtensions
{
	/// <summary>
	/// 自身のプロジェクトで使われるイベント発行クライアントのステータスを提供する
	/// </summary>
	public static class Definition
	{
		/// <summary>
		/// イベント発行クライアントのステータス
		/// </summary>
		public static string EVENT_RAISER_STATUS = "1";
		/// <summary>
		/// 自動生成される列番号。この列のフィルターは編集できない
		/// </summary>
		public static int AUTOINCREMENT_COL_NUMBER = 6;
	}
}
