/*
 * Holds the text and MessageBox settings that derived message classes fill in through protected
 * properties, and shows them in one call. A subclass constructor sets the text, buttons, icon and
 * default button. ShowMessageBox reads the fields and passes them to MessageBox.Show, with a
 * caption taken from the resources. Enum fields that are never set keep their zero values, so a
 * subclass that sets nothing gets an OK button, no icon and the first button as default.
 */
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.Properties;
using System.Text;

namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// メッセージ表示
    /// </summary>
    public abstract class AppMessage
    {
        #region メンバ変数
        /// <summary>
        /// メッセージを格納する
        /// </summary>
        private string _messageText;

        /// <summary>
        /// メッセージボックスのボタンを格納する
        /// </summary>
        private MessageBoxButtons _messageBoxButtons;

        /// <summary>
        /// メッセージボックスのアイコンを格納する
        /// </summary>
        private MessageBoxIcon _messageBoxIcon;

        /// <summary>
        /// メッセージボックスのデフォルトボタンを格納する
        /// </summary>
        private MessageBoxDefaultButton _messageBoxDefaultButton;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected AppMessage()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// メッセージをセット
        /// </summary>
        protected string MessageText
        {
            get { return _messageText; }
            set { _messageText = value; }
        }

        /// <summary>
        /// メッセージボックスのボタンをセット
        /// </summary>
        protected MessageBoxButtons MessageBoxButtons
        {
            get { return _messageBoxButtons; }
            set { _messageBoxButtons = value; }
        }

        /// <summary>
        /// メッセージボックスのアイコンをセット
        /// </summary>
        protected MessageBoxIcon MessageBoxIcon
        {
            get { return _messageBoxIcon; }
            set { _messageBoxIcon = value; }
        }

        /// <summary>
        /// メッセージボックスのデフォルトボタンをセット
        /// </summary>
        protected MessageBoxDefaultButton MessageBoxDefaultButton
        {
            get { return _messageBoxDefaultButton; }
            set { _messageBoxDefaultButton = value; }
        }
        #endregion

        #region パブリック関数
        /// <summary>
        /// メッセージボックスを表示
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <returns>ダイアログボックスの戻り値</returns>
        public DialogResult ShowMessageBox(IWin32Window owner)
        {
            // With no text set (null or empty) nothing is shown and Cancel is returned, so a
            // caller that tests for OK reads this as a refusal.
            if (string.IsNullOrEmpty(_messageText)) return DialogResult.Cancel;

            // The builder only copies the stored text, so the string passed on equals
            // _messageText.
            var mesageText = new StringBuilder();
            mesageText.Append(_messageText);
          

            // This is modal: it blocks until the user closes the box and returns the button
            // pressed, and owner keeps the box in front of that window.
            return MessageBox.Show(owner,
                                   mesageText.ToString(),
                                   Resources.MessageBoxCaption,
                                   _messageBoxButtons,
                                   _messageBoxIcon,
                                   _messageBoxDefaultButton);
        }
        #endregion
    }
}
