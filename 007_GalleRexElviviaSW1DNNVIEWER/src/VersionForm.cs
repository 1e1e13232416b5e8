/*
 * Builds a fixed-size about dialog entirely in code. Each of the four controls takes its layout
 * from the form's resource file, then gets its text from the application's string resources.
 * Layout stays suspended until all the controls are added.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public class VersionForm : Form
    {
        private Label label_title;
        private Label label_version;
        private Label label_copyright;
        private Button button_ok;

        public VersionForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VersionForm));
            label_title = new Label();
            label_version = new Label();
            label_copyright = new Label();
            button_ok = new Button();
            SuspendLayout();
            resources.ApplyResources(label_title, "label_title");
            // The text is set after ApplyResources so that any text held in the form's resource
            // file is replaced rather than kept.
            label_title.Text = Resources.VIEWER_APP_TITLE;
            resources.ApplyResources(label_version, "label_version");
            // The label string and the assembly's product version are joined by a single space.
            label_version.Text = string.Format("{0} {1}", Resources.VIEWER_VERSION_INFO, Application.ProductVersion);
            resources.ApplyResources(label_copyright, "label_copyright");
            label_copyright.Text = Resources.VIEWER_VERSION_COPYRIGHT;
            resources.ApplyResources(button_ok, "button_ok");
            // When the form is shown with ShowDialog, a click closes it and returns OK.
            // AcceptButton below also lets the Enter key press this button.
            button_ok.DialogResult = DialogResult.OK;
            resources.ApplyResources(this, "$this");
            AcceptButton = button_ok;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(label_title);
            Controls.Add(label_version);
            Controls.Add(label_copyright);
            Controls.Add(button_ok);
            ResumeLayout(false);
        }
    }
}
