/*
 * Keeps a list of recently opened folders in numbered slots, read and written through
 * RegistryAccessor, and shows that list as a drop-down menu. LoadRecentFolder reads slots from 0
 * upward until the first read fails. The save and remove paths both start from that snapshot and
 * rewrite the slots in their new order. LoadMenu turns each entry into a numbered menu item whose
 * Tag holds its RecentFolderInfo, so a click reaches OpenRecentFolder. OpenRecentFolder opens the
 * folder through the MainFrameController and, if the open fails, offers to drop the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using System.IO;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 最近開いたフォルダの情報を保持
    /// </summary>
    public class RecentFolderInfo
    {
        /// <summary>
        /// The constructor copies its one argument into RegistryString, Text and dirName, so all
        /// three hold the same string. RegistryString is the value written to slots and compared
        /// when entries are moved or removed.
        /// </summary>
        public string RegistryString {
            get { return registryString; }
            protected set { registryString = value; }
        }

        public string Text {
            get { return text; }
            protected set { text = value; }
        }

        public string DirName
        {
            get { return dirName; }
        }

        /// <summary>
        /// Takes the stored slot value as the folder path itself, with no further parsing.
        /// </summary>
        public static RecentFolderInfo Parse(string registryString)
        {
            return new RecentFolderInfo(registryString);
        }

        private string registryString = string.Empty;

        private string text = string.Empty;

        public string dirName = string.Empty;

        public RecentFolderInfo(string dirName)
        {
            this.dirName = dirName;
            RegistryString = dirName;
            Text = dirName;
        }
    }

    /// <summary>
    /// 最近開いたフォルダの管理クラス
    /// </summary>
    public class RecentFolderController
    {
        /// <summary>
        /// メインフレームコントローラ
        /// </summary>
        protected MainFrameController mainFrameController;

        /// <summary>
        /// フォルダ開く履歴0件の場合
        /// </summary>
        protected readonly ToolStripMenuItem emptyItem;

        /// <summary>
        /// Limits how many slots are read, written or cleared. With 9, the menu mnemonics run from
        /// &amp;1 to &amp;9.
        /// </summary>
        protected virtual int Capacity {
            get { return 9; }
        }

        public RecentFolderController(MainFrameController mainFrameController)
        {
            this.mainFrameController = mainFrameController;
            // A single shared placeholder item is built here and reused whenever the list is
            // empty.
            emptyItem = new ToolStripMenuItem("(" + Properties.Resources.VIEWER_EMPTY + ")");
        }

        /// <summary>
        /// 最近フォルダに追加
        /// </summary>
        public void AddRecentFolder(LocationOfFile location)
        {
            SaveRecentFolder(location);
        }

        /// <summary>
        /// Shows only the placeholder without reading any slots; LoadMenu replaces it with the real
        /// list.
        /// </summary>
        public void InitializeMenu(ToolStripMenuItem rootMenu)
        {
            rootMenu.DropDownItems.Clear();

            rootMenu.DropDownItems.Add(emptyItem);
        }

         /// <summary>
        /// メニューに「最近開いたフォルダ」を表示
        /// </summary>
        public virtual void LoadMenu(ToolStripMenuItem rootMenu)
        {
            rootMenu.DropDownItems.Clear();

            // An empty array produces no items, so the placeholder is added further down.
            RecentFolderInfo[] recentFolder = LoadRecentFolder();
            
            List<ToolStripItem> newItems = new List<ToolStripItem>();
            for (int i = 0; i < recentFolder.Length; i++)
            {
                ToolStripMenuItem newItem = new ToolStripMenuItem();

                // In ToolStrip text a single ampersand marks a mnemonic, so doubling it shows the
                // path literally; for example "C:\A&B" becomes "C:\A&&B".
                string tmp = recentFolder[i].Text.Replace("&", "&&");
                // The prefix is the 1-based position modulo 10, used as the mnemonic: i = 0 gives
                // "&1 ...", i = 8 gives "&9 ...", and a tenth entry would get "&0".
                newItem.Text = "&" 
                    + (i + 1) % 10  // 1..9,0
                    + " " + tmp;

                newItem.Click += new EventHandler(OnClickToolStripItem);
                // The click handler reads the entry back from Tag, so every item must have it set.
                newItem.Tag = recentFolder[i];

                newItems.Add(newItem);
            }

            if (newItems.Count <= 0)
            {
                newItems.Add(emptyItem);
            }

            rootMenu.DropDownItems.AddRange(newItems.ToArray());
        }
        
        /// <summary>
        /// 最近開いたフォルダサブメニュー押下時
        /// </summary>
        protected virtual void OnClickToolStripItem(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            // Any Tag that is not a RecentFolderInfo gives null here, and OpenRecentFolder then
            // returns false without opening anything.
            RecentFolderInfo recentFolder = toolStripMenuItem.Tag as RecentFolderInfo;

            OpenRecentFolder(recentFolder);
        }

        /// <summary>
        /// レジストリに保存された最近開いたフォルダを配列で取得
        /// </summary>
        protected virtual RecentFolderInfo[] LoadRecentFolder()
        {
            List<RecentFolderInfo> list = new List<RecentFolderInfo>();
            for (int i = 0; i < Capacity; i++)
            {
                string registryString = string.Empty;
                // Reading stops at the first slot that cannot be read, so slots after a gap are
                // never listed. RemoveRecentFolder keeps the slots contiguous by rewriting from
                // slot 0 and clearing the tail.
                if (RegistryAccessor.GetRecentFolder(i, ref registryString) == false)
                {
                    // 取得失敗したらそこで終了
                    break;
                }
                list.Add(RecentFolderInfo.Parse(registryString));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 先頭に指定フォルダを設定し、
        /// 既存の履歴を一つずつ後ろにずらしてレジストリに保存
        /// </summary>
        protected virtual void SaveRecentFolder(LocationOfFile location)
        {
            // The old order is captured before slot 0 is overwritten, so the loop below can write
            // the previous entries shifted down by one.
            RecentFolderInfo[] list = LoadRecentFolder();
            List<string> newList = new List<string>();

            for (int i = 0; i < list.Length; i++)
            {
                newList.Add(list[i].RegistryString);
            }

            // The stored entry is the parent directory of the given path; for C:\logs\a.bin the
            // entry is C:\logs.
            string dir = Path.GetDirectoryName(location.Path); // [FP] ファイル名渡せばここで切り出し
            RecentFolderInfo targetFile = new RecentFolderInfo(dir);

            // 先頭に指定ファイル
            RegistryAccessor.SetRecentFolder(0, targetFile.RegistryString);

            // 指定ファイルが含まれている場合、削除
            if (newList.Contains(targetFile.RegistryString))
            {
                // Taking the folder out of the old list moves it to the front instead of storing
                // it twice. For example, stored [A, B, C] and opening B gives slot 0 = B, slot 1 =
                // A, slot 2 = C.
                newList.Remove(targetFile.RegistryString);
            }

            // 設定
            int pos = 1;
            foreach (string val in newList)
            {
                // Slot 0 is already used, so at most Capacity - 1 old entries are kept. When all 9
                // slots are full and a new folder is opened, the ninth old entry is dropped.
                if (Capacity <= pos)
                {
                    // 制限超えたら終了
                    break;
                }
                RegistryAccessor.SetRecentFolder(pos, val);
                pos++;
            }
        }

        /// <summary>
        /// 最近開いたフォルダから削除
        /// </summary>
        protected virtual void RemoveRecentFolder(RecentFolderInfo folder)
        {
            RecentFolderInfo[] list = LoadRecentFolder();
            List<string> newList = new List<string>();

            for (int i = 0; i < list.Length; i++)
            {
                newList.Add(list[i].RegistryString);
            }

            if (newList.Contains(folder.RegistryString))
            {
                newList.Remove(folder.RegistryString);
            }

            // 設定
            int pos = 0;
            // The remaining entries are rewritten starting at slot 0, so no gap is left where the
            // removed one was.
            foreach (string val in newList)
            {
                if (Capacity <= pos)
                {
                    // 制限超えたら終了
                    break;
                }
                RegistryAccessor.SetRecentFolder(pos, val);
                pos++;
            }

            // 余り削除
            while (pos < Capacity)
            {
                // Clearing every slot after the last remaining entry removes the stale tail. For
                // example, [A, B, C] minus B writes A and C to slots 0 and 1, then deletes slots 2
                // to 8, so C is not listed twice.
                RegistryAccessor.DeleteRecentFolder(pos);
                pos++;
            }
        }

        /// <summary>
        /// 最近開いたフォルダOpen呼び出し
        /// </summary>
        protected virtual bool OpenRecentFolder(RecentFolderInfo folder)
        {
            if (folder == null)
            {
                return false;
            }

            // DirName is the path that gets opened, and the result of the open is also this
            // method's return value.
            bool result = mainFrameController.OpenLocalFile(folder.DirName);
            if (result == false)
            {
                // The default button is Button2 (No), so the entry is removed only after an
                // explicit Yes.
                DialogResult dr = MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_DELETE_RECENT_FOLDER,
                    Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dr)
                {
                    RemoveRecentFolder(folder);
                }
            }
            return result;
        }

    }
}
