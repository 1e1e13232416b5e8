using System;

namespace GalleRex.Elvivia.FavoriteMenu.Compressers
{
    /// <summary>
    /// 圧縮情報の構造体
    /// </summary>
    public struct CompressInfo
    {
        /// <summary>
        /// サイズ
        /// </summary>
        public int Size;
        /// <summary>
        /// オフセット
        /// </summary>
        public int Offset;
        /// <summary>
        /// ファイル種別
        /// </summary>
        public FileType Type;
        /// <summary>
        /// パス
        /// </summary>
        public string Path;
    }
}
