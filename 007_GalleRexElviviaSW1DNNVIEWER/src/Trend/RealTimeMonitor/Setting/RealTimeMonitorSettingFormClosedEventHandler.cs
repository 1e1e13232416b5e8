namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// RealTimeMonitorSettingFormのクローズを行うデリゲート
    /// </summary>
    public delegate void RealTimeMonitorSettingFormClosedEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
