/*
 * Defines the error for output-format bit ON/OFF text that fails its check. The message text is a
 * fixed string from the resource table.
 */
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 出力フォーマット(bit)ON/OFF文言チェックエラー
    /// </summary>
    public class OutputFormatBitOnOffTextError : App.AppError
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputFormatBitOnOffTextError()
        {
            MessageText = Resources.OutputFormatBitOnOffTextErrorMessage;
        }

    }
}
