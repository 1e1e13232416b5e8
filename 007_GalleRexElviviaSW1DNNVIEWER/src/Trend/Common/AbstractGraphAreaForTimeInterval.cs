using System;
using System.Collections.Generic;
using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// 時間間隔表示のグラフ描画領域の基底クラス: draws the signals of several files on one time
    /// axis, from each file's time-interval plot manager. The selected file gives the colours, the
    /// shown period and the cursors.
    /// </summary>
    public abstract class AbstractGraphAreaForTimeInterval : AbstractGraphArea
    {
        private Dictionary<string, GraphInfo> cachedMap;
        private string cachedFileName;

        public override void ClearCacheInfo()
        {
            base.ClearCacheInfo();
            cachedMap = null;
            cachedFileName = null;
        }

        protected override void RedrawCache()
        {
            if (cachedMap != null)
            {
                UpdateGraph(cachedMap, cachedFileName);
            }
        }

        /// <summary>Redraws after one file's data changed; the whole area is drawn again.</summary>
        public void UpdateGraphPartially(Dictionary<string, GraphInfo> graphInfoMap, string fileName)
        {
            UpdateGraph(graphInfoMap, fileName);
        }

        public void UpdateGraph(Dictionary<string, GraphInfo> graphInfoMap, string selectedFileName)
        {
            if (graphInfoMap == null || graphInfoMap.Count == 0)
            {
                return;
            }
            GraphInfo selected;
            if (selectedFileName == null || !graphInfoMap.TryGetValue(selectedFileName, out selected))
            {
                selected = new List<GraphInfo>(graphInfoMap.Values)[0];
            }
            if (selected.Setting == null || selected.PlotInfoForTI == null)
            {
                return;
            }
            cachedMap = graphInfoMap;
            cachedFileName = selectedFileName;
            GroupSetting selectedSetting = selected.Setting;
            GraphPlotInfoManagerForTimeInterval selectedManager = selected.PlotInfoForTI;
            ResetGraph(selectedSetting.BackColorNum);
            Graphics g = GetGraphics();
            if (g == null)
            {
                return;
            }
            try
            {
                // The frame is drawn for every file so that each file's bands get the horizontal grid.
                foreach (GraphInfo info in graphInfoMap.Values)
                {
                    DrawFrame(g, info.Setting ?? selectedSetting);
                }
                float width = GetGraphDrawCanvasWidth(), height = GetGraphDrawCanvasHeight();
                foreach (GraphInfo info in graphInfoMap.Values)
                {
                    if (info.Setting == null || info.PlotInfoForTI == null)
                    {
                        continue;
                    }
                    GroupSetting gs = info.Setting;
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalSetting ss = gs[i];
                        if (!ss.IsVisible)
                        {
                            continue;
                        }
                        float top = GetSignalCanvasTop(ss);
                        // Highlight and Bold Line are stored per file and mark that file's focus signal.
                        bool focus = ss.Config.No == gs.UserSetting.FocusSignalNo;
                        DrawSignalName(g, gs, ss, top, focus && gs.UserSetting.IsHightright);
                        DrawLines(g, ss, GetLineWidth(ss, focus && gs.UserSetting.IsBoldLine),
                            info.PlotInfoForTI.GetPointsList(g, ss, width, height, GetSignalCanvasHeight(ss), top, leftOffset));
                    }
                }
                DrawCursor(g, selectedSetting.CursorColorNum, GetAxisX(selectedManager, selectedManager.CursorPositionTime),
                    DateUtil.MakeDateTimeStringWithMillisecond(selectedManager.CursorPositionTime));
                if (ShowMultiCursorChecker != null && ShowMultiCursorChecker(-1))
                {
                    DrawCursor(g, selectedSetting.MultiCursorColorNum, GetAxisX(selectedManager, selectedManager.MultiCursorPositionTime),
                        DateUtil.MakeDateTimeStringWithMillisecond(selectedManager.MultiCursorPositionTime));
                }
                using (Brush brush = new SolidBrush(DrawUtil.RgbToColor(selectedSetting.GridColorNum, DrawUtil.ColorGroup.ForeColor)))
                {
                    DrawDateTime(g, LabelFont, brush, topOffset + height, selectedSetting, selectedManager);
                    DrawFooterPlotFormat(g, LabelFont, brush, topOffset + height);
                }
            }
            finally
            {
                Dispose(g);
            }
            ThisInvalidate();
        }

        private float GetAxisX(GraphPlotInfoManagerForTimeInterval manager, DateTime dateTime)
        {
            double span = (manager.MaxDispDateTime - manager.MinDispDateTime).Ticks;
            if (span <= 0)
            {
                return leftOffset;
            }
            return (float)(leftOffset + (dateTime - manager.MinDispDateTime).Ticks / span * GetGraphDrawCanvasWidth());
        }

        /// <summary>Start and end of the shown period, at the left and right below the graph.</summary>
        protected virtual void DrawDateTime(Graphics g, Font font, Brush brush, float y,
            GroupSetting groupSetting, GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI)
        {
            string start = DateUtil.MakeDateTimeStringWithMillisecond(graphPlotInfoManagerForTI.MinDispDateTime);
            string end = DateUtil.MakeDateTimeStringWithMillisecond(graphPlotInfoManagerForTI.MaxDispDateTime);
            g.DrawString(start, font, brush, leftOffset, y + 2);
            g.DrawString(end, font, brush, leftOffset + GetGraphDrawCanvasWidth() - g.MeasureString(end, font).Width, y + 2);
        }

        protected override void DrawFooterPlotFormat(Graphics g, Font font, Brush brush, float y)
        {
            DrawCenteredFooter(g, font, brush, y, Properties.Resources.VIEWER_PLOT_FORMAT_TIME_INTERVAL);
        }
    }
}
