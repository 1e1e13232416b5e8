/*
 * Edits the FX5CPU connection settings in a dialog built by DialogLayout. The constructor clamps
 * each incoming value into its control's range and selects the route whose code matches unitType.
 * The properties read the controls back after the dialog closes. ProtocolType is carried through
 * unchanged, and the OK handler keeps the dialog open when a serial route is chosen for real-time
 * monitoring.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// FX5CPUとの接続設定（接続経路、接続先アドレス、ポート番号、伝送速度、応答待ち時間、リトライ回数）を編集するダイアログです。
    /// リアルタイムモニタからの接続ではシリアル接続を選べません。
    /// </summary>
    public class FX5CPUConnectionSettingForm : Form
    {
        /// <summary>接続経路のユニットタイプ（FX5CPUClient の判定と同じ値）</summary>
        private static readonly int[] UNIT_TYPES = { 8193, 8194, 8192 };

        private readonly ComboBox unitTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox hostAddressTextBox = new TextBox();
        private readonly NumericUpDown portUpDown = new NumericUpDown { Maximum = 65535 };
        private readonly NumericUpDown baudRateUpDown = new NumericUpDown { Maximum = 115200 };
        private readonly NumericUpDown timeoutUpDown = new NumericUpDown { Maximum = 99999 };
        private readonly NumericUpDown retryCountUpDown = new NumericUpDown { Maximum = 9 };

        /// <summary>
        /// The index in UNIT_TYPES matches the combo item order Ethernet, USB, Serial, so selecting
        /// Serial yields the last code.
        /// </summary>
        public int UnitType { get { return UNIT_TYPES[unitTypeComboBox.SelectedIndex]; } }
        public int ProtocolType { get; private set; }
        public string HostAddress { get { return hostAddressTextBox.Text.Trim(); } }
        public int Timeout { get { return (int)timeoutUpDown.Value; } }
        public ushort RetryCount { get { return (ushort)retryCountUpDown.Value; } }
        public int PortNumber { get { return (int)portUpDown.Value; } }
        public int BaudRate { get { return (int)baudRateUpDown.Value; } }

        public FX5CPUConnectionSettingForm(int unitType, int protocolType, string hostAddress, int timeout, ushort retryCount, int port, int baudRate, bool isRealTimeMonitor)
        {
            this.ProtocolType = protocolType;
            unitTypeComboBox.Items.AddRange(new object[] { "Ethernet", "USB", "Serial" });
            // An unknown unitType gives IndexOf -1, which Math.Max turns into 0, so Ethernet is
            // selected.
            unitTypeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(UNIT_TYPES, unitType));
            hostAddressTextBox.Text = hostAddress ?? string.Empty;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so each input is
            // clamped first; for example, port 70000 becomes 65535 and -1 becomes 0.
            portUpDown.Value = Math.Min(Math.Max(port, 0), 65535);
            baudRateUpDown.Value = Math.Min(Math.Max(baudRate, 0), 115200);
            timeoutUpDown.Value = Math.Min(Math.Max(timeout, 0), 99999);
            retryCountUpDown.Value = Math.Min((int)retryCount, 9);

            Text = "Connection Setting";
            Button okButton = DialogLayout.Build(this,
                new string[] { "Connection:", "Host address:", "Port number:", "Baud rate:", "Timeout (ms):", "Retry count:" },
                new Control[] { unitTypeComboBox, hostAddressTextBox, portUpDown, baudRateUpDown, timeoutUpDown, retryCountUpDown });
            okButton.Click += (s, e) =>
            {
                // 8192 is the Serial entry. Setting DialogResult to None cancels the OK button's
                // close, so the user can pick another route.
                if (isRealTimeMonitor && UnitType == 8192)
                {
                    MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_NOT_SUPPORTED_SERIAL_RTM_FX5CPU);
                    DialogResult = DialogResult.None;
                }
            };
        }
    }
}
