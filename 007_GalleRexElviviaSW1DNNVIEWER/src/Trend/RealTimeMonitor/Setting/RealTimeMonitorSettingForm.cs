/*
 * Dialog with a device-grid tab and a monitor-condition tab that hosts
 * MonitorConditionSettingPanel. On Load it picks a device checker for the target CPU, gets the
 * current DisplayRealTimeData through DisplayRealTimeDataGet, hands that object's backup to the
 * panel and fills both tabs. GetDisplayData rebuilds a DisplayRealTimeData from the grid and the
 * panel, and Start, Save and the edit check all use it. The monitor mode from MonitorModeGet,
 * together with offline mode, decides which of Start, Stop and Open are enabled and whether
 * editing is allowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// リアルタイムモニタ設定画面（デバイス登録タブと監視条件タブ、設定ファイルの読込・保存、モニタ開始・終了）。
    /// </summary>
    public class RealTimeMonitorSettingForm : Form
    {
        public delegate LOGGING_OBJECT GetTargetCPUTypeEventHandler();
        public delegate void ChangeSelectTabEventHandler(int tabIndex);

        /// <summary>タブ（監視条件タブは2枚目）</summary>
        public enum SettingTabControl { DeviceSetting = 0, MonitorCondition = 1 }

        /// <summary>画面を閉じた理由</summary>
        public enum CloseReasonType { Unknown, MonitorStart, FormClose }

        /// <summary>ツールチップの表示時間(ms)</summary>
        public const int SHOW_TOOLTIP_INTERVAL = 10000;

        /// <summary>登録できるデバイス数</summary>
        private const int DEVICE_MAX = 32;

        /// <summary>
        /// The handler's bool result decides whether the dialog closes after a start.
        /// </summary>
        public event MonitorStartEventHandler MonitorStart;
        public event MonitorStopEventHandler MonitorStop;
        /// <summary>
        /// With no subscriber the mode counts as Unknown, which UpdateControls treats as stopped.
        /// </summary>
        public event MonitorModeGetEventHandler MonitorModeGet;
        public event DisplayRealTimeDataGetEventHandler DisplayRealTimeDataGet;
        public event DisplayRealTimeDataSetEventHandler DisplayRealTimeDataSet;
        public event PanelReselectionEventHandler MonitorConditionPanelReselection;

        private readonly LOGGING_OBJECT targetObject;
        private readonly bool isOfflineMode;
        /// <summary>
        /// Assigned in the Load handler, so it is null until then. gridDevice_CellValueChanged
        /// checks for that.
        /// </summary>
        private CommonDeviceChecker deviceChecker;
        /// <summary>
        /// Replaced on Load by the owner's data when it is not null. CheckModelessFormEdited later
        /// uses it as the baseline.
        /// </summary>
        private DisplayRealTimeData displayData = new DisplayRealTimeData();
        private readonly TabControl tabSetting = new TabControl();
        private readonly DataGridView gridDevice = new DataGridView();
        private readonly MonitorConditionSettingPanel monitorConditionPanel = new MonitorConditionSettingPanel();
        private readonly Button btnStart = new Button();
        private readonly Button btnStop = new Button();
        private readonly Button btnOpen = new Button();
        private readonly Button btnSave = new Button();
        private readonly Button btnClose = new Button();

        public CloseReasonType CloseReason { get; private set; }

        /// <summary>
        /// Both fields are set before InitializeComponent, which reads isOfflineMode for the title.
        /// </summary>
        public RealTimeMonitorSettingForm(Form owner, LOGGING_OBJECT targetObject, bool isOfflineMode)
        {
            this.targetObject = targetObject;
            this.isOfflineMode = isOfflineMode;
            CCELinkInfo.SetLoggingObject(targetObject);
            InitializeComponent();
        }

        /// <summary>
        /// The client width is the panel width plus 16, but at least 480. The five buttons share
        /// that width evenly: at 480, each slot is (480-8)/5 = 94 px and each button 90 px. Tab
        /// selection is cancelled while the panel's DisableMoveTab is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = Resources.VIEWER_RTM_SETTING_TITLE + (this.isOfflineMode ? " - " + Resources.VIEWER_RTM_SETTING_OFFLINE_MODE : string.Empty);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(Math.Max(this.monitorConditionPanel.Width + 16, 480), this.monitorConditionPanel.Height + 80);

            this.tabSetting.SetBounds(4, 4, this.ClientSize.Width - 8, this.ClientSize.Height - 44);
            this.tabSetting.TabPages.Add("tabDevice", "Device");
            this.tabSetting.TabPages.Add("tabMonitorCondition", "Monitor condition");
            this.gridDevice.Dock = DockStyle.Fill;
            this.gridDevice.AllowUserToAddRows = false;
            this.gridDevice.Columns.Add("colDevice", "Device");
            DataGridViewComboBoxColumn colType = new DataGridViewComboBoxColumn();
            colType.Name = "colDataType";
            colType.HeaderText = "Data type";
            foreach (KeyValuePair<DeviceType, string> item in DataTypeList())
            {
                colType.Items.Add(item.Value);
            }
            colType.Width = 200;
            this.gridDevice.Columns.Add(colType);
            this.gridDevice.RowHeadersWidth = 50;
            this.gridDevice.CellValidating += new DataGridViewCellValidatingEventHandler(gridDevice_CellValidating);
            this.gridDevice.CellValueChanged += new DataGridViewCellEventHandler(gridDevice_CellValueChanged);
            this.tabSetting.TabPages[0].Controls.Add(this.gridDevice);
            this.tabSetting.TabPages[1].Controls.Add(this.monitorConditionPanel);
            this.tabSetting.TabPages[1].AutoScroll = true;
            this.Controls.Add(this.tabSetting);

            Button[] buttons = { btnOpen, btnSave, btnStart, btnStop, btnClose };
            string[] texts = { "Open...", "Save...", Resources.VIEWER_RTM_START, Resources.VIEWER_RTM_STOP, "Close" };
            EventHandler[] handlers = { btnOpen_Click, btnSave_Click, btnStart_Click, btnStop_Click, btnClose_Click };
            int width = (this.ClientSize.Width - 8) / buttons.Length;
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].SetBounds(4 + i * width, this.ClientSize.Height - 36, width - 4, 30);
                buttons[i].Click += handlers[i];
                this.Controls.Add(buttons[i]);
            }

            this.monitorConditionPanel.GetTargetCPUType += delegate { return this.targetObject; };
            this.monitorConditionPanel.ChangeSelectTab += delegate (int index) { this.tabSetting.SelectedIndex = index; };
            this.tabSetting.Selecting += delegate (object s, TabControlCancelEventArgs e) { e.Cancel = this.monitorConditionPanel.DisableMoveTab; };
            this.Load += new EventHandler(RealTimeMonitorSettingForm_Load);
        }

        /// <summary>データタイプの選択肢（DeviceType → 表示）</summary>
        private static List<KeyValuePair<DeviceType, string>> DataTypeList()
        {
            // A new list is built on every call. Grid cells hold the label text, and
            // GetDisplayData maps back by label, so the labels must be distinct for the round trip
            // to work.
            List<KeyValuePair<DeviceType, string>> list = new List<KeyValuePair<DeviceType, string>>();
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.BoolType, Resources.VIEWER_DATA_TYPE_BIT));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.WordType, Resources.VIEWER_DATA_TYPE_SHORT));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.IntType, Resources.VIEWER_DATA_TYPE_USHORT));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.DWordType, Resources.VIEWER_DATA_TYPE_LONG));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.DIntType, Resources.VIEWER_DATA_TYPE_ULONG));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.FloatType, Resources.VIEWER_DATA_TYPE_FLOAT));
            list.Add(new KeyValuePair<DeviceType, string>(DeviceType.DoubleType, Resources.VIEWER_DATA_TYPE_DOUBLE));
            return list;
        }

        private void RealTimeMonitorSettingForm_Load(object sender, EventArgs e)
        {
            // RCPU and FX5CPU each have their own checker. Any other target uses the LCPU checker.
            switch (this.targetObject)
            {
                case LOGGING_OBJECT.RCPU:
                    this.deviceChecker = RCPUDeviceChecker.GetInstance();
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    this.deviceChecker = FX5CPUDeviceChecker.GetInstance();
                    break;
                default:
                    this.deviceChecker = LCPUDeviceChecker.GetInstance();
                    break;
            }
            if (this.DisplayRealTimeDataGet != null)
            {
                // A null result keeps the default-constructed data.
                this.displayData = this.DisplayRealTimeDataGet(this, new RealTimeMonitorSettingEventArgs()) ?? this.displayData;
            }
            // The backup is handed over before the panel is initialized and filled, so the panel
            // writes into the same backup object that displayData holds.
            this.monitorConditionPanel.SetBackUpDisplayData(this.displayData.BackUpDisplayData);
            this.monitorConditionPanel.InitializeDisplayData();
            SetDisplayData(this.displayData);
            this.tabSetting.SelectedIndex = this.displayData.BackUpDisplayData.BackUpSelectTab;
            UpdateControls();
        }

        /// <summary>設定内容を画面に表示します</summary>
        private void SetDisplayData(RealTimeMonitorSettingInfo info)
        {
            // The grid always has 32 rows, and rows past the stored device count are left blank.
            // Find returns a default pair with a null Value when no label matches, so such a type
            // cell stays empty.
            this.gridDevice.Rows.Clear();
            this.gridDevice.Rows.Add(DEVICE_MAX);
            for (int i = 0; i < DEVICE_MAX; i++)
            {
                this.gridDevice.Rows[i].HeaderCell.Value = (i + 1).ToString();
                Device device = i < info.DeviceSetting.Devices.Count ? info.DeviceSetting.Devices[i] : null;
                this.gridDevice.Rows[i].Cells[0].Value = device == null ? string.Empty : device.DeviceName;
                this.gridDevice.Rows[i].Cells[1].Value = device == null ? null : DataTypeList().Find(item => item.Key == device.DeviceType).Value;
            }
            this.monitorConditionPanel.SetAllReadDataToDisplay(info.MonitorConditionSetting);
        }

        /// <summary>画面の設定内容を取得します</summary>
        private DisplayRealTimeData GetDisplayData()
        {
            // Starting from a copy of displayData keeps the data that has no control on screen.
            // The device list is then rebuilt from the non-empty rows in grid order, with blank
            // rows skipped.
            DisplayRealTimeData data = new DisplayRealTimeData();
            data.Copy(this.displayData);
            data.DeviceSetting.Devices.Clear();
            foreach (DataGridViewRow row in this.gridDevice.Rows)
            {
                string name = Convert.ToString(row.Cells[0].Value);
                if (name.Length > 0)
                {
                    Device device = new Device();
                    device.DeviceName = name.ToUpper();
                    // An empty type cell gives DeviceType.Empty.
                    device.DeviceType = row.Cells[1].Value == null ? DeviceType.Empty : DataTypeList().Find(item => item.Value == (string)row.Cells[1].Value).Key;
                    data.DeviceSetting.Devices.Add(device);
                }
            }
            data.MonitorConditionSetting.Copy(this.monitorConditionPanel.GetAllDisplayData());
            data.SetFileVersion(this.targetObject);
            // The current tab is stored so that the next Load can reopen it.
            data.BackUpDisplayData.BackUpSelectTab = this.tabSetting.SelectedIndex;
            return data;
        }

        private void gridDevice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only non-empty cells in the device-name column are checked. An invalid name shows a
            // message and cancels, which keeps the user in that cell.
            if (e.ColumnIndex != 0 || string.IsNullOrEmpty(Convert.ToString(e.FormattedValue)))
            {
                return;
            }
            DeviceInfo deviceInfo;
            if (!this.deviceChecker.CheckDeviceName(Convert.ToString(e.FormattedValue), 1, CommonDeviceChecker.DeviceCheckMode.Mid, out deviceInfo))
            {
                CustomMessageBox.ShowInfomation(this, Resources.VIEWER_MSG_INVALID_RTM_DEVSET_DEVICENAME);
                e.Cancel = true;
            }
        }

        /// <summary>デバイスを入力したとき、データタイプが未選択ならデバイスの種類から選びます</summary>
        private void gridDevice_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header rows, other columns, and changes made before Load has set the
            // checker.
            if (e.ColumnIndex != 0 || e.RowIndex < 0 || this.deviceChecker == null)
            {
                return;
            }
            DataGridViewRow row = this.gridDevice.Rows[e.RowIndex];
            DeviceInfo deviceInfo;
            if (row.Cells[1].Value == null &&
                this.deviceChecker.CheckDeviceName(Convert.ToString(row.Cells[0].Value), 1, CommonDeviceChecker.DeviceCheckMode.Mid, out deviceInfo) &&
                deviceInfo.DeviceType != DeviceInfo.deviceType.None)
            {
                // Filled in only when no type is chosen yet, so a type the user picked is not
                // overwritten. Bit gives Bit, Word gives Short, and any other valid kind gives
                // Long.
                row.Cells[1].Value = deviceInfo.DeviceType == DeviceInfo.deviceType.Bit ? Resources.VIEWER_DATA_TYPE_BIT :
                    deviceInfo.DeviceType == DeviceInfo.deviceType.Word ? Resources.VIEWER_DATA_TYPE_SHORT : Resources.VIEWER_DATA_TYPE_LONG;
            }
        }

        /// <summary>デバイスの登録内容をチェックします</summary>
        private bool CheckDevices()
        {
            // Stops at the first bad row. At least one device is required; with none, the error
            // points at the first row.
            int count = 0;
            foreach (DataGridViewRow row in this.gridDevice.Rows)
            {
                string name = Convert.ToString(row.Cells[0].Value);
                if (name.Length == 0)
                {
                    continue;
                }
                DeviceInfo deviceInfo;
                if (!this.deviceChecker.CheckDeviceName(name, 1, CommonDeviceChecker.DeviceCheckMode.Mid, out deviceInfo))
                {
                    return ShowDeviceError(row, Resources.VIEWER_MSG_INVALID_RTM_DEVSET_DEVICENAME);
                }
                if (row.Cells[1].Value == null)
                {
                    return ShowDeviceError(row, Resources.VIEWER_MSG_INVALID_RTM_DEVSET_DEVICE_NOTSET);
                }
                count++;
            }
            if (count == 0)
            {
                return ShowDeviceError(this.gridDevice.Rows[0], Resources.VIEWER_MSG_INVALID_RTM_DEVSET_DEVICE_NONE);
            }
            return true;
        }

        private bool ShowDeviceError(DataGridViewRow row, string message)
        {
            // Switches to the device tab before selecting the cell so that the error is shown
            // where it occurred. Always returns false, so callers can return its result directly.
            this.tabSetting.SelectedIndex = (int)SettingTabControl.DeviceSetting;
            this.gridDevice.CurrentCell = row.Cells[0];
            CustomMessageBox.ShowInfomation(this, message);
            return false;
        }

        /// <summary>モニタ状態に合わせてボタンを更新します</summary>
        public void UpdateControls()
        {
            MONITOR_MODE mode = this.MonitorModeGet == null ? MONITOR_MODE.Unknown : this.MonitorModeGet(this, new RealTimeMonitorSettingEventArgs());
            // Any mode other than PLAYING or PAUSING, Unknown included, counts as stopped.
            bool stopping = mode != MONITOR_MODE.PLAYING && mode != MONITOR_MODE.PAUSING;
            // In offline mode both Start and Stop stay disabled.
            this.btnStart.Enabled = !this.isOfflineMode && stopping;
            this.btnStop.Enabled = !this.isOfflineMode && !stopping;
            this.btnOpen.Enabled = stopping;
            this.gridDevice.ReadOnly = !stopping;
            this.monitorConditionPanel.SetReadOnlyPropertyToAllControl(!stopping);
        }

        /// <summary>画面の入力内容をチェックします（メッセージなし）</summary>
        public bool CheckFormDisplayData()
        {
            // Runs only the panel checks. The grid is not checked, and IsValid and DisableMoveTab
            // are left unchanged.
            return this.monitorConditionPanel.CheckDisplayData();
        }

        /// <summary>画面の入力内容を全て確定・チェックします</summary>
        public bool ValidateAll()
        {
            // First commits the grid edit, where EndEdit returns false if cell validation cancels.
            // Then the devices are checked, then the panel. Short-circuiting stops at the first
            // failure.
            return this.gridDevice.EndEdit() && CheckDevices() && this.monitorConditionPanel.ValidatePanel();
        }

        /// <summary>設定を保存せずに画面を閉じます</summary>
        public void CancelForm()
        {
            this.CloseReason = CloseReasonType.FormClose;
            this.Close();
        }

        /// <summary>開いた時から設定が編集されているかどうか</summary>
        public bool CheckModelessFormEdited()
        {
            // Devices are compared by position. Any difference in count, name or type counts as an
            // edit. Otherwise the panel's XML comparison against the baseline decides.
            DisplayRealTimeData current = GetDisplayData();
            if (current.DeviceSetting.Devices.Count != this.displayData.DeviceSetting.Devices.Count)
            {
                return true;
            }
            for (int i = 0; i < current.DeviceSetting.Devices.Count; i++)
            {
                if (current.DeviceSetting.Devices[i].DeviceName != this.displayData.DeviceSetting.Devices[i].DeviceName ||
                    current.DeviceSetting.Devices[i].DeviceType != this.displayData.DeviceSetting.Devices[i].DeviceType)
                {
                    return true;
                }
            }
            return this.monitorConditionPanel.CheckEditingState(this.displayData.MonitorConditionSetting);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!ValidateAll())
            {
                return;
            }
            RealTimeMonitorSettingEventArgs args = new RealTimeMonitorSettingEventArgs();
            args.DispalyRealTimeData = GetDisplayData();
            // Both properties refer to the same object.
            args.RealTimeMonitorSettingInfo = args.DispalyRealTimeData;
            args.SelectedTabIndex = this.tabSetting.SelectedIndex;
            if (this.DisplayRealTimeDataSet != null)
            {
                // DisplayRealTimeDataSet is raised before MonitorStart, so the owner receives the
                // settings even if the start then fails.
                this.DisplayRealTimeDataSet(this, args);
            }
            // The dialog closes only when a handler exists and returns true.
            if (this.MonitorStart != null && this.MonitorStart(this, args))
            {
                this.CloseReason = CloseReasonType.MonitorStart;
                this.Close();
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (this.MonitorStop != null)
            {
                this.MonitorStop(this, new RealTimeMonitorSettingEventArgs());
            }
            // Called after the stop so the buttons and editing state follow the new mode.
            UpdateControls();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FileFilter();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (!File.Exists(dialog.FileName))
                {
                    CustomMessageBox.ShowWarning(this, Resources.VIEWER_MSG_INVALID_RTM_LOADFILE_NOTFOUND);
                    return;
                }
                RealTimeMonitorSettingInfo info;
                // A read error or a null result both give the same cannot-access warning.
                if (new RealTimeMonitorSettingReader().ReadSettingFile(dialog.FileName, out info) != RealTimeMonitorSettingReader.ReadResult.No_Error || info == null)
                {
                    CustomMessageBox.ShowWarning(this, Resources.VIEWER_MSG_INVALID_RTM_LOADFILE_NOTACCESS);
                    return;
                }
                // The file version must match the current target CPU.
                if (!FileVersionChecker.IsMatch(this.targetObject, info.FileVersion))
                {
                    CustomMessageBox.ShowWarning(this, Resources.VIEWER_MSG_INVALID_RTM_LOADFILE_INVALIDVERSION);
                    return;
                }
                // Only the screen is updated. displayData, the baseline, is not changed, so
                // CheckModelessFormEdited compares the loaded values against it.
                SetDisplayData(info);
                CustomMessageBox.ShowInfomation(this, Resources.VIEWER_MSG_COMPLETE_RTM_LOADFILE);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validation runs before the file dialog opens.
            if (!ValidateAll())
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = FileFilter();
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                RealTimeMonitorSettingInfo info = new RealTimeMonitorSettingInfo();
                // The file receives a plain RealTimeMonitorSettingInfo filled from the screen data
                // through its Copy.
                info.Copy(GetDisplayData());
                RealTimeMonitorSettingWriter.WriteResult result = new RealTimeMonitorSettingWriter().WriteSettingFile(dialog.FileName, info);
                switch (result)
                {
                    case RealTimeMonitorSettingWriter.WriteResult.No_Error:
                        CustomMessageBox.ShowInfomation(this, Resources.VIEWER_MSG_COMPLETE_RTM_SAVEFILE);
                        break;
                    case RealTimeMonitorSettingWriter.WriteResult.ContainsReservedName_Error:
                        CustomMessageBox.ShowWarning(this, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                        break;
                    // Every result other than success or a reserved name is reported as a
                    // disk-full warning.
                    default:
                        CustomMessageBox.ShowWarning(this, Resources.VIEWER_MSG_INVALID_RTM_SAVEFILE_DISKFULL);
                        break;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.CloseReason = CloseReasonType.FormClose;
            this.Close();
        }

        /// <summary>設定ファイルのフィルタ</summary>
        private string FileFilter()
        {
            // Uses the same target switch as Load, with the LCPU filter for any other target.
            switch (this.targetObject)
            {
                case LOGGING_OBJECT.RCPU:
                    return Resources.VIEWER_REALTIME_MONITOR_FILE_FILTER_RCPU;
                case LOGGING_OBJECT.FX5CPU:
                    return Resources.VIEWER_REALTIME_MONITOR_FILE_FILTER_FX5CPU;
                default:
                    return Resources.VIEWER_REALTIME_MONITOR_FILE_FILTER_LCPU;
            }
        }

        /// <summary>監視条件パネルを選び直します</summary>
        public void ReselectMonitorConditionPanel()
        {
            // Only raises the event. This form does not touch the panel itself here.
            if (this.MonitorConditionPanelReselection != null)
            {
                this.MonitorConditionPanelReselection();
            }
        }
    }
}
