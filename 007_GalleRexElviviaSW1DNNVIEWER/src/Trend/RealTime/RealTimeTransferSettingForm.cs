/*
 * Dialog that collects four transfer values, one per numeric box, laid out in rows 28 pixels apart
 * with OK and Cancel buttons. The caller reads the values back through the properties after the
 * dialog closes; the form does not check them against each other. The sampling cycle label shows
 * microseconds or milliseconds depending on the samplingType argument.
 */
using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// 高速データ通信ユニットの転送設定（サンプリング周期, 保存種類, 収集周期, 収集期間）を入力する画面。
    /// </summary>
    public class RealTimeTransferSettingForm : Form
    {
        private readonly NumericUpDown numSamplingCycle = new NumericUpDown();
        private readonly NumericUpDown numDistributionType = new NumericUpDown();
        private readonly NumericUpDown numDistributionCycle = new NumericUpDown();
        private readonly NumericUpDown numRecordNumber = new NumericUpDown();

        public RealTimeTransferSettingForm(Control owner, string destination, int samplingType)
        {
            this.Text = SW1DNN_VIEWER.Common.Define.VIEWER_TITLE + " - " + destination;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(320, 160);
            // The two label arrays and the box array are index-aligned: label i describes box i.
            string[] labels = { samplingType == SamplingType.PERIODIC_NANO ? "Sampling cycle (us)" : "Sampling cycle (ms)", "Distribution type", "Distribution cycle (s)", "Record number" };
            NumericUpDown[] boxes = { numSamplingCycle, numDistributionType, numDistributionCycle, numRecordNumber };
            for (int i = 0; i < boxes.Length; i++)
            {
                this.Controls.Add(new Label { Text = labels[i], Left = 8, Top = 10 + i * 28, Width = 150 });
                boxes[i].SetBounds(160, 8 + i * 28, 150, 20);
                // The maximum is uint.MaxValue and the default minimum is 0, so the casts in the
                // uint properties below stay in range.
                boxes[i].Maximum = uint.MaxValue;
                this.Controls.Add(boxes[i]);
            }
            // Only the sampling cycle takes fractions, up to three decimal places, and it is
            // returned as a decimal rather than a uint.
            this.numSamplingCycle.DecimalPlaces = 3;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 150, Top = 126, Width = 76 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 234, Top = 126, Width = 76 };
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            // AcceptButton and CancelButton let Enter and Esc close the dialog with OK or Cancel.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        public decimal SamplingCycle { get { return numSamplingCycle.Value; } }
        public uint DistributionType { get { return (uint)numDistributionType.Value; } }
        public uint DistributionCycle { get { return (uint)numDistributionCycle.Value; } }
        public uint RecordNumber { get { return (uint)numRecordNumber.Value; } }
    }
}
