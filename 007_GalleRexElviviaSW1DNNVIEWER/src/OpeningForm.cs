/*
 * Plain white splash window, centred on screen, with no control box and no taskbar entry. It shows
 * a bold title and a starting message, both laid out from the form's resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// 起動中に表示するスプラッシュウィンドウ。メインフレームの表示時に閉じられる。
    /// </summary>
    public class OpeningForm : Form
    {
        private Label label_title;
        private Label label_starting;

        public OpeningForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpeningForm));
            label_title = new Label();
            label_starting = new Label();
            SuspendLayout();
            resources.ApplyResources(label_title, "label_title");
            // Set after ApplyResources, so 16 pt bold overrides any resource font. The family is
            // taken from the form's font at this point.
            label_title.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            resources.ApplyResources(label_starting, "label_starting");
            resources.ApplyResources(this, "$this");
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // Without a control box the user cannot close it, so only code closes it.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(label_title);
            Controls.Add(label_starting);
            ResumeLayout(false);
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // 起動処理の間も描画されるように、表示直後にラベルまで描画しておく（Refresh ではフォーム自身しか描かれない）
            Application.DoEvents();
        }
    }
}
