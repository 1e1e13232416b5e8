namespace GalleRex.Elvivia.FavoriteMenu.Compressers
{
    /// <summary>
    /// ファイル種別を表す列挙子です。
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// その他
        /// </summary>
        Other,
        /// <summary>
        /// ファイル
        /// </summary>
        File,
        /// <summary>
        /// フォルダ
        /// </summary>
        Folder
    }
}
