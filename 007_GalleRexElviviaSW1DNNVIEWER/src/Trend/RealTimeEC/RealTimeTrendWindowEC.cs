using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    /// <summary>
    /// データサイエンスフローのリアルタイムトレンド画面。IsExistsECBSCurrentVersion() が常に false なので
    /// 開かれることはなく、呼び出し元が使うメンバだけを持ちます。
    /// </summary>
    public class RealTimeTrendWindowEC : AbsTrendWindow
    {
        /// <summary>モニタ種別</summary>
        public DATA_SCIENCE_MONITOR_TYPE MonitorType { get; set; }

        /// <summary>データサイエンスフロー設定種別</summary>
        public DATA_SCIENCE_FLOW_SETTING_TYPE SettingType { get; set; }

        /// <summary>グラフ表示設定に使うグループ設定</summary>
        public GroupSetting GraphPropGroupSetting { get; set; }

        /// <summary>履歴監視ダイアログの位置</summary>
        private Rectangle historyWindowRectangle;

        public void SetHistoryWindowRectangle(Rectangle rectangle)
        {
            this.historyWindowRectangle = rectangle;
        }

        protected override string StringBuildTrendWindowTitle(GroupSetting gs)
        {
            return Resources.VIEWER_REALTIME_TREND_WINDOW_TITLE;
        }
    }
}
