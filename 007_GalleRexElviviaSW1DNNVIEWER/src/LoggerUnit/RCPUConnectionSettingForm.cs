/*
 * Edits how a CPU is reached: the route, the host address, the response timeout and the retry
 * count. The constructor stores the protocol type, I/O number and multi-CPU setting unchanged and
 * exposes them again. It clamps the editable values into the ranges the controls accept. The
 * editable getters read the controls directly, so they reflect whatever the controls hold at the
 * moment they are read.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// CPUとの接続設定（接続経路、接続先アドレス、応答待ち時間、リトライ回数）を編集するダイアログです。
    /// 編集しない項目（通信形態、I/O番号、マルチCPU設定）は受け取った値を返します。
    /// </summary>
    public class RCPUConnectionSettingForm : Form
    {
        /// <summary>接続経路のユニットタイプ（RCPUClient の判定と同じ値）</summary>
        public const int UNIT_TYPE_ETHERNET = 0x1002;
        public const int UNIT_TYPE_USB = 0x1003;
        public const int UNIT_TYPE_SERIAL = 0x1004;

        /// <summary>
        /// Combo box index i maps to UNIT_TYPES[i], so the order of the items added in the
        /// constructor must match this array.
        /// </summary>
        private static readonly int[] UNIT_TYPES = { UNIT_TYPE_ETHERNET, UNIT_TYPE_USB, UNIT_TYPE_SERIAL };

        private readonly ComboBox unitTypeComboBox = new ComboBox();
        private readonly TextBox hostAddressTextBox = new TextBox();
        private readonly NumericUpDown timeoutUpDown = new NumericUpDown();
        private readonly NumericUpDown retryCountUpDown = new NumericUpDown();

        public int UnitType { get { return UNIT_TYPES[unitTypeComboBox.SelectedIndex]; } }
        public int ProtcolType { get; private set; }
        /// <summary>
        /// Leading and trailing spaces typed by the user are removed.
        /// </summary>
        public string HostAddress { get { return hostAddressTextBox.Text.Trim(); } }
        public int IONumber { get; private set; }
        public int Timeout { get { return (int)timeoutUpDown.Value; } }
        public ushort RetryCount { get { return (ushort)retryCountUpDown.Value; } }
        public int MultiSetting { get; private set; }

        public RCPUConnectionSettingForm(int unitType, int protcolType, string hostAddress, int IONumber, int timeout, ushort retryCount, int multiSetting)
        {
            this.ProtcolType = protcolType;
            this.IONumber = IONumber;
            this.MultiSetting = multiSetting;

            unitTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            unitTypeComboBox.Items.AddRange(new object[] { "Ethernet", "USB", "Serial" });
            // An unrecognised route gives IndexOf -1, and Math.Max turns that into 0, which
            // selects Ethernet.
            unitTypeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(UNIT_TYPES, unitType));
            // The host address can only be edited for Ethernet; USB and serial keep the text but
            // disable the box.
            unitTypeComboBox.SelectedIndexChanged += (s, e) => hostAddressTextBox.Enabled = UnitType == UNIT_TYPE_ETHERNET;
            hostAddressTextBox.Text = hostAddress ?? string.Empty;
            // Set here as well because SelectedIndex was assigned before the handler above was
            // attached.
            hostAddressTextBox.Enabled = UnitType == UNIT_TYPE_ETHERNET;
            timeoutUpDown.Maximum = 99999;
            // Clamped because setting Value outside Minimum (0 by default) or Maximum throws. For
            // example, -5 becomes 0 and 120000 becomes 99999.
            timeoutUpDown.Value = Math.Min(Math.Max(timeout, 0), 99999);
            retryCountUpDown.Maximum = 9;
            // Retry counts above 9 are cut to 9.
            retryCountUpDown.Value = Math.Min((int)retryCount, 9);

            Text = "Connection Setting";
            DialogLayout.Build(this, new string[] { "Connection:", "Host address:", "Timeout (ms):", "Retry count:" },
                new Control[] { unitTypeComboBox, hostAddressTextBox, timeoutUpDown, retryCountUpDown });
        }
    }
}
