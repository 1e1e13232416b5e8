/*
 * Lays out a small settings dialog on a caller's form: a two-column table with one row per input
 * control, and a right-aligned OK and Cancel bar docked at the bottom. The form becomes a fixed,
 * auto-sized dialog. The returned OK button lets the caller attach validation to its Click.
 */
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 接続設定などの小さなダイアログの配置（見出しと入力欄の行、OK・キャンセルボタン）を作ります。
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// フォームに行とボタンを配置し、OKボタンを返します。見出しが null の行は入力欄だけを2列に渡って置きます。
        /// </summary>
        public static Button Build(Form form, string[] labels, Control[] controls)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            table.Padding = new Padding(8);
            // Row i pairs labels[i] with controls[i], so labels must be at least as long as
            // controls.
            for (int i = 0; i < controls.Length; i++)
            {
                controls[i].Anchor = AnchorStyles.Left | AnchorStyles.Right;
                // Inputs narrower than 200 pixels are widened to 200. Check boxes and radio
                // buttons keep their own width.
                if (controls[i].Width < 200 && !(controls[i] is CheckBox) && !(controls[i] is RadioButton))
                {
                    controls[i].Width = 200;
                }
                if (labels[i] == null)
                {
                    table.Controls.Add(controls[i], 0, i);
                    table.SetColumnSpan(controls[i], 2);
                }
                else
                {
                    table.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                    table.Controls.Add(controls[i], 1, i);
                }
            }
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(8) };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            form.Controls.Add(table);
            form.Controls.Add(buttons);
            // Enter clicks OK and Esc clicks Cancel. Their DialogResult values close a modal
            // dialog unless a Click handler resets DialogResult, as the FX5CPU settings form does.
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            return okButton;
        }
    }
}
