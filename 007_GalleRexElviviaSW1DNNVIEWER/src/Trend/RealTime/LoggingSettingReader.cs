/*
 * Reads one logging setting from a connected logging unit and turns it into a GroupSetting that
 * the real-time trend view can display. The single public method picks one of four client types
 * from the location's selected object. For that unit it connects, checks the reported unit name,
 * reads the logging setting table and finds the requested setting number. It then fetches the data
 * or label list, disconnects, and builds the group setting. Base settings are applied to a copy,
 * and the result is only kept if at least one signal can be shown.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
	/// <summary>
	/// Holds no state; each call to GetLoggingDataList opens and closes its own unit connection, so
	/// one instance can be reused for many reads.
	/// </summary>
	public class LoggingSettingReader
	{
		/// <summary>
		/// Result codes for GetLoggingDataList; every value except OK goes with a null group
		/// setting, and most failures have already shown a message box to the user before
		/// returning.
		/// </summary>
		public enum ReadResult {
			OK,							// 取得成功
			ConnectError,				// 接続エラー
			CancelAttestation,			// 認証未処地
			GetLoggingFail,				// ロギングフォルダ情報取得失敗
			LoggingNotFound,			// 指定のロギングがない
			GetLoggingDataListFail,		// ロギングデータリスト取得失敗
			LoggingDataNotFound,		// ロギングデータファイルがない
			ShowSignalsNotFound,        // 表示可能なシグナルなし
			DisabledDisplayVersion      // 使用できないバージョンです.
		}

		public LoggingSettingReader()
		{
		}

        /// <summary>
        /// Returns OK and a filled group setting, or a failure code with gs left null. It may also
        /// rename location.LoggingSettingName to the name the unit reports, so the caller's
        /// location is changed as a side effect.
        /// </summary>
        public ReadResult GetLoggingDataList(
            LocationOfFile location,
            Control owner,
            out GroupSetting gs)
        {
            // Set first so that every early return inside the unit branches hands back null.
            gs = null;
            // Filled by the unit branch: the logging data list for most units, or the label name
            // list for the HSDC unit; GroupSettingFactory builds the signals from it.
            ArrayList list = null;
            // Code page reported by the unit; it ends up in the group setting and config and
            // decides whether UTF-16LE handling is switched on.
            int CodePage = 0;
            ModuleInfo info = null;
            // Only the HSDC branch replaces this; the other unit types pass an empty
            // LabelGroupInfo into the config.
            LabelGroupInfo labelGroupInfo = new LabelGroupInfo();
            // Only the HSDC branch sets a sampling type; every other unit type leaves it at 0.
            int samplingType = 0;

            // Set to "Unknown" when reading the name throws, which can never equal an expected
            // name, so an unreadable name is treated as the wrong unit.
            string unitName = string.Empty;
            // All four branches follow the same order: connect, check the unit name, read
            // settings, find the setting, resolve module info, read the list, disconnect. They
            // differ in client class, expected name, module key and error texts.
            if (location.SelectObject == Define.LOGGING_OBJECT.LOGGER_UNIT)
            {
                // Connection data is copied from the location into a fresh LoggerUnitInfo, so the
                // client never writes back into the caller's location.
                LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                loggerUnitInfo.HostName = location.HostName;
                loggerUnitInfo.IPAddress = location.ServerAddress;
                loggerUnitInfo.ConnectionType = location.ConnectionType;
                loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT;

                // The using block disposes the client on every return inside the branch, including
                // those that skip the explicit Disconnect call.
                using (UnitClient unitClient = new UnitClient(loggerUnitInfo))
                {
                    bool ret = false;

                    try
                    {
                        // A false result from Connect, as opposed to an exception, is reported as
                        // CancelAttestation and shows no message here.
                        if (!unitClient.Connect())
                        {
                            return ReadResult.CancelAttestation;
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from Connect are shown through the client's own message
                        // helper and mapped to ConnectError.
                        UnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo);
                        return ReadResult.ConnectError;
                    }

                    try
                    {
                        unitName = unitClient.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    // The unit must report exactly this name; a different unit at the same address
                    // gets the "different unit" message and the CancelAttestation result.
                    if (unitName != "QD81DL96")
                    {
                        MessageBoxEx.Show(owner, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.CancelAttestation;
                    }

                    LoggingSettingInfo[] loggingSetting = null;
                    try
                    {
                        // Gives both the whole setting table and the unit's code page; the code
                        // page is kept even though only one entry is used.
                        ret = unitClient.GetLoggingSetting(out loggingSetting, out CodePage);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessage.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingFail;
                    }
                    // A false return means the unit answered but refused; the firewall hint is
                    // added only for the direct Ethernet connection type.
                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_SETTING_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.QD81DL96_ETHER_DIRECT)
                        {
                            errorMsg += ("\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL);
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingFail;
                    }

                    string loggingSettingName = string.Empty;
                    int displayVersion = 0;
                    // The first entry that is enabled and has the requested number wins; disabled
                    // entries with the same number are skipped.
                    for (int i = 0; i < loggingSetting.Length; i++)
                    {
                        if (loggingSetting[i].Enabled && loggingSetting[i].No == location.LoggingSettingNo)
                        {
                            loggingSettingName = loggingSetting[i].Name;
                            displayVersion = loggingSetting[i].DisplayVersion;
                            break;
                        }
                    }
                    // An empty name is the "not found" marker, so an enabled entry whose name is
                    // empty is also reported as LoggingNotFound.
                    if (loggingSettingName == string.Empty)
                    {
                        unitClient.Disconnect();
                        return ReadResult.LoggingNotFound;
                    }

                    // Module info is looked up by a fixed key for this unit type and the setting's
                    // display version; a null result means this viewer cannot show that version.
                    info = ModuleInfoManagement.GetModuleInfoRealtime("HSDL", displayVersion);
                    if (info == null)
                    {
                        return ReadResult.DisabledDisplayVersion;
                    }

                    // Keeps the caller's location in step with the name stored on the unit, since
                    // the config name is later taken from location.
                    if (!location.LoggingSettingName.Equals(loggingSettingName))
                    {
                        location.LoggingSettingName = loggingSettingName;
                    }
                    try
                    {
                        // The list is requested by setting number, not by name.
                        ret = unitClient.GetLoggingDataList(location.LoggingSettingNo, out list);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessage.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    // Disconnect comes before the result checks, so the message boxes below appear
                    // after the link is closed; LoggerUnitInfo is still read from the client
                    // afterwards.
                    unitClient.Disconnect();

                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_DATA_LIST_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.QD81DL96_ETHER_DIRECT)
                        {
                            errorMsg += ("\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL);
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    // A successful call that returns no items is treated as "no data files" rather
                    // than as an error message.
                    if (list == null || list.Count < 1)
                    {
                        return ReadResult.LoggingDataNotFound;
                    }
                }
            }
            else if(location.SelectObject == Define.LOGGING_OBJECT.HSDC_UNIT)
            {
                // The HSDC unit reads label names instead of logging data files and also takes the
                // label name size and sampling type from the matched setting.
                LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                loggerUnitInfo.HostName = location.HostName;
                loggerUnitInfo.IPAddress = location.ServerAddress;
                loggerUnitInfo.ConnectionType = location.ConnectionType;
                loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.HSDC_UNIT;

                using (HSDCUnitClient unitClient = new HSDCUnitClient(loggerUnitInfo))
                {
                    bool ret = false;

                    try
                    {
                        if (!unitClient.Connect())
                        {
                            return ReadResult.CancelAttestation;
                        }
                    }
                    catch (Exception e)
                    {
                        HSDCUnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo);
                        return ReadResult.ConnectError;
                    }

                    try
                    {
                        unitName = unitClient.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    // Same name check as the other branches, with the name expected from this unit
                    // type.
                    if (unitName != "QJ71DC96")
                    {
                        MessageBoxEx.Show(owner, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.CancelAttestation;
                    }

                    LoggingSettingInfo[] loggingSetting = null;
                    try
                    {
                        ret = unitClient.GetLoggingSetting(out loggingSetting, out CodePage);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        HSDCUnitClientMessage.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingFail;
                    }
                    if (!ret)
                    {
                        // This branch uses the label group texts for its error messages, not the
                        // logging setting texts.
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LABEL_GROUP_SETTING_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                        {
                            errorMsg += ("\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL);
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingFail;
                    }

                    string loggingSettingName = string.Empty;
                    int displayVersion = 0;
                    // Label name size of the matched setting; it is passed to GetLabelNameList so
                    // the unit's names can be split and decoded.
                    int samplingNameSize = 0;
                    for (int i = 0; i < loggingSetting.Length; i++)
                    {
                        if (loggingSetting[i].Enabled && loggingSetting[i].No == location.LoggingSettingNo)
                        {
                            loggingSettingName = loggingSetting[i].Name;
                            samplingNameSize = loggingSetting[i].LabelNameSize;
                            displayVersion = loggingSetting[i].DisplayVersion;
                            // The only place samplingType is set; it reaches
                            // gs.Config.SamplingType below.
                            samplingType = loggingSetting[i].SamplingType;
                            break;
                        }
                    }
                    if (loggingSettingName == string.Empty)
                    {
                        unitClient.Disconnect();
                        return ReadResult.LoggingNotFound;
                    }

                    info = ModuleInfoManagement.GetModuleInfoRealtime("HSDC", displayVersion);
                    if (info == null)
                    {
                        return ReadResult.DisabledDisplayVersion;
                    }

                    if(!location.LoggingSettingName.Equals(loggingSettingName))
                    {
                        location.LoggingSettingName = loggingSettingName;
                    }
                    try
                    {
                        // Uses the code page from GetLoggingSetting to decode label names and
                        // returns the label group info that replaces the empty default.
                        ret = unitClient.GetLabelNameList(CodePage, samplingNameSize, loggingSettingName, out list, out labelGroupInfo);
                        // 1200 (UTF-16LE) is turned into 65001 (UTF-8) only after the label list
                        // was read with 1200. As a result, the UTF-16LE flag below is never set
                        // for this unit; for example, a unit reporting 1200 ends with
                        // CurrentCodePage 65001 and IsApplyUTF16LE left false.
                        if (CodePage == 1200)
                        {
                            CodePage = 65001;
                        }
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        HSDCUnitClientMessage.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    // Disconnect happens before the result checks, as in the other branches.
                    unitClient.Disconnect();

                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LABEL_GROUP_LIST_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                        {
                            errorMsg += ("\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL);
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    // An empty label list ends the read with LoggingDataNotFound.
                    if (list == null || list.Count < 1)
                    {
                        return ReadResult.LoggingDataNotFound;
                    }
                }
            }
            else if (location.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
            {
                // The NZ2DL branch mirrors the first branch step by step, with its own client and
                // message helper classes.
                LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                loggerUnitInfo.HostName = location.HostName;
                loggerUnitInfo.IPAddress = location.ServerAddress;
                loggerUnitInfo.ConnectionType = location.ConnectionType;
                loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.NZ2DL_UNIT;
                

                using (UnitClient_nz unitClient = new UnitClient_nz(loggerUnitInfo))
                {
                    bool ret = false;

                    try
                    {
                        if (!unitClient.Connect())
                        {
                            return ReadResult.CancelAttestation;
                        }
                    }
                    catch (Exception e)
                    {
                        UnitClientMessage_nz.ShowConnectMessage(owner, e, loggerUnitInfo);
                        return ReadResult.ConnectError;
                    }

                    try
                    {
                        unitName = unitClient.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    // This branch expects its own unit name string.
                    if (unitName != "NZ2DL")
                    {
                        MessageBoxEx.Show(owner, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.CancelAttestation;
                    }

                    LoggingSettingInfo[] loggingSetting = null;
                    try
                    {
                        ret = unitClient.GetLoggingSetting(out loggingSetting, out CodePage);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessage_nz.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingFail;
                    }
                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_SETTING_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                        {
                            errorMsg += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingFail;
                    }

                    string loggingSettingName = string.Empty;
                    int displayVersion = 0;
                    for (int i = 0; i < loggingSetting.Length; i++)
                    {
                        if (loggingSetting[i].Enabled && loggingSetting[i].No == location.LoggingSettingNo)
                        {
                            loggingSettingName = loggingSetting[i].Name;
                            displayVersion = loggingSetting[i].DisplayVersion;
                            break;
                        }
                    }
                    if (loggingSettingName == string.Empty)
                    {
                        unitClient.Disconnect();
                        return ReadResult.LoggingNotFound;
                    }

                    info = ModuleInfoManagement.GetModuleInfoRealtime("NZ2DL", displayVersion);
                    if (info == null)
                    {
                        return ReadResult.DisabledDisplayVersion;
                    }

                    if (!location.LoggingSettingName.Equals(loggingSettingName))
                    {
                        location.LoggingSettingName = loggingSettingName;
                    }
                    try
                    {
                        ret = unitClient.GetLoggingDataList(location.LoggingSettingNo, out list);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessage_nz.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    unitClient.Disconnect();

                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_DATA_LIST_FAILED;
                        // For a failed list read, the firewall hint is added for either of two
                        // direct Ethernet connection types; the setting read failure above checks
                        // only one.
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.QD81DL96_ETHER_DIRECT || unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                        {
                            errorMsg += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    if (list == null || list.Count < 1)
                    {
                        return ReadResult.LoggingDataNotFound;
                    }
                }
            }
            else if (location.SelectObject == Define.LOGGING_OBJECT.RDL)
            {
                // The RDL branch follows the same steps but reads the code page a second time
                // together with the data list.
                LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                loggerUnitInfo.HostName = location.HostName;
                loggerUnitInfo.IPAddress = location.ServerAddress;
                loggerUnitInfo.ConnectionType = location.ConnectionType;
                loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.RDL;

                using (UnitClientRDL unitClient = new UnitClientRDL(loggerUnitInfo))
                {
                    bool ret = false;

                    try
                    {
                        if (!unitClient.Connect())
                        {
                            return ReadResult.CancelAttestation;
                        }
                    }
                    catch (Exception e)
                    {
                        UnitClientMessageRDL.ShowConnectMessage(owner, e, loggerUnitInfo);
                        return ReadResult.ConnectError;
                    }

                    try
                    {
                        unitName = unitClient.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    if (unitName != "RD81DL96")
                    {
                        MessageBoxEx.Show(owner, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.CancelAttestation;
                    }

                    LoggingSettingInfo[] loggingSetting = null;
                    try
                    {
                        ret = unitClient.GetLoggingSetting(out loggingSetting, out CodePage);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessageRDL.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingFail;
                    }
                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_SETTING_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                        {
                            errorMsg += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingFail;
                    }

                    string loggingSettingName = string.Empty;
                    int displayVersion = 0;
                    for (int i = 0; i < loggingSetting.Length; i++)
                    {
                        if (loggingSetting[i].Enabled && loggingSetting[i].No == location.LoggingSettingNo)
                        {
                            loggingSettingName = loggingSetting[i].Name;
                            displayVersion = loggingSetting[i].DisplayVersion;
                            break;
                        }
                    }
                    if (loggingSettingName == string.Empty)
                    {
                        unitClient.Disconnect();
                        return ReadResult.LoggingNotFound;
                    }

                    info = ModuleInfoManagement.GetModuleInfoRealtime("RDL", displayVersion);
                    if (info == null)
                    {
                        return ReadResult.DisabledDisplayVersion;
                    }

                    if (!location.LoggingSettingName.Equals(loggingSettingName))
                    {
                        location.LoggingSettingName = loggingSettingName;
                    }
                    try
                    {
                        // This overload writes CodePage again, so the value from the list read
                        // replaces the one from GetLoggingSetting.
                        ret = unitClient.GetLoggingDataList(location.LoggingSettingNo, out list, out CodePage);
                    }
                    catch (Exception e)
                    {
                        unitClient.Disconnect();
                        UnitClientMessageRDL.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    unitClient.Disconnect();

                    if (!ret)
                    {
                        string errorMsg = Properties.Resources.VIEWER_MSG_GET_LOGGING_DATA_LIST_FAILED;
                        if (unitClient.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                        {
                            errorMsg += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                        }
                        MessageBoxEx.Show(owner, errorMsg,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return ReadResult.GetLoggingDataListFail;
                    }
                    if (list == null || list.Count < 1)
                    {
                        return ReadResult.LoggingDataNotFound;
                    }
                }
            }
            else
            {
                // Any other selected object is reported as ConnectError without trying a
                // connection or showing a message.
                return ReadResult.ConnectError;
            }

            // Reached only when a branch has filled a non-empty list and resolved module info.
            gs = GroupSettingFactory.CreateInstance(list);
            gs.CurrentCodePage = CodePage;
            // Encoding.Unicode.CodePage is 1200. The flag is set only when the final code page is
            // 1200, which the HSDC remapping above rules out.
            if(CodePage == Encoding.Unicode.CodePage)
            {
                gs.IsApplyUTF16LE = true;
            }
            // No and Name come from location, which has already been updated with the unit's name
            // for that setting.
            gs.Config.No             = location.LoggingSettingNo;
            gs.Config.Name           = location.LoggingSettingName;
            gs.Config.LoggingObject  = location.SelectObject;
            gs.Config.GroupInfo      = labelGroupInfo;
            gs.Config.SamplingType = samplingType;

            // The connection fields and module info are written only when Config is a
            // LoggingConfig; for other config types they stay unset.
            LoggingConfig config = gs.Config as LoggingConfig;
            if (config != null)
            {
                config.HostName = location.HostName;
                config.IPAddress = location.ServerAddress;
                config.ConnectionType = location.ConnectionType;
                config.ModuleInfo = info;
                config.ReadCodePage = CodePage;
            }

            // Base settings are applied to an empty copy so that a failed Apply leaves gs as it
            // was built from the unit.
            GroupSetting gsEdit = GroupSettingFactory.CreateInstance(new System.Collections.ArrayList());
			gsEdit.Copy(gs);	// ベース設定の初期化
			// Only a SUCCESS result is copied back into gs; any other result silently keeps the
			// unapplied settings.
			BaseSettingControll.RESULT result = BaseSettingControll.Apply(gsEdit);
			if (result == BaseSettingControll.RESULT.SUCCESS)
			{
				gs.Copy(gsEdit);
			}
            // Recomputes which signals are shown after the base settings, so ShowSignalCount
            // reflects the final state.
            gs.UpdateShowSignals();
            // With no displayable signal the group setting is dropped and the caller gets null
            // with ShowSignalsNotFound.
            if (gs.ShowSignalCount < 1)
            {
                gs = null;
                return ReadResult.ShowSignalsNotFound;
            }
            return ReadResult.OK;
        }
	}
}
