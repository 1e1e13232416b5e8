/*
 * Holds one directory entry for the sort list: a full path plus a flag telling whether it names a
 * folder, set through the constructors or the properties. FileName and FileNameWithoutExt are
 * derived from the path on every read, not stored, so changing PathName changes them as well.
 */
using System.IO;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// フォルダの設定情報を格納するクラスです。
    /// </summary>
    public class FolderSortInfo
    {
        #region フィールド
        private string _PathName = null;
        private bool _IsFolder = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// フルパスを取得または設定します。
        /// </summary>
        public string PathName
        {
            get { return _PathName; }
            set { _PathName = value; }
        }
        /// <summary>
        /// フィル名を取得します。
        /// </summary>
        public string FileName
        {
            // Path.GetFileName keeps the part after the last separator, so "C:\a\b.txt" gives
            // "b.txt"; FolderSortManager uses this value as the key that matches XML entries to
            // items on disk.
            get { return System.IO.Path.GetFileName(this.PathName); }
        }
        /// <summary>
        /// フィル名(拡張子なし)を取得します。
        /// </summary>
        public string FileNameWithoutExt
        {
            get
            {
                // A folder keeps its whole last segment, so a folder named "v1.2" yields "v1.2",
                // while a file with the same path would yield "v1".
                if (IsFolder)
                {
                    return System.IO.Path.GetFileName(this.PathName);
                }
                else
                {
                    return System.IO.Path.GetFileNameWithoutExtension(this.PathName);
                }
            }
        }
        /// <summary>
        /// フォルダかどうかを示す値を取得または設定します。
        /// </summary>
        public bool IsFolder
        {
            get { return _IsFolder; }
            set { _IsFolder = value; }
        }
        #endregion

        #region 公開コンストラクタ
        /// <summary>
        /// FolderSortInfo クラスのインスタンスを初期化します。
        /// </summary>
        public FolderSortInfo()
        {

        }
        /// <summary>
        /// FolderSortInfo クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="pathName">格納するフルパス</param>
        public FolderSortInfo(string pathName)
        {
            this.PathName = pathName;
            // The one-argument form records the path as a file, the same as the field's default.
            this.IsFolder = false;
        }
        /// <summary>
        /// FolderSortInfo クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="pathName">格納するフルパス</param>
        /// <param name="isFolder">フォルダかどうかを示す値</param>
        public FolderSortInfo(string pathName, bool isFolder)
        {
            this.PathName = pathName;
            this.IsFolder = isFolder;
        }
        #endregion
    }
}
