/*
 * Check box that registers itself in the given container; BoolValue counts it as set only while it
 * is enabled.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// チェックボックス（有効かつチェック時に BoolValue が true）。
    /// </summary>
    public class CustomCheckBox : CheckBox
    {
        public CustomCheckBox(IContainer container)
        {
            container.Add(this);
        }

        public bool ReadOnly { get; set; }

        public bool BoolValue
        {
            get { return this.Checked && this.Enabled; }
            // Writing sets Checked even when the box is disabled, so a disabled box can hold true
            // in Checked and still read false here.
            set { this.Checked = value; }
        }
    }
}
