/*
 * Limits a text box to the characters a numeric bound can use: digits, e, E, period, minus and
 * plus. It filters both typed keys and pasted text. Only the character set is checked, not whether
 * the whole text forms a valid number. Rejected pastes show a message only when
 * ShowableErrorMessage is true.
 */
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
  /// <summary>
  /// 管理値上下限値の入力チェック用TextBox
  /// </summary>
  public class UpperLowerBoundTextBox : TextBox
  {
    public bool ShowableErrorMessage { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public UpperLowerBoundTextBox()
    {
      ShowableErrorMessage = false;
      ImeMode = ImeMode.Disable;
    }

    /// <summary>
    /// キーが押された時
    /// </summary>
    /// <param name="e">KeyPressEventArgs</param>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      const int バックスペース = 8;

      // 制御キー以外で入力文字が下限値上限値として適切ではないとき
      if ((ModifierKeys & Keys.Control) != Keys.Control)
      {
        // Reached only when Ctrl is not held, so shortcuts such as Ctrl+C and Ctrl+V pass and the
        // paste itself is checked in WndProc. Backspace (code 8) is let through so deleting still
        // works.
        if (!Regex.IsMatch(e.KeyChar.ToString(), @"^[0-9eE\.\-\+]+$") && (バックスペース != e.KeyChar))
        {
          e.Handled = true; // キー入力をキャンセル
        }
      }

      base.OnKeyPress(e);
    }

    /// <summary>
    /// メッセージを処理する
    /// </summary>
    /// <param name="m">コントロールに送信される Window メッセージ</param>
    protected override void WndProc(ref Message m)
    {
      const int PASTE_MSG = 0x302;    // 貼り付けメッセージ

      // 貼り付けメッセージのとき
      if (PASTE_MSG == m.Msg)
      {
        // クリップボードから文字列を取得する
        string pasteText = string.Empty;
        // If the clipboard holds no text, pasteText stays empty and the message goes to the base
        // control unchecked.
        IDataObject idat = Clipboard.GetDataObject();
        if (idat.GetDataPresent(DataFormats.Text))
        {
          pasteText = idat.GetData(DataFormats.UnicodeText).ToString();
        }

        // クリップボードに文字列があるとき
        if (!string.IsNullOrEmpty(pasteText))
        {
          // マッチすること以外は貼り付けを阻止する
          // 貼り付ける文字列に下限値上限値に使用できない文字がある時は阻止
          if (!Regex.IsMatch(pasteText, @"^[0-9eE\.\-\+]+$"))
          {
            if (ShowableErrorMessage)
            {
              MessageBoxEx.Show(TopLevelControl, Properties.Resources.VIEWER_MSG_INVALID_NOT_PAST_CHARACTER, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Returning without calling base.WndProc drops the paste entirely, whether or not a
            // message was shown.
            return;
          }
          else if (Text.Length - SelectedText.Length + pasteText.Length > MaxLength)
          {
            // Reached when the result would exceed MaxLength, counting the selection as replaced.
            // With Text "123", "2" selected and "45" pasted, 3 - 1 + 2 = 4, which is over a
            // MaxLength of 3.
            if (ShowableErrorMessage)
            {
              MessageBoxEx.Show(TopLevelControl, Properties.Resources.VIEWER_MSG_INVALID_NOT_PAST_MAXLENGTH, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
          }
        }
      }

      base.WndProc(ref m);
    }
  }
}
