using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// <para>[APP TITLE] NaviConvert
    /// [FUNCTION] アプリケーションで発生した情報を扱う為の抽象クラスです。
    /// [INHERITANCE] AppMessage
    /// [MARK] -</para>
    /// </summary>
    public abstract class AppInformation : AppMessage
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        protected AppInformation()
        {
            // All information messages show only an OK button with the information icon;
            // subclasses supply only the text.
            MessageBoxButtons = MessageBoxButtons.OK;
            MessageBoxIcon = MessageBoxIcon.Information;
        }

        #endregion
    }
}
