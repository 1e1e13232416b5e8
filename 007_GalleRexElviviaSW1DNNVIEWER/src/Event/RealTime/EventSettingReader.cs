using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// リアルタイムイベントのイベント設定をユニットから読み、モニタできるか確認します。
    /// </summary>
    public class EventSettingReader
    {
        /// <summary>
        /// 指定のイベント設定がユニットにあり有効かどうか確認します（無いときはメッセージを出す）。
        /// </summary>
        public bool CheckEventCondition(LocationOfFile location, Control owner)
        {
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.HostName = location.HostName;
            loggerUnitInfo.IPAddress = location.ServerAddress;
            loggerUnitInfo.ConnectionType = location.ConnectionType;
            loggerUnitInfo.SelectObject = location.SelectObject;

            // The client class follows the unit kind. An unknown kind returns false before any
            // connection is made, and no message is shown.
            UnitClient unitClient;
            switch (location.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    unitClient = new UnitClient(loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    unitClient = new UnitClient_nz(loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    unitClient = new UnitClientRDL(loggerUnitInfo);
                    break;
                default:
                    return false;
            }

            // The using block disposes the client on every return below, including the failure
            // paths.
            using (unitClient)
            {
                LoggingSettingInfo[] eventSetting;
                try
                {
                    // A false result from Connect returns without a message; only an exception
                    // shows one.
                    if (!unitClient.Connect())
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    ShowMessage(owner, e, loggerUnitInfo, true);
                    return false;
                }
                try
                {
                    // A false result is treated as having no settings, so the user sees the "no
                    // event setting" message instead of an error.
                    if (!unitClient.GetEventSetting(out eventSetting))
                    {
                        eventSetting = new LoggingSettingInfo[0];
                    }
                }
                catch (Exception e)
                {
                    ShowMessage(owner, e, loggerUnitInfo, false);
                    return false;
                }

                if (eventSetting.Length == 0)
                {
                    MessageUtil.ShowInformationMessage(owner, Properties.Resources.VIEWER_MSG_EVENT_SETTING_NONE);
                    return false;
                }
                // Only an enabled setting with the same number matches, so a disabled setting with
                // that number is reported as not found.
                LoggingSettingInfo setting = Array.Find(eventSetting, info => info.Enabled && info.No == location.LoggingSettingNo);
                if (setting == null)
                {
                    MessageUtil.ShowInformationMessage(owner, string.Format(Properties.Resources.VIEWER_MSG_EVENT_SETTING_NOT_FOUND,
                        location.LoggingSettingName, UnitClientMessage.GetDestinationString(loggerUnitInfo)));
                    return false;
                }
                // The unit's current name is written back into location, so callers show the name
                // the unit holds now.
                location.LoggingSettingName = setting.Name;
                return true;
            }
        }

        /// <summary>ユニットの種類に合ったメッセージを出します。</summary>
        private static void ShowMessage(Control owner, Exception e, LoggerUnitInfo loggerUnitInfo, bool connect)
        {
            // The connect flag picks between the connect-failure and request-failure messages. Any
            // kind not listed uses the generic UnitClientMessage.
            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    if (connect) UnitClientMessage_nz.ShowConnectMessage(owner, e, loggerUnitInfo); else UnitClientMessage_nz.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    if (connect) UnitClientMessageRDL.ShowConnectMessage(owner, e, loggerUnitInfo); else UnitClientMessageRDL.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                    break;
                default:
                    if (connect) UnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo); else UnitClientMessage.ShowExecRequestMessage(owner, e, loggerUnitInfo);
                    break;
            }
        }
    }
}
