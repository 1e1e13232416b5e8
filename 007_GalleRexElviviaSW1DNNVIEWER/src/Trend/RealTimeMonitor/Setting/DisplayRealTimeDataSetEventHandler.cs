namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// 設定データを渡すデリゲート
    /// </summary>
    public delegate void DisplayRealTimeDataSetEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
