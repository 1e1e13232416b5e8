using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// 設定データを要求するデリゲート
    /// </summary>
    public delegate DisplayRealTimeData DisplayRealTimeDataGetEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
