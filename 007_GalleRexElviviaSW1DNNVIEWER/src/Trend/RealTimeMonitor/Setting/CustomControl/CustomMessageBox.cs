/*
 * Shows message boxes titled with the application title through MessageBoxEx, choosing buttons
 * from the icon or the call. Warnings ask Yes or No unless the caller gives buttons; information
 * boxes show only OK. Each method returns the DialogResult of the button the user pressed.
 */
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    public class CustomMessageBox
    {
        public static DialogResult ShowInfomation(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            DialogResult ret = DialogResult.None;

            // Only Warning gets Yes and No; Information and every other icon show a single OK
            // button, so those two cases behave the same.
            switch (icon)
            {
                case MessageBoxIcon.Warning:
                    ret = MessageBoxEx.Show(owner, message,
                                            Resources.VIEWER_APP_TITLE,
                                            MessageBoxButtons.YesNo,
                                            icon);
                    break;
                case MessageBoxIcon.Information:
                    ret = MessageBoxEx.Show(owner, message,
                                            Resources.VIEWER_APP_TITLE,
                                            MessageBoxButtons.OK,
                                            icon);
                    break;
                default:
                    ret = MessageBoxEx.Show(owner, message,
                                            Resources.VIEWER_APP_TITLE,
                                            MessageBoxButtons.OK,
                                            icon);
                    break;
            }

            return ret;
        }

        public static DialogResult ShowInfomation(IWin32Window owner, string message)
        {
            DialogResult ret = DialogResult.None;

            ret = MessageBoxEx.Show(owner, message,
                                    Resources.VIEWER_APP_TITLE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

            return ret;
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message)
        {
            DialogResult ret = DialogResult.None;

            // Button2 makes No the default, so pressing Enter declines rather than confirms.
            ret = MessageBoxEx.Show(owner, message,
                                    Resources.VIEWER_APP_TITLE,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2);

            return ret;
        }

        public static DialogResult ShowWarning(IWin32Window owner, string message, MessageBoxButtons button)
        {
            DialogResult ret = DialogResult.None;

            // No default button is passed here, so the first of the caller's buttons takes focus.
            ret = MessageBoxEx.Show(owner, message,
                                    Resources.VIEWER_APP_TITLE,
                                    button,
                                    MessageBoxIcon.Warning);
            return ret;
        }
    }
}
