/*
 * Keeps the text shown in this numeric box a whole number. After each value change and after
 * validation, the inner TextBox text is rewritten with the parsed number rounded, or with the
 * current Value when the text does not parse. This happens before the base handler raises its
 * event.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 数値入力コントロールの拡張クラス。
    /// </summary>
    public class NumericUpDownEx: NumericUpDown{

        /// <summary>
        /// 値が変更された際の処理。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnValueChanged(EventArgs e) {
            // 入力数値を丸める
            this.RoundText();

            base.OnValueChanged(e);
        }

        /// <summary>
        /// 検証した際の処理。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnValidated(EventArgs e) {
            // 入力数値を丸める
            this.RoundText();

            base.OnValidated(e);
        }

        /// <summary>
        /// TextBox内の値を丸める。
        /// </summary>
        private void RoundText() {
            foreach(Control c in this.Controls) {
                var tb = c as TextBox;
                if(tb == null) {
                    continue;
                }

                var text = tb.Text;
                var newValue = new decimal(0);
                if(NumberFormatConverter.TryParse(text, out newValue)) {
                    // Math.Round on a decimal rounds halves to even, so 2.5 becomes 2 and 3.5
                    // becomes 4.
                    newValue = Math.Round(newValue);
                }
                else {
                    newValue = this.Value;
                }

                tb.Text = NumberFormatConverter.ToString(newValue);
                // Only the first TextBox child found is rewritten.
                return;
            }
        }

    }

}
