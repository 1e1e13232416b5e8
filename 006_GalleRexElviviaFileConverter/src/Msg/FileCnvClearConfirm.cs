/*
 * Confirmation asked before a clear, with its text taken from a resource.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// クリアの確認メッセージクラス
    /// </summary>
    public class FileCnvClearConfirm : AppConfirm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FileCnvClearConfirm()
        {
            MessageText = Resources.FileCnvClearConfirmMessage;
            // The second button is the default, so pressing Enter picks it rather than the first.
            MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
        }

        #endregion
    }
}
