/*
 * Base for confirmation prompts: it sets OK/Cancel buttons with an exclamation icon, and derived
 * classes supply the text and the default button.
 */
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// メッセージ表示
    /// </summary>
    public abstract class AppConfirm : AppMessage
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected AppConfirm()
        {
            MessageBoxButtons = MessageBoxButtons.OKCancel;
            MessageBoxIcon    = MessageBoxIcon.Exclamation;
        }

        #endregion
    }
}
