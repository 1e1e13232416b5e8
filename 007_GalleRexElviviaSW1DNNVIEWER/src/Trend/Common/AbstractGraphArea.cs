/*
 * Draws a group of signals onto a Graphics that a derived class supplies. The derived class also
 * clears the background in ResetGraph and may override canvas size, disposal and invalidation.
 * UpdateGraph caches the group and plot manager, then draws the frame, each visible signal's name
 * and lines, the cursors and the footer, disposes the Graphics and invalidates. A resize redraws
 * from that cache. Null checker delegates fall back to defaults through Ask.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// グラフ描画領域の基底クラス: lays the shown signals out in bands (RatioOfDrawY /
    /// RatioOfDrawHeight of the area inside the offsets), draws grid, lines, names, cursors and the
    /// footer with GDI+ on the Graphics the derived class gives (a bitmap on screen, the page when
    /// printing). The window answers the display questions through the checker delegates.
    /// </summary>
    public abstract class AbstractGraphArea : PictureBox
    {
        public delegate bool IndexChecker(int index);
        public delegate int IndexGetter();
        public delegate bool Checker();

        /// <summary>
        /// Asked with the signal's position in the group, including hidden signals. The same index
        /// drives HightrightChecker.
        /// </summary>
        public IndexChecker BoldLineChecker;
        public IndexChecker HightrightChecker;
        /// <summary>
        /// Called with -1. A null delegate means no multi cursor.
        /// </summary>
        public IndexChecker ShowMultiCursorChecker;
        public IndexGetter GetFocusLineIndexOfSignalSetting;
        public IndexGetter GetForcusLineIndexOfGraphPlotInfo;
        /// <summary>
        /// Null checkers default through Ask: signal names and vertical grid on, horizontal grid
        /// and cursor labels off.
        /// </summary>
        public Checker ShowSignalNameChecker;
        public Checker ShowCursorLabelChecker;
        public Checker ShowVerticalGrid;
        public Checker ShowHorizontalGrid;

        /// <summary>
        /// Pixel margins between the control's edges and the drawing area. Every band and cursor
        /// position is measured inside them.
        /// </summary>
        protected int leftOffset;
        protected int rightOffset;
        protected int topOffset;
        protected int bottomOffset;
        /// <summary>
        /// Its Height reserves the name strip above each signal band.
        /// </summary>
        private Font labelFont = new Font(FontFamily.GenericSansSerif, 9F);
        /// <summary>OpenGL drawing surface; unused while OpenGL drawing is off.</summary>
        protected OpenTK.GLControl glControl;

        /// <summary>The last data drawn, redrawn when the area is resized.</summary>
        private GroupSetting cachedSetting;
        private GraphPlotInfoManager cachedManager;

        /// <summary>
        /// Resize redraws the last data. Nothing happens if no draw has been done or the cache has
        /// been cleared.
        /// </summary>
        protected AbstractGraphArea()
        {
            Resize += delegate { RedrawCache(); };
        }

        public int LeftOffset { get { return leftOffset; } set { leftOffset = value; } }
        public int RightOffset { get { return rightOffset; } set { rightOffset = value; } }
        public int TopOffset { get { return topOffset; } set { topOffset = value; } }
        public int BottomOffset { get { return bottomOffset; } set { bottomOffset = value; } }
        /// <summary>
        /// A null assignment keeps the current font.
        /// </summary>
        public Font LabelFont { get { return labelFont; } set { labelFont = value ?? labelFont; } }

        public int GetLeftOffset() { return leftOffset; }
        public int GetRightOffset() { return rightOffset; }
        public int GetTopOffset() { return topOffset; }
        public int GetBottomOffset() { return bottomOffset; }

        protected virtual bool IsDrawOpenGL { get { return false; } }

        /// <summary>
        /// May return null, in which case UpdateGraph draws nothing and does not invalidate.
        /// </summary>
        protected abstract Graphics GetGraphics();
        protected abstract void ResetGraph(int backColorNum);
        protected virtual void SwapBuffer() { }
        protected virtual void Dispose(Graphics g) { g.Dispose(); }
        protected virtual void ThisInvalidate() { Invalidate(); }
        protected virtual int CanvasWidth() { return ClientSize.Width; }
        protected virtual int CanvasHeight() { return ClientSize.Height; }
        protected virtual int GetGlobalOffsetX() { return 0; }
        protected virtual int GetGlobalOffsetY() { return 0; }
        /// <summary>
        /// Index of the first sample in view. Cursor x positions are measured from it.
        /// </summary>
        protected virtual int GetCurrentIndex(GraphPlotInfoManager gpim) { return gpim.CurrentPosition; }

        /// <summary>Width of the graph drawing area inside the offsets.</summary>
        public float GetGraphDrawCanvasWidth() { return CanvasWidth() - leftOffset - rightOffset; }
        /// <summary>Height of the graph drawing area inside the offsets.</summary>
        public float GetGraphDrawCanvasHeight() { return CanvasHeight() - topOffset - bottomOffset; }

        /// <summary>Top of the signal's line band, below its name.</summary>
        public float GetSignalCanvasTop(SignalSetting ss)
        {
            // Example: topOffset 10, drawing height 400, RatioOfDrawY 0.25, font height 12 gives
            // 10 + 100 + 12 + the name margin.
            return topOffset + GetGraphDrawCanvasHeight() * ss.RatioOfDrawY + LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;
        }

        /// <summary>Height of the signal's line band, never below the minimum graph size.</summary>
        public float GetSignalCanvasHeight(SignalSetting ss)
        {
            // Example: height 400, ratio 0.5, font 12 gives 200 − 12 − both margins, raised to the
            // minimum size if smaller.
            float h = GetGraphDrawCanvasHeight() * ss.RatioOfDrawHeight - LabelFont.Height
                - Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN - Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
            return Math.Max(h, Define.DRAW_SIGNAL_GRAPH_MINSIZE);
        }

        public float GetLineWidth(GroupSetting gs, int index)
        {
            return GetLineWidth(gs, gs[index], index);
        }

        public float GetLineWidth(GroupSetting gs, SignalSetting ss)
        {
            // Looks up ss among the shown signals to find its index for BoldLineChecker. If it is
            // not found, the plain width is used.
            for (int i = 0; i < gs.ShowSignalCount; i++)
            {
                if (gs[i] == ss)
                {
                    return GetLineWidth(gs, ss, i);
                }
            }
            return Math.Max(1, ss.LineWidth);
        }

        private float GetLineWidth(GroupSetting gs, SignalSetting ss, int index)
        {
            return GetLineWidth(ss, BoldLineChecker != null && BoldLineChecker(index));
        }

        /// <summary>The signal's line width, 2 wider while bold.</summary>
        protected static float GetLineWidth(SignalSetting ss, bool bold)
        {
            // A LineWidth of 0 or less draws at 1. Bold adds 2, so 0 becomes 3 when bold.
            float width = Math.Max(1, ss.LineWidth);
            return bold ? width + 2 : width;
        }

        /// <summary>
        /// Ratios are fractions of the drawing height. The 0.0001 slack absorbs float rounding at 0
        /// and 1.
        /// </summary>
        public bool CanMoveUpGraph(SignalSetting ss) { return ss.RatioOfDrawY > 0.0001f; }
        public bool CanMoveDownGraph(SignalSetting ss) { return ss.RatioOfDrawY + ss.RatioOfDrawHeight < 0.9999f; }
        public bool CanWidenGraph(SignalSetting ss) { return ss.RatioOfDrawHeight < 0.9999f; }

        public bool CanNarrowGraph(SignalSetting ss)
        {
            // Example: font 12 plus both margins plus the minimum graph size. A band must be
            // taller than this in pixels to shrink further.
            float min = LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
            return GetGraphDrawCanvasHeight() * ss.RatioOfDrawHeight > min;
        }

        public void InitializeGraph(GroupSetting gs)
        {
            // Clearing the cache stops a later resize from redrawing stale data. A null group
            // resets with background colour 0.
            ClearCacheInfo();
            ResetGraph(gs == null ? 0 : gs.BackColorNum);
        }

        public void InitializeCache() { ClearCacheInfo(); }

        public virtual void ClearCacheInfo()
        {
            cachedSetting = null;
            cachedManager = null;
        }

        protected virtual void RedrawCache()
        {
            if (cachedSetting != null && cachedManager != null)
            {
                UpdateGraph(cachedSetting, cachedManager);
            }
        }

        /// <summary>
        /// Copies the offsets, font, background colour and checker delegates. The delegates and the
        /// font object are shared, not rebuilt.
        /// </summary>
        public void Copy(AbstractGraphArea src)
        {
            leftOffset = src.leftOffset;
            rightOffset = src.rightOffset;
            topOffset = src.topOffset;
            bottomOffset = src.bottomOffset;
            LabelFont = src.LabelFont;
            BackColor = src.BackColor;
            BoldLineChecker = src.BoldLineChecker;
            HightrightChecker = src.HightrightChecker;
            ShowMultiCursorChecker = src.ShowMultiCursorChecker;
            GetFocusLineIndexOfSignalSetting = src.GetFocusLineIndexOfSignalSetting;
            GetForcusLineIndexOfGraphPlotInfo = src.GetForcusLineIndexOfGraphPlotInfo;
            ShowSignalNameChecker = src.ShowSignalNameChecker;
            ShowCursorLabelChecker = src.ShowCursorLabelChecker;
            ShowVerticalGrid = src.ShowVerticalGrid;
            ShowHorizontalGrid = src.ShowHorizontalGrid;
        }

        protected static bool Ask(Checker checker, bool defaultValue)
        {
            return checker == null ? defaultValue : checker();
        }

        /// <summary>
        /// Draws the signals of the group from the plot manager's current view.
        /// </summary>
        public void UpdateGraph(GroupSetting gs, GraphPlotInfoManager gpim)
        {
            // Null input returns before the cache is touched, so the previous data stays cached.
            if (gs == null || gpim == null)
            {
                return;
            }
            // Cached before GetGraphics, so a resize can retry the draw even when no Graphics was
            // available this time.
            cachedSetting = gs;
            cachedManager = gpim;
            ResetGraph(gs.BackColorNum);
            Graphics g = GetGraphics();
            if (g == null)
            {
                return;
            }
            try
            {
                DrawFrame(g, gs);
                float left = leftOffset, width = GetGraphDrawCanvasWidth();
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    SignalSetting ss = gs[i];
                    // Hidden signals are skipped, but i stays their group position, which the
                    // checkers and GetPointsList expect.
                    if (!ss.IsVisible)
                    {
                        continue;
                    }
                    float top = GetSignalCanvasTop(ss), height = GetSignalCanvasHeight(ss);
                    DrawSignalName(g, gs, ss, i, top);
                    // The manager receives the area geometry and the band, and returns GraphLine
                    // lists in canvas coordinates.
                    ArrayList lines = gpim.GetPointsList(i, ss, left, topOffset, width, (int)GetGraphDrawCanvasHeight(),
                        LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN, top, height);
                    DrawLines(g, ss, GetLineWidth(gs, ss, i), lines);
                }
                // At least 1 to avoid division by zero. Example: left 50, width 600, MaxLength
                // 300, cursor 150, current 0 gives x = 50 + 150 × 600 / 300 = 350.
                int maxLength = Math.Max(1, gpim.MaxLength);
                DrawCursor(g, gs.CursorColorNum, left + (gpim.CursorCurrentIndex - GetCurrentIndex(gpim)) * width / maxLength,
                    gpim.GetAllPeriodSignalInfoByIndex(gpim.CursorCurrentIndex));
                if (ShowMultiCursorChecker != null && ShowMultiCursorChecker(-1))
                {
                    DrawCursor(g, gs.MultiCursorColorNum, left + (gpim.MultiCursorCurrentIndex - GetCurrentIndex(gpim)) * width / maxLength,
                        gpim.GetAllPeriodSignalInfoByIndex(gpim.MultiCursorCurrentIndex));
                }
                using (Brush brush = new SolidBrush(DrawUtil.RgbToColor(gs.GridColorNum, DrawUtil.ColorGroup.ForeColor)))
                {
                    float y = topOffset + GetGraphDrawCanvasHeight();
                    // Start and end times need data (last index ≥ 0). The plot format name is
                    // always drawn.
                    if (gpim.GetLastIndex() >= 0)
                    {
                        DrawDateTime(g, LabelFont, brush, y, gs, gpim);
                    }
                    DrawFooterPlotFormat(g, LabelFont, brush, y);
                }
            }
            finally
            {
                // The Graphics is released even if drawing throws. ThisInvalidate runs only after
                // a successful draw.
                Dispose(g);
            }
            ThisInvalidate();
        }

        protected void DrawFrame(Graphics g, GroupSetting gs)
        {
            float left = leftOffset, top = topOffset, width = GetGraphDrawCanvasWidth(), height = GetGraphDrawCanvasHeight();
            // A collapsed area, from offsets at least as large as the control, draws no frame.
            if (width <= 0 || height <= 0)
            {
                return;
            }
            using (Pen pen = new Pen(DrawUtil.RgbToColor(gs.GridColorNum, DrawUtil.ColorGroup.ForeColor)))
            {
                g.DrawRectangle(pen, left, top, width, height);
                // The outline is solid. Grid lines after it are dotted.
                pen.DashStyle = DashStyle.Dot;
                if (Ask(ShowVerticalGrid, true))
                {
                    // VerticalGrids 4 draws 3 lines at 1/4, 1/2 and 3/4 of the width. A value of 1
                    // or less draws none.
                    int grids = Math.Max(1, gs.VerticalGrids);
                    for (int i = 1; i < grids; i++)
                    {
                        float x = left + width * i / grids;
                        g.DrawLine(pen, x, top, x, top + height);
                    }
                }
                if (Ask(ShowHorizontalGrid, false))
                {
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalSetting ss = gs[i];
                        if (!ss.IsVisible)
                        {
                            continue;
                        }
                        float t = GetSignalCanvasTop(ss), h = GetSignalCanvasHeight(ss);
                        // Five lines per visible band, at 0, 1/4, 1/2, 3/4 and the full band
                        // height.
                        for (int j = 0; j <= 4; j++)
                        {
                            g.DrawLine(pen, left, t + h * j / 4, left + width, t + h * j / 4);
                        }
                    }
                }
            }
        }

        protected void DrawSignalName(Graphics g, GroupSetting gs, SignalSetting ss, int index, float signalTop)
        {
            DrawSignalName(g, gs, ss, signalTop, HightrightChecker != null && HightrightChecker(index));
        }

        /// <summary>The signal's name above its band, on its line colour while highlighted.</summary>
        protected void DrawSignalName(Graphics g, GroupSetting gs, SignalSetting ss, float signalTop, bool highlight)
        {
            if (!Ask(ShowSignalNameChecker, true))
            {
                return;
            }
            Color color = DrawUtil.RgbToColor(ss.LineColorNum, DrawUtil.ColorGroup.ForeColor);
            // The inverse of GetSignalCanvasTop, so the name sits in the strip reserved above the
            // band.
            float y = signalTop - LabelFont.Height - Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;
            string name = ss.Config.Name;
            // Highlight draws the name on a box of the line colour, in the background colour.
            if (highlight)
            {
                SizeF size = g.MeasureString(name, LabelFont);
                using (Brush back = new SolidBrush(color))
                using (Brush fore = new SolidBrush(DrawUtil.RgbToColor(gs.BackColorNum, DrawUtil.ColorGroup.BackColor)))
                {
                    g.FillRectangle(back, leftOffset + 2, y, size.Width, size.Height);
                    g.DrawString(name, LabelFont, fore, leftOffset + 2, y);
                }
                return;
            }
            using (Brush brush = new SolidBrush(color))
            {
                g.DrawString(name, LabelFont, brush, leftOffset + 2, y);
            }
        }

        protected void DrawLines(Graphics g, SignalSetting ss, float lineWidth, IEnumerable lines)
        {
            if (lines == null)
            {
                return;
            }
            using (Pen pen = new Pen(DrawUtil.RgbToColor(ss.LineColorNum, DrawUtil.ColorGroup.ForeColor), lineWidth))
            {
                pen.DashStyle = DrawUtil.GetLineStyle(ss.LineStyle);
                foreach (GraphLine line in lines)
                {
                    // Two or more points make a polyline. A lone point becomes a 1×1 rectangle so
                    // it stays visible. Empty lines draw nothing.
                    if (line.Count >= 2)
                    {
                        g.DrawLines(pen, line.ToArray());
                    }
                    else if (line.Count == 1)
                    {
                        g.DrawRectangle(pen, line[0].X, line[0].Y, 1, 1);
                    }
                }
            }
        }

        protected void DrawCursor(Graphics g, int colorNum, float x, GraphPlotInfo info)
        {
            // The label is a date-time with milliseconds when valid, else the sample index. Null
            // info gives no label.
            DrawCursor(g, colorNum, x, info == null ? null
                : info.IsValidDateTime ? DateUtil.MakeDateTimeStringWithMillisecond(info.DateTime) : info.Index.ToString());
        }

        /// <summary>A cursor line at x, with its label beside it while Cursor Label is on.</summary>
        protected void DrawCursor(Graphics g, int colorNum, float x, string label)
        {
            // A cursor scrolled outside the drawing area is not drawn at all.
            if (x < leftOffset || x > leftOffset + GetGraphDrawCanvasWidth())
            {
                return;
            }
            Color color = DrawUtil.RgbToColor(colorNum, DrawUtil.ColorGroup.ForeColor);
            using (Pen pen = new Pen(color))
            {
                g.DrawLine(pen, x, topOffset, x, topOffset + GetGraphDrawCanvasHeight());
            }
            if (label != null && Ask(ShowCursorLabelChecker, false))
            {
                using (Brush brush = new SolidBrush(color))
                {
                    // The label sits just right of the line, one font height above the area's top.
                    g.DrawString(label, LabelFont, brush, x + 2, topOffset - LabelFont.Height);
                }
            }
        }

        /// <summary>Start and end time of the shown data, at the left and right below the graph.</summary>
        protected virtual void DrawDateTime(Graphics g, Font font, Brush brush, float y, GroupSetting gs, GraphPlotInfoManager gpim)
        {
            // Index 0 and the last index are the first and last samples in view.
            GraphPlotInfo first = gpim.GetSignalInfoByIndex(0);
            GraphPlotInfo last = gpim.GetSignalInfoByIndex(gpim.GetLastIndex());
            DrawFooterText(g, font, brush, first, leftOffset, y, false);
            DrawFooterText(g, font, brush, last, leftOffset + GetGraphDrawCanvasWidth(), y, true);
        }

        private void DrawFooterText(Graphics g, Font font, Brush brush, GraphPlotInfo info, float x, float y, bool alignRight)
        {
            if (info == null)
            {
                return;
            }
            // Same format as the cursor label.
            string text = info.IsValidDateTime ? DateUtil.MakeDateTimeStringWithMillisecond(info.DateTime) : info.Index.ToString();
            float w = g.MeasureString(text, font).Width;
            // Right alignment subtracts the measured width so the text ends at x.
            g.DrawString(text, font, brush, alignRight ? x - w : x, y + 2);
        }

        /// <summary>The plot format name at the centre below the graph.</summary>
        protected virtual void DrawFooterPlotFormat(Graphics g, Font font, Brush brush, float y)
        {
            // Derived classes override this for other plot formats.
            DrawCenteredFooter(g, font, brush, y, Properties.Resources.VIEWER_PLOT_FORMAT_EQUAL_INTERVAL);
        }

        protected void DrawCenteredFooter(Graphics g, Font font, Brush brush, float y, string text)
        {
            float w = g.MeasureString(text, font).Width;
            // Centred by half the leftover width inside the offsets.
            g.DrawString(text, font, brush, leftOffset + (GetGraphDrawCanvasWidth() - w) / 2, y + 2);
        }
    }
}
