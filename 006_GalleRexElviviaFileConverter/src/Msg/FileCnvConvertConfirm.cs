/*
 * Confirmation message for running the conversion. It only sets its text from resources; all other
 * behavior comes from AppConfirm.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 変換実行の確認メッセージクラス
    /// </summary>
    public class FileCnvConvertConfirm : AppConfirm
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FileCnvConvertConfirm()
        {
            MessageText = Resources.FileCnvConvertConfirmMessage;
        }
    }
}
