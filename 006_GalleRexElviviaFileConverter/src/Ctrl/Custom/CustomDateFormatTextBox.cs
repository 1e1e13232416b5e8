/*
 * Text box for date format strings that adds checks on top of the character-string text box it
 * extends. Typed characters go through the base key check unless they are commas. A full value
 * must pass the base value check and then ConvertUtil.CheckDateTimeFormat. Each check returns the
 * first failing AppResult unchanged, or a new AppResult on success.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Util;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom {
    public class CustomDateFormatTextBox : CustomCharStringTextBox
    {
        private System.ComponentModel.IContainer components = null;

        public CustomDateFormatTextBox() {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container means disposing the container also disposes this control.
        /// </summary>
        public CustomDateFormatTextBox (System.ComponentModel.IContainer container) {

            container.Add (this);
            InitializeComponent ();
        }

        /// <summary>
        /// キー入力値チェック
        /// </summary>
        /// <param name="charList">チェック対象文字列リスト</param>
        /// <returns>応答情報</returns>
        public override AppResult CheckKey(List<char> charList) {
            // An empty list, or one made only of commas, succeeds without calling the base check;
            // otherwise base.CheckKey receives the whole list, commas included, once for each
            // non-comma character.
            foreach (char targetChar in charList) {
                if( targetChar != ',' ) {
                    AppResult result = base.CheckKey (charList);
                    if (result.IsError) {
                        return result;
                    }
                }
            }
            return new AppResult ();
        }

        /// <summary>
        /// Text値チェック
        /// </summary>
        /// <param name="text">チェック対象文字列</param>
        /// <returns>応答情報</returns>
        public override AppResult CheckValue(string text) {
            // The base rules run first, so a date-format error is reported only for text that
            // already passes them.
            AppResult result = base.CheckValue (text);
            if (result.IsError) {
                return result;
            }
            result = ConvertUtil.CheckDateTimeFormat (text);
            if (result.IsError) {
                return result;
            }
            return new AppResult ();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
