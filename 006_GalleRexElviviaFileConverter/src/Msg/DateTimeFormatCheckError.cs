/*
 * Error for a timestamp format control string that fails its check; the constructor only sets
 * MessageText from a resource, leaving all other behavior to AppError.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// タイムスタンプ
    /// 書式制御文字列チェックエラーメッセージクラス
    /// </summary>
    public class DateTimeFormatCheckError : AppError
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DateTimeFormatCheckError()
        {
            MessageText = Resources.DateTimeFormatCheckErrorMessage;
        }

        #endregion
    }
}
