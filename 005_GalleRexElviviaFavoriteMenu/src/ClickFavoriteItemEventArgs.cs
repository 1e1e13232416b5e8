/*
 * Carries the path of a clicked favorite's link file to event handlers. The path is fixed at
 * construction and exposed read-only.
 */
using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// コンテキストメニューをクリックしたときのイベント引数
    /// </summary>
    public class ClickFavoriteItemEventArgs : EventArgs
    {
        #region リンクのパス
        /// <summary>
        /// リンクファイルのパス
        /// </summary>
        /// <value>リンクファイルのパス</value>
        /// <returns>リンクファイルのパス</returns>
        public string Path
        {
            get { return _FavoriteFilePath; }
        }
        #endregion

        #region Private Field

        /// <summary>
        /// お気に入りリンクファイルのパス
        /// </summary>
        private readonly string _FavoriteFilePath = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">リンクファイルのパス</param>
        public ClickFavoriteItemEventArgs(string filePath)
        {
            // Stored as given, so a null argument replaces the empty-string field default and
            // reaches handlers as null.
            _FavoriteFilePath = filePath;
        }
        #endregion
    }
}
