/*
 * Adds collection over a UnitClientECBS connection to the real-time controller.
 * StartCollectionECBS releases any previous client, copies connection settings from the group's
 * LoggingConfig into unitInfo, and attaches the data-received and status-changed handlers. It then
 * connects and begins one of two distribution kinds, chosen by the monitor type.
 * StopCollectionECBS and Dispose end whichever kind was recorded at a successful start, then
 * release the client. Every failure path disposes the client and clears the field, so a null
 * unitClientECBS means no session is open.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    public class RealTimeControllerEC : RealTimeController
    {
        /// <summary>
        /// Null while no session is open. Every method checks it before use and sets it back to
        /// null once the client has been disposed.
        /// </summary>
        UnitClientECBS unitClientECBS = null;

        /// <summary>
        /// 現在リアルタイム監視中のモニター状態
        /// </summary>
        Define.DATA_SCIENCE_MONITOR_TYPE currentMonitorType = Define.DATA_SCIENCE_MONITOR_TYPE.NONE;

        public RealTimeControllerEC(Control owner) : base(owner) { }

        #region RDLデータ収集処理（ECBS用）

        /// <summary>
        /// ECBS用：収集開始
        /// </summary>
        /// <param name="groupSetting">監視項目設定情報</param>
        /// <param name="settingType">定義ファイル</param>
        /// <param name="monitorType">モニタの種類</param>
        /// <returns>実行結果</returns>
        public bool StartCollectionECBS(GroupSetting groupSetting, Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType, Define.DATA_SCIENCE_MONITOR_TYPE monitorType)
        {
            // 接続前の事前処理
            if (unitClientECBS != null)
            {
                // Starting again replaces a running session: the old client is disconnected and
                // disposed before unitInfo is overwritten for the new one.
                unitClientECBS.Disconnect();
                unitClientECBS.Dispose();
                unitClientECBS = null;
            }

            //対象ハードウェア取得
            LoggingConfig hardwareConfig = groupSetting.Config as LoggingConfig;

            // Only a LoggingConfig supplies the host, address and connection type needed below.
            // Any other config, or none, returns false before a client is created.
            if (hardwareConfig == null)
            { return false; }

            // unitInfo is filled before the client is built from it, and the error messages later
            // in this class read it again.
            unitInfo.HostName = hardwareConfig.HostName;
            unitInfo.IPAddress = hardwareConfig.IPAddress;

            unitInfo.ConnectionType = hardwareConfig.ConnectionType;
            unitInfo.SelectObject = Define.LOGGING_OBJECT.ECBS;

            // 接続の試行
            unitClientECBS = new LoggerUnit.UnitClientECBS(unitInfo);

            // The handlers are attached before Connect, so events raised during or right after
            // connection reach them.
            unitClientECBS.DistributeDataReceived +=
                        new LoggerUnit.UnitClientECBS.DistributeDataReceivedEventHandler(unitClient_DistributeDataReceived);
            unitClientECBS.UnitStatusChanged +=
                new LoggerUnit.UnitClientECBS.UnitStatusChangedEventHandler(unitClient_UnitStatusChanged);

            try
            {
                // A false return shows no message, unlike the exception path, which reports
                // through ShowConnectMessage. In this case the client is disposed but not
                // disconnected.
                if (!unitClientECBS.Connect())
                {
                    if (unitClientECBS != null)
                    {
                        unitClientECBS.Dispose();
                        unitClientECBS = null;
                    }

                    //EC用
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (unitClientECBS != null)
                {
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }
                UnitClientMessageECBS.ShowConnectMessage(owner, ex, unitInfo);
                return false;
            }

            bool result = false;

            ushort returnCode = 0;

            try
            {
                // Signal numbers are taken in display order from the first ShowSignalCount
                // entries. With a count of 3, the array holds the No of entries 0, 1 and 2.
                int[] signals = new int[groupSetting.ShowSignalCount];
                for (int i = 0; i < groupSetting.ShowSignalCount; i++)
                {
                    signals[i] = groupSetting[i].Config.No;
                }

                ArrayList signalList = new ArrayList();

                // A monitor type other than the two handled cases leaves result false and
                // returnCode 0. It then falls into the failure path below and shows the generic
                // begin-failed message.
                switch (monitorType)
                {
                    case Define.DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR:
                        // Only the real-time flow passes the definition-file setting type. The
                        // similar-waveform call takes the same unit number, signals and list
                        // without it.
                        result = unitClientECBS.BeginDistributeDataScienceFlowData(settingType, (int)hardwareConfig.No, signals, signalList, out returnCode);
                        break;

                    case Define.DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR:
                        result = unitClientECBS.BeginDistributeDataSimilarWaveformRecognition((int)hardwareConfig.No, signals, signalList, out returnCode);
                        break;
                }
            }
            catch (Exception ex)
            {
                if (unitClientECBS != null)
                {
                    unitClientECBS.Disconnect();
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }
                UnitClientMessageECBS.ShowExecRequestMessage(owner, ex ,unitInfo);
                return false;
            }

            if (!result)
            {
                // 収集開始失敗時の後始末
                if (unitClientECBS != null)
                {
                    unitClientECBS.Disconnect();
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }

                string message = String.Empty;

                // Return code 0x1003 selects the connect-over message. That message names the IP
                // address for ECBS_IP_ADDRESS connections and the direct-connection text
                // otherwise. Every other code gives the begin-failed message with the group's
                // number and name.
                if (returnCode == 0x1003)
                {
                    string ipAddressStr = string.Empty;
                    if (unitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS)
                    {
                        ipAddressStr = unitInfo.IPAddress.ToString();
                    }
                    else
                    {
                        ipAddressStr = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    message = String.Format(Properties.Resources.VIEWER_MSG_ECBS_UNIT_CONNECT_OVER, ipAddressStr);
                }
                else
                {
                    message = String.Format(Properties.Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_LOGGING_FAILED, groupSetting.Config.No, groupSetting.Config.Name);
                }
                // This message is parented to Program.ThisApplication, whereas the stop-failure
                // message uses owner.
                MessageBoxEx.Show(Program.ThisApplication, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // The type is recorded only after a successful begin, so StopCollectionECBS and
            // Dispose end the same kind of distribution that was started.
            currentMonitorType = monitorType;

            return true;
        }

        /// <summary>
        /// ECBS用：収集終了
        /// </summary>
        /// <returns>実行結果</returns>
        public bool StopCollectionECBS()
        {
            // With no client there is nothing to stop: false is returned and no message is shown.
            if (unitClientECBS == null)
            {
                return false;
            }

            bool result = false;

            try
            {
                // If currentMonitorType matches neither case, result stays false and the
                // end-failed message below is shown.
                switch (currentMonitorType)
                {
                    case Define.DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR:
                        result = unitClientECBS.EndDistributeDataScienceFlowData();
                        break;

                    case Define.DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR:
                        result = unitClientECBS.EndDistributeDataSimilarWaveformRecognition();
                        break;
                }

            }
            catch (Exception ex)
            {
                //エラー終了は接続解除するしかない

                // 後始末
                if (unitClientECBS != null)
                {
                    unitClientECBS.Disconnect();
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }
                UnitClientMessageECBS.ShowExecRequestMessage(owner, ex ,unitInfo);
                return false;
            }

            if (!result)
            {
                string message = Properties.Resources.VIEWER_MSG_END_DISTRIBUTE_LOGGING_DATA_FAILED;
                // The firewall hint is added only for RDL_ETHER_DIRECT connections. The connection
                // type is read from the client before the client is released.
                if (unitClientECBS.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                {
                    message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                }

                // 終了失敗の通知
                MessageBoxEx.Show(owner, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // 後始末
                if (unitClientECBS != null)
                {
                    unitClientECBS.Disconnect();
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }
                return false;
            }

            // A successful stop also disconnects and disposes the client, so collection needs a
            // new StartCollectionECBS to resume.
            unitClientECBS.Disconnect();
            unitClientECBS.Dispose();
            unitClientECBS = null;

            return true;
        }

        #endregion

        /// <summary>
        /// Ends the recorded distribution on a best-effort basis. Exceptions from the end call are
        /// swallowed so that the client is still disconnected and disposed.
        /// </summary>
        public override void Dispose()
        {
            if(unitClientECBS != null)
            {
                try
                {
                    switch (currentMonitorType)
                    {
                        case Define.DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR:
                            unitClientECBS.EndDistributeDataScienceFlowData();
                            break;

                        case Define.DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR:
                            unitClientECBS.EndDistributeDataSimilarWaveformRecognition();
                            break;
                    }

                }
                catch (Exception) { }

                if (unitClientECBS != null)
                {
                    unitClientECBS.Disconnect();
                    unitClientECBS.Dispose();
                    unitClientECBS = null;
                }
            }
        }
    }
}
