/*
 * Builds the connection dialog from registry defaults, then turns the user's choice into a
 * LoggerUnitInfo and passes it to the caller's delegate. One unit-kind index picks the matching
 * entry from four parallel arrays: the logging object, the IP-address connection type, the direct
 * connection type and the display name. On OK the chosen connection type is written back to the
 * registry before the delegate runs, together with the parsed IP address for hub connections.
 * These values are therefore kept even if the connection then fails.
 */
using System;
using System.Net;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using LOGGING_OBJECT = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ロガーユニットへの接続方法（ハブ経由のIPアドレス指定か、Ethernet直結か）を設定するダイアログです。
    /// ユニットの種類はログ収集機器選択で記録された既定のユニットタイプ（上位16ビット）から決まります。
    /// OKで接続先を作り、渡されたデリゲートが成功を返したときだけ閉じます。設定はレジストリに保持します。
    /// </summary>
    public class ConnectionSettingForm : Form
    {
        /// <summary>
        /// Returns whether the selection succeeded; the dialog closes with OK only when it returns
        /// true.
        /// </summary>
        public delegate bool LoggerUnitSelectDelegate(Control owner, LoggerUnitInfo loggerUnitInfo);

        /// <summary>
        /// Only selects the label of the first row: open and download each have their own label,
        /// and both realtime values share one.
        /// </summary>
        public enum CONNECTION_TYPE { FILE_OPEN, FILE_DOWNLOAD, REALTIME, REALTIME_EVENT }

        /// <summary>既定のユニットタイプの上位16ビット（1..4）に対応するユニット</summary>
        private static readonly LOGGING_OBJECT[] UNIT_KINDS = { LOGGING_OBJECT.LOGGER_UNIT, LOGGING_OBJECT.LOGGER_UNIT, LOGGING_OBJECT.HSDC_UNIT, LOGGING_OBJECT.NZ2DL_UNIT, LOGGING_OBJECT.RDL };
        /// <summary>
        /// These arrays run parallel to UNIT_KINDS and must keep its length and order. Entries 0
        /// and 1 are identical, so index 0 behaves like index 1.
        /// </summary>
        private static readonly UNIT_CONNECTION_TYPE[] IP_ADDRESS_TYPES = { UNIT_CONNECTION_TYPE.IP_ADDRESS, UNIT_CONNECTION_TYPE.IP_ADDRESS, UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS, UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS, UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS };
        private static readonly UNIT_CONNECTION_TYPE[] ETHER_DIRECT_TYPES = { UNIT_CONNECTION_TYPE.ETHER_DIRECT, UNIT_CONNECTION_TYPE.ETHER_DIRECT, UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT, UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT, UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT };
        private static readonly string[] UNIT_NAMES = { Resources.VIEWER_UNIT_TYPE_HSDL, Resources.VIEWER_UNIT_TYPE_HSDL, Resources.VIEWER_UNIT_TYPE_HSDC, Resources.VIEWER_UNIT_TYPE_NZ2DL, Resources.VIEWER_UNIT_TYPE_RDL };

        private readonly LoggerUnitSelectDelegate loggerUnitSelect;
        private readonly int unitKind;
        private readonly RadioButton hubRadioButton = new RadioButton { Text = Resources.VIEWER_ETHER_HUB_CONNECTION, AutoSize = true };
        private readonly RadioButton directRadioButton = new RadioButton { Text = Resources.VIEWER_ETHER_DIRECT_CONNECTION, AutoSize = true };
        private readonly TextBox addressTextBox = new TextBox();

        public ConnectionSettingForm(LoggerUnitSelectDelegate loggerUnitSelect, CONNECTION_TYPE connectionType)
        {
            this.loggerUnitSelect = loggerUnitSelect;
            // Bits 16 to 18 of the stored unit type give the index. For example, 0x00030000 shifts
            // to 3 and masks to 3, which selects NZ2DL; values 5 to 7 fall back to 0.
            unitKind = (RegistryAccessor.GetDefaultUnitType() >> 16) & 7;
            if (unitKind >= UNIT_KINDS.Length)
            {
                unitKind = 0;
            }
            string label = connectionType == CONNECTION_TYPE.FILE_OPEN ? Resources.VIEWER_CONNECT_TYPE_LABEL_OPEN
                : connectionType == CONNECTION_TYPE.FILE_DOWNLOAD ? Resources.VIEWER_CONNECT_TYPE_LABEL_DOWNLOAD
                : Resources.VIEWER_CONNECT_TYPE_LABEL_REALTIME;

            UNIT_CONNECTION_TYPE defaultType = RegistryAccessor.GetDefaultUnitConnectionType();
            // Direct starts checked only when the stored type is the direct type for this unit
            // kind. Any other stored value, including another unit's direct type, selects hub.
            directRadioButton.Checked = defaultType == ETHER_DIRECT_TYPES[unitKind];
            hubRadioButton.Checked = !directRadioButton.Checked;
            // The address box can be edited only while hub is chosen.
            hubRadioButton.CheckedChanged += (s, e) => addressTextBox.Enabled = hubRadioButton.Checked;
            addressTextBox.Enabled = hubRadioButton.Checked;
            addressTextBox.Text = RegistryAccessor.GetDefaultUnitIPAddress().ToString();

            Text = Resources.VIEWER_FILE_OPERATION_FORM_TITLE;
            Button okButton = DialogLayout.Build(this, new string[] { label, null, "IP address:", null },
                new Control[] { new Label { Text = UNIT_NAMES[unitKind], AutoSize = true }, hubRadioButton, addressTextBox, directRadioButton });
            // With DialogResult None, OK does not close the form by itself; OkButton_Click decides
            // whether it closes.
            okButton.DialogResult = DialogResult.None;
            okButton.Click += OkButton_Click;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.SelectObject = UNIT_KINDS[unitKind];
            if (hubRadioButton.Checked)
            {
                IPAddress address;
                // Surrounding white space is trimmed first. Text that is not a valid IPv4 or IPv6
                // address stops here with a message, and nothing is saved.
                if (!IPAddress.TryParse(addressTextBox.Text.Trim(), out address))
                {
                    MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_UNIT_NOT_FOUND);
                    return;
                }
                loggerUnitInfo.ConnectionType = IP_ADDRESS_TYPES[unitKind];
                loggerUnitInfo.IPAddress = address;
                RegistryAccessor.SetDefaultUnitIPAddress(address);
            }
            else
            {
                loggerUnitInfo.ConnectionType = ETHER_DIRECT_TYPES[unitKind];
            }
            RegistryAccessor.SetDefaultUnitConnectionType(loggerUnitInfo.ConnectionType);

            // If the delegate reports failure, the form stays open and is made visible again, so
            // the user can change the settings and retry.
            if (loggerUnitSelect(this, loggerUnitInfo))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                Visible = true;
            }
        }
    }
}
