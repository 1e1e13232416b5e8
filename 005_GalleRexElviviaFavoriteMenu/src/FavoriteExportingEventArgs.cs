/*
 * Mutable event data for an export about to start: handlers can set IsCancel to request
 * cancellation and can read or replace the export path, which starts empty.
 */
using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入りをエクスポートする準備が完了しときに使用するイベント引数クラスを表します。
    /// </summary>
    public class FavoriteExportingEventArgs : EventArgs
    {
        #region プロパティ

        /// <summary>
        /// Defaults to false, meaning no cancellation is requested.
        /// </summary>
        private bool _IsCancel;

        /// <summary>
        /// エクスポート実行のキャンセルをするかどうか
        /// </summary>
        /// <value>エクスポート実行のキャンセルをするかどうか</value>
        /// <returns>エクスポート実行のキャンセルをするかどうか</returns>
        public bool IsCancel { get { return _IsCancel; } set { _IsCancel = value; } }

        /// <summary>
        /// エクスポート
        /// </summary>
        /// <value>エクスポート</value>
        /// <returns>エクスポートファイルのパス</returns>
        public string Path
        {
            get { return _Path; }
            // Any value is accepted, including null or an empty string.
            set { _Path = value; }
        }

        /// <summary>
        /// エクスポートパス
        /// </summary>
        private string _Path = string.Empty;
        #endregion
    }
}
