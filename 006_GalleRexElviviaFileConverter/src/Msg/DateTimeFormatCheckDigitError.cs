/*
 * Creates an application error for a wrong digit count in a date-time format, using the resource
 * message unchanged.
 */
namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 日時フォーマットで設定された日付の桁数が不正な場合のエラーを提供するクラスです。
    /// </summary>
    public class DateTimeFormatCheckDigitError : App.AppError
    {
        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        public DateTimeFormatCheckDigitError()
        {
            MessageText =
				Properties.Resources.DateTimeFormatCheckDigitErrorMessage;
        }
    }
}
