/*
 * Creates an application error whose message is the fixed resource text for running out of memory
 * at startup.
 */
namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// アプリケーションの起動時にメモリ不足となった場合のエラーを提供するクラスです。
    /// </summary>
    public class AppStartMemoryError : App.AppError
    {
        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        public AppStartMemoryError()
        {
            MessageText = Properties.Resources.AppStartMemoryErrorMessage;
        }
    }
}
