/*
 * Reads and restores real-time EC trend monitors that are saved as favorites in XML, where each
 * monitor node's first child is a "Trend" element. IsMath checks whether a node holds such
 * settings, and GetToolTipText builds a short label from its monitor type. RecoverWindow rebuilds
 * a RealTimeTrendWindowEC from the node in this order: read the location, connect to the ECBS
 * unit, read the monitor settings, fetch the data-science flow data from the unit, overlay the
 * saved group setting, then restore the window and dialog positions. Any failed step shows a
 * message box or does nothing visible, and then returns null.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    using Common = GalleRex.Elvivia.SW1DNN_VIEWER.Common;

    public class FavoriteAccessor : Trend.AbsFavoriteAccessor
    {
        /// <summary>
        /// モニタ情報であるか診断する。
        /// </summary>
        /// <param name="monitorNode"></param>
        /// <returns></returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // Returns true when either the RealTimeECInfo block has both MonitorType and
            // SettingType text, or the GroupSetting/GroupConfig block has both No and Name text.
            // Any exception thrown while reading is swallowed and leaves the result false.
            bool isMath = false;
            try
            {
                XmlNode trendParentNode = monitorNode.FirstChild;
                if (trendParentNode != null && trendParentNode.Name.Equals("Trend"))
                {
                    //共通モニタ情報の読み出し
                    XmlNode realTimeECInfo = GetXmlChildNode(trendParentNode, "RealTimeECInfo");
                    XmlNode monitorType = GetXmlChildNode(realTimeECInfo, "MonitorType");
                    XmlNode settingType = GetXmlChildNode(realTimeECInfo, "SettingType");
                    if (monitorType.InnerText != string.Empty && settingType.InnerText != string.Empty)
                    {
                        isMath = true;
                    }

                    //グループ設定情報の読み出し
                    XmlNode groupSetting = GetXmlChildNode(trendParentNode, "GroupSetting");
                    XmlNode groupConfig = GetXmlChildNode(groupSetting, "GroupConfig");
                    XmlNode groupNo = GetXmlChildNode(groupConfig, "No");
                    XmlNode groupName = GetXmlChildNode(groupConfig, "Name");
                    if (groupNo.InnerText != string.Empty && groupName.InnerText != string.Empty)
                    {
                        // This check runs even when the first one already succeeded, so meeting
                        // either condition is enough.
                        isMath = true;
                    }
                }

            }
            catch (System.Exception)
            {
            }
            return isMath;
        }

        /// <summary>
        /// モニタ情報からウインドウインスタンスを生成する
        /// </summary>
        /// <param name="monitorNode"></param>
        /// <param name="isCancel"></param>
        /// <returns></returns>
        /// <remarks>warning
        /// 戻り値のウインドウインスタンスは、利用者、だれかが
        /// 閉じないと、永遠に開いたままになります。
        /// </remarks>
        public override Common.Forms.AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // Returns null on every failure path and a configured, unshown window on success. The
            // caller becomes responsible for showing and closing the returned window.
            isCancel = false;
            XmlNode trendParentNode = monitorNode.FirstChild;
            if (trendParentNode != null)
            {
                trendParentNode.Name.Equals("Trend");
            }

            // ウィンドウインスタンスを生成
            RealTimeTrendWindowEC newWindow = new RealTimeTrendWindowEC();

            DataScienceFlowSettingReader dataReader = new DataScienceFlowSettingReader();

            GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader windowReader = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader();
            List<Common.LocationOfFile> locations = new List<Common.LocationOfFile>();
            windowReader.ReadLocation(trendParentNode, locations);
            // Only the first location read from the node is used, and ReadLocation must add at
            // least one. An empty list makes this indexer throw ArgumentOutOfRangeException.
            Common.LocationOfFile location = locations[0];

            LoggerUnit.LoggerUnitInfo unitInfo = new GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.LoggerUnitInfo();
            unitInfo.HostName = location.HostName;
            unitInfo.IPAddress = location.ServerAddress;
            unitInfo.ConnectionType = location.ConnectionType;
            unitInfo.SelectObject = location.SelectObject;
            // ECBS is the only handled logging object; any other SelectObject value returns null
            // before the settings are read.
            switch (unitInfo.SelectObject)
            {
                case Common.Define.LOGGING_OBJECT.ECBS:
                using (LoggerUnit.UnitClientECBS client = new LoggerUnit.UnitClientECBS(unitInfo))
                {
                    try
                    {
                        // The connection serves only as a reachability check: it is closed right
                        // after. On success the unit is recorded as the previous unit in the
                        // application, through ConnectDataUtil and in the registry.
                        bool connected = client.Connect();
                        if (connected)
                        {
                            Program.ThisApplication.PreviousUnit = unitInfo;
                            Common.ConnectDataUtil.SetRegPreviousUnit(unitInfo);
                            Common.RegistryAccessor.SetConnectCommonDataPreviousUnit(unitInfo.ConnectCommonData);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A connection exception is reported to the user against ownerForm. A
                        // plain false from Connect returns null without a message here.
                        GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClientMessageECBS.ShowConnectMessage(ownerForm, e, unitInfo);
                        return null;
                    }

                    try
                    {
                        // Errors on disconnect are ignored so that a successful check still goes
                        // ahead. The using block then disposes the client.
                        client.Disconnect();
                    }
                    catch
                    {
                    }
                }
                break;

                default:
                return null;
            }

            //リアルタイム監視設定を読み込む
            Common.Define.DATA_SCIENCE_MONITOR_TYPE monitorType = Common.Define.DATA_SCIENCE_MONITOR_TYPE.NONE;
            Common.Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType = Common.Define.DATA_SCIENCE_FLOW_SETTING_TYPE.NONE;
            Trend.Common.GroupSetting dataGroupSetting = null;
            // Fills the window's monitor type, setting type and graph-property group setting from
            // the favorite's RealTimeECInfo block. The window needs these before the flow data is
            // fetched with the same two types.
            windowReader.ReadRealTimeECInfo(trendParentNode, out monitorType, out settingType, out dataGroupSetting);

            newWindow.MonitorType = monitorType;
            newWindow.SettingType = settingType;
            newWindow.GraphPropGroupSetting = dataGroupSetting;

            //リアルタイム監視情報を取得
            GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GroupSetting gs = null;
            // Fetches the flow data from the unit at the same location and returns, through gs,
            // the group setting that the favorite is later overlaid on.
            DataScienceFlowSettingReader.ReadResult result = dataReader.GetDataScienceFlowDataList(location, ownerForm, settingType, monitorType, out gs);
            switch(result)
            {
                // These three failures return null without a message box in this method.
                case DataScienceFlowSettingReader.ReadResult.ConnectError:
                case DataScienceFlowSettingReader.ReadResult.GetDataScienceFlowSettingFail:
                case DataScienceFlowSettingReader.ReadResult.GetDataScienceFlowDataListFail:
                    return null;

                case DataScienceFlowSettingReader.ReadResult.CancelAttestation:
                    // When attestation is cancelled, the application-wide access-restriction flag
                    // is set before giving up.
                    Program.ThisApplication.bAccessRestricFlg = true;
                    return null;

                case DataScienceFlowSettingReader.ReadResult.DataScienceFlowSettingNotFound:
                    MessageBoxEx.Show(
                        Program.ThisApplication,
                        string.Format(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND, location.LoggingSettingName, GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetDestinationString(unitInfo), location.LoggingSettingName),
                        GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return null;

                case DataScienceFlowSettingReader.ReadResult.DataScienceFlowDataNotFound:
                    MessageBoxEx.Show(
                        Program.ThisApplication,
                        string.Format(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND, GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetDestinationString(unitInfo), location.LoggingSettingName),
                        GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return null;

                case DataScienceFlowSettingReader.ReadResult.ShowSignalsNotFound:
                    MessageBoxEx.Show(
                        Program.ThisApplication,
                        GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                        GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return null;

                case DataScienceFlowSettingReader.ReadResult.DisabledDisplayVersion:
                    MessageBoxEx.Show(
                        Program.ThisApplication,
                        string.Format(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION, location.LoggingSettingName),
                        GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return null;

                default:
                    // Every other result, including success, continues to the window setup.
                    break;
            }

            //上記までで問題なければロガーデータ設定を上書き
            Trend.Common.GraphInfo graphInfo = new Trend.Common.GraphInfo();
            // The group setting fetched from the unit becomes the base, and the favorite's saved
            // group configuration is applied onto it next.
            graphInfo.Setting = gs;

            //グループ設定情報を読み込む
            GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader.Conflict conflict;
            // conflict returns flags for differences between the saved group setting and the
            // fetched one.
            windowReader.ReadGroupSetting(trendParentNode, graphInfo.Setting, out conflict);
            // If the merge leaves no signal to show, the window would be empty, so the recovery is
            // abandoned with a message.
            if (graphInfo.Setting.ShowSignalCount < 1)
            {
                MessageBoxEx.Show(
                    Program.ThisApplication,
                    GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return null;
            }

            // Any bit within Conflict.All produces a warning naming the group, but the window is
            // still recovered.
            if ((conflict & GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader.Conflict.All) != 0)
            {
                string msg = string.Format(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MSG_FAVORITE_LOGGING_CONFLICT, graphInfo.Setting.Config.Name);
                MessageBoxEx.Show(
                    Program.ThisApplication,
                    msg,
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }

            //成功した場合登録する。
            if (newWindow.IsDisposed.Equals(false))
            {
                //Trendウィンドウ内に登録する。
                newWindow.AddNext(location, graphInfo);
            }

            //ウィンドウ位置情報を読み込む
            // ※グループが存在しない場合はウィンドウの位置情報がないので、新規ウィンドウ移行で初めて位置情報を書く。
            try
            {
                // The window's current bounds are passed in as the starting value, so they are
                // what ReadPositon receives by ref.
                System.Drawing.Rectangle rect = newWindow.Bounds;
                Rectangle getRect = new Rectangle(rect.X, newWindow.Bounds.Y, newWindow.Width, newWindow.Height);
                windowReader.ReadPositon(trendParentNode, ref getRect);
                newWindow.SetBounds(getRect.X, getRect.Y, getRect.Width, getRect.Height);

                // 履歴監視ダイアログの位置を読み込む
                XmlNode realTimeECInfo = GetXmlChildNode(trendParentNode, "RealTimeECInfo");
                Rectangle dialogRect = Rectangle.Empty;
                // The history dialog's rectangle starts as Rectangle.Empty and is read from the
                // RealTimeECInfo node rather than the Trend node. Any exception in either position
                // step is ignored, so the window is still returned with whatever bounds it has.
                windowReader.ReadPositon(realTimeECInfo, ref dialogRect);
                newWindow.SetHistoryWindowRectangle(dialogRect);
            }
            catch (System.Exception)
            {
            }

            // Manual start position makes Windows Forms use the bounds set above instead of
            // placing the window itself.
            newWindow.StartPosition = FormStartPosition.Manual;

            return newWindow;
        }

        /// <summary>
        /// ツールチップ文字列を取得する
        /// </summary>
        /// <param name="monitorNode"></param>
        /// <returns></returns>
        public override string GetToolTipText(XmlNode monitorNode)
        {
            // Returns an empty string when the node is not a Trend node or when ReadRealTimeECInfo
            // reports failure.
            StringBuilder ret = new StringBuilder();
            XmlNode trendParentNode = monitorNode.FirstChild;
            if (trendParentNode == null || !trendParentNode.Name.Equals("Trend"))
            {
                return ret.ToString();
            }
            GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader windowReader = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader();

            Common.Define.DATA_SCIENCE_MONITOR_TYPE monitorType = Common.Define.DATA_SCIENCE_MONITOR_TYPE.NONE;
            Common.Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType = Common.Define.DATA_SCIENCE_FLOW_SETTING_TYPE.NONE;
            Trend.Common.GroupSetting dataGroupSetting = null;
            if(!windowReader.ReadRealTimeECInfo(trendParentNode, out monitorType, out settingType, out dataGroupSetting))
            {
                return ret.ToString();
            }

            // Yields the ECBS type text followed by the mode in parentheses: the collect-monitor
            // text for REALTIME_MONITOR or the diagnosis-monitor text for
            // SIMILAR_WAVEFORM_RECOGNIZE_MONITOR. Any other monitor type leaves the string empty.
            switch(monitorType)
            {
                case Common.Define.DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR:
                    ret.Append(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_ECBS_TYPE);
                    ret.Append("(");
                    ret.Append(Properties.Resources.VIEWER_COLLECT_MONITOR);
                    ret.Append(")");
                    break;

                case Common.Define.DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR:
                    ret.Append(GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_ECBS_TYPE);
                    ret.Append("(");
                    ret.Append(Properties.Resources.VIEWER_DIAGNOSIS_MONITOR);
                    ret.Append(")");
                    break;

                default:
                    break;
            }
            return ret.ToString();
        }
    }
}
