/*
 * Error for when no input file to clear has been given; the constructor only loads its MessageText
 * from a resource.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// クリア対象の入力ファイル入力チェックエラーメッセージクラス
    /// </summary>
    public class FileCnvClearDataRequiredError : AppError
    {
        #region コンストラクタ

        public FileCnvClearDataRequiredError()
        {
            MessageText = Resources.FileCnvClearDataRequiredErrorMessage;
        }

        #endregion
    }
}
