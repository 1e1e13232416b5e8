/*
 * Recognizes and restores a saved favorite for a historical trend window whose logging files are
 * in binary format. IsMath inspects the favorite's XML node and accepts it only when the first
 * child is a Trend node whose group FormatType is binary. RecoverWindow reads the file locations
 * from that same node and may first connect to a remote logging unit to check that it reports the
 * expected unit name. It then loads each file through ObjectReader into one HistoricalTrendWindow,
 * applies the favorite's group settings and reports per-file failures. The window is returned only
 * if at least one file was added, and the saved position is applied last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using Define = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    /// <summary>
    /// バイナリ形式の変化履歴のお気に入りを扱うクラスです。<br />
    /// </summary>
    public class BinaryFavoriteAccessor : AbsFavoriteAccessor
    {
        /// <summary>
        /// バイナリ形式の変化履歴を保存するアクセサであるかを判定する<br />
        /// </summary>
        /// <param name="monitorNode">MonitorNode</param>
        public override bool IsMath(XmlNode monitorNode)
        {
            // Starts as false and changes only when the format check below matches.
            bool result = false;

            // Any exception thrown while walking the XML nodes is swallowed by the empty catch, so
            // the method returns false instead of failing.
            try
            {

                //MonitorNode下の
                //最初のノード走査
                XmlNode child = monitorNode.FirstChild;
                // Only the first child is examined; if it is absent or not named Trend, the method
                // returns false without looking further.
                if ((child != null) && (child.Name.Equals("Trend")))
                {

                    //"GroupSetting"ノードを取得
                    XmlNode groupSetting = GetXmlChildNode(child , "GroupSetting");
                    //"GroupConfig"ノードを取得
                    XmlNode groupConfig = GetXmlChildNode(groupSetting, "GroupConfig");
                    //"FormatType"ノードを取得
                    XmlNode formatType = GetXmlChildNode(groupConfig, "FormatType");

                    // string.Equals is an ordinal, case-sensitive comparison, so the node text
                    // must equal Binary.ToString() exactly.
                    if (formatType.InnerText.Equals(Define.FormatType.Binary.ToString()))
                    {
                        // This is the only place the result becomes true.
                        result = true;
                    }

                }

            }
            catch (System.Exception){}

            // False covers both a format mismatch and any failed lookup, so callers cannot tell
            // these cases apart.
            return result;
        }

        /// <summary>
        /// 変化履歴を復旧する<br />
        /// </summary>
        /// <param name="ownerForm"></param>
        /// <param name="monitorNode"></param>
        /// <returns></returns>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // Every early return therefore reports no cancellation; only the
            // CancelDownloadException handler sets this to true.
            isCancel = false;

            #region ■お気に入りファイルからのデータ取得
            // This is the same first child that IsMath checks; it is used again for the group
            // settings and the window position.
            XmlNode child = monitorNode.FirstChild;
            // The window is created before any file is read so that each successfully loaded file
            // can be appended to it in turn.
            HistoricalTrendWindow win = new HistoricalTrendWindow();
            // A single reader instance is passed to ObjectReader for every file in the loop below.
            LoggingBinaryReader logReader = new LoggingBinaryReader();


            //設定ファイルリーダの生成
            WindowSettingReader settingReader = new WindowSettingReader();

            //想定される設定ファイル全ての所在情報を生成
            List<LocationOfFile> fileLocationAll = new List<LocationOfFile>();
            // The check that follows reads element 0, so the favorite must yield at least one
            // location.
            settingReader.ReadLocation(child, fileLocationAll);

            // 接続を試みる
            if ((fileLocationAll[0].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS)
                && (fileLocationAll[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT))
            {
                // Reached only when the first location is not on the PC and its connection type is
                // none of the eight CPU types listed. Only that first entry decides whether a unit
                // is checked, and the result applies to every file.
                LoggerUnit.LoggerUnitInfo target = new LoggerUnit.LoggerUnitInfo();
                target.ConnectionType = fileLocationAll[0].ConnectionType;
                target.HostName = fileLocationAll[0].HostName;
                target.IPAddress = fileLocationAll[0].ServerAddress;
                target.SelectObject = fileLocationAll[0].SelectObject;

                // Stays empty unless a supported unit case below fills it in.
                String UnitName = String.Empty;

                // Each case follows the same steps with its own client class and expected unit
                // name: connect, read the name, disconnect, then compare.
                switch (target.SelectObject)
                {
                    case Define.LOGGING_OBJECT.LOGGER_UNIT:
                        using (LoggerUnit.UnitClient myAutoUpdateClient = new LoggerUnit.UnitClient(target))
                        {
                            bool blnRet;
                            try
                            {
                                // When Connect returns false, the method returns null without a
                                // message; when it throws, the connect message is shown before
                                // returning null.
                                blnRet = myAutoUpdateClient.Connect();
                                if (!blnRet)
                                {
                                    return null;
                                }
                            }
                            catch (System.Exception exp)
                            {
                                LoggerUnit.UnitClientMessage.ShowConnectMessage(ownerForm, exp, target);
                                return null;
                            }

                            try
                            {
                                // If reading the name fails, it becomes Unknown, which never
                                // equals the expected name, so the mismatch message below is
                                // shown.
                                UnitName = myAutoUpdateClient.GetUnitName();
                            }
                            catch { UnitName = "Unknown"; }

                            try
                            {
                                // Disconnect errors are ignored because the connection is used
                                // only for this name check; the using block still disposes the
                                // client.
                                myAutoUpdateClient.Disconnect();
                            }
                            catch { }
                            // Any name other than this exact string, including Unknown, shows the
                            // different-unit message and ends recovery with null.
                            if (UnitName != "QD81DL96")
                            {
                                MessageBoxEx.Show(
                                    ownerForm,
                                    Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Information);
                                return null;
                            }
                        }
                        break;
                    // Same steps as the case above, but with the nz client classes and message
                    // helper.
                    case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                        using (LoggerUnit.UnitClient_nz myAutoUpdateClient = new LoggerUnit.UnitClient_nz(target))
                        {
                            bool blnRet;
                            try
                            {
                                blnRet = myAutoUpdateClient.Connect();
                                if (!blnRet)
                                {
                                    return null;
                                }
                            }
                            catch (System.Exception exp)
                            {
                                LoggerUnit.UnitClientMessage_nz.ShowConnectMessage(ownerForm, exp, target);
                                return null;
                            }

                            try
                            {
                                UnitName = myAutoUpdateClient.GetUnitName();
                            }
                            catch { UnitName = "Unknown"; }

                            try
                            {
                                myAutoUpdateClient.Disconnect();
                            }
                            catch { }
                            // A mismatch here is handled the same way as in the case above.
                            if (UnitName != "NZ2DL")
                            {
                                MessageBoxEx.Show(
                                    ownerForm,
                                    Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Information);
                                return null;
                            }
                        }
                        break;

                    // Same steps again, using the RDL client classes and message helper.
                    case Define.LOGGING_OBJECT.RDL:
                        using (LoggerUnit.UnitClientRDL myAutoUpdateClient = new LoggerUnit.UnitClientRDL(target))
                        {
                            bool blnRet;
                            try
                            {
                                blnRet = myAutoUpdateClient.Connect();
                                if (!blnRet)
                                {
                                    return null;
                                }
                            }
                            catch (System.Exception exp)
                            {
                                LoggerUnit.UnitClientMessageRDL.ShowConnectMessage(ownerForm, exp, target);
                                return null;
                            }

                            try
                            {
                                UnitName = myAutoUpdateClient.GetUnitName();
                            }
                            catch { UnitName = "Unknown"; }

                            try
                            {
                                myAutoUpdateClient.Disconnect();
                            }
                            catch { }
                            // A mismatch here is handled the same way as in the cases above.
                            if (UnitName != "RD81DL96")
                            {
                                MessageBoxEx.Show(
                                    ownerForm,
                                    Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                                    Define.VIEWER_TITLE,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Information);
                                return null;
                            }
                        }
                        break;

                    default:
                        // Any other logging object ends recovery with null and shows no message.
                        return null;
                }
            }

            // Becomes true once any file has been added, which is what later decides between
            // returning the window and returning null.
            bool flgAdd = false;
            for (Int32 i = 0; i < fileLocationAll.Count; i += 1)
            {
                // Reset on each pass, so after the loop the flag reflects only the last file
                // tried. For example, with three files where the second is cancelled and the third
                // loads, isCancel ends up false.
                isCancel = false;
                try
                {
                    if ((fileLocationAll[i].SelectObject == Define.LOGGING_OBJECT.RCPU) ||
                        (fileLocationAll[i].SelectObject == Define.LOGGING_OBJECT.FX5CPU))
                    {
                        // For RCPU or FX5CPU files not stored on the PC, the DZ client manager
                        // instance must exist. Otherwise a message is shown and the break skips
                        // all remaining files, not only this one.
                        if((fileLocationAll[i].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC) && 
                            (LoggerUnit.DZClientManager2.getInstance() == null))
                        {
                            String Reason = Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RECOVER_WINDOW;
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, Reason);
                            break;
                        }
                    }

                    //オブジェクトリーダの生成
                    ObjectReader objReader = new ObjectReader();
                    //ロジサンバイナリファイルからのデータ読込
                    Object obj = objReader.FromFile(fileLocationAll[i], ownerForm, logReader);

                    GraphInfo info = obj as GraphInfo;
                    if (info != null) 
                    {
                        WindowSettingReader.Conflict conflict;
                        // The favorite's saved group settings are read into the loaded file's own
                        // setting object, and conflict reports which parts did not match.
                        settingReader.ReadGroupSetting(child, info.Setting, out conflict);
                        // With no signals to show, a message is displayed and the loop ends; files
                        // already added remain in the window.
                        if (info.Setting.ShowSignalCount < 1)
                        {
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND);
                            break;
                        }

                        // A conflict on signals is only reported to the user; the file is still
                        // added.
                        if((conflict & WindowSettingReader.Conflict.Signals) != WindowSettingReader.Conflict.Nothing)
                        {
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, String.Format(Properties.Resources.VIEWER_MSG_FAVORITE_LOGGING_FILE_CONFLICT, fileLocationAll[i].ExternalPath));
                        }
                    }

                    // Files are added only while the window has not been disposed.
                    if (win.IsDisposed.Equals(false))
                    {
                        //読込に成功したので変化履歴ウィンドウに読み込んだファイルを格納
                        win.AddNext(fileLocationAll[i], obj);

                        //いずれかのオプションファイルでも読込できていたらOKとする
                        flgAdd = true;
                    }
                }
                catch (InvalidDataForAddFileException ex)
                {
                    // This handler and the ones after it show a message and move on to the next
                    // file. The exceptions are the cancel handler, which only sets the flag, and
                    // the final catch, which stops the loop.
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, String.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, ex.FilePath));
                }
                catch (ReadFileNotFoundException)
                {
                    // ファイル読込中に、他ユーザがファイルを削除した場合程度のレアケース対応として、
                    // 本メッセージを出す。
                    if (fileLocationAll[i].StorageMedium == Define.LOGGING_STORAGE_MEDIUM.PC)
                    {
                        // The not-found message is shown only for files on the PC; a missing file
                        // on other storage is skipped with no message.
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, String.Format(Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT, fileLocationAll[i].ExternalPath));
                    }
                }
                catch (FailreToObjectException ex)
                {
                    // NotSupportedException and ApplicationException show their own message text;
                    // any other inner exception shows the generic broken-file message with the
                    // file path.
                    if(ex.InnerExceptionObj is System.NotSupportedException)
                    {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, ex.InnerExceptionObj.Message);
                    }
                    else if (ex.InnerExceptionObj is System.ApplicationException)
                    {
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, ex.InnerExceptionObj.Message);
                    }
                    else
                    {
                        String Reason = String.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, fileLocationAll[i].ExternalPath);
                        MessageUtil.ShowInformationMessage(Program.ThisApplication, Reason);
                    }
                }
                catch (CancelDownloadException)
                {
                    // A cancelled download skips only this file; the loop continues, and a later
                    // file can reset the flag.
                    isCancel = true;
                }
                catch (DataEmptyException)
                {
                    //ロギングファイル中にロギングデータが存在しない
                    String Reason = String.Format(Properties.Resources.VIEWER_MSG_EMPTY_LOGGING_DATA, fileLocationAll[i].ExternalPath);
                    // The file contained no logging data; it is skipped and the remaining files
                    // are still read.
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, Reason);
                }
                catch (OutOfMemoryException)
                {
                    //大量のロギングデータを読み込んだときにメモリを使い切ってしまう
                    String Reason = Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
                    // Running out of memory while reading a file is reported, and the loop
                    // continues with the next file.
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, Reason);
                }
                catch(Exception){
                    // Any other exception silently stops reading further files; whether a window
                    // is returned still depends on earlier successes.
                    break;
                }
            }

            // If no file was added, null is returned even though the window object was created.
            if (flgAdd.Equals(false))
            {
                return null;
            }
            #endregion


            #region ■ウィンドウ位置の設定

            Rectangle setRectangle;

            // If any step of the positioning fails, the window keeps whatever bounds it had
            // before.
            try
            {
                // The window's current bounds serve as defaults, and ReadPositon overwrites them
                // through the ref argument with whatever the favorite stores.
                Rectangle rectangle = win.Bounds;
                setRectangle = new Rectangle(rectangle.X, win.Bounds.Y, win.Width, win.Height);

                settingReader.ReadPositon(child, ref setRectangle);

                win.SetBounds(setRectangle.X, setRectangle.Y, setRectangle.Width, setRectangle.Height);
                
            }
            catch (System.Exception) { }

            // Manual placement makes Windows Forms use the bounds set above instead of choosing
            // its own start location.
            win.StartPosition = FormStartPosition.Manual;

            #endregion


            // Returned with at least one file loaded and its position applied.
            return win;
        }

    }
}
