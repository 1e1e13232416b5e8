using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入りをインポートする準備が完了しときに使用するイベント引数クラスを表します。
    /// </summary>
    public class FavoriteImportingEventArgs : EventArgs
    {
        /// <summary>
		/// インポート開始をキャンセルするかどうか(true：キャンセルする、false：キャンセルしない）
		/// </summary>
		public bool IsCancel { get; set; } = false;

		/// <summary>
		/// インポート
		/// </summary>
		/// <value>インポート</value>
		/// <returns>インポートするファイルのパス</returns>
		public string Path { get; set; } = string.Empty;
    }
}
