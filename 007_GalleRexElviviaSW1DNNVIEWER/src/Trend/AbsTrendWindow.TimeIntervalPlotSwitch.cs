/*
 * Switches the trend window between the equal-interval plot and the time-interval (T-H) plot, and
 * handles the signal-name, time-label and code-page menu commands while the time-interval plot is
 * shown. Each switch first runs its checks and then builds the other format's plot data on a
 * background worker, while a modal marquee progress dialog blocks the window. The worker's
 * completed handler closes that dialog through the shared progressForm field, and the switching
 * method then resumes. Equal-interval state lives in graphPlotInfoManager and groupSetting, while
 * time-interval state lives in graphInfoMap. A successful switch copies the cursor and
 * multi-cursor positions across, swaps which grid and graph area are visible, and disposes the
 * state of the format it left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using BaseExtensions;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region ログデータ名表示

        // ログデータ名表示
        private void OnLoggingDataNameForTimeInterval()
        {
            // The menu check is flipped first, and its new value then becomes the flag for every
            // graph in graphInfoMap, so the menu and the per-graph settings cannot disagree.
            ViewLoggingDataNameMenuItemStatus.Checked = !ViewLoggingDataNameMenuItemStatus.Checked;
            foreach (GraphInfo graphInfo in graphInfoMap.Values)
            {
                graphInfo.Setting.UserSetting.IsShowSignalName = ViewLoggingDataNameMenuItemStatus.Checked;
            }

            // Redraws with the new flag before the menu states are refreshed.
            UpdateGraphAreaForTimeInterval();
            ChangeMenuItemStatus();
        }

        #endregion

        #region T-H表示

        /// <summary>
        /// Acts only while the equal-interval format is showing; choosing the command in
        /// time-interval mode only refreshes the menus.
        /// </summary>
        protected virtual void ViewTimeIntervalPlotMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            try
            {
                if (graphPlotFormat != Common.Definition.GraphPlotFormat.EqualInterval)
                {
                    return;
                }
                if (!CheckBeforeDoTimeIntervalDisplay())
                {
                    return;
                }
                DoTimeIntervalDisplay();
            }
            finally
            {
                // Runs on every path, including the early returns and a switch that fails in the
                // worker, so the menus always match the format that ends up current.
                UpdateMenuItems();
            }
        }

        /// <summary>
        /// Shows a message and returns false at the first failing check: a chained file (both paths
        /// non-empty), a plot manager without valid date/time, or any plot with an invalid
        /// date/time. With only one path set, the chained-file check passes.
        /// </summary>
        protected virtual bool CheckBeforeDoTimeIntervalDisplay()
        {
            // The cast assumes the group's Config is a LoggingConfig; any other type throws
            // InvalidCastException here.
            LoggingConfig config = (LoggingConfig)this.groupSetting.Config;
            if (!(string.IsNullOrEmpty(config.FilePath1))
                && !(string.IsNullOrEmpty(config.FilePath2)))
            {
                // 連結ファイルの場合はT-H表示を行わない
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_COULD_NOT_SHOW_TIME_INTERVAL_CHAINED_FILE,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            if (graphPlotInfoManager.IsValidDateTime == false)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_COULD_NOT_SHOW_TIME_INTERVAL_NOT_CONTAIN_DATETIME,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }
            if (GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.GraphPlotInfoManagerConverter.ExistInvaridDateTimePlot(graphPlotInfoManager))
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_COULD_NOT_SHOW_TIME_INTERVAL_CONTAIN_INVALID_DATETIME,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        protected virtual void DoTimeIntervalDisplay()
        {
            // workerInfo carries the inputs (the current setting and the equal-interval plot data)
            // to the worker, and carries back PlotInfoForTI and the Result flag.
            GraphPlotInfoManagerConverter.BGWorkerInfo workerInfo = new GraphPlotInfoManagerConverter.BGWorkerInfo();
            workerInfo.GraphInfo.Setting = this.groupSetting;
            workerInfo.GraphInfo.PlotInfo = graphPlotInfoManager;

            // 表示と並行して時間間隔プロット形式での、プロット情報を作成する
            using (CulturedBGWorker worker = new CulturedBGWorker())
            {
                worker.DoWork += new DoWorkEventHandler(this.createGraphPlotInfoManagerForTI_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.createGraphPlotInfoManagerForTI_RunWorkerCompleted);
                // The worker is started before the dialog is shown; ShowDialog below blocks until
                // createGraphPlotInfoManagerForTI_RunWorkerCompleted closes progressForm.
                worker.RunWorkerAsync(workerInfo);
                // Centre point of the parent form, e.g. Top 100 and Height 600 give 100 + 300 =
                // 400.
                int currentWindowTop = this.ParentForm.Top + this.ParentForm.Height / 2;
                int currentWindowLeft = this.ParentForm.Left + this.ParentForm.Width / 2;
                // progressForm is a field rather than a local so that the completed handler can
                // close this same dialog.
                using (progressForm = new MarqueeProgressForm(true, currentWindowTop, currentWindowLeft))
                {
                    progressForm.Text = Resources.VIEWER_CANGE_PLOT_FORMAT_TEXT;
                    // Cancel is turned off because the conversion has no cancellation path.
                    progressForm.CancelEnabled = false;
                    progressForm.Description = Resources.VIEWER_MSG_FILE_BROWSE;
                    progressForm.ShowDialog();
                }
            }

            // 作成に失敗した場合はここで抜ける
            if (!workerInfo.Result || workerInfo.GraphInfo.PlotInfoForTI == null)
            {
                // On failure nothing has changed yet: the format, graphInfoMap and the
                // equal-interval state all stay as they were.
                return;
            }

            // メニュー状態の変更
            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI = workerInfo.GraphInfo.PlotInfoForTI;
            // The format and its event handlers are switched only after the conversion has
            // succeeded.
            graphPlotFormat = Common.Definition.GraphPlotFormat.TimeInterval;
            SetEventHandlerForTimeInterval();

            // 時刻タイプが Index の場合、Time に切り替える
            Common.Definition.TIME_LABEL_KIND timeLabelKind = groupSetting.UserSetting.TimeLabelKind;
            // The time-interval plot cannot use index labels (OnTimeLabelIndexForTimeInterval
            // refuses them), so INDEX becomes TIME and the two menu checks are synced.
            if (timeLabelKind == Common.Definition.TIME_LABEL_KIND.INDEX)
            {
                timeLabelKind = Common.Definition.TIME_LABEL_KIND.TIME;
                ViewTimeLabelIndexMenuItemStatus.Checked = false;
                ViewTimeLabelTimeMenuItemStatus.Checked = true;
            }
            // Written back before the copy below, so the copied setting carries the adjusted label
            // kind.
            groupSetting.UserSetting.TimeLabelKind = timeLabelKind;

            // グラフ情報のセット
            string fileName = GetKeyFileName(groupSetting);
            GraphInfo graphInfo = new GraphInfo();
            graphInfo.PlotInfoForTI = graphPlotInfoManagerForTI;
            // The graph gets its own copy because groupSetting is set to null at the end of this
            // method.
            graphInfo.Setting = GetCopiedGroupSetting(groupSetting);
            // Replaces graphInfoMap with a fresh map holding only this one file; any earlier
            // entries are dropped.
            graphInfoMap = new Dictionary<string, GraphInfo>();
            graphInfoMap.Add(fileName, graphInfo);

            // A non-empty invalid-span list only triggers a notice that hatched areas will be
            // shown; the switch still goes ahead.
            if ((graphPlotInfoManagerForTI.GraphPlotInfoArray.InvaridSpanInfoList != null)
                && (graphPlotInfoManagerForTI.GraphPlotInfoArray.InvaridSpanInfoList.Count > 0))
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_SHOW_GRAPH_AREA_WITH_HATCHING,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }

            SetDefaultViewRateListForTimeInterval();
            // Single cursor first, then multi-cursor. Both read graphPlotInfoManager, so they must
            // run before it is disposed below.
            SetCursorPositionToGraphPlotInfoManagerForTI(graphPlotInfoManager, graphPlotInfoManagerForTI, false);
            SetCursorPositionToGraphPlotInfoManagerForTI(graphPlotInfoManager, graphPlotInfoManagerForTI, true);

            UpdateLoggingListForTimeInterval(true);
            // Selects the row after the equal-interval grid's current row, without raising the
            // selection-change event.
            SetSelectedRowWithOutSelChangeEvent(this.c1FlexGrid_loggingList.Row + 1);

            this.SetScrollBarInfo();
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();
            // The page buttons are hidden in time-interval mode; DoEqualIntervalDisplay shows them
            // again.
            this.hScrollBar_graph.SetPageButtonVisible(false);

            this.c1FlexGrid_loggingListForTimeInterval.Visible = true;
            this.graphAreaForTimeInterval.Visible = true;
            this.c1FlexGrid_loggingList.Visible = false;
            this.graphArea.Visible = false;

            // The equal-interval state is released last because the cursor copying above still
            // reads it. Code that needs groupSetting must not run until DoEqualIntervalDisplay
            // assigns it again.
            graphPlotInfoManager.DisposePlotInfo();
            graphPlotInfoManager = null;
            this.groupSetting = null;

            // ラベルの一時非表示
            UpperLowerTextBoxVisibleChange(false, true);
        }

        /// <summary>
        /// Runs on the worker thread. If the argument is not a BGWorkerInfo, it returns without
        /// setting Result.
        /// </summary>
        private void createGraphPlotInfoManagerForTI_DoWork(object sender, DoWorkEventArgs e)
        {
            GraphPlotInfoManagerConverter.BGWorkerInfo workerInfo = e.Argument as GraphPlotInfoManagerConverter.BGWorkerInfo;
            if (workerInfo == null)
            {
                return;
            }

            try
            {
                // Only OutOfMemoryException is caught. It is handed back through e.Result so that
                // the completed handler can show the message on the UI thread.
                workerInfo.GraphInfo.PlotInfoForTI = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(workerInfo.GraphInfo.PlotInfo, workerInfo.GraphInfo.Setting);
            }
            catch (OutOfMemoryException ex)
            {
                e.Result = ex;
                workerInfo.Result = false;
                return;
            }
            workerInfo.Result = true;
        }

        /// <summary>
        /// Closing progressForm here ends ShowDialog in DoTimeIntervalDisplay, which then checks
        /// workerInfo and goes on.
        /// </summary>
        private void createGraphPlotInfoManagerForTI_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Select();

            // The out-of-memory message is shown before the progress dialog closes; a false Result
            // then makes DoTimeIntervalDisplay return.
            if (e.Result is OutOfMemoryException)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY_ADD_FILE,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            if (progressForm != null)
            {
                progressForm.Close();
                progressForm = null;
            }
        }

        /// <summary>
        /// Turns an equal-interval cursor index into a timestamp and stores it on the time-interval
        /// manager, since that manager positions cursors by time rather than by index.
        /// UpdateCursorValue then refreshes the displayed values.
        /// </summary>
        private void SetCursorPositionToGraphPlotInfoManagerForTI(GraphPlotInfoManager graphPlotInfoManager, GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI, bool isMultiCursor)
        {
            int currentIndex;
            if (!isMultiCursor)
            {
                currentIndex = graphPlotInfoManager.CursorCurrentIndex;
            }
            else
            {
                currentIndex = graphPlotInfoManager.MultiCursorCurrentIndex;
                // -1 means the multi-cursor has not been placed, so it falls back to the first
                // sample.
                if (currentIndex == -1)
                {
                    currentIndex = 0;
                }
            }

            GraphPlotInfo graphPlotInfo = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(currentIndex);
           
            if (graphPlotInfo == null)
            {
                // With no plot at that index, the time-interval cursor is left unchanged and
                // UpdateCursorValue is skipped.
                return;
            }

            // A separator entry is replaced by the plot at index 0. If that one is also a
            // separator, its DateTime is used as is.
            if (graphPlotInfo.PlotKind == PLOT_KIND.SEPARATOR)
            {
                graphPlotInfo = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(0);
                if (graphPlotInfo == null)
                {
                    return;
                }
            }

            DateTime positionTime = graphPlotInfo.DateTime;

            if (!isMultiCursor)
            {
                graphPlotInfoManagerForTI.CursorPositionTime = positionTime;
            }
            else
            {
                graphPlotInfoManagerForTI.MultiCursorPositionTime = positionTime;
            }

            UpdateCursorValue(isMultiCursor);
        }

        #endregion

        #region 通常表示

        /// <summary>
        /// Reverse switch; acts only while the time-interval format is showing.
        /// </summary>
        protected virtual void ViewEqualIntervalPlotMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            try
            {
                if (graphPlotFormat != Common.Definition.GraphPlotFormat.TimeInterval)
                {
                    return;
                }
                if (!CheckBeforeDoEqualIntervalDisplay())
                {
                    return;
                }
                DoEqualIntervalDisplay();
            }
            finally
            {
                UpdateMenuItems();
            }
        }

        protected virtual bool CheckBeforeDoEqualIntervalDisplay()
        {
            // Counts the selected graphs plus the unselected ones. For example, 1 selected and 1
            // unselected gives 2, which triggers the Yes/No prompt.
            int graphInfoCount = graphInfoMap.Count + (noSelectedGraphInfoMap == null ? 0 : noSelectedGraphInfoMap.Count);

            if (graphInfoCount > 1)
            {
                DialogResult confirmShowResult = MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_COULD_NOT_SHOW_MULTIPLE_FILE,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);
                // No is the default button, and choosing it cancels the switch.
                if (confirmShowResult == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        protected virtual void DoEqualIntervalDisplay()
        {
            GraphPlotInfoManagerConverter.BGWorkerInfo workerInfo = new GraphPlotInfoManagerConverter.BGWorkerInfo();

            // 1番目のファイルを取得する
            // graphPlotInfoManagerForTIを取得するときに使用した、設定情報をそのままグラフプロット情報作成時再度使用する
            // （参照画面で、設定を変更せずにOKボタンを押した場合などに、直前まで使用していた設定情報に戻されてしまうケースがあるため）
            string fileName = GetFileName(1);
            GroupSetting groupSetting = GetCopiedGroupSetting(graphInfoMap[fileName].Setting);
            workerInfo.GraphInfo.Setting = groupSetting;
            // The input is that first file's time-interval plot data, converted back with the
            // copied setting.
            workerInfo.GraphInfo.PlotInfoForTI = graphInfoMap[fileName].PlotInfoForTI;

            // 表示と並行して通常表示形式での、プロット情報を作成する
            using (CulturedBGWorker worker = new CulturedBGWorker())
            {
                worker.DoWork += new DoWorkEventHandler(this.createGraphPlotInfoManager_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.createGraphPlotInfoManager_RunWorkerCompleted);
                // Same pattern as the time-interval switch: ShowDialog blocks until
                // createGraphPlotInfoManager_RunWorkerCompleted closes progressForm.
                worker.RunWorkerAsync(workerInfo);
                int currentWindowTop = this.ParentForm.Top + this.ParentForm.Height / 2;
                int currentWindowLeft = this.ParentForm.Left + this.ParentForm.Width / 2;
                using (progressForm = new MarqueeProgressForm(true, currentWindowTop, currentWindowLeft))
                {
                    progressForm.Text = Resources.VIEWER_CANGE_PLOT_FORMAT_TEXT;
                    progressForm.CancelEnabled = false;
                    progressForm.Description = Resources.VIEWER_MSG_FILE_BROWSE;
                    progressForm.ShowDialog();
                }
            }

            if (!workerInfo.Result || workerInfo.GraphInfo.PlotInfo == null)
            {
                // On failure graphInfoMap is still intact and the window stays in time-interval
                // mode.
                return;
            }

            graphPlotInfoManager = workerInfo.GraphInfo.PlotInfo;
            fileName = GetFileName(1);
            // A second, separate copy of the first file's setting becomes the window's
            // groupSetting, independent of the copy given to the worker.
            this.groupSetting = GetCopiedGroupSetting(graphInfoMap[fileName].Setting);

            bool confirmShowResult = false;
            // Same count as in CheckBeforeDoEqualIntervalDisplay. With more than one graph, the
            // comparison branch sets up alignment and default line colour and style but carries no
            // cursor over; with a single graph, both cursors are carried over by time.
            int graphInfoCount = graphInfoMap.Count + (noSelectedGraphInfoMap == null ? 0 : noSelectedGraphInfoMap.Count);
            // 取得した結果GraphInfoMapの個数が2以上なら比較表示になります。
            if (graphInfoCount > 1)
            {
                confirmShowResult = true;
            }
            // メニュー状態の変更
            displayFileCount = Common.Definition.DisplayFileCount.Single;
            graphPlotFormat = Common.Definition.GraphPlotFormat.EqualInterval;
            SetEventHandlerForEqualInterval();

            if (confirmShowResult)
            {
                // 比較表示
                isNeedAlignGraph = true;
                SetSingleFileDefaultLineColor();
                SetDefaultLineStyle(this.groupSetting);
            }
            else
            {
                // 単独表示
                isNeedAlignGraph = false;
                // Reads graphInfoMap, so it must run before DisposeGraphInfoMap below.
                SetCursorPositionToGraphPlotInfoManager(graphInfoMap[fileName].PlotInfoForTI, graphPlotInfoManager, false);
                SetCursorPositionToGraphPlotInfoManager(graphInfoMap[fileName].PlotInfoForTI, graphPlotInfoManager, true);
            }

            SetGroupSetting(this.groupSetting);
            ChangeGroupShowSignals(this.groupSetting);

            if (confirmShowResult)
            {
                // フォーカスをつけないと一覧が開けなくなるため1個目にフォーカスを強制的につける
                this.c1FlexGrid_loggingList.Select(1, LEGENDS_COL_NUM_SELECT);
            }
            // 表示倍率のセット
            viewRateList = new ViewRateList();
            // The zoom-rate list is rebuilt with 13 as its current setting, whatever rate was in
            // use before the switch.
            viewRateList.SetCurrent(13);

            // スクロールバーのセット
            SetScrollbar();
            // The view starts from position 0, and the scrollbar value is reset to match.
            graphPlotInfoManager.SetCurrentPosition(0);
            this.hScrollBar_graph.hScrollBar.Value = 0;

            // Clears the graph area's cache before UpdateDisplay redraws with the new plot data.
            this.graphArea.InitializeCache();
            UpdateDisplay();
            this.hScrollBar_graph.SetPageButtonVisible(true);

            this.c1FlexGrid_loggingList.Visible = true;
            this.graphArea.Visible = true;
            this.c1FlexGrid_loggingListForTimeInterval.Visible = false;
            this.graphAreaForTimeInterval.Visible = false;

            // Time-interval state is disposed only after every read of graphInfoMap above is done.
            DisposeGraphInfoMap();

            // ラベルの表示切替
            UpperLowerTextBoxVisibleChange(false, true);
        }

        /// <summary>
        /// Unlike the time-interval worker, this one shows the out-of-memory message itself from
        /// the worker thread and leaves e.Result unset.
        /// </summary>
        private void createGraphPlotInfoManager_DoWork(object sender, DoWorkEventArgs e)
        {
            GraphPlotInfoManagerConverter.BGWorkerInfo workerInfo = e.Argument as GraphPlotInfoManagerConverter.BGWorkerInfo;
            if (workerInfo == null)
            {
                return;
            }

            try
            {
                workerInfo.GraphInfo.PlotInfo = GraphPlotInfoManagerConverter.CreateGraphPlotInfoManager(workerInfo.GraphInfo.PlotInfoForTI, workerInfo.GraphInfo.Setting);
            }
            catch (OutOfMemoryException)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                workerInfo.Result = false;
                return;
            }
            workerInfo.Result = true;
        }

        /// <summary>
        /// Only closes the dialog; failure is signalled solely through workerInfo.Result.
        /// </summary>
        private void createGraphPlotInfoManager_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Select();

            if (progressForm != null)
            {
                progressForm.Close();
                progressForm = null;
            }
        }

        /// <summary>
        /// Turns a time-interval cursor time back into an equal-interval index. A time inside a
        /// sampling-loss or invalid span maps to 0; otherwise it scans all samples and takes the
        /// first exact DateTime match. If nothing matches, -1 is passed on. For example, a time
        /// equal to the fifth sample's timestamp gives index 4.
        /// </summary>
        private void SetCursorPositionToGraphPlotInfoManager(GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI, GraphPlotInfoManager graphPlotInfoManager, bool isMultiCursor)
        {
            DateTime positionTime;
            if (!isMultiCursor)
            {
                positionTime = graphPlotInfoManagerForTI.CursorPositionTime;
            }
            else
            {
                positionTime = graphPlotInfoManagerForTI.MultiCursorPositionTime;
            }

            int index = -1;
            if ((graphPlotInfoManagerForTI.IsLossSamplingSpan(positionTime)) || (graphPlotInfoManagerForTI.IsInvaridSpan(positionTime)))
            {
                // 脱落区間や飛び越え区間なら、0に合わせる。
                index = 0;
            }
            else
            {
                for (int i = 0; i < graphPlotInfoManager.AllDataLength; i++)
                {
                    GraphPlotInfo graphPlotInfo = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);
                    // Exact equality is required, so a time that falls between two samples matches
                    // neither and leaves the index at -1.
                    if (positionTime == graphPlotInfo.DateTime)
                    {
                        index = i;
                        break;
                    }
                }
            }

            if (!isMultiCursor)
            {
                graphPlotInfoManager.SetCursorPos(index);
            }
            else
            {
                graphPlotInfoManager.SetMultiCursorPos(index);
            }
        }

        #endregion

        #region ラベルトリガ

        /// <summary>
        /// Clears all four label menu checks and checks only the chosen one, then applies the kind
        /// to every graph in graphInfoMap before redrawing.
        /// </summary>
        private void SetTimeLabelForTimeInterval(Common.Definition.TIME_LABEL_KIND timeLabelKind, MenuItemStatus menuItem)
        {
            ViewTimeLabelTimeMenuItemStatus.Checked = false;
            ViewTimeLabelIndexMenuItemStatus.Checked = false;
            ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
            ViewTimeLabelDateMenuItemStatus.Checked = false;
            menuItem.Checked = true;

            foreach (GraphInfo graphInfo in graphInfoMap.Values)
            {
                graphInfo.Setting.UserSetting.TimeLabelKind = timeLabelKind;
            }

            UpdateGraphAreaForTimeInterval();
        }

        protected virtual void ViewTimeLabelTimeMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelTimeForTimeInterval();
        }
        protected void OnTimeLabelTimeForTimeInterval()
        {
            // Choosing the kind that is already active does nothing.
            if (ViewTimeLabelTimeMenuItemStatus.Checked)
            {
                return;
            }
            SetTimeLabelForTimeInterval(Common.Definition.TIME_LABEL_KIND.TIME, ViewTimeLabelTimeMenuItemStatus);
        }

        protected virtual void ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelDateTimeForTimeInterval();
        }

        protected void OnTimeLabelDateTimeForTimeInterval()
        {
            // Choosing the kind that is already active does nothing.
            if (ViewTimeLabelDatetimeMenuItemStatus.Checked)
            {
                return;
            }
            SetTimeLabelForTimeInterval(Common.Definition.TIME_LABEL_KIND.DATETIME, ViewTimeLabelDatetimeMenuItemStatus);
        }

        protected virtual void ViewTimeLabelDateMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelDateForTimeInterval();
        }

        protected void OnTimeLabelDateForTimeInterval()
        {
            // Choosing the kind that is already active does nothing.
            if (ViewTimeLabelDateMenuItemStatus.Checked)
            {
                return;
            }
            SetTimeLabelForTimeInterval(Common.Definition.TIME_LABEL_KIND.DATE, ViewTimeLabelDateMenuItemStatus);
        }

        protected virtual void ViewTimeLabelIndexMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelIndexForTimeInterval();
        }

        /// <summary>
        /// INDEX is never applied in this mode; the user only sees the message, and the menu and
        /// settings are left as they are.
        /// </summary>
        protected void OnTimeLabelIndexForTimeInterval()
        {
            // T-H形式表示時はインデックスラベルを表示できないため、メッセージを表示する
            MessageBoxEx.Show(Program.ThisApplication,
                    Resources.VIEWER_MSG_COULD_NOT_SHOW_INDEX_LABEL_TIME_INTERVAL,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
        }

        #endregion

        #region 言語切替

        /// <summary>
        /// fileIndex is a zero-based position in graphInfoMap.Values: the loop calls MoveNext
        /// fileIndex + 1 times, so 0 lands on the first entry and 2 on the third. The menu checks
        /// are moved even when the code page itself is not changed.
        /// </summary>
        private void SetLanguageForTimeInterval(int codePage, MenuItemStatus selectedMenuItemStatus, int fileIndex)
        {
            ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
            ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
            ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
            ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
            ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
            ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
            selectedMenuItemStatus.Checked = true;

            IEnumerator enumerator = this.graphInfoMap.Values.GetEnumerator();
            for (int i = 0; i <= fileIndex; i++)
            {
                enumerator.MoveNext();
            }
            // A setting marked IsApplyUTF16LE keeps its code page, and a null setting is skipped;
            // the list, graph area and status bar are refreshed in either case.
            GroupSetting setting = (enumerator.Current as GraphInfo).Setting;

            // UTF-16LE固定のときコードページを変更しない
            if (setting != null && !setting.IsApplyUTF16LE)
            {
                // 設定を書き換える
                setting.CurrentCodePage = codePage;
            }

            // 更新
            UpdateLoggingListForTimeInterval(true);
            // The graph area and status bar are refreshed after the list, so all three show text
            // decoded with the same code page.
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
        }

        /// <summary>
        /// The menu's UserObject must parse as an int file index; when it is null or not numeric,
        /// the command is ignored.
        /// </summary>
        protected virtual void ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            int fileIndex;
            if(int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageJapanseForTimeInterval(fileIndex);
            }
        }

        protected void OnSelectLanguageJapanseForTimeInterval(int fileIndex)
        {
            // The check is shared by all files, so choosing an already-checked language does
            // nothing even when it is meant for another file.
            if (ViewSelectLanguageJapaneseMenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN, ViewSelectLanguageJapaneseMenuItemStatus, fileIndex);
        }

        protected virtual void ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // Same file-index parsing as the Japanese handler; an unparseable UserObject ignores
            // the command.
            int fileIndex;
            if (int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageSimplifiedChineseForTimeInterval(fileIndex);
            }
        }

        protected void OnSelectLanguageSimplifiedChineseForTimeInterval(int fileIndex)
        {
            // An already-checked item returns without changing any file's code page.
            if (ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHS, ViewSelectLanguageSimplifiedChineseMenuItemStatus, fileIndex);
        }

        protected virtual void ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            int fileIndex;
            // Same file-index parsing as the Japanese handler; an unparseable UserObject ignores
            // the command.
            if (int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageTraditionalChineseForTimeInterval(fileIndex);
            }
        }

        protected void OnSelectLanguageTraditionalChineseForTimeInterval(int fileIndex)
        {
            // An already-checked item returns without changing any file's code page.
            if (ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHT, ViewSelectLanguageTraditionalChineseMenuItemStatus, fileIndex);
        }

        protected virtual void ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            int fileIndex;
            // Same file-index parsing as the Japanese handler; an unparseable UserObject ignores
            // the command.
            if (int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageEnglishForTimeInterval(fileIndex);
            }
        }

        protected void OnSelectLanguageEnglishForTimeInterval(int fileIndex)
        {
            // An already-checked item returns without changing any file's code page.
            if (ViewSelectLanguageEnglishMenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_ENG, ViewSelectLanguageEnglishMenuItemStatus, fileIndex);
        }

        protected virtual void ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            int fileIndex;
            // Same file-index parsing as the Japanese handler; an unparseable UserObject ignores
            // the command.
            if (int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageKoreanForTimeInterval(fileIndex);
            }
        }

        protected void OnSelectLanguageKoreanForTimeInterval(int fileIndex)
        {
            // An already-checked item returns without changing any file's code page.
            if (ViewSelectLanguageKoreanMenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_KOR, ViewSelectLanguageKoreanMenuItemStatus, fileIndex);
        }

        #endregion

        #region Unicode切替

        protected virtual void ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            int fileIndex;
            // UTF-8 goes through the same language path; only the code page and the menu item
            // differ.
            if (int.TryParse(e.UserObject == null ? string.Empty : e.UserObject.ToString(), out fileIndex))
            {
                OnSelectLanguageUnicode8ForTimeInterval(fileIndex);
            }
        }
        protected void OnSelectLanguageUnicode8ForTimeInterval(int fileIndex)
        {
            // An already-checked item returns without changing any file's code page.
            if (ViewSelectLanguageUnicode8MenuItemStatus.Checked)
            {
                return;
            }
            SetLanguageForTimeInterval((int)Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8, ViewSelectLanguageUnicode8MenuItemStatus, fileIndex);
        }
        #endregion

    }
}
