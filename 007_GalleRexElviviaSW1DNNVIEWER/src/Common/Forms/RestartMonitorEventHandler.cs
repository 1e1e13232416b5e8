namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 一時停止状態から再開始するデリゲート
    /// </summary>
    public delegate void RestartMonitorEventHandler(object sender, MonitorEventArgs e);
}
