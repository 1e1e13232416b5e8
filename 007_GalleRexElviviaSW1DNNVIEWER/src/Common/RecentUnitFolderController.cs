/*
 * Keeps a registry-backed history of unit folders that were opened over a connection, with one
 * numbered slot per entry. Each slot holds the pipe-joined key string plus separate values for
 * connect data, connect string and common connect data. Loading walks the slots from 0 until the
 * first missing one and rebuilds each RecentUnitFolderInfo. Saving and removing both load the
 * current list, edit it in memory, then rewrite every slot through WriteRecentFolder. Entries are
 * matched by RegistryString, so a reopened folder moves to the front instead of being duplicated,
 * and an entry that fails to open is dropped.
 */
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 最近開いたユニット（CPU）のフォルダの管理クラス。選ぶと、その接続先のフォルダからファイルを開きます。
    /// </summary>
    public class RecentUnitFolderController : RecentFolderController
    {
        public RecentUnitFolderController(MainFrameController mainFrameController)
            : base(mainFrameController)
        {
        }

        /// <summary>
        /// レジストリに保存された最近開いたユニットのフォルダを、接続データとともに取得します。
        /// </summary>
        protected override RecentFolderInfo[] LoadRecentFolder()
        {
            List<RecentFolderInfo> list = new List<RecentFolderInfo>();
            for (int i = 0; i < Capacity; i++)
            {
                string registryString = string.Empty;
                // A missing slot ends the list, so entries after a gap in the slot numbers are
                // never loaded.
                if (!RegistryAccessor.GetRecentUnitFolder(i, ref registryString))
                {
                    break;
                }
                RecentUnitFolderInfo folder = RecentUnitFolderInfo.Parse(registryString);
                CDZCnctData cnctData = new CDZCnctData();
                // Parse builds the unit info from the key string first; connect data and common
                // data are attached only when their reads succeed, while the connect string is
                // assigned whatever the read returns.
                if (RegistryAccessor.GetRecentUnitFolderOpenStr(i, ref cnctData))
                {
                    folder.LoggerUnitInfo.DzConnectData = cnctData;
                }
                string connectString = string.Empty;
                RegistryAccessor.GetRecentUnitFolderConnectString(i, ref connectString);
                folder.LoggerUnitInfo.DzConnectString = connectString;
                CConnectCommonData connectCommonData = new CConnectCommonData();
                if (RegistryAccessor.GetRecentUnitFolderConnectCommonData(i, ref connectCommonData))
                {
                    folder.LoggerUnitInfo.ConnectCommonData = connectCommonData;
                }
                // 表示文字列（CPUは接続文字列を含む）は接続データを読んだあとで作り直す
                list.Add(new RecentUnitFolderInfo(folder.LoggerUnitInfo, folder.DirName));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 開いたファイルのフォルダを先頭にし、既存の履歴を一つずつ後ろにずらして保存します。
        /// </summary>
        protected override void SaveRecentFolder(LocationOfFile location)
        {
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.SelectObject = location.SelectObject;
            loggerUnitInfo.ConnectionType = location.ConnectionType;
            loggerUnitInfo.IPAddress = location.ServerAddress;
            loggerUnitInfo.HostName = location.HostName;
            loggerUnitInfo.DzConnectData = location.DzConnectData;
            loggerUnitInfo.DzConnectString = location.ConnectString;
            loggerUnitInfo.ConnectCommonData = location.ConnectCommonData;
            RecentUnitFolderInfo folder = new RecentUnitFolderInfo(loggerUnitInfo, location.Directory);

            // With Capacity slots full, the new entry goes to index 0 and the last old entry moves
            // past Capacity, so WriteRecentFolder does not write it; if the folder was already
            // listed, RemoveAll drops the old copy first so it just moves to the top.
            List<RecentFolderInfo> list = new List<RecentFolderInfo>(LoadRecentFolder());
            list.RemoveAll(f => f.RegistryString == folder.RegistryString);
            list.Insert(0, folder);
            WriteRecentFolder(list);
        }

        protected override void RemoveRecentFolder(RecentFolderInfo folder)
        {
            List<RecentFolderInfo> list = new List<RecentFolderInfo>(LoadRecentFolder());
            list.RemoveAll(f => f.RegistryString == folder.RegistryString);
            WriteRecentFolder(list);
        }

        /// <summary>
        /// 履歴をスロット 0 から書き、残りのスロットを削除します。
        /// </summary>
        private void WriteRecentFolder(List<RecentFolderInfo> list)
        {
            for (int i = 0; i < Capacity; i++)
            {
                // Connect data is deleted in every slot before rewriting, so a slot whose new
                // entry has no DzConnectData does not keep the previous entry's value.
                RegistryAccessor.DeleteRecentUnitFolderOpenStr(i);
                // Slots past the end of the list lose their key string, which also makes
                // LoadRecentFolder stop there.
                if (i >= list.Count)
                {
                    RegistryAccessor.DeleteRecentUnitFolder(i);
                    continue;
                }
                // The cast holds because every list passed here comes from LoadRecentFolder, plus
                // the entry SaveRecentFolder builds, and both create only RecentUnitFolderInfo
                // entries.
                LoggerUnitInfo loggerUnitInfo = ((RecentUnitFolderInfo)list[i]).LoggerUnitInfo;
                RegistryAccessor.SetRecentUnitFolder(i, list[i].RegistryString);
                if (loggerUnitInfo.DzConnectData != null)
                {
                    RegistryAccessor.SetRecentUnitFolderOpenStr(i, loggerUnitInfo.DzConnectData);
                }
                // A null connect string is written as empty so every kept slot has a value.
                RegistryAccessor.SetRecentUnitFolderConnectString(i, loggerUnitInfo.DzConnectString ?? string.Empty);
                if (loggerUnitInfo.ConnectCommonData != null)
                {
                    RegistryAccessor.SetRecentUnitFolderConnectCommonData(i, loggerUnitInfo.ConnectCommonData);
                }
            }
        }

        /// <summary>
        /// その接続先のフォルダからファイルを開きます。開けなかった場合は、伝えて履歴から削除します。
        /// </summary>
        protected override bool OpenRecentFolder(RecentFolderInfo folder)
        {
            RecentUnitFolderInfo unitFolder = folder as RecentUnitFolderInfo;
            // An entry of another history type is not opened and reports failure.
            if (unitFolder == null)
            {
                return false;
            }
            // The main frame receives the Clone() result rather than the instance the history
            // entry holds.
            bool result = mainFrameController.OpenLoggingFile((LoggerUnitInfo)unitFolder.LoggerUnitInfo.Clone(), unitFolder.DirName);
            if (!result)
            {
                MessageUtil.ShowInformationMessage(Program.ThisApplication, string.Format(Resources.VIEWER_MSG_DELETE_RECENT_UNIT_FOLDER_FMT, unitFolder.Text));
                // The message shows the entry's display text; removal is by key, so later loads no
                // longer offer the entry.
                RemoveRecentFolder(unitFolder);
            }
            return result;
        }
    }
}
