/*
 * Provides the context menu for workspace favorites and folders. It relabels the base menu's first
 * three items as delete, rename and sort, and implements renaming with a small modal dialog.
 * Rename keeps reopening that dialog until the user cancels or enters a name that passes
 * FavoriteNameInputDialog.CheckName and does not clash with a folder or favorite file in the same
 * directory. It then hands the new name to the menu item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Favorite.WorkSpace
{
    /// <summary>
    /// ワークスペースのお気に入り・フォルダのコンテキストメニュー（削除、名前の変更、並べ替え）
    /// </summary>
    public class FavoriteContextMenu : AbsFavoriteContextMenu
    {
        public FavoriteContextMenu(ToolStripFavoriteMenuItem favoriteMenuItem)
            : base(favoriteMenuItem)
        {
            // Relies on the base menu having created at least three items in this order; with
            // fewer, this indexing throws.
            Items[0].Text = Resources.ContextMenuDelete;
            Items[1].Text = Resources.ContextMenuRename;
            Items[2].Text = Resources.ContextMenuSort;
        }

        /// <summary>
        /// 新しい名前を入力させ、使える名前なら変更する
        /// </summary>
        protected override void Rename()
        {
            FavoriteMenuItem.Close();
            string path = FavoriteMenuItem.GetClickedFileNameWithExtension(TargetItem);
            // Clashes are checked among the target's siblings in this folder. With extension ext,
            // the name A is tested as folder\A.ext for files and as folder\A for folders.
            string folder = Path.GetDirectoryName(path);
            using (Form form = new Form())
            {
                TextBox textBox_name = new TextBox { Text = TargetItem.Name, Bounds = new Rectangle(8, 8, 304, 20) };
                Button button_ok = new Button { Text = "OK", Bounds = new Rectangle(156, 36, 75, 24), DialogResult = DialogResult.OK };
                Button button_cancel = new Button { Text = "Cancel", Bounds = new Rectangle(237, 36, 75, 24), DialogResult = DialogResult.Cancel };
                form.Text = Resources.ContextMenuRename;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = form.MinimizeBox = form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 68);
                form.Controls.AddRange(new Control[] { textBox_name, button_ok, button_cancel });
                form.AcceptButton = button_ok;
                form.CancelButton = button_cancel;
                // Each OK runs the checks again. An invalid name shows a message and the dialog
                // reopens with the typed text kept. Cancel or closing ends the loop without
                // renaming.
                while (form.ShowDialog(FavoriteMenuItem.TopLevelApplication) == DialogResult.OK)
                {
                    string name = textBox_name.Text;
                    string message = FavoriteNameInputDialog.CheckName(name, Path.Combine(folder, name + "." + FavoriteMenuItem.FileExtension));
                    // 大文字・小文字だけの変更は同じ名前として扱う
                    if (message == null && !name.Equals(TargetItem.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        // With current name Line, typing LINE skips these clash checks, because
                        // the matching file or folder would be the item itself.
                        if (Directory.Exists(Path.Combine(folder, name)))
                        {
                            message = Resources.MessageExistSameFolderNameB;
                        }
                        else if (File.Exists(Path.Combine(folder, name + "." + FavoriteMenuItem.FileExtension)))
                        {
                            message = Resources.MessageExistSameFileNameB;
                        }
                    }
                    if (message == null)
                    {
                        // Returning here also disposes the form through the using block.
                        FavoriteMenuItem.Rename(TargetItem, name);
                        return;
                    }
                    MessageUtil.ShowInformationMessage(form, message);
                }
            }
        }
    }
}
