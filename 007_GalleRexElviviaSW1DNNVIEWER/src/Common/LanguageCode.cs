/*
 * Gives each display language its Windows culture LCID, the identifier that CultureInfo accepts.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 表示言語のID（カルチャのLCID）
    /// </summary>
    public static class LanguageCode
    {
        public const int ENGLISH = 0x0409;
        public const int JAPANESE = 0x0411;
        public const int SIMPLIFIED_CHINESE = 0x0804;
    }
}
