/*
 * Keeps a most-recently-used list of view setting file paths in the registry, one value per slot
 * from 0 up to Capacity, and builds the menu that reopens them. LoadRecentFolder reads slots in
 * order until the first missing one, and both SaveRecentViewSetting and RemoveRecentFolder reload
 * that list and rewrite the slots from it, so the slots must stay contiguous. Choosing a menu
 * entry runs OpenRecentFolder, which applies the file to the active trend window, or removes the
 * entry if the file is missing or applying it throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// 直近に開いたビューセッティングを管理するControllerクラス
    /// </summary>
    public class RecentViewSettingController : RecentFolderController
    {
        public RecentViewSettingController(MainFrameController mainFrameController)
            : base(mainFrameController)
        {
        }

        /// <summary>
        /// レジストリから直近に使用したビューセッティングパスの情報を取得する
        /// </summary>
        /// <returns>直近使用したビューセッティングのパス情報</returns>
        protected override RecentFolderInfo[] LoadRecentFolder()
        {
            List<RecentFolderInfo> list = new List<RecentFolderInfo>();
            // Reading stops at the first slot the registry lacks, so a gap hides every later slot;
            // at most Capacity entries are returned.
            for (int i = 0; i < Capacity; i++)
            {
                string str = string.Empty;
                if (RegistryAccessor.GetRecentViewSetting(i, ref str))
                {
                    list.Add(RecentFolderInfo.Parse(str));
                }
                else
                {
                    break;
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 直近に使用したビューセッティングのパスをレジストリに保存する
        /// </summary>
        /// <param name="path">使用したビューセッティングのパス</param>
        public void SaveRecentViewSetting(string path)
        {
            // The stored list is read before slot 0 is overwritten, so the previous first entry is
            // still in it and moves down to slot 1.
            RecentFolderInfo[] list = LoadRecentFolder();
            List<string> regstry = new List<string>();

            for (int i = 0; i < list.Length; i++)
            {
                regstry.Add(list[i].RegistryString);
            }

            RecentFolderInfo usedFolder = new RecentFolderInfo(path);
            RegistryAccessor.SetRecentViewSetting(0, path);

            // An existing copy of the same path is dropped so it does not appear twice; e.g. with
            // stored A, B, C and path B, the slots become B, A, C.
            if (regstry.Contains(usedFolder.RegistryString))
            {
                regstry.Remove(usedFolder.RegistryString);
            }

            // Older entries start at slot 1 and stop before Capacity, so when the list is already
            // full the oldest entry falls off.
            int index = 1;
            foreach (string s in regstry)
            {
                // 数を超えたら保存しない
                if (index >= this.Capacity) break;
                RegistryAccessor.SetRecentViewSetting(index, s);
                index++;
            }
        }

        /// <summary>
        /// 直近に使用したビューセッティングのパスをレジストリから削除する
        /// </summary>
        /// <param name="folder">削除するビューセッティングのパス</param>
        protected override void RemoveRecentFolder(RecentFolderInfo folder)
        {
            // The list is rebuilt from what is currently stored in the registry, not from the menu
            // items.
            RecentFolderInfo[] list = this.LoadRecentFolder();
            List<string> regstry = new List<string>();

            for (int i = 0; i < list.Length; i++)
            {
                regstry.Add(list[i].RegistryString);
            }

            if (regstry.Contains(folder.RegistryString))
            {
                regstry.Remove(folder.RegistryString);
            }

            // Remaining entries are written back from slot 0, closing the gap left by the removed
            // one.
            int index = 0;
            foreach (string s in regstry)
            {
                // 数を超えたら保存しない
                if (index >= this.Capacity) break;
                RegistryAccessor.SetRecentViewSetting(index, s);
                index++;
            }

            // 使用していないのは消す
            for (; index < this.Capacity; index++)
            {
                RegistryAccessor.DeleteRecentViewSetting(index);
            }
        }

        /// <summary>
        /// ビューセッティングファイルを適用する
        /// </summary>
        /// <param name="folder">適用するビューセッティングのパス情報</param>
        protected override bool OpenRecentFolder(RecentFolderInfo folder)
        {
            // A null entry, for example from a menu item whose Tag is not a RecentFolderInfo,
            // opens nothing.
            if (folder == null)
            {
                return false;
            }

            FileInfo fileInfo = new FileInfo(folder.dirName);

            // A missing file is reported and its entry removed, so the menu stops offering it.
            if (!fileInfo.Exists)
            {
                // ビューセッティングファイルが存在しない場合削除して終了
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Resources.VIEWER_MSG_DELETE_RECENT_VIEWSETTING, Path.GetFileName(folder.dirName)), Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.RemoveRecentFolder(folder);
                return false;
            }
            // Any exception in this block, whether from the window lookup or from applying the
            // file, goes to the catch below, which removes the entry.
            try
            {
                AbsTrendWindow window = Program.ThisApplication.ActiveMdiChild as AbsTrendWindow;
                // View settings are refused for windows plotting by time interval; in that case
                // the entry is kept.
                if (window.graphPlotFormat == Definition.GraphPlotFormat.TimeInterval)
                {
                    MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_COULD_NOT_APPLY_VIEW_SETTING_TIME_INTERVAL, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                {
                    GroupSetting groupSetting = window.groupSetting;
                    ViewSettingApply apply = new ViewSettingApply();
                    bool doReflesh;
                    // Apply receives the group setting through a local variable, so a replaced
                    // reference reaches the window only when ret is true; doReflesh is handed on
                    // to ReflectAllViewSetting.
                    bool ret = apply.Apply(window.Owner, fileInfo, ref groupSetting, out doReflesh);

                    // リアルタイムECトレンド画面の場合は、グラフプロパティグループ設定情報も更新する
                    if (ret && (Program.ThisApplication.ActiveMdiChild is RealTimeEC.RealTimeTrendWindowEC))
                    {
                        GroupSetting tmpGroupSetting = (Program.ThisApplication.ActiveMdiChild as RealTimeEC.RealTimeTrendWindowEC).GraphPropGroupSetting;
                        if (tmpGroupSetting != null)
                        {
                            ret = apply.ApplyRealTimeECInfo(window.Owner, fileInfo, ref tmpGroupSetting);
                        }
                    }

                    if (ret)
                    {
                        window.groupSetting = groupSetting;
                        window.ReflectAllViewSetting(doReflesh);
                    }

                }
            }
            catch
            {
                // A failure while applying is handled like a missing file: the same message is
                // shown and the entry is removed.
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Resources.VIEWER_MSG_DELETE_RECENT_VIEWSETTING,
                    Path.GetFileName(folder.dirName)), Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.RemoveRecentFolder(folder);
                return false;
            }
            return true;
        }

        /// <summary>
        /// メニューを作る
        /// </summary>
        /// <param name="rootMenu">メニュー</param>
        public override void LoadMenu(ToolStripMenuItem rootMenu)
        {
            // The menu is rebuilt from the registry each time, so entries removed elsewhere
            // disappear.
            rootMenu.DropDownItems.Clear();

            RecentFolderInfo[] folderLists = this.LoadRecentFolder();

            List<ToolStripItem> menuItems = new List<ToolStripItem>();

            for (int i = 0; i < folderLists.Length; i++)
            {
                ToolStripMenuItem m = new ToolStripMenuItem();
                // Ampersands are doubled so they show literally instead of being taken as mnemonic
                // markers.
                string text = Path.GetFileName(folderLists[i].Text).Replace("&", "&&");
                // Items get mnemonics 1 to 9 and then 0; e.g. the tenth item gets &0.
                m.Text = "&" + (i + 1) % 10 + " " + text;

                m.Click += new System.EventHandler(this.OnClickToolStripItem);

                // The Tag carries the entry so OnClickToolStripItem can tell which file to open.
                m.Tag = folderLists[i];
                menuItems.Add(m);

                #region ToolTipに表示する文字に整形
                int index = folderLists[i].Text.IndexOf(Define.APP_DATA_FOLDER + Path.DirectorySeparatorChar + "ViewSetting");
                string path = Define.APP_DATA_FOLDER + Path.DirectorySeparatorChar + "ViewSetting";
                // The tooltip keeps the part after the ViewSetting folder and its separator. If
                // that folder is not in the path, the whole path is shown.
                int tipIndex = index < 0 ? 0 : index + path.Length + 1;
                // For a path ending in ViewSetting\sub\file, the tooltip is sub\file.
                m.ToolTipText = folderLists[i].Text.Remove(0, tipIndex);
                #endregion

            }

            // With no entries a placeholder item is added so the submenu is never empty.
            if (menuItems.Count <= 0)
            {
                menuItems.Add(this.emptyItem);
            }

            rootMenu.DropDownItems.AddRange(menuItems.ToArray());
        }

        /// <summary>
        /// メニュークリック時に呼び出し、ビューセッティングを開く。
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">引数</param>
        protected override void OnClickToolStripItem(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            RecentFolderInfo recentFolderInfo = menuItem.Tag as RecentFolderInfo;

            // The result is ignored because OpenRecentFolder shows its own messages and removes
            // bad entries itself.
            OpenRecentFolder(recentFolderInfo);
        }
    }
}
