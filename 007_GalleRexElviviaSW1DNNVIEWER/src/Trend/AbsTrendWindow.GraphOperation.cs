/*
 * Handles the mouse, timer, menu and scrollbar work that drives the trend graph. A cursor can jump
 * to the edge of the visible window and then repeat its move on a timer. A hit test near the edges
 * of the selected signal's band arms a resize drag. The selected signal's band can be shifted,
 * widened or narrowed, and all checked signals can be laid out stacked or overlapped. The
 * horizontal scrollbar is kept in step with graphPlotInfoManager, and the second cursor can be
 * switched on and off. Every band is stored as two fractions of the usable plot height,
 * RatioOfDrawY for the top and RatioOfDrawHeight for the size. The selected signal is always found
 * through the legend grid's current row and its LEGENDS_COL_NUM_LIST_NUM cell. Each layout change
 * hides textBox_upper and textBox_lower before calling UpdateGraphArea.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    #region using

    using BaseExtensions;
    using C1.Win.C1FlexGrid;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
    #endregion

    /// <summary>べ│ālⅡe
    /// paWPh[h
    /// </summary>
    public partial class AbsTrendWindow : GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow
    {
        /// <summary>
        /// J.
        /// </summary>
        /// <param name="isRightMove">JȄӂǂ邩Ă̓tO</param>
        /// <param name="isMultiCursorMove">C/}CJ[\̈ړFtO</param>
        private void moveCursorTimerStart(bool isRightMove, bool isMultiCursorMove)
        {
            // While a repeat is already running, the call returns at once, so the cursor is not
            // jumped to the window edge again and the timer is not restarted.
            if (this.timer_moveCursor.Enabled)
            {
                return;
            }

            // A right move puts the moving cursor on the last visible sample, which is the scroll
            // value plus DataLength minus 1; a left move puts it on the first visible sample,
            // which is the scroll value itself. For example, with Value 200 and DataLength 100 the
            // right edge is index 299.
            if (isRightMove)
            {
                if (isMultiCursorMove)
                {
                    int mouseX = this.hScrollBar_graph.hScrollBar.Value + this.graphPlotInfoManager.DataLength - 1;
                    // When both cursors move together, the other cursor keeps its
                    // multiCursorDistance offset; if that would run past the last sample, it is
                    // pinned to the end and the moving cursor is pulled back so the spacing is
                    // kept.
                    if (isDoubleCursorMove)
                    {
                        // Here the multi cursor moves and the main cursor sits at mouseX minus the
                        // distance. For example, with mouseX 299 and distance 50 the main cursor
                        // goes to 249, unless that exceeds AllDataLength - 1.
                        int cursorX = mouseX - multiCursorDistance;
                        if (cursorX > this.graphPlotInfoManager.AllDataLength - 1)
                        {
                            cursorX = this.graphPlotInfoManager.AllDataLength - 1;
                            mouseX = cursorX + multiCursorDistance;
                        }

                        this.graphPlotInfoManager.SetCursorPos(cursorX);
                        this.graphPlotInfoManager.SetMultiCursorPos(mouseX);
                    }
                    else
                    {
                        this.graphPlotInfoManager.SetMultiCursorPos(mouseX);
                    }
                }
                else
                {
                    // The main cursor moves here, so it takes the right edge and the multi cursor
                    // follows at plus the distance.
                    int mouseX = this.hScrollBar_graph.hScrollBar.Value + this.graphPlotInfoManager.DataLength - 1;
                    if (isDoubleCursorMove)
                    {
                        // For example, with AllDataLength 300, mouseX 299 and distance 20,
                        // multiCursorX would be 319; it is pinned to 299 and the main cursor is
                        // moved back to 279.
                        int multiCursorX = mouseX + multiCursorDistance;
                        if (multiCursorX > this.graphPlotInfoManager.AllDataLength - 1)
                        {
                            multiCursorX = this.graphPlotInfoManager.AllDataLength - 1;
                            mouseX = multiCursorX - multiCursorDistance;
                        }

                        this.graphPlotInfoManager.SetMultiCursorPos(multiCursorX);
                        this.graphPlotInfoManager.SetCursorPos(mouseX);
                    }
                    else
                    {
                        this.graphPlotInfoManager.SetCursorPos(mouseX);
                    }
                }
            }
            else
            {
                if (isMultiCursorMove)
                {
                    // A left move starts from the first visible sample, so the clamps below guard
                    // index 0 rather than the end.
                    int mouseX = this.hScrollBar_graph.hScrollBar.Value;
                    if (isDoubleCursorMove)
                    {
                        // If the main cursor would fall below index 0, it is set to 0 and the
                        // multi cursor is placed at 0 plus the distance.
                        int cursorX = mouseX - multiCursorDistance;
                        if (cursorX < 0)
                        {
                            cursorX = 0;
                            mouseX = cursorX + multiCursorDistance;
                        }

                        this.graphPlotInfoManager.SetCursorPos(cursorX);
                        this.graphPlotInfoManager.SetMultiCursorPos(mouseX);
                    }
                    else
                    {
                        this.graphPlotInfoManager.SetMultiCursorPos(mouseX);
                    }
                }
                else
                {
                    int mouseX = this.hScrollBar_graph.hScrollBar.Value;
                    if (isDoubleCursorMove)
                    {
                        // The multi cursor follows at mouseX plus the distance; only a result
                        // below zero is adjusted here, after which both positions are written.
                        int tempMultiCursorX = mouseX + multiCursorDistance;

                        if (tempMultiCursorX < 0)
                        {
                            tempMultiCursorX = 0;
                            mouseX = tempMultiCursorX + multiCursorDistance;
                            if (multiCursorDistance < 0)
                            {
                                mouseX = mouseX * -1;
                            }
                        }
                        this.graphPlotInfoManager.SetCursorPos(mouseX);
                        this.graphPlotInfoManager.SetMultiCursorPos(tempMultiCursorX);
                    }
                    else
                    {
                        this.graphPlotInfoManager.SetCursorPos(mouseX);
                    }
                }
            }

            // One redraw is done now, so the first jump shows at once instead of waiting for the
            // first timer tick.
            this.UpdateDisplay();
            this.graphArea.Refresh();

            // The direction goes in Tag because the Tick handler reads it back as a bool; the
            // first interval of 10 ms lets the first repeat follow almost at once.
            this.timer_moveCursor.Tag = isRightMove;
            this.timer_moveCursor.Interval = 10;
            this.timer_moveCursor.Enabled = true;
        }

        private void timer_moveCursor_Tick(object sender, System.EventArgs e)
        {
            // After the first tick the period is raised to 100 ms, so a held button repeats at a
            // steady slower rate.
            this.timer_moveCursor.Interval = 100;
            bool flag = (bool)this.timer_moveCursor.Tag;
            // Which cursor moves is decided by the application cursor shape, VSplit for the main
            // cursor and SizeWE for the multi cursor, and only while graphBottonDown is set;
            // otherwise the tick changes nothing.
            if (Program.ThisApplication.Cursor == Cursors.VSplit && this.graphBottonDown)
            {
                // The same direction flag and a step of 10 are passed on each tick.
                this.CursorMove(flag, 10);
            }
            else if (Program.ThisApplication.Cursor == Cursors.SizeWE && this.graphBottonDown)
            {
                this.MultiCursorMove(flag, 10);
            }
        }

        /// <summary>
        /// Decides from the mouse Y whether the pointer is on the top or bottom grab zone of the
        /// selected signal's band, and sets the SizeNS cursor and the drag flags read later by
        /// calcSignalDrawingAreaWideNarrowRatio.
        /// </summary>
        private void judgeMouseOperationBySignalArea(int checkX, int checkY)
        {


            // Row 0 of the grid is the header, so the test runs only when at least one signal row
            // exists.
            if (c1FlexGrid_loggingList.Rows.Count > 1)
            {
                // The list-number cell of the current row gives the signal's index into
                // groupSetting; MoveGraph and ChangeGraphScale find the selected signal the same
                // way.
                Int32 sigIndex = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
                GroupSetting gs = this.groupSetting;
                SignalSetting ss = gs[sigIndex];

                // The usable height is the control height minus the top and bottom offsets; every
                // ratio of a SignalSetting is a fraction of this value.
                float graphAreaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
                // The curve itself starts below the signal-name label, so the base skips the top
                // offset, the label font height and the name margin. For example, range 400,
                // RatioOfDrawY 0.25, top offset 10, font 12 and margin 2 give 100 + 10 + 12 + 2 =
                // 124.
                float signalBaseY = graphAreaRangeY * ss.RatioOfDrawY;
                signalBaseY += this.graphArea.GetTopOffset();
                signalBaseY += this.graphArea.LabelFont.Height;
                signalBaseY += Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;
                // The curve height is the band height minus the label and both margins, floored at
                // DRAW_SIGNAL_GRAPH_MINSIZE so the grab zones never shrink to nothing.
                float signalRangeY = (float)(graphAreaRangeY * ss.RatioOfDrawHeight);
                signalRangeY -= this.graphArea.LabelFont.Height;
                signalRangeY -= (Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN);
                if (signalRangeY < Define.DRAW_SIGNAL_GRAPH_MINSIZE) { signalRangeY = Define.DRAW_SIGNAL_GRAPH_MINSIZE; }
                // Each grab zone is 10% of the curve height. With a height of 80, the top zone is
                // 124 to 132 and the bottom zone is 196 to 204.
                float mouseDragSensibility = signalRangeY * 0.1f;   // h݊幅10%ƂB

                // The top zone is tested first, so where both zones overlap on a small band, a
                // top-edge drag wins.
                if (ss.IsVisible && signalBaseY <= checkY && checkY <= (signalBaseY + mouseDragSensibility))
                {
                    Program.ThisApplication.Cursor = Cursors.SizeNS;    // 葃Tboїp
                    this.isDragWideNarrowUp = true;
                }
                else if (ss.IsVisible && (signalBaseY + signalRangeY - mouseDragSensibility) <= checkY && checkY <= (signalBaseY + signalRangeY))
                {
                    Program.ThisApplication.Cursor = Cursors.SizeNS;    // 葃Tboїp
                    this.isDragWideNarrowDw = true;
                }
                else
                {
                    // Outside both zones, only a SizeNS cursor is reset, so other shapes such as
                    // the VSplit or SizeWE cursor-drag shapes are left alone.
                    if (Program.ThisApplication.Cursor == Cursors.SizeNS)
                    {
                        Program.ThisApplication.Cursor = Cursors.Default;
                    }
                    this.isDragWideNarrowUp = false;
                    this.isDragWideNarrowDw = false;
                }
            }

            return;
        }

        /// <summary>
        /// ㉺I[ől̕\ube
        /// </summary>
        /// <param name="visibled">ԁibxĂȂ΂Crj</param>
        private void UpperLowerTextBoxVisibleChange(bool visibled, bool orderUpper)
        {
            // orderUpper only decides which box's Visible is set first; both boxes always end with
            // the same value.
            if (orderUpper)
            {
                this.textBox_upper.Visible = visibled;
                this.textBox_lower.Visible = visibled;
            }
            else
            {
                this.textBox_lower.Visible = visibled;
                this.textBox_upper.Visible = visibled;
            }

            // On hiding, focus moves to the graph or, when the legend menu item is checked, to the
            // legend grid, but only if this window is the active MDI child, so a window in the
            // background does not take the focus.
            if (visibled == false)
            {
                if ((Program.ThisApplication.ActiveMdiChild != null) &&
                    (object)Program.ThisApplication.ActiveMdiChild == (object)this)
                {
                    if (!this.ViewGraphLegendsMenuItemStatus.Checked)
                    {
                        this.graphArea.Focus();
                    }
                    else
                    {
                        this.c1FlexGrid_loggingList.Focus();
                    }
                }
            }
        }
        #region OML҂iEì[Ȃʂ̐elnőpj

        /// <summary>
        /// Mgʏ㕔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendMoveUpGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.MoveGraph(true);
        }

        /// <summary>
        /// Mgʉ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendMoveDownGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.MoveGraph(false);
        }

        /// <summary>
        /// Mg𓮂
        /// </summary>
        /// <param name="isUp"></param>
        private void MoveGraph(bool isUp)
        {
            // The selected grid row chooses the signal; the index comes from the list-number cell,
            // not from the row number.
            Int32 sigIndex = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
            GroupSetting gs = this.groupSetting;
            SignalSetting ss = gs[sigIndex];

            // A hidden signal is left unchanged and nothing is redrawn.
            if (ss.IsVisible)
            {
                // Protected: ʏ㉺̌XV
                int diVal = isUp ? -1 : 1;

                // signalLimitHeight is the smallest band, in pixels, that fits the label, both
                // margins and the minimum curve. A smaller band is first grown to it, capped at
                // the whole area, and its top is raised so the top plus the height stays within
                // 1.0. For example, a limit of 60 and a range of 400 give a height ratio of 0.15,
                // and a top of 0.9 becomes 0.85.
                float graphAreaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
                float signalLimitHeight = this.graphArea.LabelFont.Height +
                                          Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN +
                                          Define.DRAW_SIGNAL_GRAPH_MINSIZE +
                                          Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
                if (graphAreaRangeY * ss.RatioOfDrawHeight < signalLimitHeight)
                {
                    ss.RatioOfDrawHeight = signalLimitHeight / graphAreaRangeY;
                    if (ss.RatioOfDrawHeight > 1.0f) { ss.RatioOfDrawHeight = 1.0f; }
                    if ((ss.RatioOfDrawHeight + ss.RatioOfDrawY) > 1.0f) { ss.RatioOfDrawY = 1.0f - ss.RatioOfDrawHeight; }
                }

                // ߂̃Oʏ㔼
                float shiftPos = 0.01f * diVal * graphAreaRangeY;

                // ߂̃OїȑȌʒuɁA{xύX̕]͂
                this.calcSignalDrawingAreaUpDownRatio(ss, shiftPos);

                // ̂܂܃OɃht[XȂ悤ɂƂ肠txtږ
                if (this.textBox_upper.Visible)
                {
                    // The value boxes are hidden before the redraw; UpperLowerTextBoxVisibleChange
                    // also moves the focus away from them.
                    this.UpperLowerTextBoxVisibleChange(false, true);
                }

                // Each press moves the band by 1% of the usable height: upward is a negative
                // shift, downward a positive one.
                this.UpdateGraphArea(gs, this.graphPlotInfoManager);
            }
        }

        /// <summary>
        /// MgYʏ㕔𒲐
        /// </summary>
        /// <param name="ss"></param>
        private void calcSignalDrawingAreaUpDownRatio(SignalSetting ss, float diff)
        {
            // Shifts the band by diff pixels without changing its height. For example, with range
            // 400, Y 0.5, height 0.3 and diff -4, the base goes from 200 to 196 and Y becomes
            // 0.49.
            float graphAreaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
            float signalBaseY = graphAreaRangeY * ss.RatioOfDrawY;
            float signalRangeY = graphAreaRangeY * ss.RatioOfDrawHeight;
            signalBaseY = signalBaseY + diff;
            ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;
            signalRangeY = graphAreaRangeY * ss.RatioOfDrawHeight;
            // If the band would run past the bottom, its top is pinned so that Y equals 1 minus
            // the height; otherwise a top above 0 is clamped to 0. A band taller than the area
            // meets the first case.
            if (signalBaseY + signalRangeY > graphAreaRangeY)
            {
                signalBaseY = graphAreaRangeY - signalRangeY;
                ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;
            }
            else if (ss.RatioOfDrawY < 0.0f)
            {
                ss.RatioOfDrawY = 0.0f;
            }
            return;
        }

        /// <summary>
        /// Mg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendWidenGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ChangeGraphScale(true);
        }

        /// <summary>
        /// MgוL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendNarrowGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.ChangeGraphScale(false);
        }

        /// <summary>
        /// MgL
        /// </summary>
        /// <param name="isWide"></param>
        private void ChangeGraphScale(bool isWide)
        {
            // Uses the same selected-row lookup as MoveGraph; unlike MoveGraph, this method does
            // not check whether the signal is visible.
            Int32 sigIndex = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
            GroupSetting gs = this.groupSetting;
            SignalSetting ss = gs[sigIndex];

            // penXV
            float scaleDiVal = 0.1f;  // X(L)
            // Each press changes the height by 10% of the current height, positive to widen and
            // negative to narrow.
            if (!isWide)
            {
                scaleDiVal = -1.0f * scaleDiVal;
            }

            float graphAreaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
            float signalLimitHeight = this.graphArea.LabelFont.Height +
                                      Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN +
                                      Define.DRAW_SIGNAL_GRAPH_MINSIZE +
                                      Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
            // A band smaller than the minimum is grown first, in the same way as in MoveGraph, so
            // the 10% step starts from a usable size.
            if (graphAreaRangeY * ss.RatioOfDrawHeight < signalLimitHeight)
            {
                ss.RatioOfDrawHeight = signalLimitHeight / graphAreaRangeY;
                if (ss.RatioOfDrawHeight > 1.0f) { ss.RatioOfDrawHeight = 1.0f; }
                if ((ss.RatioOfDrawHeight + ss.RatioOfDrawY) > 1.0f) { ss.RatioOfDrawY = 1.0f - ss.RatioOfDrawHeight; }
            }

            // ߂̃Oއ
            float diffHeight = graphAreaRangeY * ss.RatioOfDrawHeight * scaleDiVal;
            // Narrowing is limited so that the result is exactly the minimum height. For example,
            // a height of 64 with a limit of 60 gives a step of -6.4 and a result of 57.6, so the
            // step is cut to -4.
            if ((graphAreaRangeY * ss.RatioOfDrawHeight) + diffHeight < signalLimitHeight)
            {
                diffHeight = signalLimitHeight - graphAreaRangeY * ss.RatioOfDrawHeight;
            }

            // The diff is in pixels; the method turns it into new ratios, taking account of any
            // drag edge that is armed.
            this.calcSignalDrawingAreaWideNarrowRatio(ss, diffHeight);

            // ̂܂܃OɃht[XȂ悤ɂƂ肠txtږ
            if (this.textBox_upper.Visible)
            {
                this.UpperLowerTextBoxVisibleChange(false, true);
            }
            this.UpdateGraphArea(gs, this.graphPlotInfoManager);

        }

        /// <summary>
        /// MgY̕è@Ӗnł͈͊ŌLk
        /// </summary>
        /// <param name="ss"></param>
        private void calcSignalDrawingAreaWideNarrowRatio(SignalSetting ss, float diff)
        {
            // The starting ratios are kept so that a change breaking a rule below can be rolled
            // back.
            float curSigY = ss.RatioOfDrawY;
            float curSigHei = ss.RatioOfDrawHeight;

            float graphAreaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
            float signalBaseY = graphAreaRangeY * ss.RatioOfDrawY;
            float signalRangeY = graphAreaRangeY * ss.RatioOfDrawHeight;
            // By default the band grows about its centre, so the base moves up by half the growth.
            // For example, with a base of 100, a height of 100 and a diff of 10, the new height is
            // 110 and the base is 95.
            signalRangeY = signalRangeY + diff;
            signalBaseY = signalBaseY - ((signalRangeY - (graphAreaRangeY * ss.RatioOfDrawHeight)) / 2.0f);

            float signalLimitHeight = this.graphArea.LabelFont.Height +
                                      Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN +
                                      Define.DRAW_SIGNAL_GRAPH_MINSIZE +
                                      Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;

            // A bottom-edge drag changes only the height; the stored top is kept.
            if (this.isDragWideNarrowDw == true)    // ̂Ƃyײރkł̈ɂ
            {
                // őőMЃǂނ
                ss.RatioOfDrawHeight = signalRangeY / graphAreaRangeY;
            }
            else if (this.isDragWideNarrowUp == true)
            {
                // A top-edge drag moves the top up by the full growth, and the height is then
                // taken as the distance from the new top to the old bottom, so the bottom edge
                // stays fixed. For example, a base of 100, a height of 100 and a diff of 10 give a
                // top of 90 and a height of 110, or 0.275 of a range of 400.
                signalBaseY = graphAreaRangeY * ss.RatioOfDrawY - ((signalRangeY - (graphAreaRangeY * ss.RatioOfDrawHeight)) / 1.0f);
                ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;

                float oldsignalBaseY = graphAreaRangeY * curSigY + graphAreaRangeY * curSigHei;         // 1O̗ʒuɑĪmfN
                float chgsignalBaseY = graphAreaRangeY * ss.RatioOfDrawY;

                ss.RatioOfDrawHeight = System.Math.Abs((float)chgsignalBaseY - (float)oldsignalBaseY) / graphAreaRangeY;

            }
            else
            {
                // OɂӂǂƂ͂OɃytB[h

                // tJ̍ŒubvKvɂďꍇ
                // ̏ꍇAReFtB[h𒆉ӂnłh߂ɂ͂̂܂܂łǂB

                // ŋɖ𖞂ꍇ͒[ɈړA${a̍ŏubv
                ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;

                // ŋɖ𖞂ꍇ͏k͒[ɂԈړA
                ss.RatioOfDrawHeight = signalRangeY / graphAreaRangeY;
            }

            // A band at least as tall as the usable area simply fills it: Y becomes 0 and the
            // height becomes 1.
            if (graphAreaRangeY <= signalRangeY)
            {
                // ݒ肵LY̕\ꍇŏ͈͂Ȃ̂Ōpʂ

                // 蓮ɏ泋LY
                signalBaseY = 0.0f;
                signalRangeY = graphAreaRangeY;
                ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;
                ss.RatioOfDrawHeight = signalRangeY / graphAreaRangeY;
            }
            else if (signalBaseY + signalRangeY > graphAreaRangeY)
            {
                // L[_Ŋgܲȯ΂Ȃ̂ʒu̒

                if (this.isDragWideNarrowDw == true)    // ̂Ƃyײރkł̈ɂ
                {
                    // őőMЃǂނ
                    ss.RatioOfDrawHeight = curSigHei;   //  ד̂܂܂
                }
                else
                {
                    // Lg𒆎~ĔLͲ̒i÷ٕK{Ȱ݂Œ
                    signalBaseY = graphAreaRangeY - signalRangeY;
                    ss.RatioOfDrawY = signalBaseY / graphAreaRangeY;
                }
            }
            else if (ss.RatioOfDrawY < 0.0f)
            {
                // L[_ɳȂ̂ʒu̒
                if (this.isDragWideNarrowUp == true)    // ̂Ƃyײރkł̈ɂ
                {
                    // df^
                    ss.RatioOfDrawY = curSigY;
                    ss.RatioOfDrawHeight = curSigHei;
                }
                else
                {
                    // ̂܂܂OɃgbvitɍsÂw肷ƌÂ悤Ɍ͂܂łǂA͂Ɍ икБĂ݂łȂD
                    ss.RatioOfDrawY = 0.0f;
                }
            }
            else if (signalRangeY < signalLimitHeight &&
                     diff < 0.0f)
            {
                //Lg͔͂ŏ͈͂𒴂ĂAtkɏk̂ݍs킹Ȃ悤ɂ
                ss.RatioOfDrawY = curSigY;
                ss.RatioOfDrawHeight = curSigHei;
            }

            // ̂܂܂OɃgbvitɍsÂw肷ƌÂ悤Ɍ͂܂łǂA͂łނ悤ɌȖ܏
            float tmpSignalUnder = (this.graphArea.Top + this.graphArea.TopOffset) +
                                   (graphAreaRangeY * ss.RatioOfDrawY) +
                                   (graphAreaRangeY * ss.RatioOfDrawHeight);
            // As a last guard, the band's bottom in control coordinates is compared with the plot
            // bottom, and the height is cut by 0.01% each pass until it fits.
            while (tmpSignalUnder > this.graphArea.Top + this.graphArea.Height - this.graphArea.BottomOffset)
            {
                ss.RatioOfDrawHeight *= 0.9999f;
                tmpSignalUnder = (this.graphArea.Top + this.graphArea.TopOffset) +
                                 (graphAreaRangeY * ss.RatioOfDrawY) +
                                 (graphAreaRangeY * ss.RatioOfDrawHeight);
            }

            return;
        }

        /// <summary>
        /// Mg{^T
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAlignGraph(object sender, System.EventArgs e)
        {
            // Like the menu handler below, it only calls AlignGraph.
            this.AlignGraph();
        }

        /// <summary>
        /// Y{^T
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendGraphAlignmentMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.AlignGraph();
        }

        /// <summary>
        /// Mg
        /// </summary>
        public void AlignGraph()
        {
            // "Ͻݽ/،ͽݿޭݽ/Cpohݽ/Iphp
            GroupSetting gs = this.groupSetting;

            /////////////////////////////////////////////////
            // 1.ݒƌݒ̏󋵂
            /////////////////////////////////////////////////
            ArrayList aryIdx = new ArrayList();
            // index counts the checked signals and gives the number of equal slots in the
            // single-type layout.
            int index = 0;
            int assignBitCount = 0;     // 表示ビット変数の数
            int assignIntegerCount = 0; // 表示整数変数の数

            // 状況取得
            for (int r = 1; r < c1FlexGrid_loggingList.Rows.Count; r++)
            {
                // Row 0 is the header; only rows whose check cell is true take part.
                if (System.Convert.ToBoolean(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_CHECK]))
                {
                    int cmbIndex = Convert.ToInt32(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_LIST_NUM].ToString());
                    SignalSetting ss = gs[cmbIndex];
                    // Each entry stores the grid row, the signal index and the current top as a
                    // truncated percentage; ArrayList.Sort orders the entries by their own
                    // comparison.
                    aryIdx.Add(new SignalAlignItems(r, cmbIndex, (int)(ss.RatioOfDrawY * 100)));
                    index++;

                    // Bit signals and all other data types are counted apart, because the mixed
                    // layout gives each kind its own band height.
                    if (gs[cmbIndex].Config.DataType == Define.DATA_TYPE.BIT)
                    {
                        assignBitCount++;
                    }
                    else
                    {
                        assignIntegerCount++;
                    }
                }
            }
            aryIdx.Sort();

            /////////////////////////////////////////////////
            // 2.̈̌vZ
            /////////////////////////////////////////////////

            // ̕ɂ
            float bitDrwRatioOfHeight = 0.0f;
            float floatDrwRatioOfHeight = 0.0f;

            // When only one kind is present, every band gets an equal 1/index of the height. For
            // example, four checked signals get 0.25 each at tops of 0, 0.25, 0.5 and 0.75.
            if (assignIntegerCount == 0 || assignBitCount == 0)
            {
                // TCނsłݒڗLY}Ȃ̂ŁA
                // ܰΓ͈͓ɍՂ^悤ɂ͂邽߂ɏ汈々Y悤ɂ܂B
                bitDrwRatioOfHeight = 1.0f / index; // 堏ݽʒu߽
            }
            else
            {
                int addsigCntBit, addsigCntInteger;
                // DrawUtil returns a relative weight for each kind. Each signal's share is its
                // weight over the total weight, nI*wI + nB*wB. For example, wI 3, wB 1, two
                // integer and four bit signals give a total of 10, so integers get 0.3 and bits
                // 0.1, and 2*0.3 + 4*0.1 fills exactly 1.0.
                DrawUtil.GetOneSignalDrawRatio(graphArea.Height, assignIntegerCount, assignBitCount, out addsigCntInteger, out addsigCntBit);

                // TCނsaToIł͕͂\Ȃߒł鋤ʏ汈SaToItifa͋tj߂č̈摍Ƃ܂
                float tmp_areaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
                float tmp_totalRangeY = tmp_areaRangeY * (addsigCntBit + addsigCntInteger) / ((assignIntegerCount * addsigCntInteger) + (assignBitCount * addsigCntBit));
                floatDrwRatioOfHeight = (float)addsigCntInteger / (float)(addsigCntBit + addsigCntInteger) * (tmp_totalRangeY / tmp_areaRangeY);
                bitDrwRatioOfHeight = (float)addsigCntBit / (float)(addsigCntBit + addsigCntInteger) * (tmp_totalRangeY / tmp_areaRangeY);
            }

            /////////////////////////////////////////////////
            // 3.O̒lXV
            /////////////////////////////////////////////////
            int chkIndex = 0;
            float integerLimitY = 0.0f;

            // The entries are walked in sorted order, so each band's top is the running sum of the
            // heights before it and the bands stack with no gaps.
            foreach (SignalAlignItems items in aryIdx)
            {
                // The check cell is read again, so only rows that are still checked get new
                // ratios.
                if (System.Convert.ToBoolean(c1FlexGrid_loggingList[items.i, LEGENDS_COL_NUM_CHECK]))
                {
                    SignalSetting ss = gs[items.sigIndex];

                    if (assignIntegerCount == 0 || assignBitCount == 0)
                    {
                        // TCނsłݒڗLY}Ȃ̂ŁA
                        // ܰΓ͈͓ɍՂ^悤ɂ͂邽߂ɏ汈々Y悤ɂ܂B
                        ss.RatioOfDrawY = (float)chkIndex / (float)index;
                        ss.RatioOfDrawHeight = bitDrwRatioOfHeight;
                    }
                    else
                    {
                        if (ss.Config.DataType == Define.DATA_TYPE.BIT)
                        {
                            ss.RatioOfDrawHeight = bitDrwRatioOfHeight;
                        }
                        else
                        {
                            ss.RatioOfDrawHeight = floatDrwRatioOfHeight;
                        }

                        // `悵Οтāȏ̽Ϳݾݸ񋓂ɒڂĂĂ܂
                        ss.RatioOfDrawY = integerLimitY;
                        integerLimitY += ss.RatioOfDrawHeight;
                    }

                    // SXVɂŃbN΍
                    chkIndex++;
                }
            }   // foreach

            // ̂܂܃OɃht[XȂ悤ɂƂ肠txtږ
            if (this.textBox_upper.Visible)
            {
                // The value boxes are hidden before the redraw, as after the other layout changes.
                this.UpperLowerTextBoxVisibleChange(false, true);
            }

            // XV
            this.UpdateGraphArea(gs, this.graphPlotInfoManager);

            return;
        }

        /// <summary>
        /// dOɑ IMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOverlapGraph(object sender, System.EventArgs e)
        {
            this.OverlapGraph();
        }

        /// <summary>
        /// Mgdɂ OMenuItem_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void TrendGraphSuperimposeMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            this.OverlapGraph();
        }

        /// <summary>
        /// Mgdɂ
        /// </summary>
        public void OverlapGraph()
        {
            // "Ͻݽ/،ͽݿޭݽ/Cpohݽ/Iphp
            GroupSetting gs = this.groupSetting;
            // These counts follow the same rules as in AlignGraph; here the rows are taken in grid
            // order, with no sort.
            int index = 0;
            int integerCount = 0;
            int bitCount = 0;

            for (int r = 1; r < c1FlexGrid_loggingList.Rows.Count; r++)
            {
                if (System.Convert.ToBoolean(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_CHECK]))
                {
                    int cmbIndex = Convert.ToInt32(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_LIST_NUM].ToString());
                    SignalSetting ss = gs[cmbIndex];
                    index++;

                    if (gs[cmbIndex].Config.DataType == Define.DATA_TYPE.BIT)
                    {
                        bitCount++;
                    }
                    else
                    {
                        integerCount++;
                    }
                }
            }

            float bitDrwRatioOfHeight = 0.0f;
            float integerDrwRatioOfHeight = 0.0f;

            // The band heights are worked out with the same weights as in AlignGraph; for example,
            // integers get 0.3 each and bits 0.1 each.
            if (integerCount == 0 || bitCount == 0)
            {
                bitDrwRatioOfHeight = 1.0f / index; // 堏ݽʒu߽
            }
            else
            {
                int addsigCntBit, addsigCntInteger;
                DrawUtil.GetOneSignalDrawRatio(graphArea.Height, integerCount, bitCount, out addsigCntInteger, out addsigCntBit);

                // TCނsaToIł͕\Ȃߒł鋤ʏ汈SaToItifa͋tjߍ̈ map 
                float tmp_areaRangeY = (float)(this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset());
                float tmp_totalRangeY = tmp_areaRangeY * (addsigCntBit + addsigCntInteger) / ((integerCount * addsigCntInteger) + (bitCount * addsigCntBit));
                integerDrwRatioOfHeight = (float)addsigCntInteger / (float)(addsigCntBit + addsigCntInteger) * (tmp_totalRangeY / tmp_areaRangeY);
                bitDrwRatioOfHeight = (float)addsigCntBit / (float)(addsigCntInteger + addsigCntBit) * (tmp_totalRangeY / tmp_areaRangeY);
            }

            int listIndex = 0;
            int chkIndex = 0;
            for (int r = 1; r < c1FlexGrid_loggingList.Rows.Count; r++)
            {
                if (System.Convert.ToBoolean(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_CHECK]))
                {
                    int cmbIndex = Convert.ToInt32(c1FlexGrid_loggingList[r, LEGENDS_COL_NUM_LIST_NUM].ToString());
                    SignalSetting ss = gs[cmbIndex];

                    // If only integer signals are checked, every one fills the whole area, so all
                    // are drawn over each other.
                    if (integerCount > 0 && bitCount == 0)
                    {
                        ss.RatioOfDrawY = 0.0f;
                        ss.RatioOfDrawHeight = 1.0f;
                    }
                    else if (integerCount == 0 && bitCount > 0)
                    {
                        ss.RatioOfDrawY = (float)listIndex / (float)bitCount;
                        ss.RatioOfDrawHeight = 1.0f / (float)bitCount;
                    }
                    else if (integerCount > 0 && bitCount > 0)
                    {
                        // TCނsaToIł͕\Ȃߒł鋤ʂoɕ݂͂鍂g܂C߂Ĉ艺̎to͕dȂL
                        if (gs[cmbIndex].Config.DataType == Define.DATA_TYPE.BIT)
                        {
                            ss.RatioOfDrawHeight = bitDrwRatioOfHeight;
                            ss.RatioOfDrawY = integerDrwRatioOfHeight * integerCount;
                            ss.RatioOfDrawY += (ss.RatioOfDrawHeight * chkIndex);
                            chkIndex++;
                        }
                        else
                        {
                            ss.RatioOfDrawY = 0.0f;
                            ss.RatioOfDrawHeight = integerDrwRatioOfHeight * integerCount;
                        }
                    }

                    // listIndex counts every checked row, while chkIndex counts only bit rows in
                    // the mixed case.
                    listIndex++;
                }
            }

            // ̂܂܃OɃht[XȂ悤ɂƂ肠txtږ
            if (this.textBox_upper.Visible)
            {
                this.UpperLowerTextBoxVisibleChange(false, true);
            }
            this.UpdateGraphArea(gs, this.graphPlotInfoManager);
        }


        #endregion

        /// <summary>
        /// SXbNo[̐ݒ
        /// </summary>
        protected void SetScrollbar()
        {
            // Without a plot manager the scrollbar is left as it is.
            if (this.graphPlotInfoManager != null)
            {
                // With no data the range is 0 to 0, so the bar cannot move.
                if (this.graphPlotInfoManager.AllDataLength < 1)
                {
                    //p񐔂\0ꍇ͂閂
                    this.hScrollBar_graph.hScrollBar.Maximum = 0;
                }
                else
                {
                    this.hScrollBar_graph.hScrollBar.Maximum = this.graphPlotInfoManager.AllDataLength - 1;
                }
                this.hScrollBar_graph.hScrollBar.Minimum = 0;
                // In WinForms the highest Value a user can reach is Maximum - LargeChange + 1. For
                // example, with AllDataLength 1000 and MaxLength 99, Maximum is 999, LargeChange
                // is 100, and scrolling stops at 900.
                this.hScrollBar_graph.hScrollBar.LargeChange = graphPlotInfoManager.MaxLength + 1;
            }
        }

        #region Oɂꍇ̃fB[pI^
        /// <summary>
        /// Every value change, whether from the user or from code, moves the manager's current
        /// position and then redraws the graph, the visible side panels and the status strip.
        /// </summary>
        private void hScrollBar_graph_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.graphPlotInfoManager != null)
            {
                this.graphPlotInfoManager.SetCurrentPosition(this.hScrollBar_graph.hScrollBar.Value);
                this.UpdateDisplay();
                this.graphArea.Refresh();
                if (panel_left.Visible) { panel_left.Refresh(); }
                if (panel_rightBottom.Visible) { panel_rightBottom.Refresh(); }

                //ۑ΍
                 statusStrip.Refresh();
            }
        }


        private void hScrollBar_graph_Scroll(object sender, ScrollEventArgs e)
        {
            // A page move is cut by one sample so that one sample stays shared between pages. For
            // example, with LargeChange 100, a move from 0 to 100 becomes 99. Near the end the cut
            // is skipped so that the last page can still be reached.
            if (e.Type == ScrollEventType.LargeIncrement)
            {
                if (e.NewValue < this.hScrollBar_graph.hScrollBar.Maximum - this.hScrollBar_graph.hScrollBar.LargeChange)
                {
                    e.NewValue -= 1;
                }
            }
            else if (e.Type == ScrollEventType.LargeDecrement)
            {
                // A leftward page move is also cut by one, except when it lands on 0, so the start
                // stays reachable.
                if (e.NewValue != 0)
                {
                    e.NewValue += 1;
                }
            }
        }
        #endregion ----------

        #region Tu/OsE[̐Ӑd߂邽߁AГIɈړłB

        /// <summary>
        /// Clamps the requested value to the bar's range; if the bar already holds that value,
        /// WinForms raises no ValueChanged, so the manager position and the display are updated
        /// here by hand instead.
        /// </summary>
        protected void AdjustScrollBar(int value)
        {
            if (value < hScrollBar_graph.hScrollBar.Minimum)
            {
                value = hScrollBar_graph.hScrollBar.Minimum; //J0
            }
            else if (value > hScrollBar_graph.hScrollBar.Maximum)
            {
                value = hScrollBar_graph.hScrollBar.Maximum; //JMaximum
            }
            int barValue = hScrollBar_graph.hScrollBar.Value;

            hScrollBar_graph.hScrollBar.Value = value;
            if (barValue == value)
            {
                if (graphPlotInfoManager != null)
                {
                    graphPlotInfoManager.SetCurrentPosition(hScrollBar_graph.hScrollBar.Value);
                }
                this.UpdateDisplay();
            }
        }

        /// <summary>
        /// Scrolls to the first sample.
        /// </summary>
        private void AdjustScrollBarMinPos()
        {
            this.AdjustScrollBar(0);
        }

        protected void AdjustScrollBarMaxPos()
        {
            // Scrolls to the start of the last full page, Maximum - LargeChange + 1, which is the
            // same limit a user can reach by dragging.
            this.AdjustScrollBar(this.hScrollBar_graph.hScrollBar.Maximum - this.hScrollBar_graph.hScrollBar.LargeChange + 1);
        }
        #endregion ------

        /// <summary>
        /// sJ\ہ̏
        /// </summary>
        /// <param name="sender">Ce</param>
        /// <param name="e">xg</param>
        private void OnMultiCursor(object sender, EventArgs e)
        {
            // The menu item's check state decides the direction of the toggle;
            // ChangeMenuItemStatus then runs in both cases.
            if (this.ViewMultipleCursorMenuItemStatus.Checked)
            {
                this.OnMultiCursorOff(sender, e);
            }
            else
            {
                this.OnMultiCursorOn(sender, e);
            }
            this.ChangeMenuItemStatus();
        }

        /// <summary>
        /// sJ\̃ChFbN
        /// </summary>
        /// <param name="index">I̓C̔cxlbgn</param>
        /// <returns></returns>
        private bool IsShowMultiCursor(int index)
        {
            // -1 asks whether multi cursors are shown at all; any other index gives true only when
            // rows exist, the mode is on and the index equals the focused line's signal index.
            if (index == -1)
            {
                // s̏ꍇ
                return this.ViewMultipleCursorMenuItemStatus.Checked;
            }
            else
            {
                // sɏꍇ̓\ۂqbN
                if ((this.c1FlexGrid_loggingList.Rows.Count > 1) && this.ViewMultipleCursorMenuItemStatus.Checked)
                {
                    if (index == this.GetFocusLineIndexOfSignalSetting())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// sJ\LɂĕXV
        /// sJ\ӂ牟댻Ɏۂ\qbN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnMultiCursorOn(object sender, EventArgs e)
        {
            // An index of -1 means the multi cursor has never been placed, so it is placed at the
            // current position before being shown.
            if (this.graphPlotInfoManager.MultiCursorCurrentIndex == -1)
            {
                this.graphPlotInfoManager.SetMultiCursorPos(this.graphPlotInfoManager.CurrentPosition);
            }

            this.panel_rightBottom.Visible = true;
            this.ViewMultipleCursorMenuItemStatus.Checked = true;
            // The state is copied into the user setting, and the graph is redrawn before
            // UpdateMultiCursorInfo fills the panel.
            this.groupSetting.UserSetting.IsShowMultiCursor = this.ViewMultipleCursorMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);

            this.UpdateMultiCursorInfo();
        }

        /// <summary>
        /// sJ\LɂĕXV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnMultiCursorOff(object sender, EventArgs e)
        {
            // Switching off hides the panel, saves the state and redraws; the multi cursor
            // position is kept, so switching back on restores it.
            this.panel_rightBottom.Visible = false;
            this.ViewMultipleCursorMenuItemStatus.Checked = false;
            this.groupSetting.UserSetting.IsShowMultiCursor = this.ViewMultipleCursorMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }
    }
}
