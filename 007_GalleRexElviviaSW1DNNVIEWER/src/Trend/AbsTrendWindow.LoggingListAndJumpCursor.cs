/*
 * Handles the trend window's legend grid (check boxes, row selection, right-click menu), the style
 * dialog and color updates, legend panel visibility, jump-cursor searches, mouse-driven cursor
 * placement, and the play/pause/stop monitor states. Legend row r (row 0 is the header) stands for
 * signal r-1 in plot order; its list-number column holds the index into groupSetting. Grid events
 * and dialogs write into groupSetting and graphPlotInfoManager first and then repaint through
 * UpdateGraphArea or UpdateDisplay. Cursor jumps all end in DoJumpCursor, which sets the red
 * (main) or blue (multi) cursor and then scrolls so the new position is shown, centred where
 * possible. The monitor-state handlers turn cursor, jump, bound and save menu items on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BaseExtensions;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.LoggingDataSearcher;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        /// <summary>
        /// Returns true as soon as one visible signal has a type other than BIT, BINARY, STRING,
        /// TIME or UNDEF. When graphInfoMap is null or empty, only the window's own groupSetting is
        /// checked; otherwise only the settings of the graphs in the map are checked. If no visible
        /// signal is found, or only non-numeric ones, the result is false.
        /// </summary>
        private bool CanBulkEditUpperLowerBound()
        {

            //マルチグラフの時は一括編集を有効化する
            //一つも表示していない状態でも有効化しておく
            List<GroupSetting> gropSettingList = new List<GroupSetting>();
            // A null or empty map means one graph, so the window's single groupSetting is the only
            // one to scan.
            if (null == graphInfoMap || 0 >= graphInfoMap.Count)
            {
                //マルチじゃない場合
                gropSettingList.Add(groupSetting);
            }
            else
            {
                //マルチの場合
                foreach (GraphInfo g in graphInfoMap.Values)
                {
                    gropSettingList.Add(g.Setting);
                }
            }

            foreach (GroupSetting gs in gropSettingList)
            {
                // Only the first ShowSignalCount slots are checked; slots may be null, which
                // counts the same as hidden.
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    SignalSetting ss = gs[i];
                    if (ss == null || ss.IsVisible == false)
                    {
                        //何もしない
                    }
                    else
                    {
                        // Example: visible signals of types BIT and STRING alone give false;
                        // adding one visible signal of any other type gives true at once.
                        switch (ss.Config.DataType)
                        {
                            case DATA_TYPE.BIT:
                            case DATA_TYPE.BINARY:
                            case DATA_TYPE.STRING:
                            case DATA_TYPE.TIME:
                            case DATA_TYPE.UNDEF:
                                //何もしない
                                break;
                            default:
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// legends列クリック時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid_loggingList_Click(object sender, EventArgs e)
        {
            // MouseRow and MouseCol give the cell under the pointer; a value of 0 or less means
            // the header row or the area outside the rows.
            int mouseRow = c1FlexGrid_loggingList.MouseRow;
            int mouseCol = c1FlexGrid_loggingList.MouseCol;
            //ヘッダ行はスルー
            if (mouseRow <= 0)
            {
                return;
            }
            // A click only changes the check box when it lands in the check column. Writing the
            // flipped value into the cell is picked up by c1FlexGrid_loggingList_CellChanged,
            // which updates the signal's visibility.
            if (mouseCol == LEGENDS_COL_NUM_CHECK)
            {
                // Convert.ToBoolean turns an empty (null) cell into false, so the first click on
                // an unset box checks it.
                bool iv = Convert.ToBoolean(c1FlexGrid_loggingList[mouseRow, mouseCol]);
                c1FlexGrid_loggingList[mouseRow, mouseCol] = !iv;
            }
        }
        /// <summary>
        /// legends列ダブルクリック時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid_loggingList_DoubleClick(object sender, EventArgs e)
        {
            // MouseRow is used only to skip header double-clicks. The toggle below uses the
            // current Row, which is the row already selected by the MouseDown handler.
            int mouseRow = c1FlexGrid_loggingList.MouseRow;
            //ヘッダ行はスルー
            if (mouseRow <= 0)
            {
                return;
            }
            // Unlike the single-click handler, this toggles the check box whichever column was
            // double-clicked.
            bool iv = Convert.ToBoolean(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_CHECK]);
            c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_CHECK] = !iv;
        }
        private void c1FlexGrid_loggingList_MouseDown(object sender, MouseEventArgs e)
        {
            // Each mouse button on a data row first moves the selection to the select column and
            // hides the upper/lower bound text box. This way a click never opens the box on the
            // cell it hit.
            int mouseRow = c1FlexGrid_loggingList.MouseRow;
            //ヘッダ行はスルー
            if (mouseRow > 0)
            {
                //r<セルを選択したとき、テキストボックスを起動しない //#12170
                c1FlexGrid_loggingList.Select(mouseRow, LEGENDS_COL_NUM_SELECT);
                UpperLowerTextBoxVisibleChange(false, true);
            }
            // The popup menu is refreshed for the legend list. The three cursor-move items are
            // turned off because the list has no graph position to move a cursor to.
            if (e.Button == MouseButtons.Right) // 右クリックメニュー
            {
                this.UpdateGraphAreaPopupMenuItems();
                //２カーソル沙汰#6088参照
                this.toolStripMenuItem_moveRedCursorHere.Enabled = false;
                this.toolStripMenuItem_moveBlueCursorHere.Enabled = false;
                this.toolStripMenuItem_moveOneShotCursorHere.Enabled = false;

                //現在のマウスポイント
                c1FlexGrid_loggingList.PointToClient(Cursor.Position);

                // Brings this window to the front so the popup menu opens over the window that was
                // clicked.
                this.Activate();
            }
        }

        private void c1FlexGrid_loggingList_SelChange(object sender, EventArgs e)
        {
            // The bound text box is hidden on every selection change, before any of the early
            // returns, so it never stays open on a row that was left.
            UpperLowerTextBoxVisibleChange(false, true);

            int mouseRow = c1FlexGrid_loggingList.Row;
            int mouseCol = c1FlexGrid_loggingList.Col;
            //ヘッダ行はスルー
            if (mouseRow <= 0)
            {
                return;
            }
            if (mouseCol < 0)
            {
                return;
            }
            // Rows with no list number are not signal rows, so they get no highlight and cause no
            // redraw.
            object temp = c1FlexGrid_loggingList[mouseRow, LEGENDS_COL_NUM_LIST_NUM];
            if (temp == null)
            {
                //ヘッダ行はスルー
                return;
            }
            //カラムの選択色をライン色にあわせて変更する
            c1FlexGrid_loggingList.Styles.Highlight.ForeColor = c1FlexGrid_loggingList.Selection.StyleDisplay.ForeColor;

            // graphUpdateOK guards every redraw from the grid, so grid changes made while the flag
            // is false do not repaint the graph.
            if (graphUpdateOK == false)
            {
                // グラフ更新できない場合 処理終了
                return;
            }
            // グラフ更新
            this.UpdateDisplay();
        }

        /// <summary>
        /// Only check-column edits matter. The row's list-number cell gives the groupSetting index,
        /// and the new check state becomes that signal's IsVisible.
        /// </summary>
        private void c1FlexGrid_loggingList_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e.Col != LEGENDS_COL_NUM_CHECK)
            {
                return;
            }
            if (graphUpdateOK == false)
            {
                // グラフ更新できない場合 処理終了
                return;
            }

            bool isChecked = Convert.ToBoolean(c1FlexGrid_loggingList[e.Row, e.Col]);
            if (c1FlexGrid_loggingList[e.Row, LEGENDS_COL_NUM_LIST_NUM] == null)
            {
                return;
            }
            // Example: a row whose list-number cell holds "3" makes this.groupSetting[3] visible
            // or hidden, whatever row position it sits at.
            int signalSettingListNum = Convert.ToInt32(c1FlexGrid_loggingList[e.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
            //チェックの状態を、GroupSettingに反映する
            this.groupSetting[signalSettingListNum].IsVisible = isChecked;
            //データの有無にかかわらずグラフを書き換える様にした
            UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
        }

        /// <summary>
        /// 指定した信号のハイライトオン、オフ判断
        /// </summary>
        private bool IsHightright(int index)
        {
            // A signal is highlighted only when the highlight view option is checked and the
            // signal's list number matches the focused legend row's list number.
            if (ViewHighlightMenuItemStatus.Checked && (index == this.GetFocusLineIndexOfSignalSetting()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定した信号の太さ
        /// </summary>
        private bool IsBoldLine(int index)
        {
            // Same rule as IsHightright, but driven by the bold-line view option.
            if (ViewBoldLineMenuItemStatus.Checked && (index == this.GetFocusLineIndexOfSignalSetting()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With no selected row (Row &lt; 0) this returns 0, so signal 0 counts as focused while
        /// the grid has no selection.
        /// </summary>
        private int GetFocusLineIndexOfSignalSetting()
        {
            // 現在フォーカスのあるライン番号の取得
            if (c1FlexGrid_loggingList.Row < 0)
            {
                return 0;
            }
            return GetIndexOfSignalSetting(c1FlexGrid_loggingList.Row);
        }

        /// <summary>
        /// The row must hold a list number: the cell is read through ToString and Convert.ToInt32,
        /// so an empty cell would throw.
        /// </summary>
        private int GetIndexOfSignalSetting(int row)
        {
            // 現在フォーカスのあるライン番号の取得
            return Convert.ToInt32(c1FlexGrid_loggingList[row, LEGENDS_COL_NUM_LIST_NUM].ToString());
        }

        /// <summary>
        /// Index into the plot information, taken from the row position rather than the list-number
        /// column.
        /// </summary>
        private int GetForcusLineIndexOfGraphPlotInfo()
        {
            // 現在フォーカスのあるライン番号の取得
            return this.GetIndexOfGraphPlotInfo(c1FlexGrid_loggingList.Row);
        }

        /// <summary>
        /// Row 0 is the header, so grid row 1 maps to plot index 0 and row r maps to r-1.
        /// </summary>
        private int GetIndexOfGraphPlotInfo(int row)
        {
            // 現在フォーカスのあるライン番号の取得
            return row - 1;
        }

        /// <summary>
        /// 縦グリッドを表示するかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsShowVerticalGrid()
        {
            // The vertical and horizontal grid lines follow the view menu check states directly;
            // no separate flag is kept.
            return ViewVerticalGridMenuItemStatus.Checked;
        }

        /// <summary>
        /// 横グリッドを表示するかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsShowHorizontalGrid()
        {
            return ViewHorizontalGridMenuItemStatus.Checked;
        }

        /// <summary>
        /// The menu command and OnChangeGraphProperty both open the same style dialog.
        /// </summary>
        protected virtual void ViewPropertyMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ShowTrendStyleDialog();
        }

        //トレンドスタイル表示
        private void OnChangeGraphProperty(object sender, EventArgs e)
        {
            //表示するやつ
            this.ShowTrendStyleDialog();
        }
        /// <summary>
        /// Opens the style dialog on the focused signal. On OK it copies per-signal styles into
        /// groupSetting, applies the shared colors only if they changed, and redraws the graph.
        /// OnApplyTrendStyle runs the same steps when the dialog raises its apply event.
        /// </summary>
        private void ShowTrendStyleDialog()
        {
            try
            {
                // GetIndexOfSignalSetting reads the list-number column of the selected row, so a
                // row must be selected for the dialog to open; any exception here or below is
                // caught and ends the method.
                TrendStyleForm dialog = new TrendStyleForm(this.groupSetting, this.GetIndexOfSignalSetting(c1FlexGrid_loggingList.Row));
                dialog.OnApplyTrendStyleEvent += new TrendStyleForm.ApplyTrendStyleEventHandler(this.OnApplyTrendStyle);
                dialog.FileName = GetFileNameFromGroupSetting(groupSetting);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    //更新のため画面を止める
                    c1FlexGrid_loggingList.Redraw = false;

                    UpdateGraphProperty(dialog.TrendStyle);
                    if (dialog.IsCommonStyleChanged)
                    {
                        UpdateGraphAreaColors(dialog.TrendStyle);
                    }
                    //更新のため画面を解除する
                    c1FlexGrid_loggingList.Redraw = true;

                    // グラフエリア更新
                    UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
                }
            }
            catch (Exception)
            {
                //なにもしない
            }
        }

        /// <summary>
        /// Copies line color, line style and upper/lower limits from the dialog's settings into
        /// this.groupSetting signal by signal. It also repaints each legend row's text color and
        /// line image. If the signal counts differ, nothing is copied.
        /// </summary>
        private void UpdateGraphProperty(GroupSetting gs)
        {
            if (gs == null)
            {
                return;
            }

            //更新前の行数と更新後の行数が等しければ
            if (gs.ShowSignalCount == this.groupSetting.ShowSignalCount)
            {
                Color lineColor;
                SignalSetting setting, tempSetting;
                // Signal i is shown on grid row i+1 because row 0 is the header.
                for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
                {
                    //プロパティ更新
                    setting = this.groupSetting[i];
                    tempSetting = gs[i];
                    setting.LineColorNum = tempSetting.LineColorNum;
                    setting.LineStyle = tempSetting.LineStyle;
                    setting.UpperLimit = tempSetting.UpperLimit;
                    setting.LowerLimit = tempSetting.LowerLimit;

                    // The color number is turned into a foreground color once and reused for the
                    // highlight, the row text and the line image.
                    lineColor = DrawUtil.RgbToColor(tempSetting.LineColorNum, DrawUtil.ColorGroup.ForeColor);
                    //現在選択している行の場合
                    if (i == this.c1FlexGrid_loggingList.Selection.TopRow - 1)
                    {
                        this.c1FlexGrid_loggingList.Styles.Highlight.ForeColor = lineColor;
                    }
                    //文字色変更
                    c1FlexGrid_loggingList.Rows[i + 1].Style.ForeColor = lineColor;

                    //ラインの画像を取得
                    Bitmap image = ImageUtil.GetLineImage(tempSetting.LineStyle, lineColor);

                    //画像セット
                    this.c1FlexGrid_loggingList.SetCellImage(i + 1, LEGENDS_COL_NUM_LINE, image);
                }
            }
        }

        /// <summary>
        /// Applies the shared graph colors and stores them in the registry, then repaints the graph
        /// area. Logging settings carry five colors (back, grid, trigger on, trigger off, error
        /// detection); other settings carry only back and grid.
        /// </summary>
        private void UpdateGraphAreaColors(GroupSetting gs)
        {
            if (null == gs)
            {
                return;
            }
            //色情報 
            LoggingSetting prevSetting = this.groupSetting as LoggingSetting;
            LoggingSetting nextSetting = gs as LoggingSetting;
            // All five colors are copied only when both the current and the new setting are
            // LoggingSetting; in every other case only back and grid color are taken.
            if (null != prevSetting && null != nextSetting)
            {
                prevSetting.SetParameter(
                    nextSetting.BackColorNum,
                    nextSetting.GridColorNum,
                    nextSetting.TriggerOnColorNum,
                    nextSetting.TriggerOffColorNum,
                    nextSetting.ErrorDetectionColorNum);
            }
            else
            {
                this.groupSetting.SetParameter(gs.BackColorNum, gs.GridColorNum);
            }
            // The legend grid's background and its empty area take the graph background color so
            // the legend panel matches the plot.
            Color backColor = DrawUtil.RgbToColor(gs.BackColorNum, DrawUtil.ColorGroup.BackColor);
            this.c1FlexGrid_loggingList.BackColor = backColor;
            this.c1FlexGrid_loggingList.Styles.EmptyArea.BackColor = backColor;

            // Back and grid colors are always written to the registry. Trigger and error colors
            // are written only when the new setting is a LoggingSetting, so otherwise their stored
            // values stay unchanged.
            RegistryAccessor.SetGraphBackgroundColor(gs.BackColorNum);
            RegistryAccessor.SetGraphGridColor(gs.GridColorNum);
            if (null != nextSetting)
            {
                RegistryAccessor.SetTriggerOnColor(nextSetting.TriggerOnColorNum);
                RegistryAccessor.SetTriggerOffColor(nextSetting.TriggerOffColorNum);
                RegistryAccessor.SetErroDetectionColor(nextSetting.ErrorDetectionColorNum);
            }
            this.ChangeGraphAreaColors();
        }

        /// <summary>
        /// Apply path of the style dialog, run while it is still open. It does the same work as the
        /// OK branch of ShowTrendStyleDialog, reading the settings from the dialog that raised the
        /// event.
        /// </summary>
        private void OnApplyTrendStyle(object sender, EventArgs e)
        {
            if (sender is TrendStyleForm)
            {
                TrendStyleForm tsf = (TrendStyleForm)sender;

                //更新のため画面を止める
                c1FlexGrid_loggingList.Redraw = false;

                UpdateGraphProperty(tsf.TrendStyle);
                if (tsf.IsCommonStyleChanged)
                {
                    UpdateGraphAreaColors(tsf.TrendStyle);
                }
                //更新のため画面を解除する
                c1FlexGrid_loggingList.Redraw = true;

                // グラフエリア更新
                UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
            }
        }

        /// <summary>
        /// Reverse of UpdateGraphAreaColors: it reads the stored colors back from the registry into
        /// groupSetting, recolors the legend grid and redraws. Because UpdateGraphAreaColors writes
        /// these values, a window can pick up colors saved from another window's style dialog.
        /// </summary>
        protected void AbsTrendWindow_OnReflectGraphAreaColors(object sender, EventArgs e)
        {
            // 表示色:背景色
            int backColorNum = RegistryAccessor.GetGraphBackgroundColor();
            //色情報 
            LoggingSetting prevSetting = this.groupSetting as LoggingSetting;
            if (null != prevSetting)
            {
                prevSetting.SetParameter(
                    backColorNum,
                    RegistryAccessor.GetGraphGridColor(),
                    RegistryAccessor.GetTriggerOnColor(),
                    RegistryAccessor.GetTriggerOffColor(),
                    RegistryAccessor.GetErroDetectionColor());
            }
            else
            {
                this.groupSetting.SetParameter(backColorNum, RegistryAccessor.GetGraphGridColor());
            }
            Color backColor = DrawUtil.RgbToColor(backColorNum, DrawUtil.ColorGroup.BackColor);
            this.c1FlexGrid_loggingList.BackColor = backColor;
            this.c1FlexGrid_loggingList.Styles.EmptyArea.BackColor = backColor;
            // グラフエリア更新
            UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
            // While a logging-data selection is open, its control is told that the group setting
            // changed so it can show the new colors.
            if (isLoggingDataSelecting == true)
            {
                loggingDataSelectControl_select.NotifyGroupSettingChenged();
            }
        }

        protected virtual void ViewGraphLegendsMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnGraphLegends(sender, e);
        }

        /// <summary>
        /// Toggles the legend panel and then refreshes the menu items, since their states depend on
        /// the new check state.
        /// </summary>
        private void OnGraphLegends(object sender, EventArgs e)
        {
            ChangeGraphLegendsVisible();
            // メニュー更新
            ChangeMenuItemStatus();
        }

        /// <summary>
        /// Flips the legend menu check, saves it in the user setting, shows or hides the left panel
        /// to match, and moves focus to whichever of the legend grid or the graph area is still
        /// visible.
        /// </summary>
        private void ChangeGraphLegendsVisible()
        {
            // legendsの表示非表示
            if (ViewGraphLegendsMenuItemStatus.Checked)
            {
                ViewGraphLegendsMenuItemStatus.Checked = false;
            }
            else
            {
                ViewGraphLegendsMenuItemStatus.Checked = true;
            }
            this.groupSetting.UserSetting.IsGraphLegend = ViewGraphLegendsMenuItemStatus.Checked;
            this.panel_left.Visible = ViewGraphLegendsMenuItemStatus.Checked;

            // フォーカス変更
            if (ViewGraphLegendsMenuItemStatus.Checked)
            {
                c1FlexGrid_loggingList.Focus();
            }
            else
            {
                this.graphArea.Focus();
            }

        }

        protected virtual void TrendJumpCursorMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            ShowJumpCursorDialog();
        }

        private void OnJumpCursor(object sender, EventArgs e)
        {
            ShowJumpCursorDialog();
        }

        /// <summary>
        /// Opens the jump-cursor dialog at the red cursor's position. The dialog does not move
        /// cursors itself; it calls back into OnJumpCursorByIndex, OnJumpCursorByDateTime and
        /// OnJumpCursorBySearchValue, whose bool results report whether a target was found.
        /// </summary>
        public void ShowJumpCursorDialog()
        {
            bool canMoveCursor = CanMoveCursor();
            if (!canMoveCursor)
            {
                return;
            }

            if (this.graphPlotInfoManager == null)
            {
                return;
            }
            int cursorIndex = this.graphPlotInfoManager.CursorCurrentIndex;
            GraphPlotInfo info = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(cursorIndex);
            if (info == null)
            {
                info = new GraphPlotInfo(this.graphPlotInfoManager.PlotInfoBase);
                info.Index = (uint)1;
                info.DateTime = DateTime.Now;
            }
            JumpCursorForm dlg;
            // The date/time search is offered only when the manager reports valid time stamps;
            // without that, only index and value searches are wired.
            if (this.graphPlotInfoManager.IsValidDateTime)
            {
                dlg = new JumpCursorForm(info.Index, info.DateTime);
                dlg.OnJumpCursorByDateTime = new JumpCursorForm.JumpCursorByDateTimeDelegate(OnJumpCursorByDateTime);
            }
            else
            {
                dlg = new JumpCursorForm(info.Index);
            }
            dlg.OnJumpCursorByIndex = new JumpCursorForm.JumpCursorByIndexDelegate(OnJumpCursorByIndex);
            dlg.OnJumpCursorByValue = new JumpCursorForm.JumpCursorByValueDelegate(OnJumpCursorBySearchValue);
            dlg.SelectedFileChanged += new JumpCursorForm.SelectedFileChangedEventHandler(OnSelectedFileChanged);
            dlg.SelectedDataChanged += new JumpCursorForm.SelectedDataChangedEventHandler(OnSelectedDataChanged);

            // The dialog gets a copy of the group setting, keyed by the file name, so its edits do
            // not reach this window's live settings directly.
            dlg.GroupSettingMap.Add(GetKeyFileName(this.groupSetting), GetCopiedGroupSetting(this.groupSetting));
            // The value-tab settings are created on the first opening and reused afterwards, so
            // the value-search inputs are kept between openings of the dialog.
            valueTabSetting = valueTabSetting ?? (valueTabSetting = new JumpCursorForm.JumpCursorInfoByValue());
            dlg.ValueTabSetting = valueTabSetting;
            // The blue cursor is offered as a target only when the multiple-cursor option is both
            // checked and enabled; the monitor handlers disable it while playing.
            if (this.ViewMultipleCursorMenuItemStatus.Checked && this.ViewMultipleCursorMenuItemStatus.Enable)
            {
                dlg.IsMultiCursorEnabled = true;
            }
            dlg.ShowDialog(this);
            return;
        }

        /// <summary>
        /// Fills the event arguments with the loaded data's index range, time range, key file name
        /// and focused signal, so the dialog can set its input limits.
        /// </summary>
        private void OnSelectedFileChanged(object sender, JumpCursorForm.JumpCurosrFormEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            e.MinIndex = this.graphPlotInfoManager.MinIndex;
            e.MaxIndex = this.graphPlotInfoManager.MaxIndex;
            e.StartDateTime = this.graphPlotInfoManager.OldestDateTime;
            e.EndDateTime = this.graphPlotInfoManager.NewestDateTime;
            e.KeyFileName = GetKeyFileName(this.groupSetting);
            e.FocusSignalNo = groupSetting.UserSetting.FocusSignalNo;
        }

        /// <summary>
        /// The dialog's focused-signal choice is written back into the user setting and applied
        /// with ReflectGroupUserSetting.
        /// </summary>
        private void OnSelectedDataChanged(object sender, JumpCursorForm.JumpCurosrFormEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            groupSetting.UserSetting.FocusSignalNo = e.FocusSignalNo;
            ReflectGroupUserSetting(this.groupSetting.UserSetting);
        }

        /// <summary>
        /// Finds the previous or next match of the selected index from the chosen cursor's position
        /// and moves that cursor there. A negative position from the manager means no match, and
        /// false is returned.
        /// </summary>
        private bool OnJumpCursorByIndex(JumpCursorForm.JumpCursorInfoByIndex info)
        {
            if (graphPlotInfoManager == null)
            {
                return false;
            }

            int newPos = -1;
            int curPos = 0;
            bool isMainCurosr = true;
            // 対象カーソルの現在位置を取得
            if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
            {
                curPos = graphPlotInfoManager.CursorCurrentIndex;
            }
            else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
            {
                curPos = graphPlotInfoManager.MultiCursorCurrentIndex;
                isMainCurosr = false;
            }
            // 前 / 次
            if (info.Direction == JumpCursorForm.JumpDirection.Pre)
            {
                newPos = graphPlotInfoManager.GetJumpPositionPrev(curPos, info.SelectedIndex);
            }
            else if (info.Direction == JumpCursorForm.JumpDirection.Next)
            {
                newPos = graphPlotInfoManager.GetJumpPositionNext(curPos, info.SelectedIndex);
            }

            // A direction that is neither Pre nor Next leaves newPos at -1, so it ends here as
            // well.
            if (newPos < 0)
            {
                return false;
            }

            // カーソル移動
            this.DoJumpCursor(newPos, isMainCurosr);

            return true;
        }

        /// <summary>
        /// Same flow as OnJumpCursorByIndex, but it searches by date/time. Only the parts switched
        /// on in the dialog are compared.
        /// </summary>
        private bool OnJumpCursorByDateTime(JumpCursorForm.JumpCursorInfoByDateTime info)
        {
            if (this.graphPlotInfoManager == null)
            {
                return false;
            }

            int newPos = -1;
            int curPos = 0;
            bool isMainCurosr = true;
            // 対象カーソルの現在位置を取得
            if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
            {
                curPos = graphPlotInfoManager.CursorCurrentIndex;
            }
            else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
            {
                curPos = graphPlotInfoManager.MultiCursorCurrentIndex;
                isMainCurosr = false;
            }

            // 日時のどの部分を検索に使うか
            DateTimeCondition condition = new DateTimeCondition();
            condition.IsNeedDate = info.IsDateEnabled;
            condition.IsNeedHour = info.IsHourEnabled;
            condition.IsNeedMinute = info.IsMinuteEnabled;
            condition.IsNeedSecond = info.IsSecondEnabled;

            // 前 / 次
            if (info.Direction == JumpCursorForm.JumpDirection.Pre)
            {
                newPos = graphPlotInfoManager.GetJumpPositionPrev(curPos, info.SelectedDateTime, condition);
            }
            else if (info.Direction == JumpCursorForm.JumpDirection.Next)
            {
                newPos = graphPlotInfoManager.GetJumpPositionNext(curPos, info.SelectedDateTime, condition);
            }

            if (newPos < 0)
            {
                return false;
            }

            // カーソル移動
            this.DoJumpCursor(newPos, isMainCurosr);
            return true;
        }

        private void OnMoveCursor(object sender, EventArgs e)
        {
            this.DoMoveCursor(true);
        }
        private void OnMoveMultiCursor(object sender, EventArgs e)
        {
            this.DoMoveCursor(false);
        }
        /// <summary>
        /// Puts the main cursor and the multi cursor at the same position under the pointer.
        /// </summary>
        private void OnMoveOneShotCursor(object sender, EventArgs e)
        {
            this.DoMoveCursor(true);
            this.DoMoveCursor(false);
        }

        /// <summary>
        /// Turns the pointer's stored x position on the graph into a data index and places the main
        /// or multi cursor there. The index counts from the start of the whole data, not from the
        /// left edge of the view.
        /// </summary>
        private void DoMoveCursor(bool isMainCursor)
        {

            int x = this.graphAreaCursorPos.X;
            int newCursorPos = 0;

            // Left of the plot area snaps to the first visible sample; right of it snaps to
            // DataLength - 1. The scroll offset is added afterwards in both cases as well.
            if (x < graphArea.GetLeftOffset())
            {
                newCursorPos = 0;
            }
            else if (x > graphArea.Width - graphArea.GetRightOffset())
            {
                newCursorPos = graphPlotInfoManager.DataLength - 1;
            }
            else
            {
                // Example: width 500 with left and right offsets of 50 and MaxLength 399 gives
                // scale 400 / 400 = 1.0. An x of 150 then gives left 100 and position 100; with a
                // scroll value of 20 the cursor goes to 120.
                double scale = (double)(graphPlotInfoManager.MaxLength + 1) / (graphArea.Width - graphArea.GetLeftOffset() - graphArea.GetRightOffset());
                int left = x - graphArea.GetLeftOffset();
                newCursorPos = (int)(scale * left);
            }
            // The horizontal scroll value is the index of the first visible sample, so adding it
            // turns a view-relative position into an absolute one.
            newCursorPos += hScrollBar_graph.hScrollBar.Value;
            if (isMainCursor)
            {
                graphPlotInfoManager.SetCursorPos(newCursorPos);
            }
            else
            {
                graphPlotInfoManager.SetMultiCursorPos(newCursorPos);
            }
            this.UpdateDisplay();
        }

        /// <summary>
        /// Common end point of every jump. Positions outside 0 to AllDataLength - 1 are ignored;
        /// otherwise the chosen cursor is set and the view scrolls to it.
        /// </summary>
        protected virtual void DoJumpCursor(int newCursorPos, bool isMainCursor)
        {
            if (this.graphPlotInfoManager == null)
            {
                return;
            }
            if (newCursorPos < 0 ||
                    newCursorPos > this.graphPlotInfoManager.AllDataLength - 1)
            {
                return;
            }

            if (isMainCursor)
            {
                graphPlotInfoManager.SetCursorPos(newCursorPos);
            }
            else
            {
                graphPlotInfoManager.SetMultiCursorPos(newCursorPos);
            }

            // メインカーソル移動
            DoJumpDisplay(newCursorPos);
        }

        /// <summary>
        /// Scrolls so that the given index is shown, centred where possible. The index is first
        /// clamped to 0 to AllDataLength - 1.
        /// </summary>
        protected virtual void DoJumpDisplay(int index)
        {
            if (this.graphPlotInfoManager == null)
            {
                return;
            }
            if (index < 0)
            {
                index = 0;
            }
            else if (index > this.graphPlotInfoManager.AllDataLength - 1)
            {
                index = this.graphPlotInfoManager.AllDataLength - 1;
            }

            // When all data fits in one view (AllDataLength <= MaxLength + 1), the view stays at
            // the start.
            int half = this.graphPlotInfoManager.MaxLength / 2;
            if (this.graphPlotInfoManager.AllDataLength <= this.graphPlotInfoManager.MaxLength + 1)
            {
                AdjustScrollBarMinPos();
            }
            //常にセンタリングさせる
            else
            {
                // Example: MaxLength 100 gives half 50. With 1000 samples, index 30 scrolls to the
                // start, index 960 (>= 950) scrolls to the end, and index 500 scrolls to offset
                // 450, which puts it in the middle.
                if (index <= half)
                {
                    AdjustScrollBarMinPos();
                }
                else if (index >= (this.graphPlotInfoManager.AllDataLength - half))
                {
                    AdjustScrollBarMaxPos();
                }
                else
                {
                    int tempOffset = index - half;
                    AdjustScrollBar(tempOffset);
                }
            }
        }

        /// <summary>
        /// 実カーソル移動
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private bool OnJumpCursorBySearchValue(JumpCursorForm.JumpCursorInfoByValue info)
        {
            if (graphPlotInfoManager == null)
            {
                return false;
            }

            if (info == null)
            {
                return false;
            }
            // The stored value-tab settings are replaced only when a set already exists.
            // ShowJumpCursorDialog always creates one before opening, so searches from the dialog
            // update it.
            if (valueTabSetting != null) //#11654  
            {
                valueTabSetting = info;
            }

            int newPos = -1;
            int curPos = 0;
            bool isMainCurosr = true;
            // 対象カーソルの現在位置を取得
            if (info.CursorKind == JumpCursorForm.JumpCursorKind.Red)
            {
                curPos = graphPlotInfoManager.CursorCurrentIndex;
            }
            else if (info.CursorKind == JumpCursorForm.JumpCursorKind.Blue)
            {
                curPos = graphPlotInfoManager.MultiCursorCurrentIndex;
                isMainCurosr = false;
            }

            // Unlike the index and date/time searches, direction and search conditions are all
            // passed inside info to a single manager call.
            newPos = graphPlotInfoManager.GetJumpPosition(curPos, info);

            if (newPos < 0)
            {
                return false;
            }

            // カーソル移動
            this.DoJumpCursor(newPos, isMainCurosr);

            return true;
        }

        public MONITOR_MODE GetMonitorMode()
        {
            return this.monitorMode;
        }


        /// <summary>
        /// Enters live monitoring: the scrollbar is hidden, the multi cursor is switched off and
        /// disabled, jump and CSV/text save are disabled, and the label shows online.
        /// </summary>
        protected virtual void AbsTrendWindow_OnBeginMonitor(object sender, MonitorEventArgs e)
        {
            this.monitorMode = MONITOR_MODE.PLAYING;

            //ウィンドウタイトルを更新
            SetTrendWindowTitle(this.groupSetting);

            //スクロールバーの表示/非表示
            this.panel_hScrollbar.Visible = false;

            //メニューバーのMultipleCursor表示の有効/無効を切り替え
            this.ViewMultipleCursorMenuItemStatus.Checked = false;
            this.ViewMultipleCursorMenuItemStatus.Enable = false;
            this.TrendJumpCursorMenuItemStatus.Enable = false;
            // The switched-off multi cursor is also stored in the user setting so the saved state
            // matches the menu.
            this.groupSetting.UserSetting.IsShowMultiCursor = this.ViewMultipleCursorMenuItemStatus.Checked;

            //ステータスバーのONLINE/OFFLINE表示切替

            label_onlineStatus.Text = Properties.Resources.VIEWER_ONLINE;

            //メニューバーのConvert表示系の無効化
            this.FileSaveCsvFileMenuItemStatus.Enable = false;
            this.FileSaveUnicodeTxtFileMenuItemStatus.Enable = false;

            // メニュー更新
            ChangeMenuItemStatus();
            // Called with null sender and args, so the multi-cursor handler must not rely on them.
            OnMultiCursorOff(null, null);
        }

        /// <summary>
        /// Paused: data stays online, but cursor, jump and automatic-bound items are enabled as
        /// CanMoveCursor allows. The scrollbar is rebuilt and moved to its end so the newest data
        /// stays in view.
        /// </summary>
        protected virtual void AbsTrendWindow_OnPauseMonitor(object sender, MonitorEventArgs e)
        {
            this.monitorMode = MONITOR_MODE.PAUSING;

            //ウィンドウタイトルを更新
            SetTrendWindowTitle(this.groupSetting);

            //メニューバーのMultipleCursor表示の有効/無効を切り替え
            this.ViewMultipleCursorMenuItemStatus.Enable = CanMoveCursor();
            this.TrendJumpCursorMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.Enable = CanMoveCursor();

            //ステータスバーのONLINE/OFFLINE表示切替

            label_onlineStatus.Text = Properties.Resources.VIEWER_ONLINE;

            SetFileSaveMenuEnabled();

            // メニュー更新
            ChangeMenuItemStatus();
            // #9092 pause状態の時RestartかStopボタンのみ非表示が出来る
            // #7019
            SetScrollbar();
            // SetScrollbar must run before AdjustScrollBarMaxPos so that the end position is taken
            // from the current data length.
            AdjustScrollBarMaxPos();
            this.panel_hScrollbar.Visible = true;
        }

        /// <summary>
        /// Restart is handled exactly like a fresh start.
        /// </summary>
        protected virtual void AbsTrendWindow_OnRestartMonitor(object sender, MonitorEventArgs e)
        {
            AbsTrendWindow_OnBeginMonitor(sender, e);
        }

        /// <summary>
        /// Stopped: same enabling as pause and the label shows offline, but the scrollbar is only
        /// made visible, without being reset or moved to the end.
        /// </summary>
        protected virtual void AbsTrendWindow_OnEndMonitor(object sender, MonitorEventArgs e)
        {
            this.monitorMode = MONITOR_MODE.STOPPING;

            //ウィンドウタイトルを更新
            SetTrendWindowTitle(this.groupSetting);

            //メニューバーのMultipleCursor表示の有効/無効を切り替え
            this.ViewMultipleCursorMenuItemStatus.Enable = CanMoveCursor();
            this.TrendJumpCursorMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.Enable = CanMoveCursor();
            this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.Enable = CanMoveCursor();

            //ステータスバーのONLINE/OFFLINE表示切替

            label_onlineStatus.Text = Properties.Resources.VIEWER_OFFLINE;

            SetFileSaveMenuEnabled();

            // メニュー更新
            ChangeMenuItemStatus();
            // #9092 pause状態の時RestartかStopボタンのみ非表示が出来る
            this.panel_hScrollbar.Visible = true;
        }

        /// <summary>
        /// The base implementation does nothing; derived windows can override it, and the online
        /// clear-graph menu command calls it.
        /// </summary>
        public virtual void ClearGraph()
        {

        }

        public virtual void ClearGraphWithoutUpdateDisplay()
        {

        }

        protected virtual void OnlineClearGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ClearGraph();
        }

        /// <summary>
        /// Resizes before a group setting exists are ignored. Otherwise the bound text box is
        /// hidden and the graph is laid out again; exceptions while redrawing are swallowed.
        /// </summary>
        private void graphArea_Resize(object sender, EventArgs e)
        {
            try
            {
                if (groupSetting == null) return;
                UpperLowerTextBoxVisibleChange(false, true);
                UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
            }
            catch (Exception)
            {
                //なにもしない
            }
        }

        private void graphArea_Click(object sender, EventArgs e)
        {
            UpperLowerTextBoxVisibleChange(false, true);
        }

        /// <summary>
        /// Releasing the mouse stops the cursor-move timer, clears the button-held flag and
        /// restores the default pointer.
        /// </summary>
        private void graphArea_MouseUp(object sender, MouseEventArgs e)
        {
            timer_moveCursor.Enabled = false;
            this.graphBottonDown = false;
            Program.ThisApplication.Cursor = Cursors.Default;
            // #7643
            prevGraphCursorMove = -1;
            this.UpdateDisplay();
        }
    }
}
