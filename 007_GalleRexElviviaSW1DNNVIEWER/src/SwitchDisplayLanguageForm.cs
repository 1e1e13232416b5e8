/*
 * Language dialog offering English, Japanese and Simplified Chinese. It opens with the current UI
 * culture's language checked. OK stores the checked language's ID through RegistryAccessor and
 * closes with OK. Cancel closes without storing anything.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// 表示言語の切替画面。選んだ言語は次回の起動から表示に使われる。
    /// </summary>
    public class SwitchDisplayLanguageForm : Form
    {
        private Label label_description;
        private RadioButton radioButton_english;
        private RadioButton radioButton_japanese;
        private RadioButton radioButton_simplifiedChinese;
        private Button button_ok;
        private Button button_cancel;

        public SwitchDisplayLanguageForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SwitchDisplayLanguageForm));
            label_description = new Label();
            radioButton_english = new RadioButton();
            radioButton_japanese = new RadioButton();
            radioButton_simplifiedChinese = new RadioButton();
            button_ok = new Button();
            button_cancel = new Button();
            SuspendLayout();
            resources.ApplyResources(label_description, "label_description");
            resources.ApplyResources(radioButton_english, "radioButton_english");
            // Each radio text is set after ApplyResources, so the language names come from the
            // Resources strings rather than the form's resource file.
            radioButton_english.Text = Resources.VIEWER_LANGUAGE_ENGLISH;
            resources.ApplyResources(radioButton_japanese, "radioButton_japanese");
            radioButton_japanese.Text = Resources.VIEWER_LANGUAGE_JAPANESE;
            resources.ApplyResources(radioButton_simplifiedChinese, "radioButton_simplifiedChinese");
            radioButton_simplifiedChinese.Text = Resources.VIEWER_LANGUAGE_SIMPLIFIED_CHINESE;
            resources.ApplyResources(button_ok, "button_ok");
            button_ok.Click += new EventHandler(button_ok_Click);
            resources.ApplyResources(button_cancel, "button_cancel");
            // Cancel closes the modal dialog through DialogResult alone. As CancelButton, Esc does
            // the same.
            button_cancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this, "$this");
            // Enter runs button_ok_Click, so the choice is saved just as on a click.
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { label_description, radioButton_english, radioButton_japanese,
                radioButton_simplifiedChinese, button_ok, button_cancel });
            ResumeLayout(false);

            // 現在の表示言語を選択しておく
            switch (Thread.CurrentThread.CurrentUICulture.LCID)
            {
                case LanguageCode.JAPANESE:
                    radioButton_japanese.Checked = true;
                    break;
                case LanguageCode.SIMPLIFIED_CHINESE:
                    radioButton_simplifiedChinese.Checked = true;
                    break;
                default:
                    radioButton_english.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// 選択された言語を保存する
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // English stays the value when neither other button is checked.
            int languageID = LanguageCode.ENGLISH;
            if (radioButton_japanese.Checked)
            {
                languageID = LanguageCode.JAPANESE;
            }
            else if (radioButton_simplifiedChinese.Checked)
            {
                languageID = LanguageCode.SIMPLIFIED_CHINESE;
            }
            // Saved before DialogResult is set, so if saving throws, the dialog stays open.
            RegistryAccessor.SetLanguageID(languageID);
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
