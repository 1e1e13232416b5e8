/*
 * Provides the shared layout and list handling for the setting selection forms. Build places a
 * destination label, a detail-view list and a row of buttons on a fixed dialog, and makes the last
 * button Cancel. Fill loads rows whose Tag keeps the source object, and Selected returns that
 * object for the highlighted row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 設定選択画面（ロギング設定 / ラベルグループ）の共通の配置と一覧。
    /// </summary>
    public static class SelectFormLayout
    {
        public static void Build(Form form, Label destination, ListView list, string[] columns, Button[] buttons, string[] texts)
        {
            form.Text = Common.Define.VIEWER_TITLE;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(460, 300);
            destination.SetBounds(8, 8, 444, 18);
            list.SetBounds(8, 30, 444, 226);
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            foreach (string column in columns)
            {
                // The column whose text equals the second column's text gets 280 pixels and the
                // others get 70; three columns total 420 pixels inside the 444-pixel list.
                list.Columns.Add(column, column == columns[1] ? 280 : 70);
            }
            form.Controls.Add(destination);
            form.Controls.Add(list);
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                // Buttons step 82 pixels from x=212; with three buttons the last one spans 376 to
                // 452, inside the 460-pixel client area.
                buttons[i].SetBounds(212 + i * 82, 264, 76, 26);
                form.Controls.Add(buttons[i]);
            }
            // The last button is taken as Cancel, so buttons must not be empty and must end with
            // the cancel button.
            form.CancelButton = buttons[buttons.Length - 1];
            buttons[buttons.Length - 1].DialogResult = DialogResult.Cancel;
        }

        public static void Fill<T>(ListView list, T[] settings, Func<T, string[]> texts, Func<T, bool> enabled)
        {
            // The list is cleared before the null check, so a null array leaves an empty list.
            list.Items.Clear();
            if (settings == null)
            {
                return;
            }
            foreach (T info in settings)
            {
                ListViewItem item = new ListViewItem(texts(info));
                item.Tag = info;
                item.ForeColor = enabled(info) ? SystemColors.WindowText : SystemColors.GrayText;
                list.Items.Add(item);
            }
            if (list.Items.Count > 0)
            {
                // Selecting the first row lets Monitor work without a click.
                list.Items[0].Selected = true;
            }
        }

        public static T Selected<T>(ListView list) where T : class
        {
            // Returns null when nothing is selected or when the Tag is not a T.
            return list.SelectedItems.Count == 0 ? null : list.SelectedItems[0].Tag as T;
        }
    }
}
