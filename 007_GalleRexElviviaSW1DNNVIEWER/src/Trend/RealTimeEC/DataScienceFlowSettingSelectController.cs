/*
 * Opens a modal dialog for choosing a data science flow setting, and only for ECBS units. It first
 * connects a UnitClientECBS and then gives the dialog two callbacks. One fetches the setting list
 * over that connection. The other releases the connection and raises
 * DataScienceFlowSettingSelected for the chosen setting. The unitClientECBS field and the form
 * field are shared state, and several paths may release the client, so it is nulled after each
 * release. While the form field is set, unit status changes of offline, undecided or error close
 * the dialog.
 */
using System;
using System.Windows.Forms;

using GalleRex.Elvivia;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    /// <summary>
    /// データサイエンスフロー設定画面制御
    /// </summary>
    public class DataScienceFlowSettingSelectController
    {
        #region イベントデリゲート
        /// <summary>
        /// データサイエンスフロー設定完了イベント
        /// </summary>
        /// <param name="loggerUnitInfo">制御ユニット情報</param>
        /// <param name="settingInfo">データサイエンスフロー設定情報</param>
        /// <param name="monitorType">データサイエンス監視区分</param>
        public delegate void DataScienceFlowSettingSelectedEventHandler(LoggerUnitInfo loggerUnitInfo, DataScienceFlowSettingInfo settingInfo, DATA_SCIENCE_MONITOR_TYPE monitorType);
        #endregion

        #region イベント定義
        /// <summary>
        /// データサイエンスフロー設定完了イベント
        /// </summary>
        public event DataScienceFlowSettingSelectedEventHandler DataScienceFlowSettingSelected;
        #endregion

        #region フィールド
        /// <summary>
        /// Stored only as the parent for connection error messages.
        /// </summary>
        private Form owner;

        // データサイエンスフロー設定画面
        private DataScienceFlowSettingSelectForm dataScienceFlowSettingSelectForm;
        // ECBSユニット通信
        private UnitClientECBS unitClientECBS;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public DataScienceFlowSettingSelectController(Form owner)
        {
            this.owner = owner;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// データサイエンスフロー設定画面を開く
        /// </summary>
        public bool OpenDataScienceFlowSettingSelectForm(DATA_SCIENCE_SETTING_KIND settingKind, LoggerUnitInfo loggerUnitInfo)
        {
            // 制御ユニット
            if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.ECBS)
            {
                // ECBSユニット通信を初期化
                this.unitClientECBS = new UnitClientECBS(loggerUnitInfo);
                // The handler is attached before connecting. It does nothing until the form field
                // is set, so status events that arrive before the dialog exists are ignored.
                this.unitClientECBS.UnitStatusChanged += UnitStatusChanged;

                // ECBSユニット通信に接続
                bool connect;
                try
                {
                    connect = this.unitClientECBS.Connect();
                    if (!connect)
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // On a connection exception the error is reported to the user here, and the
                    // caller only gets false.
                    UnitClientMessageECBS.ShowConnectMessage(owner, ex, loggerUnitInfo);
                    return false;
                }

                // データサイエンスフロー設定画面表示
                DialogResult dialogResult;
                try
                {
                    // The form is built after a successful connect because both callbacks use
                    // unitClientECBS.
                    this.dataScienceFlowSettingSelectForm = new DataScienceFlowSettingSelectForm(
                        this.OpenDataScienceFlowSetting,
                        this.LookupDataScienceFlowSetting,
                        loggerUnitInfo);

                    this.dataScienceFlowSettingSelectForm.SettingKind = settingKind;
                    this.dataScienceFlowSettingSelectForm.Destination = UnitClientMessageECBS.GetDestinationString(loggerUnitInfo);

                    // 設定画面を表示
                    dialogResult = this.dataScienceFlowSettingSelectForm.ShowDialog();
                    // Any result other than OK releases the connection. The null check covers the
                    // case where a status change or the selection callback has already released
                    // and nulled the client.
                    if (dialogResult != DialogResult.OK)
                    {
                        // ECBSユニット通信から切断、破棄
                        if (this.unitClientECBS != null)
                        {
                            this.unitClientECBS.Disconnect();
                            this.unitClientECBS.Dispose();
                            this.unitClientECBS = null;
                        }

                        return false;
                    }
                }
                finally
                {
                    // データサイエンスフロー設定画面を破棄
                    this.dataScienceFlowSettingSelectForm.Dispose();
                    // Clearing the field in finally makes UnitStatusChanged ignore events that
                    // arrive after the dialog is gone.
                    this.dataScienceFlowSettingSelectForm = null;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユニット状態変化イベントハンドラ
        /// </summary>
        /// <param name="status">ユニット状態</param>
        /// <param name="optionValue">オプション値</param>
        private void UnitStatusChanged(ushort status, int optionValue)
        {
            // データサイエンスフロー設定画面が表示されていない場合は処理を抜ける
            if (this.dataScienceFlowSettingSelectForm == null)
            {
                return;
            }

            // 別スレッドからのアクセスをチェック
            if (this.dataScienceFlowSettingSelectForm.InvokeRequired == true)
            {
                // Invoke runs this same handler with the same arguments on the form's UI thread
                // and waits for it, so the code below only ever runs on that thread.
                this.dataScienceFlowSettingSelectForm.Invoke(
                    (UnitClientECBS.UnitStatusChangedEventHandler)UnitStatusChanged, status, optionValue);
                return;
            }

            // Statuses 0, 1 and 3 each release the connection, show the failure message parented
            // to the form, and then close the dialog. Any other status value, such as 2, changes
            // nothing.
            if (status == 0) // オフライン
            {
                // ECBS通信から切断、破棄
                this.unitClientECBS.Disconnect();
                this.unitClientECBS.Dispose();
                this.unitClientECBS = null;

                // エラーメッセージを表示して設定画面を閉じる
                MessageUtil.ShowInformationMessage(this.dataScienceFlowSettingSelectForm, Resources.VIEWER_MSG_GET_DATA_SCIENCE_FLOW_SETTING_FAILED);
                this.dataScienceFlowSettingSelectForm.Close();
            }
            else if (status == 1) // 未定
            {
                // ECBS通信から切断、破棄
                this.unitClientECBS.Disconnect();
                this.unitClientECBS.Dispose();
                this.unitClientECBS = null;

                // エラーメッセージを表示して設定画面を閉じる
                MessageUtil.ShowInformationMessage(this.dataScienceFlowSettingSelectForm, Resources.VIEWER_MSG_GET_DATA_SCIENCE_FLOW_SETTING_FAILED);
                this.dataScienceFlowSettingSelectForm.Close();
            }
            else if (status == 3) // エラー
            {
                // ECBS通信から切断、破棄
                this.unitClientECBS.Disconnect();
                this.unitClientECBS.Dispose();
                this.unitClientECBS = null;

                // エラーメッセージを表示して設定画面を閉じる
                MessageUtil.ShowInformationMessage(this.dataScienceFlowSettingSelectForm, Resources.VIEWER_MSG_GET_DATA_SCIENCE_FLOW_SETTING_FAILED);
                this.dataScienceFlowSettingSelectForm.Close();
            }
        }

        /// <summary>
        /// データサイエンスフロー設定を開く
        /// </summary>
        /// <param name="settingInfo">設定情報</param>
        /// <param name="loggingObject">ロギング対象</param>
        /// <param name="monitorType">データサイエンス監視区分</param>
        /// <returns>設定の取得可否</returns>
        private bool OpenDataScienceFlowSetting(DataScienceFlowSettingInfo settingInfo, LOGGING_OBJECT loggingObject, DATA_SCIENCE_MONITOR_TYPE monitorType)
        {
            // A disabled setting is refused with false, and the connection stays open so the user
            // can choose again.
            if (!settingInfo.Enabled)
            {
                return false;
            }

            LoggerUnitInfo unitInfo = null;

            switch (loggingObject)
            {
                // ECBSの場合
                case LOGGING_OBJECT.ECBS:

                    // The unit info is taken before the client is disposed, because it cannot be
                    // read once the field is null.
                    unitInfo = this.unitClientECBS.LoggerUnitInfo;

                    // ECBSユニット通信から切断、破棄
                    this.unitClientECBS.Disconnect();
                    this.unitClientECBS.Dispose();
                    this.unitClientECBS = null;

                    // The connection is released even when no one subscribes. Only the subscribed
                    // case marks the unit info as ECBS and passes it on with the chosen setting
                    // and monitor type.
                    if (this.DataScienceFlowSettingSelected != null)
                    {
                        unitInfo.SelectObject = LOGGING_OBJECT.ECBS;
                        this.DataScienceFlowSettingSelected(unitInfo, settingInfo, monitorType);
                    }
                    break;

                // Other logging objects get false and leave the connection open.
                default:
                    {
                        return false;
                    }
            }

            return true;
        }

        /// <summary>
        /// データサイエンスフロー設定情報取得
        /// </summary>
        /// <param name="owner">親コントロール</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="kind">設定種別</param>
        private DataScienceFlowSettingInfo[] LookupDataScienceFlowSetting(Control owner, LoggerUnitInfo loggerUnitInfo, DATA_SCIENCE_SETTING_KIND kind)
        {
            // Stays null for non-ECBS units, so the caller receives null rather than an empty
            // array.
            DataScienceFlowSettingInfo[] results = null;

            if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.ECBS)
            {
                try
                {
                    bool ret = false;
                    int totalCount = 0;
                    // A kind other than these two leaves ret false, so the method returns null.
                    switch (kind)
                    {
                        case DATA_SCIENCE_SETTING_KIND.LOGGING_FLOW_SETTING:
                            ret = this.unitClientECBS.GetDataScienceFlowSetting(out results, out totalCount);
                            break;
                        case DATA_SCIENCE_SETTING_KIND.DIAGNOSIS_FLOW_SETTING:
                            ret = this.unitClientECBS.GetDiagnosisPhaseDataScienceFlowSetting(out results, out totalCount);
                            break;

                    }
                    if (!ret)
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // The unit info is captured before disposal so the error message can still
                    // name the unit.
                    var errorLoggerUnitInfo = this.unitClientECBS.LoggerUnitInfo;

                    // ユニット通信から切断、破棄
                    this.unitClientECBS.Disconnect();
                    this.unitClientECBS.Dispose();
                    this.unitClientECBS = null;

                    // エラーメッセージを表示
                    UnitClientMessage.ShowExecRequestMessage(owner, ex, errorLoggerUnitInfo);
                    // After cleanup and the message, the exception still propagates to the caller,
                    // and unitClientECBS is now null.
                    throw ex;
                }
            }

            // On success this is the array filled by the ECBS request. totalCount is read but not
            // returned.
            return results;
        }
        #endregion
    }
}
