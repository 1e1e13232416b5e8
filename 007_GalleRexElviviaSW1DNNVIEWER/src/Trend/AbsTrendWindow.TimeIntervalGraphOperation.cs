/*
 * Lays out, scales and moves each signal's graph strip in the time-interval trend view, runs the
 * cursor-jump dialog, and edits a signal's upper and lower limits in two floating text boxes. Each
 * signal strip is stored as two fractions of the graph canvas height, RatioOfDrawY for its top and
 * RatioOfDrawHeight for its height, and these are converted to pixels only when measured or drawn.
 * Cursor jumps read the manager of the selected grid row and then shift the cursor and the visible
 * time window of every loaded file by the same offset. Most operations end with
 * UpdateGraphAreaForTimeInterval and UpdateMenuItems to redraw the view and refresh the menus.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using BaseExtensions;
using DrawUtil = GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.FileUtil;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region convert time interval

        /// <summary>グラフを重ねて表示する</summary>
        private void OverlapGraphForTimeInterval()
        {
            // The counts of visible analog and digital signals size the shared strips: every
            // analog signal shares one strip and every digital signal gets its own row below it.
            int analogCount = this.GetVisibleAnalogSignalCount();
            int digitalCount = this.GetVisibleDigitalSignalCount();

            // 1信号あたりの描画高さ比を算出する
            int analogNum, digitalNum;
            // GetOneSignalDrawRatio returns relative weights for one analog and one digital
            // signal, and these weights are used below to split the canvas.
            DrawUtil.GetOneSignalDrawRatio(this.graphAreaForTimeInterval.Height, analogCount, digitalCount, out analogNum, out digitalNum);

            // 描画高さ
            float drawHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();

            // アナログ、デジタル1信号あたりの高さ
            float newDrawHeight = drawHeight 
                                    * (analogNum + digitalNum)
                                    / (analogCount * analogNum + digitalCount * digitalNum);

            // Simplified, analogHeight = analogNum*analogCount/(analogCount*analogNum +
            // digitalCount*digitalNum) and digitalHeight = digitalNum/(the same denominator). For
            // example, 2 analog and 3 digital signals with weights 2 and 1 give a denominator of
            // 7, so analogHeight = 4/7 and each digital row = 1/7.
            float digitalHeight = 0f;
            float analogHeight = 0f;
            // All analog signals get the same height and a top of 0, so they overlap in one strip
            // at the top of the canvas.
            analogHeight = (float)analogNum / (float)(analogNum + digitalNum) * (newDrawHeight / drawHeight) * analogCount;//10002016_change
            // This is the height fraction of one digital row. Digital rows are stacked one under
            // another below the analog strip.
            digitalHeight = (float)digitalNum / (float)(analogNum + digitalNum) * (newDrawHeight / drawHeight);//10002016_change
            float bitDrawY = 0f;

            // 2位置算出
            bitDrawY = analogHeight;
            // The loop starts at row 1, so row 0 of the grid is never laid out. Rows are visited
            // in grid order, so the digital rows stack in the same order as the grid.
            for (int r = 1; r < this.c1FlexGrid_loggingListForTimeInterval.Rows.Count; r++)
            {
                // Rows with node level 0 are passed over, so only rows with a node level above 0
                // get a layout.
                if (this.GetNodeLevel(r) == 0)//10002142_WLGL仕様対応
                {
                    continue;
                }

                // Hidden signals keep their old ratios, and they do not move the stacking position
                // of the digital rows.
                SignalSetting signalSetting = this.GetSignalSetting(r);
                if (signalSetting.IsVisible == false)
                {
                    continue;
                }

                // With the example above, the three BIT signals get tops of 4/7, 5/7 and 6/7, and
                // the last one ends at 7/7, so together the strips fill the whole canvas.
                if (signalSetting.Config.DataType == Define.DATA_TYPE.BIT)//10002016_change
                {
                    // Each digital row takes the next free slot, and bitDrawY then moves down by
                    // one row height.
                    signalSetting.RatioOfDrawHeight = digitalHeight;
                    signalSetting.RatioOfDrawY = bitDrawY;
                    bitDrawY += signalSetting.RatioOfDrawHeight;
                }
                else
                {
                    // Analog signals always start at the top of the canvas, which is what makes
                    // them overlap.
                    signalSetting.RatioOfDrawY = 0.0f;
                    signalSetting.RatioOfDrawHeight = analogHeight;
                }
            }

            // フルスケールにするとき、補間エリアが表示状態だったらあらかじめ非表示にしておく
            if (this.textBox_upper.Visible)
            {
                // The limit edit boxes are placed using the old strip positions, so they are
                // hidden before the layout on screen changes.
                this.UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
            }

            // 画面更新
            this.UpdateGraphAreaForTimeInterval();
            // The graph is redrawn first and the menus are refreshed after it, so menu states that
            // depend on the layout see the new ratios.
            this.UpdateMenuItems();
        }

        #endregion

        #region jump cursor

        /// <summary>
        /// カーソルジャンプメニュー押下時の処理
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        private void TrendJumpCursorMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // Only opens the dialog. Any cursor movement happens later, through the callbacks that
            // the dialog invokes.
            this.ShowJumpCursorDialogForTimeInterval();
        }

        #region ジャンプカーソルウィンドウ表示

        /// <summary>
        /// カーソルジャンプ設定ダイアログ表示
        /// </summary>
        private void ShowJumpCursorDialogForTimeInterval()
        {
            // The grid row that is selected when the dialog opens gives the reference manager for
            // the index and time shown in the dialog.
            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            GraphPlotInfoManagerForTimeInterval plotInfoManager = this.GetGraphPlotInfoManagerForTimeInterval(r);
            DateTime currentCursorPosition = plotInfoManager.CursorPositionTime;
            // Converts the red cursor time into an index in the plot data, so the dialog can show
            // both the index and the time of the current position.
            uint currentCursorIndex = plotInfoManager.GetPlotInfoIndex(false, currentCursorPosition);

            // ダイアログ表示
            JumpCursorForm jumpCursorForm = new JumpCursorForm(currentCursorIndex, currentCursorPosition);
            // The three jump callbacks return true only when the cursor actually moved, so the
            // dialog can tell a real jump from a jump to the same position.
            jumpCursorForm.OnJumpCursorByDateTime = this.OnJumpCursorByDateTimeForTimeInterval;
            jumpCursorForm.OnJumpCursorByIndex = this.OnJumpCursorByIndexForTimeInterval;
            jumpCursorForm.OnJumpCursorByValue = this.OnJumpCursorBySearchValueForTimeInterval;//10002835_change
            jumpCursorForm.SelectedFileChanged += this.OnSelectedFileChangedForTimeInterval;
            jumpCursorForm.SelectedDataChanged += this.OnSelectedDataChangedForTimeInterval;

            // Every loaded file's group setting is passed to the dialog, keyed by file name, and
            // is run through GetCopiedGroupSetting before it is added.
            foreach (string keyFileName in this.graphInfoMap.Keys)//10002835_change
            {
                jumpCursorForm.GroupSettingMap.Add(keyFileName, this.GetCopiedGroupSetting(this.graphInfoMap[keyFileName].Setting));
            }

			// Creates the value-search settings on the first opening only, so the value tab shows
			// the same entries each time the dialog is reopened. Once this has run,
			// valueTabSetting is no longer null.
			this.valueTabSetting = this.valueTabSetting ?? new JumpCursorForm.JumpCursorInfoByValue();//10002844_change
			jumpCursorForm.ValueTabSetting = this.valueTabSetting;

            // The blue cursor can only be targeted when the multi-cursor menu item is both checked
            // and enabled.
            if ((this.ViewMultipleCursorMenuItemStatus.Checked) && (this.ViewMultipleCursorMenuItemStatus.Enable))
            {
                jumpCursorForm.IsMultiCursorEnabled = true;
            }

            // Modal: the callbacks wired above run while this call is blocked, and the window is
            // redrawn by those callbacks rather than after the dialog closes.
            jumpCursorForm.ShowDialog(this);
        }

        /// <summary>
        /// Fills the dialog's event arguments with the index and time range of the chosen file. The
        /// dialog receives these values back through the same object.
        /// </summary>
        private void OnSelectedFileChangedForTimeInterval(object sender, JumpCursorForm.JumpCurosrFormEventArgs e)
        {
            // 選択フォルダに該当信号がなかったとき
            if (e == null)
            {
                return;
            }

            // まだダイアログのパラメータに情報が入っていなかったら、現在表示しているファイルの情報を入れる
            string keyFileName = string.IsNullOrEmpty(e.KeyFileName) ? GetKeyFileName(this.GetGroupSetting(this.c1FlexGrid_loggingListForTimeInterval.Row)) : e.KeyFileName;//10002835_change

            // All five values come from the same file entry, so the dialog's index and time ranges
            // always describe one file. A key that is not in graphInfoMap throws here.
            e.MinIndex = this.graphInfoMap[keyFileName].PlotInfoForTI.GraphPlotInfoArray.MinIndex;
            e.MaxIndex = this.graphInfoMap[keyFileName].PlotInfoForTI.GraphPlotInfoArray.MaxIndex;
            e.StartDateTime = this.graphInfoMap[keyFileName].PlotInfoForTI.GraphPlotInfoArray.MinDateTime;
            e.EndDateTime = this.graphInfoMap[keyFileName].PlotInfoForTI.GraphPlotInfoArray.MaxDateTime;
            // The resolved key is written back, so the dialog keeps the file name even when it
            // sent an empty key and the selected row's file was used.
            e.KeyFileName = keyFileName;

            // SearchSignal countとRowの場所の連動を保つためのデータ//10002835_add
            e.FocusSignalNo = this.graphInfoMap[keyFileName].Setting.UserSetting.FocusSignalNo;
        }

        /// <summary>
        /// Records which signal the dialog focuses on and selects that signal's row in the grid.
        /// </summary>
        private void OnSelectedDataChangedForTimeInterval(object sender, JumpCursorForm.JumpCurosrFormEventArgs e)
        {
            // 選択データに該当信号がなかったとき
            if (e == null)
            {
                return;
            }

            // SearchSignal countとRowの場所の連動を保つための個別保存データをクリア//10002835_add
            foreach (KeyValuePair<string, GraphInfo> infoMap in this.graphInfoMap)
            {
                // At most one file keeps a FocusSignalNo after this, because every file is reset
                // to -1 before the chosen file gets its number.
                infoMap.Value.Setting.UserSetting.FocusSignalNo = -1;
            }

            // 新しいSearchTermを登録//10002835_add
            this.graphInfoMap[e.KeyFileName].Setting.UserSetting.FocusSignalNo = e.FocusSignalNo;

            // 選択されたファイルをフォーカスする
            int row = this.GetGridFileRowIndex(e.KeyFileName) + 1;

            // Signal rows follow their file's row in grid order. For example, if the file row is 5
            // and the third shown signal (i = 2) has the searched number, row 8 is selected. If no
            // shown signal matches, the selected row stays as it was.
            for (int i = 0; i < this.graphInfoMap[e.KeyFileName].Setting.ShowSignalCount; i++, row++)
            {
                // 検索信号番号と同じだったら
                if (e.FocusSignalNo == this.graphInfoMap[e.KeyFileName].Setting[i].Config.No)
                {
                    // Changing the grid's Row changes which manager and settings later jump
                    // callbacks read, since they all start from the selected row.
                    this.c1FlexGrid_loggingListForTimeInterval.Row = row;
                    return;
                }
            }
        }

        /// <summary>
        /// The searcher turns the dialog's date and time into a jump time. The red or blue cursor
        /// of the selected row is compared with it to decide whether anything needs to move.
        /// </summary>
        private bool OnJumpCursorByDateTimeForTimeInterval(JumpCursorForm.JumpCursorInfoByDateTime info)
        {
            if (info == null)
            {
                return false;
            }

            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            GraphPlotInfoManagerForTimeInterval plotInfoManager = this.GetGraphPlotInfoManagerForTimeInterval(r);
            LoggingDataSearcherForTimeInterval searcher = new LoggingDataSearcherForTimeInterval(plotInfoManager);

            DateTime jumpTime = searcher.GetJumpPositionDateTimeByDateTime(info);

            // No cursor position change
            if ((info.CursorKind == JumpCursorForm.JumpCursorKind.Red
                    && jumpTime == plotInfoManager.CursorPositionTime) ||
                (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue
                    && jumpTime == plotInfoManager.MultiCursorPositionTime))
            {
                // A jump to the position the chosen cursor already has changes nothing on screen
                // and returns false, so the dialog can tell that the cursor did not move.
                return false;
            }

            // 読み込んでいる全ての信号、全てのカーソルの現在位置をジャンプ先の時刻で更新する
            this.ReflectCursorJumpDateTime(plotInfoManager, jumpTime, info.CursorKind);

            // 表示状態の更新
            this.UpdateDisplayForCursorJump(plotInfoManager, jumpTime);

            // Cursors are shifted before the view is scrolled. ReflectCursorJumpDateTime measures
            // the offset from the row's current cursor, so that reading has to come before the
            // cursor changes.
            return true;

        }

        /// <summary>
        /// Same sequence as the date-and-time jump, except that the searcher derives the jump time
        /// from an index in the plot data.
        /// </summary>
        private bool OnJumpCursorByIndexForTimeInterval(JumpCursorForm.JumpCursorInfoByIndex info)
        {
            if (info == null)
            {
                return false;
            }

            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            GraphPlotInfoManagerForTimeInterval plotInfoManager = this.GetGraphPlotInfoManagerForTimeInterval(r);
            LoggingDataSearcherForTimeInterval searcher = new LoggingDataSearcherForTimeInterval(plotInfoManager);

            // The result is still a DateTime, so the comparison, the cursor shift and the scroll
            // below work on times and not on indexes.
            DateTime jumpTime = searcher.GetJumpPositionDateTimeByIndex(info);

            // No cursor position change
            if ((info.CursorKind == JumpCursorForm.JumpCursorKind.Red
                    && jumpTime == plotInfoManager.CursorPositionTime) ||
                (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue
                    && jumpTime == plotInfoManager.MultiCursorPositionTime))
            {
                // Returning false here leaves every cursor and the visible range unchanged.
                return false;
            }

            // 読み込んでいる全ての信号、全てのカーソルの現在位置をジャンプ先の時刻で更新する
            this.ReflectCursorJumpDateTime(plotInfoManager, jumpTime, info.CursorKind);

            // 表示状態の更新
            this.UpdateDisplayForCursorJump(plotInfoManager, jumpTime);

            // True tells the dialog that the cursor of the chosen kind moved.
            return true;
        }

        //10002835_add
        /// <summary>
        /// 値検索によるカーソルジャンプのイベントハンドラー
        /// </summary>
        /// <param name="info">カーソル値検索のカーソル値情報</param>
        /// <returns>カーソル位置が変わった場合true</returns>
        private bool OnJumpCursorBySearchValueForTimeInterval(JumpCursorForm.JumpCursorInfoByValue info)
        {
            // With no search information there is nothing to search for, and the cursor is left
            // where it is.
            if (info == null)
            {
                return false;
            }

            // 最後の値検索の情報を保持する//10002812_change
            if (this.valueTabSetting != null)
            {
                // The field is replaced only when it already holds settings.
                // ShowJumpCursorDialogForTimeInterval creates it before the dialog opens, so
                // during a dialog session the last search is kept for the next opening.
                this.valueTabSetting = info;
            }



            // Reads both the plot manager and the group setting from the selected row, so the
            // signals being searched come from that row's file.
            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            GraphPlotInfoManagerForTimeInterval plotInfoManager = this.GetGraphPlotInfoManagerForTimeInterval(r);
            GroupSetting setting = this.GetGroupSetting(r);
            
            
            //10002835_add
            int focusSignalNo = setting[info.FocusShowIndex].Config.No;
            // The show index chosen in the dialog is mapped to the signal's Config.No, which is
            // then used as a 1-based index into AllSignals. For example, Config.No 3 reads
            // AllSignals[2].
            SignalSetting compSignal = (SignalSetting)setting.AllSignals[focusSignalNo - 1];//10002874_change

            int compSignalNo = setting[info.CompShowIndex].Config.No;
            // Same mapping for the comparison index. The result goes into judgeSignal, while the
            // focus index above goes into compSignal.
            SignalSetting judgeSignal = (SignalSetting)setting.AllSignals[compSignalNo - 1];//10002874_change
            LoggingDataSearcherForTimeInterval searcher = new LoggingDataSearcherForTimeInterval(plotInfoManager);

            // The searcher uses the two signals and the criteria in info to pick the time to jump
            // to.
            DateTime jumpTime = searcher.GetJumpPositionDateTimeByValue(info, compSignal, judgeSignal);                      

            // No cursor position change
            if ((info.CursorKind == JumpCursorForm.JumpCursorKind.Red
                    && jumpTime == plotInfoManager.CursorPositionTime) ||
                (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue
                    && jumpTime == plotInfoManager.MultiCursorPositionTime))
            {
                // No change in position means no redraw and a false result.
                return false;
            }

            //読み込んでいる全ての信号、全てのカーソルの現在位置をジャンプ先の時刻で更新する
            this.ReflectCursorJumpDateTime(plotInfoManager, jumpTime, info.CursorKind);

            //表示状態の更新
            this.UpdateDisplayForCursorJump(plotInfoManager, jumpTime);

            // True is returned only after the cursors have moved and the view has scrolled.
            return true;
        }

        /// <summary>
        /// 全ての信号のカーソル位置をジャンプ先の時刻で更新する
        /// </summary>
        /// <param name="graphPlotInfoManagerForTI">カーソルジャンプを行う行のプロット情報管理オブジェクト</param>
        /// <param name="jumpDateTime">カーソルジャンプ先のDateTime値</param>
        /// <param name="cursorKind">ジャンプするカーソルの種類(赤カーソルか青カーソルか)</param>
        private void ReflectCursorJumpDateTime(GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI, DateTime jumpDateTime, JumpCursorForm.JumpCursorKind cursorKind)
        {
            // Only one of the two offsets is computed, depending on which cursor is being moved.
            TimeSpan ts, tsm;
			// A cursor kind that is neither Red nor Blue moves nothing and refreshes no values.
			if (cursorKind == JumpCursorForm.JumpCursorKind.Red)
            {
                // The offset is measured from the reference row's cursor. For example, with that
                // cursor at 10:00:00 and a jump to 10:00:05, the offset is 5 s.
                ts = jumpDateTime - graphPlotInfoManagerForTI.CursorPositionTime;

                // 表示対象の全ての信号のプロット情報管理オブジェクト
                // 移動量(時間)の分、カーソルポジション(赤カーソルのみ)を移動させる。
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    // Every file moves by the same offset instead of to the same absolute time, so
                    // the time differences between files stay the same. In the example, a file at
                    // 09:59:58 moves to 10:00:03.
                    graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.CursorPositionTime.Add(ts);
                }
            }
            else if (cursorKind == JumpCursorForm.JumpCursorKind.Blue)
            {
                // Same offset rule for the blue cursor, measured from the reference row's
                // MultiCursorPositionTime.
                tsm = jumpDateTime - graphPlotInfoManagerForTI.MultiCursorPositionTime;

                // 表示対象の全ての信号のプロット情報管理オブジェクト
                // 移動量(時間)の分、カーソルポジション(青カーソルのみ)を移動させる。
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    // Only the blue cursor times are moved here. The red cursors stay where they
                    // were.
                    graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.MultiCursorPositionTime.Add(tsm);
                }
            }

            // 読み込んでいる全ての信号の画面更新
            if (cursorKind == JumpCursorForm.JumpCursorKind.Red)
            {
                // false refreshes the values shown for the red cursor.
                this.UpdateCursorValue(false);
            }
            else if (cursorKind == JumpCursorForm.JumpCursorKind.Blue)
            {
                // true refreshes the values shown for the blue cursor.
                this.UpdateCursorValue(true);
            }
        }

        /// <summary>
        /// ジャンプ後の表示位置にスクロールする
        /// </summary>
        /// <param name="graphPlotInfoManagerForTI">カーソルジャンプを行う行のプロット情報管理オブジェクト</param>
        /// <param name="jumpDateTime">カーソルをジャンプさせる時間</param>
        private void UpdateDisplayForCursorJump(GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI, DateTime jumpDateTime)
        {
            // 表示開始時間
            DateTime oldTime = graphPlotInfoManagerForTI.MinDispDateTime;

            //表示が始まる時間を表示スパンの半分減らして、描画エリアの真ん中にカーソルが来るようにする
            DateTime newTime = jumpDateTime.AddTicks(-viewRateListForTimeInterval.CurrentViewSpan.Ticks / 2);

            // 表示開始時間用の差
            TimeSpan ts = newTime - oldTime;

            // The clamping below uses the file with the longest span, so the window limits come
            // from the file that covers the widest time range.
            string keyFileName = GetLongestSpanFileName();//10002835_change
            GraphPlotInfoManagerForTimeInterval pim = this.graphInfoMap[keyFileName].PlotInfoForTI;//10002835_change
            // ts so far centers the jump time in the view. For example, with a 10 s view span, a
            // jump to 10:00:30 and a start of 10:00:00, the new start is 10:00:25 and ts is 25 s.
            DateTime newStartTime = pim.MinDispDateTime + ts;
            DateTime newEndTime = pim.MaxDispDateTime + ts;

            // If the new start would come before the earliest allowed time, or all the data is
            // shorter than one view span, the window is pinned to the earliest allowed start and
            // keeps the full view span.
            if (newStartTime < pim.GetMinDateTimeWithMoveSpan() || pim.GetTotalSpan() < this.viewRateListForTimeInterval.CurrentViewSpan)
            {
                // ts is recomputed from this file's own display start, so it can differ from the
                // offset computed from the reference row above.
                newStartTime = pim.GetMinDateTimeWithMoveSpan();//10002812_add
                                                                //表示が始まる時間を表示スパンだけ足して、表示終了時間もセット
                newEndTime = newStartTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
                
                //graph表示開始時刻の更新
                ts = newStartTime - pim.MinDispDateTime;
            }
            // If the window would run past the last data time while the data is longer than one
            // view span, the end is pinned to that time. This check runs after the start check and
            // can replace its result.
            if (newEndTime > pim.GraphPlotInfoArray.MaxDateTime && pim.GetTotalSpan() > this.viewRateListForTimeInterval.CurrentViewSpan)
            {
                // The start is set one view span before the end, so the window width stays equal
                // to CurrentViewSpan.
                newEndTime = pim.GraphPlotInfoArray.MaxDateTime;
                //表示終了時間から、表示スパンだけ減らして表示開始時間をセット
                newStartTime = newEndTime.Add(-this.viewRateListForTimeInterval.CurrentViewSpan);
                
                //graph表示開始時刻の更新
                ts = newStartTime - pim.MinDispDateTime;
            }


            // 読み込んでいる全ての信号の表示開始時間、表示終了時間をカーソルの移動に合わせて更新する。
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                // All files shift their start and end by the same ts, so their time alignment
                // stays the same after the scroll.
                graphInfo.PlotInfoForTI.MinDispDateTime = graphInfo.PlotInfoForTI.MinDispDateTime.Add(ts);
                graphInfo.PlotInfoForTI.MaxDispDateTime = graphInfo.PlotInfoForTI.MaxDispDateTime.Add(ts);
            }

            // スクロールバー下部の状態更新
            this.SetScrollBarInfo();
            // The scroll bar range is set first and the thumb is placed after it, so the thumb
            // position is measured against the updated range.
            this.AdjustScrollBarThumbPosition();

            // 画面の表示更新
            this.UpdateDisplayForTimeInterval();
        }
        #endregion

        #endregion

        #region upper_lower boundary

        /// <summary>
        /// 上限下限を自動設定する
        /// </summary>
        private void OnAutoUpperLowerBoundByDisplayTermForTimeInterval()
        {
            // true means the limits are computed over the displayed period. The confirmation
            // dialog is shown.
            this.AutoAdjustUpperLowerBoundForTimeInterval(true, true);

            // 画面更新
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateMenuItems();
        }

        /// <summary>
        /// 上限下限を自動設定する
        /// </summary>
        private void OnAutoUpperLowerBoundByStoreTermForTimeInterval()
        {
            // false means the limits are computed over the stored period and not just the
            // displayed part. The confirmation dialog is still shown.
            this.AutoAdjustUpperLowerBoundForTimeInterval(false, true);

            // 画面更新
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateMenuItems();

        }

        /// <summary>
        /// 上限下限を自動設定する
        /// </summary>
        private void AutoAdjustUpperLowerBoundForTimeInterval(bool isDispTerm, bool isShowDialog)
        {
            // Starting from Yes means that a call with isShowDialog false applies the limits to
            // all signals.
            DialogResult dialogResult = System.Windows.Forms.DialogResult.Yes;
            // Yes applies the limits to all signals, No only to the selected row's signal, and
            // Cancel changes nothing.
            if (isShowDialog)
            {
                dialogResult = MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_AUTO_ADJUST_UPPER_LOWER_BOUND, Define.VIEWER_TITLE,
                     MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }

            // No limits the change to the signal on the currently selected grid row.
            if (dialogResult == System.Windows.Forms.DialogResult.No)
            {
                // The selected row gives both the signal and its plot manager, so the limits are
                // computed from that signal's own data.
                int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
                SignalSetting signalSetting = this.GetSignalSetting(r);
                GraphPlotInfoManagerForTimeInterval plotInfoManager = this.GetGraphPlotInfoManagerForTimeInterval(r);

                // isDispTerm is passed on, and decides whether the displayed or the stored period
                // is used.
                plotInfoManager.SetUpperLowerLimit(signalSetting, isDispTerm);
            }
            else if (dialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                // 保存/表示期間(信号単位)の処理
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    // Each file is handled with its own plot manager, so each file's limits come
                    // from that file's data.
                    GroupSetting setting = graphInfo.Setting;
                    GraphPlotInfoManagerForTimeInterval plotInfoManager = graphInfo.PlotInfoForTI;

                    // Only the first ShowSignalCount signals of each group are updated.
                    for (int sCnt = 0; sCnt < setting.ShowSignalCount; sCnt++)
                    {
                        SignalSetting signalSetting = setting[sCnt];

                        // プロット情報の設定
                        plotInfoManager.SetUpperLowerLimit(signalSetting, isDispTerm);
                    }
                }
            }

        }

        /// <summary>
        /// Trend->Upper/Lowerの変更メニュー押下時の処理。//10002664_change
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        protected virtual void TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // false means the call came from the menu, so the position of the mouse is not
            // checked.
            this.EditUpperLowerBoundForTimeInterval(false);
        }

        /// <summary>
        /// Opens two text boxes over the selected signal's label column, so its upper and lower
        /// limits can be edited in place.
        /// </summary>
        protected virtual void EditUpperLowerBoundForTimeInterval(bool isDblClick)
        {
            // Any exception in this block is caught and ignored, and the finally clause still
            // clears the edit lock.
            try
            {
                int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
                SignalSetting signalSetting = this.GetSignalSetting(r);

                // Hidden signals and BIT signals get no edit boxes, because the method returns
                // before anything is shown.
                if (signalSetting.IsVisible == false)
                {
                    return;
                }
                // Only non-BIT signals reach the code that opens the limit editors.
                if (signalSetting.Config.DataType == Define.DATA_TYPE.BIT)
                {
                    return;
                }
                // These are pixel measurements of the selected signal's strip, used below to place
                // the two boxes.
                float drawCanvasHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
                float signalCanvasTop = this.graphAreaForTimeInterval.GetSignalCanvasTop(signalSetting);
                float signalCanvasHeight = this.graphAreaForTimeInterval.GetSignalCanvasHeight(signalSetting);

                // Menu calls always open the editor. A double click opens it only if it lands
                // inside the selected signal's strip.
                bool b = true;
                if (isDblClick)
                {
                    // graphAreaCursorPos holds the last mouse position in the graph area. The
                    // comparison uses whole pixels, from the strip's top to its bottom, both
                    // included.
                    if (this.graphAreaCursorPos.Y >= (int)signalCanvasTop && this.graphAreaCursorPos.Y <= (int)(signalCanvasTop + signalCanvasHeight))
                    {
                        b = true;
                    }
                    else
                    {
                        b = false;
                    }
                }
                // While the boxes are filled, TextChanged events fire. The lock below keeps those
                // events from writing partly updated text back as limits.
                if (b)
                {

                    // UpperLower情報が更新されてもまだ浮いてるtextboxに反映しないように。
                    this.upperLowerChangeLocked = true;//10002404_change

                    // Both limits are formatted as DOUBLE whatever the signal's real type is, so
                    // the two boxes use the same number formatting.
                    string upper = DrawUtil.GetValueString(signalSetting.UpperLimit, Define.DATA_TYPE.DOUBLE);
                    string lower = DrawUtil.GetValueString(signalSetting.LowerLimit, Define.DATA_TYPE.DOUBLE);

                    // An 'E' means the value came out in scientific notation. If only one limit
                    // did, the other is reformatted so that both use the same notation.
                    int indexLower = lower.IndexOf('E');
                    int indexUpper = upper.IndexOf('E');
                    // This runs only if at least one of the two strings contains an 'E'.
                    if (indexLower != -1 || indexUpper != -1)
                    {
                        // 科学記数法で上限の値が出てきた場合、小さい方も科学記数法にする。
                        if (indexLower == -1 && signalSetting.LowerLimit != 0)
                        {
                            // A lower limit of 0 is left in plain notation. Otherwise it is
                            // formatted as "0.0000E+000".
                            lower = NumberFormatConverter.ToString(signalSetting.LowerLimit, "0.0000E+000");
                            indexLower = lower.IndexOf('E');
                            // Removes the character just before the 'E' from the reformatted lower
                            // value.
                            lower = lower.Remove(indexLower - 1, 1);
                        }
                        // 科学記数法で下限の値が出てきた場合、大きい方も科学記数法にする。
                        else if (indexUpper == -1 && signalSetting.UpperLimit != 0)//フルスケール==0&&TIscale==+0.1~0の場合に下限が科学記数法になってしまう不具合解決のため追加
                        {
                            // The same handling for the upper limit: it is converted only if it is
                            // not 0 and is not already in scientific notation.
                            upper = NumberFormatConverter.ToString(signalSetting.UpperLimit, "0.0000E+000");
                            indexUpper = upper.IndexOf('E');
                            upper = upper.Remove(indexUpper - 1, 1);
                        }

                    }

                    // Both boxes have the width of the graph's left offset and sit at the left
                    // edge of the graph area, so they cover the labels of the axis.
                    this.textBox_upper.Width = this.graphAreaForTimeInterval.GetLeftOffset();
                    // The strip's top is relative to the graph area, so the area's Y location is
                    // added to get a position in the window.
                    this.textBox_upper.Top = (int)signalCanvasTop + this.graphAreaForTimeInterval.Location.Y;
                    this.textBox_upper.Left = this.graphAreaForTimeInterval.Location.X;
                    this.textBox_upper.Tag = signalSetting;
                    this.textBox_upper.Text = upper;
                    this.textBox_upper.Visible = true;


                    // The lower box is placed so that its bottom lines up with the strip's bottom.
                    // Its height is taken from the upper box.
                    this.textBox_lower.Width = this.graphAreaForTimeInterval.GetLeftOffset();
                    // For a short strip this can put the lower box above the bottom of the upper
                    // box. The check after the lock is released corrects that.
                    this.textBox_lower.Top = ((int)(signalCanvasTop + signalCanvasHeight) - textBox_upper.Height) + this.graphAreaForTimeInterval.Location.Y;
                    this.textBox_lower.Left = this.graphAreaForTimeInterval.Location.X;
                    this.textBox_lower.Tag = signalSetting;
                    this.textBox_lower.Text = lower;
                    this.textBox_lower.Visible = true;

                    // TextChange(C1FlexGridで)使用するからそのあとにもいちようロック解除//10002404_change
                    this.upperLowerChangeLocked = false;
                    // If the boxes would overlap, the lower box is pushed down to start where the
                    // upper box ends.
                    if (this.textBox_upper.Bottom > this.textBox_lower.Top)
                    {
                        this.textBox_lower.Top = this.textBox_upper.Bottom;
                    }

                    // Focus starts in the upper box, so typing edits the upper limit first.
                    this.textBox_upper.Focus();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clearing the lock again here means that an exception caught above cannot leave
                // later edits blocked.
                this.upperLowerChangeLocked = false;//10002404_change
            }
        }

        /// <summary>
        /// 上限下限編集テキストボックスの文字変更時
        /// </summary>
        protected virtual void textBox_upperLower_TextChangedForTI(object sender, EventArgs e)
        {
            // Set while EditUpperLowerBoundForTimeInterval fills the boxes, so programmatic text
            // changes are not applied as limits.
            if (this.upperLowerChangeLocked)
            {
                // UpperLower情報が更新されてもまだ浮いてるtextboxに反映しないように。
                return;
            }

            // Both boxes hold the same signal in their Tag, so the upper box's Tag is enough to
            // find the signal being edited.
            SignalSetting signalSetting = (SignalSetting)this.textBox_upper.Tag;
            if (signalSetting == null)
            {
                return;
            }

            // 入力テキストの検証＆数値に変換
            object upperValue, lowerValue;

            // 上限下限テキストを変換する
            TrendUtil.ConvertUpperLowerResult result = TrendUtil.ConvertUpperLower(this.textBox_upper.Text, this.textBox_lower.Text, signalSetting.Config.DataType, signalSetting.IsLogScale, out upperValue, out lowerValue);
            // Any result other than OK returns without change, so partial or invalid text leaves
            // the stored limits as they were. The data type and the log-scale flag are passed in
            // to decide what is valid.
            switch (result)
            {
                case TrendUtil.ConvertUpperLowerResult.OK:
                    break;
                default:
                    return;
            }


            // （TextBox_Upper, TextBox_Lowerの入力テキスト内容をもう一回変換して）
            // 変換できたものを上限値、下限値に設定する。
            signalSetting.UpperLimit = (double)Convert.ChangeType(upperValue, typeof(double));
            // Both limits are written together, after both texts have converted, so the two stored
            // limits are never set from different edits.
            signalSetting.LowerLimit = (double)Convert.ChangeType(lowerValue, typeof(double));
                        
            // 画面更新
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateMenuItems();
        }

        /// <summary>
        /// 上限下限編集テキストボックスのキーイベント//10002664_change
        /// </summary>
        private void textBox_upperlower_KeyDownForTI(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return and Escape both close the editor. No other key does anything here.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // The second argument depends on which box had the key: false for the upper box
                // and true for the lower box.
                if ((TextBox)sender == textBox_upper)
                {
                    // Upperのときはそのまま。LowerのほうにFocusをうつせば、LowerLeaveイベントで。
                    this.UpperLowerTextBoxVisibleChangeForTimeInterval(false, false);
                }
                else
                {
                    // Coming from the lower box, the close uses true as its second argument.
                    this.UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
                }

                // もはやGridにKeyPressイベント発生はしない。インサート押したつもりで配信されたためここで処理が必要。
                e.Handled = true;

                // Forces an immediate repaint, so the closed boxes and any new limits show up
                // before the grid repaints.
                this.Refresh();    // リドローをしないと強制(C1FlexGridの再描画が走る前に)アップデート。
            }
        }

        #endregion

        #region wide narrow scale

        /// <summary>
        /// 「ワイド」メニュー押下時の処理
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        protected virtual void TrendWidenGraphMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // true makes the strip 10% taller.
            this.ChangeGraphScaleForTimeInterval(true);
        }

        /// <summary>
        /// 「ナロー」メニュー押下時の処理
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        protected virtual void TrendNarrowGraphMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // false makes the strip 10% shorter.
            this.ChangeGraphScaleForTimeInterval(false);
        }

        /// <summary>
        /// 選択している信号のグラフをWideまたはNarrowする
        /// </summary>
        protected virtual void ChangeGraphScaleForTimeInterval(bool isWide)
        {
            // 選択行の信号設定
            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            // Works on the signal of the selected grid row. Unlike moving the graph, it does not
            // check whether the signal is visible.
            SignalSetting signalSetting = this.GetSignalSetting(r);
            // The change is ±10% of the strip's current height in pixels, and it is not scaled to
            // the canvas height.
            float diff = 0.1f;
            if (isWide == false)
            {
                diff *= -1;
            }

			// 描画エリアの高さ
			float canvasHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();

            // 描画領域が（信号名の高さ＋信号名の下余白＋グラフ最小領域の高さ＋グラフ下余白）を下回らないようにサイズ設定(下余白＝白線が下のグラフ表示が表記される境界線の位置)
            float limitHeight = this.graphAreaForTimeInterval.LabelFont.Height
                                + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN
                                + Define.DRAW_SIGNAL_GRAPH_MINSIZE
                                + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
            // limitHeight is the smallest strip that still fits the signal name, its margins and
            // the smallest graph.
            float signalCanvasHeight = this.graphAreaForTimeInterval.GetSignalCanvasHeight(signalSetting);
            // A strip below that minimum is first raised to it, so the 10% step below starts from
            // a usable height.
            if (signalCanvasHeight < limitHeight)
            {
                // This is the minimum height expressed as a ratio of the canvas, capped at the
                // full canvas height.
                signalSetting.RatioOfDrawHeight = limitHeight / canvasHeight;
                if (signalSetting.RatioOfDrawHeight > 1.0f)
                {
                    signalSetting.RatioOfDrawHeight = 1.0f;
                }
                // If the raised strip would run past the bottom of the canvas, it is moved up so
                // that it ends exactly at the bottom.
                if (signalSetting.RatioOfDrawHeight + signalSetting.RatioOfDrawY > 1.0f)
                {
                    signalSetting.RatioOfDrawY = 1.0f - signalSetting.RatioOfDrawHeight;
                }
            }

            // グラフの表示領域高さを求める
            signalCanvasHeight = this.graphAreaForTimeInterval.GetSignalCanvasHeight(signalSetting);
            // For example, a 100 px strip changes by +10 px when widened and by -10 px when
            // narrowed.
            float wideNarrowRate = signalCanvasHeight * diff;

            // Narrowing never goes below the minimum. For example, with a 42 px strip and a 40 px
            // minimum, -4.2 becomes -2, and a strip already at the minimum gets 0.
            if (signalCanvasHeight + wideNarrowRate < limitHeight)
            {
                // In this case the result is zero or negative, because the strip is already at
                // least limitHeight after the check above.
                wideNarrowRate = limitHeight - signalCanvasHeight;
            }

            // The pixel change is turned back into ratios, and the strip's position is adjusted,
            // in the method below.
            this.CalcSignalDrawingAreaWideNarrowRatioForTimeInterval(signalSetting, wideNarrowRate);

            // フルスケールにするとき、補間エリアが表示状態だったらあらかじめ非表示にしておく
            if (this.textBox_upper.Visible)
            {
                // The limit edit boxes are placed by strip position, so they are hidden before the
                // strip changes on screen.
                this.UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
            }

            // 画面更新
            this.UpdateGraphAreaForTimeInterval();
            // The graph is redrawn with the new ratios, then the menus are refreshed.
            this.UpdateMenuItems();
        }

        /// <summary>
        /// グラフ位置の算出を行う
        /// </summary>
        /// <param name="signalSetting">行の属性管理オブジェクト</param>
        /// <param name="diff">拡大率</param>
        private void CalcSignalDrawingAreaWideNarrowRatioForTimeInterval(SignalSetting signalSetting, float diff)
        {
            // 現在の値
            float rateY = signalSetting.RatioOfDrawY;
            // The old ratios are kept so that several of the clamping branches below can put them
            // back.
            float rateHeight = signalSetting.RatioOfDrawHeight;

			// 画面上に表示する高さで計算する
			// 現在表示しているグラフの位置
			float canvasHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
			// All calculations are done in pixels and turned back into ratios by dividing by
			// canvasHeight, so the limits are checked against the real canvas size.
			float tmpDrawY = canvasHeight * rateY;
			float tmpDrawHeight = canvasHeight * rateHeight;

            // これからセットする、グラフ表示の位置と高さ
            float newHeight = tmpDrawHeight + diff;
            // The normal case grows or shrinks the strip evenly on both sides. For example, with a
            // 500 px canvas, a top at 100 px and a height of 100 px, diff +10 gives a height of
            // 110 and a top of 95, that is ratios 0.19 and 0.22.
            float newDrawY = tmpDrawY - ((newHeight - tmpDrawHeight) / 2);

            // 下限超過
            float limitHeight = this.graphAreaForTimeInterval.LabelFont.Height
                                + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN
                                + Define.DRAW_SIGNAL_GRAPH_MINSIZE
                                + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;

			// 描画エリアの大きさ未調整のため、かならず比率に描画エリアの高さを掛けて画像ピクセルに変換した値を入れること

			// 表示Auto/Wide/Narrowボタンが押されていた場合、反転表示を本来のボタン位置に移動させる
			if( this.isDragWideNarrowDw ) {
				// Downward drag mode changes only the height, so the top stays in place and only
				// the bottom edge moves.
				signalSetting.RatioOfDrawHeight = newHeight / canvasHeight ;
			}
			else if (this.isDragWideNarrowUp) {
				// Upward drag mode moves the top by the whole change, not by half of it.
				newDrawY = tmpDrawY - (newHeight - tmpDrawHeight) / 1;
				signalSetting.RatioOfDrawY =  (newDrawY) / canvasHeight;
				// This is the old bottom edge in pixels. It is kept so that the new height can be
				// measured from the new top to it.
				float LinkedDisplayGraphBottom_tmpDrawY = canvasHeight * rateY + canvasHeight * rateHeight;
				float LinkedDisplayGraphBottom_newDrawY = canvasHeight * signalSetting.RatioOfDrawY;
				// The new height is the distance from the new top to the unchanged bottom, so in
				// this mode only the top edge moves.
				signalSetting.RatioOfDrawHeight = Math.Abs( LinkedDisplayGraphBottom_newDrawY - LinkedDisplayGraphBottom_tmpDrawY ) / canvasHeight;
			}
			// 通常時
			else {
				// Sets both ratios for the centered resize. The clamping below may still change
				// them.
				signalSetting.RatioOfDrawY = newDrawY / canvasHeight;
				signalSetting.RatioOfDrawHeight = newHeight / canvasHeight;
			}

			// 規定サイズで収まる場合は補正する
			if (canvasHeight <= newHeight) {
				// A strip that would be at least as tall as the canvas fills the whole canvas,
				// from the top.
				newDrawY = 0.0f;
				newHeight = canvasHeight;
				signalSetting.RatioOfDrawY = newDrawY / canvasHeight;
				signalSetting.RatioOfDrawHeight = newHeight / canvasHeight;
			}
			// 下限値を超えてしまう場合
			else if (newDrawY + newHeight > canvasHeight) {
				// 表示Auto/Wide/Narrowボタンが押されていた場合、反転表示を本来のボタン位置に移動させる
				if( this.isDragWideNarrowDw ) {
					// In downward drag mode a strip that would pass the bottom keeps its old
					// height instead of being moved.
					signalSetting.RatioOfDrawHeight = rateHeight ;
				}
				else {
					// Otherwise the strip is moved up so that its bottom touches the bottom of the
					// canvas, and its new height is kept.
					newDrawY = canvasHeight - newHeight;
					signalSetting.RatioOfDrawY = newDrawY / canvasHeight;
				}
			}
			// 上限値を超えてしまう場合
			else if (signalSetting.RatioOfDrawY < 0.0f) {
				// 表示Auto/Wide/Narrowボタンが押されていた場合、反転表示を本来のボタン位置に移動させる
				if( this.isDragWideNarrowUp ) {
					// In upward drag mode a top that would go above the canvas undoes the whole
					// resize.
					signalSetting.RatioOfDrawY = rateY ;
					signalSetting.RatioOfDrawHeight = rateHeight ;
				}
				else {
					// Otherwise the strip is pinned to the top of the canvas. Its height ratio
					// stays as set above.
					signalSetting.RatioOfDrawY = 0.0f;
				}
			}

            // 最小グラフ描画高さ未満表示(narrowedGraph==Max or noGraphs)の再補正(=規定サイズで収まる場合すでに補正されている以外の場合)//10002242_change
            else if (newHeight < limitHeight && diff < 0) //narrowedMaximumTime
            {
                // This check runs only when none of the clamps above applied. Narrowing below the
                // minimum height then undoes the step.
                signalSetting.RatioOfDrawY = rateY;
                signalSetting.RatioOfDrawHeight = rateHeight;
            }

            // ↓は極端に縮小するとき用の処理、上のオブジェクトを上端(縦)にだしていないと下まで行かないし進まない//10002232_change
            float bottomRate = this.graphAreaForTimeInterval.Top + this.graphAreaForTimeInterval.TopOffset + canvasHeight * signalSetting.RatioOfDrawY + canvasHeight * signalSetting.RatioOfDrawHeight;
            // Shrinks the height by 0.01% per pass until the strip's bottom, in window pixels, is
            // inside the graph area minus its bottom offset. The top offset is added because the
            // strip's ratios are measured from below that offset.
            while (bottomRate > this.graphAreaForTimeInterval.Top + this.graphAreaForTimeInterval.Height - this.graphAreaForTimeInterval.BottomOffset)
            {
                // while で減らしていく比率は適当//10002232_change
                signalSetting.RatioOfDrawHeight = signalSetting.RatioOfDrawHeight * 0.9999f;
                // The bottom is computed again from the changed ratio on every pass. The loop ends
                // once it is inside the area.
                bottomRate = this.graphAreaForTimeInterval.Top + this.graphAreaForTimeInterval.TopOffset + canvasHeight * signalSetting.RatioOfDrawY + canvasHeight * signalSetting.RatioOfDrawHeight;
            }
         	
        }
        #endregion

        #region up_down graph

        /// <summary>
        /// 「グラフを上に移動」メニュー押下時の処理
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        protected virtual void TrendMoveUpGraphMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // true moves the strip up.
            this.MoveGraphForTimeInterval(true);
        }

        /// <summary>
        /// 「グラフを下に移動」メニュー押下時の処理
        /// </summary>
        /// <param name="sender">CallMenuItemイベントハンドラの第１引数</param>
        /// <param name="e">CallMenuItemイベントハンドラの第２引数</param>
        protected virtual void TrendMoveDownGraphMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e)
        {
            // false moves the strip down.
            this.MoveGraphForTimeInterval(false);
        }

        /// <summary>
        /// 選択している信号のグラフを上または下に移動する
        /// </summary>
        private void MoveGraphForTimeInterval(bool isUp)
        {
            // Works on the signal of the selected grid row. Hidden signals are not moved.
            int r = this.c1FlexGrid_loggingListForTimeInterval.Row;
            SignalSetting signalSetting = this.GetSignalSetting(r);

            if (signalSetting.IsVisible == false)
            {
                return;
            }

            // Screen Y grows downward, so moving up means a negative offset.
            int coefficient = isUp ? -1 : 1;

            float drawHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
            float limitHeight = this.graphAreaForTimeInterval.LabelFont.Height
                                + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN
                                + Define.DRAW_SIGNAL_GRAPH_MINSIZE
                                + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;

            // As in the scale change, a strip below the minimum height is first raised to it,
            // capped at the full canvas and kept within the bottom of the canvas.
            if (drawHeight * signalSetting.RatioOfDrawHeight < limitHeight)
            {
                // This is the minimum height expressed as a ratio of the canvas height.
                signalSetting.RatioOfDrawHeight = limitHeight / drawHeight;
                if (signalSetting.RatioOfDrawHeight > 1.0f)
                {
                    signalSetting.RatioOfDrawHeight = 1.0f;
                }
                if (signalSetting.RatioOfDrawHeight + signalSetting.RatioOfDrawY > 1.0f)
                {
                    signalSetting.RatioOfDrawY = 1.0f - signalSetting.RatioOfDrawHeight;
                }
            }

            // グラフの表示位置の算出
            float diff = (float)(0.01 * coefficient) * drawHeight;
            // Each step is 1% of the canvas height. For example, a 500 px canvas moves the strip
            // by 5 px per call.
            this.CalcSignalDrawingAreaUpDownRatioForTimeInterval(signalSetting, diff);

            // フルスケールにするとき、補間エリアが表示状態だったらあらかじめ非表示にしておく
            if (this.textBox_upper.Visible)
            {
                // The edit boxes are hidden before the move, because they are placed by strip
                // position.
                this.UpperLowerTextBoxVisibleChange(false, true);
            }

            // グラフの表示更新
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateMenuItems();
        }

        /// <summary>
        /// グラフの描画位置の算出を行う
        /// </summary>
        /// <param name="signalSetting">行の属性管理オブジェクト</param>
        /// <param name="diff">グラフの領域位置の移動量</param>
        private void CalcSignalDrawingAreaUpDownRatioForTimeInterval(SignalSetting signalSetting, float diff)
        {
            // Moves the top by diff pixels and then keeps the whole strip inside the canvas,
            // without changing its height.
            float totalHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
            // The new top is computed in pixels from the current ratio, then stored again as a
            // ratio.
            float newDrawY = totalHeight * signalSetting.RatioOfDrawY + diff;
            signalSetting.RatioOfDrawY = newDrawY / totalHeight;
            
            // グラフ位置の指定値が採用サイズを上回らないようにする
            float drawHeight = totalHeight * signalSetting.RatioOfDrawHeight;
            // If the bottom would pass the canvas, the strip is set to end exactly at the bottom.
            // The method returns there, so the top clamp below is skipped.
            if (newDrawY + drawHeight > totalHeight) 
            {
                // For example, with a 500 px canvas and a 100 px strip, the top is set to 400 px.
                newDrawY = totalHeight - drawHeight;
                signalSetting.RatioOfDrawY = newDrawY / totalHeight;
                return;
            }

            // 下限値を上回らないように調整する
            if (signalSetting.RatioOfDrawY < 0.0f)
            {
                // A top that went above the canvas is pinned to 0, and the height is left
                // unchanged.
                signalSetting.RatioOfDrawY = 0.0f;
            }
        }
        #endregion
	}
}
