/*
 * Treats a launch as coming from the GXW3 launcher exactly when four arguments are passed; null or
 * any other count gives false.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// ランチャーからの起動を判別する
    /// </summary>
    public static class LancherUtil
    {
        /// <summary>
        /// GXW3のランチャーからの起動か。
        /// ランチャーはファイル、PC形名、起動ツール、表示言語の4つの引数を渡す。
        /// </summary>
        public static bool IsGXW3LancherRun(string[] args)
        {
            return args != null && args.Length == 4;
        }
    }
}
