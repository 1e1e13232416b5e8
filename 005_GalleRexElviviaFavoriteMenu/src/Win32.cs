using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// Helpers for the shell's folder icon and for owned message boxes. The icon is drawn here, as
    /// the shell's icon calls do not exist on every host.
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Gets a folder icon: 32x32 when large, otherwise 16x16.
        /// </summary>
        public static Icon GetFolderIcon(bool large)
        {
            int size = large ? 32 : 16;
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.FillRectangle(Brushes.Goldenrod, 0, size / 8, size / 2, size / 4);
                    g.FillRectangle(Brushes.Gold, 0, size / 4, size - 1, size * 5 / 8);
                    g.DrawRectangle(Pens.DarkGoldenrod, 0, size / 4, size - 1, size * 5 / 8);
                }
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        /// <summary>
        /// Message box shown in front of an owner control.
        /// </summary>
        public static class MessageBox
        {
            public static DialogResult Show(Control owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
            }
        }
    }
}
