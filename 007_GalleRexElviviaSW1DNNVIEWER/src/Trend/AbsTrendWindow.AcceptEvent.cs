/*
 * Handles keyboard, mouse-wheel and context-menu input for the time-interval view of the trend
 * window. It also provides lookups that map rows of the logging list grid to file names, group and
 * signal settings and plot managers. Input handlers take the focused grid row and resolve it
 * through its column-3 text to an entry of graphInfoMap, which is keyed by that file name. They
 * use that entry's time-interval plot manager to work out cursor moves in ticks, then hand off to
 * cursor, scroll and redraw methods. Cursor moves are applied as one time offset to every entry of
 * graphInfoMap. Programmatic row selection detaches the SelChange handler around the change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BaseExtensions;
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend {
    /// <summary>
    /// 傾向画面の抽象クラス。
    /// </summary>
    public partial class AbsTrendWindow : AbsMonitorWindow {

        #region KeyEventHandler

        /// <summary>
        /// 時間間隔画面に対するキー入力イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AbsTrendWindow_KeyDownForTI(object sender, KeyEventArgs e) {
            // Every key is ignored while either bound edit box is shown, so arrow keys and
            // shortcuts go to the box being edited instead of moving the selection or a cursor.
            if ((textBox_lower.Visible == true) || (textBox_upper.Visible == true)) {
                return;
            }
            //
            // カレントスケール対象ファイル変更
            //
            // 上
            if ((e.KeyCode == Keys.Up) && (e.Alt == false) && (e.Control == false) && (e.Shift == false)) {
                // 選択行上
                int row = c1FlexGrid_loggingListForTimeInterval.Selection.r1;
                if (row > 1) {
                    c1FlexGrid_loggingListForTimeInterval.Select(row - 1, 1);
                }
                // Handled is set even when the selection is already at the top, so the arrow key
                // is consumed and gets no further default handling.
                e.Handled = true;
                return;
            }
            // 下
            if ((e.KeyCode == Keys.Down) && (e.Alt == false) && (e.Control == false) && (e.Shift == false)) {
                // 選択行下
                int row = c1FlexGrid_loggingListForTimeInterval.Selection.r1;
                // Moving down stops at the last row, Rows.Count - 1; with 5 rows, a selection on
                // row 4 stays where it is.
                if (row != c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1) {
                    c1FlexGrid_loggingListForTimeInterval.Select(row + 1, 1);
                }
                e.Handled = true;
                return;
            }

            // The Apps key or Shift+F10 opens the graph-area context menu without a mouse
            // position. The menu is placed from the middle of the grid if it is visible, otherwise
            // from the middle of the graph area, and that control gets focus first.
            if (e.KeyCode == Keys.Apps || (e.Alt == false && e.Control == false && e.Shift == true && e.KeyCode == Keys.F10)) {
                // While the window is minimized no menu is shown, but the key is still consumed.
                if (this.WindowState == FormWindowState.Minimized) {
                    e.Handled = true;
                    return;
                }
                int menuPosX = 0;
                int menuPosY = 0;
                Control parent = null;
                if (c1FlexGrid_loggingListForTimeInterval.Visible == true) {
                    menuPosX = c1FlexGrid_loggingListForTimeInterval.Left + c1FlexGrid_loggingListForTimeInterval.Width / 2;
                    menuPosY = c1FlexGrid_loggingListForTimeInterval.Top + c1FlexGrid_loggingListForTimeInterval.Height / 2;
                    c1FlexGrid_loggingListForTimeInterval.Focus();
                    parent = c1FlexGrid_loggingListForTimeInterval;
                }
                else {
                    menuPosX = graphAreaForTimeInterval.Left + graphAreaForTimeInterval.Width / 2;
                    menuPosY = graphAreaForTimeInterval.Top + graphAreaForTimeInterval.Height / 2;
                    graphAreaForTimeInterval.Focus();
                    parent = graphAreaForTimeInterval;
                }

                // カレントカーソルの現在位置にメニュー表示
                contextMenuStrip_graphArea.Show(parent, menuPosX, menuPosY);
                e.Handled = true;
                return;
            }
            // Up or Down with any modifier is swallowed here, and plain Up or Down has already
            // returned above, so arrow keys never reach the cursor and scroll logic below.
            if (e.Alt == true || e.Control == true || e.Shift == true) {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
                    e.Handled = true;
                    return;
                }
            }
            // Cursor and scroll keys work only when a monitor mode is set. The plot manager comes
            // from the focused row's file name through graphInfoMap.
            if (monitorMode != Define.MONITOR_MODE.NONE) {
                int targetRowOfLoggingList = c1FlexGrid_loggingListForTimeInterval.Row;
                GraphPlotInfoManagerForTimeInterval gpm = GetGraphPlotInfoManagerForTimeInterval(targetRowOfLoggingList);
                int widthPerMove = 1;
                // One pixel of graph width, turned into ticks, is the largest step for each cursor
                // key press.
                double tickWidthPerMove = ConvertWidthToTimeSpanTicks(widthPerMove);

                if (ViewMultipleCursorMenuItemStatus.Checked == true) {
                    // Shift+Right moves the multi cursor forward one pixel's worth of ticks, but
                    // no further than the next position from GetPostCursorPositionTime(true).
                    // Example: a step of 1000 ticks with the next position 400 ticks away gives
                    // Math.Min = 400, so the cursor lands on that position instead of going past
                    // it.
                    if (e.Alt == false && e.Shift == true && e.Control == false && (e.KeyCode == Keys.Right)) {
                        TimeSpan distanceTime = gpm.GetPostCursorPositionTime(true) - gpm.MultiCursorPositionTime;
                        double distanceTicks = distanceTime.Ticks;
                        double moveTicks = Math.Min(tickWidthPerMove, distanceTicks);
                        MultiCursorMoveForTimeInterval(true, (long)moveTicks);
                        e.Handled = true;
                    }

                    // For Left the step is negated, and Math.Max picks the shorter backward move:
                    // a step of -1000 with the previous position -400 away gives -400. The
                    // negation changes tickWidthPerMove itself, so any later branch in the same
                    // call sees a negative step.
                    if (e.Alt == false && e.Shift == true && e.Control == false && (e.KeyCode == Keys.Left)) {
                        TimeSpan distanceTime = gpm.GetPreCursorPositionTime(true) - gpm.MultiCursorPositionTime;
                        double distanceTicks = distanceTime.Ticks;
                        tickWidthPerMove *= -1;
                        double moveTicks = Math.Max(tickWidthPerMove, distanceTicks);
                        MultiCursorMoveForTimeInterval(false, (long)moveTicks);
                        e.Handled = true;
                    }
                }

                // Ctrl+Right and Ctrl+Left apply the same clamping to the DP cursor
                // (CursorPositionTime), passing false to get the neighbouring positions for that
                // cursor.
                if (e.Shift == false && e.Alt == false && e.Control == true && (e.KeyCode == Keys.Right)) {
                    TimeSpan distanceTime = gpm.GetPostCursorPositionTime(false) - gpm.CursorPositionTime;
                    double distanceTicks = distanceTime.Ticks;
                    double moveTicks = Math.Min(tickWidthPerMove, distanceTicks);
                    CursorMoveForTimeInterval(true, (long)moveTicks);
                    e.Handled = true;
                }

                if (e.Shift == false && e.Alt == false && e.Control == true && (e.KeyCode == Keys.Left)) {
                    TimeSpan distanceTime = gpm.GetPreCursorPositionTime(false) - gpm.CursorPositionTime;
                    double distanceTicks = distanceTime.Ticks;
                    tickWidthPerMove *= -1;
                    double moveTicks = Math.Max(tickWidthPerMove, distanceTicks);
                    CursorMoveForTimeInterval(false, (long)moveTicks);
                    e.Handled = true;
                }

                // S+C移動フラグ
                if (ViewMultipleCursorMenuItemStatus.Checked == true && e.Shift == true && e.Alt == false && e.Control == true) {
                    // The flag is only set here, never cleared, before the Shift+Ctrl arrow
                    // branches below move the DP cursor.
                    isDoubleCursorMove = true;
                }

                // S+C+→/←は、ShiftキーでDPとMCを同時に移動を行なっているため
                // Cの初期化をせずに直接入力させる必要があるためここに書いてある。
                if (ViewMultipleCursorMenuItemStatus.Checked == true) {
                    // These branches need Shift, while the Ctrl-only branches above need Shift off
                    // and the multi-cursor branches need Ctrl off, so at most one cursor move runs
                    // per key press.
                    if (e.Shift == true && e.Alt == false && e.Control == true && (e.KeyCode == Keys.Right)) {
                        TimeSpan distanceTime = gpm.GetPostCursorPositionTime(false) - gpm.CursorPositionTime;
                        double distanceTicks = distanceTime.Ticks;
                        double moveTicks = Math.Min(tickWidthPerMove, distanceTicks);
                        CursorMoveForTimeInterval(true, (long)moveTicks);
                        e.Handled = true;
                    }

                    if (e.Shift == true && e.Alt == false && e.Control == true && (e.KeyCode == Keys.Left)) {
                        TimeSpan distanceTime = gpm.GetPreCursorPositionTime(false) - gpm.CursorPositionTime;
                        double distanceTicks = distanceTime.Ticks;
                        tickWidthPerMove *= -1;
                        double moveTicks = Math.Max(tickWidthPerMove, distanceTicks);
                        CursorMoveForTimeInterval(false, (long)moveTicks);
                        e.Handled = true;
                    }
                }

                // PageUp and Home both store their own scroll event type in currentScrollEventType
                // and then lower the scroll value by one, so the two keys differ only in the
                // stored type.
                if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Home) {
                    // スクロールバーの値が最小値より大きい場合のみ
                    if (hScrollBar_graph.hScrollBar.Value > hScrollBar_graph.hScrollBar.Minimum) {
                        if (e.KeyCode == Keys.PageUp) {
                            currentScrollEventType = ScrollEventType.LargeDecrement;
                            hScrollBar_graph.hScrollBar.Value--;
                        }
                        if (e.KeyCode == Keys.Home) {
                            currentScrollEventType = ScrollEventType.First;
                            hScrollBar_graph.hScrollBar.Value--;
                        }
                    }
                }

                if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.End) {
                    // スクロールバーの値が最大値より小さい場合のみ
                    if (hScrollBar_graph.hScrollBar.Value < hScrollBar_graph.hScrollBar.Maximum - hScrollBar_graph.hScrollBar.LargeChange) {
                        if (e.KeyCode == Keys.PageDown) {
                            currentScrollEventType = ScrollEventType.LargeIncrement;
                            hScrollBar_graph.hScrollBar.Value++;
                        }
                        if (e.KeyCode == Keys.End) {
                            currentScrollEventType = ScrollEventType.Last;
                            hScrollBar_graph.hScrollBar.Value++;
                        }
                    }
                }
            }



        }

        /// <summary>
        /// ModifierKeys must match a combination exactly, so for example Ctrl+Alt or Ctrl+Alt+Shift
        /// triggers none of these wheel actions.
        /// </summary>
        private void AbsTrendWindow_MouseWheelForTI(object sender, MouseEventArgs e) {
            // 表示時間幅変更
            if (ModifierKeys == Keys.Control) {
                ChangeTimeRangeByMouseWheelForTI(e);
            }

            // グラフ移動
            else if (ModifierKeys == (Keys.Alt | Keys.Shift)) {
                MoveGraphByMouseWheelForTI(e);
            }

            // グラフスケール変更
            else if (ModifierKeys == Keys.Alt) {
                ChangeGraphScaleByMouseWheelForTI(e);
            }

            // フォントサイズ変更
            else if (ModifierKeys == (Keys.Shift | Keys.Control)) {
                ChangeFontSizeByMouseWheelForTI(e);
            }
        }

        /// <summary>
        /// マウスホイールの回転による表示時間幅変更
        /// </summary>
        /// <param name="e">マウスイベント</param>
        private void ChangeTimeRangeByMouseWheelForTI(MouseEventArgs e) {
            // A positive Delta (wheel turned away from the user) passes true and a negative one
            // passes false; a Delta of 0 does nothing.
            if (e.Delta > 0) {
                // 倍率を変更する前の一つ細かい表示時間幅に変更
            ChangeTimeRangeForTimeInterval(true);
            } else if (e.Delta < 0) {
                ChangeTimeRangeForTimeInterval(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転によるグラフ移動
        /// </summary>
        /// <param name="e">マウスイベント</param>
        private void MoveGraphByMouseWheelForTI(MouseEventArgs e) {
            // The direction flag follows the sign of Delta, and a zero Delta moves nothing.
            if (e.Delta > 0) {
                // グラフを 1 ページ分右へ移動
            MoveGraphForTimeInterval(true);
            } else if (e.Delta < 0) {
                // グラフを 1 ページ分左へ移動
            MoveGraphForTimeInterval(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転によるグラフスケール変更
        /// </summary>
        /// <param name="e">マウスイベント</param>
        private void ChangeGraphScaleByMouseWheelForTI(MouseEventArgs e) {
            // The sign of Delta picks the direction of the scale step, as with the other wheel
            // actions.
            if (e.Delta > 0) {
                // UP/DOWN一つ前のグラフスケールへ変更
            ChangeGraphScaleForTimeInterval(true);
            } else if (e.Delta < 0) {
                ChangeGraphScaleForTimeInterval(false);
            }
        }

        /// <summary>
        /// マウスホイールの回転によるフォントサイズ変更
        /// </summary>
        /// <param name="e">マウスイベント</param>
        private void ChangeFontSizeByMouseWheelForTI(MouseEventArgs e) {
            // ホイールの回転が正の場合
            if (e.Delta > 0) {
                // Font size steps follow the same sign rule: true for positive Delta, false for
                // negative.
                ChangeFontSizeForTimeInterval(true);
            }
            // ホイールの回転が負の場合
            else if (e.Delta < 0) {
                ChangeFontSizeForTimeInterval(false);
            }
        }
        #endregion

        #region 時間間隔



        /// <summary>
        /// グラフを揃えるを選択した場合に
        /// グラフを揃える処理を行ない、画面描画を行なう
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlignGraphForTI(object sender, EventArgs e) {
            // This and the handlers below only adapt the EventHandler signature and forward to the
            // matching time-interval method.
            AlignGraphForTimeInterval();
        }

        /// <summary>
        /// グラフを重ねるを選択した場合に
        /// グラフを重ねる処理を行ない、画面描画を行なう
        /// </summary>
        /// <param name="sender">イベント発生箇所のObject</param>
        /// <param name="e">イベント</param>
        private void OnOverlapGraphForTI(object sender, EventArgs e) {
            OverlapGraphForTimeInterval();
        }

        private void OnAutoUpperLowerBoundByDisplayTermForTI(object sender, EventArgs e) {
            OnAutoUpperLowerBoundByDisplayTermForTimeInterval();
        }

        private void OnAutoUpperLowerBoundByStoreTermForTI(object sender, EventArgs e) {
            OnAutoUpperLowerBoundByStoreTermForTimeInterval();
        }

        /// <summary>
        /// カーソルジャンプをクリックしたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生箇所のオブジェクト</param>
        /// <param name="e">イベント</param>
        private void OnJumpCursorForTI(object sender, EventArgs e) {
            // The dialog itself does the jump; this handler only opens it.
            ShowJumpCursorDialogForTimeInterval();
        }

        private void OnMultiCursorForTI(object sender, EventArgs e) {
            OnMultiCursorForTimeInterval();
        }

        private void OnMoveCursorForTI(object sender, EventArgs e) {
            // false selects the DP cursor and true the multi cursor in
            // DoMoveCursorForTimeInterval.
            DoMoveCursorForTimeInterval(false);
        }

        private void OnMoveMultiCursorForTI(object sender, EventArgs e) {
            DoMoveCursorForTimeInterval(true);
        }

        private void OnMoveOneShotCursorForTI(object sender, EventArgs e) {
            // The DP cursor is moved first and then the multi cursor. Each call reads
            // graphAreaCursorPos again and works out its offset from its own cursor's current
            // time.
            DoMoveCursorForTimeInterval(false);
            DoMoveCursorForTimeInterval(true);
        }

        /// <summary>
        /// コンテキストメニューからカーソル移動を行なう
        /// </summary>
        /// <param name="isMultiCursor">true:マルチカーソル false:DP</param>
        private void DoMoveCursorForTimeInterval(bool isMultiCursor) {
            // Only the X of the stored graph-area cursor position is used, because time runs along
            // the horizontal axis.
            int posX = graphAreaCursorPos.X;
            int targetRowOfLoggingList = this.c1FlexGrid_loggingListForTimeInterval.Row;
            GraphPlotInfoManagerForTimeInterval gpm = GetGraphPlotInfoManagerForTimeInterval(targetRowOfLoggingList);
            DateTime targetDateTime;
            if (isMultiCursor == false) {
                targetDateTime = gpm.CursorPositionTime;
            }
            else {
                targetDateTime = gpm.MultiCursorPositionTime;
            }
            int graphDrawCanvasWidth = (int)this.graphAreaForTimeInterval.GetGraphDrawCanvasWidth();
            // A canvas width of 0 is replaced by 1 so that the division below never divides by
            // zero.
            graphDrawCanvasWidth = (graphDrawCanvasWidth == 0 ? 1 : graphDrawCanvasWidth);

            // timeSpan[Pixel] = viewRateList.CurrentViewSpan * width / graphDrawCanvasWidth
            TimeSpan dispTimeSpan = viewRateListForTimeInterval.CurrentViewSpan;
            // X minus the graph's left offset is scaled to ticks in double, so a long product
            // cannot overflow. Example: a 10-minute view span (6,000,000,000 ticks), a 600-pixel
            // canvas and X 150 past the offset give 6,000,000,000 × 150 / 600 = 1,500,000,000
            // ticks, which is 2.5 minutes after MinDispDateTime.
            int currentPosX = posX - graphAreaForTimeInterval.GetLeftOffset();
            double distanceForTimeSpan = (double)dispTimeSpan.Ticks * currentPosX / graphDrawCanvasWidth;

            DateTime afterMovingCursorDateTime = (gpm.MinDispDateTime.AddTicks((long)distanceForTimeSpan)); // 移動後のカーソル位置に表示されている時間

            // A click left of the offset gives a negative distance, and one past the canvas gives
            // a time after MaxDispDateTime. Both are clamped to the displayed range of the focused
            // row.
            if (afterMovingCursorDateTime < gpm.MinDispDateTime) {
                afterMovingCursorDateTime = gpm.MinDispDateTime;
            } else if (afterMovingCursorDateTime > gpm.MaxDispDateTime) {
                afterMovingCursorDateTime = gpm.MaxDispDateTime;
            }

            // The clamped time is passed through GetNearestDateTime with the focused row's plot
            // manager, and its result becomes the target time.
            afterMovingCursorDateTime = GetNearestDateTime(gpm, afterMovingCursorDateTime);

            // The move is kept as an offset from the focused row's cursor so it can be added to
            // every file's cursor. This keeps the gaps between the cursors of different files the
            // same.
            TimeSpan distanceTime = afterMovingCursorDateTime - targetDateTime;

            foreach (GraphInfo graphInfo in this.graphInfoMap.Values) {
                GraphPlotInfoManagerForTimeInterval plotInfo = graphInfo.PlotInfoForTI;
                if (isMultiCursor == false) {
                    // カーソル移動
                    plotInfo.CursorPositionTime = plotInfo.CursorPositionTime.Add(distanceTime);
                }
                else {
                    // マルチカーソルフラグがtrueの場合はマルチカーソル移動
                    plotInfo.MultiCursorPositionTime = plotInfo.MultiCursorPositionTime.Add(distanceTime);
                }
            }
            // Cursor values are refreshed after all cursors have shifted and before either redraw
            // path runs.
            UpdateCursorValue(isMultiCursor);

            // The time was already clamped to the display range, so this branch runs only when
            // GetNearestDateTime returns a time outside it. The focused file's graph is then
            // partly redrawn and painted, and the display is rebuilt around the new time instead
            // of getting the normal update.
            if ((gpm.MinDispDateTime > afterMovingCursorDateTime) || (gpm.MaxDispDateTime < afterMovingCursorDateTime)) {
                // 表示範囲外の場合の描画処理を行う
                this.graphAreaForTimeInterval.UpdateGraphPartially(this.graphInfoMap, GetFileName(targetRowOfLoggingList));
                this.graphAreaForTimeInterval.Refresh();
                // データ読み込みとシステムの描画処理中断防止のためスリープ
                System.Threading.Thread.Sleep(200);
                // 表示に関わる情報の更新、データ再度読み込み、描画をまとめて行う
                UpdateDisplayForCursorJump(gpm, afterMovingCursorDateTime);
                return;
            }
            // When the target stays inside the displayed range, a normal display update is enough.
            UpdateDisplayForTimeInterval();
        }

        private void OnCursorLabelForTI(object sender, EventArgs e) {
            OnCursorLabelForTimeInterval();
        }

        private void OnEditUpperLowerBoundForTI(object sender, EventArgs e) {
            // false is passed to the bound editing method for the context-menu path.
            EditUpperLowerBoundForTimeInterval(false);
        }

        private void OnGraphLegendsForTI(object sender, EventArgs e) {
            OnGraphLegendsForTimeInterval();
        }
        /// <summary>
        /// グラフ全て表示イベント処理
        /// </summary>
        /// <param name="sender">イベント発生箇所のObject</param>
        /// <param name="e">イベント引き数</param>
        private void OnGraphAllVisibleForTI(object sender, EventArgs e) {
            // true shows every graph and the handler below passes false to hide every graph.
            ChangeGraphAllVisibleForTimeInterval(true);
        }
        /// <summary>
        /// グラフ全て非表示イベント処理
        /// </summary>
        /// <param name="sender">イベント発生箇所のObject</param>
        /// <param name="e">イベント引き数</param>
        private void OnGraphAllUnvisibleForTI(object sender, EventArgs e) {
            ChangeGraphAllVisibleForTimeInterval(false);
        }

        /// <summary>
        /// 傾向スタイル変更ダイアログを表示を選択した場合に
        /// 傾向スタイル変更ダイアログを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChangeGraphPropertyForTI(object sender, EventArgs e) {
            // Opens the style dialog for the time-interval view.
            ShowTrendStyleDialogForTimeInterval();
        }
        #endregion

        #region ＣＳＶファイル保存

        /// <summary>
        /// CSVファイル保存ボタンがクリックしたときの処理
        /// </summary>
        /// <param name="sender">イベント発生箇所のオブジェクト</param>
        /// <param name="e">イベント</param>
        protected virtual void FileSaveCsvFileMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
            // Derived windows can override this handler, since it is virtual.
            SaveCsvFileForTimeInterval();
        }

        private void SaveCsvFileForTimeInterval() {
            // No CSV file is written for the time-interval view; only an information message with
            // the resource text is shown.
            MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_COULD_NOT_SAVE_CSV_FILE_TIME_INTERVAL, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Unicodeファイル保存ボタンがクリックしたときの処理
        /// </summary>
        /// <param name="sender">イベント発生箇所のオブジェクト</param>
        /// <param name="e">イベント</param>
        protected virtual void FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
            SaveUnicodeFileForTimeInterval();
        }

        private void SaveUnicodeFileForTimeInterval() {
            // As with CSV, the Unicode save only shows an information message and writes nothing.
            MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_COULD_NOT_SAVE_UNICODE_FILE_TIME_INTERVAL, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// GroupSettingに設定されているファイル名を返す。
        /// </summary>
        /// <param name="groupSetting">グループ設定</param>
        /// <returns>ファイル名</returns>
        protected virtual string GetFileNameFromGroupSetting(GroupSetting groupSetting) {
            // A null setting or config gives an empty string instead of an exception.
            if (groupSetting == null || groupSetting.Config == null) {
                return string.Empty;
            }

            StringBuilder fileName = new StringBuilder();

            // Historical windows build the name from the file names of FilePath1 and FilePath2,
            // without directories, joined by " + " when both are set. For example, dir\a.dat and
            // dir\b.dat give "a.dat + b.dat". A config that is not a LoggingConfig gives an empty
            // string. Real-time windows use the config's Name, and any other window type gets an
            // empty string.
            if (this is Historical.HistoricalTrendWindow) {
                LoggingConfig config = groupSetting.Config as LoggingConfig;
                if (config != null) {
                    if (!string.IsNullOrEmpty(config.FilePath1)) {
                        fileName.Append(Path.GetFileName(config.FilePath1));
                    }
                    if (!string.IsNullOrEmpty(config.FilePath2)) {
                        fileName.Append(" + ").Append(Path.GetFileName(config.FilePath2));
                    }
                }
            }
            else if (this is RealTime.RealTimeTrendWindow) {
                if (groupSetting != null && groupSetting.Config != null) {
                    fileName.Append(groupSetting.Config.Name);
                }
            }

            return fileName.ToString();
        }

        /// <summary>
        /// 一覧に表示されており、一番上に表示されている信号に対するグラフ情報（末尾ファイル名）を返す
        /// </summary>
        /// <returns>先頭データに対するグラフ情報（末尾ファイル名）</returns>
        private GraphInfo GetDefaultGraphInfo() {
            // The first value the map's enumerator yields is returned. An empty map or a null
            // first value gives null.
            IEnumerator<GraphInfo> graphInfoEnumerator = this.graphInfoMap.Values.GetEnumerator();
            if (graphInfoEnumerator.MoveNext() && graphInfoEnumerator.Current != null) {
                return graphInfoEnumerator.Current;
            }
            return null;
        }

        /// <summary>
        /// 一覧に表示されており、一番上に表示されている信号に対するグラフ情報（末尾ファイル名）を返す
        /// </summary>
        /// <returns>先頭ファイル名（末尾ファイル名）</returns>
        private string GetDefaultFileName() {
            // Same as GetDefaultGraphInfo but over the keys, which are the file names.
            IEnumerator<string> graphInfoEnumerator = this.graphInfoMap.Keys.GetEnumerator();
            if (graphInfoEnumerator.MoveNext() && graphInfoEnumerator.Current != null) {
                return graphInfoEnumerator.Current;
            }
            return null;
        }

        /// <summary>
        /// 指定された行へ移動、背景色と文字色を指定された行の背景色・文字色へ変更
        ///（指定された行にセルが無くなった場合がSelChangeイベントが実行されるため
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetSelectedRowWithOutSelChangeEvent(int rowIndex) {
            // SelChange is detached before Row is set and attached again afterwards, so moving the
            // row in code does not run the selection handler. The highlight fore color is copied
            // from the selected cell's displayed style so the highlighted row keeps its own text
            // color.
            c1FlexGrid_loggingListForTimeInterval.SelChange -= c1FlexGrid_loggingListForTimeInterval_SelChange;
            c1FlexGrid_loggingListForTimeInterval.Row = rowIndex;
            // 文字色の変更
            c1FlexGrid_loggingListForTimeInterval.Styles.Highlight.ForeColor = c1FlexGrid_loggingListForTimeInterval.Selection.StyleDisplay.ForeColor;
            c1FlexGrid_loggingListForTimeInterval.SelChange += c1FlexGrid_loggingListForTimeInterval_SelChange;
        }

        /// <summary>
        /// 指定行の末尾ファイル名を返す
        /// </summary>
        /// <param name="rowIndex">グリッドリストの行番号</param>
        /// <returns>指定行の末尾ファイル名</returns>
        private string GetFileName(int rowIndex) {
            string fileName = string.Empty;
            // Column 3 holds the text used as the graphInfoMap key for the row. A null cell gives
            // string.Empty.
            object fileObj = c1FlexGrid_loggingListForTimeInterval[rowIndex, 3];
            if (fileObj != null) {
                fileName = fileObj.ToString(); //行の内容を取得。
            }
            return fileName;
        }

        /// <summary>
        /// 指定行の信号設定情報を返す
        /// </summary>
        /// <param name="rowIndex">グリッドリストの行番号</param>
        /// <returns>指定行の信号設定情報</returns>
        private SignalSetting GetSignalSetting(int rowIndex) {
            // For a parent (file) row, the row below it supplies the signal number from column 4.
            // That number then indexes the group setting.
            GroupSetting groupSetting = GetGroupSetting(rowIndex);
            // レベル０の場合、信号の選択を優先させる。
            if (GetNodeLevel(rowIndex) == NodeLevel.Parent) {
                rowIndex++;
            }
            int signalNumber = (int)c1FlexGrid_loggingListForTimeInterval[rowIndex, 4];
            SignalSetting signalSetting = groupSetting[signalNumber];
            return signalSetting;
        }

        /// <summary>
        /// 指定行のグループ設定を返す。
        /// </summary>
        /// <param name="rowIndex">グリッドリストの行番号</param>
        /// <returns>グループ設定情報</returns>
        private GroupSetting GetGroupSetting(int rowIndex) {
            GroupSetting groupSetting = null;
            string fileName = GetFileName(rowIndex);

            // Returns null when the row's file name is not a key of graphInfoMap.
            if (graphInfoMap.ContainsKey(fileName)) {
                groupSetting = graphInfoMap[fileName].Setting;
            }

            return groupSetting;
        }

        /// <summary>
        /// 指定行のグリッドリストのグラフ情報（表示時間等）管理情報を返す
        /// </summary>
        /// <param name="rowIndex">グリッドリストの行番号</param>
        /// <returns>指定行のグラフ情報管理情報</returns>
        protected GraphPlotInfoManagerForTimeInterval GetGraphPlotInfoManagerForTimeInterval(int rowIndex) {
            string fileName = GetFileName(rowIndex);
            GraphPlotInfoManagerForTimeInterval gpm = null;
            if (graphInfoMap.ContainsKey(fileName)) {
                // As with GetGroupSetting, null is returned when the row's file name has no entry.
                gpm = graphInfoMap[fileName].PlotInfoForTI;
            }
            return gpm;
        }

        /// <summary>
        /// 指定した indexで指定した行のノード種別を返す。
        /// 取得できない場合はNodeLevel.Noneを返す。
        /// </summary>
        /// <param name="rowIndex">グリッドの index</param>
        /// <returns>ノード種別</returns>
        private NodeLevel GetNodeLevel(int rowIndex) {
            // Negative indexes, rows without a tree node, and levels other than 0 or 1 all give
            // None. Level 0 maps to Parent and level 1 to Child.
            if (rowIndex < 0) {
                return NodeLevel.None;
            }
            // Nodeがnullならば None
            if (c1FlexGrid_loggingListForTimeInterval.Rows[rowIndex].Node == null) {
                return NodeLevel.None;
            }
            switch (c1FlexGrid_loggingListForTimeInterval.Rows[rowIndex].Node.Level) {
                case 1:
                    return NodeLevel.Child;
                case 0:
                    return NodeLevel.Parent;
                default:
                    return NodeLevel.None;
            }
        }
        /// <summary>
        /// 指定した ファイル名、信号設定情報からグリッドリストの index を返す
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="signalSetting">信号設定情報</param>
        /// <returns>グリッドリストの index</returns>
        private int GetGridDataRowIndex(string fileName, SignalSetting signalSetting) {
            // Row 0 is skipped and only child rows are compared. Column 3 must equal the file name
            // and column 5 must equal the signal's Config.No as text. The first match wins, and -1
            // means there is none.
            for (int i = 1; i < c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++) {
                if (GetNodeLevel(i) == NodeLevel.Child) {
                    string fname = c1FlexGrid_loggingListForTimeInterval[i, 3].ToString();
                    string signalNo = c1FlexGrid_loggingListForTimeInterval[i, 5].ToString();
                    if (fileName == fname) {
                        if (signalSetting.Config.No.ToString() == signalNo) {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// 指定した行のグリッド上の CheckBoxの値を返す
        /// </summary>
        /// <param name="fileRowIndex">グリッドファイル情報行の index</param>
        /// <returns>チェックボックス状態 CheckEnum.TSChecked:全て表示 CheckEnum.TSGrayed:一部表示 CheckEnum.TSUnchecked:全て非表示 CheckEnum.None:ファイル行以外</returns>
        private CheckEnum GetCheckBoxStateFileRow(int fileRowIndex) {
            // Only the first ShowSignalCount signals are counted. Example: 3 shown signals with 1
            // visible gives TSGrayed, 0 visible gives TSUnchecked and 3 visible gives TSChecked. A
            // ShowSignalCount of 0 leaves the count at 0, so TSUnchecked is returned.
            if (GetNodeLevel(fileRowIndex) != NodeLevel.Parent) {
                return CheckEnum.None;
            }
            GroupSetting groupSetting = GetGroupSetting(fileRowIndex);
            int visibleCount = 0;
            for (int i = 0; i < groupSetting.ShowSignalCount; i++) {
                SignalSetting signalSetting = groupSetting[i];
                if (signalSetting.IsVisible == true) {
                    visibleCount++;
                }
            }

            if (visibleCount == 0) {
                return CheckEnum.TSUnchecked;
            } else if (visibleCount == groupSetting.ShowSignalCount) {
                return CheckEnum.TSChecked;
            }
            return CheckEnum.TSGrayed;
        }


        /// <summary>
        /// 指定した ファイル名からグリッドリストの ファイル名の index を返す
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>グリッドリストの index</returns>
        private int GetGridFileRowIndex(string fileName) {
            // Unlike GetGridDataRowIndex, the node level is not checked. The first row from row 1
            // in grid order whose column 3 matches is returned, and -1 if none does.
            for (int i = 1; i < c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++) {
                string fname = c1FlexGrid_loggingListForTimeInterval[i, 3].ToString();
                if (fileName == fname) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 一番長いサンプリングスパンを持つファイル名を返す。
        /// </summary>
        /// <returns>ファイル名</returns>
        private string GetLongestSpanFileName() {
            string fileName = string.Empty;
            // maxTimeSpan starts at zero, and an empty map returns string.Empty.
            TimeSpan maxTimeSpan = new TimeSpan();

            // 一番スパンが長いもの毎の時間幅を出す。
            foreach (KeyValuePair<string, GraphInfo> info in graphInfoMap) {
                string key = info.Key;
                GraphPlotInfoManagerForTimeInterval plotInfo = info.Value.PlotInfoForTI;
                TimeSpan span = plotInfo.GetTotalSpan();
                // A strict comparison means a tie between nonzero spans keeps the earlier file.
                // The extra zero-span condition lets a zero-span file be picked while nothing
                // longer has been seen, so if every file has zero span, the last one enumerated is
                // returned.
                if (maxTimeSpan < span || ((maxTimeSpan.Ticks == 0L) && (span.Ticks == 0L))) {
                    fileName = key;
                    maxTimeSpan = span;
                }
            }

            return fileName;
        }

        /// <summary>
        /// 指定したファイル以外で一番長いスパンを持つファイル名を返す。
        /// </summary>
        /// <returns>ファイル名</returns>
        private string GetLongestSpanFileNameWithOutTargetFile(string targeFileName) {
            string fileName = "";
            TimeSpan maxTimeSpan = new TimeSpan();

            // 一番スパンが長いもの毎の時間幅を出す。
            foreach (KeyValuePair<string, GraphInfo> info in graphInfoMap) {
                string key = info.Key;
                GraphPlotInfoManagerForTimeInterval plotInfo = info.Value.PlotInfoForTI;
                // Same selection as GetLongestSpanFileName with the given file skipped. If no
                // other file exists, "" is returned.
                if (key != targeFileName) {
                    TimeSpan span = plotInfo.GetTotalSpan();
                    if (maxTimeSpan < span || ((maxTimeSpan.Ticks == 0L) && (span.Ticks == 0L))) {
                        fileName = key;
                        maxTimeSpan = span;
                    }
                }
            }

            return fileName;
        }
        /// <summary>
        /// ファイル名から背景色のインデックスを返す
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>色インデックス</returns>
        private int GetFileRowColor(string fileName) {
            // 同じ信号線色が使われている場合は色を返す。
            if (fileRowColorMap.ContainsKey(fileName)) {
                // -1 is returned when the file has no shared line-color entry in fileRowColorMap.
                return fileRowColorMap[fileName];
            }

            return -1;
        }

        /// <summary>
        /// ファイル毎の背景色のマップを設定する
        /// </summary>
        private void SetFileRowColorMap() {
            // Entries are added or overwritten only for groups that IsSameSignalLineColor accepts,
            // using the line color number of signal 0. Entries for other files are not removed
            // here.
            foreach (KeyValuePair<string, GraphInfo> kvp in this.graphInfoMap) {
                GroupSetting groupSetting = kvp.Value.Setting;
                // 同じ信号線色が使われている場合は色を設定する。
                if (IsSameSignalLineColor(groupSetting)) {
                    fileRowColorMap[kvp.Key] = groupSetting[0].LineColorNum;
                }
            }
        }
        private int GetFocusLineIndexOfLoggingListForTI() {
            // This is the grid's current row, the same row the key handlers use to find the
            // focused file.
            return c1FlexGrid_loggingListForTimeInterval.Row;
        }

        /// <summary>
        /// グリッドリストのツリーのインデント幅を返す
        /// </summary>
        /// <returns>インデント幅</returns>
        public int GetTreeIndentWidth() {
            // Exposes the indent of the grid's tree, so code outside this class can line things up
            // with it.
            return c1FlexGrid_loggingListForTimeInterval.Tree.Indent;
        }
        #endregion
    }
}
