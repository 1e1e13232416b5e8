/*
 * Lets the user choose FX5CPU connection settings, passes them to the dz2 client library, saves
 * them to the registry and copies them into loggerUnitInfo. OpenConnectDlg reads the library's
 * current settings, shows FX5CPUConnectionSettingForm, writes the chosen values back, checks the
 * PLC type and then re-reads the settings into DzConnectData. Connect later replays DzConnectData
 * without a dialog, so OpenConnectDlg (or other code that fills DzConnectData) must run first.
 * Both paths end in correctUnitInfo, which turns the numeric unit type into a connection type and
 * an IP address or host name. ShowNaviErrorMessage2 turns library error codes into messages, and
 * the last two overrides map real-time monitor timing settings to library values.
 */
using System;
using System.Net;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib;
using GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    public class FX5CPUClient : RCPUClient
    {
        /// <summary>
        /// Set only by the three-argument constructor; the two-argument one leaves it false.
        /// OpenConnectDlg uses it to choose the default-address substitution and also passes it to
        /// the settings dialog.
        /// </summary>
        private bool isRealTimeMonitor;

        public FX5CPUClient(MainFrame mainFrame, LoggerUnitInfo loggerUnitInfo, bool isRealTimeMonitor)
            : base(mainFrame, loggerUnitInfo)
        {
            this.isRealTimeMonitor = isRealTimeMonitor;
        }

        public FX5CPUClient(MainFrame mainFrame, LoggerUnitInfo loggerUnitInfo)
            : base(mainFrame, loggerUnitInfo)
        {

        }

        /**
        * @brief 接続確認メッセージを表示する
        *
        * @return        TRUE:OK,FALSE:Cancel
        */
        public override bool OpenConnectDlg()
        {
            if (dz2 == null)
            {
                MessageUtil.ShowInformationMessage(mainFrame, Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
                return false;
            }

            bool result = false;
            string hostAddress = string.Empty;
            int unitType = 0;
            int protocolType = 0;
            string strHostAddress = string.Empty;
            int ioNo = 0;
            int timeOut = 0;
            ushort retryCount = 0;
            int multiSetting = 0;
            int port = 0;
            int baudrate = 0;

            try
            {
                // Reads the settings the library currently holds so the dialog opens with them. On
                // failure the error is shown but the method carries on, using whatever values the
                // variables hold.
                result = (dz2.GetCnctInfo(ref unitType, ref protocolType, ref strHostAddress, ref ioNo,
                  ref timeOut, ref retryCount, ref multiSetting, ref port, ref baudrate) == CDZClientlibErr.DNaviZERO_NORMAL_END);

                if (!result)
                {
                    lastError = dz2.GetNaviErrorCode();
                    ShowNaviErrorMessage2(lastError);
                }

                // 接続確認ダイアログから直接開始する場合
                if (isRealTimeMonitor && unitType == 8192)
                {
                    // In real-time monitor mode, a stored unit type of 8192 is replaced before the
                    // dialog opens: the host becomes the four FX5CPU_DEFAULT_IPADDRESS parts
                    // joined by dots, and timeout and retry use their defaults. The unit type
                    // becomes 8193, which correctUnitInfo maps to FX5CPU_IP_ADDRESS.
                    strHostAddress = string.Format("{0}.{1}.{2}.{3}", Define.FX5CPU_DEFAULT_IPADDRESS[0], Define.FX5CPU_DEFAULT_IPADDRESS[1],
                        Define.FX5CPU_DEFAULT_IPADDRESS[2], Define.FX5CPU_DEFAULT_IPADDRESS[3]);
                    timeOut = Define.FX5CPU_DEFAULT_TIMEOUT;
                    retryCount = Define.FX5CPU_DEFAULT_RETRY_COUNT;
                    unitType = 8193;
                }

                // If the dialog is not confirmed with OK, the method returns false at once, so
                // nothing is written to the library, the registry or loggerUnitInfo.
                using (var dlg = new FX5CPUConnectionSettingForm(unitType, protocolType, strHostAddress, timeOut, retryCount, port, baudrate, isRealTimeMonitor))
                {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    if (dlg.ShowDialog(mainFrame) == DialogResult.OK)
                    {
                        // The wait cursor is reset in the finally block, so it is restored even if
                        // a library or registry call throws.
                        Program.ThisApplication.Cursor = Cursors.WaitCursor;
                        try
                        {
                            unitType = dlg.UnitType;
                            strHostAddress = dlg.HostAddress;
                            timeOut = dlg.Timeout;
                            retryCount = dlg.RetryCount;
                            port = dlg.PortNumber;
                            baudrate = dlg.BaudRate;

                            // protocolType, ioNo and multiSetting are not taken from the dialog
                            // here; they keep the values read by GetCnctInfo. The return code of
                            // this call is not checked.
                            dz2.SetCnctInfo(unitType, protocolType, strHostAddress, ioNo, timeOut, retryCount, multiSetting, port, baudrate);

                            // Fills hostAddress with the library's status-bar connection text.
                            // That text, not the raw host entry, becomes the unit's
                            // DzConnectString.
                            uint nRet = dz2.GetStatusBarCnctString(ref hostAddress);
                            if (nRet != CDZClientlibErr.DNaviZERO_NORMAL_END)
                            {
                                ShowNaviErrorMessage2(nRet);
                            }

                            // ロガーユニットに変更を反映する
                            loggerUnitInfo.DzConnectString = hostAddress;

                            // This result decides whether the method gets past the check after the
                            // try block. The registry writes below run whether or not the PLC
                            // check succeeds.
                            result = (dz2.CheckPLCType() == CDZClientlibErr.DNaviZERO_NORMAL_END);

                            // Each setting is saved under the FX5CPU logging object, so other
                            // logging targets keep their own stored values.
                            RegistryAccessor.SetUnitType(dlg.UnitType, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetProtcolType(dlg.ProtocolType, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetHostAddress(dlg.HostAddress, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetTimeout(dlg.Timeout, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetRetryCount(dlg.RetryCount, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetIONumber(ioNo, Define.LOGGING_OBJECT.FX5CPU);
                            RegistryAccessor.SetMultiSetting(multiSetting, Define.LOGGING_OBJECT.FX5CPU);
                            // COM番号のレジストリ書出しを追加
                            RegistryAccessor.SetPortNumber(dlg.PortNumber, Define.LOGGING_OBJECT.FX5CPU);
                            // BaudRateのレジストリ書出しを追加
                            RegistryAccessor.SetBaudRate(dlg.BaudRate, Define.LOGGING_OBJECT.FX5CPU);
                        }
                        finally
                        {
                            Program.ThisApplication.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the method with false. A message appears only when the
                // exception text is not empty.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    MessageUtil.ShowInformationMessage(mainFrame, ex.Message);
                }

                return false;
            }

            // Reached with result false only when the PLC type check failed; the user sees the
            // library's last error.
            if (!result)
            {
                lastError = dz2.GetNaviErrorCode();
                ShowNaviErrorMessage2(lastError);

                return false;
            }

            // Reads the settings again after SetCnctInfo, so DzConnectData holds what the library
            // now reports rather than the dialog fields.
            result = (dz2.GetCnctInfo(ref unitType, ref protocolType, ref strHostAddress, ref ioNo,
                ref timeOut, ref retryCount, ref multiSetting, ref port, ref baudrate) == CDZClientlibErr.DNaviZERO_NORMAL_END);

            if (!result)
            {
                lastError = dz2.GetNaviErrorCode();
                ShowNaviErrorMessage2(lastError);
            }

            // Protocol type 8 triggers the UDP warning. The null check on mainFrame skips it when
            // there is no owner window.
            if (8 == protocolType && mainFrame != null)
            {
                string strWarningMsg = string.Format(Resources.VIEWER_MSG_UDP_WARNING);
                MessageUtil.ShowInformationMessage(mainFrame, strWarningMsg);
            }

            // All connection values read above are copied here, and Connect later passes these
            // stored fields to SetCnctInfo.
            loggerUnitInfo.DzConnectData = GetCDZCnctData(unitType, protocolType, strHostAddress, timeOut, retryCount);
            // GetCDZCnctData fills only five fields; these four lines complete the structure that
            // Connect replays.
            loggerUnitInfo.DzConnectData.lIONumber = ioNo;
            loggerUnitInfo.DzConnectData.lMultiSetting = multiSetting;
            loggerUnitInfo.DzConnectData.lPortNumber = port;
            loggerUnitInfo.DzConnectData.lBaudRate = baudrate;

            // Sets SelectObject, ConnectionType and the address fields from the unit type just
            // stored.
            correctUnitInfo(ref loggerUnitInfo);

            return true;
        }

        /**
         * @brief 接続を行う関数
         *
         * @return        TRUE:OK,FALSE:Cancel
         */
        public override bool Connect()
        {
            // No dialog is shown here; everything comes from loggerUnitInfo.DzConnectData. For
            // example, a unit type of 8193 with a parseable host gives an IP-address connection.
            if (dz2 == null)
            {
                MessageUtil.ShowInformationMessage(mainFrame, Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
                return false;
            }

            bool result = false;

            // Cleared first so that lastError shows no error when the call succeeds.
            lastError = CDZClientlibErr.DNaviZERO_NORMAL_END;

            // SetCnctInfo
            result = (dz2.SetCnctInfo(loggerUnitInfo.DzConnectData.lUnitType,
                                                loggerUnitInfo.DzConnectData.lProtocolType,
                                                loggerUnitInfo.DzConnectData.szHostAddress,
                                                loggerUnitInfo.DzConnectData.lIONumber,
                                                loggerUnitInfo.DzConnectData.lTimeOut,
                                                (ushort)loggerUnitInfo.DzConnectData.lRetryCount,
                                                loggerUnitInfo.DzConnectData.lMultiSetting,
                                                loggerUnitInfo.DzConnectData.lPortNumber,
                                                loggerUnitInfo.DzConnectData.lBaudRate) == CDZClientlibErr.DNaviZERO_NORMAL_END);

            // CheckPLCType
            result = (dz2.CheckPLCType() == CDZClientlibErr.DNaviZERO_NORMAL_END);

            if (!result)
            {
                // The error dialog is skipped when the library reports no error code, but the
                // method still returns false.
                lastError = dz2.GetNaviErrorCode();

                if (lastError != CDZClientlibErr.DNaviZERO_NORMAL_END)
                {
                    ShowNaviErrorMessage2(lastError);
                }

                return false;
            }

            correctUnitInfo(ref loggerUnitInfo);

            return true;
        }

        /**
        * @brief ロガーユニット情報を補正する
        */
        protected override void correctUnitInfo(ref LoggerUnitInfo loggerUnitInfo)
        {
            // Forces the logging object to FX5CPU whatever it was before, because this client
            // handles FX5CPU units only.
            if (loggerUnitInfo.SelectObject != Define.LOGGING_OBJECT.FX5CPU)
            {
                loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.FX5CPU;
            }

            // Maps the numeric unit type to a connection type. 8193 keeps an address, 8194 and
            // 8192 both become a direct connection with no address, and any other value becomes
            // Unknown.
            switch (loggerUnitInfo.DzConnectData.lUnitType)
            {
                case 8193:
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS;

                    IPAddress addr;

                    // IPアドレス
                    if (!string.IsNullOrEmpty(loggerUnitInfo.DzConnectData.szHostAddress) && IPAddress.TryParse(loggerUnitInfo.DzConnectData.szHostAddress, out addr))
                    {
                        loggerUnitInfo.IPAddress = addr;
                    }
                    else
                    {
                        loggerUnitInfo.HostName = loggerUnitInfo.DzConnectData.szHostAddress;
                    }
                    break;
                case 8194:
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = string.Empty;
                    break;
                case 8192:
                    // 暫定対策
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = string.Empty;
                    break;
                default:
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.Unknown;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = string.Empty;
                    break;
            }

        }

        /// <summary>
        /// Only these five fields are set. The I/O number, multi-setting, port and baud rate keep
        /// their defaults until the caller assigns them.
        /// </summary>
        private CDZCnctData GetCDZCnctData(int unitType, int protcolType, string hostAddress, int timeout, int retryCount)
        {
            return new CDZCnctData
            {
                lProtocolType = protcolType,
                lTimeOut = timeout,
                lUnitType = unitType,
                szHostAddress = hostAddress,
                lRetryCount = retryCount
            };
        }

        /**
        * @brief navi内部に保存されている最後に発生したエラーのエラー情報から、エラーメッセージを取得し表示するメソッド
        * @param[in]   エラーコード
        * @return      エラーハンドリング結果bool型
        */
        public override bool ShowNaviErrorMessage2(uint error)
        {
            // キャンセル
            if (error == CDZClientlibErr.DNaviZERO_USERCANCEL)
            {
                // A user cancel counts as handled: no message is shown and the result is true.
                return true;
            }

            // ロギング機能には対応していないCPUです。
            if (CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU == error)
            {
                MessageUtil.ShowInformationMessage(mainFrame, Resources.VIEWER_MSG_NO_SUPPORT_LOGGING_FUNC);
                return true;
            }

            // ベースフォームにフォーカスを戻す
            Program.ThisApplication.Select();

            // エラーＩＤから、エラーメッセージを取得する
            string errMsg = "";
            // Asks the library for the text of the code. If the lookup does not return normal end,
            // the code is reported through ExceptionCatcher instead of a dialog.
            if (CDZClientlibErr.DNaviZERO_NORMAL_END == dz2.GetErrorMessageFromErrCode(error, ref errMsg))
            {
                // エラーメッセージダイアログを表示する
                MessageUtil.ShowInformationMessage(mainFrame, errMsg);
            }
            else
            {
                // The code appears in lowercase hex, so error 255 gives "UnKnown ErrorCode :
                // 0xff".
                Exception ex = new Exception(string.Format("UnKnown ErrorCode : 0x{0}", Convert.ToString(error, 16)));
                ExceptionCatcher catcher = new ExceptionCatcher();
                catcher.DoException(ex);

                return false;
            }

            return true;
        }

        /**
        * @brief リアルタイムモニタの計測タイミング条件を取得する
        * @param[in]     timingSetting リアルタイムモニタのタイミング設定
        * @param[out]    monTimingCondition 計測タイミング条件
        * @return        成功：true、失敗：false
        */
        protected override bool GetTiminigSettingCondition(TimingSetting timingSetting,
            out STWREALTIMEMON_CONDITION_ESA monTimingCondition)
        {
            // Starts from the default struct, so timing types other than Condition and Time return
            // true with an all-default condition.
            monTimingCondition = new STWREALTIMEMON_CONDITION_ESA();
            bool ret = true;

            switch (timingSetting.TimingType)
            {
                case TimingType.Condition:
                    // Hands the trigger condition to the overload that takes a TimingCondition,
                    // and returns that overload's success flag.
                    ret = GetTiminigSettingCondition(timingSetting.TimingCondition,
                        out monTimingCondition);
                    break;
                case TimingType.Time:
                    // For time-based timing, only the interval is stored, cast to uint.
                    monTimingCondition.dwData = (uint)timingSetting.TimeSpecification.Interval;
                    break;
            }
            return ret;
        }

        protected override bool GetRealTimeMonitorScanTiming(TimingType timingType, out byte scanTiming)
        {
            // Left at 0 when the method returns false for an unmapped timing type.
            scanTiming = 0;

            switch (timingType)
            {
                case TimingType.Condition:
                    scanTiming = (byte)CDZClientlib2.RealTime_Mon_Condition_Run;
                    break;
                case TimingType.Scan:
                    scanTiming = (byte)CDZClientlib2.RealTime_Mon_Scan_Run;
                    break;
                case TimingType.Time:
                    scanTiming = (byte)CDZClientlib2.RealTime_Mon_Time_Run;
                    break;
                case TimingType.RTMCommand:
                    scanTiming = (byte)CDZClientlib2.RealTime_Mon_RTM_Command_Run;
                    break;
                // Any timing type not listed above gives false, so the caller can reject it.
                default:
                    return false;
            }

            return true;
        }
    }
}
