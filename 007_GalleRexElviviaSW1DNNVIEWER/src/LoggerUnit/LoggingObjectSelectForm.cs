/*
 * Lets the user pick the kind of logging device for opening a file, downloading, or real-time
 * monitoring, and decide whether to reuse the previous connection target. The constructor reads
 * the previous target from the registry, builds one radio button per device allowed on the route,
 * and checks the button matching the previous target, or else the first one. Every selection
 * change re-evaluates whether the previous-target box can be used. A click on the control returned
 * by the layout helper writes the chosen unit kind into the default unit type. CurrentUnitInfo,
 * PreviousTarget and IsOfflineMode then give the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using LOGGING_OBJECT = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ログ収集機器（ロガーユニットの種類とCPUの種類）を選ぶダイアログです。
    /// 前回の接続先（レジストリ）と同じ機器を選んだときは、その接続先をそのまま使うかも選べます。
    /// ユニットを選んでOKすると、その種類を既定のユニットタイプの上位16ビットに記録します（接続設定画面が読みます）。
    /// </summary>
    public class LoggingObjectSelectForm : Form
    {
        /// <summary>どの操作から開かれたか</summary>
        public enum OnlineRoute { FileOpen, FileDownload, RealTime }

        /// <summary>
        /// File routes offer QCPU but not HSDC_UNIT; the real-time route offers HSDC_UNIT but not
        /// QCPU. This order is the order of the radio buttons, and the first entry is the fallback
        /// selection.
        /// </summary>
        private static readonly LOGGING_OBJECT[] FILE_OBJECTS = { LOGGING_OBJECT.LOGGER_UNIT, LOGGING_OBJECT.NZ2DL_UNIT, LOGGING_OBJECT.RDL, LOGGING_OBJECT.LCPU, LOGGING_OBJECT.QCPU, LOGGING_OBJECT.RCPU, LOGGING_OBJECT.FX5CPU };
        private static readonly LOGGING_OBJECT[] REALTIME_OBJECTS = { LOGGING_OBJECT.LOGGER_UNIT, LOGGING_OBJECT.HSDC_UNIT, LOGGING_OBJECT.NZ2DL_UNIT, LOGGING_OBJECT.RDL, LOGGING_OBJECT.LCPU, LOGGING_OBJECT.RCPU, LOGGING_OBJECT.FX5CPU };

        /// <summary>既定のユニットタイプの上位16ビットに記録するユニットの種類（LOGGER_UNIT=1 … RDL=4）</summary>
        private static readonly LOGGING_OBJECT[] UNIT_KINDS = { LOGGING_OBJECT.Unknown, LOGGING_OBJECT.LOGGER_UNIT, LOGGING_OBJECT.HSDC_UNIT, LOGGING_OBJECT.NZ2DL_UNIT, LOGGING_OBJECT.RDL };

        private readonly List<RadioButton> objectRadioButtons = new List<RadioButton>();
        private readonly CheckBox previousTargetCheckBox = new CheckBox { AutoSize = true };
        private readonly CheckBox offlineCheckBox = new CheckBox { Text = "Offline (settings only)", AutoSize = true };
        /// <summary>
        /// Holds the previous target read from the registry; CurrentUnitInfo hands out this same
        /// instance when PreviousTarget is true.
        /// </summary>
        private readonly LoggerUnitInfo previousUnit = new LoggerUnitInfo();

        /// <summary>選んだ機器。前回の接続先を使う場合はその接続情報を含みます。</summary>
        public LoggerUnitInfo CurrentUnitInfo
        {
            get
            {
                if (PreviousTarget)
                {
                    return previousUnit;
                }
                // Without a previous target, only the device kind is set and the connection type
                // is left Unknown.
                LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                loggerUnitInfo.SelectObject = SelectedObject;
                loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.Unknown;
                return loggerUnitInfo;
            }
        }

        /// <summary>前回の接続先を使うか</summary>
        public bool PreviousTarget
        {
            // A box left checked while disabled does not count, so choosing another device drops
            // the reuse without unchecking it.
            get { return previousTargetCheckBox.Enabled && previousTargetCheckBox.Checked; }
        }

        /// <summary>機器に接続せずに設定だけを行うか（リアルタイムのみ）</summary>
        public bool IsOfflineMode
        {
            // The box is hidden on file routes, so those routes never report offline mode.
            get { return offlineCheckBox.Visible && offlineCheckBox.Checked; }
        }

        private LOGGING_OBJECT SelectedObject
        {
            // Find returns null when nothing is checked, so this relies on the constructor having
            // checked one button.
            get { return (LOGGING_OBJECT)objectRadioButtons.Find(r => r.Checked).Tag; }
        }

        public LoggingObjectSelectForm(OnlineRoute onlineRoute)
        {
            LoggerUnitInfo previous = previousUnit;
            ConnectDataUtil.GetRegPreviousUnit(ref previous);
            previousUnit.ConnectCommonData = RegistryAccessor.GetConnectCommonDataPreviousUnit();

            List<string> labels = new List<string>();
            List<Control> controls = new List<Control>();
            foreach (LOGGING_OBJECT loggingObject in onlineRoute == OnlineRoute.RealTime ? REALTIME_OBJECTS : FILE_OBJECTS)
            {
                RadioButton radioButton = new RadioButton { Text = GetObjectName(loggingObject), Tag = loggingObject, AutoSize = true };
                // Checked is set before the handler is attached, so this initial state does not
                // call UpdatePreviousTarget.
                radioButton.Checked = loggingObject == previousUnit.SelectObject;
                radioButton.CheckedChanged += (s, e) => UpdatePreviousTarget();
                objectRadioButtons.Add(radioButton);
                labels.Add(string.Empty);
                controls.Add(radioButton);
            }
            // The previous device may be Unknown or missing from this route's list, for example
            // QCPU on the real-time route; in that case the first button is checked.
            if (objectRadioButtons.Find(r => r.Checked) == null)
            {
                objectRadioButtons[0].Checked = true;
            }
            previousTargetCheckBox.Text = "Connect to the previous target: " + UnitClientMessage.GetDestinationStringMenuDisplay(previousUnit);
            offlineCheckBox.Visible = onlineRoute == OnlineRoute.RealTime;
            labels.AddRange(new string[] { string.Empty, string.Empty });
            controls.AddRange(new Control[] { previousTargetCheckBox, offlineCheckBox });
            // Called explicitly because the initial selection may have been made without the
            // handler running.
            UpdatePreviousTarget();

            Text = onlineRoute == OnlineRoute.FileOpen ? Resources.VIEWER_FILE_OPEN_LOGGINFILE_FORM_TITLE
                : onlineRoute == OnlineRoute.FileDownload ? Resources.VIEWER_DOWNLOAD : Resources.VIEWER_RTM_TITLE;
            // SaveUnitKind runs on every click of the control DialogLayout.Build returns.
            DialogLayout.Build(this, labels.ToArray(), controls.ToArray()).Click += (s, e) => SaveUnitKind();
        }

        /// <summary>
        /// 前回の接続先は、同じ機器を選んでいて接続方法が分かっているときだけ使えます。
        /// </summary>
        private void UpdatePreviousTarget()
        {
            // Example: the previous target was NZ2DL_UNIT with a known connection type, and the
            // user selects NZ2DL_UNIT, so the box is enabled. Selecting RDL, or a registry entry
            // with an Unknown connection type, disables it.
            previousTargetCheckBox.Enabled = previousUnit.SelectObject == SelectedObject
                && previousUnit.ConnectionType != UNIT_CONNECTION_TYPE.Unknown;
        }

        private void SaveUnitKind()
        {
            // Example: RDL gives index 4; LCPU or any other CPU gives -1, so nothing is written.
            int unitKind = Array.IndexOf(UNIT_KINDS, SelectedObject);
            if (unitKind > 0)
            {
                // Keeps the lower 16 bits and replaces everything above them. A stored 0x00010005
                // with NZ2DL_UNIT selected becomes 0x0005 | (3 << 16) = 0x00030005.
                RegistryAccessor.SetDefaultUnitType((RegistryAccessor.GetDefaultUnitType() & 0xFFFF) | (unitKind << 16));
            }
        }

        private static string GetObjectName(LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT: return Resources.VIEWER_UNIT_TYPE_HSDL;
                case LOGGING_OBJECT.HSDC_UNIT: return Resources.VIEWER_UNIT_TYPE_HSDC;
                case LOGGING_OBJECT.NZ2DL_UNIT: return Resources.VIEWER_UNIT_TYPE_NZ2DL;
                case LOGGING_OBJECT.RDL: return Resources.VIEWER_UNIT_TYPE_RDL;
                case LOGGING_OBJECT.LCPU: return Resources.VIEWER_LCPU_TYPE;
                case LOGGING_OBJECT.QCPU: return Resources.VIEWER_QCPU_TYPE;
                case LOGGING_OBJECT.RCPU: return Resources.VIEWER_RCPU_TYPE;
                // The default branch covers FX5CPU and also any value not listed above.
                default: return Resources.VIEWER_FX5CPU_TYPE;
            }
        }
    }
}
