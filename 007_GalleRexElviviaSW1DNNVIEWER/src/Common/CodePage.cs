/*
 * A named code page constant; 936 is Simplified Chinese.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// コードページ番号
    /// </summary>
    public static class CodePage
    {
        public const int SIMPLIFIED_CHINESE_CODEPAGE = 936;
    }
}
