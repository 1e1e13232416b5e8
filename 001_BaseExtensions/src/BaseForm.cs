/*
 * Base for the viewer's forms: construction stores the resource title in Define.VIEWER_TITLE, and
 * WndProc intercepts WM_QUERYENDSESSION, showing a notice over the topmost owner form instead of
 * default handling.
 */
using System.Windows.Forms;
using BaseExtensions.Common;
using BaseExtensions.Properties;

namespace BaseExtensions
{
    /// <summary>
    /// ラインビューワの全てのフォームで使用する基本フォームクラス
    /// </summary>
    public abstract class BaseForm : Form
    {
        //定数宣言
        const int WM_QUERYENDSESSION = 0x11;    //WM_QUERYENDSESSION定数宣言

        //コンストラクタ
        public BaseForm() 
        {
            // Runs for each derived form, replacing the registry-derived initial title.
            Define.VIEWER_TITLE = Resources.VIEWER_APP_TITLE;
        }

        /*シャットダウン処理防止*/
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {    // システムが終了した
                Form owner = FindTopOwnerForm(this);
                if (owner != null)
                {
                    MessageBoxEx.Show(owner, Resources.VIEWER_MSG_COULD_NOT_SHUTDOWN, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Skipping base.WndProc keeps default handling from seeing this message.
                return;
            }

            //通常のWndProcを実行
            base.WndProc(ref m);
        }

        /// <summary>
        /// 親  フォームを取得する。
        /// </summary>
        /// <param name="clientForm">子フォーム</param>
        /// <returns>親フォーム</returns>
        private Form FindTopOwnerForm(Form clientForm)
        {
            // Walks Owner recursively: with C owned by B owned by A, C yields A; an unowned form
            // yields itself.
            if (clientForm == null || clientForm.Owner == null)
            {
                return clientForm;
            }
            else
            {
                return FindTopOwnerForm(clientForm.Owner);
            }
        }
    }
}
