/*
 * Restores a real-time trend window from the XML monitor node of a saved favorite. IsMath decides
 * whether a node describes such a window by checking the Trend group's number and name.
 * RecoverWindow reads the saved location and opens a short-lived connection with the client type
 * that matches the saved logging object, to check the name the unit reports. It then records that
 * unit as the previous one in the application and the registry, and loads the group setting.
 * Failed reads are reported by message box and end in null; for the HSDC unit, the user also
 * enters transfer settings before the window gets its group data and saved bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// Every path in RecoverWindow that cannot build a window returns null. Only a refused transfer
    /// dialog or a failed transfer value conversion also sets isCancel, so callers can tell a user
    /// cancel from a failure.
    /// </summary>
    public class FavoriteAccessor : AbsFavoriteAccessor
    {
		/// <summary>
        /// 処理を判別する
        /// </summary>
        /// <param name="monitorNode"></param>
        /// <returns></returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // Stays false unless every check below passes. The catch leaves it untouched, so a
            // null monitorNode, or any exception thrown while walking the nodes, also yields
            // false.
            bool bResult = false;

            try
            {

                // Only the first child is examined, so a node whose first child is not named Trend
                // is rejected even if a Trend element comes later.
                XmlNode child = monitorNode.FirstChild;

                if (child != null && child.Name.Equals("Trend"))
                {
                    // The path walked is Trend, then GroupSetting, then GroupConfig, and both No
                    // and Name under GroupConfig must carry text.
                    XmlNode groupSetting = GetXmlChildNode(child, "GroupSetting");
                    XmlNode groupConfig = GetXmlChildNode(groupSetting, "GroupConfig");

                    XmlNode groupNo = GetXmlChildNode(groupConfig, "No");
                    XmlNode groupName = GetXmlChildNode(groupConfig, "Name");

                    // An element that is present but empty fails here. Whitespace-only text still
                    // passes, because only string.Empty is compared.
                    if (!(groupNo.InnerText == string.Empty) && !(groupName.InnerText == string.Empty))
                    {
                        bResult = true;
                    }
                }
            }
            catch (System.Exception)
            {
                //エラーの場合でtrueの扱いしてくのを避ける
            }
            return bResult;
        }

        /// <summary>
        /// ウィンドウ取得処理
        /// </summary>
        /// <param name="ownerForm">ウィンドウ</param>
        /// <param name="monitorNode">モニターノード</param>
        /// <param name="isCancel">キャンセルフラグ</param>
        /// <returns></returns>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // Set first so that every early return below, including connection failures, reports a
            // non-cancel unless the transfer dialog path changes it.
            isCancel = false;
            XmlNode child = monitorNode.FirstChild;
            // The window is created before any connection check, so on the null-returning paths it
            // is never shown or returned.
            RealTimeTrendWindow trendWindow = new RealTimeTrendWindow();
            LoggingSettingReader reader = new LoggingSettingReader();
            WindowSettingReader windowReader = new WindowSettingReader();
            List<LocationOfFile> tmpLocationOfFiles = new List<LocationOfFile>();

            // ReadLocation fills the list from the saved node. Only the first entry is used, and
            // an empty list makes the index throw out of this method.
            windowReader.ReadLocation(child, tmpLocationOfFiles);
            LocationOfFile tmp = tmpLocationOfFiles[0];

            // Copies the saved connection fields into a fresh unit info, which is used by the
            // probe clients, the registry writes and the later messages.
            LoggerUnitInfo tmpUnitInfo = new LoggerUnitInfo();
            tmpUnitInfo.HostName = tmp.HostName;
            tmpUnitInfo.IPAddress = tmp.ServerAddress;
            tmpUnitInfo.ConnectionType = tmp.ConnectionType;
            tmpUnitInfo.SelectObject = tmp.SelectObject;

            string unitName = string.Empty;
            // Each supported logging object follows the same probe sequence with its own client
            // class: connect, remember the unit, read its name, disconnect, then require the exact
            // name expected for that case. Any other value reaches default and returns null.
            switch (tmpUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    using (UnitClient connectUnitClient = new UnitClient(tmpUnitInfo))
                    {
                        try
                        {
                            // A false return from Connect ends recovery silently, while an
                            // exception shows the connection message for that client type.
                            if (!connectUnitClient.Connect())
                            {
                                return null;
                            }
                            // The unit is recorded as the previous one in the application and the
                            // registry as soon as Connect succeeds, before its name is checked, so
                            // a mismatched unit is still remembered.
                            Program.ThisApplication.PreviousUnit = tmpUnitInfo;
                            //レジストリへ設定する
                            ConnectDataUtil.SetRegPreviousUnit(tmpUnitInfo);
                            //レジストリへログ収集接続情報を保存する
                            RegistryAccessor.SetConnectCommonDataPreviousUnit(tmpUnitInfo.ConnectCommonData);
                        }
                        catch (Exception exception)
                        {
                            UnitClientMessage.ShowConnectMessage(ownerForm, exception, tmpUnitInfo);
                            return null;
                        }
                        try
                        {
                            // If the name cannot be read it becomes Unknown, which matches none of
                            // the expected names and so leads to the mismatch message below.
                            unitName = connectUnitClient.GetUnitName();
                        }
                        catch
                        {
                            unitName = "Unknown";
                        }
                        try
                        {
                            // Disconnect failures are ignored, and the using block still disposes
                            // the client afterwards.
                            connectUnitClient.Disconnect();
                        }
                        catch
                        {
                        }
                        // The comparison is exact and case-sensitive; any other reported name
                        // shows the different-connection message and aborts recovery.
                        if (unitName != "QD81DL96")
                        {
                            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                    }
                    break;
                case Define.LOGGING_OBJECT.HSDC_UNIT:
                    // Same sequence as the first case, using the HSDC client and its own message
                    // helper for connection errors.
                    using (HSDCUnitClient connectHSDCUnitClient = new HSDCUnitClient(tmpUnitInfo))
                    {
                        try
                        {
                            if (!connectHSDCUnitClient.Connect())
                            {
                                return null;
                            }
                            Program.ThisApplication.PreviousUnit = tmpUnitInfo;
                            //レジストリへ設定する
                            ConnectDataUtil.SetRegPreviousUnit(tmpUnitInfo);
                            //レジストリへログ収集接続情報を保存する
                            RegistryAccessor.SetConnectCommonDataPreviousUnit(tmpUnitInfo.ConnectCommonData);
                        }
                        catch (Exception exception)
                        {
                            HSDCUnitClientMessage.ShowConnectMessage(ownerForm, exception, tmpUnitInfo);
                            return null;
                        }
                        try
                        {
                            unitName = connectHSDCUnitClient.GetUnitName();
                        }
                        catch
                        {
                            unitName = "Unknown";
                        }
                        try
                        {
                            connectHSDCUnitClient.Disconnect();
                        }
                        catch
                        {
                        }
                        if (unitName != "QJ71DC96")
                        {
                            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                    }
                    break;
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    // Same sequence again, using the NZ2DL client and its message helper.
                    using (UnitClient_nz connectUnitClient = new UnitClient_nz(tmpUnitInfo))
                    {
                        try
                        {
                            if (!connectUnitClient.Connect())
                            {
                                return null;
                            }
                            Program.ThisApplication.PreviousUnit = tmpUnitInfo;
                            //レジストリへ設定する
                            ConnectDataUtil.SetRegPreviousUnit(tmpUnitInfo);
                            //レジストリへログ収集接続情報を保存する
                            RegistryAccessor.SetConnectCommonDataPreviousUnit(tmpUnitInfo.ConnectCommonData);
                        }
                        catch (Exception exception)
                        {
                            UnitClientMessage_nz.ShowConnectMessage(ownerForm, exception, tmpUnitInfo);
                            return null;
                        }
                        try
                        {
                            unitName = connectUnitClient.GetUnitName();
                        }
                        catch
                        {
                            unitName = "Unknown";
                        }
                        try
                        {
                            connectUnitClient.Disconnect();
                        }
                        catch
                        {
                        }
                        if (unitName != "NZ2DL")
                        {
                            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                    }
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    // Same sequence for the RDL client, with its own connection message helper.
                    using (UnitClientRDL connectUnitClient = new UnitClientRDL(tmpUnitInfo))
                    {
                        try
                        {
                            if (!connectUnitClient.Connect())
                            {
                                return null;
                            }
                            Program.ThisApplication.PreviousUnit = tmpUnitInfo;
                            //レジストリへ設定する
                            ConnectDataUtil.SetRegPreviousUnit(tmpUnitInfo);
                            //レジストリへログ収集接続情報を保存する
                            RegistryAccessor.SetConnectCommonDataPreviousUnit(tmpUnitInfo.ConnectCommonData);
                        }
                        catch (Exception exception)
                        {
                            UnitClientMessageRDL.ShowConnectMessage(ownerForm, exception, tmpUnitInfo);
                            return null;
                        }
                        try
                        {
                            unitName = connectUnitClient.GetUnitName();
                        }
                        catch
                        {
                            unitName = "Unknown";
                        }
                        try
                        {
                            connectUnitClient.Disconnect();
                        }
                        catch
                        {
                        }
                        if (unitName != "RD81DL96")
                        {
                            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return null;
                        }
                    }
                    break;
                default:
                    return null;
            }

            GroupSetting tmpGroupSetting = null;
            // Reads the logging setting named in the saved location and returns its group setting
            // through the out parameter. The result code then decides whether recovery continues.
            LoggingSettingReader.ReadResult result = reader.GetLoggingDataList(tmp, ownerForm, out tmpGroupSetting);

            // The two switches differ only in the wording of the not-found message and in which
            // helper formats the destination. HSDC uses the label-group text and its own helper;
            // all other units use UnitClientMessage.
            if (tmpUnitInfo.SelectObject == Define.LOGGING_OBJECT.HSDC_UNIT)
            {
                switch (result)
                {
                    // These three failures end with null, and this method shows no message for
                    // them.
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;

                    case LoggingSettingReader.ReadResult.CancelAttestation:
                        // A cancelled attestation sets the application's access-restriction flag
                        // before giving up. isCancel stays false here.
                        Program.ThisApplication.bAccessRestricFlg = true;
                        return null;

                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        // The setting name is passed twice, to fill two placeholders in the
                        // resource text.
                        MessageBoxEx.Show(
                            Program.ThisApplication,
                            string.Format(Properties.Resources.VIEWER_MSG_LABEL_GROUP_SETTING_NOT_FOUND,
                                tmp.LoggingSettingName,
                                HSDCUnitClientMessage.GetDestinationString(tmpUnitInfo),
                                tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(
                            Program.ThisApplication,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                                HSDCUnitClientMessage.GetDestinationString(tmpUnitInfo), tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(Program.ThisApplication,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(Program.ThisApplication, string.Format(
                                Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                                tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                }
            }
            else
            {
                // Any result not listed, success included, falls out of the switch and recovery
                // continues.
                switch (result)
                {
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;

                    case LoggingSettingReader.ReadResult.CancelAttestation:
                        Program.ThisApplication.bAccessRestricFlg = true;
                        return null;

                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        MessageBoxEx.Show(Program.ThisApplication, string.Format(
                                Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND,
                                tmp.LoggingSettingName,
                                UnitClientMessage.GetDestinationString(tmpUnitInfo),
                                tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(Program.ThisApplication,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                            UnitClientMessage.GetDestinationString(tmpUnitInfo), tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(Program.ThisApplication,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;

                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(
                            Program.ThisApplication, string.Format(
                                Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                                tmp.LoggingSettingName),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                }
            }

            // Wraps the group setting just read; this same object is what ReadGroupSetting updates
            // from the saved node.
            GraphInfo tmpLoggingData = new GraphInfo();
            tmpLoggingData.Setting = tmpGroupSetting;

            //モニターウィンドウの読み込み
            WindowSettingReader.Conflict tmpConflict;
            // Overlays the saved window's group settings onto the freshly read setting, and
            // reports in tmpConflict which parts disagreed.
            windowReader.ReadGroupSetting(child, tmpLoggingData.Setting, out tmpConflict);

            //先に表示デバイスファイルの取得に成功しているので存在しないのは
            //うまく取得できなかった可能生がある
            if (tmpLoggingData.Setting.ShowSignalCount < 1)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }

            // Any bit of Conflict.All being set only triggers a warning. Recovery continues with
            // the merged setting, and the message names the group from its Config.
            if ((tmpConflict & WindowSettingReader.Conflict.All) != 0)
            {
                if (tmpUnitInfo.SelectObject == Define.LOGGING_OBJECT.HSDC_UNIT)
                {
                    string message = string.Format(Properties.Resources.VIEWER_MSG_FAVORITE_LABEL_GROUP_CONFLICT, tmpLoggingData.Setting.Config.Name);
                    MessageBoxEx.Show(Program.ThisApplication, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string message = string.Format(Properties.Resources.VIEWER_MSG_FAVORITE_LOGGING_CONFLICT, tmpLoggingData.Setting.Config.Name);
                    MessageBoxEx.Show(Program.ThisApplication, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // Only HSDC units prompt for real-time transfer settings; other units go straight to
            // building the window.
            if (tmpUnitInfo.SelectObject == Define.LOGGING_OBJECT.HSDC_UNIT)
            {
                string tmpDestination = string.Empty;
                // A direct Ethernet connection is shown with a fixed label and an IP-address
                // connection with its address. Any other type leaves the destination empty.
                if (tmpUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                {
                    tmpDestination = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                }
                else if (tmpUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS)
                {
                    tmpDestination = tmpUnitInfo.IPAddress.ToString();
                }

                // The dialog starts from the group's sampling type, which also decides below how
                // the dialog's SamplingCycle value is split.
                using (RealTimeTransferSettingForm realTimeTransferSetForm = new RealTimeTransferSettingForm(ownerForm, tmpDestination, tmpGroupSetting.Config.SamplingType))
                {
                    DialogResult res = realTimeTransferSetForm.ShowDialog(ownerForm);
                    // Any result other than OK, including closing the dialog, counts as a user
                    // cancel.
                    if (DialogResult.OK != res)
                    {
                        isCancel = true;
                        return null;
                    }

                    try
                    {
                        // サンプリング周期設定値
                        if (tmpGroupSetting.Config.SamplingType == SamplingType.PERIODIC_NANO)
                        {
                            // In the nano case, the dialog value is divided by 1000 and split into
                            // whole and fractional parts. For example, 1500.25 becomes 1.50025, so
                            // SamplingCycle is 1 and SamplingCycleNano is 0.50025 times
                            // 1,000,000,000, which is 500,250,000.
                            tmpGroupSetting.Config.SamplingCycle = Decimal.ToUInt32(Math.Truncate(realTimeTransferSetForm.SamplingCycle / 1000M));
                            tmpGroupSetting.Config.SamplingCycleNano = Decimal.ToUInt32(((realTimeTransferSetForm.SamplingCycle / 1000M) % 1 * 1000 * 1000 * 1000));
                        }
                        else
                        {
                            // Otherwise the value is split without scaling, so 2.5 gives
                            // SamplingCycle 2 and SamplingCycleNano 500,000,000.
                            tmpGroupSetting.Config.SamplingCycle = Decimal.ToUInt32(Math.Truncate(realTimeTransferSetForm.SamplingCycle));
                            tmpGroupSetting.Config.SamplingCycleNano = Decimal.ToUInt32(((realTimeTransferSetForm.SamplingCycle % 1) * 1000 * 1000 * 1000));
                        }


                        // 取得データ保存そう類・データ収集周期
                        tmpGroupSetting.Config.DistributionType = realTimeTransferSetForm.DistributionType;

                        // The dialog's cycle is multiplied by 1000 before it is stored, so 3
                        // becomes 3000.
                        tmpGroupSetting.Config.DistributionCycle = realTimeTransferSetForm.DistributionCycle * 1000;
                        // データ収集期間
                        tmpGroupSetting.Config.RecordNumber = realTimeTransferSetForm.RecordNumber;
                    }
                    catch
                    {
                        // Decimal.ToUInt32 throws OverflowException for values that truncate
                        // outside the UInt32 range. Any failure in this block is treated like a
                        // cancel.
                        isCancel = true;
                        return null;
                    }
                }

                // tmpGroupSetting is already the object held in tmpLoggingData.Setting, so this
                // assignment keeps the updated config in place.
                tmpLoggingData.Setting = tmpGroupSetting;
            }

            //表示位置が画面外にあった場合に見えなくなるのを避けておく
            if (trendWindow.IsDisposed.Equals(false))
            {
                // Hands the saved location and the group data to the new window; this is skipped
                // if the window is already disposed.
                trendWindow.AddNext(tmp, tmpLoggingData);
            }
            try
            {
                Rectangle rect = trendWindow.Bounds;

                // Starts from the window's current bounds, which ReadPositon may replace through
                // the ref parameter. If anything throws, the window keeps its current bounds.
                Rectangle rectSetting = new Rectangle(
                    rect.X,
                    trendWindow.Bounds.Y,
                    trendWindow.Width,
                    trendWindow.Height);

                windowReader.ReadPositon(child, ref rectSetting);

                trendWindow.SetBounds(
                    rectSetting.X, rectSetting.Y,
                    rectSetting.Width, rectSetting.Height);
            }
            catch (Exception)
            {
                // レイアウト復旧に失敗しても気にしない
            }
            // A manual start position makes the form open at the bounds set above, instead of a
            // location chosen by the system.
            trendWindow.StartPosition = FormStartPosition.Manual;
            return trendWindow;
        }
    }
}
