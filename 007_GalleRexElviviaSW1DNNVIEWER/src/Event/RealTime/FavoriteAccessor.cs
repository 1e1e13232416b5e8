/*
 * Restores a real-time event monitor window from the Monitor node of a favorites XML file. IsMath
 * first checks that the node's first child is an event element whose version and type attributes
 * equal the current definitions. RecoverWindow then reads the single stored file location,
 * connects to the logging unit it names and confirms that the unit reports the name expected for
 * its type. It then checks the event condition, and only after that builds the window and
 * reapplies its bounds, sort and per-column filters. A successful connection is recorded as the
 * previous unit, both in application state and in the registry. CanRecoverWindow is a separate
 * controller-based check that the unit holds an enabled event setting.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// お気に入りの取り込みクラス(リアルタイムイベント用)
    /// </summary>
    class FavoriteAccessor : GalleRex.Elvivia.SW1DNN_VIEWER.Event.AbsFavoriteAccessor
    {

        /// <summary>
        /// 書式情報と本体情報が一致するかどうを判定します。
        /// </summary>
        /// <param name="monitorNode">お気に入りファイルのMonitorノード</param>
        /// <returns>一致している場合はtrue、それ以外はfalse</returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // Any exception, such as a missing first child or a missing version or type attribute,
            // is swallowed and leaves the result false, so a malformed node simply counts as not
            // matching.
            bool isMatch = false;
            try
            {
                if (monitorNode.FirstChild.Name.Equals("event"))
                {
                    string version = monitorNode.FirstChild.Attributes["version"].Value;
                    string type = monitorNode.FirstChild.Attributes["type"].Value;
                    if (version.Equals(Definition.Version)
                        && type.Equals(Definition.EventType))
                    {
                        isMatch = true;
                    }
                }
            }
            catch
            {
            }
            return isMatch;
        }


        /// <summary>
        /// お気に入りファイルからウィンドウを復元します。
        /// </summary>
        /// <param name="ownerForm">起動元フォーム情報</param>
        /// <param name="monitorNode">お気に入りファイルのMonitorノード</param>
        /// <param name="isCancel">キャンセルフラグ</param>
        /// <returns>復元したウィンドウ</returns>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {

            // キャンセルフラグ初期化
            isCancel = false;

            // The decoder is built with the application's internal encoding and is used only for
            // the column filter strings further down.
            Base64Util baseUtil = new Base64Util(Define.internalEncoding);

            // ファイル情報ノードを取得
            XmlNode locationsNode = GetXmlChildNode(monitorNode.FirstChild, "locations");
            // A real-time event window follows exactly one location; zero or several location
            // entries make the favorite unrecoverable, and null is returned.
            if (locationsNode.ChildNodes.Count != 1)
            {
                return null;
            }
            XmlNode locationNode = locationsNode.ChildNodes[0];

            // This location supplies the connection settings copied into connectUnit and is also
            // the file later assigned to the window.
            LocationOfFile file = GetLocationFromNode(locationNode);

            // イベント収集UNIT情報生成
            LoggerUnitInfo connectUnit = new LoggerUnitInfo();
            connectUnit.ConnectionType = file.ConnectionType;
            connectUnit.HostName = file.HostName;
            connectUnit.IPAddress = file.ServerAddress;
            connectUnit.SelectObject = file.SelectObject;

            // ユニットのタイプを確認
            string unitName = string.Empty;

            // Each unit type has its own client and message helper, but the three branches follow
            // the same steps: connect, record the unit as previous, read its name, disconnect, and
            // compare the name with the literal that type must report.
            if (connectUnit.SelectObject == Define.LOGGING_OBJECT.LOGGER_UNIT)
            {
                using (UnitClient viewerUnit = new UnitClient(connectUnit))
                {
                    bool isConnected;
                    try
                    {
                        // A false return aborts quietly, while an exception shows the
                        // type-specific connection message before null is returned.
                        isConnected = viewerUnit.Connect();
                        if (isConnected == false)
                        {
                            return null;
                        }
                        // 前回使用したユニットを記録
                        Program.ThisApplication.PreviousUnit = connectUnit;
                        // The unit is stored in memory first, then in the registry together with
                        // its common connection data. This happens before the name check, so a
                        // unit rejected below still stays recorded as previous.
                        ConnectDataUtil.SetRegPreviousUnit(connectUnit);
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(connectUnit.ConnectCommonData);

                    }
                    catch (Exception ex)
                    {
                        UnitClientMessage.ShowConnectMessage(ownerForm, ex, connectUnit);
                        return null;
                    }
                    try
                    {
                        unitName = viewerUnit.GetUnitName();
                    }
                    catch
                    {
                        // With the "Unknown" fallback, a failed name query can never equal the
                        // expected literal, so it ends in the mismatch message rather than in an
                        // exception.
                        unitName = "Unknown";
                    }
                    
					// Disconnect errors are ignored because the name has already been read; the
					// using block still disposes the client afterwards.
					try
					{
						viewerUnit.Disconnect();
					}
					catch { }
                    
					// A reachable unit of a different type is rejected with an information box and
					// null, before any window is built.
					if (unitName != "QD81DL96")
                    {
                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return null;
                    }
                }
            }
            else if (connectUnit.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
            {
                // Same sequence as the branch above, but with the NZ2DL client, its message helper
                // and its own expected name literal.
                using (UnitClient_nz viewerUnit = new UnitClient_nz(connectUnit))
                {
                    bool isConnected;
                    try
                    {
                        isConnected = viewerUnit.Connect();
                        if (isConnected == false)
                        {
                            return null;
                        }

                        // 前回使用したユニットを記録
                        Program.ThisApplication.PreviousUnit = connectUnit;
                        ConnectDataUtil.SetRegPreviousUnit(connectUnit);
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(connectUnit.ConnectCommonData);
                    }
                    catch (Exception ex)
                    {
                        UnitClientMessage_nz.ShowConnectMessage(ownerForm, ex, connectUnit);
                        return null;
                    }
                    try
                    {
                        unitName = viewerUnit.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }

					try
					{
						viewerUnit.Disconnect();
					}
					catch { }

					if (unitName != "NZ2DL")
                    {
                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return null;
                    }
                }
            }
            else if (connectUnit.SelectObject == Define.LOGGING_OBJECT.RDL)
            {
                // Same sequence again, with the RDL client and its message helper.
                using (UnitClientRDL viewerUnit = new UnitClientRDL(connectUnit))
                {
                    bool isConnected;
                    try
                    {
                        isConnected = viewerUnit.Connect();
                        if (isConnected == false)
                        {
                            return null;
                        }

                        // 前回使用したユニットを記録
                        Program.ThisApplication.PreviousUnit = connectUnit;
                        ConnectDataUtil.SetRegPreviousUnit(connectUnit);
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(connectUnit.ConnectCommonData);
                    }
                    catch (Exception ex)
                    {
                        UnitClientMessageRDL.ShowConnectMessage(ownerForm, ex, connectUnit);
                        return null;
                    }
                    try
                    {
                        unitName = viewerUnit.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    try
                    {
                        viewerUnit.Disconnect();
                    }
                    catch { }

                    if (unitName != "RD81DL96")
                    {
                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return null;
                    }
                }
            }
            else
            {
                // A SelectObject value that matches none of the three types stops here, before any
                // connection is attempted.
                return null;
            }

            // イベント条件取得
            EventSettingReader eventSettingReader = new EventSettingReader();
            // The result is typed as object, so it is compared with false through Equals: a boxed
            // false aborts the restore, and any other value lets it continue.
            object getEventCondition = eventSettingReader.CheckEventCondition(file, ownerForm);

            // イベント条件取得のエラー判定
            if (getEventCondition.Equals(false))
            {
                return null;
            }

            // ウィンドウ生成
            RealTimeEventWindow window = new RealTimeEventWindow();
            // ファイル情報の復元
            window.File = file;

            // ウィンドウ領域復元
            XmlNode posNode = GetXmlChildNode(monitorNode.FirstChild, "position");
            // The stored attributes give position and size directly; for example, x=100, y=50,
            // width=640 and height=480 place the window's top-left corner at (100,50) with a size
            // of 640 by 480.
            window.SetBounds(Convert.ToInt32(posNode.Attributes["x"].Value),
                             Convert.ToInt32(posNode.Attributes["y"].Value),
                             Convert.ToInt32(posNode.Attributes["width"].Value),
                             Convert.ToInt32(posNode.Attributes["height"].Value));

            // A Manual start position keeps the restored location; under the default setting,
            // Windows Forms chooses where the form appears when it is shown.
            window.StartPosition = FormStartPosition.Manual;

            // ソート情報を反映
            XmlNode sortNode = GetXmlChildNode(monitorNode.FirstChild, "sort");
            // The value of the sort attribute is handed to the window unchanged.
            window.SetSortString(sortNode.Attributes["value"].Value);

            // フィルタ情報を反映
            XmlNode columnsNode = GetXmlChildNode(monitorNode.FirstChild, "cols");
            // Each cols child names one column and carries its filter text, and the filters are
            // applied one column at a time in document order.
            foreach (XmlNode columnNode in columnsNode.ChildNodes)
            {
                string columnName = columnNode.Attributes["name"].Value;
                string filter = columnNode.Attributes["filter"].Value;
                // バージョン１.２２までは暗号化されていないので対応する
                try
                {
                    // If the value is not valid encoded text, Decode throws and the raw attribute
                    // value is kept, so both encoded and plain filters are restored.
                    filter = baseUtil.Decode(filter);
                }
                catch { }
                window.SetFilterString(columnName, filter);
            }

            // フィルタ情報の復元(1.28～)
            XmlNode filterNode = GetXmlChildNode(monitorNode.FirstChild, "filter");
            // The filter node is optional; when it is absent, the window's filter visibility is
            // left as the window set it.
            if (filterNode != null)
            {
                window.SetFilterVisibleString(filterNode.Attributes["visible"].Value);
            }

            return window;
        }

        /// <summary>
        /// ユニットへの接続を行い、記録されたイベント設定情報をユニット側と比較する
        /// </summary>
        /// <param name="ownerForm">起動元フォーム情報</param>
        /// <param name="file">ファイル情報</param>
        /// <returns>処理が実行されたかどうか</returns>
        private bool CanRecoverWindow(Control ownerForm, LocationOfFile file)
        {
            // The controller is disposed when the block ends, on every return path, including the
            // early false returns.
            using (RealTimeController controller = new RealTimeController(ownerForm))
            {
                // 接続
                try
                {
                    // Any connection failure is reported only as false, and no message is shown
                    // here.
                    controller.Connect(file);
                }
                catch
                {
                    return false;
                }

                // Unlike RecoverWindow, the final else sends every SelectObject other than NZ2DL
                // and RDL down the UnitClient path instead of rejecting it.
                if (file.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
                {
                    // 収集データを参照するための情報を取得：NZ2DL
                    UnitClient_nz.EventCondition condition = controller.GetEventCondition_nz(file);
                    // A null condition means none could be read, and false is returned without a
                    // message.
                    if (condition == null)
                    {
                        return false;
                    }
                    if (condition.Enable.Equals(false))
                    {
                        // This LoggerUnitInfo is assembled from the file's host, address and
                        // connection type only to build the destination text; the message also
                        // names the file's logging setting.
                        LoggerUnitInfo targetUnit = new LoggerUnitInfo();
                        targetUnit.HostName = file.HostName;
                        targetUnit.IPAddress = file.ServerAddress;
                        targetUnit.ConnectionType = file.ConnectionType;
                        MessageBoxEx.Show(ownerForm,
                            string.Format(Properties.Resources.VIEWER_MSG_EVENT_SETTING_NOT_FOUND, file.LoggingSettingName, UnitClientMessage_nz.GetDestinationString(targetUnit)),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else if (file.SelectObject == Define.LOGGING_OBJECT.RDL)
                {
                    // 収集データを参照するための情報を取得：RD81DL96
                    UnitClientRDL.EventCondition condition = controller.GetEventConditionRDL(file);
                    // Same checks as the NZ2DL branch, using the RDL condition type and its
                    // message helper.
                    if (condition == null)
                    {
                        return false;
                    }
                    if (condition.Enable.Equals(false))
                    {
                        LoggerUnitInfo targetUnit = new LoggerUnitInfo();
                        targetUnit.HostName = file.HostName;
                        targetUnit.IPAddress = file.ServerAddress;
                        targetUnit.ConnectionType = file.ConnectionType;
                        MessageBoxEx.Show(ownerForm,
                            string.Format(Properties.Resources.VIEWER_MSG_EVENT_SETTING_NOT_FOUND, file.LoggingSettingName, UnitClientMessageRDL.GetDestinationString(targetUnit)),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    // 収集データを参照するための情報を取得：QD81DL96
                    UnitClient.EventCondition condition = controller.GetEventCondition(file);
                    if (condition == null)
                    {
                        return false;
                    }
                    if (condition.Enable.Equals(false))
                    {
                        LoggerUnitInfo targetUnit = new LoggerUnitInfo();
                        targetUnit.HostName = file.HostName;
                        targetUnit.IPAddress = file.ServerAddress;
                        targetUnit.ConnectionType = file.ConnectionType;
                        MessageBoxEx.Show(ownerForm,
                            string.Format(Properties.Resources.VIEWER_MSG_EVENT_SETTING_NOT_FOUND, file.LoggingSettingName, UnitClientMessage.GetDestinationString(targetUnit)),
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }

            // True is reached only when the connection succeeded and the unit's event condition
            // exists and is enabled.
            return true;
        }

    }
}
