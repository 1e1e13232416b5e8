namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// パネルの再選択を行うデリゲート
    /// </summary>
    public delegate void PanelReselectionEventHandler();
}
