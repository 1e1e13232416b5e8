/*
 * Moves the data of the monitor-condition panel between a MonitorConditionSetting and the timing
 * and trigger controls. It also maps combo positions to setting enums, derives condition-value
 * ranges from the chosen data type, and converts condition values between decimal and hex text.
 * SetAllReadDataToDisplay and GetAllDisplayData mirror each other, and the bufferSize field
 * carries the buffer size, which has no control, from one to the other. Edit detection compares
 * XML serializations of the on-screen setting and a reference setting. ValidatePanel stores the
 * checker result in IsValid and disableMoveTab, which the owning form reads to cancel tab changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    partial class MonitorConditionSettingPanel
    {
        /// <summary>コンボボックスのデータタイプ</summary>
        private enum DataType { Bit, Short, Long, UShort, ULong }
        /// <summary>タイミングの種類</summary>
        private enum DataConditionType { EveryScan, ConditionSpecification }
        /// <summary>判定式（TimingSetting / TriggerSetting の条件式と同じ並び）</summary>
        private enum TimingFormula { UpFormula, DownFormula, EqualFormula, ChangeFormula }
        /// <summary>条件値の基数</summary>
        private enum DataRadix { Decimal, Hex }
        /// <summary>ステップNo.の実行条件</summary>
        private enum ExecuteTiming { Always, On, Off, Up, Down }
        /// <summary>トリガの種類</summary>
        private enum DataTriggerType { Nothing, Once, Series }

        /// <summary>条件値をチェックするかどうかを返すデリゲート</summary>
        private delegate bool ConditionValueCheckDelegate();

        private const int LCPU_DEVICE_SIZE = 1;
        private const int PROGRAMNAME_MAXLENGTH_RCPU = 60;
        private const int STEP_NO_MAX_RCPU = 999999;
        private const int STEP_NO_MAXLENGTH_RCPU = 6;
        /// <summary>
        /// Timing devices are looked up with the Low check mode and trigger devices with High.
        /// GetAllDisplayData passes these to GetConditionDeviceType.
        /// </summary>
        private const CommonDeviceChecker.DeviceCheckMode TIMING_DEVICE_CHECK_MODE = CommonDeviceChecker.DeviceCheckMode.Low;
        private const CommonDeviceChecker.DeviceCheckMode TRIGGER_DEVICE_CHECK_MODE = CommonDeviceChecker.DeviceCheckMode.High;

        private static ReadOnlyCollection<string> DEVICE_ERROR_MESSAGE;
        private static ReadOnlyCollection<string> PROGRAMNAME_ERROR_MESSAGE;
        private static ReadOnlyCollection<string> STEPNO_ERROR_MESSAGE;
        private static string RECORDCOUNT_ERROR_MESSAGE;

        public event RealTimeMonitorSettingForm.GetTargetCPUTypeEventHandler GetTargetCPUType;
        public event RealTimeMonitorSettingForm.ChangeSelectTabEventHandler ChangeSelectTab;

        /// <summary>
        /// SetBackUpDisplayData replaces this object with the owning form's backup object. The
        /// device kinds recorded by the _LCPU methods therefore go into the caller's
        /// DisplayRealTimeData.
        /// </summary>
        private BackUpDisplayData backUpDisplayData = new BackUpDisplayData();
        /// <summary>
        /// GetConditionDeviceType treats a null checker as no device information and returns
        /// DeviceType.Empty.
        /// </summary>
        private CommonDeviceChecker deviceChecker;
        private Point lostPoint;
        private bool disableMoveTab;
        private Control showCheckBoxToolTipControl;
        /// <summary>
        /// The constructor sets this delegate so that it reports whether the trigger-type combo
        /// currently has focus.
        /// </summary>
        private ConditionValueCheckDelegate ConditionValueCheck;
        /// <summary>
        /// True only while CheckConditionValue is running. The finally block there clears it, even
        /// when the check throws.
        /// </summary>
        private bool IsDeviceChangedConditionValueCheck;
        private IDisposable timingDataTypeItemManager;
        private IDisposable timingRadixItemManager;
        private IDisposable triggerDataTypeItemManager;
        private IDisposable triggerRadixItemManager;
        private CheckBoxToolTip chkTimingDeviceToolTip;
        private CheckBoxToolTip chkTimingStepNoToolTip;
        private CheckBoxToolTip chkTriggerDeviceToolTip;
        private CheckBoxToolTip chkTriggerStepNoToolTip;
        private System.Windows.Forms.ToolTip monitorConditionToolTip;
        private System.Windows.Forms.PictureBox pictureBox_RSeriesLine;
        private System.Windows.Forms.GroupBox gbxTriggerCondition;
        private System.Windows.Forms.Label lblPnlTriggerCondition;
        private System.Windows.Forms.Panel pnlTriggerStepNo;
        private System.Windows.Forms.Panel pnlTriggerStepNoForToolTip;
        private CustomControl.CustomCheckBox chkTriggerStepNo;
        private CustomControl.CustomPrgrmNameTextBox txtTriggerProgramName;
        private CustomControl.CustomComboBox cmbTriggerExecuteCondition;
        private CustomControl.CustomIntegerTextBox txtTriggerStepNo;
        private System.Windows.Forms.Label lblTriggerCondition;
        private System.Windows.Forms.Label lblTriggerStepNo;
        private System.Windows.Forms.Label lblTriggerProgramName;
        private System.Windows.Forms.Panel pnlTriggerDevice;
        private CustomControl.CustomDeviceDataTextBox txtTriggerDevice;
        private System.Windows.Forms.Panel pnlTriggerDeviceForToolTip;
        private CustomControl.CustomCheckBox chkTriggerDevice;
        private CustomControl.CustomComboBox cmbTriggerRadix;
        private System.Windows.Forms.Label lblTriggerDataType;
        private CustomControl.CustomComboBox cmbTriggerConditionFormula;
        private CustomControl.CustomIntegerTextBox txtTriggerValue;
        private System.Windows.Forms.Label lblTriggerRadix;
        private System.Windows.Forms.Label lblTriggerDevice;
        private System.Windows.Forms.Label lblTriggerValue;
        private System.Windows.Forms.Label lblTriggerFormula;
        private CustomControl.CustomComboBox cmbTriggerDataType;
        private System.Windows.Forms.Label lblTriggerType;
        private System.Windows.Forms.Label lblRecordCountUnit;
        private System.Windows.Forms.Label lblRecordCountAfterTrigger;
        private System.Windows.Forms.GroupBox gbxTimingCondition;
        private System.Windows.Forms.Label lblPnlTimingCondition;
        private System.Windows.Forms.Panel pnlTimingStepNo;
        private CustomControl.CustomPrgrmNameTextBox txtTimingProgramName;
        private System.Windows.Forms.Panel pnlTimingStepNoForToolTip;
        private CustomControl.CustomCheckBox chkTimingStepNo;
        private CustomControl.CustomIntegerTextBox txtTimingStepNo;
        private CustomControl.CustomComboBox cmbTimingExecuteCondition;
        private System.Windows.Forms.Label lblTimingProgramName;
        private System.Windows.Forms.Label lblTimingStepNo;
        private System.Windows.Forms.Label lblTimingCondition;
        private System.Windows.Forms.Panel pnlTimingDevice;
        private System.Windows.Forms.Label lblTimingDataType;
        private CustomControl.CustomDeviceDataTextBox txtTimingDevice;
        private System.Windows.Forms.Label lblTimingValue;
        private System.Windows.Forms.Panel pnlTimingDeviceForToolTip;
        private CustomControl.CustomCheckBox chkTimingDevice;
        private System.Windows.Forms.Label lblTimingFormula;
        private CustomControl.CustomIntegerTextBox txtTimingValue;
        private System.Windows.Forms.Label lblTimingRadix;
        private System.Windows.Forms.Label lblTimingDevice;
        private CustomControl.CustomComboBox cmbTimingRadix;
        private CustomControl.CustomComboBox cmbTimingDataType;
        private CustomControl.CustomComboBox cmbTimingConditionFormula;
        private System.Windows.Forms.Label lblTimingType;
        private System.Windows.Forms.Label lblTimingSetting;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTriggerSetting;
        private CustomControl.CustomComboBox cmbTimingType;
        private CustomControl.CustomIntegerTextBox txtRecordCountAfterTrigger;
        private CustomControl.CustomComboBox cmbTriggerType;
        private System.Windows.Forms.Timer toolTipTimer;

        /// <summary>
        /// Each CheckBoxToolTip is attached to the panel that wraps its check box.
        /// ShowDisableToopTip later matches the hovered control against that wrapper and tests the
        /// Enabled state of the wrapper's first child.
        /// </summary>
        public MonitorConditionSettingPanel()
        {
            InitializeComponent();
            InitControlItemName();
            this.chkTimingDeviceToolTip = new CheckBoxToolTip(this.pnlTimingDeviceForToolTip, Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGDEVCHECK);
            this.chkTimingStepNoToolTip = new CheckBoxToolTip(this.pnlTimingStepNoForToolTip, Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGSTEPNOCHECK);
            this.chkTriggerDeviceToolTip = new CheckBoxToolTip(this.pnlTriggerDeviceForToolTip, Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERDEVCHECK);
            this.chkTriggerStepNoToolTip = new CheckBoxToolTip(this.pnlTriggerStepNoForToolTip, Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERSTEPNOCHECK);
            this.ConditionValueCheck = delegate { return this.cmbTriggerType.Focused; };
        }

        /// <summary>
        /// Set only by ValidatePanel in this code. It keeps the result of the last full check.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// The form cancels TabControl.Selecting while this is true. ValidatePanel and
        /// ValidatingCancelProc set it.
        /// </summary>
        public bool DisableMoveTab
        {
            get { return this.disableMoveTab; }
            set { this.disableMoveTab = value; }
        }

        public int SettingTabIndex
        {
            // Always 1, the MonitorCondition tab, converted to int.
            get { return (int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition; }
        }

        /// <summary>入力中のテキストボックスがあるかどうか</summary>
        public bool IsEditing()
        {
            // ContainsFocus is tested first, so the recursive search runs only when focus is
            // inside this panel. The result is true only when the focused control is a
            // CustomTextBox or a type derived from it.
            return this.ContainsFocus && FindFocused(this) is CustomTextBox;
        }

        /// <summary>
        /// Depth-first search that returns the first focused descendant, or null when none has
        /// focus. The parent passed in is never tested itself.
        /// </summary>
        private static Control FindFocused(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Focused) return child;
                Control found = FindFocused(child);
                if (found != null) return found;
            }
            return null;
        }

        public void SetBackUpDisplayData(BackUpDisplayData backUpData)
        {
            // Stores the reference, not a copy, so later writes to the backup reach whoever passed
            // it in.
            this.backUpDisplayData = backUpData;
        }

        public MonitorConditionSetting GetMonitorConditionData()
        {
            return GetAllDisplayData();
        }

        public void SetMonitorConditionData(MonitorConditionSetting setData)
        {
            SetAllReadDataToDisplay(setData);
        }

        /// <summary>表示が初期値のままかどうか</summary>
        public bool IsInitialDisplayData()
        {
            // Builds a default setting but gives it the current buffer size, so a buffer size
            // different from the default does not count as an edit by itself. The result is true
            // when nothing else differs.
            MonitorConditionSetting initial = new MonitorConditionSetting();
            initial.BufferSize = GetAllDisplayData().BufferSize;
            return !CheckEditingState(initial);
        }

        /// <summary>表示が指定の設定から変わっているかどうか</summary>
        public bool CheckEditingState(MonitorConditionSetting beforCheckData)
        {
            // Compares the full XML text, so a difference in any serialized property counts as an
            // edit, including properties that have no control on this panel.
            return ToXml(GetAllDisplayData()) != ToXml(beforCheckData);
        }

        private static string ToXml(MonitorConditionSetting setting)
        {
            // A new XmlSerializer is built on every call. The StringWriter is disposed after its
            // text is taken.
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(MonitorConditionSetting)).Serialize(writer, setting);
                return writer.ToString();
            }
        }

        public bool CheckDisplayData()
        {
            // The && operators stop at the first failing checker, so the two relation checks run
            // only when both per-group checks pass.
            return DisplayDataCheckerForTiming() && DisplayDataCheckerForTrigger() &&
                RelationDisplayDataCheckForTiming() && RelationDisplayDataCheckForTrigger();
        }

        public void SetReadOnlyPropertyToAllControl(bool setValue)
        {
            // Only direct children are toggled. Controls inside a disabled container are disabled
            // along with it.
            foreach (Control control in this.Controls)
            {
                control.Enabled = !setValue;
            }
        }

        public bool ValidatePanel()
        {
            // Tab movement is blocked exactly when the check fails.
            this.IsValid = CheckDisplayData();
            this.disableMoveTab = !this.IsValid;
            return this.IsValid;
        }

        /// <summary>設定を画面に表示します</summary>
        public void SetAllReadDataToDisplay(MonitorConditionSetting setData)
        {
            // The buffer size has no control, so it is kept here and GetAllDisplayData writes it
            // back.
            this.bufferSize = setData.BufferSize;
            TimingCondition timing = setData.TimingSetting.TimingCondition;
            // Any timing type other than Condition is shown as EveryScan.
            this.cmbTimingType.IntValue = setData.TimingSetting.TimingType == TimingType.Condition ? (int)DataConditionType.ConditionSpecification : (int)DataConditionType.EveryScan;
            this.chkTimingDevice.Checked = timing.SpecifiedDevice;
            this.txtTimingDevice.StringValue = timing.Device;
            // SetDataTypeCombo leaves the combo unchanged for a type it does not list, such as
            // Empty.
            SetDataTypeCombo(this.cmbTimingDataType, timing.DeviceType);
            this.cmbTimingConditionFormula.SelectedIndex = -1;   // so that the formula's handler sets the radix and value for the read formula
            this.cmbTimingConditionFormula.IntValue = (int)timing.ConditionFormula;
            this.cmbTimingRadix.IntValue = (int)timing.Radix;
            // IsEnableHex is set before the value text so that the text is produced in the
            // matching base. The hex width follows the box's current DeviceType. For example, -1
            // with IntType shows as FFFF.
            this.txtTimingValue.IsEnableHex = timing.Radix == TimingSetting.TimingRadix.Hex;
            this.txtTimingValue.StringValue = this.txtTimingValue.IsEnableHex ? ConvertDecToHex(timing.ConditionValue, this.txtTimingValue.DeviceType) : timing.ConditionValue.ToString();
            this.chkTimingStepNo.Checked = timing.SpecifiedStepNumber;
            this.txtTimingProgramName.StringValue = timing.ProgramName;
            this.txtTimingStepNo.StringValue = timing.StepNumber.ToString();
            this.cmbTimingExecuteCondition.IntValue = (int)timing.ExecuteCondition;

            TriggerCondition trigger = setData.TriggerSetting.TriggerCondition;
            // Empty is shown as Nothing. Every other TriggerType is cast straight to a combo
            // position, which relies on its values lining up with DataTriggerType.
            this.cmbTriggerType.IntValue = setData.TriggerSetting.TriggerType == TriggerType.Empty ? (int)DataTriggerType.Nothing : (int)setData.TriggerSetting.TriggerType;
            this.chkTriggerDevice.Checked = trigger.SpecifiedDevice;
            this.txtTriggerDevice.StringValue = trigger.Device;
            SetDataTypeCombo(this.cmbTriggerDataType, trigger.DeviceType);
            this.cmbTriggerConditionFormula.SelectedIndex = -1;   // likewise
            this.cmbTriggerConditionFormula.IntValue = (int)trigger.ConditionFormula;
            this.cmbTriggerRadix.IntValue = (int)trigger.Radix;
            this.txtTriggerValue.IsEnableHex = trigger.Radix == TriggerSetting.TriggerRadix.Hex;
            this.txtTriggerValue.StringValue = this.txtTriggerValue.IsEnableHex ? ConvertDecToHex(trigger.ConditionValue, this.txtTriggerValue.DeviceType) : trigger.ConditionValue.ToString();
            this.chkTriggerStepNo.Checked = trigger.SpecifiedStepNumber;
            this.txtTriggerProgramName.StringValue = trigger.ProgramName;
            this.txtTriggerStepNo.StringValue = trigger.StepNumber.ToString();
            this.cmbTriggerExecuteCondition.IntValue = (int)trigger.ExecuteCondition;
            this.txtRecordCountAfterTrigger.StringValue = setData.TriggerSetting.RecordCountAfterTrigger.ToString();
        }

        /// <summary>
        /// Starts at the LCPU default until SetAllReadDataToDisplay stores the buffer size of a
        /// loaded setting.
        /// </summary>
        private int bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_LCPU;

        /// <summary>画面の設定を取得します</summary>
        public MonitorConditionSetting GetAllDisplayData()
        {
            // A new setting is built on every call, so the caller owns the result and later edits
            // on screen do not change it.
            MonitorConditionSetting setting = new MonitorConditionSetting();
            setting.BufferSize = this.bufferSize;
            TimingCondition timing = setting.TimingSetting.TimingCondition;
            setting.TimingSetting.TimingType = this.cmbTimingType.IntValue == (int)DataConditionType.ConditionSpecification ? TimingType.Condition : TimingType.Scan;
            timing.SpecifiedDevice = this.chkTimingDevice.Checked;
            // Device names are stored in upper case, whatever case was typed.
            timing.Device = this.txtTimingDevice.StringValue.ToUpper();
            timing.DeviceType = GetConditionDeviceType(this.cmbTimingDataType, timing.Device, TIMING_DEVICE_CHECK_MODE);
            timing.ConditionFormula = (TimingSetting.TimingConditionFormulaType)this.cmbTimingConditionFormula.IntValue;
            // Math.Max turns a negative IntValue into 0, the first enum value.
            timing.Radix = (TimingSetting.TimingRadix)Math.Max(0, this.cmbTimingRadix.IntValue);
            // ReadValue returns 0 for text that cannot be parsed, so an invalid value is not
            // reported here.
            timing.ConditionValue = ReadValue(this.txtTimingValue);
            timing.SpecifiedStepNumber = this.chkTimingStepNo.Checked;
            timing.ProgramName = this.txtTimingProgramName.StringValue;
            // The step number is read as a long and cast to int.
            timing.StepNumber = (int)ReadValue(this.txtTimingStepNo);
            timing.ExecuteCondition = (TimingSetting.TimingExecuteConditonType)Math.Max(0, this.cmbTimingExecuteCondition.IntValue);

            TriggerCondition trigger = setting.TriggerSetting.TriggerCondition;
            // The combo position is cast straight to TriggerType after a negative value is raised
            // to 0, which is the reverse of the mapping used on display.
            setting.TriggerSetting.TriggerType = (TriggerType)Math.Max(0, this.cmbTriggerType.IntValue);
            trigger.SpecifiedDevice = this.chkTriggerDevice.Checked;
            trigger.Device = this.txtTriggerDevice.StringValue.ToUpper();
            trigger.DeviceType = GetConditionDeviceType(this.cmbTriggerDataType, trigger.Device, TRIGGER_DEVICE_CHECK_MODE);
            trigger.ConditionFormula = (TriggerSetting.TriggerConditionFormulaType)this.cmbTriggerConditionFormula.IntValue;
            trigger.Radix = (TriggerSetting.TriggerRadix)Math.Max(0, this.cmbTriggerRadix.IntValue);
            trigger.ConditionValue = ReadValue(this.txtTriggerValue);
            trigger.SpecifiedStepNumber = this.chkTriggerStepNo.Checked;
            trigger.ProgramName = this.txtTriggerProgramName.StringValue;
            trigger.StepNumber = (int)ReadValue(this.txtTriggerStepNo);
            trigger.ExecuteCondition = (TriggerSetting.TriggerExecuteConditonType)Math.Max(0, this.cmbTriggerExecuteCondition.IntValue);
            // Uses the same ReadValue path as the step numbers, so invalid text becomes 0 records.
            setting.TriggerSetting.RecordCountAfterTrigger = (int)ReadValue(this.txtRecordCountAfterTrigger);
            return setting;
        }

        /// <summary>入力欄の数値（16進入力は変換、不正は0）</summary>
        private long ReadValue(CustomIntegerTextBox box)
        {
            try
            {
                // Hex text goes through ConvertHexToDec with the box's DeviceType, and decimal
                // text through Convert.ToInt64. Empty, malformed or overflowing text throws, and
                // the catch returns 0.
                return box.IsEnableHex ? ConvertHexToDec(box.StringValue, box.DeviceType) : Convert.ToInt64(box.StringValue);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>条件のデバイスの読込方法（データタイプ未選択ならデバイスの種類から）</summary>
        private DeviceType GetConditionDeviceType(CustomComboBox dataType, string device, CommonDeviceChecker.DeviceCheckMode mode)
        {
            // A SelectedIndex below 0 maps to -1, which matches no case, so control falls through
            // to the device lookup. UShort gives IntType and ULong gives DIntType, the same
            // pairing SetDataTypeCombo uses in reverse.
            switch (dataType.SelectedIndex < 0 ? (DataType)(-1) : (DataType)dataType.IntValue)
            {
                case DataType.Bit: return DeviceType.BoolType;
                case DataType.Short: return DeviceType.WordType;
                case DataType.UShort: return DeviceType.IntType;
                case DataType.Long: return DeviceType.DWordType;
                case DataType.ULong: return DeviceType.DIntType;
            }
            // With no checker or an empty device name, no lookup is made and the result is Empty.
            DeviceInfo info = (this.deviceChecker == null || string.IsNullOrEmpty(device)) ? null : this.deviceChecker.GetDeviceInfo(device, mode);
            if (info == null) return DeviceType.Empty;
            // Bit gives BoolType, DWord gives DWordType, and any other kind gives WordType.
            return info.DeviceType == DeviceInfo.deviceType.Bit ? DeviceType.BoolType : info.DeviceType == DeviceInfo.deviceType.DWord ? DeviceType.DWordType : DeviceType.WordType;
        }

        /// <summary>
        /// Inverse of the combo mapping in GetConditionDeviceType. Types it does not list leave the
        /// combo as it was.
        /// </summary>
        private static void SetDataTypeCombo(CustomComboBox combo, DeviceType type)
        {
            switch (type)
            {
                case DeviceType.BoolType: combo.IntValue = (int)DataType.Bit; break;
                case DeviceType.WordType: combo.IntValue = (int)DataType.Short; break;
                case DeviceType.IntType: combo.IntValue = (int)DataType.UShort; break;
                case DeviceType.DWordType: combo.IntValue = (int)DataType.Long; break;
                case DeviceType.DIntType: combo.IntValue = (int)DataType.ULong; break;
            }
        }

        private LOGGING_OBJECT getCpuSym()
        {
            // Uses the GetTargetCPUType handler when one is attached and otherwise asks
            // CCELinkInfo. The settings form attaches a handler that returns its targetObject, and
            // its constructor hands the same object to CCELinkInfo.SetLoggingObject.
            return this.GetTargetCPUType != null ? this.GetTargetCPUType() : CCELinkInfo.GetLoggingOpject();
        }

        private LOGGING_OBJECT bw()
        {
            // Returns the same value as getCpuSym.
            return getCpuSym();
        }

        /// <summary>設定画面のタブを切り替えます</summary>
        private void bx(int tabIndex)
        {
            // Does nothing without a subscriber. The settings form's handler sets
            // tabSetting.SelectedIndex to tabIndex.
            if (this.ChangeSelectTab != null)
            {
                this.ChangeSelectTab(tabIndex);
            }
        }

        private IWin32Window GetOwnerForm()
        {
            return this.ParentForm;
        }

        /// <summary>パネルを選び直します（監視条件タブへ戻す）</summary>
        private void PanelReselection()
        {
            // Asks the form to select tab index 1, the monitor-condition tab.
            bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
        }

        /// <summary>未入力のまま他の操作に移るときは、入力欄を元に戻す</summary>
        private void SetFocusControlAfterCancel(TextBox target)
        {
            // Only a CustomTextBox is rolled back. A plain TextBox is left as it is.
            CustomTextBox box = target as CustomTextBox;
            if (box != null)
            {
                box.RollbackText();
            }
        }

        /// <summary>エラーの入力欄を選び直し、検証を取り消します</summary>
        private bool ValidatingCancelProc(CustomTextBox target)
        {
            // Blocks tab changes and selects the whole text so the user can retype it. Always
            // returns true.
            this.disableMoveTab = true;
            target.SelectAll();
            return true;
        }

        /// <summary>左ボタンの状態（0x8000:押下）</summary>
        private static short GetKeyState(int virtualKey)
        {
            // Answers only for virtual key 1. It reads Control.MouseButtons and returns 0x8000
            // cast to short, a negative value with the top bit set, while the left button is down,
            // and 0 otherwise.
            return (short)(virtualKey == 1 && (Control.MouseButtons & MouseButtons.Left) != 0 ? 0x8000 : 0);
        }

        /// <summary>
        /// The formula list depends only on whether the device is a bit device, and the device kind
        /// is recorded in the backup. The data-type combo is always disabled here, so
        /// SetConditionValueRange falls back to the Short range.
        /// </summary>
        private void SetTimingControlDependOnDevice_LCPU(DeviceInfo devInfo)
        {
            if (devInfo.DeviceType == DeviceInfo.deviceType.Bit) CreateTimingFormulaListForBit(); else CreateTimingFormulaListForWord();
            this.backUpDisplayData.BackUpTimingDeviceType = devInfo.DeviceType;
            this.cmbTimingDataType.Enabled = false;
        }

        private void SetTriggerControlDependOnDevice_LCPU(DeviceInfo devInfo)
        {
            if (devInfo.DeviceType == DeviceInfo.deviceType.Bit) CreateTriggerFormulaListForBit(); else CreateTriggerFormulaListForWord();
            this.backUpDisplayData.BackUpTriggerDeviceType = devInfo.DeviceType;
            this.cmbTriggerDataType.Enabled = false;
        }

        /// <summary>
        /// A bit device gets the bit formula and data-type lists. Word and double-word devices get
        /// the word formula list, and their data-type list is chosen by device kind and
        /// BDeviceDegit. The combo is enabled only when the device text box is.
        /// </summary>
        private void SetTimingControlDependOnDevice_RCPU(DeviceInfo devInfo)
        {
            if (devInfo.DeviceType == DeviceInfo.deviceType.Bit)
            {
                CreateTimingFormulaListForBit();
                CreateTimingDataTypeListForBit();
            }
            else
            {
                CreateTimingFormulaListForWord();
                if (devInfo.DeviceType == DeviceInfo.deviceType.Word)
                {
                    if (devInfo.BDeviceDegit) CreateTimingDataTypeListForWordDegitInt(); else CreateTimingDataTypeListForWord();
                }
                else if (devInfo.BDeviceDegit) CreateTimingDataTypeListForWordDegitDoubleInt(); else CreateTimingDataTypeListForDWord();
            }
            this.cmbTimingDataType.Enabled = this.txtTimingDevice.Enabled;
        }

        /// <summary>
        /// Same selection as the timing version. It then refreshes the trigger value range, because
        /// the data-type list has just been rebuilt.
        /// </summary>
        private void SetTriggerControlDependOnDevice_RCPU(DeviceInfo devInfo)
        {
            if (devInfo.DeviceType == DeviceInfo.deviceType.Bit)
            {
                CreateTriggerFormulaListForBit();
                CreateTriggerDataTypeListForBit();
            }
            else
            {
                CreateTriggerFormulaListForWord();
                if (devInfo.DeviceType == DeviceInfo.deviceType.Word)
                {
                    if (devInfo.BDeviceDegit) CreateTriggerDataTypeListForWordDegitInt(); else CreateTriggerDataTypeListForWord();
                }
                else if (devInfo.BDeviceDegit) CreateTriggerDataTypeListForWordDegitDoubleInt(); else CreateTriggerDataTypeListForDWord();
            }
            this.cmbTriggerDataType.Enabled = this.txtTriggerDevice.Enabled;
            SetTriggerConditionValueRange(this.txtTriggerValue);
        }

        private void SetTimingConditionValueRange(CustomIntegerTextBox target)
        {
            SetConditionValueRange(target, this.cmbTimingDataType);
        }

        private void SetTriggerConditionValueRange(CustomIntegerTextBox target)
        {
            SetConditionValueRange(target, this.cmbTriggerDataType);
        }

        /// <summary>データタイプから条件値の範囲を決めます</summary>
        private void SetConditionValueRange(CustomIntegerTextBox target, CustomComboBox dataType)
        {
            // A disabled combo is treated as Short. UShort allows 0..65535 with WordType, Long the
            // int range with DWordType, and ULong 0..4294967295 with DIntType. Bit, Short and any
            // other value allow -32768..32767 with IntType.
            switch (dataType.Enabled ? (DataType)dataType.IntValue : DataType.Short)
            {
                case DataType.UShort: target.DeviceType = DeviceType.WordType; target.Min = 0; target.Max = ushort.MaxValue; break;
                case DataType.Long: target.DeviceType = DeviceType.DWordType; target.Min = int.MinValue; target.Max = int.MaxValue; break;
                case DataType.ULong: target.DeviceType = DeviceType.DIntType; target.Min = 0; target.Max = uint.MaxValue; break;
                default: target.DeviceType = DeviceType.IntType; target.Min = short.MinValue; target.Max = short.MaxValue; break;
            }
        }

        private void CheckTimingConditionValue(CustomIntegerTextBox target)
        {
            CheckConditionValue(target, CreateTimingConditionErrorMessage());
        }

        private void CheckTriggerConditionValue(CustomIntegerTextBox target)
        {
            CheckConditionValue(target, CreateTriggerConditionErrorMessage());
        }

        /// <summary>データタイプが変わった後の条件値をチェックします（範囲外は0に戻す）</summary>
        private void CheckConditionValue(CustomIntegerTextBox target, string errorMessage)
        {
            // The flag marks this check as one caused by a device or data-type change. The finally
            // block clears it even if the check throws.
            this.IsDeviceChangedConditionValueCheck = true;
            try
            {
                TextBoxValidatingErrorCheck(target, GetErrMessageExecute, errorMessage);
            }
            finally
            {
                this.IsDeviceChangedConditionValueCheck = false;
            }
        }

        /// <summary>条件値を使わない判定式（↑ ↓ 変化）なら true</summary>
        private bool JudgeTimingRadixControlMask(CustomComboBox formula)
        {
            // True for Up, Down and Change, and false only for Equal, the one formula that
            // compares against a condition value.
            return formula.IntValue != (int)TimingFormula.EqualFormula;
        }

        private bool JudgeTriggerRadixControlMask(CustomComboBox formula)
        {
            // Uses the TimingFormula positions, which match the trigger formula order given in the
            // enum's summary.
            return formula.IntValue != (int)TimingFormula.EqualFormula;
        }

        private string CreateTimingConditionErrorMessage()
        {
            // The message shows the box's current Min and Max, so it reports the range last set by
            // SetConditionValueRange.
            return string.Format(Resources.VIEWER_MSG_INVALID_OUT_OF_RANGE_DETAIL, Resources.VIEWER_REALTIME_SETTING_TIMING_OF, this.txtTimingValue.ItemName, this.txtTimingValue.Min, this.txtTimingValue.Max);
        }

        private string CreateTriggerConditionErrorMessage()
        {
            return string.Format(Resources.VIEWER_MSG_INVALID_OUT_OF_RANGE_DETAIL, Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF, this.txtTriggerValue.ItemName, this.txtTriggerValue.Min, this.txtTriggerValue.Max);
        }

        /// <summary>16進の文字列をデバイスのビット幅の符号付き値にします</summary>
        private long ConvertHexToDec(string hex, DeviceType type)
        {
            // Parses as 64-bit, then keeps the width of the device type as a signed value. With
            // IntType, "FFFF" is 65535 and becomes (short) -1. With DWordType, "FFFFFFFF" becomes
            // -1. With other types, "FFFF" stays 65535.
            long value = Convert.ToInt64(hex, 16);
            if (type == DeviceType.IntType) return (short)value;
            if (type == DeviceType.DWordType) return (int)value;
            return value;
        }

        /// <summary>値をデバイスのビット幅の16進文字列にします</summary>
        private string ConvertDecToHex(long value, DeviceType type)
        {
            // Casts to an unsigned type of the device width, so negative values print as two's
            // complement. For example, -1 with IntType gives FFFF and -1 with DWordType gives
            // FFFFFFFF. Other types print the full 64-bit value.
            if (type == DeviceType.IntType || type == DeviceType.WordType) return ((ushort)value).ToString("X");
            if (type == DeviceType.DWordType || type == DeviceType.DIntType) return ((uint)value).ToString("X");
            return value.ToString("X");
        }

        /// <summary>無効なチェックボックスのツールチップを表示します</summary>
        private void ShowDisableToopTip(Control control, Point point)
        {
            // A tooltip is shown only when control is one of the four wrapper panels and its first
            // child control is disabled. toolTipTimer is then started and the control is
            // remembered.
            foreach (CheckBoxToolTip toolTip in new CheckBoxToolTip[] { chkTimingDeviceToolTip, chkTimingStepNoToolTip, chkTriggerDeviceToolTip, chkTriggerStepNoToolTip })
            {
                if (toolTip.Owner == control && !control.Controls[0].Enabled)
                {
                    toolTip.Show(point);
                    this.showCheckBoxToolTipControl = control;
                    this.toolTipTimer.Start();
                }
            }
        }

        private void HideDisableToopTip()
        {
            // The timer is stopped first. All four tooltips are then hidden, whichever one was
            // showing.
            this.toolTipTimer.Stop();
            foreach (CheckBoxToolTip toolTip in new CheckBoxToolTip[] { chkTimingDeviceToolTip, chkTimingStepNoToolTip, chkTriggerDeviceToolTip, chkTriggerStepNoToolTip })
            {
                toolTip.Hide();
            }
            this.showCheckBoxToolTipControl = null;
        }
    }
}
