/*
 * Plots device values read from a CPU while a monitor runs; a separate setting form drives it
 * through RealTimeMonitorSettingController events. Opening a file gives the starting group setting
 * and connection location. StartMonitor rebuilds the graph from the setting's devices when the
 * setting is new, creates a RealTimeMonitorController for the target CPU kind and begins the
 * monitor. Each received batch of scans becomes plot points. Points arriving while paused go to
 * pausedData and are added on restart or end. Ending the monitor stops and disposes the controller
 * and refreshes the setting form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor
{
    /// <summary>
    /// CPU のデバイス値のリアルタイムモニタ画面。設定画面でモニタを開始し、スキャン毎の値をグラフに足します。
    /// </summary>
    public class RealTimeMonitorTrendWindow : AbsTrendWindow
    {
        /// <summary>
        /// Chooses which start and stop pair is used (RCPU, FX5CPU, otherwise LCPU) and is shown in
        /// the title and status.
        /// </summary>
        private readonly LOGGING_OBJECT targetObject;
        private readonly DisplayRealTimeData displayRealTimeData;
        private readonly RealTimeMonitorSettingController settingController;
        /// <summary>
        /// Set by a successful StartMonitor and disposed and cleared when the monitor ends, so null
        /// means no monitor is running.
        /// </summary>
        private RealTimeMonitorController controller;
        private LocationOfFile location;
        /// <summary>
        /// The last setting a monitor started with. It is compared by reference to decide whether
        /// the graph must be rebuilt, and it is kept after the end so the next begin reuses it.
        /// </summary>
        private RealTimeMonitorSettingInfo monitoringSetting;
        /// <summary>一時停止中に受けたスキャン（再開で足します）</summary>
        private readonly List<GraphPlotInfo> pausedData = new List<GraphPlotInfo>();

        public RealTimeMonitorTrendWindow(LOGGING_OBJECT targetObject, DisplayRealTimeData displayRealTimeData)
        {
            this.targetObject = targetObject;
            this.displayRealTimeData = displayRealTimeData;
            this.settingController = new RealTimeMonitorSettingController(this, targetObject, displayRealTimeData);
            // The setting form starts, stops and reads the mode through these events; a stop
            // always reports success after ending the monitor.
            this.settingController.MonitorStart += (sender, e) => StartMonitor(e.RealTimeMonitorSettingInfo);
            this.settingController.MonitorStop += (sender, e) => { EndMonitor(); return true; };
            this.settingController.MonitorModeGet += (sender, e) => this.monitorMode;
            this.OnAddFile += RealTimeMonitorTrendWindow_OnAddFile;
        }

        private void RealTimeMonitorTrendWindow_OnAddFile(object sender, AbsMonitorWindow.AddFileEventArgs e)
        {
            GraphInfo info = e.Data as GraphInfo;
            // A window takes only one group setting. A second file, or data that is not a
            // GraphInfo with a setting, is refused with an exception.
            if (info == null || info.Setting == null || this.groupSetting != null)
            {
                throw new Historical.InvalidDataForAddFileException(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_RTM_WINDOW, string.Empty);
            }
            this.location = e.Location;
            ShowGroupSetting(info.Setting);
        }

        /// <summary>グループ設定とその空のグラフを表示します</summary>
        private void ShowGroupSetting(GroupSetting setting)
        {
            this.groupSetting = setting;
            // Types are listed in signal order here and are overwritten by display position as
            // data arrives.
            DATA_TYPE[] types = new DATA_TYPE[setting.AllSignalCount];
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = ((SignalSetting)setting.AllSignals[i]).Config.DataType;
            }
            // A new plot store replaces the old one, so every call starts with an empty graph.
            this.graphPlotInfoManager = new GraphPlotInfoManager(400);
            this.graphPlotInfoManager.PlotInfoBase = new GraphPlotInfoBase(setting.AllSignalCount, setting.ShowSignalCount, types);
            this.graphPlotInfoManager.CurrentCodePage = setting.CurrentCodePage;
            SetGroupSetting(setting);
            ReflectGroupUserSetting(setting.UserSetting);
            ChangeGroupShowSignals(setting);
            InitTrendWindow();
            AlignGraph();
        }

        /// <summary>設定画面の「モニタ開始」: 登録デバイスを信号にしたグラフでモニタを始めます（モニタ中の設定で再開するときはグラフの信号をそのまま使います）</summary>
        private bool StartMonitor(RealTimeMonitorSettingInfo setting)
        {
            if (setting == null)
            {
                return false;
            }
            // Only a different setting object rebuilds the signals. Passing the same object keeps
            // the current graph and its records.
            if (setting != this.monitoringSetting)
            {
                // Each device becomes one signal numbered from 1 in device order, so three devices
                // give signals 1, 2 and 3.
                ArrayList signals = new ArrayList();
                foreach (Device device in setting.DeviceSetting.Devices)
                {
                    SignalConfig config = new SignalConfig();
                    config.No = signals.Count + 1;
                    config.RawName = this.groupSetting.GetCurrentEncoding().GetBytes(device.DeviceName);   // as the new group decodes it
                    config.DataType = ToDataType(device.DeviceType);
                    // The size decides where the next device's value starts in a received scan.
                    config.DataSize = DataSize(device.DeviceType);
                    signals.Add(config);
                }
                GroupSetting newSetting = GroupSettingFactory.CreateInstance(signals);
                // The new group takes the current Config and writes the started setting into its
                // RealTimeMonitorSettingInfo.
                newSetting.Config = this.groupSetting.Config;
                newSetting.Config.RealTimeMonitorSettingInfo.Copy(setting);
                newSetting.CurrentCodePage = this.groupSetting.CurrentCodePage;
                newSetting.IsApplyUTF16LE = this.groupSetting.IsApplyUTF16LE;
                // Shown signals are set before ShowGroupSetting, which reads ShowSignalCount to
                // build the plot store.
                newSetting.UpdateShowSignals();
                ShowGroupSetting(newSetting);
            }

            // A monitor restarted from the setting form replaces any existing controller.
            if (this.controller != null)
            {
                this.controller.Dispose();
            }
            this.controller = new RealTimeMonitorController(this, UnitInfo());
            this.controller.DataReceivedAction = RealTimeMonitorDataReceived;
            // Completion ends the monitor unless it is already stopping.
            this.controller.RealTimeMonitorCompletedAction = () => { if (this.monitorMode != MONITOR_MODE.STOPPING) EndMonitor(); };
            bool started = this.targetObject == LOGGING_OBJECT.RCPU ? this.controller.StartRealTimeMonitorRCPU(setting)
                : this.targetObject == LOGGING_OBJECT.FX5CPU ? this.controller.StartRealTimeMonitorFX5CPU(setting)
                : this.controller.StartRealTimeMonitorLCPU(setting);
            // On failure the controller is dropped and monitoringSetting is left unchanged, though
            // the graph may already have been rebuilt above.
            if (!started)
            {
                this.controller.Dispose();
                this.controller = null;
                return false;
            }
            // The controller is already set when BeginMonitor runs. AbsTrendWindow_OnBeginMonitor
            // therefore sees a controller and goes to the base handler instead of calling
            // StartMonitor again.
            this.monitoringSetting = setting;
            BeginMonitor();
            return true;
        }

        private LoggerUnitInfo UnitInfo()
        {
            // Built fresh on each call; without a location only the object kind is filled in.
            LoggerUnitInfo info = new LoggerUnitInfo();
            info.SelectObject = this.targetObject;
            if (this.location != null)
            {
                info.ConnectionType = this.location.ConnectionType;
                info.DzConnectString = this.location.ConnectString;
                info.DzConnectData = this.location.DzConnectData;
                info.IPAddress = this.location.ServerAddress;
                info.HostName = this.location.HostName;
                info.ConnectCommonData = this.location.ConnectCommonData;
            }
            return info;
        }

        /// <summary>受信したスキャンの値（デバイス順、各デバイスのサイズ分）をグラフに足します（一時停止中は取っておき、再開で足します）</summary>
        private void RealTimeMonitorDataReceived(int scanCount, byte[] data)
        {
            // Scans arrive back to back, each holding every registered device's value in device
            // order. Devices of types Word, Float and Double take 2 + 4 + 8 = 14 bytes, so 3 scans
            // fill 42 bytes.
            if (this.monitorMode == MONITOR_MODE.STOPPING || this.monitoringSetting == null)
            {
                return;
            }
            int pos = 0;
            // Every scan in one batch gets the same receive time.
            DateTime now = DateTime.Now;
            for (int scan = 0; scan < scanCount; scan++)
            {
                GraphPlotInfo info = new GraphPlotInfo(this.graphPlotInfoManager.PlotInfoBase);
                info.DateTime = now;
                info.IsValidDateTime = true;
                for (int i = 0, show = 0; i < this.monitoringSetting.DeviceSetting.Devices.Count; i++)
                {
                    DeviceType type = this.monitoringSetting.DeviceSetting.Devices[i].DeviceType;
                    if (pos + DataSize(type) > data.Length)
                    {
                        // A truncated scan is dropped, and the method returns before the redraw
                        // below; scans already added stay.
                        return;
                    }
                    // リアルタイムの値と型は表示位置で持つ（GraphPlotInfoBase.RestructIndexes）
                    if (show < this.groupSetting.ShowSignalCount && this.groupSetting[show] == this.groupSetting.AllSignals[i])
                    {
                        this.graphPlotInfoManager.PlotInfoBase.Types[show] = ToDataType(type);
                        info.Add(show++, ReadValue(type, data, pos), DATA_STATUS.OK);
                    }
                    pos += DataSize(type);
                }
                // A paused point is not added yet, so its Index is set later by AddPausedData.
                if (this.monitorMode == MONITOR_MODE.PAUSING)
                {
                    this.pausedData.Add(info);
                    continue;
                }
                this.graphPlotInfoManager.AddInfo(info);
                // Index is taken from RecordPosition, which is known only after AddInfo.
                info.Index = (uint)info.RecordPosition;
            }
            // The view moves and redraws once per batch, and only while playing.
            if (this.monitorMode == MONITOR_MODE.PLAYING)
            {
                this.graphPlotInfoManager.GotoLastIndex();
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Adds the kept points in the order they arrived and empties the list, so a point is never
        /// added twice.
        /// </summary>
        private void AddPausedData()
        {
            foreach (GraphPlotInfo info in this.pausedData)
            {
                this.graphPlotInfoManager.AddInfo(info);
                info.Index = (uint)info.RecordPosition;
            }
            this.pausedData.Clear();
        }

        /// <summary>
        /// Reads one value at pos with BitConverter in the machine's byte order. BoolType reads two
        /// bytes and gives 1 for any nonzero value; types not listed are read as an 8-byte double.
        /// </summary>
        private static object ReadValue(DeviceType type, byte[] data, int pos)
        {
            switch (type)
            {
                case DeviceType.BoolType: return (byte)(BitConverter.ToUInt16(data, pos) != 0 ? 1 : 0);
                case DeviceType.WordType: return BitConverter.ToInt16(data, pos);
                case DeviceType.IntType: return BitConverter.ToUInt16(data, pos);
                case DeviceType.DWordType: return BitConverter.ToInt32(data, pos);
                case DeviceType.DIntType: return BitConverter.ToUInt32(data, pos);
                case DeviceType.FloatType: return BitConverter.ToSingle(data, pos);
                default: return BitConverter.ToDouble(data, pos);
            }
        }

        /// <summary>
        /// Gives the graph type for a device type; it is used both for new signals and for the
        /// per-scan type update.
        /// </summary>
        private static DATA_TYPE ToDataType(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.BoolType: return DATA_TYPE.BIT;
                case DeviceType.WordType: return DATA_TYPE.SHORT;
                case DeviceType.IntType: return DATA_TYPE.USHORT;
                case DeviceType.DWordType: return DATA_TYPE.LONG;
                case DeviceType.DIntType: return DATA_TYPE.ULONG;
                case DeviceType.FloatType: return DATA_TYPE.FLOAT;
                default: return DATA_TYPE.DOUBLE;
            }
        }

        /// <summary>
        /// Double takes 8 bytes; DWord, DInt and Float take 4; every other type takes 2.
        /// </summary>
        private static int DataSize(DeviceType type)
        {
            return type == DeviceType.DoubleType ? 8 : type == DeviceType.DWordType || type == DeviceType.DIntType || type == DeviceType.FloatType ? 4 : 2;
        }

        /// <summary>モニタ開始: 設定が無ければ設定画面を開き、あればその設定で始めます（モニタ終了後は終了前の設定と表示信号で）</summary>
        protected override void AbsTrendWindow_OnBeginMonitor(object sender, MonitorEventArgs e)
        {
            // No monitor is running. Without any setting the setting form opens and the monitor
            // starts later through MonitorStart; otherwise StartMonitor runs, preferring the
            // setting used last. Both paths return, because StartMonitor calls BeginMonitor
            // itself.
            if (this.controller == null)
            {
                if (this.monitoringSetting == null && this.settingController.TempRealTimeMonitorSettingInfo == null)
                {
                    this.settingController.OpenRealTimeMonitorSettingFormModeless(this.displayRealTimeData.SelectedDeviceNo);
                }
                else
                {
                    StartMonitor(this.monitoringSetting ?? this.settingController.TempRealTimeMonitorSettingInfo);
                }
                return;
            }
            // Reached when a controller exists, as during StartMonitor's own BeginMonitor call.
            base.AbsTrendWindow_OnBeginMonitor(sender, e);
            this.settingController.UpdateSettingForm();
        }

        protected override void AbsTrendWindow_OnRestartMonitor(object sender, MonitorEventArgs e)
        {
            base.AbsTrendWindow_OnRestartMonitor(sender, e);
            // Points kept while paused are added before jumping to the last index, so the graph
            // resumes at the newest point.
            AddPausedData();
            this.graphPlotInfoManager.GotoLastIndex();
            UpdateDisplay();
        }

        protected override void AbsTrendWindow_OnEndMonitor(object sender, MonitorEventArgs e)
        {
            if (this.controller != null)
            {
                this.controller.RealTimeMonitorCompletedAction = null;   // the ended monitor's completion comes later and must not end the next one
                // Stops with the call that matches the target CPU kind before the controller is
                // disposed.
                if (this.targetObject == LOGGING_OBJECT.RCPU) this.controller.StopRealTimeMonitorRCPU();
                else if (this.targetObject == LOGGING_OBJECT.FX5CPU) this.controller.StopRealTimeMonitorFX5CPU();
                else this.controller.StopRealTimeMonitorLCPU();
                this.controller.Dispose();
                this.controller = null;
            }
            // Read before the paused points and the base handler run, so it reflects whether a
            // monitor was active when the end was asked.
            bool monitoring = this.monitorMode != MONITOR_MODE.STOPPING && this.graphPlotInfoManager != null;
            AddPausedData();
            base.AbsTrendWindow_OnEndMonitor(sender, e);
            if (monitoring)
            {
                // the graph shows the newest record, with any kept while paused, and the scroll bar reaches every record
                SetScrollbar();
                this.graphPlotInfoManager.GotoLastIndex();
                AdjustScrollBarMaxPos();
            }
            // Lets the setting form show that the monitor has ended.
            this.settingController.UpdateSettingForm();
        }

        protected override void ToolRealTimeMonitorSettingMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            // Opens the setting form with the currently selected device number.
            this.settingController.OpenRealTimeMonitorSettingFormModeless(this.displayRealTimeData.SelectedDeviceNo);
        }

        /// <summary>Time Interval Plot is refused: it would release the records and the setting the monitor adds to</summary>
        protected override bool CheckBeforeDoTimeIntervalDisplay()
        {
            MessageBoxEx.Show(Program.ThisApplication,
                Resources.VIEWER_MSG_COULD_NOT_SHOW_TIME_INTERVAL_RTM_WINDOW,
                VIEWER_TITLE,
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Asterisk);
            return false;
        }

        public override void ClearGraph()
        {
            ClearGraphWithoutUpdateDisplay();
            UpdateDisplay();
        }

        public override void ClearGraphWithoutUpdateDisplay()
        {
            if (this.graphPlotInfoManager != null)
            {
                this.graphPlotInfoManager.ClearInfo();
            }
            // The kept points are cleared too, so a later restart cannot bring back cleared
            // records.
            this.pausedData.Clear();
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // The modeless setting form is closed along with the window, then any running
            // controller is disposed.
            this.settingController.CloseRealTimeMonitorSettingForm();
            if (this.controller != null)
            {
                this.controller.Dispose();
            }
            base.OnFormClosed(e);
        }

        protected override string StringBuildTrendWindowTitle(GroupSetting gs)
        {
            // The group setting is not used; the title shows the target object kind's name.
            return Resources.VIEWER_RTM_TITLE + " - " + this.targetObject;
        }

        protected override string StringBuildTrendWindowStatus(GroupConfig gc)
        {
            // Shows the target object kind taken from a freshly built unit info.
            return UnitInfo().SelectObject.ToString();
        }

        public override string RecentTitile
        {
            get { return Resources.VIEWER_RTM_TITLE; }
        }
    }
}
