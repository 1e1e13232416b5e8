/*
 * Builds the option lists, input limits and error texts for a panel that sets a real-time
 * monitor's sampling-timing condition and trigger condition. InitializeDisplayData reads the
 * logging CPU type and picks a device checker. It then fills every combo box with int-keyed
 * ListDictionary maps and their defaults, applies RCPU-only limits, and formats messages whose
 * ranges come from those limits. Timing and trigger each have a matching set of list builders, and
 * each side keeps its own backup fields in backUpDisplayData, so switching between bit, word and
 * double-word device types can bring back the choice made earlier for that type. The Load handler
 * hooks the panel to its parent settings form's reselection event and sets up tooltips.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// 監視条件設定パネルです。
    /// </summary>
    public partial class MonitorConditionSettingPanel : UserControl, IMonitorConditionSettingPanel
    {
        #region " メソッド定義 "

        #region " 初期表示情報設定処理 "
        /// <summary>
        /// 監視条件設定画面の初期表示情報を設定します。
        /// </summary>
        public void InitializeDisplayData()
        {
            // The CPU type read here drives the checker choice, the device box setup, the
            // RCPU-only limits and the program-name message below; the program-name setters
            // further down call GetLoggingOpject again on their own.
            LOGGING_OBJECT logObject = CCELinkInfo.GetLoggingOpject();

            // デバイスチェック
            // CPUのシーケンサタイプ別にチェックのパターンを変更する。
            switch (logObject)
            {
                // The checker chosen here is kept in deviceChecker on this instance; each branch
                // stores whatever the matching GetInstance returns.
                case LOGGING_OBJECT.LCPU:
                    this.deviceChecker = LCPUDeviceChecker.GetInstance();
                    break;
                case LOGGING_OBJECT.RCPU:
                    this.deviceChecker = RCPUDeviceChecker.GetInstance();
                    break;
                // QCPU and any unlisted CPU type share the LCPU checker, so RCPUDeviceChecker is
                // selected only for RCPU.
                case LOGGING_OBJECT.QCPU:
                default:
                    this.deviceChecker = LCPUDeviceChecker.GetInstance();
                    break;
            }

            //  テキストボックスのシーケンサ共通設定
            this.txtTimingDevice.SetCPUType(logObject);
            // Both device boxes get the same CPU type, so the timing and trigger devices are
            // configured alike.
            this.txtTriggerDevice.SetCPUType(logObject);

            // ローの入力下限値ラジオボタン・入力上限値ラジオボタンの初期設定
            this.txtTimingDevice.DeviceCheckMode = CommonDeviceChecker.DeviceCheckMode.Low;
            // The two device boxes get different check modes: Low for the timing device and High
            // for the trigger device.
            this.txtTriggerDevice.DeviceCheckMode = CommonDeviceChecker.DeviceCheckMode.High;

            // タイプ・判定式関係
            this.CreateTimingTypeList();
            // Besides filling lists, the formula builders save the current formula selection into
            // the backup maps before replacing the list, while the radix and execute builders
            // reset their combos to fixed defaults.
            this.CreateTimingFormulaListForBit();
            this.CreateTimingRadixList();
            this.CreateTimingExecuteList();

            // The trigger lists are built in the same order as the timing ones but write to the
            // trigger combos and the trigger backup maps, so the two sides never overwrite each
            // other's saved choices.
            this.CreateTriggerTypeList();
            this.CreateTriggerFormulaListForBit();
            this.CreateTriggerRadixList();
            this.CreateTriggerExecuteList();

            #region " シーケンサタイプ別設定 "
            switch (logObject)
            {
                // Only RCPU narrows the data type combos to the bit list and applies its own
                // program-name length and step-number limits; for any other CPU type these
                // controls keep the values they already had.
                case LOGGING_OBJECT.RCPU:
                    {
                        // データタイプ
                        this.CreateTimingDataTypeListForBit();
                        // These bit builders also file the current data type selection under the
                        // previous backup device type and then set the backup device type to Bit.
                        this.CreateTriggerDataTypeListForBit();

                        // プログラムネーム
                        this.txtTimingProgramName.MaxLength = PROGRAMNAME_MAXLENGTH_RCPU;
                        this.txtTriggerProgramName.MaxLength = PROGRAMNAME_MAXLENGTH_RCPU;

                        // ステップNo・トレース回数
                        this.txtTimingStepNo.Max = STEP_NO_MAX_RCPU;
                        // Max is set before STEPNO_ERROR_MESSAGE is formatted below, so for RCPU
                        // the message shows the RCPU range; formatting the message first would
                        // leave the earlier maximum in its text.
                        this.txtTriggerStepNo.Max = STEP_NO_MAX_RCPU;
                        this.txtTimingStepNo.MaxLength = STEP_NO_MAXLENGTH_RCPU;
                        this.txtTriggerStepNo.MaxLength = STEP_NO_MAXLENGTH_RCPU;
                    }
                    break;
                default:
                    break;
            }
            #endregion

            // 現在値の数値種別
            txtTimingValue.DeviceType = DeviceType.IntType;
            // Both current-value boxes are set to DeviceType.IntType for every CPU type.
            txtTriggerValue.DeviceType = DeviceType.IntType;
            // プログラム名の文字種別チェックを設定
            this.txtTimingProgramName.SetCheckWordType(CCELinkInfo.GetLoggingOpject());
            // The program-name boxes receive the CPU type three times, once each for the
            // character-kind check, the code page check and upper-case conversion, so both boxes
            // follow the same CPU rules.
            this.txtTriggerProgramName.SetCheckWordType(CCELinkInfo.GetLoggingOpject());
            // プログラム名の文字コードを設定
            this.txtTimingProgramName.SetCheckCodePage(CCELinkInfo.GetLoggingOpject());
            this.txtTriggerProgramName.SetCheckCodePage(CCELinkInfo.GetLoggingOpject());
            //アルファベットの大文字変換可否を設定
            this.txtTimingProgramName.SetUseableToUpper(CCELinkInfo.GetLoggingOpject());
            this.txtTriggerProgramName.SetUseableToUpper(CCELinkInfo.GetLoggingOpject());

            // エラーメッセージの初期化
            DEVICE_ERROR_MESSAGE = Array.AsReadOnly(new string[2] {
            String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_DEVICENAME, Resources.VIEWER_REALTIME_SETTING_TIMING_OF),
            String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_DEVICENAME, Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF) });

            // プログラムネーム入力エラーメッセージの初期化
            switch (logObject)
            {
                // Each message array has two entries, index 0 for timing and index 1 for trigger,
                // built by filling the same resource with the matching label; every call replaces
                // the arrays with new read-only wrappers.
                case LOGGING_OBJECT.QCPU:
                case LOGGING_OBJECT.LCPU:
                default:
                    // QCPU, LCPU and any unlisted type share the general program-name message.
                    PROGRAMNAME_ERROR_MESSAGE = Array.AsReadOnly(new string[2] {
                    String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_PROGRAMNAME, Resources.VIEWER_REALTIME_SETTING_TIMING_OF),
                    String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_PROGRAMNAME, Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF) });
                    break;
                case LOGGING_OBJECT.RCPU:
                    // RCPU gets its own program-name message resource, matching the RCPU-only
                    // MaxLength applied to the program-name boxes above.
                    PROGRAMNAME_ERROR_MESSAGE = Array.AsReadOnly(new string[2] {
                    String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_PROGRAMNAME_RCPU, Resources.VIEWER_REALTIME_SETTING_TIMING_OF),
                    String.Format(Resources.VIEWER_MSG_INVALID_RTM_MONISET_PROGRAMNAME_RCPU, Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF) });                    
                    break;
            }

            // ステップNoエラーメッセージの初期化
            STEPNO_ERROR_MESSAGE = Array.AsReadOnly(new string[2] {
            String.Format(Resources.VIEWER_MSG_INVALID_OUT_OF_RANGE_DETAIL, Resources.VIEWER_REALTIME_SETTING_TIMING_OF, this.txtTimingStepNo.ItemName, this.txtTimingStepNo.Min, this.txtTimingStepNo.Max),
            String.Format(Resources.VIEWER_MSG_INVALID_OUT_OF_RANGE_DETAIL, Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF, this.txtTriggerStepNo.ItemName, this.txtTriggerStepNo.Min, this.txtTriggerStepNo.Max) });

            // レコード数エラーメッセージの初期化
            RECORDCOUNT_ERROR_MESSAGE = string.Format(
                Resources.VIEWER_MSG_INVALID_OUT_OF_RANGE,
                this.txtRecordCountAfterTrigger.ItemName,
                this.txtRecordCountAfterTrigger.Min,
                this.txtRecordCountAfterTrigger.Max);
        }
        #endregion

        #region " リスト生成処理 "
        /// <summary>
        /// コンボリストを作成する(ビット用)。
        /// </summary>
        /// <returns>データタイプリスト。</returns>
        private ListDictionary CreateDataTypeListForBit()
        {
            // ListDictionary keeps insertion order, so the combo shows labels in the order they
            // are added; keys are enum values cast to int, which the combo reads back through
            // IntValue, and adding a key twice throws ArgumentException.
            ListDictionary dataTypeList = new ListDictionary();

            dataTypeList.Add((int)DataType.Bit, Resources.VIEWER_DATA_TYPE_BIT);

            return dataTypeList;
        }

        /// <summary>
        /// コンボリストを作成する(ワード用)。
        /// </summary>
        /// <returns>データタイプリスト。</returns>
        private ListDictionary CreateDataTypeListForWord()
        {
            ListDictionary dataTypeList = new ListDictionary();

            // The word list offers four data types; Short is the fallback the word builders select
            // when no earlier word choice is stored.
            dataTypeList.Add((int)DataType.Short, Resources.VIEWER_DATA_TYPE_SHORT);
            dataTypeList.Add((int)DataType.Long, Resources.VIEWER_DATA_TYPE_LONG);
            dataTypeList.Add((int)DataType.UShort, Resources.VIEWER_DATA_TYPE_USHORT);
            dataTypeList.Add((int)DataType.ULong, Resources.VIEWER_DATA_TYPE_ULONG);

            return dataTypeList;
        }

        /// <summary>
        /// コンボリストを作成する(ダブルワード用)。
        /// </summary>
        /// <returns>データタイプリスト。</returns>
        private ListDictionary CreateDataTypeListForDWord()
        {
            ListDictionary dataTypeList = new ListDictionary();

            dataTypeList = new ListDictionary();
            // The double-word list offers only Long and ULong; Long is the fallback when no
            // earlier double-word choice is stored.
            dataTypeList.Add((int)DataType.Long, Resources.VIEWER_DATA_TYPE_LONG);
            dataTypeList.Add((int)DataType.ULong, Resources.VIEWER_DATA_TYPE_ULONG);

            return dataTypeList;
        }

        /// <summary>
        /// コンボリストを作成する(ワード整数用)。
        /// </summary>
        /// <returns>データタイプリスト。</returns>
        private ListDictionary CreateDataTypeListForWordDegitInt()
        {
            ListDictionary dataTypeList = new ListDictionary();

            // This list has the single entry UShort, and the builders that use it always select
            // UShort.
            dataTypeList.Add((int)DataType.UShort, Resources.VIEWER_DATA_TYPE_USHORT);

            return dataTypeList;
        }

        /// <summary>
        /// コンボリストを作成する(ダブルワード整数用)。
        /// </summary>
        /// <returns>データタイプリスト。</returns>
        private ListDictionary CreateDataTypeListForWordDegitDoubleInt()
        {
            ListDictionary dataTypeList = new ListDictionary();

            // This list has the single entry ULong, and the builders that use it always select
            // ULong.
            dataTypeList.Add((int)DataType.ULong, Resources.VIEWER_DATA_TYPE_ULONG);

            return dataTypeList;
        }

        /// <summary>
        /// リスト作成(条件成立時のタイミング採取のタイプ)
        /// </summary>
        private void CreateTimingTypeList()
        {
            // The timing type list has EveryScan and ConditionSpecification; every call replaces
            // the list and resets the selection to EveryScan.
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)DataConditionType.EveryScan, Resources.VIEWER_EVERY_SCAN);
            typeList.Add((int)DataConditionType.ConditionSpecification, Resources.VIEWER_CONDITION_SPECIFICATION);

            this.cmbTimingType.DataMap = typeList;
            this.cmbTimingType.IntValue = (int)DataConditionType.EveryScan;
        }

        /// <summary>
        /// リスト作成(条件成立時のタイミング採取の判定式用ビット)
        /// </summary>
        private void CreateTimingFormulaListForBit()
        {
            ListDictionary typeList = new ListDictionary();

            // The bit formula list holds only the up-arrow and down-arrow formulas.
            typeList.Add((int)TimingFormula.UpFormula, Resources.VIEWER_ARROW_UP);
            typeList.Add((int)TimingFormula.DownFormula, Resources.VIEWER_ARROW_DOWN);

            // The old selection is saved under Bit when the backup device type is Bit and under
            // Word for any other type, so Word and DWord share one formula slot;
            // BackUpTimingDeviceType changes only in the data-type builders, so which slot is used
            // depends on whether the data-type list was rebuilt before this call.
            if (this.backUpDisplayData.BackUpTimingDeviceType == DeviceInfo.deviceType.Bit)
            {
                this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Bit] = this.cmbTimingConditionFormula.IntValue;
            }
            else
            {
                this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Word] = this.cmbTimingConditionFormula.IntValue;
            }

            this.cmbTimingConditionFormula.DataMap = typeList;

            // The selection comes back from the Bit slot: if Up was saved under Bit, the user
            // switched to word and chose Change, and then came back to bit, Change is filed under
            // Word and Up is selected again.
            this.cmbTimingConditionFormula.IntValue = this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Bit];
        }

        /// <summary>
        /// リスト作成(条件成立時のタイミング採取の判定式用ワード)
        /// </summary>
        private void CreateTimingFormulaListForWord()
        {
            // The word formula list holds Equal and Change, reusing the same TimingFormula ids as
            // the bit list.
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)TimingFormula.EqualFormula, Resources.VIEWER_EQUAL);
            typeList.Add((int)TimingFormula.ChangeFormula, Resources.VIEWER_CHANGE);

            // This uses the same save rule as the bit builder, so the formula shown before this
            // list replaces it is filed under Bit or Word according to the backup device type.
            if (this.backUpDisplayData.BackUpTimingDeviceType == DeviceInfo.deviceType.Bit)
            {
                this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Bit] = this.cmbTimingConditionFormula.IntValue;
            }
            else
            {
                this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Word] = this.cmbTimingConditionFormula.IntValue;
            }

            this.cmbTimingConditionFormula.DataMap = typeList;

            // The selection comes back from the Word slot, which also holds the formula last used
            // with a double-word device.
            this.cmbTimingConditionFormula.IntValue = this.backUpDisplayData.BackUpTimingFormulaIndexMap[DeviceInfo.deviceType.Word];
        }

        /// <summary>
        /// リスト作成(条件成立時のタイミング採取の基数)
        /// </summary>
        private void CreateTimingRadixList()
        {
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)DataRadix.Decimal, Resources.VIEWER_DECIMAL);
            typeList.Add((int)DataRadix.Hex, Resources.VIEWER_HEX);

            this.cmbTimingRadix.DataMap = typeList;
            // Every call resets the radix to Decimal, so an earlier Hex choice is not kept.
            this.cmbTimingRadix.IntValue = (int)DataRadix.Decimal;
        }

        /// <summary>
        /// リスト作成(条件成立時のタイミング採取の実行条件)
        /// </summary>
        private void CreateTimingExecuteList()
        {
            ListDictionary executeList = new ListDictionary();

            executeList.Add((int)ExecuteTiming.Always, Resources.VIEWER_ALWAYS);
            executeList.Add((int)ExecuteTiming.On, Resources.VIEWER_ON);
            executeList.Add((int)ExecuteTiming.Off, Resources.VIEWER_OFF);
            executeList.Add((int)ExecuteTiming.Up, Resources.VIEWER_ARROW_UP);
            executeList.Add((int)ExecuteTiming.Down, Resources.VIEWER_ARROW_DOWN);

            this.cmbTimingExecuteCondition.DataMap = executeList;
            // The execute condition list has five entries, and every call resets the selection to
            // Always.
            this.cmbTimingExecuteCondition.IntValue = (int)ExecuteTiming.Always;
        }

        /// <summary>
        /// コンボリストを作成する(条件成立時のタイミング採取のデータタイプ)[ビット用]
        /// </summary>
        private void CreateTimingDataTypeListForBit()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTimingDeviceType;
            // The old device type is read before it is overwritten so the selection just shown is
            // filed under the type it belonged to; swapping these steps would file it under Bit.
            this.backUpDisplayData.BackUpTimingDeviceType = DeviceInfo.deviceType.Bit;
            this.backUpDisplayData.BackUpTimingDataTypeIndexMap[deviceDBuiType] = this.cmbTimingDataType.IntValue;

            this.cmbTimingDataType.DataMap = this.CreateDataTypeListForBit();
            // The bit list sets its selection to 0 directly and never reads the backup map.
            this.cmbTimingDataType.IntValue = 0;
        }

        /// <summary>
        /// コンボリストを作成する(条件成立時のタイミング採取のデータタイプ)[ワード用]
        /// </summary>
        private void CreateTimingDataTypeListForWord()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTimingDeviceType;
            this.backUpDisplayData.BackUpTimingDeviceType = DeviceInfo.deviceType.Word;
            // Trace: with the backup device type Bit and the combo at 0, this stores map[Bit] = 0
            // and sets the type to Word; if Word has no entry yet, Short is selected.
            this.backUpDisplayData.BackUpTimingDataTypeIndexMap[deviceDBuiType] = this.cmbTimingDataType.IntValue;


            this.cmbTimingDataType.DataMap = this.CreateDataTypeListForWord();

            // 前回の選択内容が残っていた場合、そのデータタイプの設定選択肢を復元して設定する
            if (this.backUpDisplayData.BackUpTimingDataTypeIndexMap.ContainsKey(DeviceInfo.deviceType.Word))
            {
                // If Long was chosen for a word device, a switch to double word filed it under
                // Word, so coming back here selects Long again.
                this.cmbTimingDataType.IntValue = this.backUpDisplayData.BackUpTimingDataTypeIndexMap[DeviceInfo.deviceType.Word];
            }
            else
            {
                // The first time a word device is shown there is no Word entry, so Short is used.
                this.cmbTimingDataType.IntValue = (int)DataType.Short;
            }
        }

        /// <summary>
        /// コンボリストを作成する(条件成立時のタイミング採取のデータタイプ)[ダブルワード用]
        /// </summary>
        private void CreateTimingDataTypeListForDWord()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTimingDeviceType;
            // The current selection is filed under the previous device type before the backup type
            // becomes DWord, the same order as the word builder.
            this.backUpDisplayData.BackUpTimingDeviceType = DeviceInfo.deviceType.DWord;
            this.backUpDisplayData.BackUpTimingDataTypeIndexMap[deviceDBuiType] = this.cmbTimingDataType.IntValue;

            this.cmbTimingDataType.DataMap = this.CreateDataTypeListForDWord();

            // 前回の選択内容が残っていた場合、そのデータタイプの設定選択肢を復元して設定する
            if (this.backUpDisplayData.BackUpTimingDataTypeIndexMap.ContainsKey(DeviceInfo.deviceType.DWord))
            {
                // A choice made earlier for a double-word device is restored from the DWord slot.
                this.cmbTimingDataType.IntValue = this.backUpDisplayData.BackUpTimingDataTypeIndexMap[DeviceInfo.deviceType.DWord];
            }
            else
            {
                // The first time a double-word device is shown there is no DWord entry, so Long is
                // used.
                this.cmbTimingDataType.IntValue = (int)DataType.Long;
            }
        }

        /// <summary>
        /// コンボリストを作成する(条件成立時のタイミング採取のデータタイプ)[ワード整数用]
        /// </summary>
        private void CreateTimingDataTypeListForWordDegitInt()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTimingDeviceType;
            // This variant records the device type as Word like the full word list but always
            // selects UShort; for example, Long saved under Word, then this list, then a switch to
            // DWord stores UShort under Word, so the full word list later reopens on UShort.
            this.backUpDisplayData.BackUpTimingDeviceType = DeviceInfo.deviceType.Word;
            this.backUpDisplayData.BackUpTimingDataTypeIndexMap[deviceDBuiType] = this.cmbTimingDataType.IntValue;

            this.cmbTimingDataType.DataMap = this.CreateDataTypeListForWordDegitInt();
            this.cmbTimingDataType.IntValue = (int)DataType.UShort;
        }

        /// <summary>
        /// コンボリストを作成する(条件成立時のタイミング採取のデータタイプ)[ダブルワード整数用]
        /// </summary>
        private void CreateTimingDataTypeListForWordDegitDoubleInt()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTimingDeviceType;
            // This records DWord like the full double-word list, so the ULong forced here is what
            // gets filed under DWord on the next switch.
            this.backUpDisplayData.BackUpTimingDeviceType = DeviceInfo.deviceType.DWord;
            this.backUpDisplayData.BackUpTimingDataTypeIndexMap[deviceDBuiType] = this.cmbTimingDataType.IntValue;

            this.cmbTimingDataType.DataMap = this.CreateDataTypeListForWordDegitDoubleInt();
            this.cmbTimingDataType.IntValue = (int)DataType.ULong;
        }

        /// <summary>
        /// トリガタイプリスト作成
        /// </summary>
        private void CreateTriggerTypeList()
        {
            // The trigger type list has Nothing, Once and Series; every call resets the selection
            // to Nothing.
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)DataTriggerType.Nothing, Resources.VIEWER_TRIGGER_NOTHING);
            typeList.Add((int)DataTriggerType.Once, Resources.VIEWER_ONCE);
            typeList.Add((int)DataTriggerType.Series, Resources.VIEWER_SERIES);

            this.cmbTriggerType.DataMap = typeList;
            this.cmbTriggerType.IntValue = (int)DataTriggerType.Nothing;
        }

        /// <summary>
        /// リスト作成(トリガの判定式用ビット)
        /// </summary>
        private void CreateTriggerFormulaListForBit()
        {
            // The trigger formula list reuses TimingFormula ids but saves into
            // BackUpTriggerFormulaIndexMap, so trigger choices stay separate from timing ones.
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)TimingFormula.UpFormula, Resources.VIEWER_ARROW_UP);
            typeList.Add((int)TimingFormula.DownFormula, Resources.VIEWER_ARROW_DOWN);

            // This uses the same rule as the timing side: Bit when the trigger backup device type
            // is Bit, otherwise the shared Word slot.
            if (this.backUpDisplayData.BackUpTriggerDeviceType == DeviceInfo.deviceType.Bit)
            {
                this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Bit] = this.cmbTriggerConditionFormula.IntValue;
            }
            else
            {
                this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Word] = this.cmbTriggerConditionFormula.IntValue;
            }

            this.cmbTriggerConditionFormula.DataMap = typeList;

            // The selection is restored from the trigger map's Bit slot.
            this.cmbTriggerConditionFormula.IntValue = this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Bit];
        }

        /// <summary>
        /// リスト作成(トリガの判定式用ワード)
        /// </summary>
        private void CreateTriggerFormulaListForWord()
        {
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)TimingFormula.EqualFormula, Resources.VIEWER_EQUAL);
            typeList.Add((int)TimingFormula.ChangeFormula, Resources.VIEWER_CHANGE);

            // The formula shown before the word list replaces it is saved under Bit or Word
            // according to the trigger backup device type.
            if (this.backUpDisplayData.BackUpTriggerDeviceType == DeviceInfo.deviceType.Bit)
            {
                this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Bit] = this.cmbTriggerConditionFormula.IntValue;
            }
            else
            {
                this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Word] = this.cmbTriggerConditionFormula.IntValue;
            }

            this.cmbTriggerConditionFormula.DataMap = typeList;

            // The selection is restored from the trigger map's Word slot, which also holds the
            // formula last used with a double-word trigger device.
            this.cmbTriggerConditionFormula.IntValue = this.backUpDisplayData.BackUpTriggerFormulaIndexMap[DeviceInfo.deviceType.Word];
        }

        /// <summary>
        /// リスト作成(トリガの基数用)
        /// </summary>
        private void CreateTriggerRadixList()
        {
            ListDictionary typeList = new ListDictionary();

            typeList.Add((int)DataRadix.Decimal, Resources.VIEWER_DECIMAL);
            typeList.Add((int)DataRadix.Hex, Resources.VIEWER_HEX);

            this.cmbTriggerRadix.DataMap = typeList;
            // Every call resets the trigger radix to Decimal.
            this.cmbTriggerRadix.IntValue = (int)DataRadix.Decimal;
        }

        /// <summary>
        /// リスト作成(トリガの実行条件)
        /// </summary>
        private void CreateTriggerExecuteList()
        {
            ListDictionary executeList = new ListDictionary();

            executeList.Add((int)ExecuteTiming.Always, Resources.VIEWER_ALWAYS);
            executeList.Add((int)ExecuteTiming.On, Resources.VIEWER_ON);
            executeList.Add((int)ExecuteTiming.Off, Resources.VIEWER_OFF);
            executeList.Add((int)ExecuteTiming.Up, Resources.VIEWER_ARROW_UP);
            executeList.Add((int)ExecuteTiming.Down, Resources.VIEWER_ARROW_DOWN);

            this.cmbTriggerExecuteCondition.DataMap = executeList;
            // Every call resets the trigger execute condition to Always.
            this.cmbTriggerExecuteCondition.IntValue = (int)ExecuteTiming.Always;
        }

        /// <summary>
        /// コンボリストを作成する(トリガのデータタイプ)[ビット用]
        /// </summary>
        private void CreateTriggerDataTypeListForBit()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTriggerDeviceType;
            // The previous trigger device type is read before it becomes Bit so the current
            // trigger data type is filed under the type it was chosen for.
            this.backUpDisplayData.BackUpTriggerDeviceType = DeviceInfo.deviceType.Bit;
            this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[deviceDBuiType] = this.cmbTriggerDataType.IntValue;

            this.cmbTriggerDataType.DataMap = this.CreateDataTypeListForBit();
            // As on the timing side, the bit list selects 0 without reading the backup map.
            this.cmbTriggerDataType.IntValue = 0;
        }

        /// <summary>
        /// コンボリストを作成する(トリガのデータタイプ)[ワード用]
        /// </summary>
        private void CreateTriggerDataTypeListForWord()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTriggerDeviceType;
            // This follows the same save-then-switch order as the timing word builder, but uses
            // the trigger combo and maps.
            this.backUpDisplayData.BackUpTriggerDeviceType = DeviceInfo.deviceType.Word;
            this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[deviceDBuiType] = this.cmbTriggerDataType.IntValue;

            this.cmbTriggerDataType.DataMap = this.CreateDataTypeListForWord();

            // 前回の選択内容が残っていた場合、そのデータタイプの設定選択肢を復元して設定する
            if (this.backUpDisplayData.BackUpTriggerDataTypeIndexMap.ContainsKey(DeviceInfo.deviceType.Word))
            {
                // A trigger data type chosen earlier for a word device is restored here.
                this.cmbTriggerDataType.IntValue = this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[DeviceInfo.deviceType.Word];

            }
            else
            {
                // With no Word entry in the trigger map, Short is selected.
                this.cmbTriggerDataType.IntValue = (int)DataType.Short;
            }
        }

        /// <summary>
        /// コンボリストを作成する(トリガのデータタイプ)[ダブルワード用]
        /// </summary>
        private void CreateTriggerDataTypeListForDWord()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTriggerDeviceType;
            // The current trigger data type is filed under the previous device type before the
            // type becomes DWord.
            this.backUpDisplayData.BackUpTriggerDeviceType = DeviceInfo.deviceType.DWord;
            this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[deviceDBuiType] = this.cmbTriggerDataType.IntValue;

            this.cmbTriggerDataType.DataMap = this.CreateDataTypeListForDWord();

            // 前回の選択内容が残っていた場合、そのデータタイプの設定選択肢を復元して設定する
            if (this.backUpDisplayData.BackUpTriggerDataTypeIndexMap.ContainsKey(DeviceInfo.deviceType.DWord))
            {
                // A trigger data type chosen earlier for a double-word device is restored here.
                this.cmbTriggerDataType.IntValue = this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[DeviceInfo.deviceType.DWord];
            }
            else
            {
                // With no DWord entry in the trigger map, Long is selected.
                this.cmbTriggerDataType.IntValue = (int)DataType.Long;
            }
        }

        /// <summary>
        /// コンボリストを作成する(トリガのデータタイプ)[ワード整数用]
        /// </summary>
        private void CreateTriggerDataTypeListForWordDegitInt()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTriggerDeviceType;
            // This records Word but always selects UShort, so the next device type switch stores
            // UShort in the trigger map's Word slot.
            this.backUpDisplayData.BackUpTriggerDeviceType = DeviceInfo.deviceType.Word;
            this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[deviceDBuiType] = this.cmbTriggerDataType.IntValue;

            this.cmbTriggerDataType.DataMap = this.CreateDataTypeListForWordDegitInt();
            this.cmbTriggerDataType.IntValue = (int)DataType.UShort;
        }

        /// <summary>
        /// コンボリストを作成する(トリガのデータタイプ)[ダブルワード整数用]
        /// </summary>
        private void CreateTriggerDataTypeListForWordDegitDoubleInt()
        {
            // デバイスタイプ毎に選択しているデータタイプを保存
            DeviceInfo.deviceType deviceDBuiType = this.backUpDisplayData.BackUpTriggerDeviceType;
            // This records DWord but always selects ULong, so the next switch stores ULong in the
            // trigger map's DWord slot.
            this.backUpDisplayData.BackUpTriggerDeviceType = DeviceInfo.deviceType.DWord;
            this.backUpDisplayData.BackUpTriggerDataTypeIndexMap[deviceDBuiType] = this.cmbTriggerDataType.IntValue;

            this.cmbTriggerDataType.DataMap = this.CreateDataTypeListForWordDegitDoubleInt();
            this.cmbTriggerDataType.IntValue = (int)DataType.ULong;
        }
        #endregion

        #endregion

        #region " イベント定義 "
        /// <summary>
        /// Runs when the panel loads; the parent form is cast with as, so a parent of another type,
        /// or no parent, yields null and the reselection subscription is skipped.
        /// </summary>
        private void MonitorConditionSettingPanel_Load(object sender, EventArgs e)
        {
            // Any exception in these steps stops the remaining steps and is discarded, so Load
            // never throws; for example, a failure in InitializeToopTip leaves the subscription
            // made just before it in place.
            try
            {
                //パネルの再選択イベントハンドラ付け替え
                RealTimeMonitorSettingForm settingForm = this.ParentForm as RealTimeMonitorSettingForm;
                if (settingForm != null)
                {
                    // PanelReselection is attached to the settings form's
                    // MonitorConditionPanelReselection event, so the form can notify this panel
                    // when it is selected again.
                    settingForm.MonitorConditionPanelReselection += new PanelReselectionEventHandler(this.PanelReselection);
                }

                // Tooltips are set up only after the reselection handler has been attached.
                this.InitializeToopTip();

                CCELinkInfo.GetLoggingOpject();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region " フィールド変数定義 "
        #endregion
    }
}
