/*
 * Plots records that a logging unit sends while a monitor runs. Opening a file supplies the group
 * setting and the plot store. Beginning a monitor creates a RealTimeController, starts collection
 * by the unit kind and routes each received record to DistributeDataReceived. That method turns
 * the record into one plot point. It adds the point at once, or keeps it in pausedData while
 * paused; restart or end adds the kept points. Ending the monitor disposes the controller.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// ロギングユニットが分配するロギングデータのリアルタイムトレンド画面。分配レコードは
    /// 時刻（DateTime.ToBinary の Int64）の後に、設定の全信号の値が信号の順にデータサイズずつ並びます。
    /// </summary>
    public class RealTimeTrendWindow : AbsTrendWindow
    {
        /// <summary>
        /// Created on the first monitor start and disposed and cleared when the monitor ends, so
        /// null means no monitor is running.
        /// </summary>
        protected RealTimeController controller;
        protected LocationOfFile location;
        /// <summary>一時停止中に受けたレコード（再開で足します）</summary>
        private readonly List<GraphPlotInfo> pausedData = new List<GraphPlotInfo>();

        public RealTimeTrendWindow()
        {
            this.OnAddFile += RealTimeTrendWindow_OnAddFile;
        }

        private void RealTimeTrendWindow_OnAddFile(object sender, AbsMonitorWindow.AddFileEventArgs e)
        {
            GraphInfo info = e.Data as GraphInfo;
            // A window takes only one group setting. A second file, or data that is not a
            // GraphInfo with a setting, is refused with an exception.
            if (info == null || info.Setting == null || this.groupSetting != null)
            {
                throw new Historical.InvalidDataForAddFileException(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_RTM_WINDOW, string.Empty);
            }
            this.location = e.Location;
            this.groupSetting = info.Setting;
            this.graphPlotInfoManager = info.PlotInfo;
            // When the file brings no plot store, an empty one is built from every signal's data
            // type in signal order.
            if (this.graphPlotInfoManager == null)
            {
                DATA_TYPE[] types = new DATA_TYPE[info.Setting.AllSignalCount];
                for (int i = 0; i < types.Length; i++)
                {
                    types[i] = ((SignalSetting)info.Setting.AllSignals[i]).Config.DataType;
                }
                this.graphPlotInfoManager = new GraphPlotInfoManager(400);
                this.graphPlotInfoManager.PlotInfoBase = new GraphPlotInfoBase(info.Setting.AllSignalCount, info.Setting.ShowSignalCount, types);
                this.graphPlotInfoManager.CurrentCodePage = info.Setting.CurrentCodePage;
            }
            SetGroupSetting(this.groupSetting);
            ReflectGroupUserSetting(this.groupSetting.UserSetting);
            ChangeGroupShowSignals(this.groupSetting);
            InitTrendWindow();
            AlignGraph();
        }

        /// <summary>モニタ開始: ユニットに分配を求めます（失敗したら始めない）</summary>
        protected override void AbsTrendWindow_OnBeginMonitor(object sender, MonitorEventArgs e)
        {
            if (this.controller == null)
            {
                this.controller = new RealTimeController(this);
                this.controller.DataReceivedAction = DistributeDataReceived;
                // A unit status of 0 ends the monitor unless it is already stopping.
                this.controller.UnitStatusChangedAction = (status, option) => { if (status == 0 && this.monitorMode != MONITOR_MODE.STOPPING) EndMonitor(); };
                bool started;
                // NZ2DL and RDL units use their own collection starts, HSDC units use streaming,
                // and every other kind uses StartCollection.
                switch (this.groupSetting.Config.LoggingObject)
                {
                    case LOGGING_OBJECT.NZ2DL_UNIT: started = this.controller.StartCollection_nz(this.groupSetting); break;
                    case LOGGING_OBJECT.RDL: started = this.controller.StartCollectionRDL(this.groupSetting); break;
                    case LOGGING_OBJECT.HSDC_UNIT: started = this.controller.StartStreeming(this.groupSetting); break;
                    default: started = this.controller.StartCollection(this.groupSetting); break;
                }
                // On a failed start the controller is thrown away and the base handler is skipped,
                // so the monitor does not begin.
                if (!started)
                {
                    this.controller.Dispose();
                    this.controller = null;
                    return;
                }
            }
            base.AbsTrendWindow_OnBeginMonitor(sender, e);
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
        }

        /// <summary>分配レコードを1件グラフに足します（一時停止中は取っておき、再開で足します）</summary>
        protected virtual void DistributeDataReceived(byte[] data)
        {
            // A record shorter than 8 bytes cannot hold the time stamp and is ignored.
            if (this.monitorMode == MONITOR_MODE.STOPPING || data == null || data.Length < 8)
            {
                return;
            }
            GraphPlotInfo info = new GraphPlotInfo(this.graphPlotInfoManager.PlotInfoBase);
            info.DateTime = DateTime.FromBinary(BitConverter.ToInt64(data, 0));
            info.IsValidDateTime = true;
            // Values start after the 8-byte time. With signals of sizes 2, 4 and 8, they sit at
            // offsets 8, 10 and 14, and the record is 22 bytes.
            int pos = 8;
            int show = 0;
            foreach (SignalSetting signal in this.groupSetting.AllSignals)
            {
                SignalConfig config = signal.Config;
                // A truncated record stops reading but is still plotted with the values read so
                // far.
                if (pos + config.DataSize > data.Length)
                {
                    break;
                }
                // リアルタイムの値と型は表示位置で持つ（GraphPlotInfoBase.RestructIndexes）
                if (show < this.groupSetting.ShowSignalCount && this.groupSetting[show] == signal)
                {
                    this.graphPlotInfoManager.PlotInfoBase.Types[show] = config.DataType;
                    info.Add(show++, ReadValue(config.DataType, data, pos), DATA_STATUS.OK);
                }
                pos += config.DataSize;
            }
            // A paused point is not added yet, so its Index is set later by AddPausedData.
            if (this.monitorMode == MONITOR_MODE.PAUSING)
            {
                this.pausedData.Add(info);
                return;
            }
            this.graphPlotInfoManager.AddInfo(info);
            // Index is taken from RecordPosition, which is known only after AddInfo.
            info.Index = (uint)info.RecordPosition;
            // In other modes the point is stored without moving the view or redrawing.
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
        /// Reads one value at pos with BitConverter in the machine's byte order. BIT reads two
        /// bytes and gives 1 for any nonzero value; types not listed are read as a signed 16-bit
        /// value.
        /// </summary>
        private static object ReadValue(DATA_TYPE type, byte[] data, int pos)
        {
            switch (type)
            {
                case DATA_TYPE.BIT: return (byte)(BitConverter.ToUInt16(data, pos) != 0 ? 1 : 0);
                case DATA_TYPE.USHORT: return BitConverter.ToUInt16(data, pos);
                case DATA_TYPE.LONG: return BitConverter.ToInt32(data, pos);
                case DATA_TYPE.ULONG: return BitConverter.ToUInt32(data, pos);
                case DATA_TYPE.FLOAT: return BitConverter.ToSingle(data, pos);
                case DATA_TYPE.DOUBLE: return BitConverter.ToDouble(data, pos);
                default: return BitConverter.ToInt16(data, pos);
            }
        }

        /// <summary>Time Interval Plot is refused: it would release the records and the setting the monitor adds to</summary>
        protected override bool CheckBeforeDoTimeIntervalDisplay()
        {
            MessageBoxEx.Show(Program.ThisApplication,
                Resources.VIEWER_MSG_COULD_NOT_SHOW_TIME_INTERVAL_REAL_TIME_WINDOW,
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

        /// <summary>
        /// The kept points are cleared too, so a later restart cannot bring back cleared records.
        /// </summary>
        public override void ClearGraphWithoutUpdateDisplay()
        {
            if (this.graphPlotInfoManager != null)
            {
                this.graphPlotInfoManager.ClearInfo();
            }
            this.pausedData.Clear();
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.controller != null)
            {
                this.controller.Dispose();
            }
            base.OnFormClosed(e);
        }

        protected override string StringBuildTrendWindowTitle(GroupSetting gs)
        {
            // Without a group setting the title is just the window title resource; otherwise the
            // group name is appended.
            return gs == null ? Resources.VIEWER_REALTIME_TREND_WINDOW_TITLE : Resources.VIEWER_REALTIME_TREND_WINDOW_TITLE + " - " + gs.Config.Name;
        }

        protected override string StringBuildTrendWindowStatus(GroupConfig gc)
        {
            LoggingConfig config = gc as LoggingConfig;
            // Shows the unit's IP address for logging configs, and an empty string otherwise.
            return config == null || config.IPAddress == null ? string.Empty : config.IPAddress.ToString();
        }

        public override string RecentTitile
        {
            get { return this.groupSetting == null ? Text : this.groupSetting.Config.Name; }
        }
    }
}
