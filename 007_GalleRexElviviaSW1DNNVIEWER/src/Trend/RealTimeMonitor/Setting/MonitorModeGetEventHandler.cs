using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// モニタ状態を要求するデリゲート
    /// </summary>
    public delegate MONITOR_MODE MonitorModeGetEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
