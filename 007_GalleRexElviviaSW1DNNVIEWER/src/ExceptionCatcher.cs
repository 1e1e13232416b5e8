/*
 * Turns unhandled exceptions from the UI thread and from the application domain into one error
 * message box, and sends minor exceptions only to the trace log. Both handlers must be subscribed
 * elsewhere, and both pass through ShowError.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// 処理されなかった例外を受け取り、システムエラーとして利用者に知らせる
    /// </summary>
    public class ExceptionCatcher
    {
        /// <summary>
        /// UIスレッドで処理されなかった例外
        /// </summary>
        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowError(e.Exception);
        }

        /// <summary>
        /// アプリケーションドメインで処理されなかった例外
        /// </summary>
        public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so anything thrown that is not an Exception
            // becomes null here, and the box then shows only the generic text.
            ShowError(e.ExceptionObject as Exception);
        }

        /// <summary>
        /// 利用者に知らせるまでもない例外をログにだけ送出する
        /// </summary>
        public void DoException(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex);
        }

        private void ShowError(Exception ex)
        {
            string message = Resources.VIEWER_SYSTEM_ERR_MSG;
            if (ex != null)
            {
                message += Environment.NewLine + ex.Message;
            }
            MessageBox.Show(message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
