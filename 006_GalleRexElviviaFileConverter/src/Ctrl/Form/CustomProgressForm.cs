/*
 * A fixed dialog with a message line, a progress bar and a cancel button, laid out by hand in a
 * 400x110 client area. The code that shows it updates Message and ProgressBarValue, listens to
 * CancelClick, and closes the form itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
    /// <summary>
    /// 進行状況表示フォーム(メッセージ、進捗バー、キャンセルボタン)
    /// </summary>
    public class CustomProgressForm : System.Windows.Forms.Form
    {
        private Label messageLabel = new Label();
        private ProgressBar progressBar = new ProgressBar();
        private Button cancelButton = new Button();

        /// <summary>
        /// キャンセルボタンが押されたときに発生します。
        /// </summary>
        public event EventHandler CancelClick;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomProgressForm()
        {
            Text = Properties.Resources.MessageBoxCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the title bar offers no close, so the form goes away only when
            // the code that shows it closes it.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 110);
            messageLabel.SetBounds(12, 12, 376, 20);
            messageLabel.AutoEllipsis = true;
            progressBar.SetBounds(12, 40, 376, 20);
            cancelButton.SetBounds(313, 72, 75, 25);
            cancelButton.Text = "Cancel";
            cancelButton.Click += delegate(object sender, EventArgs e)
            {
                // The button is disabled before the event is raised, so repeated clicks raise
                // CancelClick only once.
                cancelButton.Enabled = false;
                // With no handler attached, the click does nothing beyond disabling the button.
                CancelClick?.Invoke(this, e);
            };
            Controls.AddRange(new Control[] { messageLabel, progressBar, cancelButton });
        }

        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>
        /// 進捗値(0～100)
        /// </summary>
        public int ProgressBarValue
        {
            get { return progressBar.Value; }
            // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum to
            // Maximum, which are left at their defaults of 0 and 100.
            set { progressBar.Value = value; }
        }
    }
}
