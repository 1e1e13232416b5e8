/*
 * Holds one graph's group setting plus two plot-info managers, one for equal-interval plots and
 * one for time-interval plots. The class has no logic of its own: each property reads or replaces
 * its field directly.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// グラフ情報
    /// </summary>
    public class GraphInfo
    {
        /// <summary>
        /// All three fields start null and stay null until set through the properties, so readers
        /// must expect null for any part that was never filled in.
        /// </summary>
        private GroupSetting groupSetting;
        private GraphPlotInfoManager graphPlotInfoManager;
        private GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI;

        /// <summary>
        /// グループ設定
        /// </summary>
        public GroupSetting Setting
        {
            get
            {
                return groupSetting;
            }
            set
            {
                groupSetting = value;
            }
        }

        /// <summary>
        /// プロット情報（等間隔）
        /// </summary>
        public GraphPlotInfoManager PlotInfo
        {
            get
            {
                return graphPlotInfoManager;
            }
            set
            {
                graphPlotInfoManager = value;
            }
        }

        /// <summary>
        /// プロット情報（時間間隔）
        /// </summary>
        public GraphPlotInfoManagerForTimeInterval PlotInfoForTI
        {
            get
            {
                return graphPlotInfoManagerForTI;
            }
            set
            {
                graphPlotInfoManagerForTI = value;
            }
        }
    }
}
