/*
 * Shows an information message box over an owner control, titled with the viewer title; nothing is
 * shown for a null owner.
 */
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    public static class MessageUtil
    {
        private delegate void ShowMessageDelegate(Control owner, string message);

        public static void ShowInformationMessage(Control owner, string message)
        {
            if (owner == null)
            {
                return;
            }
            if (owner.InvokeRequired)
            {
                // Re-enters this method on the owner's UI thread and waits for it, so the box is
                // always shown from that thread.
                owner.Invoke(new ShowMessageDelegate(ShowInformationMessage), owner, message);
                return;
            }            
            MessageBoxEx.Show(owner, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
