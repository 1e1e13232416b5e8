namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 監視OFFに関するデリゲート
    /// </summary>
    public delegate void EndMonitorEvnetHandler(object sender, MonitorEventArgs e);
}
