/*
 * Handles the View-tab menu commands of the time-interval loop-logging trend display. The legend
 * and grid commands flip a menu check and copy it into every shown file's user setting. The
 * logging-data dialog rebuilds which files are shown and then runs one of several display-update
 * sequences. The style-dialog and color commands rewrite settings and, for colors, the registry.
 * Alignment stacks the visible signals down the graph canvas. The shared state is graphInfoMap
 * (files with shown signals), noSelectedGraphInfoMap (files with none), fileNameOrderList (file
 * order) and the rows of c1FlexGrid_loggingListForTimeInterval, where parent rows stand for files
 * and child rows for signals. Handlers change settings first, then refresh the logging list, then
 * the graph area, then the menus, so each refresh sees the new settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;

using C1.Win.C1FlexGrid;
using BaseExtensions;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;


using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	#region AbsTrendWindow.cs
	/// <summary>
	/// Summary description for Trendwindow.
	/// </summary>
	public partial class AbsTrendWindow : GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow
	{
        #region View Method For Time Interval

        /// <summary>
        /// 表示タブの[グラフの凡例]メニューのチェック状態を切り替える。
        /// </summary>
        protected virtual void ViewGraphLegendsMenuItemStatus_OnCallMenuItemForTI(
        		object sender,
        		CallMenuItemEventArgs e
        )
		{
			// The sender and event data are not used; the toggle acts only on the window's current
			// menu state.
			OnGraphLegendsForTimeInterval();
		}

        /// <summary>
        /// 「グラフの凡例」を押下した際の処理。(時間間隔指定ループロギング用)
        /// </summary>
        private void OnGraphLegendsForTimeInterval()
        {
			// The flipped menu check is the single source of the new value, so every file and the
			// legend panel end up in the same state even if the files disagreed before.
			ViewGraphLegendsMenuItemStatus.Checked = ! ViewGraphLegendsMenuItemStatus.Checked;
			foreach(
			    	GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GraphInfo info
			    	in graphInfoMap.Values
			    )
			    {
                // The legend choice is stored in each file's own user setting as well as in the
                // menu, so copies of the setting made later carry it.
                info.Setting.UserSetting.IsGraphLegend = ViewGraphLegendsMenuItemStatus.Checked;
            }
			// The left panel's visibility follows the new check state directly.
			panel_left.Visible = ViewGraphLegendsMenuItemStatus.Checked;
            // Focus goes to the graph area when legends are turned off and to the logging grid
            // when they are turned on.
            if( ! ViewGraphLegendsMenuItemStatus.Checked )
            {
                this.graphAreaForTimeInterval.Focus();
            }
            else
            {
                this.c1FlexGrid_loggingListForTimeInterval.Focus();
            }
        }

        /// <summary>
        /// 表示タブの「全て表示にする」メニューを押下した際に、設定中の折れ線における表示状態のチェック状態を切り替える。
        /// </summary>
        protected virtual void ViewAllCheckedMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            // Passing true marks every child signal row as visible.
            ChangeGraphAllVisibleForTimeInterval(true);
        }

        /// <summary>
        /// 表示タブの「全て非表示にする」メニューを押下した際に、設定中の折れ線における表示状態のチェック状態を切り替える。
        /// </summary>
        protected virtual void ViewAllUncheckedMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            // Passing false marks every child signal row as hidden.
            ChangeGraphAllVisibleForTimeInterval(false);
        }

        /// <summary>
        /// 折れ線の全ての表示状態を一括して変更する (時間間隔指定ループロギング用)
        /// </summary>
        /// <param name="isShow">表示させる?</param>
        private void ChangeGraphAllVisibleForTimeInterval(bool isShow)
        {
            // Starts at row 1, as the other row loops in this class do, so row 0 is never read as
            // a signal.
            for (int row = 1; row < this.c1FlexGrid_loggingListForTimeInterval.Rows.Count; row++)
            {
                NodeLevel nodeLevel = GetNodeLevel(row);
                // Only child rows are passed to GetSignalSetting; parent rows group a file and are
                // skipped.
                if( nodeLevel == NodeLevel.Child )
                {
                    SignalSetting setting = GetSignalSetting(row);
                    setting.IsVisible = isShow;
                }
            }
            // The refreshes run only after every flag is set, so the list, graph and menu enabled
            // states all reflect the full change at once.
            UpdateLoggingListForTimeInterval(false);
            UpdateGraphAreaForTimeInterval();
            UpdateMenuItems();
        }

        /// <summary>
        /// 表示タブの[ロギングデータを選択]メニュー押下時の処理。
        /// "ロギングデータを選択"は、(加工データ※でない)ロギングデータを、サーバーに登録し、サーバーから配信する機能だが、
        /// サーバーの配信状態の確認より時間がかかるため、開始時間と終了時間を決めて、それに含まれるロギングデータ一覧から選択することが可能な機能。
        /// ※加工データ → 該当モデルとN:1の関係で、変数名、周期、要素数、DataRec間隔、ロギング開始時間、ロギング終了時間が同一でサンプリング間隔が等しい
        /// </summary>
        protected virtual void ViewSelectLogginDataMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            ViewSelectLogginDataForTimeInterval();
        }

        /// <summary>
        /// "ロギングデータを選択"メニュー押下時の処理。
        /// "ロギングデータを選択"は、(加工データ※でない)ロギングデータを、サーバーに登録し、サーバーから配信する機能だが、
        /// サーバーの配信状態の確認より時間がかかるため、開始時間と終了時間を決めて、それに含まれるロギングデータ一覧から選択することが可能な機能。
        /// ※加工データ → 該当モデルとN:1の関係で、変数名、周期、要素数、DataRec間隔、ロギング開始時間、ロギング終了時間が同一でサンプリング間隔が等しい
        /// </summary>
        private void ViewSelectLogginDataForTimeInterval()
        {
            // Builds new GraphInfo objects that hold only a setting from GetCopiedGroupSetting and
            // leave PlotInfoForTI unset. The closing step tells these entries apart by that null.
            // A cancelled dialog returns without touching graphInfoMap.
            Dictionary<string, GraphInfo>
                copyGraphInfoMap = new Dictionary<string, GraphInfo>();
            // With no recorded order, the default file name becomes the only key, so the loops
            // below still have one file to look up.
            if (this.fileNameOrderList.Count == 0)
                this.fileNameOrderList.Add(GetDefaultFileName());

            // Walking fileNameOrderList instead of the maps gives the dialog its files in display
            // order. Names found in neither map are skipped. A name found in both maps, or listed
            // twice, makes the second Dictionary.Add throw ArgumentException.
            foreach (string key in this.fileNameOrderList)
            {
                foreach (KeyValuePair<string, GraphInfo> pair in this.graphInfoMap)
                {
                    if (key == pair.Key)
                    {
                        GraphInfo scrInfo = pair.Value;
                        GraphInfo copyInfo = new GraphInfo();
                        copyInfo.Setting = GetCopiedGroupSetting(scrInfo.Setting);
                        copyGraphInfoMap.Add(key, copyInfo);
                    }
                }
                // Files with no shown signals are included as well, so the dialog receives every
                // ordered file, shown or not.
                foreach (KeyValuePair<string, GraphInfo> pair in this.noSelectedGraphInfoMap)
                {
                    if (key == pair.Key)
                    {
                        GraphInfo scrInfo = pair.Value;
                        GraphInfo copyInfo = new GraphInfo();
                        copyInfo.Setting = GetCopiedGroupSetting(scrInfo.Setting);
                        copyGraphInfoMap.Add(key, copyInfo);
                    }
                }
            }

            // The using block disposes the dialog once it has been shown and its result has been
            // applied.
            using (LoggingDataSelectionDialogForm dialog = new LoggingDataSelectionDialogForm(copyGraphInfoMap, GraphPlotFormat.TimeInterval))
            {
                // The dialog gets this window's GetKeyFileName as a delegate for resolving file
                // keys.
                dialog.GetKeyFileName = new LoggingDataSelectionDialogForm.GetKeyFileNameProcess(GetKeyFileName);

                DialogResult result = dialog.ShowDialog(this);
                // Only Cancel returns early; any other dialog result goes on to apply the dialog's
                // map.
                if( result == DialogResult.Cancel )
                {
                    return;
                }
                LoggingDataSelectionDialogClosedProcess(dialog);
            }
        }

        /// <summary>
        /// 表示タブの[ロギングデータを選択]メニュー選択終了後の処理。
        /// </summary>
        private void LoggingDataSelectionDialogClosedProcess(LoggingDataSelectionDialogForm dialog)
        {
            // Both grids stop redrawing while the maps are rebuilt; the finally block turns
            // redrawing back on even when the switch returns early or a step throws.
            this.c1FlexGrid_loggingList.Redraw = false;
            this.c1FlexGrid_loggingListForTimeInterval.Redraw = false;
            try
            {
                Dictionary<string, GraphInfo> visibleGraphInfoMap = new Dictionary<string, GraphInfo>();
                Dictionary<string, GraphInfo> noVisibleGraphInfoMap = new Dictionary<string, GraphInfo>();

                foreach (KeyValuePair<string, GraphInfo> pair in dialog.GraphInfoMap)
                {
                    GroupSetting userSetting = pair.Value.Setting;
                    GraphInfo info = new GraphInfo();
                    // An entry that comes back with a plot manager is used as it is. An entry with
                    // a null one is one of the copies built above, so it gets a fresh GraphInfo
                    // with the dialog's setting and the plot manager from whichever map held the
                    // key. A key in neither map keeps a null PlotInfoForTI.
                    if (pair.Value.PlotInfoForTI != null)
                    {
                        info = pair.Value;
                        // A file the dialog added takes the window's Highlight and Bold Line
                        // state, as the menu handlers give it to every shown file.
                        if (!this.graphInfoMap.ContainsKey(pair.Key))
                        {
                            userSetting.UserSetting.IsHightright = this.ViewHighlightMenuItemStatus.Checked;
                            userSetting.UserSetting.IsBoldLine = this.ViewBoldLineMenuItemStatus.Checked;
                        }
                    }
                    else
                    {
                        info.Setting = userSetting;
                        if (this.graphInfoMap.ContainsKey(pair.Key))
                        {
                            info.PlotInfoForTI = this.graphInfoMap[pair.Key].PlotInfoForTI;
                        }
                        else if (this.noSelectedGraphInfoMap.ContainsKey(pair.Key))
                        {
                            info.PlotInfoForTI = this.noSelectedGraphInfoMap[pair.Key].PlotInfoForTI;
                        }
                    }

                    // The split is by shown-signal count. For example, a file with 3 shown signals
                    // goes to the visible map, and one with 0 goes to the map of files without a
                    // selection.
                    if (userSetting.ShowSignalCount > 0)
                    {
                        visibleGraphInfoMap.Add(pair.Key, info);
                    }
                    else
                    {
                        noVisibleGraphInfoMap.Add(pair.Key, info);
                    }
                }

                // The file order is rebuilt from the order in which the dialog's map enumerates
                // its keys.
                this.fileNameOrderList.Clear();
                foreach (string key in dialog.GraphInfoMap.Keys)
                {
                    this.fileNameOrderList.Add(key);
                }

                // The pattern is computed while graphInfoMap still holds the previous selection,
                // which the case comments below describe as the current display.
                UpdatePattern pattern = GetUpdatePattern(dialog.PlotFormat, visibleGraphInfoMap, dialog.IsDelete);

                this.graphInfoMap = visibleGraphInfoMap;
                this.noSelectedGraphInfoMap = noVisibleGraphInfoMap;

                foreach (KeyValuePair<string, GraphInfo> pair in this.graphInfoMap)
                {
                    GroupSetting userSetting = pair.Value.Setting;
                    foreach (SignalSetting signalSetting in userSetting.AllSignals)
                    {
                        if (signalSetting.IsVisible)
                        {
                            signalSetting.RatioOfDrawY = 0.0f;
                            signalSetting.RatioOfDrawHeight = 0.0f;
                        }
                    }
                }

            	switch ( pattern )
                {
                    case UpdatePattern.PatternA:
                        //現在の表示は全ファイルがグリッドのマルチファイル表示、これから表示するものは全ファイルがグリッドの単一ファイル表示
                        UpdatePatternA();
                        break;
                    case UpdatePattern.PatternB:
                        //現在の表示は全ファイルがグリッドのマルチファイル表示、これから表示するものは全ファイルがグリッドでないの単一ファイル表示
                        UpdatePatternB();
                        break;
                    case UpdatePattern.PatternC:
                        //現在の表示は全ファイルがグリッドの単一ファイル表示、これから表示するものが全ファイルグリッドでないの単一ファイル表示
                        UpdatePatternC();
                        break;
                    case UpdatePattern.PatternD:
                        //現在の表示は全ファイルがグリッドの単一ファイル表示、これから表示するものが単一ファイル表示
                        UpdatePatternD();
                        break;
                    case UpdatePattern.PatternE:
                        //現在の表示は全ファイルがグリッドの単一ファイル表示、これから表示するものが全ファイルがグリッドのマルチファイル表示
                        UpdatePatternE();
                        break;
                    case UpdatePattern.PatternF:
                        //現在の表示は全ファイルがグリッドでないの単一ファイル表示、これから表示するものが全ファイルがグリッドでないの単一ファイル表示
                        UpdatePatternF();
                        break;
                    case UpdatePattern.PatternG:
                        //現在の表示は全ファイルがグリッドでないの単一ファイル表示、これから表示するものが単一ファイル表示
                        UpdatePatternG();
                        break;
                    case UpdatePattern.PatternH:
                        //現在の表示は全ファイルがグリッドでないの単一ファイル表示、これから表示するものが全ファイルがグリッドのマルチファイル表示
                        UpdatePatternH();
                        break;
                    case UpdatePattern.PatternI:
                        //現在の表示は全ファイルがグリッドの単一ファイル表示、これから表示するものが全ファイルがグリッドのマルチファイル表示
                        UpdatePatternI();
                        break;
                    // An unlisted pattern returns without any refresh; the finally block still
                    // restores redrawing.
                    default:
                        return;
                }
            }
            finally
            {
                // Redrawing is turned back on for both grids, matching the two that were
                // suspended.
                this.c1FlexGrid_loggingList.Redraw = true;
                this.c1FlexGrid_loggingListForTimeInterval.Redraw = true;
            }
        }

        /// <summary>
        /// 未表示設定
        /// </summary>
		protected virtual void UpdatePatternD()
		{
            // Switches to single-file mode, then resets line colors to the single-file defaults
            // and line styles for all files.
            this.displayFileCount = DisplayFileCount.Single;

            SetSingleFileDefaultLineColor();
            SetAllFileDefaultLineStyle();

            GraphPlotInfoManagerForTimeInterval plotInfoForTI = GetDefaultGraphInfo().PlotInfoForTI;
            // Sets MoveSpan to zero ticks on the plot manager of the file GetDefaultGraphInfo
            // returns; no other file's manager is changed here.
            plotInfoForTI.MoveSpan = new TimeSpan(0);

            ReflectScalingInfoToGraphForTI();
            SetDefaultViewRateListForTimeInterval();
            SetDefaultCursorPosition();
            // Row 1 is selected without raising the selection-change handler, and this happens
            // before the logging list is rebuilt; patterns F and H do these two steps in the
            // reverse order.
            SetSelectedRowWithOutSelChangeEvent(1);
            UpdateLoggingListForTimeInterval(true);
            // Scroll bar info, display times and alignment are reset in this order before the
            // graph, status bar and multi-cursor values are redrawn from them.
            SetScrollBarInfo();
            InitDispTimeOfGraphPlotInfoManagerForTI();
            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();
		}

        /// <summary>
        /// マルチファイル表示設定
        /// </summary>
		protected virtual void UpdatePatternE()
		{
            // Switches to multiple-file mode; unlike pattern D, colors and styles are set after
            // scaling and view rates and use the multiple-file defaults.
            this.displayFileCount = DisplayFileCount.Multiple;

            ReflectScalingInfoToGraphForTI();
            SetDefaultViewRateListForTimeInterval();
            SetMultipleFileDefaultLineColor();
            SetAllFileDefaultLineStyle();
            SetDefaultCursorPosition();

            SetSelectedRowWithOutSelChangeEvent(1);
            UpdateLoggingListForTimeInterval(true);
            SetScrollBarInfo();
            InitDispTimeOfGraphPlotInfoManagerForTI();
            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();

            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();
		}

        /// <summary>
        /// マルチファイル表示設定
        /// </summary>
		protected virtual void UpdatePatternF()
		{
            // The display-file mode is left unchanged; colors, styles, view rates and cursor
            // positions all return to their defaults.
            ReflectScalingInfoToGraphForTI();
            SetDefaultViewRateListForTimeInterval();
            SetMultipleFileDefaultLineColor();
            SetAllFileDefaultLineStyle();
            SetDefaultCursorPosition();

            UpdateLoggingListForTimeInterval(true);
            SetSelectedRowWithOutSelChangeEvent(1);
            SetScrollBarInfo();
            InitDispTimeOfGraphPlotInfoManagerForTI();
            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();
		}

        /// <summary>
        /// 単一ファイル表示設定
        /// </summary>
		protected virtual void UpdatePatternG()
		{
            // Keeps the current colors, styles, view rates and cursor positions, and only
            // recomputes the values at both cursors.
            ReflectScalingInfoToGraphForTI();

            UpdateCursorValue(true);
            UpdateCursorValue(false);

            UpdateLoggingListForTimeInterval(true);

            // The default file name must be a key of graphInfoMap; otherwise the indexer throws
            // KeyNotFoundException.
            string currentFileName = GetDefaultFileName();
            GroupSetting currentSetting = this.graphInfoMap[currentFileName].Setting;
            // FocusSignalNo is 1-based: a value of 3 reads AllSignals[2].
            SignalSetting currentFocusSetting
                = (SignalSetting)currentSetting.AllSignals[(int)currentSetting.UserSetting.FocusSignalNo - 1];
            int rowIndex = GetGridDataRowIndex( currentFileName, currentFocusSetting);
            // GetGridDataRowIndex gives -1 when the focused signal has no grid row; the selection
            // then falls back to row 1.
            if( rowIndex > -1 )
            {
                SetSelectedRowWithOutSelChangeEvent(rowIndex);
            }
            else
            {
                SetSelectedRowWithOutSelChangeEvent(1);
            }
            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();
		}

        /// <summary>
        /// マルチファイル表示設定
        /// </summary>
		protected virtual void UpdatePatternH()
		{

            ReflectScalingInfoToGraphForTI();
            SetDefaultViewRateListForTimeInterval();
            SetMultipleFileDefaultLineColor();
            SetAllFileDefaultLineStyle();
            SetDefaultCursorPosition();

            UpdateLoggingListForTimeInterval(true);
            SetSelectedRowWithOutSelChangeEvent(1);
            SetScrollBarInfo();
            InitDispTimeOfGraphPlotInfoManagerForTI();
            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();

		    UpdateMenuItems();
		}

        /// <summary>
        /// マルチファイル表示設定
        /// </summary>
        protected virtual void UpdatePatternI()
        {
            ReflectScalingInfoToGraphForTI();
            // Rebuilds the per-file row color map before the logging list is redrawn.
            SetFileRowColorMap();

            UpdateCursorValue( true );
            UpdateCursorValue( false );

            UpdateLoggingListForTimeInterval(true);

            //ロギングデータを選択で1つのグラフが表示される。
            //けれど、そのグラフにはロギングリストで選択中のI/Fがなく、マルチカーソルの値が表示されないことがあった
            //表示中のファイルに選択I/Fがあったらそちらを選択するよう変更。
            string fileName = string.Empty;
            // Takes the first file, in dictionary enumeration order, whose FocusSignalNo is not
            // -1, and reads its focused signal 1-based, as pattern G does.
            SignalSetting targetSetting = null;
            foreach (KeyValuePair<string, GraphInfo> pair in this.graphInfoMap)
            {
                GroupSetting setting = pair.Value.Setting;
                if (setting.UserSetting.FocusSignalNo != -1)
                {
                    fileName = pair.Key;
                    targetSetting = (SignalSetting)setting.AllSignals[(int)setting.UserSetting.FocusSignalNo - 1];
                    break;
                }
            }

            int rowIndex = -1;
            // A row is looked up only when a focused file and signal were found; otherwise
            // rowIndex stays -1 and row 1 is selected.
            if (fileName != string.Empty && targetSetting != null)
            {
                rowIndex = GetGridDataRowIndex(fileName, targetSetting);
            }
            if (rowIndex > -1)
            {
                SetSelectedRowWithOutSelChangeEvent(rowIndex);
            }
            else
            {
                SetSelectedRowWithOutSelChangeEvent(1);
            }

            AlignGraphForTimeInterval();
            UpdateGraphAreaForTimeInterval();
            UpdateStatusBarForTimeInterval();
            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();
        }

        /// <summary>
        /// 表示タブの"[便利機能]グラフ設定を保存"メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewSaveGraphSettingMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            ViewSaveGraphSettingForTimeInterval();
        }

        /// <summary>
        /// "[便利機能]グラフ設定を保存"メニュー押下時の処理。
        /// </summary>
        private void ViewSaveGraphSettingForTimeInterval()
        {
			// Only shows an information message from resources; no setting or file is changed.
			MessageBoxEx.Show(
				Program.ThisApplication,
				Resources.VIEWER_MSG_COULD_NOT_REGIST_VIEW_SETTING_TIME_INTERVAL,
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 表示タブの"[便利機能]グラフ設定一覧呼出し"メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewGraphSettingListMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            ViewGraphSettingListForTimeInterval();
        }

        /// <summary>
        /// "[便利機能]グラフ設定一覧呼出し"メニュー押下時の処理。
        /// </summary>
        private void ViewGraphSettingListForTimeInterval()
        {
			// Shows the resource message for this command in an information box and returns, so no
			// stored setting is applied.
			MessageBoxEx.Show(
				Program.ThisApplication,
				Resources.VIEWER_MSG_COULD_NOT_APPLY_VIEW_SETTING_TIME_INTERVAL,
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 表示タブの"表示設定の自動反映を設定"メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            ViewSetGraphicalDisplaySettingsAutomaticReflectionForTimeInterval();
        }

        /// <summary>
        /// "表示設定の自動反映を設定"メニュー押下時の処理。
        /// </summary>
        private void ViewSetGraphicalDisplaySettingsAutomaticReflectionForTimeInterval()
        {
			// Only informs the user through a message box; the automatic-reflection setting is not
			// touched.
			MessageBoxEx.Show(
				Program.ThisApplication,
				Resources.VIEWER_MSG_COULD_NOT_SET_DISP_SETTING_AUTO_REFLECTION_TIME_INTERVAL,
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 表示タブの"[便利機能]初期設定に戻す"メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            ViewInitializeGraphSettingForTimeInterval();
        }

        /// <summary>
        /// "[便利機能]初期設定に戻す"メニュー押下時の処理。
        /// </summary>
        private void ViewInitializeGraphSettingForTimeInterval()
        {
			// Displays the resource message and returns without resetting any graph setting.
			MessageBoxEx.Show(
				Program.ThisApplication,
				Resources.VIEWER_MSG_COULD_NOT_SET_DEFAULT_SETTING_TIME_INTERVAL,
				GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 表示タブの[表示設定]メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewPropertyMenuItemStatus_OnCallMenuItemForTI(
        		object sender,
        		CallMenuItemEventArgs e
        )
		{
			ShowTrendStyleDialogForTimeInterval();
		}

		/// <summary>
		/// 「表示設定」を押下した際の処理
		/// </summary>
		protected virtual void ShowTrendStyleDialogForTimeInterval()
		{
            // Reads the grid's current row. A parent row is replaced by the next row, its first
            // child, so the category always comes from a signal row; for example, a parent at row
            // 4 makes the code read row 5.
            int rownum = this.c1FlexGrid_loggingListForTimeInterval.Row;
            string fileName = this.GetFileName(rownum);
            // The current row's file must be in graphInfoMap, the map of shown files.
            GroupSetting tempGroupSetting
                = this.graphInfoMap[fileName].Setting;

            if( GetNodeLevel( rownum ) == NodeLevel.Parent )
            {
                rownum++;
            }
            // The IndexInShowSignals cell of that row is cast to int and passed to the dialog as
            // the category.
            int category = (int)( this.c1FlexGrid_loggingListForTimeInterval[ rownum, ( int )LoggingListColumnIndex.IndexInShowSignals ]);

			TrendStyleForm graphProp
                = new TrendStyleForm(tempGroupSetting, category);
				
			// The dialog can raise this event before it closes. Each raise, and a close with OK,
			// runs ReflectGraphPropInfoForTimeInterval, so on OK the final settings are applied
			// once more.
			graphProp.OnApplyTrendStyleEvent
				+= new TrendStyleForm.ApplyTrendStyleEventHandler(									      
                     OnApplyTrendStyleForTimeInterval
				);
			graphProp.FileName = GetFileNameFromGroupSetting(tempGroupSetting);
			if( graphProp.ShowDialog(this) == DialogResult.OK )
			{
				ReflectGraphPropInfoForTimeInterval( graphProp );
			}
		}

        /// <summary>
        /// グラフ設定ダイアログの「OK」押下時の処理
        /// </summary>
        /// <param name="sender">イベント送信元</param>
        /// <param name="e">イベント データ</param>
        protected void OnApplyTrendStyleForTimeInterval(object sender, EventArgs e)
        {
            TrendStyleForm graphProp = (TrendStyleForm)sender;
            ReflectGraphPropInfoForTimeInterval(graphProp);
        }

        /// <summary>
        /// グラフ設定ダイアログで変更されたパラメータをUI、レジストリに反映(時間間隔指定ループロギング用)
        /// </summary>
        /// <param name="graphProp">グラフ設定ダイアログ</param>
        protected void ReflectGraphPropInfoForTimeInterval(TrendStyleForm graphProp)
        {
            // The map key is resolved from the returned setting, and the whole setting object in
            // graphInfoMap is replaced by the dialog's one.
            string fileName = this.GetKeyFileName(graphProp.TrendStyle);

            this.graphInfoMap[fileName].Setting = graphProp.TrendStyle;

            this.c1FlexGrid_loggingListForTimeInterval.Redraw = false;
            // Background and grid colors are spread to all files and to the registry only when the
            // dialog reports a common-style change.
            if (graphProp.IsCommonStyleChanged)
            {
                ReflectGraphAreaColorsForTimeInterval(this.graphInfoMap[fileName].Setting);
            }

            // The per-file row color map is rebuilt only in multiple-file mode.
            if (this.displayFileCount == DisplayFileCount.Multiple)
            {
                SetFileRowColorMap();
            }

            UpdateLoggingListForTimeInterval(true);
            this.c1FlexGrid_loggingListForTimeInterval.Redraw = true;

            // The graph is redrawn after grid redrawing is back on.
            UpdateGraphAreaForTimeInterval();
        }
		
        /// <summary>
        /// 全ての信号線の信号線色が同じかどうか
		/// </summary>
		/// <param name="groupSetting">現在の信号線一覧</param>
		/// <returns>同じ信号線色またはシグナルが0ならtrue</returns>
		private bool IsSameSignalLineColor(GroupSetting groupSetting)
		{
			// Each of the first ShowSignalCount signals is compared with signal 0 after conversion
			// through RgbToColor with ColorGroup.None. For example, colors A, A, B return false at
			// i = 2. The check starts at i = 0, which compares signal 0 with itself.
			int preSignalColor = groupSetting[0].LineColorNum;
			for( int i = 0; i < groupSetting.ShowSignalCount; i++ )
			{
				SignalSetting setting = groupSetting[i];
                if (DrawUtil.RgbToColor(preSignalColor, DrawUtil.ColorGroup.None) != 
                    DrawUtil.RgbToColor(setting.LineColorNum, DrawUtil.ColorGroup.None))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// グラフ設定ダイアログで変更されたパラメータをUI、レジストリに反映
		/// </summary>
		/// <param name="changedGroupSetting">背景色・グリッド色を変更したファイルの信号線設定</param>
        private void ReflectGraphAreaColorsForTimeInterval(GroupSetting changedGroupSetting)
		{
            // A null setting changes nothing, and the registry is not written.
            if (changedGroupSetting == null)
            {
                return;
            }

            // The as cast gives null when the changed setting is not a LoggingSetting.
            LoggingSetting changedLoggingSetting =
                changedGroupSetting as LoggingSetting;

            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                LoggingSetting loggingSetting =
                    graphInfo.Setting as LoggingSetting;
                // Trigger-on, trigger-off and error-detection colors are copied only when both the
                // file's setting and the changed one are LoggingSetting. Otherwise only the
                // background and grid colors are copied; for example, a plain GroupSetting as the
                // source leaves every file's trigger colors untouched.
                if (loggingSetting != null && changedLoggingSetting != null)
                {
                   loggingSetting.SetParameter(
                        changedLoggingSetting.BackColorNum,
                        changedLoggingSetting.GridColorNum,
                        changedLoggingSetting.TriggerOnColorNum,
                        changedLoggingSetting.TriggerOffColorNum,
                        changedLoggingSetting.ErrorDetectionColorNum);
                }
                else
                {
                    graphInfo.Setting.SetParameter(
                        changedGroupSetting.BackColorNum,
                        changedGroupSetting.GridColorNum);
                }
            }

            // The registry is written after every file in memory has been updated. The three
            // trigger and error colors are stored only when the source is a LoggingSetting.
            RegistryAccessor.SetGraphBackgroundColor(changedGroupSetting.BackColorNum);
            RegistryAccessor.SetGraphGridColor(changedGroupSetting.GridColorNum);
            if (changedLoggingSetting != null)
            {
                RegistryAccessor.SetTriggerOnColor(changedLoggingSetting.TriggerOnColorNum);
                RegistryAccessor.SetTriggerOffColor(changedLoggingSetting.TriggerOffColorNum);
                RegistryAccessor.SetErroDetectionColor(changedLoggingSetting.ErrorDetectionColorNum);                
            }

            ChangeGraphAreaColors();
		}

        /// <summary>
        /// グラフ領域に表示する背景色・グリッド色をレジストリから取得し反映させる。(時間間隔指定ループロギング)
        /// </summary>
        /// <remarks>表示色設定変更イベント</remarks>
        protected virtual void AbsTrendWindow_OnReflectGraphAreaColorsForTI(object sender, EventArgs e)
        {
            //Optionsタブの「表示」→「表示」→「グラフの表示色」で設定した"記録位置の背景色"、
            //"記録位置のグリッド色"、"Triggerオンの際の色"、"Triggerオフの際の色"、"Erroの値が検出された際の色"を読み出して
            //各ファイルの属性を書き換えて表示する
            this.ReflectGraphAreaColorsFromRegistryForTimeInterval();
        }

        /// <summary>
        /// グラフ領域に表示する背景色・グリッド色をレジストリから取得し反映させる。(時間間隔指定ループロギング用)
        /// </summary>
        private void ReflectGraphAreaColorsFromRegistryForTimeInterval()
        {
            // Each file's colors are overwritten with the stored registry values, which are read
            // again on every pass of the loop. LoggingSetting files receive five colors and other
            // files two. Menus are not refreshed afterwards.
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                LoggingSetting loggingSetting =
                    graphInfo.Setting as LoggingSetting;
                if (loggingSetting != null)
                {
                   loggingSetting.SetParameter(
                        RegistryAccessor.GetGraphBackgroundColor(),
                        RegistryAccessor.GetGraphGridColor(),
                        RegistryAccessor.GetTriggerOnColor(),
                        RegistryAccessor.GetTriggerOffColor(),
                        RegistryAccessor.GetErroDetectionColor());
                }
                else
                {
                    graphInfo.Setting.SetParameter(
                        RegistryAccessor.GetGraphBackgroundColor(),
                        RegistryAccessor.GetGraphGridColor());
                }
            }
            this.UpdateLoggingListForTimeInterval(true);
            this.UpdateGraphAreaForTimeInterval();
        }

        /// <summary>
        /// 表示タブの[垂直グリッド]メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewVerticalGridMenuItemStatus_OnCallMenuItemForTI(
        		object sender,
        		CallMenuItemEventArgs e
        )
		{
			OnVerticalGridForTimeInterval();
		}

        /// <summary>
        /// 「垂直グリッド」を押下した際の処理。(時間間隔指定ループロギング用)
        /// </summary>
        private void OnVerticalGridForTimeInterval()
        {
			// Same toggle scheme as the legend command; the flag is stored per file and
			// ChangeMenuItemStatus is used in place of UpdateMenuItems.
			ViewVerticalGridMenuItemStatus.Checked = ! ViewVerticalGridMenuItemStatus.Checked;
			foreach(
			    	GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GraphInfo info
			    	in graphInfoMap.Values
			    )
			    {
                info.Setting.UserSetting.IsShowVerticalGrid = ViewVerticalGridMenuItemStatus.Checked;
            }
			UpdateGraphAreaForTimeInterval();
			ChangeMenuItemStatus();
        }

        /// <summary>
        /// 表示タブの[水平グリッド]メニュー押下時の処理。
        /// </summary>
        protected virtual void ViewHorizontalGridMenuItemStatus_OnCallMenuItemForTI(
        		object sender,
        		CallMenuItemEventArgs e
        )
		{
			OnHorizontalGridForTimeInterval();
		}

        /// <summary>
        /// 「水平グリッド」を押下した際の処理。(時間間隔指定ループロギング用)
        /// </summary>
        private void OnHorizontalGridForTimeInterval()
        {
			// Works like the vertical grid toggle, but writes IsShowHorizontalGrid for every shown
			// file.
			ViewHorizontalGridMenuItemStatus.Checked = ! ViewHorizontalGridMenuItemStatus.Checked;
			foreach(
			    	GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GraphInfo info
			    	in graphInfoMap.Values
			    )
			    {
                info.Setting.UserSetting.IsShowHorizontalGrid = ViewHorizontalGridMenuItemStatus.Checked;
            }
			UpdateGraphAreaForTimeInterval();
			ChangeMenuItemStatus();
        }

        /// <summary>
        /// 表示タブの"TREND画面配置整列"メニュー押下時の処理。
        /// </summary>
        protected virtual void TrendGraphAlignmentMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            AlignGraphForTimeInterval();
        }

        /// <summary>
        /// "TREND画面配置整列"メニュー押下時の処理。
        /// </summary>
        private void AlignGraphForTimeInterval()
        {
            // The visible analog and digital counts decide how the canvas height is shared among
            // the signals.
            int analogSignalCount = GetVisibleAnalogSignalCount();
            int digitalSignalCount = GetVisibleDigitalSignalCount();

            int analogDrawRatio;
            int digitalDrawRatio;

            DrawUtil.GetOneSignalDrawRatio(
                graphAreaForTimeInterval.Height,
                analogSignalCount,
                digitalSignalCount,
                out analogDrawRatio,
                out digitalDrawRatio);

            float canvasSize = graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
            // For example, with ratios 3 and 1, 2 analog and 4 digital signals and a canvas of
            // 400: maxDrawSize = 400 × 4 / (2×3 + 4×1) = 160. When no signal is visible the
            // divisor is 0; float division does not throw, and the list below is then empty.
            float maxDrawSize = canvasSize * (analogDrawRatio + digitalDrawRatio) / (analogSignalCount * analogDrawRatio + digitalSignalCount * digitalDrawRatio);

            float analogDrawHeight = 0.0f;
            float digitalDrawHeight = 0.0f;

            // The heights are fractions of the canvas. In the example, analog = 3/4 × 160/400 =
            // 0.3 and digital = 1/4 × 0.4 = 0.1, so 2 × 0.3 + 4 × 0.1 fills exactly 1.0.
            analogDrawHeight = (float)analogDrawRatio / (analogDrawRatio + digitalDrawRatio) * (maxDrawSize / canvasSize);
            digitalDrawHeight = (float)digitalDrawRatio / (analogDrawRatio + digitalDrawRatio) * (maxDrawSize / canvasSize);


            List<SignalAlignItems> alignItemList = GetVisibleSignalAlignItemsList();
            // After sorting, each visible signal starts where the previous one ended. In the
            // example, the analogs sit at 0 and 0.3 and the digitals at 0.6, 0.7, 0.8 and 0.9,
            // with no gaps.
            alignItemList.Sort();
            float offset = 0.0f;

            foreach (SignalAlignItems item in alignItemList)
            {
                // item.i is the grid row the item was built from.
                SignalSetting setting = GetSignalSetting(item.i);
                if (setting.IsVisible)
                {
                    
                    // BIT signals get the digital height; every other data type gets the analog
                    // height.
                    if (setting.Config.DataType == Define.DATA_TYPE.BIT)
                    {
                        setting.RatioOfDrawHeight = digitalDrawHeight;
                    }
                    else
                    {
                        setting.RatioOfDrawHeight = analogDrawHeight;
                    }
                    setting.RatioOfDrawY = offset;
                    offset += setting.RatioOfDrawHeight;
                }
            }

            // An upper text box that is still visible is hidden first, so it does not remain over
            // the re-laid-out graph.
            if (this.textBox_upper.Visible)
            {
                this.UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
            }

            UpdateGraphAreaForTimeInterval();
            UpdateMenuItems();
        }

        /// <summary>
        /// 整列に必要な可視の信号情報のリスト作成する
        /// </summary>
        /// <returns>整列に必要な信号情報のリスト</returns>
        private List<SignalAlignItems> GetVisibleSignalAlignItemsList()
        {
            List<SignalAlignItems> alignItemList = new List<SignalAlignItems>();
            for (int i = 1; i < this.c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++)
            {
                // Any row that is not a parent counts here, while
                // ChangeGraphAllVisibleForTimeInterval tests for Child instead.
                if (GetNodeLevel(i) != NodeLevel.Parent)
                {
                    SignalSetting setting = GetSignalSetting(i);
                    if (setting.IsVisible)
                    {
                        // Each item keeps the grid row, the signal's Config.No and its Y position
                        // as a truncated percentage; for example, 0.357 becomes 35.
                        SignalAlignItems alignItem = new SignalAlignItems(i, setting.Config.No, (int)(setting.RatioOfDrawY * 100));
                        alignItemList.Add(alignItem);
                    }
                }
            }
            return alignItemList;
        }

        /// <summary>
        /// 表示タブの"TREND画面配置重畳"メニュー押下時の処理。
        /// </summary>
        protected virtual void TrendGraphSuperimposeMenuItemStatus_OnCallMenuItemForTI(
                object sender,
                CallMenuItemEventArgs e
                )
        {
            // Runs the overlapping layout in place of the stacked one built by
            // AlignGraphForTimeInterval.
            OverlapGraphForTimeInterval();
        }

        #endregion
    }
    #endregion
}
