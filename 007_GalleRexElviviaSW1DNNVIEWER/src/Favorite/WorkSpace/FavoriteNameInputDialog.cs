/*
 * Implements the dialog that saves a workspace favorite. It offers a tree of the favorite root
 * folder and all its subfolders for choosing a destination, and a text box for the name. On load
 * the tree is built recursively, and the node whose path matches the preset SelectedPath is
 * selected, or the root if none matches. OK validates the name with CheckName and rejects a folder
 * of the same name. It then enforces the menu item's depth and per-folder count limits, asks
 * before overwriting an existing file, and only then sets DialogResult. CheckName is also used by
 * the rename dialog in FavoriteContextMenu.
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
    /// ワークスペースのお気に入り登録ダイアログ（保存先フォルダと名前を入力する）
    /// </summary>
    public class FavoriteNameInputDialog : AbsFavoriteNameInputDialog
    {
        private readonly TreeView treeView_folder = new TreeView();
        private readonly TextBox textBox_name = new TextBox();

        public FavoriteNameInputDialog(ToolStripFavoriteMenuItem favoriteMenuItem)
            : base(favoriteMenuItem)
        {
            Text = Resources.FavoriteWorkSpace;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 300);
            treeView_folder.SetBounds(8, 8, 304, 220);
            treeView_folder.HideSelection = false;
            textBox_name.SetBounds(8, 236, 304, 20);
            // The OK button has no DialogResult, so clicking it does not close the form;
            // button_ok_Click sets DialogResult only after every check passes.
            Button button_ok = new Button { Text = "OK", Bounds = new Rectangle(156, 266, 75, 24) };
            Button button_cancel = new Button { Text = "Cancel", Bounds = new Rectangle(237, 266, 75, 24), DialogResult = DialogResult.Cancel };
            button_ok.Click += button_ok_Click;
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            Controls.AddRange(new Control[] { treeView_folder, textBox_name, button_ok, button_cancel });
        }

        public override AbsFavoriteNameInputDialog GetNewInstance()
        {
            return new FavoriteNameInputDialog(FavoriteMenuItem);
        }

        /// <summary>
        /// ツリーで選択されたフォルダ（表示前は設定された値）
        /// </summary>
        public override string SelectedPath
        {
            // Each node's Tag holds its full folder path, so a selected node yields a usable
            // directory.
            get { return treeView_folder.SelectedNode == null ? base.SelectedPath : (string)treeView_folder.SelectedNode.Tag; }
            set { base.SelectedPath = value; }
        }

        public override string InputFavoriteName
        {
            get { return textBox_name.Text; }
            set { textBox_name.Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // AddFolder may already have selected a node that matches the preset path, so the root
            // is selected only when nothing matched.
            TreeNode root = AddFolder(treeView_folder.Nodes, RootFolder, Resources.FavoriteWorkSpace);
            if (treeView_folder.SelectedNode == null)
            {
                treeView_folder.SelectedNode = root;
            }
            root.ExpandAll();
        }

        /// <summary>
        /// フォルダとその下のフォルダをツリーに加える（設定されたフォルダを選択する）
        /// </summary>
        private TreeNode AddFolder(TreeNodeCollection nodes, string path, string text)
        {
            TreeNode node = nodes.Add(text);
            node.Tag = path;
            // Both paths are made full and lose trailing separators before comparing, so C:\Fav\
            // and C:\Fav match; the string comparison is case-sensitive.
            if (base.SelectedPath != null && Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) == Path.GetFullPath(base.SelectedPath).TrimEnd(Path.DirectorySeparatorChar))
            {
                treeView_folder.SelectedNode = node;
            }
            // Recurses into every subfolder, labeling each node with the folder's own name and
            // tagging it with its full path.
            foreach (string folder in Directory.GetDirectories(path))
            {
                AddFolder(node.Nodes, folder, Path.GetFileName(folder));
            }
            return node;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            string folder = SelectedPath;
            string path = Path.Combine(folder, InputFavoriteName + "." + FavoriteMenuItem.FileExtension);
            string message = CheckName(InputFavoriteName, path);
            if (message == null && Directory.Exists(Path.Combine(folder, InputFavoriteName)))
            {
                message = Resources.MessageExistSameFolderName;
            }
            if (message != null)
            {
                MessageUtil.ShowInformationMessage(this, message);
                return;
            }
            // 階層の深さ、フォルダ内の登録数の上限を確認する
            int depth = folder.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).Length
                - RootFolder.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).Length;
            // depth counts path segments below the root. With root C:\Fav and folder C:\Fav\A\B, 4
            // minus 2 gives 2, so saving there is refused whenever MaxDepth is 2 or less.
            if (depth >= FavoriteMenuItem.MaxDepth)
            {
                RaiseDepthOver(FavoriteMenuItem.MaxDepth);
                return;
            }
            // Overwriting an existing favorite adds no entry, so it skips the count limit. Only a
            // new file is checked against MaxRegisterAtFolder, and the count includes both files
            // and subfolders.
            if (File.Exists(path))
            {
                if (MessageBoxEx.Show(this, Resources.MessageAcceptOverWrite, Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            else if (Directory.GetFileSystemEntries(folder).Length >= FavoriteMenuItem.MaxRegisterAtFolder)
            {
                RaiseFolderSizeOver(FavoriteMenuItem.MaxRegisterAtFolder);
                return;
            }
            // 閉じた後もツリーの選択を返せるように控える
            base.SelectedPath = folder;
            // Setting DialogResult closes the modal dialog; every failed check returns earlier and
            // leaves the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// お気に入り・フォルダの名前を確認し、使えない名前ならそのメッセージを返す（使えるならnull）
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="path">保存するパス</param>
        internal static string CheckName(string name, string path)
        {
            // Checks run in this order and the first failure wins: empty, invalid characters or
            // reserved device name, any period, leading or trailing white space, then full path
            // length.
            if (string.IsNullOrEmpty(name))
            {
                return Properties.Resources.VIEWER_EMPTYTEXT_ERR;
            }
            if (FileUtil.ContainsInvalidFileNameChars(name) || FileUtil.ContainsReservedName(name))
            {
                return Properties.Resources.VIEWER_MSG_INVAID_NAME;
            }
            // Any period is refused, so a name such as v1.2 is rejected even though each part is
            // otherwise valid.
            if (name.Contains("."))
            {
                return Resources.MessageReservedNameInName;
            }
            if (FileUtil.IsStartWhite(name) || FileUtil.IsFinishWhite(name))
            {
                return Properties.Resources.VIEWER_MSG_INVAID_NAME_FINISH_PERIOD_OR_WHITE;
            }
            if (FileUtil.IsPathTooLong(path))
            {
                return Resources.MessageNameIsTooLong;
            }
            return null;
        }
    }
}
