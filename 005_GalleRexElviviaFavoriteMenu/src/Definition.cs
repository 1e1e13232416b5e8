using GalleRex.Elvivia.FavoriteMenu.Properties;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入りメニュー内で使用する共通項目を定義
    /// </summary>
    /// <remarks>
    /// メニュー内の各コマンド間でやり取りする情報を定義しています。
    /// </remarks>
    public static class Definition
    {
        #region 定数

        #region ファイルバージョン
        /// <summary>
        /// ファイルバージョン
        /// </summary>
        public static string FileVersion = "1.00";
        #endregion

        #region 文字コード
        /// <summary>
        /// デフォルト文字コード
        /// </summary>
        public static string DefaultEncoding = "utf-8";
        #endregion

        #region ソート管理ファイル
        /// <summary>
        /// ソート管理ファイル
        /// </summary>
        public static string SortManagedFile = ".sort";
        #endregion

        #region 拡張子
        /// <summary>
        /// デフォルトの拡張子
        /// </summary>
        public static string DefaultExtention = "lnk";
        #endregion

        #region アーカイブ
        /// <summary>
        /// Identifier bytes at the start of an exported favorites archive.
        /// </summary>
        public static byte[] CompressIds = { (byte)'F', (byte)'A', (byte)'V', (byte)'A' };

        /// <summary>
        /// Layout version of an exported favorites archive.
        /// </summary>
        public static int Version = 1;
        #endregion

        #region お気に入り情報

        #region ファイル形式
        /// <summary>
        /// XMLのデフォルトフォーマット
        /// </summary>
        /// <remarks>
        /// <para>[{0}]　バージョン</para>
        /// </remarks>
        public static string DefaultXMLFormat = @"<folderinfo version=""{0}""><files></files></folderinfo>";
        #endregion

        #endregion

        #endregion
    }
}
