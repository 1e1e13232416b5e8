/*
 * Rebuilds a historical trend window from a saved favorite node whose logging data comes from CSV
 * files. IsMath claims a node when its first child is a Trend node whose
 * GroupSetting/GroupConfig/FormatType text equals the CSV format name. RecoverWindow reads the
 * file locations and may first test a logger unit connection, depending on the first location. It
 * then loads each file into one HistoricalTrendWindow, applies the saved group settings and shows
 * a message for each file that fails. Finally it restores the saved window bounds. The method
 * returns null when the unit test fails or no file could be added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
/// <summary>
/// CSVファイルアクセサクラス
/// </summary>
public class CsvFavoriteAccessor : AbsFavoriteAccessor {
	/// <summary>
	/// 演算ノードかどうかを判定する
	/// </summary>
	/// <param name="monitorNode">XMLノード</param>
	/// <returns>true:演算ノード、false:演算ノード以外</returns>
	public override bool IsMath(XmlNode monitorNode) {
    bool ret = false;
    // Any exception while walking the child path is swallowed and the result stays false. Nodes
    // that are malformed or shaped differently are therefore not claimed by this accessor.
    try {
      XmlNode windowNode = monitorNode.FirstChild;
      if (windowNode != null && windowNode.Name.Equals("Trend")) {
        XmlNode groupSettingNode = GetXmlChildNode(windowNode, "GroupSetting");
        XmlNode groupConfigNode = GetXmlChildNode(groupSettingNode, "GroupConfig");
        XmlNode formatTypeNode = GetXmlChildNode(groupConfigNode, "FormatType");
        // The text must equal the enum name of Define.FormatType.Csv exactly, including case.
        if (formatTypeNode.InnerText.Equals(Define.FormatType.Csv.ToString())) {
          ret = true;
        }
      }
    }
    // 判定可能がない場合はfalseを返却
    catch (Exception) { }
    return ret;
  }

	/// <summary>
	/// ウィンドウを復元する
	/// </summary>
	/// <param name="ownerForm">親ウィンドウ</param>
	/// <param name="monitorNode">XMLノード</param>
	/// <param name="isCancel">[out]キャンセルフラグ</param>
	/// <returns>復元したウィンドウのインスタンス</returns>
	public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel) {
    isCancel = false;
    // Every later settingReader call reads from this window-level node.
    XmlNode monitorChildNode = monitorNode.FirstChild;

    HistoricalTrendWindow window = new HistoricalTrendWindow();
    
    // A single reader instance is shared by all files in the loop below, and its format warnings
    // are checked after each file is added.
    LoggingCsvReader reader = new LoggingCsvReader();
    GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader settingReader = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader();

		//ファイルパスをXMLから抽出
		List<LocationOfFile> fileLocationList = new List<LocationOfFile>();
    // ReadLocation fills the list in place. The check below indexes element 0, so at least one
    // location must have been read.
    settingReader.ReadLocation(monitorChildNode, fileLocationList);
    #region ロガーユニットからの復元のみ
    // Only the first location decides whether the unit test runs. It runs when that location is
    // not stored on the PC and its connection type is none of the CPU types listed.
    if (fileLocationList[0].StorageMedium != Define.LOGGING_STORAGE_MEDIUM.PC && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS 
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT 
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS
      && fileLocationList[0].ConnectionType != Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT) {
      LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
      //ロガーユニット情報クラスに値をセット
      loggerUnitInfo.ConnectionType = fileLocationList[0].ConnectionType;
      loggerUnitInfo.HostName = fileLocationList[0].HostName;
      loggerUnitInfo.IPAddress = fileLocationList[0].ServerAddress;
      loggerUnitInfo.SelectObject = fileLocationList[0].SelectObject;

      string unitName = string.Empty;
      // Each unit kind follows the same steps: connect, read the unit name, disconnect, and
      // compare the name with the one expected for that kind. When Connect returns false, the
      // method returns null without a message. When Connect throws, a connection message is shown
      // first.
      switch (loggerUnitInfo.SelectObject) {
      //ロガーユニット
      case Define.LOGGING_OBJECT.LOGGER_UNIT:
        using (UnitClient client = new UnitClient(loggerUnitInfo)) {
          try {
            //接続
            if (client.Connect() == false) {
              //キャンセル
              return null;
            }
          } catch (Exception e) {
            UnitClientMessage.ShowConnectMessage(ownerForm, e, loggerUnitInfo);
            //キャンセル
            return null;
          }

          try {
            //ユニット名取得
            unitName = client.GetUnitName();
          } catch {
            // If reading the name fails, the name becomes "Unknown". That never equals the
            // expected name, so the user gets the "different unit" message.
            unitName = "Unknown";
          }

          try {
            // Disconnect errors are ignored so that the name check still runs. The using block
            // disposes the client on every return path.
            client.Disconnect();
          } catch { /* 失敗してもスローしない */ }

          //ユニット名判定
          if (unitName != "QD81DL96") {
            //ユニットが異なる
            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT
              , Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            //キャンセル
            return null;
          }
        }
        break;
      //NZ2DLユニット
      case Define.LOGGING_OBJECT.NZ2DL_UNIT:
        // This follows the same connect, name, disconnect and compare steps, using the NZ2DL
        // client and its own message class.
        using (UnitClient_nz client = new GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClient_nz(loggerUnitInfo)) {
          try {
            //接続
            if (client.Connect() == false) {
              //キャンセル
              return null;
            }
          } catch (Exception e) {
            UnitClientMessage_nz.ShowConnectMessage(ownerForm, e, loggerUnitInfo);
            //キャンセル
            return null;
          }

          try {
            //ユニット名取得
            unitName = client.GetUnitName();
          } catch {
            unitName = "Unknown";
          }

          try {
            client.Disconnect();
          } catch { /* 失敗してもスローしない */ }
          //ユニット名判定
          if (unitName != "NZ2DL") {
            //ユニットが異なる
            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT
              , Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            //キャンセル
            return null;
          }
        }
        break;
      //RDLユニット
      case Define.LOGGING_OBJECT.RDL:
        // This follows the same steps with the RDL client and its own expected name.
        using (UnitClientRDL client = new GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClientRDL(loggerUnitInfo)) {
          try {
            //接続
            if (client.Connect() == false) {
              //キャンセル
              return null;
            }
          } catch (Exception e) {
            UnitClientMessageRDL.ShowConnectMessage(ownerForm, e, loggerUnitInfo);
            //キャンセル
            return null;
          }

          try {
            //ユニット名取得
            unitName = client.GetUnitName();
          } catch {
            unitName = "Unknown";
          }

          try {
            client.Disconnect();
          } catch { /* 失敗してもスローしない */ }
          //ユニット名判定
          if (unitName != "RD81DL96") {
            //ユニットが異なる
            MessageBoxEx.Show(ownerForm, Properties.Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT
              , Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            //キャンセル
            return null;
          }
        }
        break;
      default:
        // For any other SelectObject the method returns null without a message, and isCancel stays
        // false.
        return null;
      }
    }
    #endregion

    // 読み込み
    bool canFileToObject = false;
    int i;
    for (i = 0; i < fileLocationList.Count; i++) {
      // isCancel is reset for each file, so the caller sees only the outcome of the last file
      // attempted.
      isCancel = false;
      try {
        ObjectReader rdor = new ObjectReader();
        object rdObj = rdor.FromFile(fileLocationList[i], ownerForm, reader);
        // Saved group settings are applied only when the file yields a GraphInfo. Other results
        // are still added to the window.
        GraphInfo g = rdObj as GraphInfo;
        if (g != null) {
          GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader.Conflict conf;
          settingReader.ReadGroupSetting(monitorChildNode, g.Setting, out conf);
          if (g.Setting.ShowSignalCount < 1) {
            //シグナルが一つも表示されていないのでループを抜ける
            MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND);
            // A file with no visible signal ends the loop. Files added earlier stay in the window,
            // and later files are skipped.
            break;
          }
          // Conflict is a set of flags, and only the Signals bit produces a message. Loading
          // continues either way.
          if ((conf & GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.WindowSettingReader.Conflict.Signals) != 0) {
            MessageUtil.ShowInformationMessage(Program.ThisApplication, string.Format(
              Properties.Resources.VIEWER_MSG_FAVORITE_LOGGING_FILE_CONFLICT, fileLocationList[i].ExternalPath
              ));
          }
        }
        // canFileToObject becomes true as soon as one file is added to the window that is still
        // open.
        if (window.IsDisposed.Equals(false)) {
          window.AddNext(fileLocationList[i], rdObj);
          canFileToObject = true;
          // reader is assigned once above and never cleared, so this check runs after every added
          // file.
          if (reader != null) {
            ShowCsvFileToObjectErrorMessage(reader);
          }
        }
      }
      //メモリ不足のMessageBox
      catch (OutOfMemoryException) {
        // Each recognized exception shows its message, and the loop goes on with the next file.
        string message = Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
        MessageUtil.ShowInformationMessage(Program.ThisApplication, message);
      }
      catch (InvalidDataForAddFileException ex) {
        // 追加ファイルが不正の場合はエラーにする
        MessageUtil.ShowInformationMessage(Program.ThisApplication, 
          string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, ex.FilePath));
      }
      //ファイルが存在しない場合
      catch (ReadFileNotFoundException) {
        // A missing file is reported only for PC storage; on other media it is skipped silently.
        if (fileLocationList[i].StorageMedium == Define.LOGGING_STORAGE_MEDIUM.PC) {
          // 正常にパス情報が読み込まれないということはユーザの手でファイルが削除されたと判断
          MessageUtil.ShowInformationMessage(Program.ThisApplication, 
            string.Format(Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT, fileLocationList[i].ExternalPath));
        }
      }
      //ファイルからオブジェクトに復元に失敗した場合
      catch (CancelDownloadException) {
        // A cancelled download does not stop the loop; the remaining files are still tried.
        isCancel = true;
      }
      catch (FailreToObjectException ex) {
        // For NotSupportedException and ApplicationException causes, their own message is shown.
        // Any other cause produces the generic broken-file message with the file path.
        if (ex.InnerExceptionObj is NotSupportedException) {
          MessageUtil.ShowInformationMessage(Program.ThisApplication, ex.InnerExceptionObj.Message);
        }
        else if (ex.InnerExceptionObj is ApplicationException) {
          MessageUtil.ShowInformationMessage(Program.ThisApplication, ex.InnerExceptionObj.Message);
        }
        else {
          // ファイルの形式が正しくない
          string message = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, fileLocationList[i].ExternalPath);
          MessageUtil.ShowInformationMessage(Program.ThisApplication, message);
        }
      }
      // 空ファイル
      catch (DataEmptyException) {
        string message = string.Format(Properties.Resources.VIEWER_MSG_EMPTY_LOGGING_DATA, fileLocationList[i].ExternalPath);
        MessageUtil.ShowInformationMessage(Program.ThisApplication, message);
      }
      //その他の例外でループを抜ける
      catch (Exception) {
        // Any unrecognized exception ends the loop without a message. Files loaded before it still
        // produce a window.
        break;
      }
    }
    //処理を抜けたらモニタしているか判定
    if (canFileToObject.Equals(false)) {
      // The method returns null when no file was added, whatever isCancel says.
      return null;
    }

    //最終ロケーションを検査しサイズを拡張する
    Rectangle rect;
    // The rectangle starts as the current bounds, and ReadPositon overwrites it from the saved
    // node. If anything throws, SetBounds is skipped and the window keeps its current bounds.
    try {
      Rectangle bounds = window.Bounds;
      rect = new Rectangle(bounds.X, window.Bounds.Y, window.Width, window.Height);
      settingReader.ReadPositon(monitorChildNode, ref rect);
      window.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
    } catch (Exception) { }

    //StartPositionの変更はこの処理の後でないと意図通りの動作にならない
    window.StartPosition = FormStartPosition.Manual;

    return window;
	}
	/// <summary>ロガーファイルの読込時に発生したCSVファイルのデータ形式関連のエラーメッセージを表示する</summary>
  /// <param name="accessor">ロガーファイル読込クラスのインスタンス</param>
  private void ShowCsvFileToObjectErrorMessage(HistFileAccessor accessor) {
    // エラーがなければメッセージは有り得ない
    if (accessor == null || accessor.FileToObjectInfo == null) { return; }

    // エラー警告メッセージ作成
    HistFileAccessor.ObjectInfo objInfo = accessor.FileToObjectInfo;
    // Only two result kinds produce a message. Any other result leaves the message empty, and
    // nothing is shown.
    string message = string.Empty;
    // The message for an insufficient format includes the date-time format string the reader
    // recorded.
    if (objInfo.Result == HistFileAccessor.ObjectInfo.ResultKind.InsufficientDateTimeFormat) {
      // 年月日時分秒フォーマットが不十分
      message = string.Format(Properties.Resources.VIEWER_MSG_INSUFFICIENT_DATETIME_FORMAT, objInfo.DateTimeFormat);
    }
    else if (objInfo.Result == HistFileAccessor.ObjectInfo.ResultKind.ContainInvalidDateTime) {
      // 不正な日時が含まれている
      message = string.Format(Properties.Resources.VIEWER_MSG_CONTAIN_INVALID_DATETIME, DateUtil.InvalidDateTimeStringWithMillisecond);
    }

    // 生成したメッセージの表示処理
    if (message != string.Empty) {
      // The message box is owned by the application's main form, not by the form passed to
      // RecoverWindow.
      MessageBoxEx.Show(Program.ThisApplication, message
        , Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
      return;
    }
  }

}
}
