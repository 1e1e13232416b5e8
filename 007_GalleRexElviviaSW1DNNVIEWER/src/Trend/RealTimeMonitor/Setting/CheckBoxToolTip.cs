/*
 * Shows a fixed tooltip text over an owner control, so a hint can appear for a disabled check box
 * through the panel behind it. The caller drives Show, Hide and Dipose.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// 無効なチェックボックスのツールチップ（無効なコントロールはツールチップを出さないため、背後のパネルで出す）。
    /// </summary>
    public class CheckBoxToolTip
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly string text;

        public CheckBoxToolTip(Control owner, string text)
        {
            this.Owner = owner;
            this.text = text;
        }

        /// <summary>ツールチップを出すパネル</summary>
        public Control Owner { get; private set; }

        public void Show(Point point)
        {
            // Drawn 20 pixels below the given point, in Owner client coordinates, so the tip does
            // not cover the pointer.
            this.toolTip.Show(this.text, this.Owner, point.X, point.Y + 20);
        }

        public void Hide()
        {
            this.toolTip.Hide(this.Owner);
        }

        public void Dipose()
        {
            this.toolTip.Dispose();
        }
    }
}
