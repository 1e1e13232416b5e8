using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 監視一時停止ボタンのイベントハンドラ
    /// </summary>
    public delegate void PauseMonitorEventHandler(Object sender, MonitorEventArgs e);
}
