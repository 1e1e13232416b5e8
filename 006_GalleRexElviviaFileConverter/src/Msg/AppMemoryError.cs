/*
 * Error message for a memory shortage; the constructor sets MessageText from the
 * AppMemoryErrorMessage resource, and everything else comes from AppError.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// メモリ不足エラーメッセージクラス
    /// </summary>
    public class AppMemoryError : AppError
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AppMemoryError()
        {
            MessageText = Resources.AppMemoryErrorMessage;
        }

        #endregion
    }
}
