/*
 * Declares a void handler type taking a sender and MonitorEventArgs.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    public delegate void BeginMonitorEventHandler(object sender, MonitorEventArgs e);
}
