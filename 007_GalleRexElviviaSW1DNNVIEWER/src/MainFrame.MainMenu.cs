/*
 * Handles the main window's menu and toolbar commands for an MDI viewer. Most handlers take the
 * active MDI child as an AbsMonitorWindow and, when there is one, pass that window's matching
 * status object to CallMenuStatus or call its monitor methods directly. With no such child they do
 * nothing. DropDownOpening handlers run just before a menu appears and copy the child's status
 * objects onto the items through SetMenuStatus, so the menu matches whichever child is in front at
 * that moment. Other handlers open windows and files through mainframeController, start external
 * utilities whose paths come from RegistryAccessor, arrange MDI children, and intercept the close
 * and copy-data window messages.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_LLUTL.ManualViewer;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame : BaseExtensions.BaseForm
    {
        #region Main Menu

        #region Common

        /// <summary>
        /// 選択ロギングデータメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_selectLoggingData_Click(object sender, EventArgs e)
        {
            // ActiveMdiChild is null when no child is open and is a different form type for
            // non-monitor children; the as-cast gives null in both cases, and the click is then
            // ignored.
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // The second argument is null because this command carries no value; of all these
                // handlers, only the language handler passes one.
                CallMenuStatus(activeMonitorWindow.ViewSelectLogginDataMenuItemStatus, null);
            }
        }

        #endregion

        #region Online

        #region Graph
        /// <summary>
        /// グラフ設定値を保存メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_saveGraphSetting_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // The status object is read from the active window at click time, so the command
                // targets the child in front when the item is clicked, not the one that was active
                // when the menu was built.
                CallMenuStatus(activeMonitorWindow.ViewSaveGraphSettingMenuItemStatus, null);
            }
        }

        /// <summary>
        /// グラフ設定値一覧メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_graphSettingList_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Same pattern as the save handler: the list command is routed through the active
                // child's own status object, with no parameter.
                CallMenuStatus(activeMonitorWindow.ViewGraphSettingListMenuItemStatus, null);
            }
        }

        #endregion

        #region Graph Property
        /// <summary>
        /// グラフのプロパティメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_graphProperty_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // The property command follows the same route, so each monitor window type
                // supplies its own status object for it.
                CallMenuStatus(activeMonitorWindow.ViewPropertyMenuItemStatus, null);
            }
        }

        #endregion

        #region EventLog

        /// <summary>
        /// 言語メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_selectLanguage_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // Tag is read as a one-based number and moved to zero-based. This line runs before the
            // window check, so the cast runs even when no monitor window is active, and it throws
            // if Tag is null or not a boxed int. Because
            // toolStripMenuItem_SetLanguage_DropDownOpening sets every item's Tag to 1, an item
            // shown through that menu gives 1 - 1 = 0.
            int languageIndex = (int)((ToolStripDropDownItem)sender).Tag - 1;

            if (activeMonitorWindow != null)
            {
                // The graph menu and the event-log menu each have their own item per encoding, so
                // every branch accepts either sender. A sender that matches none of the six pairs
                // changes nothing.
                if (sender == toolStripMenuItem_graphJapanse || sender == toolStripMenuItem_eventJapanse)
                {
                    // Each branch passes the same languageIndex and differs only in which status
                    // object of the active window receives it.
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageJapaneseMenuItemStatus, languageIndex);
                }
                else if (sender == toolStripMenuItem_graphSimplifiedChinese || sender == toolStripMenuItem_eventSimplifiedChinese)
                {
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageSimplifiedChineseMenuItemStatus, languageIndex);
                }
                else if (sender == toolStripMenuItem_graphEnglish || sender == toolStripMenuItem_eventEnglish)
                {
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageEnglishMenuItemStatus, languageIndex);
                }
                else if (sender == toolStripMenuItem_graphKorean || sender == toolStripMenuItem_eventKorean)
                {
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageKoreanMenuItemStatus, languageIndex);
                }
                else if (sender == toolStripMenuItem_graphTraditionalChinese || sender == toolStripMenuItem_eventTraditionalChinese)
                {
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageTraditionalChineseMenuItemStatus, languageIndex);
                }
                else if (sender == toolStripMenuItem_graphUnicode8 || sender == toolStripMenuItem_eventUnicode8)
                {
                    CallMenuStatus(activeMonitorWindow.ViewSelectLanguageUnicode8MenuItemStatus, languageIndex);
                }
            }
        }

        /// <summary>
        /// 文字コードメニュー DropDownOpening イベント（グラフ表示とイベントで共用）
        /// 読込時に保存した文字コードの項目を戻し、アクティブウィンドウの状態を反映する。
        /// 項目のTagはtoolStripMenuItem_selectLanguage_Clickが1始まりのファイル番号として読む。
        /// </summary>
        private void toolStripMenuItem_SetLanguage_DropDownOpening(object sender, EventArgs e)
        {
            // One handler serves both encoding menus. The sender decides which saved item list is
            // used.
            ToolStripMenuItem setLanguage = (ToolStripMenuItem)sender;
            // Any sender other than the graph menu falls to the event list, so a new caller of
            // this handler gets the event-log items.
            System.Collections.Generic.List<ToolStripItem> items = (setLanguage == toolStripMenuItem_graphSetLanguage) ? trendLanguageDropDownItems : eventLanguageDropDownItems;
            // The active child is looked up each time the menu opens, so the check states follow
            // the child that is in front when the menu opens.
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // 項目はデザイナでの並び順（簡体中国語、繁体中国語、英語、日本語、韓国語、UTF-8）
            BaseExtensions.MenuItemStatus[] statuses = (activeMonitorWindow == null) ? new BaseExtensions.MenuItemStatus[items.Count] : new BaseExtensions.MenuItemStatus[] {
                activeMonitorWindow.ViewSelectLanguageSimplifiedChineseMenuItemStatus,
                activeMonitorWindow.ViewSelectLanguageTraditionalChineseMenuItemStatus,
                activeMonitorWindow.ViewSelectLanguageEnglishMenuItemStatus,
                activeMonitorWindow.ViewSelectLanguageJapaneseMenuItemStatus,
                activeMonitorWindow.ViewSelectLanguageKoreanMenuItemStatus,
                activeMonitorWindow.ViewSelectLanguageUnicode8MenuItemStatus };
            // Clearing and re-adding rebuilds the drop-down from the saved list each time it
            // opens, so the menu holds exactly those items, in list order.
            setLanguage.DropDownItems.Clear();
            // Index i pairs items[i] with statuses[i], so the saved list has to follow the
            // designer order in the comment above. With no active window, statuses is an array of
            // nulls, one per item, and each item is given a null status.
            for (int i = 0; i < items.Count; i++)
            {
                // Every item gets Tag 1, which toolStripMenuItem_selectLanguage_Click later reads
                // as a one-based number and turns into languageIndex 0.
                items[i].Tag = 1;
                // The status is applied before the item is added back, so it is already set when
                // the drop-down is drawn.
                SetMenuStatus(items[i], statuses[i]);
                setLanguage.DropDownItems.Add(items[i]);
            }
        }
        #endregion

        #endregion

        #region Graph View Menu

        #region Graph Value

        /// <summary>
        /// グラフ設定値の初期化メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_initializeGraphSetting_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // Unlike most graph handlers, this one also requires the child to be an AbsTrendWindow
            // and its status object to be non-null. Otherwise it returns without any message.
            if (activeMonitorWindow == null || !(activeMonitorWindow is AbsTrendWindow) ||
                activeMonitorWindow.ViewInitializeGraphSettingMenuItemStatus == null)
            {
                return;
            }
            CallMenuStatus(activeMonitorWindow.ViewInitializeGraphSettingMenuItemStatus, null);
        }

        /// <summary>
        /// グラフ描画設定の自動反映メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // Same three guards as the initialize handler: a monitor window, one that is an
            // AbsTrendWindow, and a non-null status object. If any is missing, nothing happens.
            if (activeMonitorWindow == null || !(activeMonitorWindow is AbsTrendWindow) ||
                activeMonitorWindow.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus == null)
            {
                return;
            }
            CallMenuStatus(activeMonitorWindow.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus, null);
        }

        #endregion

        #region Graph Format
        /// <summary>
        ///  一定間隔プロットメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_equalIntervalPlot_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Equal-interval plotting uses the same status object as index 0 of the plot
                // format combo box in SetPlotFormat.
                CallMenuStatus(activeMonitorWindow.ViewEqualIntervalPlotMenuItemStatus, null);
            }
        }

        /// <summary>
        ///  時刻間隔プロットメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_timeIntervalPlot_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Time-interval plotting matches index 1 of the combo box, so the menu item and
                // the combo box reach the same action.
                CallMenuStatus(activeMonitorWindow.ViewTimeIntervalPlotMenuItemStatus, null);
            }
        }

        /// <summary>
        /// プロット形式変更ドロップダウンボックス ドロップダウン終了イベント
        /// </summary>
        private void toolStripComboBox_changePlotFormat_DropDownClosed(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // SetPlotFormat reads SelectedIndex itself, so the choice made in the combo box is
                // applied when the drop-down closes.
                SetPlotFormat();
                // Setting ActiveControl and calling Activate moves focus from the toolbar combo
                // box back to the monitor window, so later keystrokes go to that window.
                ActiveControl = activeMonitorWindow;
                activeMonitorWindow.Activate();
            }
        }

        /// <summary>
        /// プロット形式変更ドロップダウンボックス キー押下イベント
        /// </summary>
        private void toolStripComboBox_changePlotFormat_KeyDown(object sender, KeyEventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // Only Return is handled. It returns focus without calling SetPlotFormat, so the plot
            // format changes only through DropDownClosed.
            if (activeMonitorWindow != null && e.KeyCode == Keys.Return)
            {
                ActiveControl = activeMonitorWindow;
                activeMonitorWindow.Activate();
            }
        }

        /// <summary>
        /// プロット形式を変更
        /// </summary>
        private void SetPlotFormat()
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Index 0 selects equal-interval and 1 selects time-interval plotting. Any other
                // value, including -1 when nothing is selected, matches no case and changes
                // nothing.
                switch (toolStripComboBox_changePlotFormat.SelectedIndex)
                {
                case 0:
                    CallMenuStatus(activeMonitorWindow.ViewEqualIntervalPlotMenuItemStatus, null);
                    break;
                case 1:
                    CallMenuStatus(activeMonitorWindow.ViewTimeIntervalPlotMenuItemStatus, null);
                    break;
                }
            }
        }
        #endregion

        #region Graph Type
        /// <summary>
        /// 垂直グリッドメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_verticalGrid_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // The vertical grid command has no parameter. Any toggling happens behind the
                // child's status object.
                CallMenuStatus(activeMonitorWindow.ViewVerticalGridMenuItemStatus, null);
            }
        }

        /// <summary>
        /// 水平グリッドメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_horizontalGrid_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Same as the vertical grid handler, using the horizontal grid status object.
                CallMenuStatus(activeMonitorWindow.ViewHorizontalGridMenuItemStatus, null);
            }
        }
        #endregion
        #endregion

        #region Online Menu

        #region ProgramControl
        /// <summary>
        /// オンライントップメニュー 開く前イベント
        /// </summary>
        private void toolStripMenuItem_onlineTop_DropDownOpening(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // With no active monitor window the items are not touched and keep the states they had
            // the last time the menu opened.
            if (activeMonitorWindow != null)
            {
                // A minimized child is handled by changeMenuItemStatusOnline_MdiWindowMinimumed
                // instead of copying its five status objects.
                if (activeMonitorWindow.WindowState == FormWindowState.Minimized)
                {
                    changeMenuItemStatusOnline_MdiWindowMinimumed(activeMonitorWindow);
                }
                else
                {
                    // Each of the five monitor items takes its state from the matching status
                    // object of the child just before the menu appears.
                    SetMenuStatus(toolStripMenuItem_beginMonitor, activeMonitorWindow.OnlineBeginMonitorMenuItemStatus);
                    SetMenuStatus(toolStripMenuItem_pauseMonitor, activeMonitorWindow.OnlinePauseMonitorMenuItemStatus);
                    SetMenuStatus(toolStripMenuItem_restartMonitor, activeMonitorWindow.OnlineRestartMonitorMenuItemStatus);
                    SetMenuStatus(toolStripMenuItem_endMonitor, activeMonitorWindow.OnlineEndMonitorMenuItemStatus);
                    SetMenuStatus(toolStripMenuItem_clearGraph, activeMonitorWindow.OnlineClearGraphMenuItemStatus);
                }
            }
        }

        /// <summary>
        /// オンライントップメニューを MELIPC用に変更する
        /// </summary>
        private void SetMenuStatusOnlineTopForMELIPC()
        {
            // ロギングファイルを開く
            toolStripMenuItem_openLoggingFile.Enabled = false;
            // Disabling, hiding and unchecking are done together, so the item keeps no visible or
            // checked state while hidden.
            toolStripMenuItem_openLoggingFile.Visible = false;
            toolStripMenuItem_openLoggingFile.Checked = false;

            // 最近使用したユニットフォルダ
            toolStripMenuItem_recentUnitFolder.Enabled = false;
            toolStripMenuItem_recentUnitFolder.Visible = false;
            // Same treatment as the open item: disabled, hidden and unchecked.
            toolStripMenuItem_recentUnitFolder.Checked = false;
            // ### セパレータ ###
            toolStripSeparator4.Visible = false;

            // ロギングファイルのダウンロード
            toolStripMenuItem_downloadLoggingFile.Enabled = false;
            toolStripMenuItem_downloadLoggingFile.Visible = false;
            // The download item is hidden the same way. The separator above is hidden too, so no
            // empty divider is left between the remaining items.
            toolStripMenuItem_downloadLoggingFile.Checked = false;
        }

        /// <summary>
        /// オンライングループのボタンを MELIPC用に変更する
        /// </summary>
        private void SetButtonStatusOnlineTopForMELIPC()
        {
            // ロギングファイルを開く
            toolStripButton_openLoggingFile.Visible = false;

            // ロギングファイルのダウンロード
            toolStripButton_downloadLoggingFile.Visible = false;

            // ### セパレータ ###
            toolStripSeparator20.Visible = false;
        }

        /// <summary>
        /// リアルタイムモニタメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_realtimeMonitor_Click(object sender, EventArgs e)
        {
            // The presence of EC-BS in the registry picks the path. With it, the window opens with
            // the flow setting kind and the ECBS logging object. Without it, the window opens with
            // the plain logging setting kind and Unknown.
            if (RegistryAccessor.IsExistsECBSCurrentVersion())
            {
                // EC-BS の場合は計装フローとしてリアルタイムモニタを作成する
                mainframeController.OpenNewRealtimeWindowEC(Define.DATA_SCIENCE_SETTING_KIND.LOGGING_FLOW_SETTING, Define.LOGGING_OBJECT.ECBS);
            }
            else
            {
                // Unknown is passed as the logging object here, so the controller gets no specific
                // logging target from this menu.
                mainframeController.OpenNewRealtimeWindow(Define.LOGGING_SETTING_KIND.LOGGING_SETTING, Define.LOGGING_OBJECT.Unknown);
            }
        }



        /// <summary>
        /// ロギングファイルを開く メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_openLoggingFile_Click(object sender, EventArgs e)
        {
            // Unknown and an empty string are passed. What they select is decided inside
            // mainframeController.
            mainframeController.OpenLoggingFile(Define.LOGGING_OBJECT.Unknown, string.Empty);
        }

        /// <summary>
        /// 最近使用したユニットフォルダ メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_recentUnitFolder_DropDownOpening(object sender, EventArgs e)
        {
            // The submenu item itself is handed over, and the controller is called every time the
            // submenu opens rather than once at startup.
            mainframeController.OpenRecentUnitFolder(toolStripMenuItem_recentUnitFolder);
        }

        /// <summary>
        /// Follows the recent-folder pattern: on each opening, the controller receives the recent
        /// graph view setting submenu item.
        /// </summary>
        private void toolStripMenuItem_recentGraphViewSettingList_DropDownOpening(object sender, EventArgs e)
        {
            mainframeController.OpenRecentGraphViewSettingList(toolStripMenuItem_recentGraphViewSetting);
        }

        /// <summary>
        /// ロギングファイルのダウンロード メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_downloadLoggingFile_Click(object sender, EventArgs e)
        {
            // The download call takes the same arguments as the open-file call: Unknown and an
            // empty string.
            mainframeController.DownloadFile(Define.LOGGING_OBJECT.Unknown, string.Empty);
        }

        #endregion

        #region Graph Monitor Action

        /// <summary>
        /// モニタ開始メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_beginMonitor_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Start, end, pause and restart call the child's methods directly instead of going
                // through status objects. Their enabled states come from
                // toolStripMenuItem_onlineTop_DropDownOpening.
                activeMonitorWindow.BeginMonitor();
            }
        }

        /// <summary>
        /// モニタ終了メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_endMonitor_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                activeMonitorWindow.EndMonitor();
            }
        }

        /// <summary>
        /// モニタ休止メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_pauseMonitor_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                activeMonitorWindow.PauseMonitor();
            }
        }

        /// <summary>
        /// モニタ再開メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_restartMonitor_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                activeMonitorWindow.RestartMonitor();
            }
        }

        #endregion

        #region Log Action
        /// <summary>
        /// グラフクリアメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_clearGraph_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;

            // The confirmation is asked before the active window is checked, so it also appears
            // when no monitor window is open. Button2 makes No the default, so pressing Enter does
            // not clear.
            DialogResult result = MessageBoxEx.Show(this, Resources.VIEWER_MSG_CLEAR_GRAPH, Define.VIEWER_TITLE,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                                                    MessageBoxDefaultButton.Button2);
            // Only an explicit No stops here. Any other result goes on to the clear.
            if (result == DialogResult.No)
            {
                return;
            }

            if (activeMonitorWindow != null)
            {
                // Clearing goes through the same status object that sets the clear item's state in
                // the online menu.
                CallMenuStatus(activeMonitorWindow.OnlineClearGraphMenuItemStatus, null);
            }
        }
        #endregion

        #endregion

        #region Tool Menu

        /// <summary>
        /// hsdlUtilメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_runHSDLUtil_Click(object sender, EventArgs e)
        {
            // An empty path and a path to a missing file both lead to the not-installed message.
            // Otherwise the program starts with no arguments, and the viewer does not wait for it.
            String exeFullPath = RegistryAccessor.GetHSDLUtilPath();
            if (exeFullPath.Length == 0 || !File.Exists(exeFullPath))
            {
                MessageBoxEx.Show(this, Resources.VIEWER_DLUTIL_NOT_INSTALLED, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            System.Diagnostics.Process.Start(exeFullPath);
        }

        /// <summary>
        /// hsdcUtilメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_runHSDCUtil_Click(object sender, EventArgs e)
        {
            // For this utility the registry value is a folder and the executable name is appended
            // to it. The other utilities use their registry value as the full path.
            String exeFullPath = RegistryAccessor.GetHSDCUtilPath()+"HSDCUtil.exe";
            if (exeFullPath.Length == 0 || !File.Exists(exeFullPath))
            {
                MessageBoxEx.Show(this, Resources.VIEWER_DCUTIL_NOT_INSTALLED, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            System.Diagnostics.Process.Start(exeFullPath);
        }

        /// <summary>
        /// nz2dlUtilメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_runNZ2DLUtil_Click(object sender, EventArgs e)
        {
            // Same checks as the other utilities: an empty or missing path shows the not-installed
            // message, and otherwise the program is launched.
            String exeFullPath = RegistryAccessor.GetNZ2DLUtilPath();
            if (exeFullPath.Length == 0 || !File.Exists(exeFullPath))
            {
                MessageBoxEx.Show(this, Resources.VIEWER_NZ2DLUTIL_NOT_INSTALLED, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            System.Diagnostics.Process.Start(exeFullPath);
        }

        /// <summary>
        /// rdlUtilメニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_runRDLUtil_Click(object sender, EventArgs e)
        {
            // This utility is the only one that checks the OS, and it does so only when the
            // executable cannot be found.
            String exeFullPath = RegistryAccessor.GetRDLUtilPath();
            if (exeFullPath.Length == 0 || !File.Exists(exeFullPath))
            {

                // With the file missing, supported OS versions get the not-installed message and
                // older ones get the not-supported message, so users on old systems are not asked
                // to install it.
                if (CheckRDLUtilSupportOS())
                {
                    MessageBoxEx.Show(this, Resources.VIEWER_RDLUTIL_NOT_INSTALLED, Define.VIEWER_TITLE,
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBoxEx.Show(this, Resources.VIEWER_RDLUTIL_NOT_SUPPORTED_OS, Define.VIEWER_TITLE,
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            System.Diagnostics.Process.Start(exeFullPath);
        }

        /// <summary>
        /// RDLUtilをサポートしているOSならTrue
        /// </summary>
        private bool CheckRDLUtilSupportOS()
        {
            //サポートOS：Windows 7 / Windows Server 2008 R2 以降
            OperatingSystem os = Environment.OSVersion;
            // Worked cases: version 5.1 returns false, 6.0 returns false, 6.1 or 6.2 returns true,
            // and 10.0 returns true because only major 6 checks the minor number.
            if (os.Version.Major >= 6) // Vista以降
            {
                if (os.Version.Major == 6) // Vista / Windows 7 / Windows Server 2008 / Windows Server 2008 R2
                {
                    if (os.Version.Minor < 1) // Vista / Windows Server 2008
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// リアルタイムモニタ設定メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_setRealTimeMonitorInfo_Click(object sender, EventArgs e)
        {
            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            if (activeMonitorWindow != null)
            {
                // Real-time monitor settings are routed through the child's status object. Its
                // enabled state is set in toolStripMenuItem_tool_DropDownOpening.
                CallMenuStatus(activeMonitorWindow.ToolRealTimeMonitorSettingMenuItemStatus, null);
            }
        }

        /// <summary>
        /// ツールメニュー 開く前イベント
        /// </summary>
        private void toolStripMenuItem_tool_DropDownOpening(object sender, EventArgs e)
        {
            // The converter item is updated before the window check, so it is kept current even
            // with no child open. It stays disabled while the converter dialog is shown, which
            // prevents a second one from opening.
            toolStripMenuItem_FileConverter.Enabled = !(mainframeController.FileConverterDialogVisible);

            AbsMonitorWindow activeMonitorWindow = ActiveMdiChild as AbsMonitorWindow;
            // Without an active monitor window, the real-time setting item keeps its state from
            // the last time the menu opened.
            if (activeMonitorWindow == null)
            {
                return;
            }
            SetMenuStatus(toolStripMenuItem_setRealTimeMonitorInfo, activeMonitorWindow.ToolRealTimeMonitorSettingMenuItemStatus);
        }

        /// <summary>
        /// ツールメニューを MELIPC用に変更する
        /// </summary>
        private void SetMenuStatusToolForMELIPC()
        {
            // Every utility item stays visible but disabled and unchecked, while the online menu
            // items for the same mode are hidden.
            toolStripMenuItem_runLCPUUtil.Enabled = false;
            toolStripMenuItem_runLCPUUtil.Visible = true;
            toolStripMenuItem_runLCPUUtil.Checked = false;
            toolStripMenuItem_runRDLUtil.Enabled = false;
            toolStripMenuItem_runRDLUtil.Visible = true;
            toolStripMenuItem_runRDLUtil.Checked = false;
            toolStripMenuItem_runHSDLUtil.Enabled = false;
            toolStripMenuItem_runHSDLUtil.Visible = true;
            toolStripMenuItem_runHSDLUtil.Checked = false;
            toolStripMenuItem_runHSDCUtil.Enabled = false;
            toolStripMenuItem_runHSDCUtil.Visible = true;
            toolStripMenuItem_runHSDCUtil.Checked = false;
            toolStripMenuItem_runNZ2DLUtil.Enabled = false;
            toolStripMenuItem_runNZ2DLUtil.Visible = true;
            toolStripMenuItem_runNZ2DLUtil.Checked = false;
        }

        /// <summary>
        /// FileConverterを起動
        /// </summary>
        private void toolStripMenuItem_FileConverter_Click(object sender, EventArgs e)
        {
            // Whether the dialog is showing is reported back through FileConverterDialogVisible,
            // which the tool menu reads when it opens.
            mainframeController.ShowFileConverterDialog();
        }

        /// <summary>
        /// OpenGLで描画を切り替えるメニュークリックイベント
        /// </summary>
        private void toolStripMenuItem_drawOpenGL_Click(object sender, EventArgs e)
        {
            // Checked holds the state before the click. The handler computes and stores the new
            // state itself further down.
            bool check = this.toolStripMenuItem_drawOpenGL.Checked;
            if (check == false)
            {
                // The GPU check runs only when OpenGL is being turned on. Turning it off skips the
                // check and always goes through.
                if (!OpenGLChecker.IsGraphDrawableByOpenGL())
                {
                    MessageBoxEx.Show(this, Resources.VIEWER_MSG_COULD_NOT_USE_OPENGL_NOT_SUPPORTED_GPU, Define.VIEWER_TITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            check = !check;
            // The new value is written to the registry first, then the check mark is updated, then
            // the trend windows are redrawn.
            RegistryAccessor.SetDrawOpenGL(check);
            this.toolStripMenuItem_drawOpenGL.Checked = check;

            // 全てのトレンド画面を更新
            foreach(Form childForm in this.MdiChildren)
            {
                // Only AbsTrendWindow children have their graph area updated. Other MDI children
                // are skipped.
                AbsTrendWindow childTrend = childForm as AbsTrendWindow;
                if (childTrend != null)
                {
                    childTrend.UpdateGraphArea();
                }
            }

            // The message matches the new state, so it confirms the mode that has just been saved.
            if (check)
            {
                MessageBoxEx.Show(this, Resources.VIEWER_MSG_USE_OPENGL, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, Resources.VIEWER_MSG_NOT_USE_OPENGL, Define.VIEWER_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Window Menu
        /// <summary>
        /// 縦に並べて表示 メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_titleVertically_Click(object sender, EventArgs e)
        {
            // The three layout commands act on all MDI children at once, using the built-in MDI
            // arrangements.
            LayoutMdi(MdiLayout.TileVertical);
        }

        /// <summary>
        /// 横に並べて表示 メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_titleHorizontally_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// 重ねて表示 メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_cascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        /// <summary>
        /// すべて閉じる メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_closeAllWindows_Click(object sender, EventArgs e)
        {
            // MdiChildren is read once into an array, so children closing inside the loop do not
            // change the list being walked.
            Form[] forms = this.MdiChildren;
            foreach (Form tempForm in forms)
            {
                // A child can cancel Close in its own closing handler. Such a child stays open,
                // and the loop goes on to the next one.
                tempForm.Close();
                if (tempForm.IsDisposed)
                {
                    tempForm.Dispose();
                }
            }
        }

        #endregion

        #region Help Menu

        /// <summary>
        /// バージョン情報ダイアログ クリックイベント
        /// </summary>
        private void toolStripMenuItem_about_Click(object sender, EventArgs e)
        {
            VersionForm versionForm = new VersionForm();
            // ShowDialog blocks this window until the version dialog is closed.
            versionForm.ShowDialog();
        }

        /// <summary>
        /// MELFANSwebに接続 クリックイベント
        /// </summary>
        private void toolStripMenuItem_connectDRAREVOweb_Click(object sender, EventArgs e)
        {
            // Opening the web page is left entirely to mainframeController.
            mainframeController.ConnectToMELFANSweb();
        }

        #endregion

        #endregion

        /// <summary>
        /// ユーザーズマニュアル メニュー クリックイベント
        /// </summary>
        private void toolStripMenuItem_openUsersManual_Click(object sender, EventArgs e)
        {
            // A new ManualViewer is created on every click. The path lookup and the open call both
            // go through this instance.
            ManualViewer manual = new ManualViewer();

            // 出力バッファ
            string filePath = string.Empty;

            // ファイルの存在チェック
            if (ManualViewer.False == manual.GetFilePath(ref filePath))
            {
                // GetFilePath fills filePath through ref. A False result shows the not-installed
                // message before any open is tried.
                MessageUtil.ShowInformationMessage(this, Resources.EMANUAL_NOT_INSTALLED);
                return;
            }

            // ファイルを開く
            if (ManualViewer.False == manual.OpenEManual(filePath, this.Handle, Thread.CurrentThread.CurrentUICulture.ToString(), Resources.E_MANUAL_ID))
            {
                // OpenEManual receives this window's handle, the current UI culture name (for
                // example "en-US") and the manual ID from resources. A False result shows the
                // cannot-execute message.
                MessageUtil.ShowInformationMessage(this, Resources.CannotExecuteMessage);
            }
        }

        /// <summary>
        /// WINDOWSに対するメッセージを処理
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Returning before base.WndProc swallows WM_CLOSE, so the form does not begin closing
            // when CanCloseMainFrame refuses.
            if (m.Msg == Win32.WM_CLOSE)
            {
                // 閉じる動作をキャンセルする
                if (!CanCloseMainFrame())
                {
                    return;
                }
            }
            else if (m.Msg == Win32.WM_COPYDATA)
            {
                // テキストデータを取得する
                Win32.COPYDATASTRUCT ds = new Win32.COPYDATASTRUCT();
                Type t = ds.GetType();
                // GetLParam marshals the structure that lParam points to into a managed
                // COPYDATASTRUCT. The new instance above serves only to supply its Type.
                ds = (Win32.COPYDATASTRUCT)m.GetLParam(t);

                // The received text lpData is shown as-is in an information box owned by
                // Program.ThisApplication, and the call blocks until the box is dismissed.
                MessageBoxEx.Show(Program.ThisApplication, ds.lpData,
                                  Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Every message except a refused WM_CLOSE reaches the base handler, so copy-data
            // messages still get default processing after the box closes.
            base.WndProc(ref m);
        }
    }
}
