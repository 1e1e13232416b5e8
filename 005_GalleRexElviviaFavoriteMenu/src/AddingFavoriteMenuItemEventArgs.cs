using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// メニュー追加の前処理イベント
    /// </summary>
    public class AddingFavoriteMenuItemEventArgs : EventArgs
    {
        #region 初期化

        /// <summary>
        /// フォルダかどうか
        /// </summary>
        private readonly bool _IsFolder;

        /// <summary>
        /// リストアイテム番号
        /// </summary>
        private readonly int _SeriesNumber;

        /// <summary>
        /// 対象パス
        /// </summary>
        private readonly string _FilePath = string.Empty;

        /// <summary>
        /// 設定する名称
        /// </summary>
        private string _FavoriteName = string.Empty;

        /// <summary>
        /// 設定するツールチップ
        /// </summary>
        private string _ToolTipText = string.Empty;

        #endregion
                
        /// <summary>
        /// 設定するリストアイテム番号を取得する
        /// </summary>
        /// <value>リストアイテム番号</value>
        /// <remarks>0から並ぶ値</remarks>
        public int Index { get { return _SeriesNumber; } }

        /// <summary>
        /// 設定対象のパスを取得する
        /// </summary>
        /// <value>設定対象パス</value>
        public string Path { get { return _FilePath; } }

        /// <summary>
        /// 設定対象のパスがフォルダかどうかを取得する
        /// </summary>
        /// <value>ファイルかフォルダか</value>
        public bool IsFolder { get { return _IsFolder; } }

        /// <summary>
        /// 設定する名称を取得／設定する
        /// </summary>
        /// <value>設定する名称</value>
        public string Name
        {
            // Starts as the favoriteName passed in. A handler may replace it to change the name
            // that is set.
            get { return _FavoriteName; }
            set { _FavoriteName = value; }
        }

        /// <summary>
        /// 設定するツールチップを取得／設定する
        /// </summary>
        /// <value>設定するツールチップ</value>
        public string ToolTipText
        {
            // The constructor does not set this, so it stays an empty string unless a handler
            // assigns one.
            get { return _ToolTipText; }
            set { _ToolTipText = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AddingFavoriteMenuItemEventArgs(int seriesNumber, string filePath, bool isFolder, string favoriteName)
        {
            // Index, Path and IsFolder are readonly and fixed here; only Name and ToolTipText stay
            // changeable.
            this._FilePath = filePath;
            this._IsFolder = isFolder;
            this._FavoriteName = favoriteName;
            this._SeriesNumber = seriesNumber;
        }
    }
}
