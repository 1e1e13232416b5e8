using System;
using System.IO;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入り新規作成前イベント引数
    /// </summary>
    public class CreateNewFavoriteItemEventArgs : EventArgs
    {
        #region 初期化

        /// <summary>
        /// キャンセルの有無
        /// </summary>
        private bool _IsCancel = false;

        /// <summary>
        /// お気に入りファイルの完全パス
        /// </summary>
        private string _FavoriteFilePath = string.Empty;

        #endregion

        /// <summary>
        /// キャンセルの有無を取得/設定する
        /// </summary>
        /// <value>キャンセルの有無</value>
        /// <remarks>true：キャンセルする、false：キャンセルしない</remarks>
        public bool IsCancel
        {
            // A handler sets this to true to stop creation; it starts as false.
            get { return _IsCancel; }
            set { _IsCancel = value; }
        }

        /// <summary>
        /// お気に入りファイルの完全パスを取得/設定する
        /// </summary>
        /// <value>お気に入りファイルの完全パス</value>
        public string Path
        {
            get { return _FavoriteFilePath; }
            // Handlers may replace the full path. The parameterless constructor leaves it as an
            // empty string.
            set { _FavoriteFilePath = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CreateNewFavoriteItemEventArgs() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">お気に入りファイルの完全パス</param>
        public CreateNewFavoriteItemEventArgs(string filePath)
        {
            // Assigned through the setter, so a null filePath is stored as given.
            this.Path = filePath;
        }
    }
}
