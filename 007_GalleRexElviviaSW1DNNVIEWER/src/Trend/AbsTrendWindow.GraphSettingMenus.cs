/*
 * Handles the trend window's menu, mouse and dialog actions for graph display settings. These
 * cover switching to the time-interval graph, choosing the signals to show, resetting settings or
 * registering them as the base setting, bulk-editing upper and lower limits, printing, font size
 * and vertical grid lines. Most actions edit the shared groupSetting (its UserSetting and its
 * signal settings) and then push it back into the view through ReflectGroupUserSetting and
 * ChangeGroupShowSignals, setting isNeedAlignGraph just before the latter. Real-time windows stop
 * monitoring or clear the graph before the signal set changes, and a RealTimeTrendWindow refuses a
 * reset unless monitoring is stopped. The time-interval switch keeps its settings only in
 * graphInfoMap and sets groupSetting and graphPlotInfoManager to null, so code that runs
 * afterwards in that mode must read graphInfoMap.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using SW1 = GalleRex.Elvivia.SW1DNN_VIEWER;
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using C1.Win.C1FlexGrid;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>トレンドの基底ウィンドウクラス</summary>
    public partial class AbsTrendWindow : GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow
    {
        #region トレンド：時間軸グラフ画面に関するPrivateメソッドの実装

        /// <summary>
        /// 時間軸グラフ描画系の更新を実施します。
        /// </summary>
        protected virtual void UpdatePatternC()
        {
            // The plot format and the time-interval event handlers are set first, so every update
            // call below runs in time-interval mode.
            this.graphPlotFormat = GraphPlotFormat.TimeInterval;
            this.SetEventHandlerForTimeInterval();

            // The default file's entry in graphInfoMap supplies the label kind, the plot frame and
            // the focused signal for the whole switch, so that key must already be in the map.
            string keyFileName = this.GetDefaultFileName();
            TIME_LABEL_KIND timeLabelKind = this.graphInfoMap[keyFileName].Setting.UserSetting.TimeLabelKind;
            // The index label kind is not kept in this mode. It is replaced by the time label
            // kind, and the two menu checks are flipped so the menu matches the stored setting.
            if (timeLabelKind == TIME_LABEL_KIND.INDEX)
            {
                //判定No:3-46
                timeLabelKind = TIME_LABEL_KIND.TIME;
                this.ViewTimeLabelIndexMenuItemStatus.Checked = false;
                this.ViewTimeLabelTimeMenuItemStatus.Checked = true;
            }
            // Every file in graphInfoMap gets the same label kind. For example, if the default
            // file held INDEX, then all files end up with TIME.
            foreach (GraphInfo values in this.graphInfoMap.Values)
            {
                values.Setting.UserSetting.TimeLabelKind = timeLabelKind;
            }
            //スケーリング情報を反映する
            this.ReflectScalingInfoToGraphForTI();
            // Scaling is reflected before the view-rate list is built and before the plot frame is
            // read below.
            this.SetDefaultViewRateListForTimeInterval();
            //グラフ枠情報を反映する
            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.graphInfoMap[keyFileName].PlotInfoForTI;
            // カーソル情報 は Viewは使用しない。
            this.SetCursorPositionToGraphPlotInfoManagerForTI(this.graphPlotInfoManager, graphPlotInfoManagerForTimeInterval, false);
            // The cursor positions are copied from the current plot manager into the time-interval
            // manager twice, first with false and then with true, so both calls must run while
            // graphPlotInfoManager is still set (it becomes null further down).
            this.SetCursorPositionToGraphPlotInfoManagerForTI(this.graphPlotInfoManager, graphPlotInfoManagerForTimeInterval, true);

            //ロギングリスト更新
            this.UpdateLoggingListForTimeInterval(true);

            GroupSetting groupSetting = this.graphInfoMap[keyFileName].Setting;
            // FocusSignalNo is 1-based. A value of 3 reads AllSignals[2]; -1 means none is focused.
            SignalSetting signalSetting = groupSetting.UserSetting.FocusSignalNo < 1 ? null : groupSetting.AllSignals[(int)groupSetting.UserSetting.FocusSignalNo - 1] as SignalSetting;
            // The focused signal is turned into a grid row. No focus (null) gives -1, and so does
            // a signal that GetGridDataRowIndex does not find.
            int rowIndex = signalSetting == null ? -1 : this.GetGridDataRowIndex(keyFileName, signalSetting);
            if (rowIndex <= -1)
            {
                // When no row is found, the selection falls back to row 1. For example,
                // FocusSignalNo -1 gives a null signal, then rowIndex -1, and row 1 is selected.
                rowIndex = 1;
            }
            // The row is selected without raising the selection-change event, so the scroll bar,
            // graph alignment, drawing, status bar and multi-cursor updates that follow run once,
            // in this order.
            this.SetSelectedRowWithOutSelChangeEvent(rowIndex);
            this.SetScrollBarInfo();
            this.AlignGraphForTimeInterval();
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateStatusBarForTimeInterval();
            this.UpdateMultiCursorInfoForTimeInterval();

            // The page buttons of the horizontal scroll bar are hidden in time-interval mode.
            // SetPageButtonVisible lets other code turn them back on.
            this.hScrollBar_graph.SetPageButtonVisible(false);

            // The time-interval grid and graph are shown and the normal ones are hidden. Both
            // pairs stay in the form, and only visibility changes.
            this.c1FlexGrid_loggingListForTimeInterval.Visible = true;
            this.graphAreaForTimeInterval.Visible = true;

            this.c1FlexGrid_loggingList.Visible = false;
            this.graphArea.Visible = false;
            // The normal plot info is disposed before its field is set to null. From here on
            // groupSetting and graphPlotInfoManager are null, so handlers that read them directly
            // need graphInfoMap in this mode.
            this.DisposePlotInfo();
            this.graphPlotInfoManager = null;
            this.groupSetting = null;

            //メニューアイテムの表示制御
            this.UpdateMenuItems();
        }
        #endregion

        #region 振り分けファイル選択の完了イベント処理
        /// <summary>振り分けファイル選択の完了イベントを処理します。</summary>
        /// <param name="sender">イベントを発生させた <see cref="LoggingDataSelectControl"/> オブジェクト。</param>
        /// <param name="e">
        /// <see cref="LoggingDataSelectControl.LoggingDataSelectedEventArgs"/> オブジェクトで、
        /// データの振り分けが行われた結果と選択された信号が格納さています。
        /// </param>
        private void LoggingDataSelected(object sender, LoggingDataSelectControl.LoggingDataSelectedEventArgs e)
        {
            // The selection control is detached and hidden, and the selecting flag is cleared,
            // whatever the result. This way a cancelled selection also restores the panels and
            // menus saved by ShowLoggingDataSelectControl.
            this.loggingDataSelectControl_select.Detach();
            this.HideLoggingDataSelectControl();
            this.isLoggingDataSelecting = false;
            if (e.Result == true)
            {
                // The shown signals change only when the selection succeeded. Either way,
                // UpdateDisplay redraws afterwards.
                this.UpdateShowSignals(e.SignalSettings);
            }
            this.UpdateDisplay();
        }

        /// <summary>表示対象の信号の更新を行います。</summary>
        /// <param name="signalSettings">新たに選択された信号。</param>
        private void UpdateShowSignals(SignalSetting[] signalSettings)
        {
            // Every signal's IsShow is cleared first, and then only the newly selected signals are
            // set. A signal left out of signalSettings ends up hidden.
            foreach (SignalSetting ss in this.groupSetting.AllSignals)
            {
                ss.IsShow = false;
            }
            foreach (SignalSetting ss in signalSettings)
            {
                ss.IsShow = true;
            }
            // Real-time monitoring is stopped before the shown set is rebuilt. The list below
            // still reads the positions as they were before ChangeGroupShowSignals.
            this.EndMonitorBeforeShowSignalsChange();
            ArrayList invisibleSignals = new ArrayList();
            // The first ShowSignalCount entries of the group's indexer are gathered as they stand
            // before the change, so the loop below can tell which selected signals were already in
            // them.
            for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
            {
                invisibleSignals.Add(this.groupSetting[i]);
            }
            for (int i = 0; i < signalSettings.Length; i++)
            {
                // A selected signal that was not among those entries is forced visible. A signal
                // that was already there keeps its own IsVisible value.
                if (signalSettings[i].IsShow && !invisibleSignals.Contains(signalSettings[i]))
                {
                    signalSettings[i].IsVisible = true;
                }
                if (signalSettings[i].IsShow && signalSettings[i].IsVisible)
                {
                    // Each selected signal that is visible gets a RatioOfDrawY of zero, which
                    // resets its vertical draw ratio before the group is realigned.
                    signalSettings[i].RatioOfDrawY = 0f;
                }
            }
            // isNeedAlignGraph is set to true before ChangeGroupShowSignals here. The settings
            // reset and the bulk view-setting paths set it to false instead.
            this.isNeedAlignGraph = true;
            this.ChangeGroupShowSignals(this.groupSetting);
        }

        /// <summary>
        /// A real-time window (the logger unit's or the CPU monitor's) stops monitoring before the
        /// signal set changes, as its records are kept by shown position. The graph is cleared only
        /// when plot info exists.
        /// </summary>
        private void EndMonitorBeforeShowSignalsChange()
        {
            if (this is RealTimeTrendWindow || this is RealTimeMonitor.RealTimeMonitorTrendWindow)
            {
                this.EndMonitor();
                // ClearGraph runs only when plot info exists. EndMonitor runs for both real-time
                // window types regardless.
                if (this.graphPlotInfoManager != null)
                {
                    this.ClearGraph();
                }
            }
        }

        /// <summary>
        /// 振り分けファイル選択コントロールを生成します。
        /// </summary>
        private void CreateLoggingDataSelectControl()
        {
            // The control is created and its LoggingDataSelected handler is attached here, once.
            // Show and Hide only add it to and remove it from Controls, so they must not create it
            // again.
            this.loggingDataSelectControl_select = new LoggingDataSelectControl();
            this.loggingDataSelectControl_select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // Dock Fill makes the control cover the form's whole client area while it is added.
            // The left panel, splitter and right panel are also hidden in
            // ShowLoggingDataSelectControl.
            this.loggingDataSelectControl_select.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggingDataSelectControl_select.Location = new System.Drawing.Point(0, 0);
            this.loggingDataSelectControl_select.Visible = true;
            this.loggingDataSelectControl_select.LoggingDataSelected += new LoggingDataSelectControl.LoggingDataSelectedEventHandler(this.LoggingDataSelected);
        }

        /// <summary>振り分けファイル選択コントロールを表示します。</summary>
        private void ShowLoggingDataSelectControl()
        {
            // The menu state is saved before it is disabled, so HideLoggingDataSelectControl can
            // restore exactly what was enabled before. Save and Restore must stay paired.
            this.loggingDataSelectMenuItemStatus.Save(this);
            this.loggingDataSelectMenuItemStatus.SetEnable(this, false);
            this.ChangeMenuItemStatus();

            // The visibility of the two panels and the splitter is saved before they are hidden,
            // and HideLoggingDataSelectControl restores those saved values rather than forcing
            // them visible.
            this.controlVisibleStatus.Save(this.panel_left, this.splitter, this.panel_right);
            this.controlVisibleStatus.SetVisible(this.panel_left, this.splitter, this.panel_right, false);

            // The control is added to the form's Controls, brought in front of the other controls
            // and given focus.
            this.Controls.Add(this.loggingDataSelectControl_select);
            this.loggingDataSelectControl_select.BringToFront();
            this.loggingDataSelectControl_select.Focus();
        }

        /// <summary>振り分けファイル選択コントロールを隠します。</summary>
        private void HideLoggingDataSelectControl()
        {
            // This undoes ShowLoggingDataSelectControl in reverse order: it removes the control,
            // restores the panel visibility, then restores the menu state and refreshes it.
            this.Controls.Remove(this.loggingDataSelectControl_select);

            this.controlVisibleStatus.Restore(this.panel_left, this.splitter, this.panel_right);
            this.loggingDataSelectMenuItemStatus.Restore(this);
            this.ChangeMenuItemStatus();

            // Focus is moved to the status strip and then to the logging grid, so focus ends on
            // the grid.
            this.statusStrip.Focus();
            this.c1FlexGrid_loggingList.Focus();
        }
        #endregion

        #region 共通 グラフ設定表示
        /// <summary>
        /// 「グラフ表示設定」(V)-「グラフ表示設定の表示」ボタンのOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端。</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト。</param>
        protected virtual void ViewSaveGraphSettingMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            // The dialog gets the group setting, the plot manager and the graph area. Its result
            // is not read, so nothing is reflected back here. The using block disposes the form
            // when it closes.
            using (ViewSettingListForm form =
                new ViewSettingListForm(this.groupSetting, this.graphPlotInfoManager, (AbstractGraphArea)this.graphArea))
            {
                form.ShowDialog(this);
            }
        }
        #endregion

        #region 共通 グラフ設定初期化
        /// <summary>
        /// 「グラフ表示設定」-「グラフ表示設定を初期化する」ボタンのOnCallMenuItemイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")。</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト。</param>
        protected virtual void ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            // The initializing flag is raised for the whole handler, and every return path below
            // clears it again.
            this.isViewGraphSettingInitializing = true;
            //オンモニター中はMsg表示して処理しない。
            if (this is RealTimeTrendWindow && MONITOR_MODE.STOPPING != this.monitorMode)
            {
                MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_SET_DEFAULT_SETTING_ONMONITOR,
                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                this.isViewGraphSettingInitializing = false;
                return;
            }
            LoggingConfig config = this.groupSetting.Config as LoggingConfig;
            // A logging config that has both FilePath1 and FilePath2 set cannot be reset. The user
            // is told, and the handler stops.
            if (config != null && !string.IsNullOrEmpty(config.FilePath1) && !string.IsNullOrEmpty(config.FilePath2))
            {
                MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_COULD_NOT_INITIALIZE_EXIST_CHAINED_FILE, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.isViewGraphSettingInitializing = false;
                return;
            }
            // A second No (button 2) is the default, so pressing Enter does not reset the
            // settings.
            DialogResult result = MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_SET_DEFAULT_SETTING, Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                //「グラフ表示設定」の変更を実施します。
                Cursor cursor = Cursor.Current;
                // The wait cursor stays on while InitializeGroupSetting runs, and the previous
                // cursor is restored afterwards. On the early return after the second question,
                // the cursor is not put back here.
                Cursor.Current = Cursors.WaitCursor;

                bool isNeedClearGraph = false;
                if (this is RealTimeTrendWindow)
                {
                    // Only the first 32 signals are checked, or all of them when there are fewer.
                    // For example, 40 signals check indices 0 to 31, and 10 signals check 0 to 9.
                    int signalCount = this.groupSetting.AllSignals.Count > 32 ? 
                        32 : this.groupSetting.AllSignals.Count;
                    for (int i = 0; i < signalCount; i++)
                    {
                        SignalSetting ss = this.groupSetting.AllSignals[i] as SignalSetting;
                        // The graph needs clearing when some graphable signal is currently hidden,
                        // presumably because a reset would show it again. The first such signal
                        // ends the search.
                        if (ss != null && Define.IsShowGraph(ss.Config.DataType) && !ss.IsShow)
                        {
                            isNeedClearGraph = true;
                            break;
                        }
                    }
                    if (isNeedClearGraph)
                    {
                        result = MessageBoxEx.Show(Program.ThisApplication,
                            Resources.VIEWER_MSG_SET_DEFAULT_SETTING_CONFIRM_CLEAR_GRAPH, Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        // A No answer to the clear-graph question cancels the whole reset, so
                        // nothing has been changed by this point.
                        if (result == DialogResult.No)
                        {
                            this.isViewGraphSettingInitializing = false;
                            return;
                        }
                    }
                }

                this.InitializeGroupSetting(isNeedClearGraph);

                Cursor.Current = cursor;
            }
            this.isViewGraphSettingInitializing = false;
        }

        /// <summary>
        /// 群設定情報を初期化します。
        /// </summary>
        /// <param name="isNeedClearGraph">グラフをクリアするかどうか。</param>
        /// <returns>初期化の成否。</returns>
        protected virtual bool InitializeGroupSetting(bool isNeedClearGraph)
        {
            // Returns false without any change if the group, its UserSetting or its signal list is
            // missing.
            if (this.groupSetting == null || this.groupSetting.UserSetting == null ||
                this.groupSetting.AllSignals == null)
            {
                return false;
            }

            // 信号設定情報の取得
            ArrayList signalConfigList = new ArrayList();
            // Each signal's config is copied into a new SignalConfig. The factory then builds a
            // default group from these copies without touching the live configs. A null signal or
            // config stops the process before anything changes.
            foreach (SignalSetting ss in this.groupSetting.AllSignals)
            {
                if (ss == null || ss.Config == null)
                {
                    return false;
                }
                SignalConfig config = SignalConfigFactory.CreateInstance();
                config.Copy(ss.Config);
                signalConfigList.Add(config);
            }
            // 群設定情報の取得（ツール設定を取得するため、信号の設定は全て初期化されません）
            GroupSetting createSetting = GroupSettingFactory.CreateInstance(signalConfigList);
            if (createSetting == null || createSetting.UserSetting == null ||
                createSetting.AllSignals == null)
            {
                return false;
            }
            // 群設定情報が一致するか
            if (this.groupSetting.AllSignalCount != createSetting.AllSignalCount)
            {
                return false;
            }

            // ツール設定の更新
            this.groupSetting.UserSetting.Copy(createSetting.UserSetting);
            // 信号設定情報の更新
            for (int i = 0; i < this.groupSetting.AllSignalCount; i++)
            {
                SignalSetting ss1 = this.groupSetting.AllSignals[i] as SignalSetting;
                SignalSetting ss2 = createSetting.AllSignals[i] as SignalSetting;
                if (ss2 == null || ss2.Config == null)
                {
                    return false;
                }
                // Signal i of the live group takes signal i of the default group. The live
                // SignalSetting objects stay the same instances, and only their values change.
                ss1.Copy(ss2);
            }

            // 群設定情報の反映
            if (this.ReflecGroupSetting(isNeedClearGraph) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 「グラフ表示設定」の群設定情報をGUIへ反映します。
        /// </summary>
        /// <param name="isNeedClearGraph">グラフをクリアするかどうか。</param>
        /// <returns>反映の成否。</returns>
        private bool ReflecGroupSetting(bool isNeedClearGraph)
        {
            if (this.groupSetting == null || this.groupSetting.UserSetting == null)
            {
                return false;
            }

            // The graph is cleared only for a RealTimeTrendWindow that has plot info, and only
            // when the caller asked for it. The display is not redrawn at this step.
            if (this is RealTimeTrendWindow && this.graphPlotInfoManager != null)
            {
                if (isNeedClearGraph)
                {
                    // グラフ表示中のものをクリア
                    this.ClearGraphWithoutUpdateDisplay();
                }
            }

            this.graphUpdateOK = false;//グラフ用パラメータ自動更新を一時ストップ
            // Automatic updates of the graph parameters are off while the user setting is applied,
            // and turned back on before the panel refresh.
            this.ReflectGroupUserSetting(this.groupSetting.UserSetting);

            this.graphUpdateOK = true;//グラフ用パラメータ自動更新再起動
            this.panel_left.Refresh();
            // isNeedAlignGraph is false here because AlignGraph runs explicitly after
            // InitTrendWindow, at the end of this sequence.
            this.isNeedAlignGraph = false;
            this.ChangeGroupShowSignals(this.groupSetting);
            // トレンド本体のInit
            this.InitTrendWindow();
            //描画パラメータの初期化をします。
            this.AlignGraph();
            return true;
        }
        #endregion

        #region 共通 グラフ表示設定の自動反映
        /// <summary>
        /// 「グラフ表示設定の自動反映」ボタンのOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト</param>
        protected virtual void ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            DialogResult result;
            // Nothing is registered unless the user answers Yes.
            result = MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_SET_DISP_SETTING_AUTO_REFLECTION, Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // 群設定情報の基本設定ファイル登録
                String msg = this.SetGraphicalDisplaySettingsAutomaticReflection();
                // A null message means there is nothing to report, so no second message box is
                // shown.
                if (msg != null)
                {
                    result = MessageBoxEx.Show(Program.ThisApplication, msg, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// 「グラフ表示設定の自動反映」<br/>
        /// ・基本設定ファイルの更新<br/>
        /// ・群設定情報取得用の状態変数初期化
        /// </summary>
        /// <returns>メッセージ。</returns>
        private String SetGraphicalDisplaySettingsAutomaticReflection()
        {
            String msgFin = Resources.VIEWER_MSG_SET_DISP_SETTING_AUTO_REFLECTION_FIN;
            // The unreachable-file message is filled in with the base setting file name.
            String msgCantAccess = string.Format(Resources.VIEWER_MSG_SET_DISP_SETTING_AUTO_REFLECTION_UNACCESS, BaseSettingControll.BASESETTING_SAVE_FILE_NAME);

            String rtnMessage = null;
            // ツールの設定情報取得
            if (this.groupSetting == null || this.groupSetting.UserSetting == null ||
                this.groupSetting.AllSignals == null)
            {
                // Missing settings return null, so the caller shows no message.
                return rtnMessage;
            }

            // 群設定情報の基本設定ファイル登録
            BaseSettingControll.RESULT brt = this.RegistBaseSetting();
            switch (brt)
            {
                // For a broken file, the user is told, the file is deleted, and registration is
                // tried once more. For example, broken, then deleted, then SUCCESS returns the
                // finished message, while broken, then delete failed, returns the cannot-access
                // message.
                case BaseSettingControll.RESULT.ERR_FILE_IS_BROKEN:
                    {
                        // 基本設定ファイル削除して、バックアップファイルの保存
                        MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_SET_DISP_SETTING_AUTO_REFLECTION_BROKEN, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        BaseSettingControll.RESULT delBRt = BaseSettingControll.DeleteBaseSettingFile();
                        if (delBRt == BaseSettingControll.RESULT.SUCCESS)
                        {
                            BaseSettingControll.RESULT brt2 = this.RegistBaseSetting();
                            switch (brt2)
                            {
                                case BaseSettingControll.RESULT.SUCCESS:
                                    {
                                        return msgFin;
                                    }
                                case BaseSettingControll.RESULT.ERR_FILE_CANT_ACCESS:
                                case BaseSettingControll.RESULT.ERR_FILE_IS_BROKEN:
                                    {
                                        return msgCantAccess;
                                    }
                                // The default label shares the case with the two not-found
                                // results, so any other result of the second try also returns null
                                // and shows no message.
                                default:
                                case BaseSettingControll.RESULT.SUCCESS_TARGET_NOTFOUND:
                                case BaseSettingControll.RESULT.SUCCESS_FILE_NOTFOUND:
                                    {
                                        return rtnMessage;
                                    }
                            }
                        }
                        // This is reached only when deleting the broken file failed.
                        return msgCantAccess;
                    }
                case BaseSettingControll.RESULT.ERR_FILE_CANT_ACCESS:
                    {
                        return msgCantAccess;
                    }
                case BaseSettingControll.RESULT.SUCCESS:
                    {
                        return msgFin;
                    }
                // SUCCESS_TARGET_NOTFOUND, SUCCESS_FILE_NOTFOUND and any other first result return
                // null, so no message is shown.
                default:
                    {
                        return rtnMessage;
                    }
            }
        }

        /// <summary>
        /// 群設定情報を基本設定ファイルへ登録します。
        /// </summary>
        /// <returns>登録結果。</returns>
        protected virtual BaseSettingControll.RESULT RegistBaseSetting()
        {
            // The registration result drives the message choice in
            // SetGraphicalDisplaySettingsAutomaticReflection. A subclass that overrides this
            // method must return the same result kinds.
            return BaseSettingControll.Regist(this.groupSetting);
        }
        #endregion

        #region グラフ表示設定の一覧表示
        /// <summary>
        /// 「グラフ表示設定」(V)-「グラフ表示設定一覧」ボタンのOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端。</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト。</param>
        protected virtual void ViewGraphSettingListMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            // This form gets only the group setting. It edits the settings directly, and OK
            // applies them through ReflectAllViewSetting, with the clear flag the form decided.
            using (ViewSettingListForm form =
                new ViewSettingListForm(this.groupSetting))
            {
                DialogResult result = form.ShowDialog(this);
                if (DialogResult.OK == result)
                {
                    this.ReflectAllViewSetting(form.IsNeedClearGraph);
                }
            }
        }

        /// <summary>
        /// グラフ表示設定の一括編集の内容を反映します。
        /// </summary>
        /// <param name="isNeedClearGraph">グラフをクリアするかどうか。</param>
        public virtual void ReflectAllViewSetting(bool isNeedClearGraph)
        {
            // Same clearing rule as ReflecGroupSetting: only a RealTimeTrendWindow with plot info,
            // and only on request.
            if (this is RealTimeTrendWindow && this.graphPlotInfoManager != null)
            {
                if (isNeedClearGraph)
                {
                    // グラフ表示中のものをクリア
                    this.ClearGraphWithoutUpdateDisplay();
                }
            }

            // Unlike ReflecGroupSetting, this path does not pause graph updates, reinitialize the
            // window or call AlignGraph. It applies the user setting and then the shown signals.
            this.ReflectGroupUserSetting(this.groupSetting.UserSetting);
            this.isNeedAlignGraph = false;
            this.ChangeGroupShowSignals(this.groupSetting);
        }
        #endregion

        #region グラフエリアの印刷処理

        /// <summary>ページを印刷するときに発生するイベントを処理します。</summary>
        /// <param name="sender">イベントを発生させた <see cref="AbsTrendWindow"/> オブジェクト。</param>
        /// <param name="e">実際の印刷を行うかどうかを指定する <see cref="AbsMonitorWindow.UsersPrintEventArgs"/> オブジェクト。</param>
        protected virtual void AbsTrendWindow_OnPrintUsersDocument(
            object sender, AbsMonitorWindow.UsersPrintEventArgs e)
        {
            // The print controller takes the graph area, the group setting, the plot manager and
            // the window title, and handles printing through its own setup form.
            PrintController pc = new PrintController(
                this.graphArea, this.groupSetting, this.graphPlotInfoManager, this.Text);
            pc.ShowPrintSetupForm(this);
            e.IsCancel = true; // 自動印刷を抑止する
        }

        #endregion

        #region マウスホイール処理

        /// <summary>
        /// マウスホイールの回転値の処理を行います。
        /// </summary>
        /// <param name="sender">イベントを発生させたコントロール。</param>
        /// <param name="e">マウスイベントのデータ。</param>
        private void AbsTrendWindow_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The modifier test uses exact equality, so only these four combinations act. For
            // example, Ctrl+Alt or a plain wheel does nothing here.
            if (Control.ModifierKeys == Keys.Control)
            {
                this.ChangeTimeRangeByMouseWheel(e);
            }
            else if (Control.ModifierKeys == (Keys.Shift | Keys.Alt))
            {
                this.MoveGraphByMouseWheel(e);
            }
            else if (Control.ModifierKeys == Keys.Alt)
            {
                this.ChangeGraphScaleByMouseWheel(e);
            }
            else if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                this.ChangeFontSizeByMouseWheel(e);
            }
        }

        /// <summary>
        /// マウスホイールの回転値を使用して、時間レンジを変更します。
        /// </summary>
        /// <param name="e">マウスイベントのデータ。</param>
        private void ChangeTimeRangeByMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            // The sign of Delta picks the direction: positive passes true, negative passes false,
            // and zero does nothing. The three handlers below follow the same rule.
            if (e.Delta > 0)
            {
                this.ChangeTimeRange(true);
            }
            else if (e.Delta < 0)
            {
                this.ChangeTimeRange(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転値を使用して、グラフを移動します。
        /// </summary>
        /// <param name="e">マウスイベントのデータ。</param>
        private void MoveGraphByMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.MoveGraph(true);
            }
            else if (e.Delta < 0)
            {
                this.MoveGraph(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転値を使用して、グラフの拡大／縮小を行います。
        /// </summary>
        /// <param name="e">マウスイベントのデータ。</param>
        private void ChangeGraphScaleByMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.ChangeGraphScale(true);
            }
            else if (e.Delta < 0)
            {
                this.ChangeGraphScale(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転値を使用して、フォントサイズを変更します。
        /// </summary>
        /// <param name="e">マウスイベントのデータ。</param>
        private void ChangeFontSizeByMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.ChangeFontSize(true);
            }
            else if (e.Delta < 0)
            {
                this.ChangeFontSize(false);
            }
        }

        #endregion

        #region コンテキストメニューの処理

        /// <summary>
        /// コンテキストメニューの表示前のイベント処理を行います。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">キャンセルイベント。</param>
        private void contextMenuStrip_graphArea_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When the menu is already open, the first submenu that is showing is closed before
            // the items are rebuilt.
            if (this.contextMenuStrip_graphArea.Visible)
            {
                for (int i = 0; i < this.contextMenuStrip_graphArea.Items.Count; i++)
                {
                    ToolStripMenuItem tsmi = this.contextMenuStrip_graphArea.Items[i] as ToolStripMenuItem;
                    if (tsmi != null && tsmi.HasDropDownItems && tsmi.DropDown.Visible)
                    {
                        tsmi.DropDown.Close();
                        break;
                    }
                }
            }
            // The popup items are updated before the cursor items are disabled, so the disabling
            // below takes precedence over it.
            this.UpdateGraphAreaPopupMenuItems();

            // The move-cursor-here items need a graph area to place the cursor. When the menu
            // opens from any other control, they are disabled.
            if (this.contextMenuStrip_graphArea.SourceControl != this.graphArea
                && this.contextMenuStrip_graphArea.SourceControl != this.graphAreaForTimeInterval)
            {
                this.toolStripMenuItem_moveRedCursorHere.Enabled = false;
                this.toolStripMenuItem_moveBlueCursorHere.Enabled = false;
                this.toolStripMenuItem_moveOneShotCursorHere.Enabled = false;
            }
        }

        #endregion

        #region グラフのページボタン

        /// <summary>グラフのページ送りボタンの表示を設定します。</summary>
        /// <param name="visible">表示する場合は true 。</param>
        public void SetPageButtonVisible(bool visible)
        {
            this.hScrollBar_graph.SetPageButtonVisible(visible);
        }

        #endregion

        #region リアルタイムモニタ設定

        /// <summary>
        /// ロギング→リアルタイムモニタ設定のOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト</param>
        protected virtual void ToolRealTimeMonitorSettingMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
        }

        #endregion

        #region 表示文字拡大／縮小
        /// <summary>
        /// トレンドの文字サイズ拡大メニューのStatusがCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト</param>
        protected virtual void TrendFontSizeExpansionMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            this.ChangeFontSize(true);
        }
        /// <summary>
        /// トレンドの文字サイズ縮小メニューのStatusがCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト</param>
        protected virtual void TrendFontSizeReductionMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            this.ChangeFontSize(false);
        }

        /// <summary>
        /// 一覧表の文字サイズを変更します。
        /// </summary>
        /// <param name="isExpansion">拡大する場合は true 。</param>
        public void ChangeFontSize(bool isExpansion)
        {
            if (isExpansion)
            {
                // Expansion and Reduction return false at their limit. In that case the level is
                // not changed and no font update runs.
                if (!this.fontSizeList.Expansion())
                {
                    return;
                }
                this.UpdateFontSize(this.fontSizeList.CurrentLevel);
            }
            else
            {
                if (!this.fontSizeList.Reduction())
                {
                    return;
                }
                this.UpdateFontSize(this.fontSizeList.CurrentLevel);
            }
        }
        /// <summary>
        /// 一覧表に入力された文字サイズを設定します。
        /// </summary>
        /// <param name="fontSizeLevel">フォントサイズレベル</param>
        public void UpdateFontSize(int fontSizeLevel)
        {
            //ユーザ設定を更新
            this.groupSetting.UserSetting.FontSizeLevel = fontSizeLevel;
            // The new font keeps the grid's family and style and takes the size from the list's
            // current level. Only the logging grid changes.
            Font currentFont = new Font(this.c1FlexGrid_loggingList.Font.FontFamily, this.fontSizeList.CurrentFontSize, this.c1FlexGrid_loggingList.Font.Style);
            this.c1FlexGrid_loggingList.Font = currentFont;
            //メニュー制御
            this.TrendFontSizeExpansionMenuItemStatus.Enable = this.fontSizeList.CanExpansion();
            this.TrendFontSizeReductionMenuItemStatus.Enable = this.fontSizeList.CanReduction();
            this.ChangeMenuItemStatus();
        }
        #endregion

        #region 上下限値の一括編集
        /// <summary>
        /// トレンドの上下限値の一括編集のOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端(通常"this")</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト</param>
        protected virtual void TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            this.ShowUpperLowerBoundSettingForm();
        }

        /// <summary>
        /// 上下限値の一括編集メニューアイテムの処理を行います。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト。</param>
        /// <param name="e">メニューイベント。</param>
        private void OnBulkEditUpperLowerBound(object sender, System.EventArgs e)
        {
            this.ShowUpperLowerBoundSettingForm();
        }

        /// <summary>
        /// 上下限値の一括編集フォームを表示します。
        /// </summary>
        private void ShowUpperLowerBoundSettingForm()
        {
            // Without a map, for example outside time-interval mode, a single entry is built from
            // the current group setting and plot manager under its key file name. That way the
            // form and the reflect handler always work through graphInfoMap.
            if (this.graphInfoMap == null || 0 >= this.graphInfoMap.Count)
            {
                this.graphInfoMap = new Dictionary<string, GraphInfo>();
                GraphInfo gi = new GraphInfo();
                gi.Setting = this.groupSetting;
                gi.PlotInfo = this.graphPlotInfoManager;
                this.graphInfoMap.Add(this.GetKeyFileName(this.groupSetting), gi);
            }
            Dictionary<string, GroupSetting> equalGroupSettingMap = new Dictionary<string, GroupSetting>();
            foreach (KeyValuePair<string, GraphInfo> keyVal in this.graphInfoMap)
            {
                GroupSetting _gs = keyVal.Value.Setting;
                // The form edits a copy of each group setting built from the same signal list. The
                // live settings change only through the reflect event.
                GroupSetting _newgs = GroupSettingFactory.CreateInstance(_gs.AllSignals);
                _newgs.Copy(keyVal.Value.Setting);
                equalGroupSettingMap.Add(keyVal.Key, _newgs);
            }
            UpperLowerBoundSettingForm upperLowerBoundSettingForm = new UpperLowerBoundSettingForm(equalGroupSettingMap);
            // The edited limits come back through this event rather than from the dialog result.
            upperLowerBoundSettingForm.UpperLowerBoundReflect += new UpperLowerBoundSettingForm.UpperLowerBoundReflectEventHandler(this.upperLowerBoundSettingForm_UpperLowerBoundReflect);
            upperLowerBoundSettingForm.StartPosition = FormStartPosition.CenterParent;
            upperLowerBoundSettingForm.ShowDialog(this);
        }

        private void upperLowerBoundSettingForm_UpperLowerBoundReflect(object sender, UpperLowerBoundSettingForm.UpperLowerBoundSettingEventArgs e)
        {
            // A null map means there is nothing to apply.
            if(e.EditedGroupSettingMap == null)
            {
                return;   
            }
            //  編集マップの反映    
            foreach(KeyValuePair<String, GroupSetting> keyVal in e.EditedGroupSettingMap)
            {
                GroupSetting editGroupSetting = keyVal.Value;
                // Each edited key must exist in graphInfoMap, which holds because the form's map
                // was built from graphInfoMap keys.
                GroupSetting groupSetting = this.graphInfoMap[keyVal.Key].Setting;
                // Only the first ShowSignalCount positions are copied, pairing live and edited
                // signals by index. Those positions take the limits, the log-scale flag and both
                // scaling operator/value pairs.
                for (int i = 0; i < groupSetting.ShowSignalCount; i++)
                {
                    groupSetting[i].UpperLimit = editGroupSetting[i].UpperLimit;
                    groupSetting[i].LowerLimit = editGroupSetting[i].LowerLimit;
                    groupSetting[i].IsLogScale = editGroupSetting[i].IsLogScale;
                    groupSetting[i].ScalingOperator1 = editGroupSetting[i].ScalingOperator1;
                    groupSetting[i].ScalingValue1 = editGroupSetting[i].ScalingValue1;
                    groupSetting[i].ScalingOperator2 = editGroupSetting[i].ScalingOperator2;
                    groupSetting[i].ScalingValue2 = editGroupSetting[i].ScalingValue2;
                }
            }
            // Scaling is reflected into the plot first, the graph area's cache is then cleared,
            // and the display is redrawn last.
            this.ReflectScalingInfoToGraph();
            this.graphArea.ClearCacheInfo();
            this.UpdateDisplay();
        }
        #endregion

        /// <summary>
        /// 「グラフ表示設定」(V)-「グラフ枠線」の縦罫線ボタンのOnCallMenuItemイベントを処理します。
        /// </summary>
        /// <param name="sender">イベント発生端。</param>
        /// <param name="e">CallMenuItemEventArgsオブジェクト。</param>
        protected virtual void ViewVerticalGridMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            // The check state is toggled and stored in the user setting, and the graph is redrawn
            // with the current group setting and plot manager.
            this.ViewVerticalGridMenuItemStatus.Checked = !this.ViewVerticalGridMenuItemStatus.Checked;
            this.groupSetting.UserSetting.IsShowVerticalGrid = this.ViewVerticalGridMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }
    }

}
