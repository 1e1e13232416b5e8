/*
 * Loads a data science flow's data list from an ECBS server and turns it into a GroupSetting ready
 * for display. The client connects, fetches the flow settings, and finds the enabled entry whose
 * number matches the location. It then loads the module info for that entry's display version and
 * fetches the data list. Each failure stops at once with its own ReadResult, in most cases after a
 * message box, and leaves groupSetting null.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
  /// <summary>
  /// データサイエンスフロー設定読み込みクラス
  /// </summary>
  public class DataScienceFlowSettingReader
  {
    /// <summary>
    /// データサイエンスフローデータリスト読み込み結果
    /// </summary>
    public enum ReadResult
    {
      /// <summary>成功</summary>
      OK,
      /// <summary>エラー（通信エラー）</summary>
      ConnectError,
      /// <summary>キャンセル（過去データ閲覧用ログファイル認証検出時にキャンセル選択された場合）</summary>
      CancelAttestation,
      /// <summary>エラー（ロギング設定取得 送信エラー）</summary>
      GetDataScienceFlowSettingFail,
      /// <summary>エラー（ロギング設定から指定したソフト№に対応するロギング設定がない）</summary>
      DataScienceFlowSettingNotFound,
      /// <summary>エラー（ロギングデータリスト取得 送信エラー）</summary>
      GetDataScienceFlowDataListFail,
      /// <summary>エラー（ロギングデータが取得できなかった）</summary>
      DataScienceFlowDataNotFound,
      /// <summary>エラー（ロギングデータリスト結果の各フローKEYを元に表示信号一覧が取得できなかった）</summary>
      ShowSignalsNotFound,
      /// <summary>エラー（設計値の生成結果が無効）</summary>
      DisabledDisplayVersion,
    }

    /// <summary>
    /// データサイエンスフローデータリスト読み込み
    /// </summary>
    /// <param name="location">読み込み先位置オブジェクト</param>
    /// <param name="owner">親ウィンドウハンドル</param>
    /// <param name="settingType">データサイエンスフロー設定種類</param>
    /// <param name="monitorType">データサイエンスモニタ種類</param>
    /// <param name="groupSetting">サーバ内SDから取得したデータサイエンスフロー結果</param>
    /// <returns>読み込み結果</returns>
    public ReadResult GetDataScienceFlowDataList(LocationOfFile location, Control owner, DATA_SCIENCE_FLOW_SETTING_TYPE settingType, DATA_SCIENCE_MONITOR_TYPE monitorType, out GroupSetting groupSetting)
    {
      // The out value starts null, so every early return hands the caller null.
      groupSetting = null;
      ModuleInfo moduleInfo = null;    // 設計値情報

      int modeCodePage = 0;
      // Nothing in this method changes cSaving, so SamplingType is always written as 0.
      int cSaving = 0;
      // Starts as an empty list, not null. If monitorType matches no case, it is still empty and
      // the method ends with DataScienceFlowDataNotFound.
      ArrayList list = new ArrayList();

      // Only ECBS is handled. Any other SelectObject falls to default and returns ConnectError
      // without showing a message.
      switch (location.SelectObject)
      {
        case LOGGING_OBJECT.ECBS:
        {
          LoggerUnitInfo luInfo = new LoggerUnitInfo();
          luInfo.HostName = location.HostName;
          luInfo.IPAddress = location.ServerAddress;
          luInfo.ConnectionType = location.ConnectionType;
          luInfo.SelectObject = LOGGING_OBJECT.ECBS;

          {
            using (UnitClientECBS client = new UnitClientECBS(luInfo))
            {
              try
              {
                // A false result from Connect counts as the user cancelling authentication, not as
                // a connection failure. Only an exception gives ConnectError.
                if (!client.Connect())
                {
                  return ReadResult.CancelAttestation;
                }
              }
              catch (Exception ex)
              {
                UnitClientMessageECBS.ShowConnectMessage(owner, ex, luInfo);
                return ReadResult.ConnectError;
              }

              DataScienceFlowSettingInfo[] dataScienceFlowSettingInfo = null;
              bool ret = false;

              try
              {
                // If settingType matches none of these cases, ret stays false and the method
                // returns GetDataScienceFlowSettingFail with the failure message.
                switch (settingType)
                {
                  case DATA_SCIENCE_FLOW_SETTING_TYPE.LOGGING_FLOW_SETTING:
                  {
                    ret = client.GetDataScienceFlowSetting(out dataScienceFlowSettingInfo, out modeCodePage);
                    break;
                  }
                  case DATA_SCIENCE_FLOW_SETTING_TYPE.SIMILAR_WAVEFORM_RECOGNIZE:
                  case DATA_SCIENCE_FLOW_SETTING_TYPE.DATA_JUDGEMENT_PROGRAM_EXECUTE:
                  case DATA_SCIENCE_FLOW_SETTING_TYPE.DIAGNOSIS_TOOL_COOPERATION:
                  {
                    ret = client.GetDiagnosisPhaseDataScienceFlowSetting(out dataScienceFlowSettingInfo, out modeCodePage);
                    break;
                  }
                }
              }
              catch (Exception ex)
              {
                client.Disconnect();
                UnitClientMessageECBS.ShowExecRequestMessage(owner, ex, luInfo);
                return ReadResult.GetDataScienceFlowSettingFail;
              }

              if (!ret)
              {
                string message = Properties.Resources.VIEWER_MSG_GET_LOGGING_SETTING_FAILED;
                MessageBoxEx.Show(owner, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ReadResult.GetDataScienceFlowSettingFail;
              }

              // データサイエンスフロー№を元にデータサイエンスフロー名を取得する
              string loggingName = String.Empty;
              int displayVersion = 0;
              // Picks the first enabled entry whose No equals LoggingSettingNo. Its name and
              // display version are both taken from that same entry.
              for (int i = 0; i < dataScienceFlowSettingInfo.Length; i++)
              {
                if ((dataScienceFlowSettingInfo[i].Enabled) && (dataScienceFlowSettingInfo[i].No == location.LoggingSettingNo))
                {
                  loggingName = dataScienceFlowSettingInfo[i].Name;
                  // 設計値取得
                  displayVersion = dataScienceFlowSettingInfo[i].DisplayVersion;
                  break;
                }
              }
              // An empty name here means no enabled entry matched the requested number.
              if (loggingName == String.Empty)
              {
                client.Disconnect();
                return ReadResult.DataScienceFlowSettingNotFound;
              }

              // 設計値情報取得
              moduleInfo = ModuleInfoManagement.GetModuleInfoRealtime(LOGGING_OBJECT.ECBS.ToString(), displayVersion);
              //  設計値がNGの場合は開かない
              if (moduleInfo == null)
              {
                // This return happens before the explicit Disconnect; the client is still released
                // when the using block ends.
                return ReadResult.DisabledDisplayVersion;
              }

              // サーバ内に登録されているロギング名が異なる場合は、サーバ内に登録されているロギング名を設定する
              if (!location.LoggingSettingName.Equals(loggingName))
              {
                location.LoggingSettingName = loggingName;
              }

              // ret is true from the settings fetch at this point. If monitorType matches no case,
              // it stays true and the empty-list check below decides the result.
              try
              {
                switch (monitorType)
                {
                  case DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR:
                  { // リアルタイムモニタの場合
                    ret = client.GetDataScienceFlowDataList(location.LoggingSettingNo, settingType, out list, out modeCodePage);
                    break;
                  }
                  case DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR:
                  { // 類似波形認識直後モニタの場合
                    ret = client.GetDetectionTargetDataList(location.LoggingSettingNo, out list, out modeCodePage);
                    break;
                  }
                }
              }
              catch (Exception ex)
              {
                client.Disconnect();
                UnitClientMessageECBS.ShowExecRequestMessage(owner, ex, luInfo);
                return ReadResult.GetDataScienceFlowDataListFail;
              }

              // Disconnects once both fetches are done, before the result is checked, so the
              // failure paths below need no disconnect of their own.
              client.Disconnect();

              if (!ret)
              {
                string message = Properties.Resources.VIEWER_MSG_GET_LOGGING_DATA_LIST_FAILED;
                MessageBoxEx.Show(owner, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return ReadResult.GetDataScienceFlowDataListFail;
              }

              if ((list == null) || (list.Count < 1))
              {
                return ReadResult.DataScienceFlowDataNotFound;
              }
            }
          }
        } break;
        default:
        { // 異常 ここには通らない
          return ReadResult.ConnectError;
        }
      }

      // Built only after the ECBS branch has confirmed a non-empty list.
      groupSetting = GroupSettingFactory.CreateInstance(list);
      groupSetting.CurrentCodePage = modeCodePage;
      // Encoding.Unicode.CodePage is 1200. A server code page of 1200 marks the settings as
      // UTF-16LE.
      if (modeCodePage == Encoding.Unicode.CodePage)
      {
        // UTF16LE情報を反映
        groupSetting.IsApplyUTF16LE = true;
      }

      // 設定情報更新
      groupSetting.Config.No = location.LoggingSettingNo;
      groupSetting.Config.Name = location.LoggingSettingName;
      groupSetting.Config.LoggingObject = location.SelectObject;
      groupSetting.Config.SamplingType = cSaving;

      // The host, address, connection type, module info and read code page are set only when
      // Config is a LoggingConfig; for any other config type they are skipped.
      LoggingConfig config = groupSetting.Config as LoggingConfig;
      if (config != null)
      {
        config.HostName = location.HostName;
        config.IPAddress = location.ServerAddress;

        // 設定をリアルタイムEC用に変更する。
        config.ConnectionType = location.ConnectionType;

        config.ModuleInfo = moduleInfo;
        // ロギングからコードページを取得して設定する(ファイルリードは除く)
        config.ReadCodePage = modeCodePage;
      }

      // 設定を適用
      GroupSetting tmp = GroupSettingFactory.CreateInstance(new ArrayList());
      // Apply works on a copy, and groupSetting takes its values back only on SUCCESS. On any
      // other result it keeps the values set above.
      tmp.Copy(groupSetting);
      BaseSettingControll.RESULT result = BaseSettingControll.Apply(tmp);
      if (result == BaseSettingControll.RESULT.SUCCESS)
      {
        // 機種依存設定のうち、看視信号記憶データ数以外はこの時点で設定する
        groupSetting.Copy(tmp);
      }

      // 表示信号一覧を取得
      groupSetting.UpdateShowSignals();

      // A setting with no signals to show is discarded, and the caller gets null along with
      // ShowSignalsNotFound.
      if (groupSetting.ShowSignalCount < 1)
      {
        groupSetting = null;
        return ReadResult.ShowSignalsNotFound;
      }

      return ReadResult.OK;
    }
  }
}
