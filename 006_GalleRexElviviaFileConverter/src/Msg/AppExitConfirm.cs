/*
 * An exit confirmation prompt: it uses AppConfirm's OK/Cancel buttons and exclamation icon, takes
 * its text from resources, and makes Cancel the default button.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    public class AppExitConfirm : AppConfirm
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppExitConfirm()
        {
            MessageText = Resources.AppExitConfirmMessage;
            MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
        }
        #endregion
    }
}
