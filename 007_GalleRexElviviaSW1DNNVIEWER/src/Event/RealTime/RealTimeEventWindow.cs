using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// ロギングユニットが分配するイベントのリアルタイム一覧。分配レコードは BinaryHeader の後に、件数分の
    /// （時刻 Int64 (DateTime.ToBinary), イベント番号 Int16, 状態 Int16, 名称とコメント: UInt16 の長さ + バイト列）。
    /// </summary>
    public class RealTimeEventWindow : AbsEventWindow
    {
        private UnitClient unitClient;
        private Define.MONITOR_MODE monitorMode = Define.MONITOR_MODE.STOPPING;
        private readonly List<DataColumnInfo> pausedData = new List<DataColumnInfo>();

        public RealTimeEventWindow()
        {
            OnBeginMonitor += delegate { Begin(); };
            // Events buffered during the pause are added before any new packet arrives, which
            // keeps them in order. The buffer is then emptied so it is never added twice.
            OnRestartMonitor += delegate { SetMode(Define.MONITOR_MODE.PLAYING); AddData(pausedData); pausedData.Clear(); };
            OnPauseMonitor += delegate { SetMode(Define.MONITOR_MODE.PAUSING); };
            OnEndMonitor += delegate { End(); };
            // Clearing also drops the paused buffer, so the cleared events cannot come back on
            // restart or end.
            OnlineClearGraphMenuItemStatus.OnCallMenuItem += delegate { ClearData(); pausedData.Clear(); };
            // AbsEventWindow hides the Online items; this window has them.
            OnlineBeginMonitorMenuItemStatus.Visible = OnlinePauseMonitorMenuItemStatus.Visible = OnlineRestartMonitorMenuItemStatus.Visible = OnlineEndMonitorMenuItemStatus.Visible = OnlineClearGraphMenuItemStatus.Visible = true;
            SetMode(Define.MONITOR_MODE.STOPPING);
        }

        private LocationOfFile file;

        /// <summary>モニタするユニットのイベント設定（タイトルに出します）</summary>
        public LocationOfFile File
        {
            get { return file; }
            // SetMode is called again so the title picks up the new setting name.
            set { file = value; SetMode(monitorMode); }
        }

        private void SetMode(Define.MONITOR_MODE mode)
        {
            this.monitorMode = mode;
            OnlineBeginMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.STOPPING;
            OnlinePauseMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.PLAYING;
            OnlineRestartMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.PAUSING;
            OnlineEndMonitorMenuItemStatus.Enable = mode != Define.MONITOR_MODE.STOPPING;
            OnlineClearGraphMenuItemStatus.Enable = true;
            Text = "Real-Time Event - " + (File == null ? string.Empty : File.LoggingSettingName) + " [" + mode + "]";
            AddData(new DataColumnInfo[0]);   // shows the new state in the status bar
            ChangeMenuItemStatus();
        }

        /// <summary>ユニットに接続し、イベント設定の分配を始めます</summary>
        private void Begin()
        {
            LoggerUnitInfo info = new LoggerUnitInfo();
            info.HostName = File.HostName;
            info.IPAddress = File.ServerAddress;
            info.ConnectionType = File.ConnectionType;
            info.SelectObject = File.SelectObject;
            unitClient = File.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT ? new UnitClient_nz(info)
                : File.SelectObject == Define.LOGGING_OBJECT.RDL ? new UnitClientRDL(info) : new UnitClient(info);
            // BeginInvoke runs the handlers on the UI thread, so pausedData, monitorMode and the
            // list are only touched there.
            unitClient.DistributeDataReceived += data => BeginInvoke(new Action<byte[]>(DistributeDataReceived), data);
            // A unit status of 0 ends monitoring through the normal end path.
            unitClient.UnitStatusChanged += (status, option) => { if (status == 0) BeginInvoke(new Action(EndMonitor)); };
            try
            {
                ushort errCode;
                // A false result from Connect or from BeginDistributeLoggingData gives the same
                // message, which names both the setting number and the setting name.
                if (unitClient.Connect() && unitClient.BeginDistributeLoggingData(File.LoggingSettingNo, new int[0], new System.Collections.ArrayList(), out errCode))
                {
                    SetMode(Define.MONITOR_MODE.PLAYING);
                    return;
                }
                MessageUtil.ShowInformationMessage(this, string.Format(Properties.Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_EVENT_FAILED, File.LoggingSettingNo, File.LoggingSettingName));
            }
            catch (Exception e)
            {
                UnitClientMessage.ShowExecRequestMessage(this, e, info);
            }
            // Reached on any failure. The client is disposed and set to null, so End later skips
            // the disconnect.
            unitClient.Dispose();
            unitClient = null;
        }

        private void End()
        {
            if (unitClient != null)
            {
                try
                {
                    // Errors while stopping distribution are ignored so that dispose and the
                    // switch to STOPPING still happen.
                    unitClient.EndDistributeLoggingData();
                }
                catch (Exception)
                {
                }
                unitClient.Dispose();
                unitClient = null;
            }
            // Events buffered during a pause are shown on stop instead of being lost.
            AddData(pausedData);
            pausedData.Clear();
            SetMode(Define.MONITOR_MODE.STOPPING);
        }

        private void DistributeDataReceived(byte[] data)
        {
            List<DataColumnInfo> events = new List<DataColumnInfo>();
            try
            {
                using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
                {
                    BinaryHeader header = new BinaryHeaderReader(reader).ReadHeader();
                    if (header.Result != BinaryHeader.ResultType.Success || header.Type != BinaryHeader.FormatType.EventData)
                    {
                        return;
                    }
                    // The code page is taken from each packet before its records are read.
                    CurrentCodePage = header.CodePage;
                    for (int i = 0; i < header.RecordCount; i++)
                    {
                        DataColumnInfo info = new DataColumnInfo();
                        // Each record is 8 + 2 + 2 + 2 + name + 2 + comment bytes. For example, a
                        // 4-byte name with an empty comment takes 20 bytes.
                        info.DataColumnLogTime = DateTime.FromBinary(reader.ReadInt64());
                        info.DataColumnEventNum = reader.ReadInt16().ToString();
                        // Status 0 means ON, and every other value means OFF.
                        info.DataColumnStaus = reader.ReadInt16() == 0 ? "ON" : "OFF";
                        info.DataColumnEventName = reader.ReadBytes(reader.ReadUInt16());
                        info.DataColumnComment = reader.ReadBytes(reader.ReadUInt16());
                        info.DataColumnReadData = new byte[0];
                        events.Add(info);
                    }
                }
            }
            catch (Exception)
            {
                // A truncated or malformed packet throws. The whole packet is then dropped,
                // including records already parsed from it.
                return;
            }
            // In STOPPING mode, received events are discarded.
            if (monitorMode == Define.MONITOR_MODE.PLAYING)
            {
                AddData(events);
            }
            else if (monitorMode == Define.MONITOR_MODE.PAUSING)
            {
                pausedData.AddRange(events);
            }
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // End also runs when no client exists, so closing always flushes the paused events and
            // releases any connection.
            End();
            base.OnFormClosed(e);
        }

        protected override void WriteRecoveryFormat(XmlElement eventNode)
        {
            eventNode.SetAttribute("version", Definition.Version);
            eventNode.SetAttribute("type", Definition.EventType);
            XmlElement node = AppendElement(AppendElement(eventNode, "locations"), "location");
            node.SetAttribute("storagemedium", File.StorageMedium.ToString());
            node.SetAttribute("connectiontype", File.ConnectionType.ToString());
            // A null server address is stored as the literal text "null".
            node.SetAttribute("server", File.ServerAddress == null ? "null" : File.ServerAddress.ToString());
            // The "path" attribute holds the logging setting number, not a file path.
            node.SetAttribute("path", File.LoggingSettingNo.ToString());
        }

        protected override string StatusText
        {
            get { return monitorMode == Define.MONITOR_MODE.STOPPING ? base.StatusText : Resources.OnlineStatus; }
        }

        public override string RecentTitile
        {
            get { return File == null ? Text : File.LoggingSettingName; }
        }
    }
}
