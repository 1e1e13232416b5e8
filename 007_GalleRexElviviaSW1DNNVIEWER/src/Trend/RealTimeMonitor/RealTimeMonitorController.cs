/*
 * Runs a real-time monitor session against one logger unit of type LCPU, RCPU or FX5CPU. Each
 * Start method disposes any earlier client and creates a new one of its type in cpuClient, hooking
 * its data and completion events. It then connects through OpenConnect, force-stops with the last
 * registered conditions, sends the new conditions and starts. Client events reach the owner
 * control's thread through BeginInvoke and the public delegate fields. Stop methods and Dispose
 * send a stop with the registered conditions and drop the client.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor
{
    /// <summary>
    /// リアルタイムモニタ表示制御クラス
    /// </summary>
    public class RealTimeMonitorController : RealTimeController
    {
        /// <summary>
        /// The session client, set by a Start method. A stop that does not throw clears it. A
        /// failed start leaves it set, and the next start disposes it.
        /// </summary>
        private LCPUClient cpuClient = null;
        /// <summary>
        /// Filled through the out argument of SetRealTimeMonitorCondition. An out argument is
        /// assigned on any normal return, so this value changes even when that call reports
        /// failure. It is MinValue before the first start.
        /// </summary>
        private System.DateTime startTime = DateTime.MinValue;
        /// <summary>
        /// The unit to connect to. The constructor sets it, and each successful OpenConnect or
        /// OpenConnectDialog replaces it.
        /// </summary>
        private LoggerUnitInfo connectUnitInfo = null;
        /// <summary>
        /// The conditions last sent to the device, used by every stop. When a Start begins, it
        /// still holds the previous session's conditions, so the force stop uses those.
        /// </summary>
        private RealTimeMonitorSettingInfo registeredRealTimeMonitorSettingInfo = null;

        /// <summary>リアルタイムモニタ開始日時</summary>
        public System.DateTime StartTime
        {
            get { return startTime; }
        }

        #region 外部デリゲートアクション

        /// <summary>
        /// Signatures of the owner-side callbacks. They are run through the owner's BeginInvoke, so
        /// they execute on the owner's thread rather than the client's.
        /// </summary>
        public delegate void DataReceived(int scanCount, byte[] data);
        public delegate void RealTimeMonitorCompleted();

        /// <summary>受信データデリゲートアクション</summary>
        public DataReceived DataReceivedAction = null;

        /// <summary>リアルタモニ完了デリゲートアクション</summary>
        public RealTimeMonitorCompleted RealTimeMonitorCompletedAction = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 機能：リアルタイムモニタ制御クラスのコンストラクタ
        /// </summary>
        /// <param name="owner">本クラスのオーナー</param>
        /// <param name="targetUnitInfo">対象ロガーユニット情報</param>
        public RealTimeMonitorController(Control owner, LoggerUnitInfo targetUnitInfo)
            : base(owner)
        {
            this.connectUnitInfo = targetUnitInfo;
        }

        #endregion

        #region 外部公開メソッド郡

        /// <summary>
        /// 機能：リアルタイムモニタlcpu処理を開始する。
        /// </summary>
        /// <param name="realTimeMonitorSettingInfo">リアルタイムモニタ設定情報（指定不可の場合はnullを設定）</param>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StartRealTimeMonitorLCPU(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
        {
            // A client left over from an earlier start is disposed and dropped before a new one is
            // built.
            if (this.cpuClient != null)
            {
                this.cpuClient.Dispose();
                this.cpuClient = null;
            }
            // Without the application's main frame no client can be built, so the start fails
            // before anything is sent.
            MainFrame applicaiton = Program.ThisApplication;
            if (applicaiton == null)
            {
                return false;
            }
            // This client stays in cpuClient for the whole session. The one that OpenConnect
            // builds is a separate instance, disposed before OpenConnect returns.
            this.cpuClient = new LCPUClient(applicaiton, connectUnitInfo);
            this.cpuClient.RealTimeMonitorDataReceived += new LCPUClient.RealTimeMonitorDataReceivedEventHandler(cpuClient_RealTimeMonitorDataReceived);
            this.cpuClient.RealTimeMonitorCompleted += new LCPUClient.RealTimeMonitorCompletedEventHandler(cpuClient_RealTimeMonitorCompleted);
            ////-------------------中で接続処理を実施
            if (!this.OpenConnect(this.connectUnitInfo, applicaiton))
            {
                return false;
            }
            if (this.registeredRealTimeMonitorSettingInfo == null)
            {
                //初めてモニタ開始を行う場合は、最初のモニタ停止時に指定するモニタ条件を現在のモニタ条件と同じに設定
                this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
                // Example: the first call with settings A registers A, force-stops with A, sends A
                // and registers A again. A second call with B force-stops with A, sends B, then
                // registers B.
                this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            }
            //前回のモニタで処理が中断したか確認
            this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);

            //リアルタモニ条件設定を行う。
            if (!this.cpuClient.SetRealTimeMonitorCondition(realTimeMonitorSettingInfo, out this.startTime))
            {
                // On failure, registeredRealTimeMonitorSettingInfo still holds the earlier
                // conditions, and cpuClient stays set with its handlers attached.
                return false;
            }

            //リアルタモニ開始指示を行う。
            this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
            // The registered copy is replaced only after the new conditions have been accepted, so
            // later stops use them.
            this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            if (!this.cpuClient.StartRealTimeMonitor())
            {
                // If the start command fails, a force stop with the conditions just registered is
                // sent before failure is reported.
                this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 機能：リアルタイムモニタrcpu処理を開始する。
        /// </summary>
        /// <param name="realTimeMonitorSettingInfo">リアルタイムモニタ設定情報（指定不可の場合はnullを設定）</param>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StartRealTimeMonitorRCPU(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
        {
            
            if (this.cpuClient != null)
            {
                this.cpuClient.Dispose();
                this.cpuClient = null;
            }
            MainFrame applicaiton = Program.ThisApplication;
            if (applicaiton == null)
            {
                return false;
            }
            // This differs from the LCPU start only here: an RCPUClient is built and kept in the
            // same LCPUClient-typed field, and its events use LCPUClient's handler types.
            this.cpuClient = new RCPUClient(applicaiton, connectUnitInfo);
            this.cpuClient.RealTimeMonitorDataReceived += new LCPUClient.RealTimeMonitorDataReceivedEventHandler(cpuClient_RealTimeMonitorDataReceived);
            this.cpuClient.RealTimeMonitorCompleted += new LCPUClient.RealTimeMonitorCompletedEventHandler(cpuClient_RealTimeMonitorCompleted);
            ////-------------------中で接続処理を実施
            if (!this.OpenConnect(this.connectUnitInfo, applicaiton))
            {
                return false;
            }

            if (this.registeredRealTimeMonitorSettingInfo == null)
            {
                //初めてモニタ開始を行う場合は、最初のモニタ停止時に指定するモニタ条件を現在のモニタ条件と同じに設定
                this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
                this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            }
            //前回のモニタで処理が中断したか確認
            this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);

            //リアルタモニ条件設定を行う。
            if (!this.cpuClient.SetRealTimeMonitorCondition(realTimeMonitorSettingInfo, out this.startTime))
            {
                return false;
            }

            //リアルタモニ開始指示を行う。
            this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
            this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            if (!this.cpuClient.StartRealTimeMonitor())
            {
                this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 機能：リアルタイムモニタfx5cpu処理を開始する。
        /// </summary>
        /// <param name="realTimeMonitorSettingInfo">リアルタイムモニタ設定情報（指定不可の場合はnullを設定）</param>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StartRealTimeMonitorFX5CPU(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
        {

            if (this.cpuClient != null)
            {
                this.cpuClient.Dispose();
                this.cpuClient = null;
            }
            MainFrame applicaiton = Program.ThisApplication;
            if (applicaiton == null)
            {
                return false;
            }
            // FX5CPUClient is built here with two arguments, while OpenConnect and
            // OpenConnectDialog pass a third argument of true for the same type.
            this.cpuClient = new FX5CPUClient(applicaiton, connectUnitInfo);
            this.cpuClient.RealTimeMonitorDataReceived += new LCPUClient.RealTimeMonitorDataReceivedEventHandler(cpuClient_RealTimeMonitorDataReceived);
            this.cpuClient.RealTimeMonitorCompleted += new LCPUClient.RealTimeMonitorCompletedEventHandler(cpuClient_RealTimeMonitorCompleted);
            ////-------------------中で接続処理を実施
            if (!this.OpenConnect(this.connectUnitInfo, applicaiton))
            {
                return false;
            }

            if (this.registeredRealTimeMonitorSettingInfo == null)
            {
                //初めてモニタ開始を行う場合は、最初のモニタ停止時に指定するモニタ条件を現在のモニタ条件と同じに設定
                this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
                this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            }
            //前回のモニタで処理が中断したか確認
            this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);

            //リアルタモニ条件設定を行う。
            if (!this.cpuClient.SetRealTimeMonitorCondition(realTimeMonitorSettingInfo, out this.startTime))
            {
                return false;
            }

            //リアルタモニ開始指示を行う。
            this.registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
            this.registeredRealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            if (!this.cpuClient.StartRealTimeMonitor())
            {
                this.cpuClient.StopRealTimeMonitorByForce(this.registeredRealTimeMonitorSettingInfo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 機能：cpurealtimemonitordatareceived処理を行う。
        /// </summary>
        /// <param name="scanCount">処理が返却された回数</param>
        /// <param name="data">受信データ</param>
        private void cpuClient_RealTimeMonitorDataReceived(int scanCount, byte[] data)
        {
            // With no callback set, the received data is dropped here.
            if (DataReceivedAction != null)
            {
                // BeginInvoke takes the delegate's arguments as an object array in the order of
                // DataReceived's parameters: scan count, then data.
                object[] list = { scanCount, data };
                try
                {
                    // BeginInvoke returns at once, and the callback runs later on the owner's
                    // thread. If BeginInvoke throws, for example when the owner has no window
                    // handle, that scan's data is lost without notice.
                    owner.BeginInvoke(DataReceivedAction, list);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 機能：cpurealtimemonitorcompleted処理を行う。
        /// </summary>
        /// <param name="result">成否（true）失敗（false）</param>
        private void cpuClient_RealTimeMonitorCompleted(bool result)
        {
            // The stop uses the conditions registered by the last start whose conditions were
            // accepted.
            if (!result)
            {
                //リアルタイムモニタ異常終了時はモニタ停止指示を行っておく
                cpuClient.StopRealTimeMonitorByForce(registeredRealTimeMonitorSettingInfo);
            }
            if (RealTimeMonitorCompletedAction != null)
            {
                try
                {
                    // A disposed owner gets no callback at all.
                    if (!owner.IsDisposed)
                    {
                        owner.BeginInvoke(RealTimeMonitorCompletedAction);
                    }
                }
                catch (Exception)
                {
                    //何らかの原因でINVOKE出来ない場合はこの処理を行わない。
                }
            }
        }

        /// <summary>
        /// 機能：リアルタイムモニタlcpu処理を停止する。
        /// </summary>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StopRealTimeMonitorLCPU()
        {
            // The result is false when no client exists, when the stop call throws, or when
            // StopRealTimeMonitor itself returns false.
            bool rt = true;
            if (this.cpuClient == null)
            {
                rt = false;
            }
            else
            {
                try
                {
                    //リアルタイムモニタ停止指示を行う。
                    rt = this.cpuClient.StopRealTimeMonitor(this.registeredRealTimeMonitorSettingInfo);
                    // The client is disposed and cleared even when the stop returned false. Only
                    // an exception keeps it in cpuClient.
                    this.cpuClient.Dispose();
                    this.cpuClient = null;
                }
                catch (Exception)
                {
                    rt = false;
                }
            }
            return rt;
        }

        /// <summary>
        /// 機能：リアルタイムモニタrcpu処理を停止する。
        /// </summary>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StopRealTimeMonitorRCPU()
        {
            
            // The body is the same as StopRealTimeMonitorLCPU. The stop goes through whichever
            // client type the last start created.
            bool rt = true;
            if (this.cpuClient == null)
            {
                rt = false;
            }
            else
            {
                try
                {
                    //リアルタイムモニタ停止指示を行う。
                    rt = this.cpuClient.StopRealTimeMonitor(this.registeredRealTimeMonitorSettingInfo);
                    this.cpuClient.Dispose();
                    this.cpuClient = null;
                }
                catch (Exception)
                {
                    rt = false;
                }
            }
            return rt;
        }

        /// <summary>
        /// 機能：リアルタイムモニタfx5cpu処理を停止する。
        /// </summary>
        /// <returns>成否（true）失敗（false）</returns>
        public bool StopRealTimeMonitorFX5CPU()
        {
            // FX5CPU reuses the RCPU stop, which works on whatever client cpuClient holds.
            return StopRealTimeMonitorRCPU();
        }

        /// <summary>
        /// 機能：接続を行う。
        /// </summary>
        /// <param name="loggerUnitInfo">接続対象情報</param>
        /// <param name="isUsePreviousTarget">前回接続先情報を使用するか（true:ダイアログを表示せず接続 false:ダイアログを表示）</param>
        /// <returns>成否（true）失敗（false）</returns>
        public bool Connect(GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.LoggerUnitInfo loggerUnitInfo, bool isUsePreviousTarget)
        {
            MainFrame applicaiton = Program.ThisApplication;
            if (applicaiton == null)
            {
                return false;
            }
            // false shows the connection dialog, and true connects directly to loggerUnitInfo. On
            // success, either path records the unit as the previous target and in connectUnitInfo.
            if (!isUsePreviousTarget)
            {
                if (!this.OpenConnectDialog(loggerUnitInfo, applicaiton))
                {
                    return false;
                }
            }
            else
            {
                if (!this.OpenConnect(loggerUnitInfo, applicaiton))
                {
                    return false;
                }
            }
            return true;
        } 

        /// <summary>
        /// 接続実行のEnumを作る（ダイヤログ表示版）
        /// </summary>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="mainFrame">メインフレームオブジェクト</param>
        /// <returns>処理結果（true:成功、false:失敗）</returns>
        private bool OpenConnectDialog(LoggerUnitInfo loggerUnitInfo, MainFrame mainFrame)
        {
            LCPUClient rtMonitor;
            // The client type follows the unit's SelectObject. Any other value leaves it null, and
            // the method returns false.
            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LCPU:
                    rtMonitor = new LCPUClient(mainFrame, loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    rtMonitor = new RCPUClient(mainFrame, loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    rtMonitor = new FX5CPUClient(mainFrame, loggerUnitInfo, true);
                    break;
                default:
                    rtMonitor = null;
                    break;
            }

            // The using disposes this temporary client on every return, including the early false
            // ones. It is separate from the session client in cpuClient.
            using (LCPUClient client = rtMonitor)
            {
                if (client == null)
                {
                    return false;
                }
                if (!client.OpenConnectDlg())
                {
                    return false;
                }
                // The unit is recorded as the previous target before the support check, so it
                // stays recorded even when real-time monitoring turns out to be unsupported.
                Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                this.connectUnitInfo = loggerUnitInfo;

                //リアタモニ対応判定
                bool isSupportType = false;
                // Two outcomes give false. IsUsableRealTimeMonitor failing returns false with no
                // message, while a check that works but reports the type as unsupported shows a
                // message first.
                if (client.IsUsableRealTimeMonitor(ref isSupportType))
                {
                    if (!isSupportType)
                    {
                        MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_RTM_UNSUPPORTED, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 接続実行のEnumを作る（ダイヤログ無し版）
        /// </summary>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="mainFrame">メインフレームオブジェクト</param>
        /// <returns>処理結果（true:成功、false:失敗）</returns>
        private bool OpenConnect(LoggerUnitInfo loggerUnitInfo, MainFrame mainFrame)
        {
            LCPUClient rtMointor;
            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LCPU:
                    rtMointor = new LCPUClient(mainFrame, loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    rtMointor = new RCPUClient(mainFrame, loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    rtMointor = new FX5CPUClient(mainFrame, loggerUnitInfo, true);
                    break;
                default:
                    rtMointor = null;
                    break;
            }

            using (LCPUClient client = rtMointor)
            {
                if (client == null)
                {
                    return false;
                }
                // This is the only step that differs from OpenConnectDialog: Connect is called
                // instead of OpenConnectDlg, so no dialog appears, and the remaining steps match.
                if (!client.Connect())
                {
                    return false;
                }
                Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                this.connectUnitInfo = loggerUnitInfo;

                //リアタモニ対応判定
                bool isSupportType = false;
                if (client.IsUsableRealTimeMonitor(ref isSupportType))
                {
                    if (!isSupportType)
                    {
                        MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_RTM_UNSUPPORTED, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 前回接続先情報に基づき新しい情報を取得する
        /// </summary>
        /// <param name="mainFrame">メインフレーム</param>
        /// <param name="info">結果として取得した情報</param>
        /// <param name="isUsePreviousTarget">前回接続先情報を使用するか</param>
        /// <returns>処理結果(true：正常 false：異常)</returns>
        public bool GetConnectionData(MainFrame mainFrame, ref LoggerUnitInfo info, bool isUsePreviousTarget)
        {
            // Work is done only when isUsePreviousTarget is true and the unit is an LCPU, RCPU or
            // FX5CPU. Every other case returns true and leaves info as it was.
            if (isUsePreviousTarget)
            {
                switch (info.SelectObject)
                {
                    case Define.LOGGING_OBJECT.LCPU:
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.FX5CPU:
                        LCPUClient rtMointor;
                        switch (info.SelectObject)
                        {
                            case Define.LOGGING_OBJECT.LCPU:
                                rtMointor = new LCPUClient(mainFrame, info);
                                break;
                            case Define.LOGGING_OBJECT.RCPU:
                                rtMointor = new RCPUClient(mainFrame, info);
                                break;
                            case Define.LOGGING_OBJECT.FX5CPU:
                                rtMointor = new FX5CPUClient(mainFrame, info, true);
                                break;
                            default:
                                rtMointor = null;
                                break;
                        }
                        using (LCPUClient client = rtMointor)
                        {
                            // The client may replace info through its ref argument, and the
                            // replacement then reaches the caller through this method's ref
                            // parameter. If the client returns false, this method returns false.
                            if (!client.GetConnectionData(info.SelectObject, ref info))
                            {
                                return false;
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
            return true;
        }

        /// <summary>
        /// 機能：解放時の処理を行う。
        /// </summary>
        public override void Dispose()
        {
            // Unlike the Stop methods, this reports no result and swallows exceptions. A throw
            // leaves cpuClient set.
            if (this.cpuClient != null)
            {
                try
                {
                    this.cpuClient.StopRealTimeMonitor(this.registeredRealTimeMonitorSettingInfo);
                    this.cpuClient.Dispose();
                    this.cpuClient = null;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
}
