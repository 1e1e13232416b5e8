/*
 * Progress dialog with an indeterminate marquee bar, a description label and a cancel button,
 * built in code from the form's resources. The cancel button only raises ClickCancel, and the
 * owner decides what to stop. Hiding the dialog while it is modal ends ShowDialog with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 終了時間の分からない処理の間に表示する進捗画面
    /// </summary>
    public class MarqueeProgressForm : Form
    {
        private Label label_description;
        private ProgressBar progressBar;
        private Button button_cancel;

        /// <summary>キャンセルボタンがクリックされた</summary>
        public event EventHandler ClickCancel;

        /// <param name="isSetPosition">trueのとき、指定位置を中心に表示する</param>
        /// <param name="centerTop">中心のY座標</param>
        /// <param name="centerLeft">中心のX座標</param>
        public MarqueeProgressForm(bool isSetPosition, int centerTop, int centerLeft)
        {
            // Layout, text and sizes come from the resources. Properties set after ApplyResources,
            // such as the bar style, border and position, override them.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MarqueeProgressForm));
            label_description = new Label();
            progressBar = new ProgressBar();
            button_cancel = new Button();
            SuspendLayout();
            resources.ApplyResources(label_description, "label_description");
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Style = ProgressBarStyle.Marquee;
            resources.ApplyResources(button_cancel, "button_cancel");
            // The sender passed to ClickCancel is the form, not the button.
            button_cancel.Click += (s, e) => ClickCancel?.Invoke(this, e);
            resources.ApplyResources(this, "$this");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            Controls.Add(label_description);
            Controls.Add(progressBar);
            Controls.Add(button_cancel);
            if (isSetPosition)
            {
                StartPosition = FormStartPosition.Manual;
                // Width and Height already hold the resource size here, so the form is centred on
                // the given point. A 300x120 form centred at (500, 400) is placed at (350, 340).
                Location = new Point(centerLeft - Width / 2, centerTop - Height / 2);
            }
            else
            {
                StartPosition = FormStartPosition.CenterParent;
            }
            ResumeLayout(false);
        }

        /// <summary>
        /// 非表示にされたモーダル画面はShowDialogを終える(.NETと同じ。Monoは非表示だけでは終えない)
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal)
            {
                // Setting DialogResult on a modal form ends its ShowDialog loop with Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>処理の説明</summary>
        public string Description
        {
            get { return label_description.Text; }
            set { label_description.Text = value; }
        }

        /// <summary>キャンセルできるか</summary>
        public bool CancelEnabled
        {
            get { return button_cancel.Enabled; }
            set { button_cancel.Enabled = value; }
        }
    }
}
