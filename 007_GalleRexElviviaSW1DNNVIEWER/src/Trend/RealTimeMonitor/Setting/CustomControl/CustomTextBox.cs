/*
 * Base text box that validates its text through the overridable CheckText and saves the last text
 * that passed, so an error handler can roll back to it. Derived classes narrow CheckText and
 * CheckKey, and OnKeyPress applies CheckKey while text is typed.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// 入力チェック付きテキストボックス（最後に正しかった値を控え、エラー時に戻せる）。
    /// </summary>
    public class CustomTextBox : TextBox
    {
        private string backUpText = string.Empty;

        /// <summary>メッセージに使う項目名</summary>
        public string ItemName { get; set; }

        /// <summary>入力必須かどうか</summary>
        public bool IsRequired { get; set; }

        /// <summary>かな入力を許すかどうか</summary>
        public bool InputKanaFlg { get; set; }

        /// <summary>入力値</summary>
        public string StringValue
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 入力値をチェックし、正しければ控えに取ります。
        /// </summary>
        public CommonChecker.ErrCheckNum TextBoxValidating()
        {
            // Empty text skips CheckText and leaves the saved text unchanged; IsRequired alone
            // decides between NullorEmptyErr and NoErr.
            if (string.IsNullOrEmpty(this.Text))
            {
                return this.IsRequired ? CommonChecker.ErrCheckNum.NullorEmptyErr : CommonChecker.ErrCheckNum.NoErr;
            }
            CommonChecker.ErrCheckNum result = CheckText(this.Text);
            if (result == CommonChecker.ErrCheckNum.NoErr)
            {
                // Only a passing value is saved here; ClearBackUpData is the other place that sets
                // the saved text.
                this.backUpText = this.Text;
            }
            return result;
        }

        /// <summary>入力値の書式・範囲をチェックします。</summary>
        protected virtual CommonChecker.ErrCheckNum CheckText(string text)
        {
            return CommonChecker.ErrCheckNum.NoErr;
        }

        /// <summary>入力できる文字かどうか（派生クラスが絞ります）。</summary>
        protected virtual bool CheckKey(char c)
        {
            return true;
        }

        /// <summary>CheckKeyが受け付けない文字を入力させません（制御文字は通します）。</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace always pass, so editing keys keep working.
            if (!char.IsControl(e.KeyChar) && !CheckKey(e.KeyChar))
            {
                // Marked as handled before the base call, so the character is not inserted.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>控えの値に戻します。</summary>
        public void RollbackText()
        {
            this.Text = this.backUpText;
        }

        /// <summary>控えを消します。</summary>
        public void ClearBackUpData()
        {
            // Makes the current text the rollback target, whether or not it passed a check.
            this.backUpText = this.Text;
        }
    }
}
