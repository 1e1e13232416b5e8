/*
 * One file-list entry, copied field by field from the adapter's entry; both names default to empty
 * strings.
 */
namespace GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct
{
    /// <summary>
    /// ファイル一覧の1件（日付・時刻はFAT形式、属性は0x10フォルダ、0x20ファイル）
    /// </summary>
    public class STFILELIST_LLUTIL
    {
        public string szFileName = string.Empty;
        public string szLongFileName = string.Empty;
        public byte cAttribute;
        public ushort wLastTime;
        public ushort wLastDay;
        public int lFileSize;
    }
}
