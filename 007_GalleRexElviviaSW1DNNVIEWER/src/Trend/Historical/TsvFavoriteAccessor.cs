/*
 * Restores a historical trend window from a saved favorite whose group settings are marked as TSV
 * format. IsMath checks the Trend/GroupSetting/GroupConfig/FormatType path of the saved XML to
 * decide whether this accessor applies. RecoverWindow reads the saved file locations and may first
 * check that the logging unit behind the first location is the expected model. It then loads each
 * location through one shared LoggingTsvReader into a new HistoricalTrendWindow, applies the saved
 * group settings and restores the saved window bounds. Problems are shown to the user in message
 * boxes, and null is returned whenever no window should be opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    /// <summary>
    /// Format-specific favorite accessor; GetXmlChildNode, used below, comes from its base classes.
    /// </summary>
    public class TsvFavoriteAccessor : AbsFavoriteAccessor
    {
        ///******************************************************************
        // * メソッド
        // ******************************************************************/
        /// <summary>
        /// グループ設定ファイルの書式形式を判定する
        /// </summary>
        /// <param name="monitorNode">ウィンドウ情報が格納されたXmlの根Node</param>
        /// <returns>true:TSV形式 false:それ以外</returns>
        public override Boolean IsMath(XmlNode monitorNode)
        {
            // Defaults to false, so any exception raised while walking the node path, which the
            // empty catch below swallows, yields "not TSV".
            Boolean ret = false;

            try
            {
                // Only the first child of the monitor node is examined, and its name must be
                // exactly "Trend"; a favorite whose Trend element is not first is treated as
                // another format.
                XmlNode trendNode = monitorNode.FirstChild;
                if (trendNode != null && trendNode.Name.Equals("Trend")) {
                    XmlNode groupSettingNode = GetXmlChildNode(trendNode, "GroupSetting");
                    XmlNode baseInfoNode = GetXmlChildNode(groupSettingNode, "GroupConfig");
                    XmlNode formatTypeNode = GetXmlChildNode(baseInfoNode, "FormatType");

                    // Compares against the enum member's name text, so the stored value must match
                    // Define.FormatType.Tsv.ToString() exactly, including case.
                    if (formatTypeNode.InnerText.Equals(Define.FormatType.Tsv.ToString())) {
                        ret = true;
                    }
                }
            }
            catch (System.Exception) { }

            return ret;
        }
        /// <summary>
        /// Builds the window in three stages: an optional unit identity check against the first
        /// saved location, per-location loading into nWindow, then restoring the position. isCancel
        /// is reset at the start of every loop pass and set only when a download is cancelled, so
        /// on return it describes just the last pass that ran. Returns null on a failed unit check
        /// or when no location was added to the window.
        /// </summary>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out Boolean isCancel)
        {
            isCancel = false;

            XmlNode windowAttributeNode = monitorNode.FirstChild;

            HistoricalTrendWindow nWindow = new HistoricalTrendWindow();
            LoggingTsvReader accessor               = new LoggingTsvReader();
            WindowSettingReader reader              = new WindowSettingReader();

            List<LocationOfFile> listInputInfo      = new List<LocationOfFile>();
            // ReadLocation fills listInputInfo from the first child of the monitor node; the code
            // below indexes entry 0 directly, so at least one location must be read or an
            // ArgumentOutOfRangeException is thrown.
            reader.ReadLocation(windowAttributeNode, listInputInfo);

            // The unit check runs only when the first location is not stored on the PC and its
            // connection type is none of the CPU types listed; for example, a PC-stored favorite
            // goes straight to loading. Only entry 0 is checked, even when several locations were
            // saved.
            if ((listInputInfo[0].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS) &&
                (listInputInfo[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT)) {
                LoggerUnitInfo unitInfo = new LoggerUnitInfo();

                unitInfo.ConnectionType = listInputInfo[0].ConnectionType;
                unitInfo.HostName = listInputInfo[0].HostName;
                unitInfo.IPAddress = listInputInfo[0].ServerAddress;
                unitInfo.SelectObject = listInputInfo[0].SelectObject;

                string unitName = string.Empty;

                // Each supported logging object has its own client class and expected unit name;
                // any other SelectObject value returns null without a message.
                switch(unitInfo.SelectObject)
                {
                    case Define.LOGGING_OBJECT.LOGGER_UNIT:
                        // The using block disposes the client on every exit path, including the
                        // early returns inside it.
                        using(UnitClient unit = new UnitClient(unitInfo))
                        {
                            try {
                                // A false Connect returns null silently, while a thrown exception
                                // is shown through the unit-specific message helper before
                                // returning null.
                                if (!unit.Connect()) {
                                    return null;
                                }
                            } catch (System.Exception ex) {
                                UnitClientMessage.ShowConnectMessage(ownerForm, ex, unitInfo);
                                return null;
                            }

                            // ユニット名を取得する
                            try {
                                // If reading the name fails, it becomes "Unknown", which never
                                // matches the expected name and so leads to the mismatch message
                                // below.
                                unitName = unit.GetUnitName();
                            } catch {
                                unitName = "Unknown";
                            }

                            // 切断を行う
                            try {
                                // Disconnect errors are ignored so that the name comparison still
                                // runs.
                                unit.Disconnect();
                            } catch {
                            }

                            // ユニット名を判定する
                            // QD81DL96 以外の場合は、MessageBox
                            if (unitName != "QD81DL96") {
                                // The connected unit is another model: warn the user and abandon
                                // the whole restore.
                                MessageBoxEx.Show(
                                    ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return null;
                            }
                        }
                        break;
                    case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                        // Same connect, read name, disconnect and compare sequence as above, using
                        // the NZ2DL client and its own message helper.
                        using(UnitClient_nz unit = new UnitClient_nz(unitInfo))
                        {
                            try {
                                if (!unit.Connect()) {
                                    return null;
                                }
                            } catch (System.Exception ex) {
                                UnitClientMessage_nz.ShowConnectMessage(ownerForm, ex, unitInfo);
                                return null;
                            }

                            // ユニット名を取得する
                            try {
                                unitName = unit.GetUnitName();
                            } catch {
                                unitName = "Unknown";
                            }

                            // 切断を行う
                            try {
                                unit.Disconnect();
                            } catch {
                            }

                            // ユニット名を判定する
                            // NZ2DL 以外の場合は、MessageBox
                            if (unitName != "NZ2DL") {
                                MessageBoxEx.Show(
                                    ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return null;
                            }
                        }
                        break;
                    case Define.LOGGING_OBJECT.RDL:
                        // Same sequence for the RDL client, which expects the name "RD81DL96".
                        using(UnitClientRDL unit = new UnitClientRDL(unitInfo))
                        {
                            try {
                                if (!unit.Connect()) {
                                    return null;
                                }
                            } catch (System.Exception ex) {
                                UnitClientMessageRDL.ShowConnectMessage(ownerForm, ex, unitInfo);
                                return null;
                            }

                            // ユニット名を取得する
                            try {
                                unitName = unit.GetUnitName();
                            } catch {
                                unitName = "Unknown";
                            }

                            // 切断を行う
                            try {
                                unit.Disconnect();
                            } catch {
                            }

                            // ユニット名を判定する
                            // RD81DL96 以外の場合は、MessageBox
                            if (unitName != "RD81DL96") {
                                MessageBoxEx.Show(
                                    ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return null;
                            }
                        }
                        break;
                    default:
                        return null;
                }
            }

            Boolean isAdded = false;

            // Each saved location is tried in turn. Specific load errors show a message and move
            // on to the next entry, while the unsupported-OS case, a group with no shown signals
            // and any unexpected exception end the loop. Example: with three locations where the
            // second throws DataEmptyException, the empty-data message appears and the third is
            // still loaded.
            for (int i = 0; i < listInputInfo.Count; i++) {
                isCancel = false;

                try {
                    if (listInputInfo[i].SelectObject == Define.LOGGING_OBJECT.RCPU ||
                        listInputInfo[i].SelectObject == Define.LOGGING_OBJECT.FX5CPU) {
                        // For RCPU or FX5CPU data not stored on the PC, a null DZClientManager2
                        // instance stops all remaining entries, not just this one.
                        if (listInputInfo[i].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC &&
                            DZClientManager2.getInstance() == null) {
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RECOVER_WINDOW);
                            break;
                        }
                    }

                    ObjectReader objectReader = new ObjectReader();
                    // The same accessor instance is passed for every location and is read
                    // afterwards for date-time diagnostics; the returned object may or may not be
                    // a GraphInfo.
                    object graphInfoObject = objectReader.FromFile(listInputInfo[i], ownerForm, accessor);
                    GraphInfo graphInfo = graphInfoObject as GraphInfo;

                    if (graphInfo != null) {
                        WindowSettingReader.Conflict conflict;
                        // Applies the saved group settings onto the loaded graph's Setting;
                        // conflict returns flags telling which parts disagreed with the file.
                        reader.ReadGroupSetting(windowAttributeNode, graphInfo.Setting, out conflict);

                        // With no signals left to show, for example ShowSignalCount 0, this entry
                        // is not added and the loop stops.
                        if (graphInfo.Setting.ShowSignalCount < 1) {
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND);
                            break;
                        }
                        // A signal conflict is only reported; the entry is still added.
                        if ((conflict & WindowSettingReader.Conflict.Signals) != 0) {
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FAVORITE_LOGGING_FILE_CONFLICT, listInputInfo[i].ExternalPath));
                        }
                    }

                    // Entries are added only while the window is not disposed; isAdded records
                    // that at least one entry reached the window.
                    if (nWindow.IsDisposed.Equals(false)) {
                        nWindow.AddNext(listInputInfo[i], graphInfoObject);
                        isAdded = true;
                        if (accessor != null) {
                            // Reports date-time problems found while parsing, after the entry has
                            // already been added.
                            this.ShowTsvFileToObjectErrorMessage(accessor);
                        }
                    }
                }
                catch (OutOfMemoryException) {
                    string param = Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, param);
                }
                catch(InvalidDataForAddFileException e) {
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, e.FilePath));
                }
                catch(ReadFileNotFoundException) {
                    // A missing file is reported only for PC storage; for other media the entry is
                    // skipped without a message.
                    if(listInputInfo[i].StorageMedium == Define.LOGGING_STORAGE_MEDIUM.PC) {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT, listInputInfo[i].ExternalPath));
                    }
                }
                catch(CancelDownloadException) {
                    // Cancellation does not stop the loop; later entries are still tried, and the
                    // next pass resets the flag.
                    isCancel = true;
                }
                catch(FailreToObjectException e) {
                    // Inner NotSupportedException and ApplicationException causes show their own
                    // message text; any other cause is reported as a broken file, naming the
                    // location's path.
                    if (e.InnerExceptionObj is System.NotSupportedException) {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, e.InnerExceptionObj.Message);
                    } else if (e.InnerExceptionObj is System.ApplicationException) {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, e.InnerExceptionObj.Message);
                    } else {
                        string param = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, listInputInfo[i].ExternalPath);
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, param);
                    }
                }
                catch(DataEmptyException) {
                    string param = string.Format(Properties.Resources.VIEWER_MSG_EMPTY_LOGGING_DATA,
                                                 listInputInfo[i].ExternalPath);
                    MessageUtil.ShowInformationMessage(Program.ThisApplication,  param);
                }
                catch (System.Exception) {
                    // Any other exception ends the loop silently and keeps the entries already
                    // added.
                    break;
                }
            }

            // With no added entry the new window is not returned, and the caller gets null.
            if (isAdded.Equals(false)) {
                return null;
            }

            try {
                Rectangle timeWindowSize = nWindow.Bounds;
                // The current bounds serve as fallback values, passed by ref to ReadPositon; if
                // any step here throws, the window keeps its default bounds.
                Rectangle clientSize = new Rectangle(timeWindowSize.X, nWindow.Bounds.Y, nWindow.Width, nWindow.Height);

                reader.ReadPositon(windowAttributeNode, ref clientSize);

                nWindow.SetBounds(clientSize.X, clientSize.Y, clientSize.Width, clientSize.Height);
            }
            catch (System.Exception) { }

            // A manual start position makes Windows Forms use the bounds set above instead of its
            // default placement when the window is shown.
            nWindow.StartPosition = FormStartPosition.Manual;
            return nWindow;
        }

        /// <summary>TSVファイル解析時の日時異常をメッセージで通知する</summary>
        /// <param name="accessor">TSVファイル解析用の情報が格納されているオブジェクト</param>
        private void ShowTsvFileToObjectErrorMessage(HistFileAccessor accessor)
        {
            // Without an accessor or parse information there is nothing to report.
            if ((accessor == null) || (accessor.FileToObjectInfo == null)) {
                return;
            }

            HistFileAccessor.ObjectInfo info = accessor.FileToObjectInfo;
            string msg = string.Empty;
            // Only these two date-time result kinds produce a message; any other result leaves msg
            // empty, and no dialog is shown.
            if (info.Result == HistFileAccessor.ObjectInfo.ResultKind.InsufficientDateTimeFormat) {
                msg = string.Format(Properties.Resources.VIEWER_MSG_INSUFFICIENT_DATETIME_FORMAT, info.DateTimeFormat);
            }
            else if (info.Result == HistFileAccessor.ObjectInfo.ResultKind.ContainInvalidDateTime) {
                msg = string.Format(Properties.Resources.VIEWER_MSG_CONTAIN_INVALID_DATETIME, DateUtil.InvalidDateTimeStringWithMillisecond);
            }

            // The dialog is owned by Program.ThisApplication, like the loop's other messages, not
            // by the caller's owner form.
            if (msg != string.Empty) {
                //日時に異常があったのでエラーメッセージを表示
                MessageBoxEx.Show(Program.ThisApplication,
                                  msg,
                                  Define.VIEWER_TITLE,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Asterisk);
            }
        }

    }
}
