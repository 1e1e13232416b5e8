/*
 * Extends the real-time trend window only with state set by other code: the data science monitor
 * type, the flow setting type, a graph property group setting and a history window rectangle. The
 * rectangle can be set only through SetHistoryWindowRectangle. Receiving and drawing records is
 * inherited unchanged.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    /// <summary>
    /// データサイエンス（ECBS）ユニットのリアルタイムトレンド画面（ECBS の版が無いと開かれない）。
    /// </summary>
    public class RealTimeTrendWindowEC : RealTimeTrendWindow
    {
        public DATA_SCIENCE_MONITOR_TYPE MonitorType { get; set; }

        public DATA_SCIENCE_FLOW_SETTING_TYPE SettingType { get; set; }

        /// <summary>グラフ表示プロパティ（保存情報から）</summary>
        public GroupSetting GraphPropGroupSetting { get; set; }

        /// <summary>履歴監視ダイアログの位置（保存情報から）</summary>
        public System.Drawing.Rectangle HistoryWindowRectangle { get; private set; }

        public void SetHistoryWindowRectangle(System.Drawing.Rectangle rectangle)
        {
            this.HistoryWindowRectangle = rectangle;
        }
    }
}
