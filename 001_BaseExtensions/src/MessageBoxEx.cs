using System.Windows.Forms;

/// <summary>
/// オーナーウィンドウを指定してメッセージボックスを表示します。
/// The global namespace lets every caller in every part bind to this one class.
/// </summary>
public static class MessageBoxEx
{
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}
