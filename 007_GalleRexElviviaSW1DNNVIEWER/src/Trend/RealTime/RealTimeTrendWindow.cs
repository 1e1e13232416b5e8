using System;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// ロギングユニットのリアルタイムトレンド画面。モニタ開始でユニットに分配を要求し、
    /// 分配された1レコード（表示信号の値を表示順に各信号のデータサイズ分）毎にグラフに足します。
    /// </summary>
    public class RealTimeTrendWindow : AbsTrendWindow
    {
        private RealTimeController controller;
        private LocationOfFile location;

        public RealTimeTrendWindow()
        {
            this.OnAddFile += RealTimeTrendWindow_OnAddFile;
        }

        private void RealTimeTrendWindow_OnAddFile(object sender, AbsMonitorWindow.AddFileEventArgs e)
        {
            GraphInfo info = e.Data as GraphInfo;
            if (info == null || info.Setting == null || this.groupSetting != null)
            {
                throw new Historical.InvalidDataForAddFileException(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_NOT_CONTAIN_DATA, string.Empty);
            }
            this.location = e.Location;
            this.groupSetting = info.Setting;
            this.graphPlotInfoManager = info.PlotInfo ?? new GraphPlotInfoManager(400);
            ResetPlotInfoBase();
            this.graphPlotInfoManager.CurrentCodePage = this.groupSetting.CurrentCodePage;
            SetGroupSetting(this.groupSetting);
            ReflectGroupUserSetting(this.groupSetting.UserSetting);
            ChangeGroupShowSignals(this.groupSetting);
            InitTrendWindow();
            AlignGraph();
        }

        /// <summary>
        /// リアルタイムの値は表示信号の順に持つので、型も表示順に並べます（表示信号を変えるとモニタは終わるので、開始毎に作り直す）
        /// </summary>
        private void ResetPlotInfoBase()
        {
            DATA_TYPE[] types = new DATA_TYPE[this.groupSetting.AllSignalCount];
            for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
            {
                types[i] = this.groupSetting[i].Config.DataType;
            }
            this.graphPlotInfoManager.PlotInfoBase = new GraphPlotInfoBase(this.groupSetting.AllSignalCount, this.groupSetting.ShowSignalCount, types);
            this.graphPlotInfoManager.PlotInfoBase.RestructIndexes(this.groupSetting, false);
        }

        /// <summary>ユニットの種類に合った分配を開始します</summary>
        private bool StartCollection()
        {
            ResetPlotInfoBase();
            this.controller = new RealTimeController(this);
            this.controller.DataReceivedAction = DistributeDataReceived;
            LOGGING_OBJECT target = this.location == null ? LOGGING_OBJECT.LOGGER_UNIT : this.location.SelectObject;
            bool started = target == LOGGING_OBJECT.NZ2DL_UNIT ? this.controller.StartCollection_nz(this.groupSetting)
                : target == LOGGING_OBJECT.RDL ? this.controller.StartCollectionRDL(this.groupSetting)
                : target == LOGGING_OBJECT.HSDC_UNIT ? this.controller.StartStreeming(this.groupSetting)
                : this.controller.StartCollection(this.groupSetting);
            if (!started)
            {
                this.controller.Dispose();
                this.controller = null;
            }
            return started;
        }

        /// <summary>分配された1レコードの値（表示信号順、各信号のデータサイズ分）をグラフに足します</summary>
        private void DistributeDataReceived(byte[] data)
        {
            if (this.monitorMode == MONITOR_MODE.STOPPING || this.groupSetting == null)
            {
                return;
            }
            GraphPlotInfo info = new GraphPlotInfo(this.graphPlotInfoManager.PlotInfoBase);
            info.DateTime = DateTime.Now;
            info.IsValidDateTime = true;
            int pos = 0;
            for (int i = 0; i < this.groupSetting.ShowSignalCount; i++)
            {
                SignalConfig config = this.groupSetting[i].Config;
                int size = (int)config.DataSize;
                if (pos + size > data.Length)
                {
                    return;
                }
                info.Add(i, ReadValue(config.DataType, data, pos), DATA_STATUS.OK);
                pos += size;
            }
            this.graphPlotInfoManager.AddInfo(info);
            if (this.monitorMode == MONITOR_MODE.PLAYING)
            {
                this.graphPlotInfoManager.GotoLastIndex();
                UpdateDisplay();
            }
        }

        private static object ReadValue(DATA_TYPE type, byte[] data, int pos)
        {
            switch (type)
            {
                case DATA_TYPE.BIT: return data[pos];
                case DATA_TYPE.SHORT: return BitConverter.ToInt16(data, pos);
                case DATA_TYPE.USHORT:
                case DATA_TYPE.BCD16: return BitConverter.ToUInt16(data, pos);
                case DATA_TYPE.LONG: return BitConverter.ToInt32(data, pos);
                case DATA_TYPE.ULONG:
                case DATA_TYPE.BCD32: return BitConverter.ToUInt32(data, pos);
                case DATA_TYPE.FLOAT: return BitConverter.ToSingle(data, pos);
                case DATA_TYPE.DOUBLE: return BitConverter.ToDouble(data, pos);
                default: return null;
            }
        }

        /// <summary>モニタ開始: 停止中なら分配を開始します（一時停止からの再開はそのまま）</summary>
        protected override void AbsTrendWindow_OnBeginMonitor(object sender, MonitorEventArgs e)
        {
            if (this.controller == null && !StartCollection())
            {
                return;
            }
            base.AbsTrendWindow_OnBeginMonitor(sender, e);
        }

        protected override void AbsTrendWindow_OnEndMonitor(object sender, MonitorEventArgs e)
        {
            if (this.controller != null)
            {
                this.controller.Dispose();
                this.controller = null;
            }
            base.AbsTrendWindow_OnEndMonitor(sender, e);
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
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.controller != null)
            {
                this.controller.Dispose();
            }
            base.OnFormClosed(e);
        }

        /// <summary>"Real-time Trend - group name"</summary>
        protected override string StringBuildTrendWindowTitle(GroupSetting gs)
        {
            return Resources.VIEWER_REALTIME_TREND_WINDOW_TITLE + " - " + GetFileNameFromGroupSetting(gs);
        }

        protected override string StringBuildTrendWindowStatus(GroupConfig gc)
        {
            LoggingConfig config = gc as LoggingConfig;
            return config == null ? string.Empty : config.IPAddress != null ? config.IPAddress.ToString() : config.HostName;
        }

        /// <summary>お気に入り・最近使ったウィンドウに保存する書式（位置・接続先・グループ設定）</summary>
        public override XmlDocument GetRecoveryFormat()
        {
            if (this.groupSetting == null || this.location == null)
            {
                throw new NotAllowRecovertException();
            }
            XmlDocument document = new XmlDocument();
            new WindowSettingWriter(new TrendWindowSetting()).AppendChildTrend(document,
                WindowState == FormWindowState.Normal ? Bounds : RestoreBounds, new System.Collections.Generic.List<LocationOfFile> { this.location }, this.groupSetting);
            return document;
        }

        public override string RecentTitile
        {
            get { return GetFileNameFromGroupSetting(this.groupSetting); }
        }
    }
}
