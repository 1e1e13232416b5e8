/*
 * Prints the time-interval trend view: a signal table (line sample, file and signal names, cursor
 * values, optional upper and lower limits), a footer with cursor times and values, and the graph
 * itself. The base controller drives printing through the overridden hooks. PrintLineInfo fixes
 * the column layout first, and the table methods then place text using that layout. Every table
 * method walks graphInfoMap in the same order: one row per file, then one row per visible signal
 * that has a line style, so rows line up across columns. Row colours, the focused list line and
 * the tree indent come from delegates the owner must assign before printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
  public class PrintControllerForTimeInterval : AbstractPrintController
  {
    #region メンバ変数

    /// <summary>
    /// Screen graph area that the printout copies. PrintGraph uses it to build the print canvas,
    /// and GetLineWidth uses it so printed line widths match the screen.
    /// </summary>
    private AbstractGraphAreaForTimeInterval srcGraphArea = null;
    /// <summary>
    /// File name to graph data. Its enumeration order decides the row order in every table column
    /// and which file supplies groupSetting.
    /// </summary>
    private Dictionary<string, GraphInfo> graphInfoMap = null;


    /// <summary>
    /// Gives the colour number for a file's row. DrawSignalName and DrawCurrentValue call it with
    /// no null check, so it must be assigned before printing.
    /// </summary>
    public delegate int GetFileRowColorProcess(String fileName);
    public GetFileRowColorProcess GetFileRowColor = null;

    /// <summary>
    /// Gives the 1-based index of the focused line in the logging list. DrawSignalName compares row
    /// with this value minus 1 to pick the focus font.
    /// </summary>
    public delegate int GetFocusLineIndexOfLogginListProcess();
    public GetFocusLineIndexOfLogginListProcess GetFocusLineIndexOfLoggingListForTI = null;

    /// <summary>
    /// Gives the indent width in pixels. Signal names are shifted right by it so they sit one level
    /// under their file name.
    /// </summary>
    public delegate int GetTreeIndentWidthProcess();
    public GetTreeIndentWidthProcess GetTreeIndentWidth = null;
    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PrintControllerForTimeInterval( AbstractGraphAreaForTimeInterval area, Dictionary<string, GraphInfo> graphInfoMap,string title )
    {
      // Both references are kept, not copied, so later changes to the map or area show up in the
      // printout.
      this.srcGraphArea = area;
      this.graphInfoMap = graphInfoMap;
      this.printDocument.DocumentName = title;

      //暫定的にgroupSettingを取り込む。
      var GraphInfoEnm = graphInfoMap.Values.GetEnumerator();
      // groupSetting comes from whichever value the dictionary enumerates first. IsShowMultiCursor
      // and the module-type checks in DrawFooterValue read it. If the map is empty or its first
      // value is null, the field keeps its previous value.
      if (GraphInfoEnm.MoveNext() && GraphInfoEnm.Current != null)
      {
        this.groupSetting = GraphInfoEnm.Current.Setting;
      }
    }

    /// <summary>
    /// ラインインフォの描画
    /// </summary>
    /// <param name="e"></param>
    protected override void PrintLineInfo(PrintPageEventArgs e)
    {
      // The signal-name column is as wide as the line-sample column.
      int signalNameWidth = layouter.LineInfo.LineLen;
      int valueWidth = 0;
      int lineInfoWidth = 0;
      // Measured before the layout is set, so the cursor-value column fits its widest string.
      int currentValueWidth = this.CalcCurrentValueWidth(e.Graphics);

      // 上,下値表示幅
      int upper = CalcUpperLowerWidthMax(e.Graphics);
      int lower = CalcUpperLowerWidthMax(e.Graphics);

      // 上下値表示時有無チェック
      if (layouter.PrintDetailInfo.lineInfoStandard)
      {
        // 標準の場合
        int innerOffsetX = layouter.LineInfo.InnerOffsetX;
        // Width left for the value column after four inner gaps, the name and the current value.
        // Example: Width 400, offset 5, name 60, current 120 gives 400 − 20 − 60 − 120 = 200.
        valueWidth = layouter.LineInfo.Width - innerOffsetX * 4 - signalNameWidth - currentValueWidth;
        lineInfoWidth = layouter.LineInfo.Width;
      }
      else
      {
        // 最大最小表示が有りの場合
        int innerOffsetX = layouter.LineInfo.InnerOffsetX;
        // The table grows by two limit columns plus two gaps. Worked through, valueWidth comes out
        // the same as in the standard case. With the numbers above and limit width 50: 400 + 100 +
        // 10 = 510, then 510 − 30 − 60 − 120 − 100 = 200.
        lineInfoWidth = layouter.LineInfo.Width + (((CalcUpperLowerWidthMax(e.Graphics) * 2) + innerOffsetX * 2));
        valueWidth = lineInfoWidth - innerOffsetX * 6 - signalNameWidth - currentValueWidth - upper - lower;
      }

      // Sets the column positions that the frame, header and every row-drawing method read. It
      // must run before DrawLineInfoFrame and DrawLineInfoBody.
      layouter.LineInfo.SetLayoutXDetail(lineInfoWidth, signalNameWidth, valueWidth, currentValueWidth, upper, lower);

      DrawLineInfoFrame(e);
      DrawLineInfoBody(e);
    }

    /// <summary>
    /// ラインインフォのボディを描画
    /// </summary>
    /// <param name="e"></param>
    protected override void DrawLineInfoBody(PrintPageEventArgs e)
    {
      // Draws the header row, then the rows. All header labels share the y of the line-sample
      // point.
      Graphics g = e.Graphics;
      String lineTypeString = Resources.VIEWER_LINE_TYPE;
      String signalString = Resources.VIEWER_LOGGING_DATA_NAME;
      String cursorValueString = Resources.VIEWER_CURSOR_INFO_LABEL;
      String upperString = Resources.VIEWER_UPPER;
      String lowerString = Resources.VIEWER_LOWER;
      int x,y;

      //ラインスタイル
      Point point = layouter.LineInfo.LineTypePoint;
      x = point.X; y = point.Y;
      g.DrawString(lineTypeString, layouter.MediumFont, Brushes.Black, x, y);

      //シグナル名
      point = layouter.LineInfo.SignalNamePoint;
      x = point.X;
      g.DrawString(signalString, layouter.MediumFont, Brushes.Black, x, y);

      //値名(現在値)
      point = layouter.LineInfo.ValuePoint;
      // The label is right-aligned (Far) at the column's right edge, so it lines up with the
      // right-aligned values below it.
      x = point.X + layouter.LineInfo.ValueLen;
      StringFormat sF = new StringFormat();
      sF.Alignment = StringAlignment.Far;
      g.DrawString(cursorValueString, layouter.MediumFont, Brushes.Black, x, y,sF);

      // 上下表示ありの時
      if (!layouter.PrintDetailInfo.lineInfoStandard)
      {
        // 上下値名称
        point = layouter.LineInfo.UpperPoint;
        // Upper and lower labels are placed the same way, at each column's left X plus its width.
        x = point.X + layouter.LineInfo.MaxLen;
        g.DrawString(upperString, layouter.MediumFont, Brushes.Black, x, y, sF);

        x = layouter.LineInfo.LowerPoint.X + layouter.LineInfo.MinLen;
        g.DrawString(lowerString, layouter.MediumFont, Brushes.Black, x, y, sF);
      }

      // Reverse and monochrome are switched on through DrawUtil only for the table rows. They are
      // switched off afterwards in the reverse order, so the header above and later drawing keep
      // normal colours.
      if (this.reverseColor)
      {
        DrawUtil.SetReverseColor(true);
      }
      if (this.printMonochrome)
      {
        DrawUtil.SetMonochrome(true);
      }
      this.DrawSignalTable(g);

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
    /// シグナルに対応したライン(点線・実線)を描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="clip"></param>
    protected override void DrawLineStyle(System.Drawing.Graphics g, Region clip)
    {
      // The caller's clip is saved and put back in finally, so this column's clip region cannot
      // leak into later drawing, even on an exception.
      Region bak = g.Clip;
      g.Clip = clip;

      try
      {
        // The first row starts below the header: top gap, header font height, then two more gaps.
        // Example: Y 100, gap 3, font 12 gives 100 + 3 + 12 + 6 = 121. Each row then adds 12 + 3 =
        // 15.
        int startY = this.layouter.LineInfo.Y + this.layouter.LineInfo.InnerOffsetY + this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY * 2;
        int row = 0;
        foreach (var graphInfoData in graphInfoMap)
        {
          // The file row carries no line sample, so row moves past it before the signals.
          row++;
          GroupSetting gs = graphInfoData.Value.Setting;

          for (int sigNum = 0; sigNum < gs.ShowSignalCount; sigNum++)
          {
            SignalSetting stg = gs[sigNum];
            // Same filter as every other column, so hidden signals and signals without a line
            // style take no row.
            if (stg.IsVisible && stg.LineStyle >= 0) // 表示かつ波形表示
            {
              // The colour and dash style come from the signal setting, and the width comes from
              // the screen graph area. The pen is disposed after each line.
              Pen pen = new Pen(DrawUtil.RgbToColor(stg.LineColorNum, DrawUtil.ColorGroup.ForeColor), this.GetLineWidth(gs, stg));
              pen.DashStyle = DrawUtil.GetLineStyle(stg.LineStyle);

              int yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);

              // The sample line runs the full line-type column width, centred vertically in the
              // row by adding half the font height.
              g.DrawLine(pen, layouter.LineInfo.LineTypePoint.X, yPoint + layouter.MediumFont.Height / 2
                , layouter.LineInfo.LineTypePoint.X + layouter.LineInfo.LineLen, yPoint + layouter.MediumFont.Height / 2);
              pen.Dispose();
              row++;
            }
          }
        }
      }
      finally
      {
        g.Clip = bak;
      }
    }

    /// <summary>
    /// シグナル名の描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="clip"></param>
    protected override void DrawSignalName(System.Drawing.Graphics g, Region clip)
    {
      Region bak = g.Clip;
      g.Clip = clip;

      try
      {
        // 1-based index of the focused list line, read once for the whole table.
        int focusLineIndex = this.GetFocusLineIndexOfLoggingListForTI();
        int signalNameX = layouter.LineInfo.SignalNamePoint.X;
        int widthPerTreeLevel = this.GetTreeIndentWidth();

        // 描画開始Y座標を求める
        int startY = this.layouter.LineInfo.Y + this.layouter.LineInfo.InnerOffsetY + this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY * 2;
        int row = 0;
        foreach (var graphInfoData in graphInfoMap)
        {
          GroupSetting gs = graphInfoData.Value.Setting;
          String fileName = graphInfoData.Key;

          int yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);

          int fileRowColor = this.GetFileRowColor(fileName);
          Brush foreColorBrush = new SolidBrush( DrawUtil.RgbToColor( fileRowColor, DrawUtil.ColorGroup.ForeColor ) );

          Font font = null;
          // The focus font is used only when a footer is printed and this row is the focused list
          // line. Example: focus index 3 highlights row 2.
          if (!this.layouter.PrintFooter || row != focusLineIndex - 1)
          {
            font = this.layouter.MediumFont;
          }
          else
          {
            font = this.layouter.FocusMediumFont;
          }

          // The Config is cast to LoggingConfig for its file path. Only the file-name part of
          // FilePath1 is printed, not the folder.
          LoggingConfig fileConfig = (LoggingConfig)gs.Config;
          FileInfo fi = new FileInfo( fileConfig.FilePath1);
          g.DrawString(fi.Name, font, foreColorBrush, signalNameX, yPoint);
          row++;

          for (int sigNum = 0; sigNum < gs.ShowSignalCount; sigNum++)
          {
            SignalSetting stg = gs[sigNum];
            if (stg.IsVisible && stg.LineStyle >= 0) // 表示かつ波形表示
            {
              yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);
              foreColorBrush = new SolidBrush(DrawUtil.RgbToColor(stg.LineColorNum, DrawUtil.ColorGroup.ForeColor));
              if (!this.layouter.PrintFooter || row != focusLineIndex - 1)
              {
                font = this.layouter.MediumFont;
              }
              else
              {
                font = this.layouter.FocusMediumFont;
              }
              // Signal names are indented by one tree level under their file row and drawn in the
              // signal's own line colour.
              g.DrawString(stg.Config.Name, font, foreColorBrush, signalNameX + widthPerTreeLevel, yPoint);
              foreColorBrush.Dispose();
              row++;
            }
          }
        }
      }
      finally
      {
        g.Clip = bak;
      }
    }

    /// <summary>
    /// 現在値の描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="clip"></param>
    protected override void DrawCurrentValue(System.Drawing.Graphics g, Region clip)
    {
      Region bak = g.Clip;
      g.Clip = clip;

      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Far;

      try
      {
        // Every value is right-aligned at ValuePoint.X + ValueLen, the same edge as the header
        // label.
        int valueX = layouter.LineInfo.ValuePoint.X;

        int startY = this.layouter.LineInfo.Y + this.layouter.LineInfo.InnerOffsetY + this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY * 2;

        int row = 0;
        foreach (var graphInfoData in graphInfoMap)
        {
          GraphPlotInfoManagerForTimeInterval pim  = graphInfoData.Value.PlotInfoForTI;
          int yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);

          int fileRowColor = this.GetFileRowColor(graphInfoData.Key);
          Brush foreColorBrush = new SolidBrush( DrawUtil.RgbToColor( fileRowColor, DrawUtil.ColorGroup.ForeColor ) );

          // 時刻
          string timeString = DateUtil.MakeDateTimeStringWithMillisecond(pim.CursorPositionTime);

          SizeF size = g.MeasureString(timeString, layouter.MediumFont);
          int x = valueX + layouter.LineInfo.ValueLen;

          g.DrawString(timeString, layouter.MediumFont, foreColorBrush, x, yPoint, sf);
          row++;

          GroupSetting gs = graphInfoData.Value.Setting;
          for (int sigNum = 0; sigNum < gs.ShowSignalCount; sigNum++)
          {
            SignalSetting stg = gs[sigNum];
            if (stg.IsVisible && stg.LineStyle >= 0) // 表示かつ波形表示
            {
              yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);
              foreColorBrush = new SolidBrush(DrawUtil.RgbToColor(stg.LineColorNum, DrawUtil.ColorGroup.ForeColor));

              // The cursor value text is looked up by the signal's config number, not by its
              // position in the list.
              string valueString = pim.GetCursorValueString(stg.Config.No);

              size = g.MeasureString(valueString, layouter.MediumFont);
              x = valueX + layouter.LineInfo.ValueLen;

              g.DrawString(valueString, layouter.MediumFont, foreColorBrush, x, yPoint, sf);
              foreColorBrush.Dispose();
              row++;
            }
          }
        }
      }
      finally
      {
        g.Clip = bak;
      }
    }

    /// <summary>
    /// 最大値表示と最小値表示の描画
    /// </summary>
    /// <param name="g"></param>
    /// <param name="clip"></param>
    protected override void DrawMinMaxValue(Graphics g, Region clip)
    {
      Region bak = g.Clip;
      g.Clip = clip;

      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Far;

      try
      {
        // Right edges of the upper and lower columns. Strings are right-aligned there.
        int maxValueX = layouter.LineInfo.UpperPoint.X + layouter.LineInfo.MaxLen;
        int minValueX = layouter.LineInfo.LowerPoint.X + layouter.LineInfo.MinLen;

        int startY = this.layouter.LineInfo.Y + this.layouter.LineInfo.InnerOffsetY + this.layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY * 2;

        int row = 0;
        foreach (var graphInfoData in graphInfoMap)
        {
          GroupSetting gs = graphInfoData.Value.Setting;
          GraphPlotInfoManagerForTimeInterval pim = graphInfoData.Value.PlotInfoForTI;
          // Skips the file row, which has no limits.
          row++;

          for (int sigNum = 0; sigNum < gs.ShowSignalCount; sigNum++)
          {
            SignalSetting stg = gs[sigNum];
            if (stg.IsVisible && stg.LineStyle >= 0) // 表示かつ波形表示
            {
              int yPoint = startY + row * (layouter.MediumFont.Height + this.layouter.LineInfo.InnerOffsetY);

              Brush foreColorBrush = new SolidBrush(DrawUtil.RgbToColor(stg.LineColorNum, DrawUtil.ColorGroup.ForeColor));

              String minString;
              String maxString;
              // FLOAT limits are formatted as DOUBLE.
              if (stg.Config.DataType == Define.DATA_TYPE.FLOAT)
              {
                minString = DrawUtil.GetValueString(stg.LowerLimit, Define.DATA_TYPE.DOUBLE);
                maxString = DrawUtil.GetValueString(stg.UpperLimit, Define.DATA_TYPE.DOUBLE);
              }
              else
              {
                minString = DrawUtil.GetValueString(stg.LowerLimit, stg.Config.DataType);
                maxString = DrawUtil.GetValueString(stg.UpperLimit, stg.Config.DataType);
              }

              int minStringIndexE = minString.IndexOf('E');
              int maxStringIndexE = maxString.IndexOf('E');

              // Runs only when at least one limit is already in exponent form. At most one side is
              // reformatted, and a zero limit is left as it is.
              if (minStringIndexE != -1 || maxStringIndexE != -1)
              {
                // どちらか一方のみが指数表示された場合は両方とも指数表示に合わせる
                if (minStringIndexE == -1 && stg.LowerLimit != 0)
                {
                  // The non-exponent side is reformatted in exponent form, and then the character
                  // before E is removed. A result such as 1.2500E+001 then becomes 1.250E+001.
                  minString = NumberFormatConverter.ToString(stg.LowerLimit, "0.0000E+000");
                  minStringIndexE = minString.IndexOf('E');
                  minString = minString.Remove(minStringIndexE - 1, 1); // Eの前にある0を除去
                }
                else if (maxStringIndexE == -1 && stg.UpperLimit != 0)
                {
                  maxString = NumberFormatConverter.ToString(stg.UpperLimit, "0.0000E+000");
                  maxStringIndexE = maxString.IndexOf('E');
                  maxString = maxString.Remove(maxStringIndexE - 1, 1); // Eの前にある0を除去
                }
              }

              Rectangle maxArea = new Rectangle(maxValueX, yPoint, layouter.LineInfo.MaxLen, layouter.MediumFont.Height);
              Rectangle minArea = new Rectangle(minValueX, yPoint, layouter.LineInfo.MinLen, layouter.MediumFont.Height);

              g.DrawString(maxString, layouter.MediumFont, foreColorBrush, maxValueX, yPoint, sf);
              g.DrawString(minString, layouter.MediumFont, foreColorBrush, minValueX, yPoint, sf);
              foreColorBrush.Dispose();
              row++;
            }
          }
        }
      }
      finally
      {
        g.Clip = bak;
      }
    }

    /// <summary>
    /// 現在値の横幅を算出
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    protected override int CalcCurrentValueWidth(Graphics g)
    {
      StringFormat sf = new StringFormat();
      sf.Alignment = StringAlignment.Far;

      String cursorValueString = Resources.VIEWER_CURSOR_INFO_LABEL;

      // Starts from the header label width plus 1. The result is the widest of this label, each
      // file's cursor time and each visible signal's cursor value.
      SizeF size = g.MeasureString(cursorValueString, layouter.MediumFont, 0, sf);
      int ret = (int)size.Width + 1;

      // With no files, only the header label width is used.
      if (graphInfoMap == null || graphInfoMap.Count <= 0)
      {
        return ret;
      }
      foreach (GraphInfo gi in graphInfoMap.Values)
      {
        GraphPlotInfoManagerForTimeInterval pim = gi.PlotInfoForTI;
        string timeString = DateUtil.MakeDateTimeStringWithMillisecond(pim.CursorPositionTime);

        size = g.MeasureString(timeString, layouter.MediumFont, 0, sf);
        int tmpWidth = (int)size.Width;
        if (ret < tmpWidth)
        {
          ret = tmpWidth;
        }

        GroupSetting gs = gi.Setting;
        for (int sigNum = 0; sigNum < gs.ShowSignalCount; sigNum++)
        {
          SignalSetting stg = gs[sigNum];
          if (stg.IsVisible && stg.LineStyle >= 0) // 表示かつ波形表示
          {
            // Measures the same strings that DrawCurrentValue later draws, so no value is wider
            // than its column.
            String signalValueString = pim.GetCursorValueString(stg.Config.No);
            size = g.MeasureString(signalValueString, layouter.MediumFont, 0, sf);
            tmpWidth = (int)size.Width;
            if (ret < tmpWidth)
            {
              ret = tmpWidth;
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// 最小値表示の横幅を算出
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    protected override int CalcMinValueWidth(Graphics g)
    {
      // 未使用
      return -1;
    }

    /// <summary>
    /// 最大値表示の横幅を算出
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    protected override int CalcMaxValueWidth(Graphics g)
    {
      // 未使用
      return -1;
    }
    #region フッタ

    /// <summary>
    /// フッタの時刻部分を描画
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    protected override Int32 DrawFooterTimes(PrintPageEventArgs e)
    {
      // Returns the X where the value part of the footer must end. Time blocks are right-aligned
      // from the footer's right edge, on Y2 (time difference), Y1 (second cursor time) and Y0
      // (cursor time).
      if ( this.graphInfoMap == null || this.graphInfoMap.Count == 0 )
      {
        return 0;
      }

      StringFormat sF = new StringFormat();
      sF.Alignment = StringAlignment.Far;


      Graphics g = e.Graphics;
      int x = layouter.Footer.X + layouter.Footer.Width - layouter.Footer.InnerOffsetX;
      int nextX = x;

      // With no focused signal the name is empty, the lookup fails, and only the right edge is
      // returned. No times are drawn.
      string focusFileName = this.GetFocusFileName();
      GraphInfo focusGraphInfo;
      if (!graphInfoMap.TryGetValue(focusFileName, out focusGraphInfo))
      {
        return nextX;
      }
      GraphPlotInfoManagerForTimeInterval pim = focusGraphInfo.PlotInfoForTI;

      DateTime positionMousePosTime = pim.CursorPositionTime;
      if (this.IsShowMultiCursor())
      {
        DateTime multiCursorMousePosTime = pim.MultiCursorPositionTime;

        String lab0timeString = String.Empty;
        String lab0timeValue = String.Empty;

        // 時刻差
        lab0timeString = Resources.VIEWER_MULTIINFO_TIME_DIFF_LBL;

        bool bMinus = false;
        long ticks = 0;
        TimeSpan difTime;
        // The difference is kept positive, and bMinus records that the main cursor is earlier than
        // the second cursor.
        if (positionMousePosTime < multiCursorMousePosTime)
        {
          difTime = multiCursorMousePosTime - positionMousePosTime;
          bMinus = true;
        }
        else
        {
          difTime = positionMousePosTime - multiCursorMousePosTime;
        }

        // 表示データ種別ごとにフォーマットを分ける
        DateTime designKey = pim.GraphPlotInfoArray.GraphPlotInfoMap.Keys[0];
        GraphPlotInfoForTimeInterval gpi = pim.GraphPlotInfoArray.GetGraphPlotInfo(designKey);
        if (gpi.Cycle != -1)
        {
          // サンプリング測定の場合は、100ナノ秒単位で表示
          ticks = difTime.Ticks % TimeSpan.TicksPerMillisecond / 10;
          String format = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000},{5:000}";
          // Days are folded into hours, so spans of 24 hours or more show as, for example,
          // 26:00:00.000 rather than wrapping.
          lab0timeValue = String.Format(format, bMinus ? "-" : "", difTime.Hours + difTime.Days * 24,
                      difTime.Minutes, difTime.Seconds, difTime.Milliseconds, ticks);
        }
        else
        {
          //通常は"ｎｎ：ｎｎ：ｎｎ．ｎｎｎ"
          String format = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000}";
          lab0timeValue = String.Format(format, bMinus ? "-" : "", difTime.Hours + difTime.Days * 24,
                      difTime.Minutes, difTime.Seconds, difTime.Milliseconds);
        }

        // Returns the top-left point of the drawn block. nextX keeps the leftmost block start
        // minus a gap, so the values never overlap any time block.
        Point point = this.DrawDateTimeFromRight(g, lab0timeString, lab0timeValue, x, layouter.Footer.Y2);

        //フッタの値を書く左上の位置をフッタの時刻の一番左に合わしたいのでそれを変数に保持
        if (nextX > point.X - layouter.Footer.InnerOffsetX)
        {
          nextX = point.X - layouter.Footer.InnerOffsetX;
        }

        String lab1timeString = String.Empty;
        String lab1timeValue = String.Empty;

        // 更新時刻
        lab1timeString = Resources.VIEWER_MULTIINFO_TIME_BLUE_LBL;
        lab1timeValue = DateUtil.MakeDateTimeStringWithMillisecond(multiCursorMousePosTime);

        point = this.DrawDateTimeFromRight(g, lab1timeString, lab1timeValue, x, layouter.Footer.Y1);

        //フッタの値を書く左上の位置をフッタの時刻の一番左に合わしたいのでそれを変数に保持
        if (nextX > point.X - layouter.Footer.InnerOffsetX)
        {
          nextX = point.X - layouter.Footer.InnerOffsetX;
        }
      }

      // The cursor time row is always drawn, whether or not the second cursor is shown.
      String timeString = DateUtil.MakeDateTimeStringWithMillisecond(positionMousePosTime);
      String l2timeString = Resources.VIEWER_CURSOR_TIME_LBL;

      Point nPoint = this.DrawDateTimeFromRight(g, l2timeString, timeString, x, layouter.Footer.Y0);

      //フッタの値を書く左上の位置をフッタの時刻の一番左に合わしたいのでそれを変数に保持
      if (nextX > nPoint.X - layouter.Footer.InnerOffsetX)
      {
        nextX = nPoint.X - layouter.Footer.InnerOffsetX;
      }

      return nextX;
    }

    /// <summary>
    /// フッタの値部分を描画
    /// </summary>
    /// <param name="e"></param>
    /// <param name="nextX"></param>
    protected override void DrawFooterValue(PrintPageEventArgs e, Int32 nextX)
    {
      // Draws, right-aligned at nextX from DrawFooterTimes, the difference value on Y2, the
      // second-cursor value on Y1 and the cursor value on Y0, all for the focused signal.
      if ( this.graphInfoMap == null || this.graphInfoMap.Count == 0 )
      {
        return ;
      }

      StringFormat sF = new StringFormat();
      sF.Alignment = StringAlignment.Far;

      Graphics g = e.Graphics;

      SignalSetting stg = this.GetFocusSignalSetting();
      // Null when no group has a focus signal. That same case makes GetFocusFileName empty, so
      // returning here keeps the indexer below from getting an unknown key.
      if (stg == null)
      {
        return;
      }

      string focusFileName = this.GetFocusFileName();
      // GetFocusFileName and GetFocusSignalSetting scan the map in the same order with the same
      // test, so this file owns the focus signal.
      GraphPlotInfoManagerForTimeInterval pim = graphInfoMap[focusFileName].PlotInfoForTI;

      DateTime positionMousePosTime = pim.CursorPositionTime;

      if (IsShowMultiCursor())
      {
        //差分値
        string labelDif =   Resources.VIEWER_MULTI_CURSOR_DIFF_VAL_LBL;
        string labelDifValue = String.Empty;

        DateTime multiCursorMousePosTime = pim.MultiCursorPositionTime;
        // If either cursor falls in a lost-sampling or invalid span, the difference shows only the
        // separator label.
        if ( pim.IsLossSamplingSpan( multiCursorMousePosTime ) || pim.IsInvaridSpan( multiCursorMousePosTime ) || 
           ( pim.IsLossSamplingSpan( positionMousePosTime ) || pim.IsInvaridSpan( positionMousePosTime ) ) )
        {
          labelDifValue = Resources.VIEWER_SEPARATOR_LABEL;
        }
        else if (pim.GetCursorValueString(stg.Config.No) == Resources.VIEWER_SEPARATOR_LABEL ||
          pim.GetMultiCursorValueString(stg.Config.No) == Resources.VIEWER_SEPARATOR_LABEL)
        {
          labelDifValue = Resources.VIEWER_SEPARATOR_LABEL;
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.BIT)
        {
          // Bit values are not subtracted. They show as second-cursor value, arrow, cursor value.
          labelDifValue = String.Format("{0} {1} {2}",pim.GetMultiCursorValueString(stg.Config.No),Resources.VIEWER_ARROW_LABEL, pim.GetCursorValueString(stg.Config.No));
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.SHORT)
        {
          Int16 pos = Convert.ToInt16(pim.GetCursorValue(stg.Config.No));
          Int16 mul = Convert.ToInt16(pim.GetMultiCursorValue(stg.Config.No));
          // The two Int16 values are subtracted as int, so the result can be negative and does not
          // wrap at 16 bits.
          Int64 tmpVal = pos - mul;

          labelDifValue = DrawUtil.GetValueString(tmpVal, stg.Config.DataType);
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.USHORT ||
          stg.Config.DataType == Define.DATA_TYPE.BCD16)
        {
          UInt16 pos = Convert.ToUInt16(pim.GetCursorValue(stg.Config.No));
          UInt16 mul = Convert.ToUInt16(pim.GetMultiCursorValue(stg.Config.No));
          UInt64 tmpVal = (UInt64)(pos - mul);

          bool bMinus = false;
          // For unsigned and BCD types the magnitude is recomputed as mul − pos and a minus sign
          // is prefixed, so the formatter only receives a non-negative value. Example: 3 − 10
          // shows as "-" plus the formatted 7.
          if (pos < mul)
          {
            tmpVal = (UInt64)(mul - pos);
            bMinus = true;
          }

          labelDifValue = String.Format("{0}", bMinus ? "-" : "") + DrawUtil.GetValueString(tmpVal, stg.Config.DataType);
          
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.LONG)
        {
          Int64 pos = Convert.ToInt64(pim.GetCursorValue(stg.Config.No));
          Int64 mul = Convert.ToInt64(pim.GetMultiCursorValue(stg.Config.No));
          Int64 tmpVal = pos - mul;

          labelDifValue = DrawUtil.GetValueString(tmpVal,stg.Config.DataType);
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.ULONG ||
          stg.Config.DataType == Define.DATA_TYPE.BCD32)
        {
          UInt64 pos = Convert.ToUInt64(pim.GetCursorValue(stg.Config.No));
          UInt64 mul = Convert.ToUInt64(pim.GetMultiCursorValue(stg.Config.No));
          // Same sign handling as the 16-bit unsigned case, in 64 bits.
          UInt64 tmpVal = pos - mul;

          bool bMinus = false;
          if (pos < mul)
          {
            tmpVal = mul - pos;
            bMinus = true;
          }

          labelDifValue = String.Format("{0}", bMinus ? "-" : "") + DrawUtil.GetValueString(tmpVal, stg.Config.DataType);
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.FLOAT)
        {
          float pos = NumberFormatConverter.ToSingle(pim.GetCursorValue(stg.Config.No));
          float mul = NumberFormatConverter.ToSingle(pim.GetMultiCursorValue(stg.Config.No));
          float tmpVal = pos - mul;

          labelDifValue = DrawUtil.GetValueString(tmpVal, stg.Config.DataType);
        }
        else if (stg.Config.DataType == Define.DATA_TYPE.DOUBLE)
        {
          double pos = NumberFormatConverter.ToDouble(pim.GetCursorValue(stg.Config.No));
          double mul = NumberFormatConverter.ToDouble(pim.GetMultiCursorValue(stg.Config.No));
          double tmpVal = pos - mul;

          // trendセル描画で使っているので不本意だ！
          if (Math.Abs(tmpVal) > Double.MaxValue || Math.Abs(tmpVal) < 2.2250738585072014e-308)
          {
            if (0 != Math.Abs(tmpVal))
            {
              tmpVal = Double.NaN;
            }
          }
          labelDifValue = DrawUtil.GetValueString(tmpVal, stg.Config.DataType);
        }
        this.DrawValueFromRight(g, labelDif, labelDifValue, nextX, layouter.Footer.Y2);

        // 更新値
        string lab1Value = Resources.VIEWER_MULTI_CURSOR_VAL_LBL;
        string lab1ValueData = String.Empty;

        // The second-cursor value shows the separator when its time is in a lost or invalid span.
        if ( pim.IsLossSamplingSpan( multiCursorMousePosTime ) || pim.IsInvaridSpan( multiCursorMousePosTime ) )
        {
          lab1ValueData = Resources.VIEWER_SEPARATOR_LABEL;
        }
        else
        {
          lab1ValueData = pim.GetMultiCursorValueString(stg.Config.No);
        }

        this.DrawValueFromRight(g, lab1Value, lab1ValueData, nextX, layouter.Footer.Y1);
      }

      // カーソル値
      string labelPos =   Resources.VIEWER_CURSOR_VAL_LABEL;
      string labelPosValue = String.Empty;

      if ( pim.IsLossSamplingSpan( positionMousePosTime ) || pim.IsInvaridSpan( positionMousePosTime ) )
      {
        labelPosValue = Resources.VIEWER_SEPARATOR_LABEL;
      }
      else
      {
        labelPosValue = pim.GetCursorValueString(stg.Config.No);

        GraphPlotInfoForTimeInterval gpi = pim.GraphPlotInfoArray.GetGraphPlotInfo(positionMousePosTime);
        // For the three module-type strings checked here, the cursor value gets the program name
        // and/or step number in brackets when they are present. For example, name P and step 12
        // give value(P,12 + step label). A type string can equal at most one literal, so only one
        // suffix is added.
        if (((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type).Equals("LCPU") && gpi != null)
        {
          string str = gpi.GetProgramNameString(this.groupSetting.CurrentCodePage);
          if (string.Empty != str && 0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + str + "," + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
          else if (string.Empty != str) 
          {
            labelPosValue += "(" + str + ")";
          }
          else if (0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
        }
        else if (((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type).Equals("QnUDVCPU") && gpi != null)
        {
          string str = gpi.GetProgramNameString(this.groupSetting.CurrentCodePage);
          if (string.Empty != str && 0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + str + "," + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
          else if (string.Empty != str)
          {
            labelPosValue += "(" + str + ")";
          }
          else if (0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
        }
        if( ((this.groupSetting.Config as LoggingConfig).ModuleInfo.Type).Equals("RCPU") && gpi != null )
        {
          string str = gpi.GetProgramNameString(this.groupSetting.CurrentCodePage);
          if (string.Empty != str && 0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + str + "," + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
          else if (string.Empty != str)
          {
            labelPosValue += "(" + str + ")";
          }
          else if (0 <= gpi.StepNumber)
          {
            labelPosValue += "(" + gpi.StepNumber.ToString() + Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
          }
        }
      }
      this.DrawValueFromRight(g, labelPos, labelPosValue, nextX, layouter.Footer.Y0);

      Point pntValue = new Point();
      SizeF siz = g.MeasureString(labelPosValue, layouter.FooterFont, 0, sF);
      pntValue.X = layouter.Footer.X + layouter.Footer.InnerOffsetX;
    }
    #endregion
    /// <summary>
    /// グラフの描画
    /// </summary>
    /// <param name="e"></param>
    protected override void PrintGraph(PrintPageEventArgs e)
    {
      // The print area is built from the screen area and the same graph data, so the printed
      // curves match the screen. The using block disposes it after one page.
      using (GraphPrintAreaForTimeInterval area = new GraphPrintAreaForTimeInterval(this.srcGraphArea, e.Graphics, this.graphInfoMap))
      {
        area.SetCanvasOrigin(layouter.GraphAreaOriginX, layouter.GraphAreaOriginY);
        area.SetCanvasSize(layouter.GraphAreaWidth, layouter.GraphAreaHeight);
        // Adds 10 to the bottom margin that the area already has.
        area.BottomOffset += 10;
        // The focus file name lets the print area pick out the focused file.
        area.UpdateGraph(this.graphInfoMap, this.GetFocusFileName());
      }
    }

    /// <summary>
    /// 線幅を取得
    /// </summary>
    /// <param name="groupSetting"></param>
    /// <param name="signalSetting"></param>
    /// <returns></returns>
    private float GetLineWidth( GroupSetting groupSetting, SignalSetting signalSetting )
    {
      // Taken from the screen area, so printed widths match the displayed lines.
      return this.srcGraphArea.GetLineWidth( groupSetting, signalSetting );
    }

    #region キャッシュ

    /// <summary>
    /// フォーカス線ファイル名を返します。
    /// </summary>
    /// <returns></returns>
    protected virtual String GetFocusFileName()
    {
      // Returns the key of the first group whose FocusSignalNo is not -1, or an empty string when
      // no group has a focus.
      String focusFileName = String.Empty;

      foreach (var graphInfoData in this.graphInfoMap)
      {
        GroupSetting gs = graphInfoData.Value.Setting;
        if (gs.UserSetting.FocusSignalNo != -1)
        {
          focusFileName = graphInfoData.Key;
          break;
        }
      }
      return focusFileName;
    }

    /// <summary>
    /// フォーカスキャッシュ情報を返します。
    /// </summary>
    /// <returns></returns>
    private SignalSetting GetFocusSignalSetting()
    {
      foreach (var graphInfoData in this.graphInfoMap)
      {
        GroupSetting gs = graphInfoData.Value.Setting;
        if (gs.UserSetting.FocusSignalNo != -1)
        {
          // FocusSignalNo is 1-based, so 1 is subtracted to index AllSignals. A value of -1 means
          // no focus and never reaches here.
          SignalSetting focusSts = gs.AllSignals[(int)gs.UserSetting.FocusSignalNo - 1] as SignalSetting;
          return focusSts;
        }
      }
      return null;
    }

    /// <summary>
    /// マルチカーソル情報が表示されているかを返します。
    /// </summary>
    /// <returns></returns>
    protected override bool IsShowMultiCursor()
    {
      // Read from the constructor's groupSetting, so the setting of the first file in the map
      // decides this for the whole footer.
      return this.groupSetting.UserSetting.IsShowMultiCursor;
    }

    protected override bool IsChainFile()
    {
      // Always false: this controller does not treat its data as a chained file.
      return false;
    }
    #endregion
  }
}
