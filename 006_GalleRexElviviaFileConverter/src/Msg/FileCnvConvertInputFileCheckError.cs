/*
 * Creates an application error for an input file that fails checking and cannot be converted,
 * using a fixed resource message.
 */
namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 入力ファイルが不正であり、変換出来ない場合のエラーを提供するクラスです。
    /// </summary>
    public class FileCnvConvertInputFileCheckError : App.AppError
    {
        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        public FileCnvConvertInputFileCheckError()
        {
            MessageText = Properties.Resources.FileCnvConvertInputFileCheckErrorMessage;
        }
    }
}
