/*
 * Maps the data-science flow calls onto the logging calls. Both flow-setting lists are built from
 * the same logging settings, and the setting type only labels each converted entry. The data lists
 * come from the logging data list. Both kinds of distribution begin and end through the logging
 * distribution.
 */
using System;
using System.Collections;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// データサイエンス（ECBS）ユニットのクライアント。フロー設定はロギング設定の要求で読み、
    /// データの分配はロギングデータの分配で行います。
    /// </summary>
    public class UnitClientECBS : UnitClient
    {
        public UnitClientECBS(LoggerUnitInfo loggerUnitInfo)
            : base(loggerUnitInfo)
        {
        }

        /// <summary>データ収集フロー設定の一覧</summary>
        public bool GetDataScienceFlowSetting(out DataScienceFlowSettingInfo[] settings, out int codePage)
        {
            return ReadFlowSettings(DATA_SCIENCE_FLOW_SETTING_TYPE.LOGGING_FLOW_SETTING, out settings, out codePage);
        }

        /// <summary>診断フェーズのフロー設定の一覧</summary>
        public bool GetDiagnosisPhaseDataScienceFlowSetting(out DataScienceFlowSettingInfo[] settings, out int codePage)
        {
            return ReadFlowSettings(DATA_SCIENCE_FLOW_SETTING_TYPE.SIMILAR_WAVEFORM_RECOGNIZE, out settings, out codePage);
        }

        /// <summary>
        /// Works for either flow type. The type passed in only sets SettingType on each result.
        /// </summary>
        private bool ReadFlowSettings(DATA_SCIENCE_FLOW_SETTING_TYPE type, out DataScienceFlowSettingInfo[] settings, out int codePage)
        {
            LoggingSettingInfo[] loggingSettings;
            // Cleared first so that a failed read leaves settings null and the method returns
            // false.
            settings = null;
            if (!GetLoggingSetting(out loggingSettings, out codePage))
            {
                return false;
            }
            // Makes one flow setting per logging setting, in the same order, copying No, Name,
            // Enabled and DisplayVersion. An empty logging list gives an empty array.
            settings = Array.ConvertAll(loggingSettings, info => new DataScienceFlowSettingInfo
            {
                No = info.No, Name = info.Name, Enabled = info.Enabled, DisplayVersion = info.DisplayVersion, SettingType = type
            });
            return true;
        }

        /// <summary>フロー設定のデータ一覧</summary>
        public bool GetDataScienceFlowDataList(int settingNo, DATA_SCIENCE_FLOW_SETTING_TYPE settingType, out ArrayList list, out int codePage)
        {
            // Gives the same list as GetDetectionTargetDataList for the setting number.
            return GetDetectionTargetDataList(settingNo, out list, out codePage);
        }

        /// <summary>類似波形認識の検出対象データ一覧</summary>
        public bool GetDetectionTargetDataList(int settingNo, out ArrayList list, out int codePage)
        {
            LoggingSettingInfo[] settings;
            list = null;
            // The logging settings are read only to get codePage. If that read fails, && skips the
            // list call, so list stays null and the result is false.
            return GetLoggingSetting(out settings, out codePage) && GetLoggingDataList(settingNo, out list);
        }

        /// <summary>
        /// Starts the logging-data distribution for the setting number and signals. errCode comes
        /// from that call.
        /// </summary>
        public bool BeginDistributeDataScienceFlowData(DATA_SCIENCE_FLOW_SETTING_TYPE settingType, int settingNo, int[] signalNos, ArrayList signals, out ushort errCode)
        {
            return BeginDistributeLoggingData(settingNo, signalNos, signals, out errCode);
        }

        public bool BeginDistributeDataSimilarWaveformRecognition(int settingNo, int[] signalNos, ArrayList signals, out ushort errCode)
        {
            return BeginDistributeLoggingData(settingNo, signalNos, signals, out errCode);
        }

        /// <summary>
        /// Ends the same logging-data distribution that the begin methods start.
        /// </summary>
        public bool EndDistributeDataScienceFlowData()
        {
            return EndDistributeLoggingData();
        }

        public bool EndDistributeDataSimilarWaveformRecognition()
        {
            return EndDistributeLoggingData();
        }
    }
}
