using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// ロギングユニットのイベント設定のリアルタイムイベント一覧ウィンドウ。モニタ開始でユニットに分配を要求し、
    /// 分配されたデータ（バイナリヘッダーと件数分のレコード: 時刻(1970年からの秒 Int32), イベント番号, 状態,
    /// イベント名, コメント, 読込データ（各 UInt16 のバイト数とバイト列））を一覧の末尾に加えます。
    /// </summary>
    public class RealTimeEventWindow : AbsEventWindow
    {
        private UnitClient unitClient;
        private Define.MONITOR_MODE monitorMode = Define.MONITOR_MODE.STOPPING;

        /// <summary>モニタするユニットとイベント設定</summary>
        public LocationOfFile File { get; set; }

        public RealTimeEventWindow()
        {
            OnlineMenuItemStatus = new MenuItemStatus();
            OnlineBeginMonitorMenuItemStatus = new MenuItemStatus();
            OnlinePauseMonitorMenuItemStatus = new MenuItemStatus();
            OnlineRestartMonitorMenuItemStatus = new MenuItemStatus();
            OnlineEndMonitorMenuItemStatus = new MenuItemStatus();
            OnBeginMonitor += delegate { if (unitClient != null || StartDistribute()) SetMode(Define.MONITOR_MODE.PLAYING); };
            OnRestartMonitor += delegate { SetMode(Define.MONITOR_MODE.PLAYING); };
            OnPauseMonitor += delegate { SetMode(Define.MONITOR_MODE.PAUSING); };
            OnEndMonitor += delegate { StopDistribute(); SetMode(Define.MONITOR_MODE.STOPPING); };
            Shown += delegate { SetMode(monitorMode); };
        }

        /// <summary>モニタ状態に合わせてタイトル・状態表示・モニタのメニューを切り替えます</summary>
        private void SetMode(Define.MONITOR_MODE mode)
        {
            monitorMode = mode;
            OnlineBeginMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.STOPPING;
            OnlinePauseMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.PLAYING;
            OnlineRestartMonitorMenuItemStatus.Enable = mode == Define.MONITOR_MODE.PAUSING;
            OnlineEndMonitorMenuItemStatus.Enable = mode != Define.MONITOR_MODE.STOPPING;
            Text = File == null ? string.Empty : File.LoggingSettingName;
            ChangeMenuItemStatus();
        }

        protected override string StatusText
        {
            get { return monitorMode == Define.MONITOR_MODE.PLAYING ? Resources.OnlineStatus : Resources.OfflineStatus; }
        }

        /// <summary>ユニットに接続し、イベント設定のデータの分配を開始します</summary>
        private bool StartDistribute()
        {
            LoggerUnitInfo info = new LoggerUnitInfo();
            info.HostName = File.HostName;
            info.IPAddress = File.ServerAddress;
            info.ConnectionType = File.ConnectionType;
            info.SelectObject = File.SelectObject;
            UnitClient client = File.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT ? new UnitClient_nz(info)
                : File.SelectObject == Define.LOGGING_OBJECT.RDL ? new UnitClientRDL(info) : new UnitClient(info);
            try
            {
                ushort errCode;
                client.DistributeDataReceived += data => { try { BeginInvoke(new Action<byte[]>(DistributeDataReceived), data); } catch (Exception) { } };
                if (!client.Connect() || !client.BeginDistributeLoggingData(File.LoggingSettingNo, new int[0], new ArrayList(), out errCode))
                {
                    client.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                client.Dispose();
                UnitClientMessage.ShowExecRequestMessage(this, ex, info);
                return false;
            }
            unitClient = client;
            return true;
        }

        private void StopDistribute()
        {
            if (unitClient == null)
            {
                return;
            }
            try
            {
                unitClient.EndDistributeLoggingData();
            }
            catch (Exception)
            {
            }
            unitClient.Dispose();
            unitClient = null;
        }

        /// <summary>分配されたイベントを一覧に加えます（一時停止中・終了後は捨てます）</summary>
        private void DistributeDataReceived(byte[] data)
        {
            if (monitorMode != Define.MONITOR_MODE.PLAYING)
            {
                return;
            }
            List<DataColumnInfo> events = new List<DataColumnInfo>();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                try
                {
                    BinaryHeader header = new BinaryHeaderReader(reader).ReadHeader();
                    if (header.Result != BinaryHeader.ResultType.Success || header.Type != BinaryHeader.FormatType.EventData)
                    {
                        return;
                    }
                    if (eventData.Count == 0)
                    {
                        CurrentCodePage = header.CodePage;
                    }
                    for (int i = 0; i < header.RecordCount; i++)
                    {
                        DataColumnInfo info = new DataColumnInfo();
                        info.DataColumnLogTime = new DateTime(1970, 1, 1).AddSeconds(reader.ReadInt32());
                        info.DataColumnEventNum = string.Format("{0:000}", reader.ReadUInt16());
                        info.DataColumnStaus = reader.ReadUInt16().ToString();
                        info.DataColumnEventName = reader.ReadBytes(reader.ReadUInt16());
                        info.DataColumnComment = reader.ReadBytes(reader.ReadUInt16());
                        info.DataColumnReadData = reader.ReadBytes(reader.ReadUInt16());
                        events.Add(info);
                    }
                }
                catch (Exception)
                {
                    // 壊れたデータ: 読めたレコードまでを加える
                }
            }
            if (eventData.Count + events.Count > Definition.MaxRecord)
            {
                ClearData();
            }
            AddData(events);
        }

        protected override void WriteRecoveryFormat(XmlElement eventNode)
        {
            eventNode.SetAttribute("version", Definition.Version);
            eventNode.SetAttribute("type", Definition.EventType);
            XmlElement node = AppendElement(AppendElement(eventNode, "locations"), "location");
            node.SetAttribute("connectiontype", File.ConnectionType.ToString());
            node.SetAttribute("server", File.ServerAddress == null ? "null" : File.ServerAddress.ToString());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            StopDistribute();
            base.OnFormClosed(e);
        }

        public override string RecentTitile
        {
            get { return Text; }
        }
    }
}
