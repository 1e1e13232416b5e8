/*
 * Runs live sampling sessions against four kinds of logging unit and forwards what they push to
 * the owner control's thread. Each unit kind has its own client field. Each Start method does the
 * same steps in order: it drops any earlier client of its kind, copies host, address and
 * connection type from the group's LoggingConfig into the shared unitInfo, creates and connects a
 * client, and checks the name the unit reports. It then asks the unit to begin sending the group's
 * signals. Every client feeds the same two handlers, which pass data and status to
 * DataReceivedAction or UnitStatusChangedAction through owner.BeginInvoke. Each Stop method ends,
 * disconnects and releases its client, and Dispose does the same for any client still held.
 */
using System;
using System.Collections;

using System.Windows.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// リアルタイムロギングコントローラクラス
    /// </summary>
    public partial class RealTimeController
    {
        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">コンストラクト元のコントロール(ハンドルを取得するため)</param>
        public RealTimeController(Control owner)
        {
            // The owner has two roles. Most message boxes below use it as their parent, and both
            // event handlers call its BeginInvoke to move events onto its thread.
            this.owner = owner;
        }

        #endregion

        #region public method

        /// <summary>
        /// ロギングユニットからサンプリングデータ取得を開始する
        /// </summary>
        /// <param name="gs">対象グループ</param>
        /// <returns>成功したらtrue、そうでなければfalse</returns>
        public bool StartCollection(GroupSetting gs)
        {
            // Calling Start again for this kind of unit drops the old connection first, so only
            // one client of this kind exists at a time. Only Disconnect and Dispose run here; no
            // end request is sent to the unit the way StopCollection sends one.
            if (unitClient != null)
            {
                // 接続を切断
                unitClient.Disconnect();
                unitClient.Dispose();
                unitClient = null;
            }

            // set target group/collect param
            LoggingConfig config = gs.Config as LoggingConfig;
            // A group whose Config is not a LoggingConfig gives no connection target. Returning
            // here leaves collectTargetGroup and unitInfo as they were, and any earlier client has
            // already been released above.
            if (config == null)
            {
                return false;
            }
            // All four Start methods write this one field, so it holds the group of whichever
            // Start most recently got past the config check, whatever unit kind that was.
            collectTargetGroup = gs;          

            // unitInfo is a single object shared by all four unit kinds. Each Start overwrites
            // these fields, the new client is built from it, and the message helpers later read
            // whatever the latest Start wrote.
            unitInfo.HostName = config.HostName;
            unitInfo.IPAddress = config.IPAddress;
            unitInfo.ConnectionType = config.ConnectionType;
            // SelectObject records which unit kind unitInfo currently describes. Each of the other
            // Start methods writes its own value here.
            unitInfo.SelectObject = LOGGING_OBJECT.LOGGER_UNIT;

            unitClient = new UnitClient(unitInfo);

            // ハンドラ登録
            unitClient.DistributeDataReceived += this.unitClient_DistributeDataReceived;
            // Both events are attached before Connect. Every client kind uses these same two
            // handler methods, so the actions on the owner side receive no indication of which
            // kind of unit raised an event.
            unitClient.UnitStatusChanged += this.unitClient_UnitStatusChanged;

            // 接続
            try
            {
                // Connect can fail in two ways. A false return ends the method with no message to
                // the user. An exception is shown through UnitClientMessage. In both cases the
                // client is released with Dispose only and the field is cleared.
                if (!this.unitClient.Connect())
                {
                    if (unitClient != null)
                    {
                        unitClient.Dispose();
                        unitClient = null;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (unitClient != null)
                {
                    unitClient.Dispose();
                    unitClient = null;
                }
                UnitClientMessage.ShowConnectMessage(owner, ex, this.unitInfo);
                return false;
            }

            // ユニット名取得
            string unitName = string.Empty;
            try
            {
                // If reading the name throws, the placeholder fails the comparison below, so a
                // name that cannot be read is handled the same as a wrong unit.
                unitName = unitClient.GetUnitName();
            }
            catch
            {
                unitName = "Unknown";
            }
            // The connection is kept only when the reported name is exactly this literal. Any
            // other unit at that address gets the different-unit message and is then disconnected
            // and released, and the method returns false.
            if (unitName != "QD81DL96")
            {
                MessageBoxEx.Show(
                    owner,
                    Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                unitClient.Disconnect();
                if (unitClient != null)
                {
                    unitClient.Dispose();
                    unitClient = null;
                }

                return false;
            }

            // 収集開始
            bool ret_beginDistrib = false;
            ushort errCode = 0;
            try
            {
                // The numbers of the first ShowSignalCount signals of the group are sent, in group
                // order. When the count is zero, an empty array is sent.
                int[] signalNos = new int[gs.ShowSignalCount];
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    signalNos[i] = gs[i].Config.No;
                }
                ArrayList alSignals = new ArrayList();
                // The group's logging number chooses what the unit distributes. errCode is read
                // below only when this call returns false.
                ret_beginDistrib = unitClient.BeginDistributeLoggingData((int)config.No, signalNos, alSignals, out errCode);
                if (gs.ShowSignalCount == alSignals.Count)
                {
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalConfig psc = alSignals[i] as SignalConfig;
                        if (psc != null)
                        {
                            bool sn = gs[i].Config.No != psc.No;
                            bool sname = gs[i].Config.Name != psc.Name;
                            bool stype = gs[i].Config.DataType != psc.DataType;
                            bool sdsize = gs[i].Config.DataSize != psc.DataSize;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in this block, including while the group's signals are
                // being read, disconnects and releases the client. It is reported through the
                // request-message helper, not the connect one.
                if (unitClient != null)
                {
                    unitClient.Disconnect();
                    unitClient.Dispose();
                    unitClient = null;
                }
                UnitClientMessage.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }
            // A false return without an exception also ends the session. The client is
            // disconnected and released before the message text is built, so nothing past this
            // point uses unitClient.
            if (!ret_beginDistrib)
            {
                // 失敗したら接続を切っておく
                if (unitClient != null)
                {
                    unitClient.Disconnect();
                    unitClient.Dispose();
                    unitClient = null;
                }

                // 失敗理由チェック
                string msg = string.Empty;
                // Only this one code produces the message that names where the limit was reached.
                // Every other code falls back to the general failure text, filled with the group's
                // number and name.
                if ((int)errCode == 4108)   // 4108 収集数オーバー
                {
                    string actionTarget = string.Empty;
                    // The IP address is shown only for the IP connection type; any other type
                    // shows the direct-connection text instead. For example, an IP connection puts
                    // the address string into the {0} slot of the format.
                    if (unitInfo.ConnectionType == UNIT_CONNECTION_TYPE.IP_ADDRESS)
                    {
                        actionTarget = unitInfo.IPAddress.ToString();
                    }
                    else
                    {
                        actionTarget = Resources.VIEWER_DIRECT_CONNECTION;
                    }

                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_CONNECT_EXCEEDED, actionTarget);
                }
                else
                {
                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_LOGGING_FAILED, gs.Config.No, gs.Config.Name);
                }

                // This failure message uses Program.ThisApplication as its parent, not owner as
                // the earlier messages in this method do.
                MessageBoxEx.Show(Program.ThisApplication,
                    msg,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// NZ2DLからサンプリングデータ取得を開始する
        /// </summary>
        /// <param name="gs">対象グループ</param>
        /// <returns>成功したらtrue、そうでなければfalse</returns>
        public bool StartCollection_nz(GroupSetting gs)
        {
            // Follows StartCollection step for step, but with the NZ2DL client type and the status
            // event named UnitStatusChanged_nz. It also expects a different unit name and uses the
            // NZ2DL-specific resources and connection type in its limit-error message.
            if (unitClient_nz != null)
            {
                // 接続を切断
                unitClient_nz.Disconnect();
                unitClient_nz.Dispose();
                unitClient_nz = null;
            }

            // set target group/collect param
            LoggingConfig config = gs.Config as LoggingConfig;
            if (config == null)
            {
                return false;
            }
            collectTargetGroup = gs;

            unitInfo.HostName = config.HostName;
            unitInfo.IPAddress = config.IPAddress;
            unitInfo.ConnectionType = config.ConnectionType;
            // Together with the connection type copied above, this tells the shared unitInfo that
            // it now describes this unit kind. The NZ2DL message helpers used below read it.
            unitInfo.SelectObject = LOGGING_OBJECT.NZ2DL_UNIT;

            unitClient_nz = new UnitClient_nz(unitInfo);

            // ハンドラ登録
            unitClient_nz.DistributeDataReceived += this.unitClient_DistributeDataReceived;
            // The NZ2DL client raises status through an event with a different name, but it
            // reaches the same handler as the other unit kinds.
            unitClient_nz.UnitStatusChanged_nz += this.unitClient_UnitStatusChanged;

            // 接続
            try
            {
                // A false return fails silently, while an exception is shown through the NZ2DL
                // connect-message helper. Both paths release the client without calling
                // Disconnect.
                if (!this.unitClient_nz.Connect())
                {
                    if (unitClient_nz != null)
                    {
                        unitClient_nz.Dispose();
                        unitClient_nz = null;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (unitClient_nz != null)
                {
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }
                UnitClientMessage_nz.ShowConnectMessage(owner, ex, this.unitInfo);
                return false;
            }

            // ユニット名取得
            string unitName = string.Empty;
            try
            {
                unitName = unitClient_nz.GetUnitName();
            }
            catch
            {
                unitName = "Unknown";
            }
            // This comparison is made after a successful connect, so a mismatch disconnects the
            // client before releasing it.
            if (unitName != "NZ2DL")
            {
                MessageBoxEx.Show(
                    owner,
                    Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                unitClient_nz.Disconnect();
                if (unitClient_nz != null)
                {
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }

                return false;
            }

            // 収集開始
            bool ret_beginDistrib = false;
            ushort errCode = 0;
            try
            {
                int[] signalNos = new int[gs.ShowSignalCount];
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    signalNos[i] = gs[i].Config.No;
                }
                ArrayList alSignals = new ArrayList();
                // The request has the same shape as the logging-unit request: the logging number,
                // the signal numbers, and the out error code read only on failure.
                ret_beginDistrib = unitClient_nz.BeginDistributeLoggingData((int)config.No, signalNos, alSignals, out errCode);
                if (gs.ShowSignalCount == alSignals.Count)
                {
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalConfig psc = alSignals[i] as SignalConfig;
                        if (psc != null)
                        {
                            bool sn = gs[i].Config.No != psc.No;
                            bool sname = gs[i].Config.Name != psc.Name;
                            bool stype = gs[i].Config.DataType != psc.DataType;
                            bool sdsize = gs[i].Config.DataSize != psc.DataSize;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (unitClient_nz != null)
                {
                    unitClient_nz.Disconnect();
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }
                UnitClientMessage_nz.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }
            if (!ret_beginDistrib)
            {
                // 失敗したら接続を切っておく
                if (unitClient_nz != null)
                {
                    unitClient_nz.Disconnect();
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }

                // 失敗理由チェック
                string msg = string.Empty;
                // This uses the same limit-error code as the logging unit. The IP test below uses
                // the NZ2DL-specific IP connection type, and the message uses the NZ2DL resource.
                if ((int)errCode == 4108)   // 4108 収集数オーバー
                {
                    string actionTarget = string.Empty;
                    if (unitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS)
                    {
                        actionTarget = unitInfo.IPAddress.ToString();
                    }
                    else
                    {
                        actionTarget = Resources.VIEWER_DIRECT_CONNECTION;
                    }

                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_CONNECT_EXCEEDED_NZ2DL, actionTarget);
                }
                else
                {
                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_LOGGING_FAILED_NZ2DL, gs.Config.No, gs.Config.Name);
                }

                // As in the other Start methods, the final failure message is parented to
                // Program.ThisApplication.
                MessageBoxEx.Show(Program.ThisApplication,
                    msg,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// RDLユニットからサンプリングデータ取得を開始する
        /// </summary>
        /// <param name="gs">対象グループ</param>
        /// <returns>成功したらtrue、そうでなければfalse</returns>
        public bool StartCollectionRDL(GroupSetting gs)
        {
            // The same sequence again for the RDL client. It uses its own message helper, its own
            // expected name and RDL_IP_ADDRESS, but the same general message resources as
            // StartCollection.
            if (unitClientRDL != null)
            {
                // 接続を切断
                unitClientRDL.Disconnect();
                unitClientRDL.Dispose();
                unitClientRDL = null;
            }

            // set target group/collect param
            LoggingConfig config = gs.Config as LoggingConfig;
            if (config == null)
            {
                return false;
            }
            collectTargetGroup = gs;

            unitInfo.HostName = config.HostName;
            unitInfo.IPAddress = config.IPAddress;
            unitInfo.ConnectionType = config.ConnectionType;
            // This value is what marks the shared unitInfo as describing an RDL unit for the
            // helpers called below.
            unitInfo.SelectObject = LOGGING_OBJECT.RDL;

            unitClientRDL = new UnitClientRDL(unitInfo);

            // ハンドラ登録
            unitClientRDL.DistributeDataReceived += this.unitClient_DistributeDataReceived;
            unitClientRDL.UnitStatusChanged += this.unitClient_UnitStatusChanged;

            // 接続
            try
            {
                // Connect failures follow the same rule as the other unit kinds: a silent false
                // return, or an exception shown through UnitClientMessageRDL, and in both cases
                // Dispose only.
                if (!this.unitClientRDL.Connect())
                {
                    if (unitClientRDL != null)
                    {
                        unitClientRDL.Dispose();
                        unitClientRDL = null;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (unitClientRDL != null)
                {
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }
                UnitClientMessageRDL.ShowConnectMessage(owner, ex, this.unitInfo);
                return false;
            }

            // ユニット名取得
            string unitName = string.Empty;
            try
            {
                unitName = unitClientRDL.GetUnitName();
            }
            catch
            {
                unitName = "Unknown";
            }
            // Any other reported name, including the placeholder from a failed read, ends the
            // session here.
            if (unitName != "RD81DL96")
            {
                MessageBoxEx.Show(
                    owner,
                    Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                unitClientRDL.Disconnect();
                if (unitClientRDL != null)
                {
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }

                return false;
            }

            // 収集開始
            bool ret_beginDistrib = false;
            ushort errCode = 0;
            try
            {
                int[] signalNos = new int[gs.ShowSignalCount];
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    signalNos[i] = gs[i].Config.No;
                }
                ArrayList alSignals = new ArrayList();
                // errCode matters only if this call returns false and no exception was thrown.
                ret_beginDistrib = unitClientRDL.BeginDistributeLoggingData((int)config.No, signalNos, alSignals, out errCode);
                if (gs.ShowSignalCount == alSignals.Count)
                {
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalConfig psc = alSignals[i] as SignalConfig;
                        if (psc != null)
                        {
                            bool sn = gs[i].Config.No != psc.No;
                            bool sname = gs[i].Config.Name != psc.Name;
                            bool stype = gs[i].Config.DataType != psc.DataType;
                            bool sdsize = gs[i].Config.DataSize != psc.DataSize;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (unitClientRDL != null)
                {
                    unitClientRDL.Disconnect();
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }
                UnitClientMessageRDL.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }
            if (!ret_beginDistrib)
            {
                // 失敗したら接続を切っておく
                if (unitClientRDL != null)
                {
                    unitClientRDL.Disconnect();
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }

                // 失敗理由チェック
                string msg = string.Empty;
                if ((int)errCode == 4108)   // 4108 収集数オーバー
                {
                    string actionTarget = string.Empty;
                    // Only the RDL IP connection type shows the address in the limit message;
                    // every other type shows the direct-connection text.
                    if (unitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS)
                    {
                        actionTarget = unitInfo.IPAddress.ToString();
                    }
                    else
                    {
                        actionTarget = Resources.VIEWER_DIRECT_CONNECTION;
                    }

                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_CONNECT_EXCEEDED, actionTarget);
                }
                else
                {
                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_LOGGING_FAILED, gs.Config.No, gs.Config.Name);
                }

                MessageBoxEx.Show(Program.ThisApplication,
                    msg,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// HSDCユニットからサンプリングデータ取得を開始する
        /// </summary>
        /// <param name="gs">対象グループ</param>
        /// <returns>成功したらtrue、そうでなければfalse</returns>
        public bool StartStreeming(GroupSetting gs)
        {
            // 接続済みなら一度切る
            if (hsdcUnitClient != null)
            {
                // The streaming unit uses a separate client type and separate event names, but the
                // same teardown-then-rebuild order as the logging-unit Start methods.
                hsdcUnitClient.Disconnect();
                hsdcUnitClient.Dispose();
                hsdcUnitClient = null;
            }

            // set target group/collect param
            LoggingConfig config = gs.Config as LoggingConfig;
            if (config == null)
            {
                return false;
            }
            collectTargetGroup = gs;
            unitInfo.HostName = config.HostName;
            unitInfo.IPAddress = config.IPAddress;
            unitInfo.ConnectionType = config.ConnectionType;
            // From here on, the shared unitInfo describes the streaming unit, and the HSDC message
            // helpers below read it.
            unitInfo.SelectObject = LOGGING_OBJECT.HSDC_UNIT;

            hsdcUnitClient = new HSDCUnitClient(unitInfo);

            // ハンドラ登録
            hsdcUnitClient.HSDCDistributeDataReceived += this.unitClient_DistributeDataReceived;
            // The streaming client's events have their own names but are routed into the same two
            // handlers as the logging units, so the owner sees one stream of data and status.
            hsdcUnitClient.HSDCUnitStatusChanged += this.unitClient_UnitStatusChanged;

            // 接続
            try
            {
                // A false return is silent and an exception is shown through the HSDC connect
                // helper. Either way only Dispose runs before returning false.
                if (!this.hsdcUnitClient.Connect())
                {
                    if (hsdcUnitClient != null)
                    {
                        hsdcUnitClient.Dispose();
                        hsdcUnitClient = null;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }
                HSDCUnitClientMessage.ShowConnectMessage(this.owner, ex, this.unitInfo);
                return false;
            }

            // ユニット名取得
            string unitName = string.Empty;
            try
            {
                unitName = hsdcUnitClient.GetUnitName();
            }
            catch
            {
                unitName = "Unknown";
            }
            // A name mismatch shows the different-unit message, then releases the client and
            // returns false.
            if (unitName != "QJ71DC96")
            {
                MessageBoxEx.Show(
                    owner,
                    Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }

                return false;
            }

            // 収集開始
            bool ret_beginDistrib = false;
            ushort errCode = 0;
            try
            {
                int[] signalNos = new int[gs.ShowSignalCount];
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    signalNos[i] = gs[i].Config.No;
                }
                ArrayList alSignals = new ArrayList();
                LabelGroupInfo labelGroupInfo;

                // Three requests run as a chain. First the label names are fetched for the group's
                // code page and name. Then the selected signal numbers are registered. Then
                // streaming begins with the whole group config. Each step runs only if the step
                // before it returned true, so ret_beginDistrib ends up false from whichever step
                // failed first.
                ret_beginDistrib = hsdcUnitClient.GetLabelNameList(gs.Config.GroupInfo.CodePage, 
                    gs.Config.GroupInfo.GroupNameSize, 
                    gs.Config.GroupInfo.GroupName, 
                    out alSignals,
                    out labelGroupInfo);

                // ラベル名称リストが取得出来たら、今度はラベル登録指示
                if (ret_beginDistrib)
                {
                    ret_beginDistrib = hsdcUnitClient.DistributionRequestLabelRegistration(gs.Config.GroupInfo, signalNos);
                }

                if (ret_beginDistrib)
                {
                    // errCode is set only by this last step. If label fetching or registration
                    // fails, it stays 0, the limit check below does not match, and the general
                    // HSDC failure text is shown.
                    ret_beginDistrib = hsdcUnitClient.BeginDistributeStreamingData(gs.Config, out errCode);
                }
                if (gs.ShowSignalCount == alSignals.Count)
                {
                    for (int i = 0; i < gs.ShowSignalCount; i++)
                    {
                        SignalConfig psc = alSignals[i] as SignalConfig;
                        if (psc != null)
                        {
                            bool sn = gs[i].Config.No != psc.No;
                            bool sname = gs[i].Config.Name != psc.Name;
                            bool stype = gs[i].Config.DataType != psc.DataType;
                            bool sdsize = gs[i].Config.DataSize != psc.DataSize;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the three-step chain disconnects and releases the client and is
                // reported through the HSDC request-message helper.
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Disconnect();
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }
                HSDCUnitClientMessage.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }
            if (!ret_beginDistrib)
            {
                // 失敗したら接続を切っておく
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Disconnect();
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }

                // 失敗理由チェック
                string msg = string.Empty;
                // The streaming unit signals the limit with a different code from the logging
                // units, and its message uses the streaming-specific resource.
                if ((int)errCode == 1735)   // 1735 収集数オーバー
                {
                    string actionTarget = string.Empty;
                    // The address is shown only for the HSDC IP connection type; any other type
                    // shows the direct-connection text.
                    if (unitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS)
                    {
                        actionTarget = unitInfo.IPAddress.ToString();
                    }
                    else
                    {
                        actionTarget = Resources.VIEWER_DIRECT_CONNECTION;
                    }

                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_STREEMING_CONNECT_EXCEEDED, actionTarget);
                }
                else
                {
                    msg = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_LOGGING_FAILED_HSDC, gs.Config.No, gs.Config.Name);
                }

                // Like the other Start methods, the final failure message uses
                // Program.ThisApplication as its parent.
                MessageBoxEx.Show(Program.ThisApplication,
                    msg,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユニットからのサンプリングデータ取得を中止する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        public bool StopCollection()
        {
            // Returns false with no message when no session of this kind is open, for example when
            // Stop is called twice, because a completed Stop clears the field.
            if (unitClient == null)
            {
                return false;
            }

            bool ret = false;
            try
            {
                // After this null check, the client is disconnected and released on every path out
                // of the method: on an exception, on a false result and on success.
                ret = unitClient.EndDistributeLoggingData();
            }
            catch (Exception ex)
            {
                if (unitClient != null)
                {
                    unitClient.Disconnect();
                    unitClient.Dispose();
                    unitClient = null;
                }
                UnitClientMessage.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }

            if (!ret)
            {
                string message = Resources.VIEWER_MSG_END_DISTRIBUTE_LOGGING_DATA_FAILED;
                // Ethernet標準通信ポートとこちらのIPアドレスで通信できなかった場合は、自PCのFWが原因の可能がある。そのメッセージを足す。
                if (unitClient.LoggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.IP_ADDRESS)
                {
                    message += "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                }
                // The message is shown before the client is released, so unitClient is still valid
                // when the connection type is read above.
                MessageBoxEx.Show(this.owner,
                    message,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // 失敗したら接続を切る
                if (unitClient != null)
                {
                    unitClient.Disconnect();
                    unitClient.Dispose();
                    unitClient = null;
                }
                return false;
            }

            // 分布終了を正常に出来たら、中止要求を送る
            unitClient.Disconnect();
            unitClient.Dispose();
            unitClient = null;
            return true;
        }

        /// <summary>
        /// ユニットからのストリーミングデータ取得を中止する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        public bool StopStreaming()
        {
            // Returns false with no message when no streaming session is open.
            if (hsdcUnitClient == null)
            {
                return false;
            }

            bool ret = false;
            try
            {
                // The streaming client uses the same end-request name as the logging clients. Its
                // result decides which of the paths below runs.
                ret = hsdcUnitClient.EndDistributeLoggingData();
            }
            catch (Exception ex)
            {
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Disconnect();
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }
                HSDCUnitClientMessage.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }

            if (!ret)
            {
                string message = Resources.VIEWER_MSG_END_DISTRIBUTE_LOGGING_DATA_FAILED;
                // Ethernet標準通信ポートとこちらのIPアドレスで通信できなかった場合は、自PCのFWが原因の可能がある。そのメッセージを足す。
                if (hsdcUnitClient.LoggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                {
                    message += "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                }
                MessageBoxEx.Show(owner,
                    message,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // 失敗したら接続を切る
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Disconnect();
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }
                return false;
            }

            // 分布終了を正常に出来たら、中止要求を送る
            hsdcUnitClient.Disconnect();
            hsdcUnitClient.Dispose();
            hsdcUnitClient = null;
            return true;
        }

        /// <summary>
        /// ユニットからのサンプリングデータ取得を中止する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        public bool StopCollection_nz()
        {
            // Returns false with no message when no NZ2DL session is open.
            if (unitClient_nz == null)
            {
                return false;
            }

            bool ret = false;
            try
            {
                // An exception here is reported through the NZ2DL request helper after the client
                // has been torn down.
                ret = unitClient_nz.EndDistributeLoggingData();
            }
            catch (Exception ex)
            {
                if (unitClient_nz != null)
                {
                    unitClient_nz.Disconnect();
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }
                UnitClientMessage_nz.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }

            if (!ret)
            {
                string message = Resources.VIEWER_MSG_END_DISTRIBUTE_LOGGING_DATA_FAILED;
                // Ethernet標準通信ポートとこちらのIPアドレスで通信できなかった場合は、自PCのFWが原因の可能がある。そのメッセージを足す。
                if (unitClient_nz.LoggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.IP_ADDRESS
                    || unitClient_nz.LoggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                {
                    message += "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                }
                MessageBoxEx.Show(this.owner,
                    message,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // 失敗したら接続を切る
                if (unitClient_nz != null)
                {
                    unitClient_nz.Disconnect();
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }
                return false;
            }

            // 分布終了を正常に出来たら、中止要求を送る
            unitClient_nz.Disconnect();
            unitClient_nz.Dispose();
            unitClient_nz = null;
            return true;
        }

        /// <summary>
        /// ユニットからのサンプリングデータ取得を中止する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        public bool StopCollectionRDL()
        {
            // Returns false with no message when no RDL session is open.
            if (unitClientRDL == null)
            {
                return false;
            }

            bool ret = false;
            try
            {
                // An exception here is reported through the RDL request helper after the client
                // has been torn down.
                ret = unitClientRDL.EndDistributeLoggingData();
            }
            catch (Exception ex)
            {
                if (unitClientRDL != null)
                {
                    unitClientRDL.Disconnect();
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }
                UnitClientMessageRDL.ShowExecRequestMessage(owner, ex, this.unitInfo);
                return false;
            }

            if (!ret)
            {
                string message = Resources.VIEWER_MSG_END_DISTRIBUTE_LOGGING_DATA_FAILED;
                // Ethernet標準通信ポートとこちらのIPアドレスで通信できなかった場合は、自PCのFWが原因の可能がある。そのメッセージを足す。
                if (unitClientRDL.LoggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                {
                    message += "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                }
                MessageBoxEx.Show(this.owner,
                    message,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // 失敗したら接続を切る
                if (unitClientRDL != null)
                {
                    unitClientRDL.Disconnect();
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }
                return false;
            }

            // 分布終了を正常に出来たら、中止要求を送る
            unitClientRDL.Disconnect();
            unitClientRDL.Dispose();
            unitClientRDL = null;
            return true;
        }

        #endregion
        #region private method

        /// <summary>
        /// サンプリング時データ受信ハンドラ
        /// </summary>
        /// <param name="data">受信したデータ</param>
        protected void unitClient_DistributeDataReceived(byte[] data)
        {
            // Runs on whatever thread the client raises its event from. BeginInvoke queues
            // DataReceivedAction on the owner's thread and returns at once without waiting for it
            // to run. If BeginInvoke throws, for instance because the owner has no window handle,
            // the exception is swallowed and that block of data is dropped.
            if (DataReceivedAction != null)
            {
                // The received array is passed as the only element of the argument array, matching
                // the delegate's one parameter.
                object[] args = new object[] { data };
                try
                {
                    owner.BeginInvoke(DataReceivedAction, args);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ロギングユニット状態変化ハンドラ
        /// </summary>
        /// <param name="status">ロギングユニットから取得した状態</param>
        /// <param name="optionValue">状態変化時の特別値</param>
        protected void unitClient_UnitStatusChanged(ushort status, int optionValue)
        {
            // Unlike the data handler, this handler checks IsDisposed first. Status events that
            // arrive after the owner is gone are skipped instead of throwing.
            if (UnitStatusChangedAction != null)
            {
                // status and optionValue go in the argument array in the same order as the
                // delegate's parameters.
                object[] args = new object[] { status, optionValue };
                try
                {
                    if (!owner.IsDisposed)
                    {
                        owner.BeginInvoke(UnitStatusChangedAction, args);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// Dispose
        /// </summary>
        public virtual void Dispose()
        {
            // The four client kinds are handled one after another and independently. For each one
            // still held, an end request is sent with any exception ignored, and then the client
            // is disconnected and released. No message is shown here.
            if (unitClient != null)
            {
                // 異常終了でキャンセル要求を飛ばしていない場合がありえるので
                // 終了処理時はキャンセル要求だけは飛ばしておく
                try
                {
                    // This block runs only for a client that is still held, which after a
                    // completed Stop of this kind is never the case, since Stop clears the field.
                    unitClient.EndDistributeLoggingData();
                }
                catch (Exception)
                {
                }

                if (unitClient != null)
                {
                    unitClient.Disconnect();
                    unitClient.Dispose();
                    unitClient = null;
                }
            }

            // The streaming client gets the same ignore-errors end request and teardown.
            if (hsdcUnitClient != null)
            {
                // 異常終了でキャンセル要求を飛ばしていない場合がありえるので
                // 終了処理時はキャンセル要求だけは飛ばしておく
                try
                {
                    hsdcUnitClient.EndDistributeLoggingData();
                }
                catch (Exception)
                {
                }
                if (hsdcUnitClient != null)
                {
                    hsdcUnitClient.Disconnect();
                    hsdcUnitClient.Dispose();
                    hsdcUnitClient = null;
                }
            }

            // The NZ2DL client gets the same ignore-errors end request and teardown.
            if (unitClient_nz != null)
            {
                // 異常終了でキャンセル要求を飛ばしていない場合がありえるので
                // 終了処理時はキャンセル要求だけは飛ばしておく
                try
                {
                    unitClient_nz.EndDistributeLoggingData();
                }
                catch (Exception)
                {
                }

                if (unitClient_nz != null)
                {
                    unitClient_nz.Disconnect();
                    unitClient_nz.Dispose();
                    unitClient_nz = null;
                }
            }

            // The RDL client gets the same ignore-errors end request and teardown. Afterwards all
            // four client fields are null.
            if (unitClientRDL != null)
            {
                // 異常終了でキャンセル要求を飛ばしていない場合がありえるので
                // 終了処理時はキャンセル要求だけは飛ばしておく
                try
                {
                    unitClientRDL.EndDistributeLoggingData();
                }
                catch (Exception)
                {
                }

                if (unitClientRDL != null)
                {
                    unitClientRDL.Disconnect();
                    unitClientRDL.Dispose();
                    unitClientRDL = null;
                }
            }
        }

        #endregion

        #region public delegate

        // 各種ハンドラのデリゲート定義
        /// <summary>
        /// サンプリングデータ受信 ハンドラ
        /// </summary>
        /// <param name="data">受信データ</param>
        public delegate void DataReceived(byte[] data);
        // ロギングユニット状態変化 ハンドラ
        /// <summary>
        /// ロギングユニット状態変化 ハンドラ
        /// </summary>
        /// <param name="status">ロギングユニットから取得した状態</param>
        /// <param name="optionValue">状態変化時の特別値</param>
        public delegate void UnitStatusChanged(ushort status, int optionValue);

        #endregion

        #region public memeber

        // 各種ハンドラ
        /// <summary>
        /// ロギングユニットからのサンプリングデータ受信時処理 実行ハンドラ
        /// </summary>
        public DataReceived DataReceivedAction;
        /// <summary>
        /// ロギングユニット状態変化時処理 実行ハンドラ
        /// </summary>
        public UnitStatusChanged UnitStatusChangedAction;

        #endregion

        #region protected member

        /// <summary>
        /// コンストラクト元のコントロール
        /// </summary>
        protected Control owner;
        /// <summary>
        /// サンプリングデータ取得ユニット情報
        /// </summary>
        protected LoggerUnitInfo unitInfo = new LoggerUnitInfo();

        #endregion

        #region private member
        /// <summary>
        /// ユニット通信クライアント
        /// </summary>
        private UnitClient unitClient;
        /// <summary>
        /// Streaming client. StartStreeming sets it; StopStreaming and Dispose clear it.
        /// </summary>
        private HSDCUnitClient hsdcUnitClient;
        /// <summary>
        /// NZ2DL client. StartCollection_nz sets it; StopCollection_nz and Dispose clear it.
        /// </summary>
        private UnitClient_nz unitClient_nz;
        /// <summary>
        /// RDL client. StartCollectionRDL sets it; StopCollectionRDL and Dispose clear it.
        /// </summary>
        private UnitClientRDL unitClientRDL;
        /// <summary>
        /// Group given to the latest Start call that got past the LoggingConfig check, whichever
        /// unit kind it targeted.
        /// </summary>
        GroupSetting collectTargetGroup;        
        #endregion
    }
}
