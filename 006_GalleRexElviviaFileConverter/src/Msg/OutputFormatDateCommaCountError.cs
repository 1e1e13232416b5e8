/*
 * Error whose message, loaded from a resource, reports that a #Date format specifier holds a count
 * of items outside the allowed number.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// #Date書式指定子に指定する&lt;dの個数が指定数外エラーメッセージクラス
    /// </summary>
    public class OutputFormatDateCommaCountError : AppError
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OutputFormatDateCommaCountError()
        {
            MessageText = Resources.OutputFormatDateCommaCountErrorMessage;
        }

        #endregion
    }
}
