/*
 * A text box for decimal numbers: the IME is turned off, and the CheckKey override accepts only
 * the digits 0 to 9, the minus sign and the period.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    using System.Windows.Forms;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;

	/// <summary>
	/// 10進数入力ボックスを実現するカスタムテキストボックス。
	/// </summary>
	public class CustomDecimalTextBox : CustomTextBox
    {
		/// <summary>
		/// <see cref="CustomDecimalTextBox"/>の新しいインスタンスを初期化します。
		/// </summary>
		public CustomDecimalTextBox()
        {
            this.ImeMode = ImeMode.Disable;
        }

		/// <summary>
		/// 入力値のチェック
		/// </summary>
		/// <param name="c">文字</param>
		/// <returns>受け付ける文字の場合は「true」、それ以外は「false」</returns>
		protected override bool CheckKey(char c)
        {
            // 整数部、小数部と'-' , '.'記号を受け付ける
            if ((c >= 0x30 && c <= 0x39) || (c == '-' || c == '.'))
            {
                return true;
            }
            // Every other character returns false here, including control characters such as
            // backspace. Each key is checked alone, so where '-' or '.' falls and how often they
            // appear is not checked, and "1-2.3." passes key by key.
            return false;
        }
    }
}
