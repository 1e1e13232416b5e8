/*
 * Shows a message box over its owner window by passing each argument unchanged to the global
 * MessageBoxEx.Show.
 */
using System.Windows.Forms;

namespace BaseExtensions.Win32
{
    /// <summary>
    /// オーナーウィンドウの前面にメッセージボックスを表示します。
    /// </summary>
    public static class MessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBoxEx.Show(owner, text, caption, buttons, icon);
        }
    }
}
