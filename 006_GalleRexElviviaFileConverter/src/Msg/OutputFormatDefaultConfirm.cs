/*
 * Confirmation shown before output format settings return to their defaults, with text from a
 * resource.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.App;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// デフォルトに戻るの確認メッセージクラス
    /// </summary>
    public class OutputFormatDefaultConfirm : AppConfirm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OutputFormatDefaultConfirm()
        {
            MessageText = Resources.OutputFormatDefaultConfirmMessage;
            // Button2 is the default button, so pressing Enter chooses the second button.
            MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
        }

        #endregion
    }
}
