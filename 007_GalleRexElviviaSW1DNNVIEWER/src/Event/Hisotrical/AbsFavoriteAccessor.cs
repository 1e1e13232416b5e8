/*
 * Rebuilds a historical event window from a saved XML monitor node and decides whether a node
 * belongs to this accessor. IsMath matches the event element's version, type and format
 * attributes, taking the format from GetFormatType; subclasses override that method along with
 * GetFileAccessor. RecoverWindow first checks that the unit behind the first location can be
 * reached and reports the expected name. It then reads every location into one window using a
 * single shared file accessor. Finally it applies the saved position, selection, sort, column
 * filters and filter visibility, and reports CSV date-time problems through
 * ShowCsvFileToObjectErrorMessage.
 */
using System;
using System.Xml;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

using Define = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using AbsFileAccessor = GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.AbsFileAccessor;
using Reader = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    class AbsFavoriteAccessor : GalleRex.Elvivia.SW1DNN_VIEWER.Event.AbsFavoriteAccessor
    {
        /// <summary>
        /// Xmlファイル保存用フォーマットタイプ
        /// </summary>
        protected virtual Definition.FormatType GetFormatType()
        {
            // The base class returns Unknown; subclasses return their own format so that IsMath
            // accepts only nodes saved in that format.
            return Definition.FormatType.Unknown;
        }

        /// <summary>
        /// Xmlファイル保存用フォーマットのMonitorNodeかを調べる
        /// </summary>
        /// <param name="monitorNode"></param>
        /// <returns></returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // A missing child or attribute throws inside the try and leaves the result false, so
            // malformed nodes simply do not match.
            bool result = false;

            try
            {
                // Only the first child is inspected; a node whose first child is not named event
                // never matches.
                if (monitorNode.FirstChild.Name.Equals("event"))
                {
                    // テキストアクセッサは version, type, Textで判断可能
                    string chkVersion = monitorNode.FirstChild.Attributes["version"].Value;
                    string chkType = monitorNode.FirstChild.Attributes["type"].Value;
                    string chkFormat = monitorNode.FirstChild.Attributes["format"].Value;
                    // All three attributes must be present. The format is compared against the
                    // enum member's name, for example "Binary" in BinaryFavoriteAccessor.
                    if (chkVersion.Equals(Definition.Version)
                        && chkType.Equals(Definition.EventType)
                        && chkFormat.Equals(GetFormatType().ToString()))
                    {
                        result = true;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        protected virtual AbsFileAccessor GetFileAccessor()
        {
            // Subclasses supply the reader for their own file format. RecoverWindow creates it
            // once and uses it for every location.
            return new AbsFileAccessor();
        }

        // Xmlノードからサブウィンドウを作成
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // Cleared up front so every early return leaves it false; only a cancelled download
            // inside the loop sets it.
            isCancel = false;

            Base64Util base64util = new Base64Util(Define.internalEncoding);
            // Expects the event element to hold a locations child with at least one entry; only
            // the first entry drives the unit check below.
            XmlNode locationNode = GetXmlChildNode(monitorNode.FirstChild, "locations");

            // 対象未接続チェック
            // 先頭のみ
            // 二つ目以降はAPGスレッド起動処理で行われている
            LocationOfFile location = GetLocationFromNode(locationNode.ChildNodes[0]);
            // A StorageMedium of zero counts as a local file and skips the unit check. The CPU
            // connection types listed next skip it as well.
            if (location.StorageMedium != 0)
            {
                if (location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT
                    && location.ConnectionType != Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS
                    && location.ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT
                    && location.ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS
                    )
                {
                    // The location's connection data is copied into a LoggerUnitInfo so that a
                    // unit client can be built to probe the unit.
                    LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                    loggerUnitInfo.ConnectionType = location.ConnectionType;
                    loggerUnitInfo.HostName = location.HostName;
                    loggerUnitInfo.IPAddress = location.ServerAddress;
                    loggerUnitInfo.SelectObject = location.SelectObject;
                    string unitName = String.Empty;

                    // Each logging object has its own client type, message helper and expected
                    // unit name. Any other SelectObject value returns null without a message.
                    switch (loggerUnitInfo.SelectObject)
                    {
                        case
                            GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.LOGGER_UNIT:
                            {
                                // The client is disposed when this block exits, including on the
                                // early returns below.
                                using (UnitClient unitClient = new UnitClient(loggerUnitInfo))
                                {
                                    try
                                    {
                                        // A false result ends the restore with no message, while
                                        // an exception first shows the connection error and then
                                        // returns null.
                                        bool ret = unitClient.Connect();
                                        if (ret == false)
                                        {
                                            return null;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        UnitClientMessage.ShowConnectMessage(ownerForm, ex, loggerUnitInfo);
                                        return null;
                                    }

                                    try
                                    {
                                        unitName = unitClient.GetUnitName();
                                    }
                                    catch
                                    {
                                        // A failed name query becomes "Unknown", which then fails
                                        // the name check below.
                                        unitName = "Unknown";
                                    }
                                    try
                                    {
                                        // Errors from Disconnect are ignored because only the name
                                        // is needed from this point on.
                                        unitClient.Disconnect();
                                    }
                                    catch { }

                                    // Any name other than the one expected for this object shows
                                    // VIEWER_MSG_CONNECTION_TEST_DIFFERENT and abandons the
                                    // restore.
                                    if (unitName != "QD81DL96")
                                    {
                                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return null;
                                    }
                                }
                            }
                            break;
                        case
                            GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.NZ2DL_UNIT:
                            {
                                // Follows the same connect, read name, disconnect and compare
                                // sequence as the LOGGER_UNIT case, using this object's own
                                // client, message helper and expected name.
                                using (UnitClient_nz unitClient = new UnitClient_nz(loggerUnitInfo))
                                {
                                    try
                                    {
                                        bool ret = unitClient.Connect();
                                        if (ret == false)
                                        {
                                            return null;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        UnitClientMessage_nz.ShowConnectMessage(ownerForm, ex, loggerUnitInfo);
                                        return null;
                                    }

                                    try
                                    {
                                        unitName = unitClient.GetUnitName();
                                    }
                                    catch
                                    {
                                        unitName = "Unknown";
                                    }
                                    try
                                    {
                                        unitClient.Disconnect();
                                    }
                                    catch { }

                                    if (unitName != "NZ2DL")
                                    {
                                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return null;
                                    }
                                }
                            }
                            break;
                        case
                            GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RDL:
                            {
                                // Follows the same sequence again for RDL, with its own client
                                // type and expected name.
                                using (UnitClientRDL unitClient = new UnitClientRDL(loggerUnitInfo))
                                {
                                    try
                                    {
                                        bool ret = unitClient.Connect();
                                        if (ret == false)
                                        {
                                            return null;
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        UnitClientMessageRDL.ShowConnectMessage(ownerForm, ex, loggerUnitInfo);
                                        return null;
                                    }

                                    try
                                    {
                                        unitName = unitClient.GetUnitName();
                                    }
                                    catch
                                    {
                                        unitName = "Unknown";
                                    }
                                    try
                                    {
                                        unitClient.Disconnect();
                                    }
                                    catch { }

                                    if (unitName != "RD81DL96")
                                    {
                                        MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return null;
                                    }
                                }
                            }
                            break;
                        default:
                            return null;
                    }
                }
            }

            // One accessor serves all locations, so its FileToObjectInfo describes the file read
            // just before it is checked.
            HistFileAccessor accessor = GetFileAccessor();
            
            HistoricalEventWindow historicalEventWindow = new HistoricalEventWindow();

            // Defaults to 932 when the event child has no codepage attribute or its value is not a
            // number. The value is set on the window before any file is added.
            int codepage = 932;
            try
            {
                // If there is no direct child named event, the exception is swallowed and the
                // default stays.
                XmlNode eventNode = monitorNode.SelectSingleNode("event");
                XmlAttribute codepageAttribute = eventNode.Attributes["codepage"];
                if (codepageAttribute != null)
                {
                    codepage = Convert.ToInt32(codepageAttribute.Value);
                }
            }
            catch { }
            historicalEventWindow.CurrentCodePage = codepage;
            
            bool isCreated = false;
            for (int i = 0; i < locationNode.ChildNodes.Count; i++)
            {
                // Reset for each location, so after the loop it reflects only the last location
                // handled. Cancelling the second of three files and then reading the third
                // successfully leaves it false.
                isCancel = false;
                LocationOfFile locationOfFile = GetLocationFromNode(locationNode.ChildNodes[i]);
                // Each expected read failure below shows a message and moves on to the next
                // location. The exceptions are a missing non-local file, which is skipped
                // silently, and a cancelled download, which only sets isCancel.
                try
                {
                    // オブジェクト化
                    Reader.ObjectReader reader = new Reader.ObjectReader();
                    Object obj = reader.FromFile(locationOfFile,
                        ownerForm, accessor);
                    // A window that has already been disposed gets no more files, and the file
                    // does not count as created.
                    if (historicalEventWindow.IsDisposed.Equals(false))
                    {
                        // テーブルに追加
                        historicalEventWindow.AddNext(locationOfFile, obj);
                        // Set as soon as any file is added; later failures do not undo it, so a
                        // partial set of files still opens the window.
                        isCreated = true;

                        // Checked after each file, so date-time warnings appear for each CSV file
                        // read.
                        if (accessor is CsvFileAccessor)
                        {
                            //日時取得エラーの通知
                            ShowCsvFileToObjectErrorMessage(accessor);
                        }
                    }
                }
                catch (Reader.ReadFileNotFoundException)
                {
                    // 読み込みファイル未検出
                    if (0 == locationOfFile.StorageMedium)
                    {
                        // ローカルファイルだけ、メッセージ出す
                        MessageUtil.ShowInformationMessage(ownerForm,
                            String.Format(
                                Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT,
                                locationOfFile.ExternalPath));
                    }
                }
                catch (Reader.CancelDownloadException)
                {
                    // ダウンロードのユーザー操作により中断
                    isCancel = true;
                }
                catch (Reader.FailreToObjectException ex)
                {
                    // A NotSupportedException from the reader is shown with its own message; any
                    // other conversion failure is reported as a broken file, naming the external
                    // path.
                    if (ex.InnerExceptionObj is System.NotSupportedException)
                    {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication,
                            ex.InnerExceptionObj.Message);
                    }
                    else
                    {
                        // ファイル破損
                        string errorMessage = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, locationOfFile.ExternalPath);
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMessage);
                    }
                }
                catch (Reader.DataEmptyException)
                {
                    // ダウンロードしたファイルのバッファーがnullまたはLength=0
                    string errorMessage = string.Format(Properties.Resources.VIEWER_MSG_EMPTY_LOGGING_DATA, locationOfFile.ExternalPath);
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMessage);
                }
                catch (OutOfMemoryException)
                {
                    // Running out of memory on one file is reported, and the next location is
                    // still tried.
                    string errorMessage = Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMessage);
                }
                catch (Exception)
                {
                    // Any other exception ends the loop without a message: locations already added
                    // stay in the window and the rest are skipped.
                    break;
                }
            }

            // When no file was added, null is returned instead of an empty window.
            if (isCreated.Equals(false))
            {
                return null;
            }

            // ウィンドウ位置
            try
            {
                // All the settings below share one try. A missing attribute or non-numeric value
                // stops the remaining settings, but the window is still returned with the settings
                // already applied.
                XmlNode positionNode = GetXmlChildNode(monitorNode.FirstChild, "position");
                if (positionNode != null)
                {
                    historicalEventWindow.SetBounds(
                        Convert.ToInt32(positionNode.Attributes["x"].Value),
                        Convert.ToInt32(positionNode.Attributes["y"].Value),
                        Convert.ToInt32(positionNode.Attributes["width"].Value),
                        Convert.ToInt32(positionNode.Attributes["height"].Value));
                    // A Manual start position makes the form use the bounds just set instead of a
                    // location chosen by the system.
                    historicalEventWindow.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                }

                XmlNode gridNode = GetXmlChildNode(monitorNode.FirstChild, "grid");
                if (gridNode != null)
                {
                    // 先頭行を特定する値、一時的な値で、グリッドにもスクロールにも影響しない
                    historicalEventWindow.SetSelectedRow(gridNode.Attributes["selected"].Value);
                }

                XmlNode sortNode = GetXmlChildNode(monitorNode.FirstChild, "sort");
                if (sortNode != null)
                {
                    historicalEventWindow.SetSortString(sortNode.Attributes["value"].Value);
                }

                // カラムフィルタ
                XmlNode colNode = GetXmlChildNode(monitorNode.FirstChild, "cols");
                if (colNode != null)
                {
                    foreach (XmlNode node in colNode.ChildNodes)
                    {
                        // Each col child must have both name and filter attributes; if one is
                        // missing, the exception ends all remaining restoration.
                        string colName = node.Attributes["name"].Value;
                        string filterString = node.Attributes["filter"].Value;
                        try
                        {
                            // Filters are stored as Base64 text in Define.internalEncoding. A
                            // value that fails to decode is applied exactly as stored.
                            filterString = base64util.Decode(filterString);
                        }
                        catch
                        {
                        }
                        historicalEventWindow.SetFilterString(colName, filterString);
                    }
                }

                XmlNode filterNode = GetXmlChildNode(monitorNode.FirstChild, "filter");
                if (filterNode != null)
                {
                    historicalEventWindow.SetFilterVisibleString(filterNode.Attributes["visible"].Value);
                }
            }
            catch
            {
                // 位置情報取れなくても、とりあえず、ウィンドウだけは開く
                // 開き方は都度設定
            }

            return historicalEventWindow;
        }

        /// <summary>
        /// CSVファイル⇒オブジェクト変換時の日時情報エラーの警告メッセージを表示します
        /// </summary>
        /// <param name="accessor">ファイルアクセサ</param>
        private void ShowCsvFileToObjectErrorMessage(HistFileAccessor accessor)
        {
            // There is nothing to report when there is no accessor or it recorded no conversion
            // info.
            if (accessor == null || accessor.FileToObjectInfo == null)
            {
                return;
            }

            HistFileAccessor.ObjectInfo objInfo = accessor.FileToObjectInfo;

            string messageText = string.Empty;
            // Only these two result kinds produce text; any other result leaves messageText empty
            // and no dialog appears.
            if (objInfo.Result == HistFileAccessor.ObjectInfo.ResultKind.InsufficientDateTimeFormat)
            {
                //OSの日時フォーマットにミリ秒、曜日情報がありません
                messageText = string.Format(
                                        Properties.Resources.MessageInsufficientDateTimeFormat,
                                        DateUtil.InvalidDateTimeStringWithMillisecond,
                                        objInfo.DateTimeFormat
                                        );
            }
            else if (objInfo.Result == HistFileAccessor.ObjectInfo.ResultKind.ContainInvalidDateTime)
            {
                //ファイル内に変換失敗した日時情報があります
                messageText = string.Format(
                                        Properties.Resources.MessageContainInvalidDateTime,
                                        DateUtil.InvalidDateTimeStringWithMillisecond
                                        );
            }

            if (messageText != string.Empty)
            {
                // メッセージ表示
                MessageBoxEx.Show(Program.ThisApplication,
                            messageText,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
            }
        }
    }
}
