/*
 * Error for a number outside its allowed range.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// No.入力値チェックエラーメッセージクラス
    /// </summary>
    public class NumberCheckError : AppError
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        ///　入力可能最小値、入力可能最大値を指定できます。
        /// </summary>
        public NumberCheckError(string min, string max)
        {
            // min and max arrive already formatted and fill arguments 0 and 1 of the resource
            // format string, formatted with the invariant culture.
            MessageText = string.Format(CultureInfo.InvariantCulture, Resources.NumberCheckErrorMessageFormat, min, max);
        }

        #endregion
    }
}
