/*
 * Handles the trend window's View, File and Operation menu commands and its keyboard shortcuts.
 * Most paths work on two shared pieces of state: graphPlotInfoManager, which holds the cursor and
 * multi-cursor indices and the data lengths, and groupSetting, which holds per-signal and user
 * settings. They then redraw through UpdateDisplay or UpdateGraphArea. Time-range changes first
 * step viewRateList, then UpdateViewRate resizes the plot and repositions the scroll bar. Cursor
 * keys work through CursorMove and MultiCursorMove, which clamp indices and scroll only when a
 * cursor leaves the visible window. Log-file selection builds key-indexed GraphInfo maps that
 * GetUpdatePattern compares to choose how the display is rebuilt.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Text;

using C1.Win.C1FlexGrid;

using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;

using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region パブリックメソッド/イベントハンドラ

        #region メニューバー【表示】

        /// <summary>
        /// Flips the bold-line menu check, copies the new state into the user setting and redraws
        /// only the graph area from the current plot info.
        /// </summary>
        protected virtual void ViewBoldLineMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // The if/else simply negates Checked; the result is read back below, so the setting
            // always matches the menu.
            if (this.ViewBoldLineMenuItemStatus.Checked)
            {
                this.ViewBoldLineMenuItemStatus.Checked = false;
            }
            else
            {
                this.ViewBoldLineMenuItemStatus.Checked = true;
            }

            // 太線を表示するを変更した際には、graphUpdateInfoManager.CursorPalm～は、
            // そのままであるため、UpdateDisplay()メソッドを呼び出してはいけない。
            this.groupSetting.UserSetting.IsBoldLine = this.ViewBoldLineMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, graphPlotInfoManager);
        }

        /// <summary>
        /// グラフ表示の有無の一括切り替え
        /// </summary>
        /// <param name="isShow"></param>
        private void ChangeGraphAllVisible(bool isShow)
        {
            // graphUpdateOK stays false while every grid cell and signal flag is written, and is
            // restored before the single UpdateDisplay call at the end.
            this.graphUpdateOK = false;

            // Grid row i maps to groupSetting[i - 1] because row 0 is the header; with Rows.Count
            // 4, rows 1 to 3 update signals 0 to 2.
            for (int i = 1; i < this.c1FlexGrid_loggingList.Rows.Count; i++)
            {
                // Any exception on one row is swallowed, so the remaining rows are still updated
                // and the display is still refreshed.
                try
                {
                    this.c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_CHECK] = isShow;

                    this.groupSetting[i - 1].IsVisible = isShow;
                }
                catch
                {
                }
            }

            this.graphUpdateOK = true;

            this.UpdateDisplay();
        }

        /// <summary>
        /// These two EventArgs handlers and the two menu handlers below all route to
        /// ChangeGraphAllVisible, with true to show every signal and false to hide every signal.
        /// </summary>
        protected void OnGraphAllVisible(object sender, EventArgs e)
        {
            this.ChangeGraphAllVisible(true);
        }

        protected void OnGraphAllUnvisible(object sender, EventArgs e)
        {
            this.ChangeGraphAllVisible(false);
        }

        protected virtual void ViewAllCheckedMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ChangeGraphAllVisible(true);
        }

        protected virtual void ViewAllUncheckedMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ChangeGraphAllVisible(false);
        }

        /// <summary>
        /// 時間範囲切替の拡張
        /// </summary>
        protected virtual void TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // 時間範囲を拡張する
            this.ChangeTimeRange(true);
        }

        /// <summary>
        /// 時間範囲切替の縮小
        /// </summary>
        protected virtual void TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // 時間範囲を縮小する
            this.ChangeTimeRange(false);
        }

        /// <summary>
        /// 表示データ密度の切り替え
        /// </summary>
        /// <param name="isExpansion"></param>
        public void ChangeTimeRange(Boolean isExpansion)
        {
            // Expansion() and Reduction() return false when viewRateList has no further step; in
            // that case nothing changes. Otherwise the new Current.Level is applied through
            // UpdateViewRate.
            if (isExpansion == true)
            {
                // 拡張

                if (this.viewRateList.Expansion() == false)
                {
                    return;
                }
                else
                {
                    this.UpdateViewRate(this.viewRateList.Current.Level);
                }
            }
            else
            {
                // 縮小

                if (this.viewRateList.Reduction() == false)
                {
                    return;
                }
                else
                {
                    this.UpdateViewRate(this.viewRateList.Current.Level);
                }
            }
        }

        /// <summary>
        /// 表示密度を更新する
        /// </summary>
        /// <param name="viewRate"></param>
        public void UpdateViewRate(int viewRate)
        {
            // The level is stored in the user setting first, so it is saved even when no plot info
            // exists yet and the method returns early below.
            this.groupSetting.UserSetting.ViewRate = viewRate;

            // 時間範囲切替拡張縮小メニュー状態変更
            Boolean isWantExpansion=false;
            if (this.viewRateList.CanExpansion() == false)
            {
                isWantExpansion=false;
            }
            else
            {
                isWantExpansion=true;
            }

            // isChanged collects whether either menu item's Enable flag really changed, so
            // ChangeMenuItemStatus runs at most once and only when needed.
            Boolean isChanged = false;
            if (this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable != isWantExpansion)
            {
                this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = isWantExpansion;
                isChanged = true;
            }

            // isWantExpansion is reused here to hold the wanted Enable state of the reduction
            // item.
            if (this.viewRateList.CanReduction() == false)
            {
                isWantExpansion = false;
            }
            else
            {
                isWantExpansion = true;
            }

            if (this.TrendChangeTimeRangeReductionMenuItemStatus.Enable != isWantExpansion)
            {
                this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = isWantExpansion;
                isChanged = true;
            }
            if (isChanged) ChangeMenuItemStatus();

            // With no plot info, only the setting and the menu states are updated.
            if (this.graphPlotInfoManager == null)
            {
                return;
            }

            // データ密度変更前の表示位置を保存しておく
            int saveViewCenterIndex = this.graphPlotInfoManager.ViewCenterIndex;

            // プロットデータ数を更新する
            this.graphPlotInfoManager.MaxLength = this.viewRateList.Current.PlotCount;

            // In PLAYING mode the view is moved to the newest data. In any other mode the view is
            // recentred on the index that was saved before MaxLength changed; for example, a
            // centre of 500 stays at 500 after the density step.
            if (this.monitorMode == Define.MONITOR_MODE.PLAYING)
            {
                // ローカルモニターの場合は現在位置

                this.SetScrollbar();            // ← AdjustScrollBarMaxPos()を使用しているため、この位置である必要がある
                this.AdjustScrollBarMaxPos();
                this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
            }
            else
            {
                // ヒストリカルモニターの場合は保存位置を基準とする

                this.SetScrollbar();
                this.DoJumpDisplay(saveViewCenterIndex);

                // After the jump, the plot manager's start position is taken from the scroll bar
                // value, so the redraw below matches the scrolled position.
                this.graphPlotInfoManager.SetCurrentPosition(this.hScrollBar_graph.hScrollBar.Value);

                this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
            }
        }

        #endregion

        #region 画面のショートカットキー

        /// <summary>
        /// Ignores all keys while the upper or lower limit text box is shown or a logging-data
        /// selection is in progress. Plain Up and Down move the legend grid selection. Apps or
        /// Shift+F10 open the context menu. Up or Down with any modifier is swallowed. Every other
        /// key reaches the cursor and paging handling, which runs only outside PLAYING mode.
        /// </summary>
        protected virtual void AbsTrendWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.textBox_lower.Visible ||
                this.textBox_upper.Visible ||
                this.isLoggingDataSelecting)
            {
                return;
            }

            int fglist_selRow;
            if (e.KeyCode == Keys.Up && e.Alt == false && e.Control == false && e.Shift == false)
            {
                // "↑"のみ

                fglist_selRow = this.c1FlexGrid_loggingList.Selection.r1;
                // Row 1 is the first data row, so Up from row 1 does nothing; from row 3 it
                // selects row 2.
                if (fglist_selRow > 1)
                {
                    this.c1FlexGrid_loggingList.Select(fglist_selRow - 1, LEGENDS_COL_NUM_SELECT);
                }

                // The key is marked handled whether or not the selection moved.
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Down && e.Alt == false && e.Control == false && e.Shift == false)
            {
                // "↓"のみ

                fglist_selRow = this.c1FlexGrid_loggingList.Selection.r1;

                // The last data row is Rows.Count - 1, where Down stops.
                if (fglist_selRow != (this.c1FlexGrid_loggingList.Rows.Count - 1))
                {
                    this.c1FlexGrid_loggingList.Select(fglist_selRow + 1, LEGENDS_COL_NUM_SELECT);
                }

                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Apps ||
                     (e.Alt == false && e.Control == false && e.Shift == true && e.KeyCode == Keys.F10))
            {
                // Menuキーのみの入力 or Shift + F10

                if (this.WindowState == FormWindowState.Minimized)
                {
                    // When the window is minimized, the key is consumed and no menu is shown.
                    e.Handled = true;
                    return;
                }

                // The menu position is the control's Left/Top plus half its size; for example,
                // Left 10 and Width 200 give x = 110. The control gets focus before the menu
                // opens.
                int x = 0;
                int y = 0;
                Control show_control = null;
                if (this.c1FlexGrid_loggingList.Visible == true)
                {
                    x = this.c1FlexGrid_loggingList.Left + this.c1FlexGrid_loggingList.Width / 2;
                    y = this.c1FlexGrid_loggingList.Top + this.c1FlexGrid_loggingList.Height / 2;
                    this.c1FlexGrid_loggingList.Focus();
                    show_control = this.c1FlexGrid_loggingList;
                }
                else
                {
                    x = this.graphArea.Left + this.graphArea.Width / 2;
                    y = this.graphArea.Top + this.graphArea.Height / 2;
                    this.graphArea.Focus();
                    show_control = this.graphArea;
                }

                this.contextMenuStrip_graphArea.Show(show_control, x, y);
                e.Handled = true;
                return;
            }
            else if (e.Alt == true || e.Control == true || e.Shift == true)
            {
                // 矢印キー + Alt or Control or Shift はシートフォーカスに反応しない。

                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    // Only Up and Down are swallowed here; other keys with modifiers, such as
                    // Ctrl+Right, fall through to the switch below.
                    e.Handled = true;
                    return;
                }
            }

            // The scroll value before the move is kept, so Refresh is called only when a cursor
            // move left the scroll position unchanged.
            int oldScrollingValue = this.hScrollBar_graph.hScrollBar.Value;

            switch (this.monitorMode)
            {
                // In PLAYING mode no cursor or paging keys apply.
                case Define.MONITOR_MODE.PLAYING:

                    break;
                default:

                    // Shift+Right and Shift+Left move the multi-cursor by one point, and only when
                    // multiple cursors are shown.
                    if (this.ViewMultipleCursorMenuItemStatus.Checked)
                    {
                        if (e.Alt == false && e.Shift == true && e.Control == false && e.KeyCode == Keys.Right)
                        {
                            // "Shift + "→""

                            this.MultiCursorMove(true, 1);

                            if (oldScrollingValue == this.hScrollBar_graph.hScrollBar.Value)
                            {
                                this.Refresh();
                            }

                            e.Handled = true;
                        }

                        if (e.Alt == false && e.Shift == true && e.Control == false && e.KeyCode == Keys.Left)
                        {
                            // "Shift + "←""

                            this.MultiCursorMove(false, 1);

                            if (oldScrollingValue == this.hScrollBar_graph.hScrollBar.Value)
                            {
                                this.Refresh();
                            }

                            e.Handled = true;
                        }
                    }

                    // Ctrl+Right and Ctrl+Left move the main cursor by one point, whether or not
                    // the multi-cursor is shown.
                    if (e.Shift == false && e.Alt == false && e.Control == true && e.KeyCode == Keys.Right)
                    {
                        // "Control + "→""

                        this.CursorMove(true, 1);

                        if (oldScrollingValue == this.hScrollBar_graph.hScrollBar.Value)
                        {
                            this.Refresh();
                        }

                        e.Handled = true;
                    }

                    if (e.Shift == false && e.Alt == false && e.Control == true && e.KeyCode == Keys.Left)
                    {
                        // "Control + "←""

                        this.CursorMove(false, 1);

                        if (oldScrollingValue == this.hScrollBar_graph.hScrollBar.Value)
                        {
                            this.Refresh();
                        }

                        e.Handled = true;
                    }

                    // Any key pressed with Ctrl+Shift while the multi-cursor is shown sets the
                    // double-move flag before the CursorMove calls below. It also records the gap
                    // between the cursors; for example, a multi-cursor at 120 and a cursor at 100
                    // give 20. AbsTrendWindow_KeyUp clears the flag.
                    if (this.ViewMultipleCursorMenuItemStatus.Checked == true &&
                        e.Shift == true && e.Alt == false && e.Control == true)
                    {
                        // ダブルカーソル移動

                        this.isDoubleCursorMove = true;

                        this.multiCursorDistance = this.graphPlotInfoManager.MultiCursorCurrentIndex - this.graphPlotInfoManager.CursorCurrentIndex;
                    }

                    if (this.ViewMultipleCursorMenuItemStatus.Checked)
                    {
                        // With isDoubleCursorMove set, CursorMove shifts both cursors by the same
                        // distance.
                        if (e.Shift == true && e.Alt == false && e.Control == true && e.KeyCode == Keys.Right)
                        {
                            // "Control + Shift + "→""

                            this.CursorMove(true, 1);

                            e.Handled = true;
                        }

                        if (e.Shift == true && e.Alt == false && e.Control == true && e.KeyCode == Keys.Left)
                        {
                            // "Control + Shift + "←""

                            this.CursorMove(false, 1);

                            e.Handled = true;
                        }
                    }

                    // The page-forward step is LargeChange - 1. With Maximum 1000 and LargeChange
                    // 100, a Value of 500 moves to 599. Any Value of 801 or more goes to the end
                    // position instead.
                    if (e.KeyCode == Keys.Next)    // PageDownキー
                    {
                        // スクロール最大値を超えない場合は1ページ分スクロールする

                        if (this.hScrollBar_graph.hScrollBar.Value < (this.hScrollBar_graph.hScrollBar.Maximum - this.hScrollBar_graph.hScrollBar.LargeChange * 2 + 1))
                        {
                            this.AdjustScrollBar(this.hScrollBar_graph.hScrollBar.Value + this.hScrollBar_graph.hScrollBar.LargeChange - 1);
                        }
                        else
                        {
                            // スクロール最大値を超える場合は最終位置にスクロールする

                            this.AdjustScrollBarMaxPos();
                        }
                    }

                    // The page-back step is also LargeChange - 1. With LargeChange 100, a Value of
                    // 500 moves to 401, while a Value of 80 goes to the start position.
                    if (e.KeyCode == Keys.Prior)   // PageUpキー
                    {
                        // スクロール最小値を超えない場合は1ページ分スクロールする

                        if (this.hScrollBar_graph.hScrollBar.Value > this.hScrollBar_graph.hScrollBar.LargeChange)
                        {
                            this.AdjustScrollBar(this.hScrollBar_graph.hScrollBar.Value - this.hScrollBar_graph.hScrollBar.LargeChange + 1);
                        }
                        else
                        {
                            // スクロール最小値を超える場合は先頭位置にスクロールする

                            this.AdjustScrollBarMinPos();
                        }
                    }

                    if (e.KeyCode == Keys.Home)    // Homeキー
                    {
                        // 先頭位置にスクロールする

                        this.AdjustScrollBarMinPos();
                    }

                    if (e.KeyCode == Keys.End)     // Endキー
                    {
                        // 最終位置にスクロールする

                        this.AdjustScrollBarMaxPos();
                    }

                    break;
            }
        }

        /// <summary>
        /// The double-move flag is cleared as soon as either Shift or Control is no longer held at
        /// a key release.
        /// </summary>
        private void AbsTrendWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Shift == false || e.Control == false)
            {
                this.isDoubleCursorMove = false;
            }
        }

        /// <summary>
        /// 前のグラフを表示: the previous page, as the PageUp key shows it in either plot format.
        /// </summary>
        protected virtual void TrendShowPreviousGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // Raises the form's KeyDown event with a synthesized PageUp key instead of calling the
            // scroll logic directly.
            this.OnKeyDown(new KeyEventArgs(Keys.Prior));
        }

        /// <summary>
        /// 次のグラフを表示: the next page, as the PageDown key shows it in either plot format.
        /// </summary>
        protected virtual void TrendShowNextGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // Raises the form's KeyDown event with a synthesized PageDown key, the same way as the
            // previous-graph item.
            this.OnKeyDown(new KeyEventArgs(Keys.Next));
        }

        /// <summary>
        /// Moves the main cursor by distance points, and also moves the multi-cursor when
        /// isDoubleCursorMove is set. Both indices are kept within 0 to AllDataLength - 1, and the
        /// view scrolls only when the main cursor passes the edge of the visible window.
        /// </summary>
        protected void CursorMove(bool isRight, int distance)
        {
            if (this.graphPlotInfoManager == null)
            {
                return;
            }

            // The cursor indices are turned into offsets within the visible window by subtracting
            // the scroll value. cMDiff is negative when the multi-cursor lies to the right of the
            // main cursor.
            int curValue = this.graphPlotInfoManager.CursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
            int curMValue = this.graphPlotInfoManager.MultiCursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
            int cMDiff = curValue - curMValue;
            int curScr = this.hScrollBar_graph.hScrollBar.Value;

            // If the cursor is outside the visible window, the view first jumps to it, and the
            // offset and scroll value are read again.
            if (curValue < 0 ||
                this.graphPlotInfoManager.DataLength - 1 < curValue)
            {
                this.DoJumpDisplay(this.graphPlotInfoManager.CursorCurrentIndex);
                this.UpdateDisplay();
                curValue = this.graphPlotInfoManager.CursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
                curScr = this.hScrollBar_graph.hScrollBar.Value;
            }

            if (isRight == true)
            {
                // When both cursors move, the one ahead in the move direction limits the step. For
                // example, with AllDataLength 1000, a cursor at 990 and a multi-cursor at 995, a
                // distance of 10 is cut to 4.
                if (this.isDoubleCursorMove && cMDiff < 0)
                {
                    if ((this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.MultiCursorCurrentIndex < distance)
                    {
                        distance = (this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.MultiCursorCurrentIndex;
                    }
                }
                else
                {
                    if ((this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.CursorCurrentIndex < distance)
                    {
                        distance = (this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.CursorCurrentIndex;
                    }
                }

                // A step clamped to zero returns without any redraw.
                if (distance == 0) return;

                // カーソル移動可能範囲内
                if (this.isDoubleCursorMove)
                {
                    this.graphPlotInfoManager.SetMultiCursorPos(this.graphPlotInfoManager.MultiCursorCurrentIndex + distance);
                }
                this.graphPlotInfoManager.SetCursorPos(this.graphPlotInfoManager.CursorCurrentIndex + distance);

                // The view scrolls by the same distance only when the new offset passes the last
                // visible index, DataLength - 1.
                if (curValue + distance > this.graphPlotInfoManager.DataLength - 1)
                {
                    this.AdjustScrollBar(curScr + distance);
                }
            }
            else
            {
                // Moving left, the clamp uses the multi-cursor when it lies to the left (cMDiff >
                // 0), so no index goes below 0.
                if (this.isDoubleCursorMove && cMDiff > 0)
                {
                    if (this.graphPlotInfoManager.MultiCursorCurrentIndex < distance)
                    {
                        distance = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                    }
                }
                else
                {
                    if (this.graphPlotInfoManager.CursorCurrentIndex < distance)
                    {
                        distance = this.graphPlotInfoManager.CursorCurrentIndex;
                    }
                }

                if (distance == 0) return;

                // カーソル移動可能範囲内
                if (this.isDoubleCursorMove)
                {
                    this.graphPlotInfoManager.SetMultiCursorPos(this.graphPlotInfoManager.MultiCursorCurrentIndex - distance);
                }
                this.graphPlotInfoManager.SetCursorPos(this.graphPlotInfoManager.CursorCurrentIndex - distance);

                // The view scrolls back only by the part that passes the left edge. For example,
                // an offset of 2 and a distance of 5 scroll back by 3.
                if (curValue - distance < 0)
                {
                    this.AdjustScrollBar(curScr - (distance - curValue));
                }
            }

            this.UpdateDisplay();
            this.Refresh();
        }

        /// <summary>
        /// Mirrors CursorMove with the roles of the two cursors swapped. The multi-cursor is the
        /// one moved and checked against the visible window, and the main cursor follows only when
        /// isDoubleCursorMove is set.
        /// </summary>
        protected void MultiCursorMove(bool isRight, int distance)
        {
            if (this.graphPlotInfoManager == null)
            {
                return;
            }

            int curMValue = this.graphPlotInfoManager.MultiCursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
            int curValue = this.graphPlotInfoManager.CursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
            // Here cMDiff is the multi-cursor offset minus the main cursor offset, so a negative
            // value means the main cursor is ahead to the right and limits a double move.
            int cMDiff = curMValue - curValue;
            int curScr = this.hScrollBar_graph.hScrollBar.Value;

            if (curMValue < 0 ||
                this.graphPlotInfoManager.DataLength - 1 < curMValue)
            {
                this.DoJumpDisplay(this.graphPlotInfoManager.MultiCursorCurrentIndex);
                this.UpdateDisplay();
                curMValue = this.graphPlotInfoManager.MultiCursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
                curScr = this.hScrollBar_graph.hScrollBar.Value;
            }

            if (isRight == true)
            {
                if (this.isDoubleCursorMove && cMDiff < 0)
                {
                    if ((this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.CursorCurrentIndex < distance)
                    {
                        distance = (this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.CursorCurrentIndex;
                    }
                }
                else
                {
                    if ((this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.MultiCursorCurrentIndex < distance)
                    {
                        distance = (this.graphPlotInfoManager.AllDataLength - 1) - this.graphPlotInfoManager.MultiCursorCurrentIndex;
                    }
                }

                if (distance == 0) return;

                // マルチカーソル移動可能範囲内
                if (this.isDoubleCursorMove)
                {
                    this.graphPlotInfoManager.SetCursorPos(this.graphPlotInfoManager.CursorCurrentIndex + distance);
                }
                this.graphPlotInfoManager.SetMultiCursorPos(this.graphPlotInfoManager.MultiCursorCurrentIndex + distance);

                // The view scrolls only when the multi-cursor passes the right edge of the visible
                // window.
                if (curMValue + distance > this.graphPlotInfoManager.DataLength - 1)
                {
                    this.AdjustScrollBar(curScr + distance);
                }
            }
            else
            {
                if (this.isDoubleCursorMove && cMDiff > 0)
                {
                    if (this.graphPlotInfoManager.CursorCurrentIndex < distance)
                    {
                        distance = this.graphPlotInfoManager.CursorCurrentIndex;
                    }
                }
                else
                {
                    if (this.graphPlotInfoManager.MultiCursorCurrentIndex < distance)
                    {
                        distance = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                    }
                }

                if (distance == 0) return;

                // マルチカーソル移動可能範囲内
                if (this.isDoubleCursorMove)
                {
                    this.graphPlotInfoManager.SetCursorPos(this.graphPlotInfoManager.CursorCurrentIndex - distance);
                }
                this.graphPlotInfoManager.SetMultiCursorPos(this.graphPlotInfoManager.MultiCursorCurrentIndex - distance);

                // The view scrolls back by the amount the multi-cursor passes the left edge.
                if (curMValue - distance < 0)
                {
                    this.AdjustScrollBar(curScr - (distance - curMValue));
                }
            }

            this.UpdateDisplay();
            this.Refresh();
        }

        /// <summary>
        /// PageUp, PageDown, Ctrl+Up and Ctrl+Down are marked handled so the grid does not act on
        /// them itself.
        /// </summary>
        private void c1FlexGrid_loggingList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next)
            {
                e.Handled = true;
            }

            if (e.Control == true)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                }
            }

            // Space toggles the check cell of the current row. Convert.ToBoolean turns a null cell
            // into false, so an empty cell becomes checked.
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                bool boolBuf = Convert.ToBoolean(this.c1FlexGrid_loggingList[this.c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_CHECK]);
                this.c1FlexGrid_loggingList[this.c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_CHECK] = !boolBuf;
            }
        }

        private void textBox_upperlower_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // The sender is compared by reference. Only textBox_upper confirms the upper
                // limit, and any other sender is treated as the lower box. Return and Escape both
                // confirm.
                if ((object)(TextBox)sender == (object)this.textBox_upper)
                {
                    this.UpperLowerTextBoxVisibleChange(false, false);      // isLower：false、isShow：false。上限を確定。
                }
                else
                {
                    this.UpperLowerTextBoxVisibleChange(false, true);       // isLower：true、isShow：false。下限を確定。
                }
                e.Handled = true;
                this.Refresh();
            }
        }
        #endregion

        #region メニューバー【ファイル】

        /// <summary>
        /// Both file handlers export the plotted data of the current window; only the writer and
        /// output format differ.
        /// </summary>
        protected virtual void FileSaveCsvFileMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.SaveCsvFile();
        }

        protected virtual void FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.SaveUnicodeTxtFile();
        }

        /// <summary>
        /// 画面に表示されているグラフごと
        /// "*_ログ.csv"ファイルを作成する。
        /// </summary>
        private void SaveCsvFile()
        {
            // The export is refused with a message when there is no plot info, no group setting,
            // or no signal info at index 0. After that, if CanMoveCursor is false, it returns
            // without a message. The window title is passed to the writer.
            if (this.graphPlotInfoManager == null ||
                this.groupSetting == null ||
                this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(0) == null)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                               Properties.Resources.VIEWER_MSG_NO_GRAPH_PLOT_INFO,
                               Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!this.CanMoveCursor())
            {
                return;
            }
            LoggingCsvWriter csvWriter = new LoggingCsvWriter();
            csvWriter.MakeCsvFile(graphPlotInfoManager, groupSetting, this.Text);
        }

        /// <summary>
        /// 画面に表示されているグラフごと
        /// "*_ログ.txt"ファイルを作成する。
        /// </summary>
        private void SaveUnicodeTxtFile()
        {
            // Uses the same guards as the CSV export, then writes through LoggingTsvWriter.
            if (this.graphPlotInfoManager == null ||
                this.groupSetting == null ||
                this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(0) == null)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                               Properties.Resources.VIEWER_MSG_NO_GRAPH_PLOT_INFO,
                               Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!this.CanMoveCursor())
            {
                return;
            }

            LoggingTsvWriter tsvWriter = new LoggingTsvWriter();
            tsvWriter.MakeTsvFile(graphPlotInfoManager, groupSetting, this.Text);
        }
        #endregion

        #region メニューバー【操作】

        /// <summary>
        /// グラフ化ログファイル選択の表示
        /// </summary>
        protected virtual void ViewSelectLogginDataMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // A LoggingConfig with both FilePath1 and FilePath2 set refuses re-selection with a
            // message. Any other config, including a non-logging one, proceeds.
            LoggingConfig loggingConfig = this.groupSetting.Config as LoggingConfig;
            if (loggingConfig != null)
            {
                if (!string.IsNullOrEmpty(loggingConfig.FilePath1) &&
                    !string.IsNullOrEmpty(loggingConfig.FilePath2))
                {
                    MessageBoxEx.Show(
                        Program.ThisApplication,
                        Properties.Resources.VIEWER_MSG_COULD_NOT_CHANGE_EXIST_CHAINED_FILE,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            this.ViewSelectLogginData();
        }

        /// <summary>
        /// グラフ化ログファイル選択の表示と処理
        /// </summary>
        private void ViewSelectLogginData()
        {
            // The dialog receives a copy of the group setting but the live plot manager, stored
            // under the key from GetKeyFileName.
            GraphInfo info = new GraphInfo();
            info.Setting = this.GetCopiedGroupSetting(groupSetting);  // 変更しないならDeepCopyでよい。
            info.PlotInfo = this.graphPlotInfoManager;

            Dictionary<string, GraphInfo> orgMap = new Dictionary<string, GraphInfo>();
            string keyFileName = GetKeyFileName(groupSetting);
            orgMap.Add(keyFileName, info);
            // The dialog opens in equal-interval format and is given GetKeyFileName, so it can
            // build keys the same way as this window.
            using (LoggingDataSelectionDialogForm dialog = new LoggingDataSelectionDialogForm(orgMap, GraphPlotFormat.EqualInterval))
            {
                dialog.GetKeyFileName = new LoggingDataSelectionDialogForm.GetKeyFileNameProcess(GetKeyFileName);
                DialogResult dr = dialog.ShowDialog(this);
                // Cancel leaves everything unchanged; any other result continues to the
                // closed-dialog processing.
                if (dr == DialogResult.Cancel)
                {
                    return;
                }
                else if (graphInfoMap == null || graphInfoMap.Count <= 0)   // 二回目以降ならconfigファイル側を優先する為、再設定させない
                {
                    GraphInfo graphInfo = new GraphInfo();
                    graphInfo.Setting = this.groupSetting;
                    graphInfo.PlotInfo = this.graphPlotInfoManager;

                    graphInfoMap = new Dictionary<string, GraphInfo>();
                    graphInfoMap.Add(keyFileName, graphInfo);
                }

                // The monitor is ended before the dialog result is applied.
                this.EndMonitorBeforeShowSignalsChange();
                LoggingDataSelectionDialogClosedProcess(dialog);
            }
        }

        /// <summary>
        /// グラフ情報を一意に探すためのキーを返す
        /// </summary>
        /// <param name="groupSetting"></param>
        /// <returns></returns>
        protected string GetKeyFileName(GroupSetting groupSetting)
        {
            // Returns an empty key for a missing or non-logging config, or for a storage medium
            // other than LOGGER_UNIT or PC. A named config gives the destination text plus the
            // name. LOGGER_UNIT gives the destination text plus the file paths, and PC gives the
            // paths alone. For example, PC with paths a.csv and b.csv gives "a.csv + b.csv", and a
            // path2 alone gives " + b.csv".
            if (groupSetting == null || groupSetting.Config == null)
            {
                return string.Empty;
            }

            LoggingConfig loggingConfig = groupSetting.Config as LoggingConfig;
            if (loggingConfig == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(groupSetting.Config.Name))
            {
                // グループ名で保存する新規ログで出力したログを指定している場合
                // LoggingFileNameUtil.GetCompositeLoggingFileName() で取得した一意なキーを使用する

                sb.Append(loggingConfig.GetDestinationStringMenuDisplay());
                sb.Append(loggingConfig.Name);
            }
            else if (loggingConfig.StorageMedium == Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT)
            {
                // プロジェクトで指定されているファイルパスを指定している場合（旧プロジェクトでぺージがない場合など）

                sb.Append(loggingConfig.GetDestinationStringMenuDisplay());

                if (string.IsNullOrEmpty(loggingConfig.FilePath1) == false)
                {
                    sb.Append(loggingConfig.FilePath1);
                }

                if (string.IsNullOrEmpty(loggingConfig.FilePath2) == false)
                {
                    sb.Append(" + ").Append(loggingConfig.FilePath2);
                }
            }
            else if (loggingConfig.StorageMedium == Define.LOGGING_STORAGE_MEDIUM.PC)
            {
                // プロジェクトで指定されているファイルパスを指定している場合（システムの場合）

                if (string.IsNullOrEmpty(loggingConfig.FilePath1) == false)
                {
                    sb.Append(loggingConfig.FilePath1);
                }

                if (string.IsNullOrEmpty(loggingConfig.FilePath2) == false)
                {
                    sb.Append(" + ").Append(loggingConfig.FilePath2);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 更新パターンを返す。
        /// </summary>
        /// <param name="newPlotFormat">新しいグラフ情報のプロットフォーマット。</param>
        /// <param name="newGraphInfoMap">新しいグラフ情報</param>
        private UpdatePattern GetUpdatePattern(GraphPlotFormat newPlotFormat, Dictionary<string, GraphInfo> newGraphInfoMap, bool isDelete)
        {
            if (newPlotFormat == GraphPlotFormat.EqualInterval)
            {
                return UpdatePattern.PatternA;
            }
            else if (this.graphPlotFormat != newPlotFormat && newGraphInfoMap.Count > 1)
            {
                return UpdatePattern.PatternB;
            }
            else if (this.graphPlotFormat != newPlotFormat && newGraphInfoMap.Count == 1)
            {
                return UpdatePattern.PatternC;
            }
            else if (graphInfoMap.Count > 1 && newGraphInfoMap.Count == 1)
            {
                return UpdatePattern.PatternD;
            }
            else if (graphInfoMap.Count == 1 && newGraphInfoMap.Count > 1)
            {
                return UpdatePattern.PatternE;
            }
            else if (graphInfoMap.Count == 1 && newGraphInfoMap.Count == 1)
            {
                return UpdatePattern.PatternG;
            }
            else if (graphInfoMap.Count != newGraphInfoMap.Count)
            {
                return UpdatePattern.PatternF;
            }

            // graphInfoMap.Count > 1 && newGraphInfoMap.Count > 1
            if (isDelete)
            {
                return UpdatePattern.PatternH;
            }
            return UpdatePattern.PatternI;
        }

        /// <summary>
        /// 更新パターン A
        /// </summary>
        protected virtual void UpdatePatternA()
        {
            // ロガーユニットのログファイルで且つ、ログアップログファイルならグラフ化ログファイル選択から遷移してきた。
            string keyFileName = GetKeyFileName(this.groupSetting);
            // The key built from the current setting must exist in graphInfoMap, since the
            // Dictionary indexer throws otherwise. The map's Setting replaces groupSetting, and a
            // missing PlotInfo is filled with the current manager.
            this.groupSetting = this.graphInfoMap[keyFileName].Setting;
            if (this.graphInfoMap[keyFileName].PlotInfo == null)
            {
                this.graphInfoMap[keyFileName].PlotInfo = this.graphPlotInfoManager;
            }

            // isNeedAlignGraph is set before ChangeGroupShowSignals, so the signal change is
            // followed by graph alignment.
            this.isNeedAlignGraph = true;
            this.ChangeGroupShowSignals(groupSetting);
            this.UpdateDisplay();
        }

        /// <summary>
        /// 更新パターン B
        /// </summary>
        protected virtual void UpdatePatternB()
        {
            // Switches the window to time-interval display of several files.
            this.graphPlotFormat = GraphPlotFormat.TimeInterval;
            this.displayFileCount = DisplayFileCount.Multiple;

            this.SetEventHandlerForTimeInterval();

            string defaultKeyFileName = GetDefaultFileName();

            // 共通処理化にあたり、メンバが追加された場合は要追加定義
            TIME_LABEL_KIND tlkind;
            tlkind = this.graphInfoMap[defaultKeyFileName].Setting.UserSetting.TimeLabelKind;
            // The time label is taken from the default file, and INDEX is replaced by TIME with
            // the menu checks updated to match.
            if (tlkind == TIME_LABEL_KIND.INDEX)
            {
                tlkind = TIME_LABEL_KIND.TIME;
                this.ViewTimeLabelIndexMenuItemStatus.Checked = false;
                this.ViewTimeLabelTimeMenuItemStatus.Checked = true;
            }

            // Every file is given the same time label kind, so all the files share one axis label
            // style.
            foreach (GraphInfo gi in graphInfoMap.Values)
            {
                // 複数ログファイルの時間軸ラベルの表示を統一する。
                gi.Setting.UserSetting.TimeLabelKind = tlkind;
            }

            // The order goes from scaling, view rate, line color and style, and cursor defaults,
            // through the list and scroll bar, to alignment and drawing, then the status bar and
            // multi-cursor info.
            this.ReflectScalingInfoToGraphForTI();
            this.SetDefaultViewRateListForTimeInterval();
            this.SetMultipleFileDefaultLineColor();
            this.SetAllFileDefaultLineStyle();
            this.SetDefaultCursorPosition();
            this.SetSelectedRowWithOutSelChangeEvent(1);
            this.UpdateLoggingListForTimeInterval(true);
            this.SetScrollBarInfo();
            this.AlignGraphForTimeInterval();
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateStatusBarForTimeInterval();
            this.UpdateMultiCursorInfoForTimeInterval();

            // The page buttons are hidden, and the time-interval grid and graph replace the
            // equal-interval ones.
            this.hScrollBar_graph.SetPageButtonVisible(false);
            this.c1FlexGrid_loggingListForTimeInterval.Visible = true;
            this.graphAreaForTimeInterval.Visible = true;

            this.c1FlexGrid_loggingList.Visible = false;
            this.graphArea.Visible = false;

            // After the equal-interval plot info is disposed and both references are nulled,
            // CursorMove and MultiCursorMove return at once, and the file exports show their
            // no-plot-info message.
            this.DisposePlotInfo();
            this.graphPlotInfoManager = null;
            this.groupSetting = null;

            this.UpdateMenuItems();
        }

        #endregion

        #endregion
    }
}
