namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// モニタ終了要求を行うハンドラ
    /// </summary>
    public delegate bool MonitorStopEventHandler(object sender, RealTimeMonitorSettingEventArgs e);
}
