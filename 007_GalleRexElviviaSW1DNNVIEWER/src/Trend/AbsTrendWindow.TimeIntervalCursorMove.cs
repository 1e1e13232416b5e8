using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    #region Abs????Window
    /// <summary>
    /// ???????Window
    /// </summary>
	public partial class AbsTrendWindow : AbsMonitorWindow
	{
        #region "?????
        /// <summary>
        /// ?????????????
        /// </summary>
        /// <returns></returns>
        protected bool CanMoveCursorForTimeInterval()
        {
            // Movement needs at least one loaded graph, so a null map and an empty map both give
            // false; in the Stop monitor mode the cursors stay fixed even when graphs are present.
            if (this.graphInfoMap == null || this.graphInfoMap.Count <= 0)
            {
                return false;
            }
            if (this.monitorMode == Define.MONITOR_MODE.Stop)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region "????????"

        /// <summary>
        /// ????????
        /// </summary>
        /// <param name="sender">?????????</param>
        /// <param name="e">??????</param>
        private void graphAreaForTimeInterval_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends any drag: the button-down flag and both band-edge flags are
            // cleared, so re-entering without a new press does not resume a resize, and resetting
            // the app-wide shape keeps MouseMove from treating the pointer as still holding a
            // cursor line.
            Program.ThisApplication.Cursor = Cursors.Default;
            this.graphBottonDown = false;
            this.isDragWideNarrowUp = false;
            this.isDragWideNarrowDw = false;
        }

        /// <summary>
        /// ?????????????
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphAreaForTimeInterval_MouseMove(object sender, MouseEventArgs e)
        {
            #region "??????????"
            // Cursor-line hover and drag handling runs first, except while a band drag has already
            // set NoMoveVert or NoMoveHoriz, so a band being moved or panned is not taken over
            // when the pointer crosses a cursor line.
            if (Program.ThisApplication.Cursor != Cursors.NoMoveVert &&
                Program.ThisApplication.Cursor != Cursors.NoMoveHoriz)
            {
                MoveCursorsForTimeInterval(e.X, e.Y);
            }
            #endregion

            #region "??????????"
            // VSplit or SizeWE means the pointer is on, or dragging, a cursor line; band handling
            // is skipped and graphAreaCursorPrePos is not refreshed for this event.
            if (Program.ThisApplication.Cursor == Cursors.VSplit ||
                Program.ThisApplication.Cursor == Cursors.SizeWE)
            {
                return;
            }
            #endregion

            // ?????????????
            if (!this.graphBottonDown)
            {
                // Band edges are hit-tested only while no button is held, so the resize mode
                // chosen before the press stays fixed for the whole drag.
                this.JudgeMouseOperationBySignalAreaForTimeInterval(e.X, e.Y);
            }

            //?????????????
            float drawableHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
            //?????????T?
            float topOffset = this.graphAreaForTimeInterval.GetTopOffset();

            //????
            int y = e.Y;
            int x = e.X;
            // Y is clamped into the drawable canvas while X is not: with topOffset 20 and
            // drawableHeight 400, e.Y = 5 becomes 20 and e.Y = 450 becomes 420.
            if (y < topOffset)
            {
                y = (int)topOffset;
            }
            if (y > topOffset + drawableHeight)
            {
                y = (int)(topOffset + drawableHeight);
            }

            this.graphAreaCursorPos.X = x;
            this.graphAreaCursorPos.Y = y;

            // Band editing needs a held button on a selected signal area; with the horizontal
            // scrollbar visible it also needs prevGraphCursorMove == -1, meaning the last
            // MoveCursorsForTimeInterval call was not dragging a cursor line.
            if (this.graphBottonDown && this.isSelectSignalArea)
            {
                if (this.panel_hScrollbar.Visible == false ||
                    (this.panel_hScrollbar.Visible == true && this.prevGraphCursorMove == -1))
                {

                    #region "?????????????"

                    // The selected row of the logging grid decides the signal, group, plot manager
                    // and file name used by every branch below.
                    int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;
                    SignalSetting signalSetting = this.GetSignalSetting(logRow);
                    // The smallest height a band may have: label font height, name margin, minimum
                    // graph size and graph bottom margin added together.
                    float labelPlusMarginHeight = this.graphAreaForTimeInterval.LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN ;
                    // An undersized band is first grown to that minimum, capped at the full
                    // canvas, and its start ratio pulled up so start + height stays within 1.0.
                    // Example: drawableHeight 400, minimum 60, RatioOfDrawHeight 0.1 (40 px)
                    // becomes 0.15; with RatioOfDrawY 0.9 the start becomes 0.85.
                    if (drawableHeight * signalSetting.RatioOfDrawHeight < labelPlusMarginHeight)
                    {
                        //?????
                        signalSetting.RatioOfDrawHeight = labelPlusMarginHeight / drawableHeight;
                        if (signalSetting.RatioOfDrawHeight > 1.0f) //???????????
                        {
                            signalSetting.RatioOfDrawHeight = 1.0f;
                        }
                        //???????
                        if (signalSetting.RatioOfDrawHeight + signalSetting.RatioOfDrawY > 1.0f)
                        {
                            signalSetting.RatioOfDrawY = 1.0f - signalSetting.RatioOfDrawHeight;
                        }
                    }
                    // The edge flags set by JudgeMouseOperationBySignalAreaForTimeInterval choose
                    // a resize; without them the whole band is moved or the time axis panned.
                    if (this.isDragWideNarrowUp || this.isDragWideNarrowDw)
                    {
                        // NoMoveVert also makes the next MouseMove skip cursor-line handling,
                        // keeping this resize in control.
                        Program.ThisApplication.Cursor = Cursors.NoMoveVert;

                        // diffY is the pixel growth of the band for either edge; after the branch
                        // it is capped so band height + diffY never exceeds the canvas, dropping
                        // any fraction of the remaining room (canvas 400, band 380.5, diffY 30
                        // becomes 19.5 − 0.5 = 19), and the result goes to
                        // CalcSignalDrawingAreaWideNarrowRatioForTimeInterval.
                        float diffY = 0;
                        // Both values are canvas pixels measured without topOffset, which is added
                        // back where they are compared with mouse positions.
                        float drawStartY = drawableHeight * signalSetting.RatioOfDrawY;
                        float drawableHeightOfSignal = drawableHeight * signalSetting.RatioOfDrawHeight;

                        if (this.isDragWideNarrowUp)
                        {
                            //?????????????????????
                            int maxY = (int)(topOffset + drawStartY + drawableHeightOfSignal - Define.DRAW_SIGNAL_GRAPH_MINSIZE - Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN);
                            // Top edge: the pointer is held above the limit computed from the
                            // band's start, its height, the minimum graph size and the bottom
                            // margin, and an upward move gives a positive diffY.
                            if (maxY < this.graphAreaCursorPos.Y)
                            {
                                this.graphAreaCursorPos.Y = maxY;
                            }
                            // Example: PrePos.Y 200 and Pos.Y 190 give diffY 10, so the band grows
                            // by 10 px.
                            diffY = this.graphAreaCursorPrePos.Y - this.graphAreaCursorPos.Y;
                        }
                        else if (this.isDragWideNarrowDw)
                        {
                            //???????????????????
                            int minY = (int)(topOffset + drawStartY + this.graphAreaForTimeInterval.LabelFont.Height + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN);
                            // Bottom edge: the pointer may not rise above band top + label +
                            // minimum graph size + name margin, keeping the label and a minimum
                            // plot visible; a downward move gives a positive diffY.
                            if (minY > this.graphAreaCursorPos.Y)
                            {
                                this.graphAreaCursorPos.Y = minY;
                            }
                            // Example: PrePos.Y 300 and Pos.Y 320 give diffY 20, so the band grows
                            // by 20 px downward.
                            diffY = this.graphAreaCursorPos.Y - this.graphAreaCursorPrePos.Y;
                        }
                        //??????????????????????
                        if (drawableHeight < drawableHeightOfSignal + diffY)
                        {
                            //??10??????????????
                            diffY = drawableHeight - drawableHeightOfSignal - (drawableHeight - drawableHeightOfSignal) % 1.0f;
                        }

                        //???????????????
                        this.CalcSignalDrawingAreaWideNarrowRatioForTimeInterval(signalSetting, diffY);
                    }
                    else if (this.displayFileCount == DisplayFileCount.Single) //???????????????
                    {
                        // With a single file the whole selected band moves vertically by the raw
                        // pixel delta since the last event.
                        Program.ThisApplication.Cursor = Cursors.NoMoveVert;

                        float diffY = this.graphAreaCursorPos.Y - this.graphAreaCursorPrePos.Y;

                        this.CalcSignalDrawingAreaUpDownRatioForTimeInterval(signalSetting, diffY);
                    }
                    else if (this.displayFileCount == DisplayFileCount.Multiple) //????????????
                    {
                        // With several files both axes are measured, so the same drag either moves
                        // a band or pans the selected file in time.
                        int diffY = this.graphAreaCursorPos.Y - this.graphAreaCursorPrePos.Y;

                        #region "???GRAPH__?????"

                        // X is clamped to the plot's horizontal extent so a pan stops once the
                        // pointer leaves the plot sideways.
                        if (this.graphAreaCursorPos.X < this.graphAreaForTimeInterval.LeftOffset)
                        {
                            this.graphAreaCursorPos.X = this.graphAreaForTimeInterval.LeftOffset;
                        }
                        else if (this.graphAreaCursorPos.X > this.graphAreaForTimeInterval.Width -
                            this.graphAreaForTimeInterval.RightOffset)
                        {
                            this.graphAreaCursorPos.X = this.graphAreaForTimeInterval.Width -
                                this.graphAreaForTimeInterval.RightOffset;
                        }

                        #endregion

                        // The larger of |diffX| and |diffY| picks the gesture, and ties count as
                        // vertical: diffX 3, diffY −5 moves the band; diffX 8, diffY 2 pans the
                        // time axis.
                        int diffX = this.graphAreaCursorPos.X - this.graphAreaCursorPrePos.X;

                        // ??X???????????????Y?????????
                        if (Math.Abs(diffX) <= Math.Abs(diffY))
                        {
                            Program.ThisApplication.Cursor = Cursors.NoMoveVert;

                            // Only Control on its own (exact match, so Ctrl+Shift does not
                            // qualify) moves every visible band of the selected row's group
                            // together.
                            if (Control.ModifierKeys == Keys.Control)
                            {
                                // ????????????
                                GroupSetting groupSetting = this.GetGroupSetting(logRow);
                                this.CalcAllSignalDrawingAreaUpDownRatioForTimeInterval(groupSetting, diffY);
                            }
                            else
                            {
                                this.CalcSignalDrawingAreaUpDownRatioForTimeInterval(signalSetting, diffY);
                            }
                        }
                        else
                        {
                            // NoMoveHoriz marks a time pan and, like NoMoveVert, keeps cursor-line
                            // handling out of the way on later events.
                            Program.ThisApplication.Cursor = Cursors.NoMoveHoriz;

                            #region "?????????????"

                            //???????(Graph????)
                            long diffTicksOfTimeSpan;
                            //???????
                            TimeSpan viewSpan = viewRateListForTimeInterval.CurrentViewSpan;

                            //????????????
                            diffTicksOfTimeSpan = viewSpan.Ticks;
                            // A zero-width canvas is treated as 1 px so the pixel-to-tick division
                            // below cannot divide by zero.
                            int graphDrawWidth = (int)this.graphAreaForTimeInterval.GetGraphDrawCanvasWidth();
                            graphDrawWidth = graphDrawWidth == 0 ? 1 : graphDrawWidth;
                            // Pixels convert to ticks in proportion to the current view span,
                            // computed in float: view 10 s (100,000,000 ticks), canvas 500 px,
                            // diffX 5 gives 1,000,000 ticks (0.1 s).
                            diffTicksOfTimeSpan = (long)((float)diffX * (float)diffTicksOfTimeSpan / (float)graphDrawWidth);

                            #region "?????????????????"
                            // MoveSpan is the selected file's accumulated shift; it is kept
                            // between zero and the total span of the longest other file.
                            GraphPlotInfoManagerForTimeInterval planGraphPlotInfoManagerForTimeInterval = this.GetGraphPlotInfoManagerForTimeInterval(logRow);
                            TimeSpan totalMoveSpan = planGraphPlotInfoManagerForTimeInterval.MoveSpan;
                            TimeSpan moveSpan = new TimeSpan(totalMoveSpan.Ticks + diffTicksOfTimeSpan);
                            // A positive new offset is accepted or capped; a zero or negative one
                            // resets the offset to zero.
                            if (moveSpan.Ticks > 0)
                            {
                                string planFileName = this.GetFileName(logRow);
                                string longestSpanFileName = this.GetLongestSpanFileNameWithOutTargetFile(planFileName);
                                // The cap comes from the file with the longest span among the
                                // others, looked up by name in graphInfoMap.
                                GraphPlotInfoManagerForTimeInterval longestGraphPlotInfoManagerForTimeInterval = this.graphInfoMap[longestSpanFileName].PlotInfoForTI;
                                if (moveSpan > longestGraphPlotInfoManagerForTimeInterval.GetTotalSpan())
                                {
                                    // When capped, diffTicksOfTimeSpan becomes the part actually
                                    // applied, so the display and cursors below move only that
                                    // far. Example: offset 8 s, longest span 10 s, request +3 s
                                    // gives offset 10 s and an applied 2 s.
                                    planGraphPlotInfoManagerForTimeInterval.MoveSpan = longestGraphPlotInfoManagerForTimeInterval.GetTotalSpan();
                                    TimeSpan movedSpan = planGraphPlotInfoManagerForTimeInterval.MoveSpan - totalMoveSpan;
                                    diffTicksOfTimeSpan = movedSpan.Ticks;
                                }
                                else
                                {
                                    planGraphPlotInfoManagerForTimeInterval.MoveSpan = moveSpan;
                                }
                            }
                            else
                            {
                                // Below zero the applied change is minus the old offset: offset 1
                                // s with a request of −3 s applies −1 s and leaves the offset at
                                // 0.
                                diffTicksOfTimeSpan = -(planGraphPlotInfoManagerForTimeInterval.MoveSpan.Ticks);
                                planGraphPlotInfoManagerForTimeInterval.MoveSpan = new TimeSpan(0);
                            }
                            #endregion 

                            //?????????????????????????
                            {
                                // The display window shifts opposite to the applied delta so the
                                // data follows the mouse, and Max is rebuilt from Min plus the
                                // view span so the window width stays fixed.
                                planGraphPlotInfoManagerForTimeInterval.MinDispDateTime = planGraphPlotInfoManagerForTimeInterval.MinDispDateTime.AddTicks(-diffTicksOfTimeSpan);
                                planGraphPlotInfoManagerForTimeInterval.MaxDispDateTime = planGraphPlotInfoManagerForTimeInterval.MinDispDateTime.AddTicks(viewSpan.Ticks);

                                //????????????????
                                // ????????
                                planGraphPlotInfoManagerForTimeInterval.CursorPositionTime = planGraphPlotInfoManagerForTimeInterval.CursorPositionTime.AddTicks(-diffTicksOfTimeSpan);
                                // Both cursors shift by the same delta as the window, so they keep
                                // their on-screen position while the data moves under them.
                                planGraphPlotInfoManagerForTimeInterval.MultiCursorPositionTime = planGraphPlotInfoManagerForTimeInterval.MultiCursorPositionTime.AddTicks(-diffTicksOfTimeSpan);
                            }

                            // ??????????
                            this.UpdateCursorValue(false);
                            // UpdateCursorValue runs with both flag values after every cursor time
                            // change in this file, here followed by scroll bar info and thumb
                            // position updates.
                            this.UpdateCursorValue(true);

                            //?????????
                            SetScrollBarInfo();

                            //????????????????
                            AdjustScrollBarThumbPosition();

                            #endregion
                        }
                    } 

                    // Redraw and menu refresh run after each band resize, move or pan.
                    this.UpdateDisplayForTimeInterval();
                    this.UpdateMenuItems();

                    #endregion
                }
            }

            // The clamped position is stored as the base for the next delta, so a drag held past a
            // limit does not pile up a jump when the pointer comes back.
            this.graphAreaCursorPrePos.X = this.graphAreaCursorPos.X;
            this.graphAreaCursorPrePos.Y = this.graphAreaCursorPos.Y;
        }

        #endregion
        #region "?????????????"

        #region "??????????????"
        /// <summary>
        /// ????????????????????????
        /// </summary>
        /// <param name="x">??????x?</param>
        /// <param name="y">??????y?</param>
        private void MoveCursorsForTimeInterval(int x, int y)
        {
            // Cursor lines are hit-tested and dragged only while the horizontal scrollbar panel is
            // visible; otherwise only mousePrePos is refreshed.
            if (this.panel_hScrollbar.Visible == true)
            {
                if (this.graphInfoMap == null || this.graphInfoMap.Count <= 0)
                {
                    return;
                }

                #region "??????????????"

                // ????????????
                int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;

                // The selected row's plot manager gives the cursor times and display window that
                // are turned into pixel positions below.
                GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.GetGraphPlotInfoManagerForTimeInterval(logRow);
                DateTime cursorTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
                DateTime multiCursorTime = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime;

                int graphDrawWidth = (int)this.graphAreaForTimeInterval.GetGraphDrawCanvasWidth();
                // A zero canvas width is treated as 1 px, as in MouseMove.
                graphDrawWidth = graphDrawWidth == 0 ? 1 : graphDrawWidth;

                TimeSpan totalViewSpan = viewRateListForTimeInterval.CurrentViewSpan;
                // Each cursor's offset from the start of the display window is what is converted
                // to pixels.
                TimeSpan cursorDisplaySpan = cursorTime - graphPlotInfoManagerForTimeInterval.MinDispDateTime;
                TimeSpan multiCursorDisplaySpan = multiCursorTime - graphPlotInfoManagerForTimeInterval.MinDispDateTime;

                // Times map to pixels from the plot's left edge: view 10 s, canvas 500 px, cursor
                // 4 s after MinDispDateTime gives 200 px; a cursor outside the window gives a
                // negative or beyond-width value and can't be grabbed.
                int cursorGraphWidth = (int)((double)cursorDisplaySpan.Ticks * (double)graphDrawWidth / (double)totalViewSpan.Ticks);
                int multiCursorGraphWidth = (int)((double)multiCursorDisplaySpan.Ticks * (double)graphDrawWidth / (double)totalViewSpan.Ticks);

                #endregion

                #region "??????????????"
                // Hit tolerance is 6 px on each side of a line, a 13 px wide grab zone.
                int toleHalfWidth = 6;

                bool isInHeight = false;
                // isInHeight holds when the pointer lies between the control's top offset and its
                // height minus the bottom offset.
                if (y >= this.graphAreaForTimeInterval.TopOffset && y <= this.graphAreaForTimeInterval.Height - this.graphAreaForTimeInterval.BottomOffset)
                {
                    isInHeight = true;
                }

                //??????????????
                int mouseGraphPos = x - this.graphAreaForTimeInterval.LeftOffset;

                // isOnCursor lets the main line win when both lines lie within tolerance.
                bool isOnCursor = false;

                //GRAPH__???????????????????????
                if (cursorGraphWidth <= mouseGraphPos + toleHalfWidth &&
                    cursorGraphWidth >= mouseGraphPos - toleHalfWidth)
                {
                    if (isInHeight == true)
                    {
                        // prevGraphCursorMove remembers the line last dragged (0 main, 1 multi, −1
                        // none); allowing only −1 or 0 here keeps a drag of the multi cursor from
                        // switching to the main one when the two lines overlap.
                        if (this.prevGraphCursorMove == -1 ||
                            this.prevGraphCursorMove == 0)
                        {
                            // The pointer must also be horizontally inside the plot, from 0 to the
                            // canvas width.
                            if (mouseGraphPos >= 0 && mouseGraphPos <= graphDrawWidth)
                            {
                                Program.ThisApplication.Cursor = Cursors.VSplit;
                                isOnCursor = true;
                            }
                        }
                    }
                }

                //GRAPH__????????????????????????
                if (isOnCursor == false &&
                    this.ViewMultipleCursorMenuItemStatus.Checked == true &&
                    multiCursorGraphWidth <= mouseGraphPos + toleHalfWidth &&
                    multiCursorGraphWidth >= mouseGraphPos - toleHalfWidth)
                {
                    // The multi cursor is only tested when the main one was not hit and its menu
                    // item is checked, with the same height, ownership and range checks.
                    if (isInHeight == true)
                    {
                        if (this.prevGraphCursorMove == -1 ||
                            this.prevGraphCursorMove == 1)
                        {
                            if (mouseGraphPos >= 0 && mouseGraphPos <= graphDrawWidth)
                            {
                                Program.ThisApplication.Cursor = Cursors.SizeWE;
                                isOnCursor = true;
                            }
                        }
                    }
                }

                //???????????
                if (isOnCursor == false && this.graphBottonDown == false)
                {
                    // No line under the pointer and no button held: the shape returns to Default
                    // and the method returns without touching prevGraphCursorMove or mousePrePos.
                    // With a button held the current shape stays, so a drag continues even after
                    // the pointer leaves the grab zone.
                    Program.ThisApplication.Cursor = Cursors.Default;
                    return;
                }
            #endregion

                // A main-cursor drag lasts as long as the VSplit shape set on hover remains and
                // the button is down.
                if (Program.ThisApplication.Cursor == Cursors.VSplit
                    && this.graphBottonDown == true)
                {
                    #region "???????"
                    //????????????????????GRAPH?????????
                    if (x > this.graphAreaForTimeInterval.Left + this.graphAreaForTimeInterval.Width -
                        this.graphAreaForTimeInterval.RightOffset)
                    {
                        // Past the right plot edge the cursor is moved by the repeating timer
                        // instead of by the mouse.
                        this.MoveCursorTimerStartForTimeInterval(true, false);
                    }
                    //????????????????????GRAPH?????????
                    else if (x < this.graphAreaForTimeInterval.Left + this.graphAreaForTimeInterval.LeftOffset)
                    {
                        // Past the left edge the timer moves the main cursor leftward.
                        this.MoveCursorTimerStartForTimeInterval(false, false);
                    }
                    else
                    {
                        //??????????
                        this.timer_moveCursor.Enabled = false;

                        //???????(Graph????)
                        double diffTicksOfTimeSpan;
                        //???????
                        TimeSpan viewSpanInTimeSpan = viewRateListForTimeInterval.CurrentViewSpan;

                        //???????(Graph????)???
                        diffTicksOfTimeSpan = (double)(((double)viewSpanInTimeSpan.Ticks * (double)mouseGraphPos) / (double)graphDrawWidth);
                        // Inside the plot the timer is stopped and the pointer's pixel becomes a
                        // time: view 10 s, canvas 500 px, pointer at 150 px gives MinDispDateTime
                        // + 3 s; its difference from the cursor time is the requested move.
                        DateTime graphDateTime = graphPlotInfoManagerForTimeInterval.MinDispDateTime.AddTicks((long)diffTicksOfTimeSpan);
                        TimeSpan sub = graphDateTime - cursorTime;

                        bool isRight = false;
                        // Direction comes from the mouse motion since the last event, not from the
                        // sign of sub, and no X motion counts as leftward;
                        // CursorMoveForTimeInterval drops a request whose sign disagrees, so the
                        // cursor only follows the pointer in the way it is heading.
                        if (x - this.mousePrePos.X > 0)
                        {
                            isRight = true;
                        }
                        this.CursorMoveForTimeInterval(isRight, sub.Ticks);
                        #endregion
                    }

                    // Recorded so the next hover test keeps preferring the main line while this
                    // drag lasts.
                    this.prevGraphCursorMove = 0;
                }
                else if (Program.ThisApplication.Cursor == Cursors.SizeWE
                    && this.graphBottonDown == true)
                {
                    #region "????????"
                    //?????????????????????????GRAPH?????????
                    if (x > this.graphAreaForTimeInterval.Left + this.graphAreaForTimeInterval.Width -
                        this.graphAreaForTimeInterval.RightOffset)
                    {
                        // Same edge handling for the multi cursor, with the timer told to move it
                        // instead of the main one.
                        this.MoveCursorTimerStartForTimeInterval(true, true);
                    }
                    //?????????????????????????GRAPH?????????
                    else if (x < this.graphAreaForTimeInterval.Left + this.graphAreaForTimeInterval.LeftOffset)
                    {
                        this.MoveCursorTimerStartForTimeInterval(false, true);
                    }
                    else
                    {
                        //??????????
                        this.timer_moveCursor.Enabled = false;

                        //???????(Graph????)
                        double diffTicksOfTimeSpan;
                        //???????
                        TimeSpan viewSpanInTimeSpan = viewRateListForTimeInterval.CurrentViewSpan;

                        //???????(Graph????)???
                        diffTicksOfTimeSpan = (double)(((double)viewSpanInTimeSpan.Ticks * (double)mouseGraphPos) / (double)graphDrawWidth);
                        // Pointer-to-time conversion as for the main cursor, measured against the
                        // multi cursor time.
                        DateTime graphDateTime = graphPlotInfoManagerForTimeInterval.MinDispDateTime.AddTicks((long)diffTicksOfTimeSpan);
                        TimeSpan sub = graphDateTime - multiCursorTime;

                        bool isRight = false;
                        if (x - this.mousePrePos.X > 0)
                        {
                            isRight = true;
                        }
                        // The same direction check from the mouse motion applies;
                        // MultiCursorMoveForTimeInterval drops requests whose sign disagrees.
                        this.MultiCursorMoveForTimeInterval(isRight, sub.Ticks);
                        #endregion
                    }

                    // Marks the multi cursor as the one being dragged, so the main line can't take
                    // the grab during this drag.
                    this.prevGraphCursorMove = 1;
                }
                else
                {
                    // Neither line is being dragged; −1 also lets MouseMove resume band editing.
                    this.prevGraphCursorMove = -1;
                }
            }

            // Stored on every path except the early returns, as the reference for the next
            // direction test.
            this.mousePrePos = new Point(x, y);
        }
        #endregion

        #region "??????"
        /// <summary>
        /// ????????????
        /// </summary>
        /// <param name="isRightMove">??????1?????????n???????</param>
        /// <param name="isMultiCursorMove">????????????true</param>
        private void MoveCursorTimerStartForTimeInterval(bool isRightMove, bool isMultiCursorMove)
        {
            // ???????????????
            if (this.timer_moveCursor.Enabled == true)
            {
                // While the timer runs, further calls change nothing, so the first jump to the
                // edge happens once per excursion past it.
                return;
            }

            // ?????????????
            int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;
            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.GetGraphPlotInfoManagerForTimeInterval(logRow);

            #region "??? "

            DateTime cursorTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
            DateTime multiCursorTime = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime;

            #endregion

            // Only moveSpanTicks is applied below; newDateTime and dummyMultiDateTime just carry
            // the candidate positions it is derived from.
            DateTime newDateTime;
            DateTime dummyMultiDateTime;
            TimeSpan moveSpanTicks = new TimeSpan(0);

            // The first step jumps the dragged cursor to the visible edge in the move direction,
            // but not past the data range. Example (right, multi): display ends 12:00:10, data
            // ends 12:00:08, multi cursor at 12:00:05 gives a 3 s move.
            if (isRightMove == true)
            {
                if (isMultiCursorMove == true)
                {
                    if (graphPlotInfoManagerForTimeInterval.MaxDispDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                    {
                        dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                    }
                    else
                    {
                        dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.MaxDispDateTime;
                    }
                    moveSpanTicks = dummyMultiDateTime - multiCursorTime;

                    // With double movement the other cursor moves by the same span; if that would
                    // pass the data end, the span shrinks so that cursor lands exactly on the end,
                    // keeping the distance between the two.
                    if (this.isDoubleCursorMove == true)
                    {
                        newDateTime = cursorTime.Add(moveSpanTicks);
                        if (newDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                        {
                            newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                            moveSpanTicks = newDateTime - cursorTime;
                            dummyMultiDateTime = multiCursorTime.Add(moveSpanTicks);
                        }
                    }
                }
                else
                {
                    // Main cursor moving right: target is the visible end, or the data end if the
                    // window reaches past it.
                    if (graphPlotInfoManagerForTimeInterval.MaxDispDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                    {
                        newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                    }
                    else
                    {
                        newDateTime = graphPlotInfoManagerForTimeInterval.MaxDispDateTime;
                    }
                    moveSpanTicks = newDateTime - cursorTime;

                    // Same double-movement limit, here taken from the multi cursor reaching the
                    // data end.
                    if (this.isDoubleCursorMove == true)
                    {
                        dummyMultiDateTime = multiCursorTime.Add(moveSpanTicks);
                        if (dummyMultiDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                        {
                            dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                            moveSpanTicks = dummyMultiDateTime - multiCursorTime;
                            newDateTime = cursorTime.Add(moveSpanTicks);
                        }
                    }
                }
            }
            else
            {
                // Leftward moves mirror the rightward ones, using the window start and the data's
                // MinDateTime.
                if (isMultiCursorMove == true)
                {
                    if (graphPlotInfoManagerForTimeInterval.MinDispDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                    {
                        dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                    }
                    else
                    {
                        dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.MinDispDateTime;
                    }
                    moveSpanTicks = dummyMultiDateTime - multiCursorTime;

                    if (this.isDoubleCursorMove == true)
                    {
                        newDateTime = cursorTime.Add(moveSpanTicks);
                        if (newDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                        {
                            newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                            moveSpanTicks = newDateTime - cursorTime;
                            dummyMultiDateTime = multiCursorTime.Add(moveSpanTicks);
                        }
                    }
                }
                else
                {
                    // Main cursor moving left: target is the visible start, or the data start if
                    // the window begins before it.
                    if (graphPlotInfoManagerForTimeInterval.MinDispDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                    {
                        newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                    }
                    else
                    {
                        newDateTime = graphPlotInfoManagerForTimeInterval.MinDispDateTime;
                    }
                    moveSpanTicks = newDateTime - cursorTime;

                    // The multi cursor may not pass the data start; if it would, the span shrinks
                    // and both cursors keep their distance.
                    if (this.isDoubleCursorMove == true)
                    {
                        dummyMultiDateTime = multiCursorTime.Add(moveSpanTicks);
                        if (dummyMultiDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                        {
                            dummyMultiDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                            moveSpanTicks = dummyMultiDateTime - multiCursorTime;
                            newDateTime = cursorTime.Add(moveSpanTicks);
                        }
                    }
                }
            }

            //??????????????????
            {
                //??????????????????
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    // The span, taken from the selected row's limits, is added to the cursors of
                    // every graph so all files move together.
                    if (isMultiCursorMove == true)
                    {
                        graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.MultiCursorPositionTime.Add(moveSpanTicks);
                        if (this.isDoubleCursorMove == true)
                        {
                            graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.CursorPositionTime.Add(moveSpanTicks);
                        }
                    }
                    else
                    {
                        graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.CursorPositionTime.Add(moveSpanTicks);
                        if (this.isDoubleCursorMove == true)
                        {
                            graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.MultiCursorPositionTime.Add(moveSpanTicks);
                        }
                    }
                }

                //?????????
                this.UpdateCursorValue(false);
                // Cursor values and the display are refreshed at once, so the jump is visible
                // before the first tick.
                this.UpdateCursorValue(true);

                //??????????????
                this.UpdateDisplayForTimeInterval();
                
                //?????????
                this.timer_moveCursor.Tag = isRightMove;
                // The Tag holds the bool direction read back by timer_moveCursor_TickForTI; each
                // tick then steps 10 ms apart.
                this.timer_moveCursor.Interval = 10;
                this.timer_moveCursor.Enabled = true;
            }
        }

		/// <summary>
		/// ??????????
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void timer_moveCursor_TickForTI(object sender, EventArgs e)
        {
			//GRAPH__??????????????????
			int diffValue = 6;

			//??????????
            double diffTicksOfTimeSpan = ConvertWidthToTimeSpanTicks(diffValue);

            // The Tag cast relies on the timer having been started by
            // MoveCursorTimerStartForTimeInterval; the 6 px step in ticks is negated for leftward
            // moves so its sign matches isRight, as the move methods require.
            bool isRight = (bool)this.timer_moveCursor.Tag;

            if (!isRight)
            {
                diffTicksOfTimeSpan *= -1;
            }

            // The shape still set from the hover picks the cursor to step; once the button is
            // released or the shape has changed, a tick does nothing.
            if (Program.ThisApplication.Cursor == Cursors.VSplit
                && this.graphBottonDown == true)
            {
				this.CursorMoveForTimeInterval(isRight, (long)diffTicksOfTimeSpan);
            }
            else if(Program.ThisApplication.Cursor == Cursors.SizeWE
                && this.graphBottonDown == true)
            {
                this.MultiCursorMoveForTimeInterval(isRight, (long)diffTicksOfTimeSpan);
            }
        }

        #region "?????????"
        /// <summary>
        /// ???????
        /// </summary>
        /// <param name="isRight">??????????</param>
        /// <param name="moveSpanTicks">????????????[Ticks]</param>
        private void CursorMoveForTimeInterval(bool isRight, long moveSpanTicks)
        {
            // Zero moves and moves whose sign contradicts isRight are dropped, which filters out
            // jitter against the drag direction.
            if (moveSpanTicks == 0 ||
               (isRight && moveSpanTicks < 0) ||
               (isRight == false && moveSpanTicks > 0))
            {
                return;
            }

            int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;

            // Limits and snapping come from the selected row's plot manager, while the result is
            // applied to every graph below.
            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.GetGraphPlotInfoManagerForTimeInterval(logRow);

            #region "? ???"

            DateTime cursorTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
            DateTime multiCursorTime = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime;

            #endregion

            // A target that is not an exact sample time snaps to the next sample time when moving
            // right or the previous one when moving left; if that neighbour fails the invalid or
            // loss-sampling end/start checks, the unsnapped time is kept.
            DateTime newDateTime = cursorTime.AddTicks(moveSpanTicks);

            // ?????????????????
            if (graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(newDateTime) == false)
            {
                if (isRight)
                {
                    DateTime nextDateTime = graphPlotInfoManagerForTimeInterval.GetPostPositionTime(newDateTime);

                    if (graphPlotInfoManagerForTimeInterval.IsInvaridEndDateTime(nextDateTime) == false &&
                        graphPlotInfoManagerForTimeInterval.IsLossSamplingEndDateTime(nextDateTime) == false)
                    {
                        newDateTime = nextDateTime;
                    }
                }
                else
                {
                    DateTime preDateTime = graphPlotInfoManagerForTimeInterval.GetPrePositionTime(newDateTime);

                    if (graphPlotInfoManagerForTimeInterval.IsInvaridStartDateTime(preDateTime) == false &&
                        graphPlotInfoManagerForTimeInterval.IsLossSamplingStartDateTime(preDateTime) == false)
                    {
                        newDateTime = preDateTime;
                    }
                }
            }

            // ?????DateTime??
            if (newDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
            {
                newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
            }
            else if (newDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
            {
                newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
            }

            // After clamping to the data range the applied span is taken from the clamped time:
            // cursor 12:00:09, data end 12:00:10, request +3 s gives 1 s.
            TimeSpan moveSpan = newDateTime - cursorTime;
            moveSpanTicks = moveSpan.Ticks;

            // With double movement the other cursor is clamped as well, and if clamped the span
            // shrinks to what it may still move; both cursors then get that final span.
            if (this.isDoubleCursorMove == true)
            {
                DateTime newMultiCursorDateTime = multiCursorTime.AddTicks(moveSpanTicks);

                if (newMultiCursorDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                {
                    newMultiCursorDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                }
                else if (newMultiCursorDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                {
                    newMultiCursorDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                }

                moveSpanTicks = (newMultiCursorDateTime - multiCursorTime).Ticks;
            }

            // ???????????DateTime???
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                // Every graph's cursor moves by the same span, so the cursors keep the same
                // relative position across files.
                graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.CursorPositionTime.AddTicks(moveSpanTicks);

                if (this.isDoubleCursorMove == true)
                {
                    graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.MultiCursorPositionTime.AddTicks(moveSpanTicks);
                }
            }

            // ???????
            this.UpdateCursorValue(false);
            this.UpdateCursorValue(true);

            //????
            {
                // Auto-scroll: if the selected plot's cursor now lies outside the visible window,
                // the window shifts by the overshoot. Example: MaxDispDateTime 12:00:10, cursor
                // 12:00:11 gives +1 s.
                if (Math.Abs(moveSpanTicks) > 0)
                {
                    TimeSpan totalDisplaySpan = new TimeSpan(0);

                    if (isRight)
                    {
                        // Rightward scrolling happens only when the data is longer than the
                        // current view span, so short data never scrolls past its end.
                        if (graphPlotInfoManagerForTimeInterval.CursorPositionTime > graphPlotInfoManagerForTimeInterval.MaxDispDateTime &&
                           graphPlotInfoManagerForTimeInterval.GetTotalSpan() > this.viewRateListForTimeInterval.CurrentViewSpan)
                        {
                            totalDisplaySpan = graphPlotInfoManagerForTimeInterval.CursorPositionTime - graphPlotInfoManagerForTimeInterval.MaxDispDateTime;
                        }
                    }
                    else
                    {
                        // Leftward overshoot is negative, so adding it moves the window earlier.
                        if (graphPlotInfoManagerForTimeInterval.CursorPositionTime < graphPlotInfoManagerForTimeInterval.MinDispDateTime)
                        {
                            totalDisplaySpan = graphPlotInfoManagerForTimeInterval.CursorPositionTime - graphPlotInfoManagerForTimeInterval.MinDispDateTime;
                        }
                    }

                    //??????????
                    foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                    {
                        // All windows shift by the same span, with Max rebuilt from Min plus the
                        // current view span; with a zero span only Max is recomputed.
                        graphInfo.PlotInfoForTI.MinDispDateTime = graphInfo.PlotInfoForTI.MinDispDateTime.Add(totalDisplaySpan);
                        graphInfo.PlotInfoForTI.MaxDispDateTime = graphInfo.PlotInfoForTI.MinDispDateTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
                    }
                }

                // ????????????????
                this.AdjustScrollBarThumbPosition();

                this.UpdateDisplayForTimeInterval();
            }
        }

        #endregion
        #region "???????"

        /// <summary>
        /// ?????????2?????????
        /// </summary>
        /// <param name="isRight">??????????</param>
        /// <param name="moveSpanTicks">????????????[Ticks]</param>
        private void MultiCursorMoveForTimeInterval(bool isRight, long moveSpanTicks)
        {
            // Same steps as CursorMoveForTimeInterval with the roles swapped: the multi cursor is
            // the one snapped and clamped, and the main cursor follows only with double movement.
            if (moveSpanTicks == 0 ||
               (isRight && moveSpanTicks < 0) ||
               (isRight == false && moveSpanTicks > 0))
            {
                return;
            }

            int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;

            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.GetGraphPlotInfoManagerForTimeInterval(logRow);

            #region "? ???"

            DateTime cursorTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
            DateTime multiCursorTime = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime;

            #endregion

            // Snapping to a neighbouring sample and the invalid or loss-sampling checks work
            // exactly as for the main cursor.
            DateTime newMultiCursorDateTime = multiCursorTime.AddTicks(moveSpanTicks);

            // ???????????????
            if (graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(newMultiCursorDateTime) == false)
            {
                if (isRight)
                {
                    DateTime nextDateTime = graphPlotInfoManagerForTimeInterval.GetPostPositionTime(newMultiCursorDateTime);

                    if (graphPlotInfoManagerForTimeInterval.IsInvaridEndDateTime(nextDateTime) == false &&
                        graphPlotInfoManagerForTimeInterval.IsLossSamplingEndDateTime(nextDateTime) == false)
                    {
                        newMultiCursorDateTime = nextDateTime;
                    }
                }
                else
                {
                    DateTime preDateTime = graphPlotInfoManagerForTimeInterval.GetPrePositionTime(newMultiCursorDateTime);

                    if (graphPlotInfoManagerForTimeInterval.IsInvaridStartDateTime(preDateTime) == false &&
                        graphPlotInfoManagerForTimeInterval.IsLossSamplingStartDateTime(preDateTime) == false)
                    {
                        newMultiCursorDateTime = preDateTime;
                    }
                }
            }

            // ?????DateTime??
            if (newMultiCursorDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
            {
                newMultiCursorDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
            }
            else if (newMultiCursorDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
            {
                newMultiCursorDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
            }

            // Applied span after clamping: multi cursor 12:00:02, data start 12:00:00, request −5
            // s gives −2 s.
            TimeSpan moveSpan = newMultiCursorDateTime - multiCursorTime;
            moveSpanTicks = moveSpan.Ticks;

            // With double movement the main cursor's clamped move can shrink the span further, and
            // both cursors get the final value.
            if (this.isDoubleCursorMove == true)
            {
                DateTime newDateTime = cursorTime.AddTicks(moveSpanTicks);

                if (newDateTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
                {
                    newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime;
                }
                else if (newDateTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
                {
                    newDateTime = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime;
                }

                moveSpanTicks = (newDateTime - cursorTime).Ticks;
            }

            // ???????????DateTime???
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                // Applied to the multi cursor of every graph.
                graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.MultiCursorPositionTime.AddTicks(moveSpanTicks);

                if (this.isDoubleCursorMove == true)
                {
                    graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.CursorPositionTime.AddTicks(moveSpanTicks);
                }
            }

            // ???????
            this.UpdateCursorValue(false);
            this.UpdateCursorValue(true);

            //????
            {
                // Auto-scroll follows the multi cursor here: the window shifts by how far it
                // overshoots the visible range, rightward only when the data is longer than the
                // view span.
                if (Math.Abs(moveSpanTicks) > 0)
                {
                    TimeSpan totalDisplaySpan = new TimeSpan(0);

                    if (isRight)
                    {
                        if (graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime > graphPlotInfoManagerForTimeInterval.MaxDispDateTime &&
                           graphPlotInfoManagerForTimeInterval.GetTotalSpan() > this.viewRateListForTimeInterval.CurrentViewSpan)
                        {
                            totalDisplaySpan = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime - graphPlotInfoManagerForTimeInterval.MaxDispDateTime;
                        }
                    }
                    else
                    {
                        if (graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime < graphPlotInfoManagerForTimeInterval.MinDispDateTime)
                        {
                            totalDisplaySpan = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime - graphPlotInfoManagerForTimeInterval.MinDispDateTime;
                        }
                    }

                    //??????????
                    foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                    {
                        // Every graph's window shifts by the same span and keeps the current view
                        // width.
                        graphInfo.PlotInfoForTI.MinDispDateTime = graphInfo.PlotInfoForTI.MinDispDateTime.Add(totalDisplaySpan);
                        graphInfo.PlotInfoForTI.MaxDispDateTime = graphInfo.PlotInfoForTI.MinDispDateTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
                    }
                }

                // ????????????????
                this.AdjustScrollBarThumbPosition();

                this.UpdateDisplayForTimeInterval();
            }
        }

        #endregion

     
        #endregion
        #region "NearestDateTime???"

        /// <summary>
        /// ???DateTime???
        /// </summary>
        /// <param name="graphPlotInfoMangerForTI">???????</param>
        /// <param name="newCursorPositionTime">??DateTime</param>
        /// <returns></returns>
        private DateTime GetNearestDateTime(GraphPlotInfoManagerForTimeInterval graphPlotInfoMangerForTI, DateTime newCursorPositionTime)
        {
            // A time inside an invalid or loss-sampling span is returned as it is, without
            // snapping.
            if (graphPlotInfoMangerForTI.IsInvaridSpan(newCursorPositionTime) ||
                graphPlotInfoMangerForTI.IsLossSamplingSpan(newCursorPositionTime))
            {
                return newCursorPositionTime;
            }

            // Sentinels for the search: Max for the earlier sample and Min for the later one; an
            // unfound side is recognised by its sentinel and the other side wins.
            DateTime minNewDateTime = DateTime.MaxValue;
            DateTime maxNewDateTime = DateTime.MinValue;

            // The ref pair is passed to SearchPreAndPostDateTime, and the comparison below reads
            // it as the sample before and the sample after the target.
            graphPlotInfoMangerForTI.GraphPlotInfoArray.SearchPreAndPostDateTime(ref minNewDateTime, ref maxNewDateTime, newCursorPositionTime);

            //????????
            TimeSpan minSpan = newCursorPositionTime - minNewDateTime;
            // Distance from each neighbour to the target; with a sentinel in place these values
            // are only used after the sentinel checks.
            TimeSpan maxSpan = maxNewDateTime - newCursorPositionTime;

            // The later sample wins when no earlier one was found or when it is strictly nearer;
            // ties go to the earlier one. Example: target 12:00:05.4, neighbours 12:00:05 and
            // 12:00:06 give 0.4 s against 0.6 s, so 12:00:05. With neither found,
            // DateTime.MinValue is returned.
            if (minNewDateTime == DateTime.MaxValue ||
                (maxNewDateTime != DateTime.MinValue && minSpan > maxSpan))
            {
                return maxNewDateTime;
            }
            else
            {
                return minNewDateTime;
            }
        }

        #endregion

        #region "???????????????????"
        /// <summary>
        /// ???????????????????
        /// </summary>
        /// <param name="checkX">??X?</param>
        /// <param name="checkY">??Y?</param>
        private void JudgeMouseOperationBySignalAreaForTimeInterval(int checkX, int checkY)
        {
            int logRow = ((C1FlexGridBase)this.c1FlexGrid_loggingListForTimeInterval).Row;
            // A parent row is replaced by the row just below it, so hovering still tests a signal
            // band while a group row is selected.
            if (this.GetNodeLevel(logRow) == NodeLevel.Parent)
            {
                logRow = logRow + 1;
            }
            // ??????????
            if (logRow > 1)
            {
                // Only rows past index 1 are tested; for the rest the flags and shape stay as they
                // are.
                SignalSetting signalSetting = this.GetSignalSetting(logRow);
                // ?????????????
                float drawableHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();

                // The sensitive area starts below the signal's label: band start ratio × canvas
                // height + top offset + label height + name margin. Example: canvas 400,
                // RatioOfDrawY 0.25, top 20, font 12, margin 4 gives 136.
                float drawStartY = drawableHeight * signalSetting.RatioOfDrawY;
                drawStartY += this.graphAreaForTimeInterval.GetTopOffset();

                #region "?????????"
                drawStartY += this.graphAreaForTimeInterval.LabelFont.Height;
                drawStartY += Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;
                #endregion

                // Its height is the band height less the label and both margins, and never less
                // than the minimum graph size.
                float drawableHeightOfSignal = drawableHeight * signalSetting.RatioOfDrawHeight;

                //???????????????????
                drawableHeightOfSignal -= this.graphAreaForTimeInterval.LabelFont.Height;
                //?????????
                drawableHeightOfSignal -= Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;

                if (drawableHeightOfSignal < Define.DRAW_SIGNAL_GRAPH_MINSIZE)
                {
                    // ????????????????
                    drawableHeightOfSignal = Define.DRAW_SIGNAL_GRAPH_MINSIZE;
                }

                // Each edge zone is 10% of that height: an 80 px plot gets 8 px zones at its top
                // and bottom.
                float tolerance = drawableHeightOfSignal * 0.1f;

                // Graph???????????????
                if (signalSetting.IsVisible == true &&
                    drawStartY <= checkY && checkY <= drawStartY + tolerance)
                {
                    // The top zone is tested first, so where the zones overlap the top edge wins;
                    // returning here leaves the down flag as it was.
                    Program.ThisApplication.Cursor = Cursors.SizeNS;
                    this.isDragWideNarrowUp = true;
                    return;
                }

                // Graph???????????????
                if (signalSetting.IsVisible == true &&
                    drawStartY + drawableHeightOfSignal - tolerance <= checkY && checkY <= drawStartY + drawableHeightOfSignal)
                {
                    // Bottom-edge grab: the resize in MouseMove then moves the band's bottom.
                    Program.ThisApplication.Cursor = Cursors.SizeNS;
                    this.isDragWideNarrowDw = true;
                    return;
                }
                // Only a SizeNS shape set here is reset, so a VSplit or SizeWE shape from the
                // cursor-line hover survives.
                if(Program.ThisApplication.Cursor == Cursors.SizeNS)
                {
                    Program.ThisApplication.Cursor = Cursors.Default;
                }
                // Outside both zones neither resize flag stays set, so a press there moves the
                // band instead.
                this.isDragWideNarrowUp = false;
                this.isDragWideNarrowDw = false;
            }
        }

        /// <summary>
        /// A???????GRAPH#???????????
        /// </summary>
        /// <param name="groupSetting">??????????</param>
        /// <param name="diffY">????????(??????????)</param>
        private void CalcAllSignalDrawingAreaUpDownRatioForTimeInterval(GroupSetting groupSetting, float diffY)
        {
            float drawableHeight = this.graphAreaForTimeInterval.GetGraphDrawCanvasHeight();

            // diff starts as the requested move and shrinks to the tightest limit among visible
            // bands, so the whole group moves rigidly and no band leaves the canvas.
            float diff = diffY;

            // ?GRAPH??????????
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                // Infinity means no limit for this band, so it can never replace diff.
                float maxDiffYValue = float.PositiveInfinity;

                SignalSetting tempSignalSetting = groupSetting[i];
                if (tempSignalSetting.IsVisible == true)
                {
                    float drawStartY = drawableHeight * tempSignalSetting.RatioOfDrawY;
                    float drawStartYAddDiffY = drawableHeight * tempSignalSetting.RatioOfDrawY + diffY;
                    float drawableHeightOfSignal = drawableHeight * tempSignalSetting.RatioOfDrawHeight;

                    // Limit for a band: the room below its bottom when it would overflow downward,
                    // or minus its distance from the top when it would pass above 0. Example:
                    // canvas 400, band from 300 to 380, diffY 50 gives 20.
                    if ((drawStartYAddDiffY + drawableHeightOfSignal) > drawableHeight)
                    {
                        maxDiffYValue = drawableHeight - (drawStartY + drawableHeightOfSignal);
                    }
                    else if ((drawStartYAddDiffY) < 0.0f)
                    {
                        maxDiffYValue = 0.0f - drawStartY;
                    }

                    // Magnitudes are compared, so an upward limit of −15 against a requested −40
                    // makes diff −15.
                    if (Math.Abs(diff) > Math.Abs(maxDiffYValue))
                    {
                        diff = maxDiffYValue;
                    }
                }
            }

            // ???????GRAPH#???????
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                // The second pass applies the same clamped diff to every visible band, keeping
                // their spacing.
                SignalSetting tempSignalSetting = groupSetting[i];
                if (tempSignalSetting.IsVisible == true)
                {
                    // GRAPH#???????
                    this.CalcSignalDrawingAreaUpDownRatioForTimeInterval(tempSignalSetting, diff);
                }
            }

        }

        #endregion

        #endregion
    }
    #endregion
}
