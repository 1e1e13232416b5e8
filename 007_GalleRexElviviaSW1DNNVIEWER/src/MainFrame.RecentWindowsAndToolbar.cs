/*
 * Restores monitor windows from the recent-window menu and keeps the main frame's menus and
 * toolbars in step with its MDI children. A click on a recent entry loads that entry's XML file
 * and offers its single /recent/monitor node to a fixed list of accessors. The first accessor that
 * accepts the node rebuilds the window, which is then shown and recorded as recent; entries that
 * cannot be restored can be deleted once the user confirms. The logger unit captured before the
 * restore is written back to the application and the registry in a finally block, and
 * isRecentWindowLoading stays true until the restore ends. Other members disable command groups
 * while a child is minimized, lay out and look up the toolstrips, read the MDI z-order, launch an
 * external utility, rewrite a path string and copy folders recursively.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Xml;
using System.Management;
using System.Xml.Schema;
using Microsoft.Win32;
using Resources = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.FavoriteMenu;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame : BaseExtensions.BaseForm
    {
        /// <summary>
        /// Click handler for a recent-window entry, where e.Path is the recent XML file.
        /// isRecentWindowLoading is set for the whole restore, and each exit clears it again,
        /// either directly or through the finally block below.
        /// </summary>
        private void toolStripMenuItem_recentWindow_ClickFavoriteItem(Object sender, ClickFavoriteItemEventArgs e)
        {
            isRecentWindowLoading = true;

            // This return comes before the try/finally, so the loading flag has to be cleared here
            // by hand.
            if (!MainFrameController.CanShowMdiWindow(this))
            {
                isRecentWindowLoading = false;
                return;
            }

            // Accessors are tried in this order and only the first one whose IsMath accepts the
            // node restores the window, so moving an entry changes which accessor wins when more
            // than one could match. Each accessor is paired with the recent-window menu item it
            // belongs to, and DeleteRecentWindow later receives the whole pair.
            FavoriteAccesserToFolder[] accessors =
                new FavoriteAccesserToFolder[]
            {
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.CsvFavoriteAccessor(),toolStripMenuItem_recentHistoricalEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.CsvFavoriteAccessorVersFuture(),toolStripMenuItem_recentHistoricalEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.BinaryFavoriteAccessor(),toolStripMenuItem_recentHistoricalEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.BinaryFavoriteAccessorVersFuture(),toolStripMenuItem_recentHistoricalEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime.FavoriteAccessor(),toolStripMenuItem_recentRealtimeEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime.FavoriteAccessorVersFuture(),toolStripMenuItem_recentRealtimeEventWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.CsvFavoriteAccessor(),toolStripMenuItem_recentHistoricalTrendWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.BinaryFavoriteAccessor(),toolStripMenuItem_recentHistoricalTrendWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC.FavoriteAccessor(),toolStripMenuItem_recentRealtimeTrendWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime.FavoriteAccessor(),toolStripMenuItem_recentRealtimeTrendWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.TsvFavoriteAccessor(),toolStripMenuItem_recentHistoricalTrendWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.FavoriteAccessor(),toolStripMenuItem_recentRealtimeMonitorWindow),
                new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.TsvFavoriteAccessor(),toolStripMenuItem_recentHistoricalEventWindow)
            };

            /*測定対象ロガ―ユニットの復元*/
            LoggerUnitInfo temporary_previousUnit = Program.ThisApplication.previousUnit;

            // The outer try exists so that the finally block restores the previous unit on every
            // path, including the early returns inside.
            try
            {
                XmlDocument xmlDocument;
                XmlNodeList xmlNodeList;
                XmlNode xmlNode;
                AbsMonitorWindow mdiWindow;
                bool isTraceFileDisplay;
                try
                {
                    xmlDocument = new XmlDocument();
                    // A missing or malformed file makes Load throw, which lands in the general
                    // catch at the end and shows the parse-error message. The entry is not offered
                    // for deletion in that case.
                    xmlDocument.Load(e.Path);

                    // Exactly one monitor element is required. Zero or several ends the method
                    // with no message, although the finally block still runs.
                    xmlNodeList = xmlDocument.SelectNodes("/recent/monitor");
                    if (1 != xmlNodeList.Count)
                        return;

                    xmlNode = xmlNodeList.Item(0);

                    mdiWindow = null;

                    string showMessageText;
                    foreach (FavoriteAccesserToFolder item in accessors)
                    {
                        // Accessors that do not recognize this node are skipped.
                        if (item.Accessor.IsMath(xmlNode).Equals(false))
                            continue;
                        // Historical trend entries are checked against a running real-time monitor
                        // before anything is restored.
                        if ((item.Accessor is Trend.Historical.CsvFavoriteAccessor) ||
                            (item.Accessor is Trend.Historical.BinaryFavoriteAccessor) ||
                            (item.Accessor is Trend.Historical.TsvFavoriteAccessor))
                        {

                            // Only the node's first child is examined, and only when it is named
                            // "Trend". Any other layout skips the check and goes straight to
                            // restoring.
                            XmlNode trend = xmlNode.FirstChild;
                            if (trend != null)
                            {
                                if (trend.Name.Equals("Trend"))
                                {
                                    WindowSettingReader reader = new WindowSettingReader();
                                    List<LocationOfFile> files = new List<LocationOfFile>();
                                    // ReadLocation fills the list from the Trend node. If it adds
                                    // nothing, files[0] throws, and that exception reaches the
                                    // outer catch as a parse error.
                                    reader.ReadLocation(trend, files);

                                    // Restoring is refused only when all three conditions hold:
                                    // the first file is on a medium other than PC, it targets one
                                    // of the four listed CPU kinds, and the real-time monitor is
                                    // playing. A PC-stored file always passes.
                                    if ((files[0].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC) &&
                                        (files[0].SelectObject == Define.LOGGING_OBJECT.LCPU ||
                                            files[0].SelectObject == Define.LOGGING_OBJECT.QCPU ||
                                            files[0].SelectObject == Define.LOGGING_OBJECT.RCPU ||
                                            files[0].SelectObject == Define.LOGGING_OBJECT.FX5CPU) &&
                                        Program.ThisApplication.IsRealTimeMonitorPlaying())
                                    {

                                        showMessageText = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                                        MessageUtil.ShowInformationMessage(Program.ThisApplication, showMessageText);
                                        return;
                                    }
                                }
                            }

                        }
                        else if (item.Accessor is Trend.RealTimeMonitor.FavoriteAccessor)
                        {
                            // Counts the real-time monitor trend windows that are already open.
                            // Once the count reaches REALTIMEMONITOR_WIN_MAX, the request is
                            // refused before RecoverWindow can touch anything.
                            int rtm_count = 0;
                            foreach (Form childform in this.MdiChildren)
                            {
                                if (childform is Trend.RealTimeMonitor.RealTimeMonitorTrendWindow)
                                {
                                    rtm_count++;
                                }
                            }

                            if (rtm_count >= Define.REALTIMEMONITOR_WIN_MAX)
                            {
                                string text;
                                text = Resources.VIEWER_MSG_INVALID_RTM_MULTI_WINDOW_OPEN;
                                // 0256187: オンライン画面で最大数以上のリアモ画面を開こうとすると、 
                                // 作成済みの画面がクリアされる
                                // RecoverWindow()以前でチェックして、即 return するようにする。
                                MessageUtil.ShowInformationMessage(Program.ThisApplication, text);
                                return;
                            }
                        }

                        // Any exception raised while recovering or showing the window is treated
                        // as a broken entry: the parse-error message is shown and the user is
                        // offered deletion.
                        try
                        {
                            // The flag is reset on each attempt so that a failed version check
                            // below always leads to the deletion offer.
                            isTraceFileDisplay = false;
                            // When this check fails for the node, the window stays null and
                            // control falls into the else branch below. That shows the deletion
                            // offer, because isTraceFileDisplay is still false.
                            if (!item.Accessor.CheckDotNetFrameworkVersion4(xmlNode))
                            {
                                GalleRex.Elvivia.SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
                                mdiWindow = null;
                            }
                            else
                            {
                                // RecoverWindow builds the window from the node. Through
                                // isTraceFileDisplay it reports a flag that, when true and no
                                // window is returned, suppresses the deletion offer.
                                mdiWindow = item.Accessor.RecoverWindow(this, xmlNode, out isTraceFileDisplay);
                                // bAccessRestricFlg is consumed once here. If it is set, the
                                // deletion offer is suppressed for this restore and the flag is
                                // cleared, so it affects only one restore.
                                if (bAccessRestricFlg)
                                {
                                    isTraceFileDisplay = true;
                                    bAccessRestricFlg = false;
                                }
                            }

                            if (mdiWindow != null)
                            {
                                // Show can hand back null. In that case the existing message
                                // covers the error, and the entry is not added to the recent
                                // folders.
                                mdiWindow = AbsMonitorWindow.Show(mdiWindow, this);

                                if (mdiWindow == null)
                                {
                                    return;			// 20100705 再度開くことはできない。(この時点で、エラーメッセージを表示しているため)
                                }

                                // 最新ウィンドウに加える
                                LocationOfFile[] locations = item.Accessor.GetLocation(xmlNode);
                                // Only a window that was actually shown gets its file locations
                                // recorded as recent folders.
                                this.mainframeController.AddRecentFolder(locations);
                            }
                            else
                            {
                                // When no window came back, the user is asked whether to delete
                                // the recent entry, unless the recover step flagged a trace-file
                                // display.
                                if (!isTraceFileDisplay)
                                {
                                    DeleteRecentWindow(item, e.Path);
                                }
                                isRecentWindowLoading = false;
                                return;			// 復元不可能
                            }
                            // A successful restore stops the loop, so at most one accessor ever
                            // restores a window.
                            break;		// 取得完了：foreach
                        }
                        catch (Exception)
                        {
                            GalleRex.Elvivia.SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(this,
                                Resources.VIEWER_RECENT_WINDOW_PARSE_ERROR);
                            DeleteRecentWindow(item, e.Path);
                            return;
                        }
                    }
                    // mdiWindow can only be null here when no accessor matched the node. Every
                    // matching attempt either breaks with a window or returns.
                    if (mdiWindow == null)
                    {
                        GalleRex.Elvivia.SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(this,
                            Resources.VIEWER_RECENT_WINDOW_OPEN_ERROR);
                    }
                }
                catch (OutOfMemoryException)
                {
                    // Running out of memory while loading or building the window gets its own
                    // message instead of the parse error.
                    string showNotEmpryMemoryMessage = Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(Program.ThisApplication,
                        showNotEmpryMemoryMessage);
                }
                catch (Exception)
                {
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(this,
                        Resources.VIEWER_RECENT_WINDOW_PARSE_ERROR);
                }
            }
            finally
            {
                // The unit captured before the restore is written back to the application, the
                // registry and the common connect data, whatever the restore may have changed. If
                // no unit was captured, the registry entry is deleted and the in-memory value
                // cleared.
                if (temporary_previousUnit != null)
                {
                    Program.ThisApplication.PreviousUnit = temporary_previousUnit;
                    ConnectDataUtil.SetRegPreviousUnit(temporary_previousUnit);
                    RegistryAccessor.SetConnectCommonDataPreviousUnit(temporary_previousUnit.ConnectCommonData);			// 20120513 ConnectCommonDataが上書きされていたのを修正
                }
                else
                {
                    RegistryAccessor.DeletePreviousUnit();
                    Program.ThisApplication.PreviousUnit = null;
                }
                isRecentWindowLoading = false;				// 終了
            }
        }

        /// <summary>
        /// 削除コマンドが選択された場合に実行するメソッド。
        /// </summary>
        /// <param name="accesserToFolder"></param>
        /// <param name="path"></param>
        private void DeleteRecentWindow(FavoriteAccesserToFolder accesserToFolder, string path)
        {
            // Without an accessor pair there is nothing to delete.
            if (accesserToFolder == null)
                return;

            // No (Button2) is the default button, so pressing Enter keeps the entry. Only an
            // explicit Yes continues.
            DialogResult result = MessageBoxEx.Show(this,
                Resources.VIEWER_MSG_DELETE_RECENT_WINDOW,
                Define.VIEWER_TITLE,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2
                );

            if (DialogResult.Yes != result)
                return;

            FolderSortManager manager = new FolderSortManager(accesserToFolder.Path, accesserToFolder.Extension);
            try
            {
                // Failures while deleting the file are swallowed. FolderSortManager.ReMove is
                // called with the same path whether or not the delete succeeded.
                File.Delete(path);
            }
            catch
            {
            }
            FolderSortManager.ReMove(path);
        }

        /// <summary>
        /// Refreshes the real-time monitor recent item each time the recent-windows menu opens.
        /// This happens only when IsExistsECBSCurrentVersion reports false. Its state depends on
        /// how many recent files with RECENT_EXTENSION are in that item's root folder.
        /// </summary>
        private void toolStripMenuItem_recentWindows_DropDownOpening(object sender, EventArgs e)
        {
            //
            // リアルタイムモニタの最新ファイルを抽出。1 件のみコマンド表示。
            //
            if (RegistryAccessor.IsExistsECBSCurrentVersion() == false)
            {
                // ECOperatingが未挿入
                FolderSortManager folderSortManager =
                    new FolderSortManager(toolStripMenuItem_recentRealtimeMonitorWindow.RootFolder, Define.RECENT_EXTENSION);
                // With no recent file the item is disabled and its tooltip cleared. With two or
                // more files, nothing in this method changes the item.
                if (folderSortManager.Folders.Length == 0)
                {
                    // 最新 0 件
                    toolStripMenuItem_recentRealtimeMonitorWindow.Enabled = false;
                    toolStripMenuItem_recentRealtimeMonitorWindow.ToolTipText = string.Empty;					// 63682
                }
                else if (folderSortManager.Folders.Length == 1)
                {
                    // 最新 1 件のみ。
                    toolStripMenuItem_recentRealtimeMonitorWindow.Enabled = true;
                    // With exactly one file, the item is enabled and renamed to that file's name
                    // without its extension.
                    FolderSortInfo folder = folderSortManager.Folders.GetValue(0) as FolderSortInfo;
                    toolStripMenuItem_recentRealtimeMonitorWindow.Name = folder.FileNameWithoutExt;		// 50634
                    XmlDocument doc = new XmlDocument();
                    // A missing or malformed recent file leaves the tooltip as it was.
                    try
                    {
                        doc.Load(folder.PathName);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // The tooltip is replaced only when the file has exactly one monitor node and
                    // the real-time monitor accessor accepts it. Otherwise the old tooltip stays.
                    XmlNodeList nodeList = doc.SelectNodes("/recent/monitor");
                    if (nodeList.Count == 1)
                    {
                        XmlNode node = nodeList[0];
                        Common.AbsFavoriteAccessor accessor = new Trend.RealTimeMonitor.FavoriteAccessor();
                        if (accessor.IsMath(node))
                        {
                            toolStripMenuItem_recentRealtimeMonitorWindow.ToolTipText = accessor.GetToolTipText(node);
                        }
                    }
                }
            }
            // ECOperatingが挿入されている場合は上記は更新しない。
        }

        /// <summary>
        /// 背景色が変更された場合に呼び出されます。
        /// 背景色変更イベントを受けて、子ウィンドウを上書きします。
        /// </summary>
        public void mdiWindow_OnChangeGraphAreaColors(object sender, EventArgs e)
        {
            // Every child that is an AbsMonitorWindow re-applies its graph area colors. Other
            // kinds of child form are skipped.
            AbsMonitorWindow childForm = null;

            foreach (Form mdiWindow in this.MdiChildren)
            {
                childForm = mdiWindow as AbsMonitorWindow;
                if (childForm != null)
                {
                    childForm.ReflectGraphAreaColors();
                }
            }
        }

        /// <summary>
        /// 最大化/最小化/通常サイズの状態変更時に呼び出されるイベント
        /// </summary>
        public void mdiWindow_OnChangeFormWindowState(object sender, EventArgs e)
        {
            // Any Form sender triggers a full menu status refresh, called with null arguments. A
            // sender that is not a Form is ignored.
            Form mdiWindow = sender as Form;
            if (mdiWindow != null)
            {
                mdiWindow_OnChangeMenuItemStatus(null, null);
            }
        }

        //最小化されているウィンドウに対して、メニュー項目のステータスを変更します。
        //複数のコマンドが同時に構成を持つメニューの最小化検知&ステータス変更を行います。
        private void changeMenuItemStatus_MdiWindowMinimumed(Form mdiWindow)
        {
            // Acts only on a minimized child. Each of the four helpers repeats the same check, so
            // each one can also be called on its own.
            if (mdiWindow == null || mdiWindow.WindowState != FormWindowState.Minimized)
                return;

            // Each group helper only sets Enabled to false; nothing in these helpers enables a
            // command again.
            changeMenuItemStatusGraphOperation_MdiWindowMinimumed(mdiWindow);
            changeMenuItemStatusGraphView_MdiWindowMinimumed(mdiWindow);
            changeMenuItemStatusEvent_MdiWindowMinimumed(mdiWindow);
            changeMenuItemStatusOnline_MdiWindowMinimumed(mdiWindow);
        }

        // #GraphOperation コマンドが最小化されている場合、使用不可にする。
        private void changeMenuItemStatusGraphOperation_MdiWindowMinimumed(Form mdiWindow)
        {
            // Graph operation commands are disabled as toolbar button and menu item together, so
            // both entry points stay consistent.
            if (mdiWindow == null || mdiWindow.WindowState != FormWindowState.Minimized)
                return;

            this.toolStripButton_alignment.Enabled = false;
            this.toolStripMenuItem_graphAlignment.Enabled = false;

            this.toolStripButton_superimpose.Enabled = false;
            this.toolStripMenuItem_graphSuperimpose.Enabled = false;

            this.toolStripButton_jumpCursor.Enabled = false;
            this.toolStripMenuItem_jumpCursor.Enabled = false;

            this.toolStripMenuItem_autoUpperLowerBound.Enabled = false;
            this.toolStripButton_autoAdjustUpperLowerByDisplayTerm.Enabled = false;
            this.toolStripMenuItem_byDisplayTerm.Enabled = false;
            this.toolStripButton_autoAdjustUpperLowerByAllTerm.Enabled = false;
            this.toolStripMenuItem_byAllTerm.Enabled = false;
            this.toolStripMenuItem_editUpperLowerBound.Enabled = false;
            this.toolStripMenuItem_bulkEditUpperLowerBound.Enabled = false;

            this.toolStripMenuItem_adjustScale.Enabled = false;
            this.toolStripButton_widen.Enabled = false;
            this.toolStripMenuItem_widenGraph.Enabled = false;
            this.toolStripButton_narrow.Enabled = false;
            this.toolStripMenuItem_narrowGraph.Enabled = false;
            this.toolStripMenuItem_adjustFontSize.Enabled = false;
            this.toolStripMenuItem_ExpansionFontSize.Enabled = false;
            this.toolStripMenuItem_reduction.Enabled = false;

            this.toolStripMenuItem_adjustTimeScale.Enabled = false;
            this.toolStripButton_timeExpansion.Enabled = false;
            this.toolStripMenuItem_expansion.Enabled = false;
            this.toolStripButton_timeReduction.Enabled = false;
            this.toolStripMenuItem_reduction.Enabled = false;

            this.toolStripMenuItem_showPreviousGraph.Enabled = false;
            this.toolStripMenuItem_showNextGraph.Enabled = false;
            this.toolStripButton_showPreviousGraph.Enabled = false;
            this.toolStripButton_showNextGraph.Enabled = false;

            this.toolStripMenuItem_adjustGraphPosition.Enabled = false;
            this.toolStripButton_moveUp.Enabled = false;
            this.toolStripMenuItem_moveUpGraph.Enabled = false;
            this.toolStripButton_moveDown.Enabled = false;
            this.toolStripMenuItem_moveDownGraph.Enabled = false;
            this.toolStripButton_moveLeft.Enabled = false;
            this.toolStripMenuItem_moveLeftGraph.Enabled = false;
            this.toolStripButton_moveRight.Enabled = false;
            this.toolStripMenuItem_moveRightGraph.Enabled = false;
            this.toolStripComboBox_moveQuantity.Enabled = false;
            this.toolStripMenuItem_moveQuantity.Enabled = false;
        }

        //#GrahView コマンドが最小化されている場合、使用不可にする。
        private void changeMenuItemStatusGraphView_MdiWindowMinimumed(Form mdiWindow)
        {
            // Graph view commands, including language, plot format and grid items, are disabled
            // while the child is minimized.
            if (mdiWindow == null || mdiWindow.WindowState != FormWindowState.Minimized)
                return;

            this.toolStripButton_multipleCursor.Enabled = false;
            this.toolStripMenuItem_multipleCursor.Enabled = false;

            this.toolStripButton_graphLegends.Enabled = false;
            this.toolStripMenuItem_graphLegends.Enabled = false;

            this.toolStripButton_allCheck.Enabled = false;
            this.toolStripMenuItem_allChecked.Enabled = false;
            this.toolStripButton_allUncheck.Enabled = false;
            this.toolStripMenuItem_allUnchecked.Enabled = false;

            this.toolStripButton_cursorLabel.Enabled = false;
            this.toolStripMenuItem_cursorLabel.Enabled = false;

            this.toolStripMenuItem_graphHighlight.Enabled = false;
            this.toolStripMenuItem_boldLine.Enabled = false;

            this.toolStripMenuItem_timeLabel.Enabled = false;
            this.toolStripMenuItem_time.Enabled = false;
            this.toolStripMenuItem_date.Enabled = false;
            this.toolStripMenuItem_datetime.Enabled = false;
            this.toolStripMenuItem_index.Enabled = false;

            this.toolStripMenuItem_graphSetLanguage.Enabled = false;
            this.toolStripMenuItem_graphJapanse.Enabled = false;
            this.toolStripMenuItem_graphSimplifiedChinese.Enabled = false;
            this.toolStripMenuItem_graphEnglish.Enabled = false;
            this.toolStripMenuItem_graphKorean.Enabled = false;
            this.toolStripMenuItem_graphTraditionalChinese.Enabled = false;
            this.toolStripMenuItem_graphUnicode8.Enabled = false;
            this.toolStripMenuItem_loggingDataName.Enabled = false;

            this.toolStripMenuItem_selectLoggingData.Enabled = false;

            this.toolStripMenuItem_saveGraphSetting.Enabled = false;
            this.toolStripMenuItem_graphSettingList.Enabled = false;
            this.toolStripMenuItem_graphProperty.Enabled = false;

            this.toolStripMenuItem_recentGraphViewSetting.Enabled = false;
            this.toolStripMenuItem_initializeGraphSetting.Enabled = false;
            this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection.Enabled = false;

            this.toolStripComboBox_changePlotFormat.Enabled = false;
            this.toolStripMenuItem_changePlotFomat.Enabled = false;
            this.toolStripMenuItem_equalIntervalPlot.Enabled = false;
            this.toolStripMenuItem_timeIntervalPlot.Enabled = false;
            this.toolStripMenuItem_grid.Enabled = false;
            this.toolStripMenuItem_verticalGrid.Enabled = false;
            this.toolStripMenuItem_horizontalGrid.Enabled = false;
        }

        //#Event コマンドが最小化されている場合、使用不可にする。
        private void changeMenuItemStatusEvent_MdiWindowMinimumed(Form mdiWindow)
        {
            // Event list commands such as filter, column sort and language are disabled while the
            // child is minimized.
            if (mdiWindow == null || mdiWindow.WindowState != FormWindowState.Minimized)
                return;

            this.toolStripButton_filter.Enabled = false;
            this.toolStripMenuItem_filter.Enabled = false;

            this.toolStripMenuItem_columnSort.Enabled = false;
            this.toolStripMenuItem_dateTimeSort.Enabled = false;
            this.toolStripMenuItem_eventNoSort.Enabled = false;
            this.toolStripMenuItem_eventNameSort.Enabled = false;
            this.toolStripMenuItem_statusSort.Enabled = false;
            this.toolStripMenuItem_commentSort.Enabled = false;
            this.toolStripMenuItem_dataSort.Enabled = false;

            this.toolStripMenuItem_eventSetLanguage.Enabled = false;
            this.toolStripMenuItem_eventJapanse.Enabled = false;
            this.toolStripMenuItem_eventSimplifiedChinese.Enabled = false;
            this.toolStripMenuItem_eventEnglish.Enabled = false;
            this.toolStripMenuItem_graphKorean.Enabled = false;
            this.toolStripMenuItem_graphTraditionalChinese.Enabled = false;
            this.toolStripMenuItem_graphUnicode8.Enabled = false;

            this.toolStripMenuItem_showPreviousEvent.Enabled = false;
            this.toolStripMenuItem_showNextEvent.Enabled = false;

            this.toolStripMenuItem_eventProperty.Enabled = false;
        }

        //#Online コマンドが最小化されている場合、使用不可にする。
        private void changeMenuItemStatusOnline_MdiWindowMinimumed(Form mdiWindow)
        {
            // Online monitoring commands and graph clearing are disabled while the child is
            // minimized.
            if (mdiWindow == null || mdiWindow.WindowState != FormWindowState.Minimized)
                return;

            this.toolStripButton_beginMonitor.Enabled = false;
            this.toolStripMenuItem_beginMonitor.Enabled = false;
            this.toolStripButton_pauseMonitor.Enabled = false;
            this.toolStripMenuItem_pauseMonitor.Enabled = false;
            this.toolStripButton_restartMonitor.Enabled = false;
            this.toolStripMenuItem_restartMonitor.Enabled = false;
            this.toolStripButton_endMonitor.Enabled = false;
            this.toolStripMenuItem_endMonitor.Enabled = false;

            this.toolStripButton_clearGraph.Enabled = false;
            this.toolStripMenuItem_clearGraph.Enabled = false;
        }

        #region ツールバー制御
        //ツールバーの配置(標準モード用を初期化)
        private void DefaultToolbarLocation()
        {
            // Clears the top panel and rebuilds a fixed two-row layout. Row one at y=0 holds
            // standard, graphOperation and event; row two holds online, graphView and window. Each
            // strip's x is the row margin plus the widths of the strips before it. For example,
            // with a margin of 3 and widths 200 and 150, row one's x values are 3, 203 and 353.
            this.toolStripPanel_top.Dock = DockStyle.Top;
            this.toolStripPanel_top.Controls.Clear();
            int left = this.toolStripPanel_top.RowMargin.Left;
            // The second row's y is taken from the standard strip's height alone, whichever strips
            // are on the first row.
            int height = this.toolStrip_standard.Height;
            int rowsWidth = left;
            {
                //1行目
                this.toolStrip_standard.Location = new Point(rowsWidth, 0);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_standard);
                rowsWidth += this.toolStrip_standard.Width;
                this.toolStrip_graphOperation.Location = new Point(rowsWidth, 0);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_graphOperation);
                rowsWidth += this.toolStrip_graphOperation.Width;
                this.toolStrip_event.Location = new Point(rowsWidth, 0);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_event);
            }
            {
                //2行目
                rowsWidth = left;
                // Row two starts again at the left margin.
                this.toolStrip_online.Location = new Point(rowsWidth, height);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_online);
                rowsWidth += this.toolStrip_online.Width;
                this.toolStrip_graphView.Location = new Point(rowsWidth, height);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_graphView);
                rowsWidth += this.toolStrip_graphView.Width;
                this.toolStrip_window.Location = new Point(rowsWidth, height);
                this.toolStripPanel_top.Controls.Add(this.toolStrip_window);
            }
        }

        //指定されたツールバーを取得する
        public ToolStrip GetToolStripByName(string toolstripName)
        {
            ToolStrip toolstrip = null;

            // Matching is exact and case-sensitive. Any other name, toolStrip_window-like typos
            // included, returns null.
            switch (toolstripName)
            {
                case "toolStrip_standard":
                    toolstrip = this.toolStrip_standard;
                    break;
                case "toolStrip_online":
                    toolstrip = this.toolStrip_online;
                    break;
                case "toolStrip_graphView":
                    toolstrip = this.toolStrip_graphView;
                    break;
                case "toolStrip_graphOperation":
                    toolstrip = this.toolStrip_graphOperation;
                    break;
                case "toolStrip_event":
                    toolstrip = this.toolStrip_event;
                    break;
                case "toolStrip_window":
                    toolstrip = this.toolStrip_window;
                    break;
            }

            return toolstrip;
        }

        //指定された配置のツールバーパネルを取得します
        public ToolStripPanel GetToolStripPanelByDock(DockStyle dockstyle)
        {
            ToolStripPanel toolstripPanel = null;

            // Only the four edge docks have panels. Fill and None return null.
            switch (dockstyle)
            {
                case DockStyle.Top:
                    toolstripPanel = this.toolStripPanel_top;
                    break;
                case DockStyle.Bottom:
                    toolstripPanel = this.toolStripPanel_bottom;
                    break;
                case DockStyle.Left:
                    toolstripPanel = this.toolStripPanel_left;
                    break;
                case DockStyle.Right:
                    toolstripPanel = this.toolStripPanel_right;
                    break;
            }
            return toolstripPanel;
        }

        // 指定されたツールバーが MLViewer 標準のツールバーかを判断する
        public bool IsTraditionalToolStrip(ToolStrip toolstrip)
        {
            bool isTraditional = false;

            // toolStrip_window is not in this set, so it counts as non-traditional. A null
            // argument throws when Name is read.
            switch (toolstrip.Name)
            {
                case "toolStrip_standard":
                case "toolStrip_online":
                case "toolStrip_graphView":
                case "toolStrip_graphOperation":
                case "toolStrip_event":
                    isTraditional = true;
                    break;
                default:
                    isTraditional = false;
                    break;
            }

            return isTraditional;
        }
        #endregion

        /// <summary>
        /// 親ウィンドウ(MDIウィンドウ)が持つ子ウィンドウのZ軸順序コレクションを参照する
        /// </summary>
        private Control.ControlCollection MdiZOrderChildren
        {
            get
            {
                // The MdiClient's own Controls collection holds the child windows, and its index
                // order reflects their z-order. The property returns null when the form has no
                // MdiClient.
                foreach (Control c in this.Controls)
                {
                    if (c is MdiClient)
                    {
                        return c.Controls;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Z-Order順に下の方から順に格納します。
        /// </summary>
        /// <param name="mdiChildren"></param>
        /// <returns></returns>
        private int[] GetZOrder(Form[] mdiChildren)
        {
            // For each child, the result holds its index in the MdiClient collection, or -1 if it
            // is not found or there is no MdiClient. For example, children [A, B] with the
            // collection [B, A] give [1, 0].
            Control.ControlCollection Zorder = MdiZOrderChildren;

            int[] order = new int[mdiChildren.Length];
            for (int i = 0; i < mdiChildren.Length; i++)
            {
                order[i] = -1;
                if (Zorder != null)
                {
                    for (int k = 0; k < Zorder.Count; k++)
                    {
                        if (Zorder[k].Equals(mdiChildren[i]))
                        {
                            order[i] = k;
                            break;
                        }
                    }
                }
            }

            return order;
        }


        /// <summary>
        /// 「メモリ使用量管理ソフト」起動ボタン押下時の処理
        /// </summary>
        private void toolStripMenuItem_runLCPUUtil_Click(object sender, EventArgs e)
        {
            // An empty path or a file that does not exist shows a not-installed message. Otherwise
            // the program at that path is started and not waited on.
            string lcpuUtilPath = RegistryAccessor.GetLCPULUtilPath();

            // 指定ファイルが存在するかチェック
            if (0 == lcpuUtilPath.Length || !File.Exists(lcpuUtilPath))
            {
                MessageBoxEx.Show(this,
                    Resources.VIEWER_LCPUUTIL_NOT_INSTALLED,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                // 指定ファイルが見つかった場合
                Process.Start(lcpuUtilPath); // アプリケーションの起動
            }
        }

        /// <summary>
        /// 文字列内のパターンをチェックして変更します
        /// </summary>
        /// <param name="InnerText">変換したい文字列</param>
        /// <returns>変換した文字列</returns>
        private string ContainsInnerText(string InnerText)
        {
            // Replace rewrites every occurrence, not only the first. For example,
            // "x/MLViewer.Common/MLViewer.y" becomes
            // "x/GalleRex.Elvivia.SW1DNN_VIEWER.Common/GLViewer.y". Strings without the pattern
            // come back unchanged.
            if (InnerText.Contains("MLViewer.Common/MLViewer"))
            {
                InnerText = InnerText.Replace("MLViewer.Common/MLViewer", "GalleRex.Elvivia.SW1DNN_VIEWER.Common/GLViewer");
            }
            return InnerText;
        }

        /// <summary>
        /// 指定した説明に従い、ソースフォルダの内容を再帰的にコピーします。
        /// </summary>
        /// <param name="source">ファイル・ディレクトリのコピー元</param>
        /// <param name="destination">ファイル・ディレクトリのコピー先</param>
        private void XCopy(string source, string destination)
        {
            // The destination is created if it is missing. Subdirectories recurse into a folder of
            // the same name, and files are copied with overwrite enabled, so source\a\b.txt ends
            // up as destination\a\b.txt and replaces any existing copy.
            List<string> entries = new List<string>();
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }

            entries.AddRange(Directory.GetFileSystemEntries(source));

            foreach (string e in entries)
            {
                if (Directory.Exists(e))
                {
                    XCopy(e, Path.Combine(destination, Path.GetFileName(e)));
                    continue;
                }
                File.Copy(e, Path.Combine(destination, Path.GetFileName(e)), true);
            }
        }
    }

}
