/*
 * Base for the main frame's MDI child windows; the default image save passes the whole form to a
 * new SnapShot's TakeSnapShot.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// メインフレームのMDI子ウィンドウの基底クラス
    /// </summary>
    public class AbsMdiWindow : BaseExtensions.BaseForm
    {
        /// <summary>
        /// ウィンドウをイメージファイルに保存する
        /// </summary>
        public virtual void SaveImageFile()
        {
            new SnapShot().TakeSnapShot(this);
        }
    }
}
