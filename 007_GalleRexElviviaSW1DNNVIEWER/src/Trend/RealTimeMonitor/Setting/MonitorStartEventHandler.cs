namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// モニタ開始要求を行うハンドラ
    /// </summary>
    public delegate bool MonitorStartEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
