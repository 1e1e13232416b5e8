/*
 * Prints one trend page by filling the base print controller's hooks: a line-information table, a
 * footer with cursor readings and the graph itself. The constructor keeps the source graph area,
 * the group setting and the plot-info manager. Every drawing method reads signal rows from
 * groupSetting and samples from graphPlotInfoManager at CursorCurrentIndex and, when shown,
 * MultiCursorCurrentIndex. PrintLineInfo first measures the column widths and stores them in
 * layouter.LineInfo, then draws the frame and the body; each column method draws one row per
 * visible signal, using the same row filter and spacing. DrawFooterTimes draws the cursor times
 * leftward from the footer's right edge and returns the leftmost X it used, while DrawFooterValue
 * draws the focused signal's values from a given nextX. Focus and multi-cursor state come from
 * delegates on the source graph area, with fallbacks when these are absent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using DATA_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE;
using TIME_LABEL_KIND = GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition.TIME_LABEL_KIND;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
    /// <summary>
    /// C^[LO \
    /// </summary>
    public class PrintController : AbstractPrintController
    {
        /// <summary>I}NGA</summary>
        protected AbstractGraphArea srcGraphArea;

        /// <summary>OtvÇÝÒ</summary>
        protected GraphPlotInfoManager graphPlotInfoManager;

        /// <summary>
        /// RXgN^
        /// </summary>
        /// <param name="area">I}NGA</param>
        /// <param name="gs">M[vÝè</param>
        /// <param name="gpim">OtvÇÝÒ</param>
        /// <param name="title">vgfDtHgÜÌfÔ</param>
        public PrintController(AbstractGraphArea area, GroupSetting gs, GraphPlotInfoManager gpim, string title)
        {
            // groupSetting and printDocument are inherited from AbstractPrintController; the title
            // becomes the print job's document name.
            this.srcGraphArea = area;
            this.groupSetting = gs;
            this.graphPlotInfoManager = gpim;
            this.printDocument.DocumentName = title;
        }



        /// <summary>
        /// JC
        /// </summary>
        /// <param name="e">vgCxg</param>
        protected override void PrintLineInfo(PrintPageEventArgs e)
        {
            // All widths below are in e.Graphics units; lineLen is the width of the line-sample
            // column, already held by the layouter.
            int lineLen = layouter.LineInfo.LineLen;

            int fixedWidth;   // Oۏ\l̷
            // valueWidth is the widest cursor value or its header. upperWidth and lowerWidth both
            // come from the fixed worst-case width of CalcUpperLowerWidthMax, so the two limit
            // columns are always equal.
            int valueWidth = this.CalcCurrentValueWidth(e.Graphics);  // \lÌ
            int upperWidth = this.CalcUpperLowerWidthMax(e.Graphics); // Öl
            int lowerWidth = this.CalcUpperLowerWidthMax(e.Graphics); // Ölæ

            int infoWidth;  // î{îñÌ
            // In standard mode the box keeps LineInfo.Width, and the name column gets whatever is
            // left after four inner offsets, the line sample and the value column.
            if (layouter.PrintDetailInfo.lineInfoStandard)
            {
                // WÜÅÍÖl5Méí¯Úª­ÌÅAƽ¼Ö»íç·ô
                int innerOffset = layouter.LineInfo.InnerOffsetX;
                fixedWidth = layouter.LineInfo.Width - innerOffset * 4 - lineLen - valueWidth;
                infoWidth = layouter.LineInfo.Width;
            }
            else
            {
                // ÚÙÅÍÖl5ÙÌlðÁ¦éö¾¯A±êÌ¿oîñÌúÌæèæÉé
                int innerOffset = layouter.LineInfo.InnerOffsetX;
                // Detail mode widens the box by two limit columns plus two offsets, then takes six
                // offsets and all the columns out of it. With Width 400, offset 5, lineLen 40,
                // value 60 and limits 80: standard gives 400-20-40-60 = 280; detail gives
                // infoWidth 570 and 570-30-40-60-160 = 280. The name column therefore keeps the
                // same width in both modes.
                infoWidth = layouter.LineInfo.Width + this.CalcUpperLowerWidthMax(e.Graphics) * 2 + innerOffset * 2;
                fixedWidth = infoWidth - innerOffset * 6 - lineLen - valueWidth - upperWidth - lowerWidth;
            }

            // The X layout is stored before drawing, because the frame and the body read their
            // column points and lengths from layouter.LineInfo.
            layouter.LineInfo.SetLayoutXDetail(infoWidth, lineLen, fixedWidth, valueWidth, upperWidth, lowerWidth);
           
            this.DrawLineInfoFrame(e);
            this.DrawLineInfoBody(e);
        }

        /// <summary>
        /// JÌàÌ`æ
        /// </summary>
        /// <param name="e">vgCxg</param>
        protected override void DrawLineInfoBody(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            string strLineType = Resources.VIEWER_LINE_TYPE;      // Ü^Cv
            string strSignalName = Resources.VIEWER_LOGGING_DATA_NAME; // MiÜ`[^îñ¼j
            string strCursorVal = Resources.VIEWER_CURSOR_VAL_LABEL;  // SÊuÌÊ
            string strUpper = Resources.VIEWER_UPPER;     // Vb
            string strLower = Resources.VIEWER_LOWER;     // VbÊ

            int x, y;

            // All header labels use the Y of LineTypePoint, so they sit on one header row; only
            // the X differs per column.
            Point p = layouter.LineInfo.LineTypePoint;
            x = p.X;
            p = layouter.LineInfo.LineTypePoint;
            y = p.Y;
            g.DrawString(strLineType, layouter.MediumFont, Brushes.Black, x, y);

            p = layouter.LineInfo.SignalNamePoint;
            x = p.X;
            g.DrawString(strSignalName, layouter.MediumFont, Brushes.Black, x, y);

            #region Perv

            // With Far alignment the X passed is the right edge of the text. Adding ValueLen puts
            // the header flush with the right side of the value column, where DrawCurrentValue
            // also right-aligns the values.
            p = layouter.LineInfo.ValuePoint;
            x = p.X + layouter.LineInfo.ValueLen;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            g.DrawString(strCursorVal, layouter.MediumFont, Brushes.Black, x, y, format);

            // The upper and lower headers appear only in detail mode, which matches the extra
            // width PrintLineInfo reserves there. Each is right-aligned at its point plus MaxLen
            // or MinLen, the same X that DrawMinMaxValue uses for the values.
            if (!layouter.PrintDetailInfo.lineInfoStandard)
            {
                // ÚÙÅÍÔüôtºÓðÝé
                p = layouter.LineInfo.UpperPoint;
                x = p.X + layouter.LineInfo.MaxLen;
                g.DrawString(strUpper, layouter.MediumFont, Brushes.Black, x, y, format);

                x = layouter.LineInfo.LowerPoint.X + layouter.LineInfo.MinLen;
                g.DrawString(strLower, layouter.MediumFont, Brushes.Black, x, y, format);
            }

            #endregion Perv
            // Reverse and monochrome are static switches on DrawUtil. They are turned on only
            // around DrawSignalTable and switched off afterwards in reverse order, so later
            // DrawUtil colour lookups return normal colours again.
            if (this.reverseColor)
            {
                DrawUtil.SetReverseColor(true);
            }

            if (this.printMonochrome)
            {
                DrawUtil.SetMonochrome(true);
            }

            // Only the per-signal table is drawn under these colour modes; the header text above
            // uses plain black brushes.
            this.DrawSignalTable(g); // eßÌ`ó`

            if (this.printMonochrome)
            {
                DrawUtil.SetMonochrome(false);
            }

            if (this.reverseColor)
            {
                DrawUtil.SetReverseColor(false);
            }
        }

        /// <summary>
        /// [X^CÌ`æ
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <param name="clip">NbsðÙÉ`æ·éÌÆ«ÌìÌCAEgÌ`æÊu</param>
        protected override void DrawLineStyle(Graphics g, Region clip)
        {
            // NbsÌÝè
            Region stored = g.Clip;
            // The caller's clip region limits every stroke to this column. The previous clip is
            // saved and then restored in finally, so it comes back even when drawing stops on an
            // exception.
            g.Clip = clip;

            // The empty catch swallows any exception: rows drawn before it stay on the page and
            // the remaining rows are skipped.
            try
            {
                // line counts drawn rows, not signal indexes. Hidden signals and those with a
                // negative LineStyle are skipped without leaving a gap, and the same filter in the
                // other column methods keeps line, name, value and limits on the same row.
                int line = 0;

                // The first row starts below the header: box top, one inner offset, one font
                // height for the header, then two more offsets. With Y 100, offset 4 and font
                // height 20 that is 132, and each later row adds 24 (font height plus one offset).
                int y = layouter.LineInfo.Y +
                    layouter.LineInfo.InnerOffsetY +
                    layouter.MediumFont.Height +
                    layouter.LineInfo.InnerOffsetY * 2;

                for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
                {
                    if (this.groupSetting[i].IsVisible
                        && (this.groupSetting[i].LineStyle >= 0))
                    {
                        // Ì`æÌÝè
                        Pen pen = new Pen(
                            DrawUtil.RgbToColor(this.groupSetting[i].LineColorNum,
                                                DrawUtil.ColorGroup.ForeColor),
                            GetLineWidth(i));   // ü­ = LineColor ÌIð

                        // Pen colour comes from the signal's colour number in the foreground
                        // colour group and its width from the source graph area; DashStyle is
                        // mapped from the signal's LineStyle number.
                        pen.DashStyle = DrawUtil.GetLineStyle(this.groupSetting[i].LineStyle);

                        // The sample line is horizontal at half a font height below the row top,
                        // running from LineTypePoint.X across LineLen.
                        int itemY = y + line * (this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);
                        // e[u[°Ì`æ
                        g.DrawLine(pen,
                            this.layouter.LineInfo.LineTypePoint.X,
                            itemY + this.layouter.MediumFont.Height / 2,
                            this.layouter.LineInfo.LineTypePoint.X + this.layouter.LineInfo.LineLen,
                            itemY + this.layouter.MediumFont.Height / 2);
                                            
                        // A new pen is created for each visible row, so each one is disposed as
                        // soon as its row is drawn.
                        pen.Dispose();
                        line++;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // NbsÌßµ
                g.Clip = stored;
            }
        }

        /// <summary>
        /// M¼Ì`æ
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <param name="clip">NbsðÙÉ`æ·éÌÆ«ÌìÌCAEgÌ`æÊu</param>
        protected override void DrawSignalName(Graphics g, Region clip)
        {
            // NbsÌÝè
            Region stored = g.Clip;
            g.Clip = clip;

            try
            {
                int line = 0;
                // The focus index comes from the source area's delegate and is -1 when none is
                // available, which matches no row.
                int foucus = GetFocusLineIndexOfSignalSetting();
                int x = layouter.LineInfo.SignalNamePoint.X;

                int y = layouter.LineInfo.Y +
                    layouter.LineInfo.InnerOffsetY +
                    layouter.MediumFont.Height +
                    layouter.LineInfo.InnerOffsetY * 2;

                for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
                {
                    if (this.groupSetting[i].IsVisible
                        && (this.groupSetting[i].LineStyle >= 0))
                    {
                        // Same row position formula as DrawLineStyle, so each name lines up with
                        // its line sample.
                        int itemY = y + line * (this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);
                        // MiÌ`æ
                        Brush brush = new SolidBrush(
                            DrawUtil.RgbToColor(this.groupSetting[i].LineColorNum,
                                                DrawUtil.ColorGroup.ForeColor));

                        // FocusMediumFont is used only when the footer is printed and this row is
                        // the focused signal; in every other case the name uses MediumFont.
                        if (!layouter.PrintFooter || i != foucus)
                        {
                            g.DrawString(this.groupSetting[i].Config.Name, layouter.MediumFont, brush, x, itemY);
                        }
                        else
                        {
                            g.DrawString(this.groupSetting[i].Config.Name, layouter.FocusMediumFont, brush, x, itemY);
                        }
                        // The brush is made per row in the signal's colour and disposed right
                        // after use.
                        brush.Dispose();
                        line++;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // NbsÌßµ
                g.Clip = stored;
            }
        }

        /// <summary>
        /// JÌ\l
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <param name="clip">NbsðÙÉ`æ·éÌÆ«ÌìÌCAEgÌ`æÊu</param>
        protected override void DrawCurrentValue(Graphics g, Region clip)
        {
            // NbsÌÝè
            Region stored = g.Clip;
            g.Clip = clip;
            // Far alignment makes valueDrawX the right edge of each value, so values of different
            // lengths line up on the right of the value column.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            try
            {
                int line = 0;
                int x = layouter.LineInfo.ValuePoint.X;

                int y = layouter.LineInfo.Y +
                    layouter.LineInfo.InnerOffsetY +
                    layouter.MediumFont.Height +
                    layouter.LineInfo.InnerOffsetY * 2;

                for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
                {
                    if (this.groupSetting[i].IsVisible
                        && (this.groupSetting[i].LineStyle >= 0))
                    {
                        int itemY = y + line * (this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);
                        // MiÌ`æ
                        Brush brush = new SolidBrush(
                            DrawUtil.RgbToColor(this.groupSetting[i].LineColorNum,
                                                DrawUtil.ColorGroup.ForeColor));

                        // Every row reads the same sample, the one at CursorCurrentIndex, and
                        // takes column i from it. A separator sample shows the separator label in
                        // every row instead of a value.
                        GraphPlotInfo gpInfo = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);
                        string valueString = string.Empty;
                        if (gpInfo.PlotKind == PLOT_KIND.SEPARATOR)
                        {
                            valueString = Resources.VIEWER_SEPARATOR_LABEL;
                        }
                        else
                        {
                            valueString = gpInfo.GetValueString(i, this.groupSetting[i]);
                        }

                        SizeF sz = g.MeasureString(valueString, layouter.MediumFont);

                        // The right edge is ValuePoint.X plus ValueLen, the same X as the value
                        // header drawn in DrawLineInfoBody.
                        int valueDrawX = x + layouter.LineInfo.ValueLen;

                        // l
                        g.DrawString(valueString, layouter.MediumFont, brush, valueDrawX, itemY, format);
                        brush.Dispose();
                        line++;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // NbsÌßµ
                g.Clip = stored;
            }
        }

        /// <summary>
        /// MiÌöl
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <param name="clip">NbsðÙÉ`æ·éÌÆ«ÌìÌCAEgÌ`æÊu</param>
        protected override void DrawMinMaxValue(Graphics g, Region clip)
        {
            // NbsÌÝè
            Region stored = g.Clip;
            g.Clip = clip;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            try
            {
                int line = 0;

                #region ö`æ

                // ÚÙvô`æî{Ê
                Point p = layouter.LineInfo.UpperPoint;
                // Each limit is right-aligned. The upper value ends at UpperPoint.X plus MaxLen
                // and the lower one at LowerPoint.X plus MinLen, the same X values the detail-mode
                // headers use.
                int upperX = p.X + layouter.LineInfo.MaxLen;
                int lowerX = layouter.LineInfo.LowerPoint.X + layouter.LineInfo.MinLen;

                // ÊÌCfbNXvZ
                int y = layouter.LineInfo.Y +
                    layouter.LineInfo.InnerOffsetY +
                    layouter.MediumFont.Height +
                    layouter.LineInfo.InnerOffsetY * 2;

                for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
                {
                    if (this.groupSetting[i].IsVisible
                        && (this.groupSetting[i].LineStyle >= 0))
                    {
                        int itemY = y + line * (this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);

                        // MiÌ`æ
                        Brush brush = new SolidBrush(
                            DrawUtil.RgbToColor(this.groupSetting[i].LineColorNum,
                                                DrawUtil.ColorGroup.ForeColor));

                        string upperString;
                        string lowerString;

                        // FLOAT limits are formatted as DOUBLE; all other types use the signal's
                        // own data type.
                        if (this.groupSetting[i].Config.DataType == DATA_TYPE.FLOAT)
                        {
                            lowerString = DrawUtil.GetValueString(
                                this.groupSetting[i].LowerLimit, DATA_TYPE.DOUBLE);
                            upperString = DrawUtil.GetValueString(
                                this.groupSetting[i].UpperLimit, DATA_TYPE.DOUBLE);
                        }
                        else
                        {
                            lowerString = DrawUtil.GetValueString(
                                this.groupSetting[i].LowerLimit,
                                this.groupSetting[i].Config.DataType);
                            upperString = DrawUtil.GetValueString(
                                this.groupSetting[i].UpperLimit,
                                this.groupSetting[i].Config.DataType);
                        }

                        // If either limit string is in exponent form, the other one is made
                        // exponent form too, so both columns read alike. A zero limit is left as
                        // it is.
                        int findIndex = lowerString.IndexOf('E');
                        int findIndex2 = upperString.IndexOf('E');
                        if (findIndex != -1 || findIndex2 != -1)
                        {
                            // Because of else-if, at most one string is converted: the lower one
                            // when it lacks an exponent and is non-zero; otherwise the upper one
                            // under the same test.
                            if (findIndex == -1 && this.groupSetting[i].LowerLimit != 0)
                            {
                                lowerString = NumberFormatConverter.ToString(
                                    this.groupSetting[i].LowerLimit, "0.0000E+000");
                                findIndex = lowerString.IndexOf('E');
                                // Formatting uses the custom pattern 0.0000E+000, then the digit
                                // just before E is removed. For example 1.5 gives 1.5000E+000, and
                                // removing the character at E's index minus one leaves 1.500E+000.
                                lowerString = lowerString.Remove(findIndex - 1, 1);
                            }
                            else if (findIndex2 == -1 && this.groupSetting[i].UpperLimit != 0)
                            {
                                upperString = NumberFormatConverter.ToString(
                                    this.groupSetting[i].UpperLimit, "0.0000E+000");
                                findIndex2 = upperString.IndexOf('E');
                                upperString = upperString.Remove(findIndex2 - 1, 1);
                            }
                        }

                        Rectangle maxRect = new Rectangle(upperX, itemY, this.layouter.LineInfo.MaxLen, this.layouter.MediumFont.Height);
                        Rectangle minRect = new Rectangle(lowerX, itemY, this.layouter.LineInfo.MinLen, this.layouter.MediumFont.Height);

                        // Both strings are drawn in the signal colour with Far alignment at the
                        // row's Y.
                        g.DrawString(upperString, layouter.MediumFont, brush, upperX, itemY, format);
                        g.DrawString(lowerString, layouter.MediumFont, brush, lowerX, itemY, format);

                        brush.Dispose();
                        line++;
                    }
                }
                #endregion ö`æ
            }
            catch (Exception)
            {
            }
            finally
            {
                // NbsÌßµ
                g.Clip = stored;
            }
        }


        /// <summary>
        /// JÌ\l\¦Ìvy[W
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <returns>JÌ\l\¦Ì ñê\pæÌð¦éfofBbð¦·lÅD</returns>
        protected override int CalcCurrentValueWidth(Graphics g)
        {
            // Far alignment matches how the values are drawn, so the measured widths fit the
            // right-aligned column.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            string strValue = Resources.VIEWER_CURSOR_VAL_LABEL;
            SizeF size = g.MeasureString(strValue, layouter.MediumFont,
                0, format);

            // The header label width plus one is the floor, so the column is never narrower than
            // its header.
            int maxWidth = (int)(size.Width) + 1;   // JÌÅåÌðLai1hbgºfªápjÌÅ


            // oís©Ç¤©ÌtO
            if ((this.graphPlotInfoManager == null) || (this.graphPlotInfoManager.DataLength == 0))
            {
                // Without a manager, or with no data, only the header width is returned, so the
                // column is sized for its label alone.
                return maxWidth;
            }

            // Only the rows DrawCurrentValue prints are measured, each read from the cursor
            // sample, and the widest wins. Example: a 50-wide header gives 51; values of 40 and 70
            // then give 70.
            for (int line = 0; line < this.groupSetting.ShowSignalCount; line++)
            {
                if (this.groupSetting[line].IsVisible
                    && (this.groupSetting[line].LineStyle >= 0))
                {
                    GraphPlotInfo gpInfo = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);

                    string valueString = (gpInfo.PlotKind == PLOT_KIND.SEPARATOR) ?
                        Resources.VIEWER_SEPARATOR_LABEL : gpInfo.GetValueString(line, this.groupSetting[line]);

                    size = g.MeasureString(valueString, layouter.MediumFont,
                        0, format);

                    // Value widths are truncated to int without the extra 1 that the header gets.
                    int valueWidth = (int)(size.Width);
                    if (maxWidth < valueWidth)
                    {
                        maxWidth = valueWidth;
                    }
                }
            }

            return maxWidth;
        }

        /// <summary>
        /// JÌvZ\¦Ìvy[W
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <returns>JÌvZ\\¦Ì ñê\pæÌð¦éfofBbð¦·lÅD</returns>
        protected override int CalcMinValueWidth(Graphics g)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            string strValue = Resources.VIEWER_LOWER;
            SizeF size = g.MeasureString(strValue, layouter.MediumFont,
                0, format);
            // The floor is the lower-limit header width, truncated to int with no extra unit
            // added.
            int maxWidth = (int)(size.Width); // 1hbgºfªápjÌÅ

            // Each visible row's lower limit is formatted the way DrawMinMaxValue formats it
            // before its exponent adjustment, and the widest string sets the result.
            for (int line = 0; line < this.groupSetting.ShowSignalCount; line++)
            {
                if (this.groupSetting[line].IsVisible
                   && (this.groupSetting[line].LineStyle >= 0))
                {
                    string valueString;
                    if (this.groupSetting[line].Config.DataType == DATA_TYPE.FLOAT)
                    {
                        valueString = DrawUtil.GetValueString(
                            this.groupSetting[line].LowerLimit, DATA_TYPE.DOUBLE);
                    }
                    else
                    {
                        valueString = DrawUtil.GetValueString(
                            this.groupSetting[line].LowerLimit,
                            this.groupSetting[line].Config.DataType);
                    }


                    size = g.MeasureString(valueString, layouter.MediumFont,
                        0, format);

                    int valueWidth = (int)(size.Width);
                    if (maxWidth < valueWidth)
                    {
                        maxWidth = valueWidth;
                    }
                }
            }

            return maxWidth;
        }

        /// <summary>
        /// JÌÅål\¦Ìvy[W
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <returns>JÌÅål\¦Ì ñê\pæÌð¦éfofBbð¦·lÅD</returns>
        protected override int CalcMaxValueWidth(Graphics g)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            string strValue = Resources.VIEWER_UPPER;
            SizeF size = g.MeasureString(strValue, layouter.MediumFont,
                0, format);
            // The floor is the upper-limit header width, truncated with no extra unit.
            int maxWidth = (int)(size.Width); // 1hbgºfªápjÌÅ

            // Same row filter and formatting as DrawMinMaxValue's upper limit; the widest
            // upper-limit string wins.
            for (int line = 0; line < this.groupSetting.ShowSignalCount; line++)
            {
                if (this.groupSetting[line].IsVisible
                    && (this.groupSetting[line].LineStyle >= 0))
                {
                    string valueString;
                    if (this.groupSetting[line].Config.DataType == DATA_TYPE.FLOAT)
                    {
                        valueString = DrawUtil.GetValueString(
                            this.groupSetting[line].UpperLimit, DATA_TYPE.DOUBLE);
                    }
                    else
                    {
                        valueString = DrawUtil.GetValueString(
                            this.groupSetting[line].UpperLimit,
                            this.groupSetting[line].Config.DataType);
                    }

                    size = g.MeasureString(valueString, layouter.MediumFont,
                        0, format);

                    int valueWidth = (int)(size.Width);
                    if (maxWidth < valueWidth)
                    {
                        maxWidth = valueWidth;
                    }
                }
            }

            return maxWidth;
        }

        /// <summary>
        /// J(Ö»ííÜ)ÌvZ\¦Ìvy[W
        /// </summary>
        /// <param name="g">vgOtBbNX</param>
        /// <returns>J(Ö»ííÜ)ÌvZ\¦Ì ñê\pæÌð¦éfofBbð¦·lÅD</returns>
        protected override int CalcUpperLowerWidthMax(Graphics g)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            // The width is measured on a run of X characters VALUE_DIGITS_MAX long, so the result
            // depends only on the font and that constant, not on any actual limit. With a constant
            // of 3 the string measured is XXX.
            string longString = string.Empty;
            for (int i = 0; i < DrawUtil.VALUE_DIGITS_MAX; i++)
            {
                longString += "X";
            }

            // Êu}[XÌ¿
            return (int)(g.MeasureString(longString, layouter.MediumFont,
                             0, format).Width);
        }

        /// <summary>
        /// tb^CÌFèÎÛÔ
        /// </summary>
        /// <param name="e">{ðÆèoµÈï¢</param>
        /// <returns>`æÌ\óÌI¹fÊuÅB</returns>
        protected override int DrawFooterTimes(PrintPageEventArgs e)
        {
            // Nothing is drawn without data, and 0 is returned as the left bound.
            if ((this.graphPlotInfoManager == null) || (this.graphPlotInfoManager.DataLength == 0))
            {
                return 0;
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            Graphics g = e.Graphics;
            // x is the footer's right edge less one inner offset; each label and value pair is
            // drawn leftward from it. minX starts at x and is lowered to the leftmost drawn block
            // minus one inner offset.
            int x = layouter.Footer.X + layouter.Footer.Width - layouter.Footer.InnerOffsetX;
            int minX = x;
            // The cursor sample is fetched once, and its time and index are reused for both the
            // difference row and the cursor row.
            GraphPlotInfo sampledCursorData = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);
            DateTime cursorTime = sampledCursorData.DateTime;
            uint cursorIndex = sampledCursorData.Index;

            #region MultiCursor`æ

            // The multi-cursor rows (Y1 and Y2) are drawn only when the source area's checker
            // allows it. The cursor row on Y0 is always drawn.
            if (IsShowMultiCursor())
            {
                GraphPlotInfo sampledMultiCursorData = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.MultiCursorCurrentIndex);
                DateTime multiCursorTime = sampledMultiCursorData.DateTime;
                uint multiCursorIndex = sampledMultiCursorData.Index;

                string multiIndexOrTimeLbl = string.Empty;
                string multiIndexOrTimeDiff = string.Empty;
                // In INDEX label mode the difference is a sample-index difference; in any other
                // mode it is a time difference.
                if (this.groupSetting.UserSetting.TimeLabelKind == TIME_LABEL_KIND.INDEX)
                {
                    multiIndexOrTimeLbl = Resources.VIEWER_MULTIINFO_INDEX_DIFF_LBL;

                    // CursorIndexÆMultiCursorIndexÌé¬ðvZ
                    if (sampledCursorData.PlotKind == PLOT_KIND.SEPARATOR
                        || sampledMultiCursorData.PlotKind == PLOT_KIND.SEPARATOR)
                    {
                        multiIndexOrTimeDiff = "------";
                    }
                    else
                    {
                        // Indexes are uint, so the smaller one is subtracted from the larger and
                        // the sign is kept in isMinus. Subtracting directly would wrap around.
                        // Example: cursor 10 and multi-cursor 25 give 15 with isMinus, printed as
                        // -15.
                        uint indexDiff = 0;
                        bool isMinus = false;
                        if (cursorIndex < multiCursorIndex)
                        {
                            indexDiff = multiCursorIndex - cursorIndex;
                            isMinus = true;
                        }
                        else
                        {
                            indexDiff = cursorIndex - multiCursorIndex;
                        }

                        multiIndexOrTimeDiff = string.Format("{0}", isMinus ? "-" : "") + indexDiff.ToString();
                    }
                }
                else
                {
                    multiIndexOrTimeLbl = Resources.VIEWER_MULTIINFO_TIME_DIFF_LBL;

                    // CursorIndexÆMultiCursorIndexÌÔðvZ
                    if ((sampledCursorData.PlotKind == PLOT_KIND.SEPARATOR)
                        || (sampledMultiCursorData.PlotKind == PLOT_KIND.SEPARATOR)
                        || (!sampledCursorData.IsValidDateTime)
                        || (!sampledMultiCursorData.IsValidDateTime))
                    {
                        multiIndexOrTimeDiff = DateUtil.InvalidTimeStringWithMillisecond;
                    }
                    else
                    {
                        bool isMinus = false;
                        long tickLDiff = 0;
                        int startIndex = 0;
                        int endIndex = 0;
                        TimeSpan timeSpanDiff = new TimeSpan();
                        // The difference is negative when the cursor is earlier than the
                        // multi-cursor. timeSpanDiff always holds the magnitude and isMinus holds
                        // the sign.
                        if (cursorTime < multiCursorTime)
                        {
                            timeSpanDiff = multiCursorTime - cursorTime;
                            isMinus = true;
                        }
                        else
                        {
                            timeSpanDiff = cursorTime - multiCursorTime;
                        }

                        #region X[ZäÌÔ

                        // When the cursor sample carries a Cycle other than -1, the difference is
                        // rebuilt by summing per-sample cycles from the earlier cursor, replacing
                        // the timestamp subtraction above.
                        if (sampledCursorData.Cycle != -1) // X[Z
                        {
                            DateTime aveDateTime; // Ô
                            if (cursorTime < multiCursorTime)
                            {
                                // Whichever cursor is earlier supplies both the starting time and
                                // startIndex, so the loop below always runs forward.
                                aveDateTime = cursorTime;
                                startIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                                endIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                            }
                            else
                            {
                                aveDateTime = multiCursorTime;
                                startIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                                endIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                            }
                            // JurãÏ@O=FtAlnðÔ_ÏÛ»©çßéB
                            for (int i = startIndex; i < endIndex; i++)
                            {
                                // Each sample from startIndex up to, but not including, endIndex
                                // adds Cycle times 10 ticks, so one Cycle unit counts as one
                                // microsecond. Example: three samples of Cycle 500 add 15000
                                // ticks, which is 1.5 ms.
                                GraphPlotInfo tmpGraphPlotInfo = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);
                                aveDateTime = aveDateTime.AddTicks(tmpGraphPlotInfo.Cycle * 10); // TOÍP[Z^18LjOÌ½ßAlnªª­ÈörúÌºÊ±Ì³Ìü³Ûç³êÄµÜÁÄ¢½B
                            }

                            // The result is measured from the earlier cursor's own time, so it is
                            // never negative; the sign stays in isMinus.
                            if (cursorTime < multiCursorTime)
                            {
                                timeSpanDiff = aveDateTime - cursorTime;
                            }
                            else
                            {
                                timeSpanDiff = aveDateTime - multiCursorTime;
                            }
                                                                    
                            // Sub-millisecond remainder of the time difference, in units of 10
                            // ticks (1 microsecond). Example: 12345 ticks past a millisecond
                            // boundary gives 2345 / 10 = 234, printed as the ",234" suffix.
                            tickLDiff = (timeSpanDiff.Ticks % TimeSpan.TicksPerMillisecond) / 10;
                            // Hours include whole days, so 1 day and 2 hours prints 26. The fields
                            // are separated by DateUtil.TimeSeparator, followed by three-digit
                            // milliseconds and, after a comma, the microsecond remainder.
                            multiIndexOrTimeDiff = string.Format(
                                              "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000},{5:000}",
                                              isMinus ? "-" : "",
                                              timeSpanDiff.Hours + timeSpanDiff.Days * 24, 
                                              timeSpanDiff.Minutes,
                                              timeSpanDiff.Seconds,
                                              timeSpanDiff.Milliseconds,
                                              tickLDiff);
                                
                        }
                        else    // ëúÌwèüST
                        {
                             
                            // Without cycle data the plain timestamp difference is printed to
                            // milliseconds, with no microsecond part.
                            multiIndexOrTimeDiff = string.Format(
                                             "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000}",
                                             isMinus ? "-" : "",
                                             timeSpanDiff.Hours + timeSpanDiff.Days * 24,
                                             timeSpanDiff.Minutes,
                                             timeSpanDiff.Seconds,
                                             timeSpanDiff.Milliseconds);
                        }
                      
                        #endregion 
                    }
                }
                
                // The difference row goes on Y2. The returned point's X, less one inner offset,
                // can lower minX so later content stays clear of this text.
                Point pMultiIndexOrTimeDiff = DrawDateTimeFromRight(
                    g, multiIndexOrTimeLbl, multiIndexOrTimeDiff, x,
                    layouter.Footer.Y2);
                                                 
                if (minX > pMultiIndexOrTimeDiff.X - layouter.Footer.InnerOffsetX)
                {
                    minX = pMultiIndexOrTimeDiff.X - layouter.Footer.InnerOffsetX;
                }
                
                string multiIndexOrTimeBlue = string.Empty;

                if (this.groupSetting.UserSetting.TimeLabelKind == TIME_LABEL_KIND.INDEX)
                {
                    multiIndexOrTimeBlue = Resources.VIEWER_MULTIINFO_INDEX_BLUE_LBL;
                }
                else
                {
                    multiIndexOrTimeBlue = Resources.VIEWER_MULTIINFO_TIME_BLUE_LBL;
                }

                // The multi-cursor's own time or index text comes from LabelFormat and is drawn on
                // Y1.
                string multitimeString = LabelFormat.GetInstance().GetCursorTime(
                    this.graphPlotInfoManager,
                    this.graphPlotInfoManager.MultiCursorCurrentIndex,
                    this.groupSetting);

                Point pMultiIndexOrTime = DrawDateTimeFromRight(
                    g, multiIndexOrTimeBlue, multitimeString, x,
                    layouter.Footer.Y1);
                                
                if (minX > pMultiIndexOrTime.X - layouter.Footer.InnerOffsetX)
                {
                    minX = pMultiIndexOrTime.X - layouter.Footer.InnerOffsetX;
                }
            }
            #endregion

            #region Cursor`æ

            // The cursor row on Y0 uses the same LabelFormat path as the multi-cursor row, with an
            // index or time label chosen by TimeLabelKind.
            string timeString = LabelFormat.GetInstance().GetCursorTime(
                this.graphPlotInfoManager,
                this.graphPlotInfoManager.CursorCurrentIndex,
                this.groupSetting);

            string youbiLbl = string.Empty;
            if (this.groupSetting.UserSetting.TimeLabelKind == TIME_LABEL_KIND.INDEX)
            {
                youbiLbl = Resources.VIEWER_CURSOR_INDEX_LBL;
            }
            else
            {
                youbiLbl = Resources.VIEWER_CURSOR_TIME_LBL;
            }
            Point pIndexOrTime = this.DrawDateTimeFromRight(
                g, youbiLbl, timeString, x,
                layouter.Footer.Y0);
            if (minX > pIndexOrTime.X - layouter.Footer.InnerOffsetX)
            {
                minX = pIndexOrTime.X - layouter.Footer.InnerOffsetX;
            }
            #endregion

            // minX is the leftmost X used by any footer time block, minus one inner offset.
            return minX;
        }

        /// <summary>
        /// tb^CÌì¬
        /// </summary>
        /// <param name="e">{ðÆèoµÈï¢</param>
        protected override void DrawFooterValue(PrintPageEventArgs e, int nextX)
        {
            // Without a manager or data, the footer values are not drawn at all.
            if ((this.graphPlotInfoManager == null) || (this.graphPlotInfoManager.DataLength == 0))
            {
                return;
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            Graphics g = e.Graphics;
            // The focused line index comes from the source area's plot-info delegate. A value of
            // -1, or an index at or beyond ShowSignalCount, skips all footer values.
            int Line = GetForcusLineIndexOfGraphPlotInfo();
            if ((Line >= 0) && (Line < this.groupSetting.ShowSignalCount))
            {
                GraphPlotInfo sampledCursorData = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);
                if (IsShowMultiCursor())
                {
                    GraphPlotInfo sampledMultiCursorData = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.MultiCursorCurrentIndex);
                    string multiValLbl = Resources.VIEWER_MULTI_CURSOR_DIFF_VAL_LBL;
                    string multiValString = string.Empty;
                    // The fallbacks are checked in order: a separator at either cursor, then a
                    // missing value at either cursor ("---"), then a log-scale signal with a
                    // non-positive value at either cursor. Only then is a real difference
                    // computed.
                    if ((sampledCursorData.PlotKind == PLOT_KIND.SEPARATOR) ||
                        (sampledMultiCursorData.PlotKind == PLOT_KIND.SEPARATOR))
                    {
                        multiValString = Resources.VIEWER_SEPARATOR_LABEL;
                    }
                    else if ((sampledCursorData.GetValue(Line) == null)
                         || (sampledMultiCursorData.GetValue(Line) == null))
                    {
                        multiValString = "---";
                    }
                    else if ((this.groupSetting[Line].IsLogScale) &&
                                ((sampledCursorData.GetValueReal(Line) <= 0) || (sampledMultiCursorData.GetValueReal(Line) <= 0)))
                    {
                        multiValString = Resources.VIEWER_SEPARATOR_LABEL;
                    }
                    else
                    {
                        // BIT values are not subtracted; the text shows the multi-cursor value, an
                        // arrow label, then the cursor value.
                        if (sampledCursorData.GetType(Line) == DATA_TYPE.BIT)
                        {
                            multiValString = string.Format("{0} {1} {2}",
                                    sampledMultiCursorData.GetValueString(Line, this.groupSetting[Line]), 
                                    Resources.VIEWER_ARROW_LABEL, 
                                    sampledCursorData.GetValueString(Line, this.groupSetting[Line]));
                        }
                        else if ((sampledCursorData.GetType(Line) == DATA_TYPE.SHORT))
                        {
                            // SHORT values are subtracted as long, so the full range fits: 32767 -
                            // (-32768) gives 65535.
                            long diff = System.Convert.ToInt16(sampledCursorData.GetValue(Line))
                                        - System.Convert.ToInt16(sampledMultiCursorData.GetValue(Line));

                            multiValString = DrawUtil.GetValueString(
                                diff, sampledCursorData.GetType(Line));
                        }
                        else if ((sampledCursorData.GetType(Line) == DATA_TYPE.USHORT) ||
                                (sampledCursorData.GetType(Line) == DATA_TYPE.BCD16))
                        {
                            ushort ucurData = System.Convert.ToUInt16(sampledCursorData.GetValue(Line));
                            ushort umultiData = System.Convert.ToUInt16(sampledMultiCursorData.GetValue(Line));
                            // ushort subtraction happens in int. When the cursor value is smaller,
                            // this first result is replaced by the reverse difference and a minus
                            // sign, so only a magnitude reaches GetValueString. Example: 3 and 10
                            // give "-" followed by 7.
                            ulong udiffData = (ulong)(ucurData - umultiData);
                            bool isMinus = false;
                            if (ucurData < umultiData)
                            {
                                udiffData = (ulong)(umultiData - ucurData);
                                isMinus = true;
                            }

                            multiValString = string.Format("{0}", isMinus ? "-" : "")
                                + DrawUtil.GetValueString(udiffData, sampledCursorData.GetType(Line));
                        }
                        else if (sampledCursorData.GetType(Line) == DATA_TYPE.LONG)
                        {
                            // LONG values are subtracted directly as Int64 and formatted with
                            // their own type.
                            long diffData = System.Convert.ToInt64(sampledCursorData.GetValue(Line))
                                        - System.Convert.ToInt64(sampledMultiCursorData.GetValue(Line));

                            multiValString = DrawUtil.GetValueString(
                                diffData, sampledCursorData.GetType(Line));
                        }
                        else if ((sampledCursorData.GetType(Line) == DATA_TYPE.ULONG)
                                || (sampledCursorData.GetType(Line) == DATA_TYPE.BCD32))
                        {
                            ulong ucurData = System.Convert.ToUInt64(sampledCursorData.GetValue(Line));
                            ulong umultiData = System.Convert.ToUInt64(sampledMultiCursorData.GetValue(Line));
                            // ULONG and BCD32 follow the same magnitude-and-sign pattern as
                            // USHORT, because unsigned subtraction cannot hold a negative result.
                            ulong udiffData = ucurData - umultiData;
                            bool isMinus = false;
                            if (ucurData < umultiData)
                            {
                                udiffData = umultiData - ucurData;
                                isMinus = true;
                            }

                            multiValString = string.Format("{0}", isMinus ? "-" : "")
                                + DrawUtil.GetValueString(udiffData, sampledCursorData.GetType(Line));
                        }
                        else if (sampledCursorData.GetType(Line) == DATA_TYPE.FLOAT)
                        {
                            // FLOAT values are converted through NumberFormatConverter and
                            // subtracted in single precision.
                            float diffData = NumberFormatConverter.ToSingle(sampledCursorData.GetValue(Line))
                                        - NumberFormatConverter.ToSingle(sampledMultiCursorData.GetValue(Line));
                            multiValString = DrawUtil.GetValueString(diffData, sampledCursorData.GetType(Line));
                        }
                        else if (sampledCursorData.GetType(Line) == DATA_TYPE.DOUBLE)
                        {
                            double diffData = NumberFormatConverter.ToDouble(sampledCursorData.GetValue(Line))
                                        - NumberFormatConverter.ToDouble(sampledMultiCursorData.GetValue(Line));

                            // A DOUBLE difference whose magnitude is infinite or below the
                            // smallest normal double becomes NaN, unless it is exactly zero. For
                            // example 1e-310 becomes NaN, while 0 stays 0.
                            if ((Math.Abs(diffData) > Double.MaxValue) || (Math.Abs(diffData) < 2.2250738585072014e-308))
                            {
                                if (0 != Math.Abs(diffData))
                                {
                                    diffData = System.Double.NaN;
                                }
                            }
                            multiValString = DrawUtil.GetValueString(diffData, sampledCursorData.GetType(Line));
                        }
                    }

                    // The difference is drawn right-aligned from nextX on Y2, matching the row of
                    // the time difference.
                    this.DrawValueFromRight(g, multiValLbl, multiValString, nextX,
                        layouter.Footer.Y2);

                    string curValLbl = Resources.VIEWER_MULTI_CURSOR_VAL_LBL;
                    string curValString = string.Empty;
                    // The multi-cursor sample is fetched again here, and its value for the focused
                    // line is drawn on Y1.
                    GraphPlotInfo sampledMultiCursorData2 = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.MultiCursorCurrentIndex);
                    if (sampledMultiCursorData2.PlotKind == PLOT_KIND.SEPARATOR)
                    {
                        curValString = Resources.VIEWER_SEPARATOR_LABEL;
                    }
                    else
                    {
                        curValString = sampledMultiCursorData2.GetValueString(Line, this.groupSetting[Line]);
                    }

                    this.DrawValueFromRight(g, curValLbl, curValString, nextX,
                        layouter.Footer.Y1);
                }

                string curValLbl2 = Resources.VIEWER_CURSOR_VAL_LABEL;  // SÊu:
                string curValString2 = string.Empty;
                // The cursor value on Y0 shows the separator label for a separator sample, and the
                // formatted value otherwise.
                if (sampledCursorData.PlotKind == PLOT_KIND.SEPARATOR)
                {
                    curValString2 = Resources.VIEWER_SEPARATOR_LABEL;
                }
                else
                {
                    curValString2 = sampledCursorData.GetValueString(Line, this.groupSetting[Line]);

                    // For these module types a suffix with program name and step is appended: both
                    // give (name,step plus step label); only a name gives (name); only a step of 0
                    // or more gives (step plus step label). An empty name and a negative step add
                    // nothing.
                    if ((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("LCPU"))
                    {
                        if ((sampledCursorData.ProgName != "") && (sampledCursorData.StepNumber >= 0))
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + "," + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                        }
                        else if (sampledCursorData.ProgName != "")
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + ")"; ;
                        }
                        else if (sampledCursorData.StepNumber >= 0)
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")"; ;
                        }
                    }
                    else if ((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("QnUDVCPU"))
                    {
                        if ((sampledCursorData.ProgName != "") && (sampledCursorData.StepNumber >= 0))
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + "," + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                        }
                        else if (sampledCursorData.ProgName != "")
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + ")"; ;
                        }
                        else if (sampledCursorData.StepNumber >= 0)
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")"; ;
                        }
                    }
                    // This is a separate if rather than else-if, but Type can equal only one of
                    // the three strings, so at most one suffix is added.
                    if ((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("RCPU"))
                    {
                        if ((sampledCursorData.ProgName != "") && (sampledCursorData.StepNumber >= 0))
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + "," + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                        }
                        else if (sampledCursorData.ProgName != "")
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.ProgName + ")"; ;
                        }
                        else if (sampledCursorData.StepNumber >= 0)
                        {
                            curValString2 = curValString2 + "(" + sampledCursorData.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")"; ;
                        }
                    }
                }

                // The cursor value row is always drawn when a valid focused line exists, whether
                // or not the multi-cursor is shown.
                this.DrawValueFromRight(g, curValLbl2, curValString2, nextX,
                    layouter.Footer.Y0);
            }
        }

        /// <summary>
        /// Ólæ¾
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetFocusSignalInfo(int index)
        {
            // Builds the signal's name, two spaces, the data-type label, " = ", and the type's
            // display string.
            SignalSetting ssSetting = this.groupSetting[index];
            string focusSignalInfo =  ssSetting.Config.Name + "  "
                + Resources.VIEWER_DATA_TYPE + " = "
                + Define.GetDataTypeString(ssSetting.Config.DataType);
            return focusSignalInfo;
        }

        /// <summary>
        /// OtÌ`æ
        /// </summary>
        /// <param name="e">vgCxg</param>
        protected override void PrintGraph(PrintPageEventArgs e)
        {
            // GraphPrintArea renders from the source graph area onto the printer Graphics, and
            // using disposes it after the page is drawn.
            using (GraphPrintArea pga = new GraphPrintArea(
                this.srcGraphArea, e.Graphics))
            {
                // Origin, size and bottom offset must be set before UpdateGraph, which draws with
                // the given settings and plot data.
                pga.SetCanvasOrigin(layouter.GraphAreaOriginX, layouter.GraphAreaOriginY);
                pga.SetCanvasSize(layouter.GraphAreaWidth, layouter.GraphAreaHeight);
                pga.BottomOffset += 10;
                pga.UpdateGraph(this.groupSetting, this.graphPlotInfoManager);
            }
        }

        /// <summary>
        /// êüÌTCYæ¾
        /// </summary>
        /// <param name="i">üÔ</param>
        /// <returns>üTCY</returns>
        private float GetLineWidth(int i)
        {
            // The source area decides the pen width for line i; -1.0f is returned when either the
            // area or the group setting is null.
            if ((srcGraphArea != null) && (groupSetting != null))
            {
                return srcGraphArea.GetLineWidth(this.groupSetting, i);
            }
            return -1.0f;
        }

        /// <summary>
        /// æàüÌCfbNXð¾éÖ
        /// </summary>
        /// <returns></returns>
        protected int GetFocusLineIndexOfSignalSetting()
        {
            // The index comes from a delegate on the source area; -1 is returned when the area or
            // the delegate is null.
            if ((srcGraphArea != null) &&
                (srcGraphArea.GetFocusLineIndexOfSignalSetting != null))
            {
                return srcGraphArea.GetFocusLineIndexOfSignalSetting();
            }
            return -1;
        }

        /// <summary>
        /// æàüÌCfbNXð¾éÖ
        /// GraphPrintAreaÌ¤FrO½¤ßÜê½Ò¤É½¤¿
        /// </summary>
        /// <returns></returns>
        private int GetForcusLineIndexOfGraphPlotInfo()
        {
            // Same null handling as GetFocusLineIndexOfSignalSetting, but this index refers to
            // plot-info columns; DrawFooterValue uses it as the line index.
            if ((srcGraphArea != null) &&
                (srcGraphArea.GetForcusLineIndexOfGraphPlotInfo != null))
            {
                return srcGraphArea.GetForcusLineIndexOfGraphPlotInfo();
            }
            return -1;
        }

        /// <summary>
        /// MltCursorð\¦·é?
        /// </summary>
        protected override bool IsShowMultiCursor()
        {
            // false when the area or its checker delegate is null; otherwise the checker's answer
            // for an argument of -1.
            return ((srcGraphArea != null) &&
                    (srcGraphArea.ShowMultiCursorChecker != null) &&
                    (srcGraphArea.ShowMultiCursorChecker(-1)));
        }

        /// <summary>
        /// `FtUÝèpÖ
        /// </summary>
        protected override bool IsChainFile()
        {
            // The file counts as chained when the group's config is a LoggingConfig whose
            // FilePath2 differs from string.Empty. A null FilePath2 also differs from string.Empty
            // and so yields true.
            bool isChain = false;
            if (this.groupSetting != null)
            {
                LoggingConfig config
                    = this.groupSetting.Config as LoggingConfig;
                if ((null != config)
                    && (config.FilePath2 != string.Empty))
                {
                    isChain = true;
                }
            }
            return isChain;
        }
    }
}
