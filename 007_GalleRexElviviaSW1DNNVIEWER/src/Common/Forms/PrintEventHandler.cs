/*
 * Declares a void handler type taking a sender and AbsMonitorWindow.UsersPrintEventArgs.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    public delegate void PrintEventHandler(object sender, AbsMonitorWindow.UsersPrintEventArgs e);
}
