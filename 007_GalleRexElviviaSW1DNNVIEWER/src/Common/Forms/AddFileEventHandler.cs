/*
 * Declares a void handler type taking a sender and AbsMonitorWindow.AddFileEventArgs.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    public delegate void AddFileEventHandler(object sender, AbsMonitorWindow.AddFileEventArgs e);
}
