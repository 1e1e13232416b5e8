/*
 * Validates the timing and trigger inputs on the real-time monitor's monitor-condition panel, and
 * sets item names and tooltips on its controls. DisplayDataCheckerForTiming and
 * DisplayDataCheckerForTrigger walk the active inputs in a fixed order. Each textbox goes through
 * TextBoxValidatingErrorCheck, which combines the textbox's own validation with the reaction that
 * a supplied delegate returns for the textbox's owning checkbox. RelationDisplayDataCheckForTiming
 * and RelationDisplayDataCheckForTrigger require at least one condition kind to be chosen, and
 * require the device's type to fit the selected condition formula. On a failure these methods call
 * bx with the MonitorCondition tab index, select the offending control and return false, stopping
 * at the first problem.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    using Common = GalleRex.Elvivia.SW1DNN_VIEWER.Common;
    public partial class MonitorConditionSettingPanel : System.Windows.Forms.UserControl, IMonitorConditionSettingPanel
    {
        /// <summary>
        /// 入力エラー時処理
        /// </summary>
        /// <remarks>
        /// <param name="target">テキストボックス</param>
        /// <returns></returns>
        private Checker.CommonChecker.AfterErrorResult TextBoxValidatingErrorCheck(CustomTextBox target, GetErrMessageExecuteDelegate funcPtr, string errorMessage)
        {
            // The delegate is asked first, with the checkbox that owns the textbox (or null), and
            // its answer decides how an error is reported and what happens to the text afterwards.
            Checker.CommonChecker.AfterErrorResult afterErrorResult = funcPtr(GetTextParentControl(target));
            // The textbox's own validation decides whether there is an error at all; the
            // delegate's answer only matters when this is not NoErr.
            Checker.CommonChecker.ErrCheckNum result = target.TextBoxValidating();

            // A valid textbox always yields NoMessage, whatever the delegate returned, so callers
            // treat it as passed.
            if (result == Checker.CommonChecker.ErrCheckNum.NoErr)
            {
                afterErrorResult = Checker.CommonChecker.AfterErrorResult.NoMessage;
            }
            else if (afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessage ||
                    afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageRollBackData ||
                    afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageClearData ||
                    afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageZeroClearData)
            {
                // For empty input, CheckEmptyInputData has already shown its own no-input message
                // and returns true, so the caller-supplied errorMessage is skipped and the user
                // sees one message, not two.
                if (!CheckEmptyInputData(result))
                {
                    CustomMessageBox.ShowInfomation(GetOwnerForm(), errorMessage);
                }

                // After the message, the text is restored, blanked or set to zero as the
                // delegate's result asks; ShowMessage alone leaves the text as typed.
                if (afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageRollBackData)
                {
                    target.RollbackText();
                }
                else if (afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageClearData)
                {
                    // Clearing the backup as well means a later rollback cannot bring back the
                    // rejected text.
                    target.StringValue = string.Empty;
                    target.ClearBackUpData();
                }
                else if (afterErrorResult == Checker.CommonChecker.AfterErrorResult.ShowMessageZeroClearData)
                {
                    // Same as the clear branch above, but the field is left holding "0" rather
                    // than empty text.
                    target.StringValue = "0";
                    target.ClearBackUpData();
                }
            }
            else if (afterErrorResult == Checker.CommonChecker.AfterErrorResult.HideMessageClearData)
            {
                // Clears the field without showing any message; the method still returns
                // HideMessageClearData, which callers treat as a failure.
                target.StringValue = string.Empty;
                target.ClearBackUpData();
            }

            // Any result other than NoMessage makes the callers stop validation. An error paired
            // with a NoMessage answer from the delegate is returned as NoMessage and so passes.
            return afterErrorResult;
        }

        /// <summary>
        /// 指定したテキストボックスの親コントロールを取得する。
        /// </summary>
        /// <remarks>
        /// <param name="target">テキストボックス</param>
        /// <returns>親チェックボックス</returns>
        private CustomCheckBox GetTextParentControl(CustomTextBox target)
        {
            // Maps each of the four condition panels to the checkbox that enables it, by comparing
            // the textbox's direct Parent with each panel.
            if (target.Parent == pnlTimingDevice)
            {
                return chkTimingDevice;
            }
            else if (target.Parent == pnlTimingStepNo)
            {
                return chkTimingStepNo;
            }
            else if (target.Parent == pnlTriggerDevice)
            {
                return chkTriggerDevice;
            }
            else if (target.Parent == pnlTriggerStepNo)
            {
                return chkTriggerStepNo;
            }
            else
            {
                // A textbox that sits in any other container yields null, and that null is passed
                // on to the error delegate.
                return null;
            }
        }
        
        /// <summary>
        /// タイミングCPU形式対応表示データをチェックする。
        /// </summary>
        /// <remarks>
        /// <returns>チェック結果</returns>
        private bool RelationDisplayDataCheckForTiming()
        {
            // Only Conditional timing is checked here; every other timing mode returns true
            // without looking at the inputs.
            if (cmbTimingType.IntValue == (int)CPUMonitorTypeController.TimingMode.Conditional)
            {
                // At least one of the device condition and the step-number condition must be
                // ticked; with neither, the user is told which section is incomplete and the
                // device checkbox gets focus.
                if (!chkTimingDevice.Checked && !chkTimingStepNo.Checked)
                {
                    string errorMessage = string.Format(Properties.Resources.VIEWER_MSG_INVALID_RTM_MONISET_TYPE_ERROR, Properties.Resources.VIEWER_REALTIME_SETTING_TIMING_OF);
                    CustomMessageBox.ShowInfomation(GetOwnerForm(), errorMessage);
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    chkTimingDevice.Select();
                    return false;
                }
                else if (chkTimingDevice.BoolValue)
                {
                    // Only the device condition is checked against the formula; a ticked
                    // step-number condition alone passes.
                    if (!RelationDisplayDataCheck(txtTimingDevice.StringValue,
                                                  cmbTimingConditionFormula,
                                                  TIMING_DEVICE_CHECK_MODE,
                                                  cmbTimingDataType))
                    {
                        bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                        // No message is shown here for a device/formula mismatch; the device text
                        // is blanked and focused so the user has to enter it again.
                        txtTimingDevice.StringValue = string.Empty;
                        txtTimingDevice.Select();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// トリガーCPU形式対応表示データをチェックする。
        /// </summary>
        /// <remarks>
        /// <returns>チェック結果</returns>
        private bool RelationDisplayDataCheckForTrigger()
        {
            // Only the normal and reverse trigger modes are checked; any other trigger mode
            // returns true.
            if (cmbTriggerType.IntValue == (int)CPUMonitorTypeController.TriggerMode.ReverseTrigger ||
                cmbTriggerType.IntValue == (int)CPUMonitorTypeController.TriggerMode.NormalTrigger)
            {
                // As for timing, at least one of the device and step-number conditions must be
                // ticked.
                if (!chkTriggerDevice.Checked && !chkTriggerStepNo.Checked)
                {
                    string errorMessage = string.Format(Properties.Resources.VIEWER_MSG_INVALID_RTM_MONISET_TYPE_ERROR, Properties.Resources.VIEWER_REALTIME_SETTING_TRIGGER_OF);
                    CustomMessageBox.ShowInfomation(GetOwnerForm(), errorMessage);
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    chkTriggerDevice.Select();
                    return false;
                }
                else if (chkTriggerDevice.BoolValue)
                {
                    // Same device/formula rule as for timing, applied to the trigger controls.
                    if (!RelationDisplayDataCheck(txtTriggerDevice.StringValue,
                                                  cmbTriggerConditionFormula,
                                                  TRIGGER_DEVICE_CHECK_MODE,
                                                  cmbTriggerDataType)) 
                    {
                        bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                        // A mismatch blanks the trigger device text without a message and puts
                        // focus on it.
                        txtTriggerDevice.StringValue = string.Empty;
                        txtTriggerDevice.Select();
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 関連表示データをチェックする。
        /// </summary>
        /// <remarks>
        /// <returns>チェック結果</returns>
        private bool RelationDisplayDataCheck(
                    string deviceText,
                    CustomComboBox targetFormula,
                    CommonDeviceChecker.DeviceCheckMode mode,
                    CustomComboBox targetDataType)
        {
            // デバイスチェック
            DeviceInfo deviceInfo = deviceChecker.GetDeviceInfo(deviceText, mode);
            // A null DeviceInfo means the device text could not be resolved in the given mode,
            // which counts as a failure.
            if (deviceInfo == null)
            {
                return false;
            }
            // 条件式ヒモ付けチェック
            if (!RelationDisplayConditionFormulaCheck(targetFormula, deviceInfo.DeviceType))
            {
                // The parsed device type decides which formula symbols are allowed; targetDataType
                // plays no part in the result.
                return false;
            }

            return true;
        }

        /// <summary>
        /// データ形式ヒモ付け対応表示データをチェックする。
        /// </summary>
        /// <remarks>
        /// <param name="target">対象コンボボックス</param>
        /// <param name="type">デバイスタイプ</param>
        /// <returns>チェック結果</returns>
        private bool RelationDisplayDataTypeCheck(CustomComboBox target, DeviceInfo.deviceType type)
        {
            System.Collections.Specialized.ListDictionary displayData = null;
            // Picks the list of allowed data-type entries for the device type. For example, a Word
            // device is checked against CreateDataTypeListForWord.
            if (type == Checker.DeviceInfo.deviceType.Bit)
            {
                displayData = CreateDataTypeListForBit();
            }
            else if (type == Checker.DeviceInfo.deviceType.Word)
            {
                displayData = CreateDataTypeListForWord();
            }
            else if (type == Checker.DeviceInfo.deviceType.DWord)
            {
                displayData = CreateDataTypeListForDWord();
            }
            else
            {
                // DEVICE_TYPE_ERR
                displayData = new System.Collections.Specialized.ListDictionary();
            }

            // Any other device type gets an empty list, so the loop finds nothing and the method
            // returns false.
            foreach (System.Collections.DictionaryEntry cmbItem in displayData)
            {
                // The comparison uses the combo box's displayed Text against each entry's Value
                // string, not the entry key, so it is exact and case-sensitive.
                if (target.Text == cmbItem.Value.ToString())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 条件式ヒモ付け対応表示データをチェックする。
        /// </summary>
        /// <remarks>
        /// <param name="target">対象コンボボックス</param>
        /// <param name="type">デバイスタイプ</param>
        /// <returns>チェック結果</returns>
        private bool RelationDisplayConditionFormulaCheck(CustomComboBox target, DeviceInfo.deviceType type)
        {
            // 計算機を取得
            Common.Define.LOGGING_OBJECT logging_object = bw();

            // The set of valid formulas depends on the value returned by bw().
            switch (logging_object)
            {
                // Bit devices accept only the up-arrow and down-arrow formulas; all other device
                // types accept only the equal and change formulas. The LCPU and RCPU cases apply
                // the same rule.
                case Common.Define.LOGGING_OBJECT.LCPU:
                    if (type == Checker.DeviceInfo.deviceType.Bit)
                    {
                        if (target.Text != Properties.Resources.VIEWER_ARROW_UP && target.Text != Properties.Resources.VIEWER_ARROW_DOWN)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (target.Text != Properties.Resources.VIEWER_EQUAL && target.Text != Properties.Resources.VIEWER_CHANGE)
                        {
                            return false;
                        }
                    }
                    break;
                // Identical rule to the LCPU case: for example, a Word device with an up-arrow
                // formula returns false in both cases.
                case Common.Define.LOGGING_OBJECT.RCPU:
                    if (type == Checker.DeviceInfo.deviceType.Bit)
                    {
                        if (target.Text != Properties.Resources.VIEWER_ARROW_UP && target.Text != Properties.Resources.VIEWER_ARROW_DOWN)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (target.Text != Properties.Resources.VIEWER_EQUAL && target.Text != Properties.Resources.VIEWER_CHANGE)
                        {
                            return false;
                        }
                    }
                    break;
            }

            // For any value of bw() other than LCPU or RCPU, no formula restriction applies and
            // the check passes.
            return true;
        }
        /// <summary>
        /// タイミングデータチェック
        /// </summary>
        /// <remarks>
        /// <returns>
        /// 要素ありの場合:入力内容に問題がないか true
        /// 要素なしの場合:Null、Empty、Nullorempty に該当する入力のため false</returns>
        private bool DisplayDataCheckerForTiming()
        {
            // 入力チェック
            // デバイスチェック
            if (cmbTimingType.IntValue != (int)CPUMonitorTypeController.TimingMode.Immediate)
            {
                // デバイスチェック
                if (chkTimingDevice.BoolValue)
                {
                    // Immediate timing skips the whole check. Otherwise the order is device, then
                    // comparison value, then program name, then step number, and the first failure
                    // returns false.
                    if (TextBoxValidatingErrorCheck(txtTimingDevice, GetErrMessageExecute, DEVICE_ERROR_MESSAGE[0]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                    {
                        bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                        txtTimingDevice.Select();
                        return false;
                    }

                    // The comparison value is only validated while its textbox is enabled.
                    if (txtTimingValue.Enabled)
                    {
                        // LCPUの場合
                        try
                        {
                            // For LCPU, a hex comparison value above 7FFF is validated as a DWord
                            // instead of the default type. The finally block sets it back to
                            // IntType on every path, including the early return.
                            if (bw() == Common.Define.LOGGING_OBJECT.LCPU)
                            {
                                if (txtTimingValue.IsEnableHex)
                                {
                                    int val = 0;
                                    try
                                    {
                                        // If parsing fails, val stays 0 and the type is not
                                        // raised. Base-16 conversion reads values such as FFFFFFFF
                                        // as negative, so those also leave DeviceType unchanged.
                                        // Example: "7FFF" gives 32767 and stays; "8000" gives
                                        // 32768 and becomes DWordType.
                                        val = System.Convert.ToInt32(txtTimingValue.StringValue, 16);
                                    }
                                    catch (System.FormatException)
                                    {
                                        // The validation below reports unreadable input.
                                    }
                                    catch (System.ArgumentException)
                                    {
                                        // The validation below reports empty input.
                                    }
                                    catch (System.OverflowException)
                                    {
                                        // The validation below reports out-of-range input.
                                    }
                                    // 0x7FFFより大きい値であれば、DWordType設定する
                                    if (val > 32767)
                                    {
                                        // Only raised, never lowered, here; the lowering back to
                                        // IntType happens in the finally block.
                                        txtTimingValue.DeviceType = Data.DeviceType.DWordType;
                                    }
                                }
                            }

                            // 入力チェック
                            // 比較値
                            if (TextBoxValidatingErrorCheck(txtTimingValue, GetErrMessageExecute, this.CreateTimingConditionErrorMessage()) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                            {
                                bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                                txtTimingValue.Select();
                                return false;
                            }
                        }
                        finally
                        {
                            // bw() is read again here rather than cached, so the reset applies
                            // under the same LCPU test that raised the type.
                            if (bw() == Common.Define.LOGGING_OBJECT.LCPU)
                            {
                                // Leaves the textbox in IntType after every check, so a DWordType
                                // set for one validation does not carry over to later input.
                                txtTimingValue.DeviceType = Data.DeviceType.IntType;
                            }
                        }
                    }
                }

                // The program name is checked before the step number; if the name fails, the step
                // number is not validated.
                if (chkTimingStepNo.BoolValue)
                {
                    // プログラム名
                    if (TextBoxValidatingErrorCheck(txtTimingProgramName, GetErrMessageExecute, PROGRAMNAME_ERROR_MESSAGE[0]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                    {
                        bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                        txtTimingProgramName.Select();
                        return false;
                    }

                    // ステップ№
                    if (TextBoxValidatingErrorCheck(txtTimingStepNo, GetErrMessageExecute, STEPNO_ERROR_MESSAGE[0]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                    {
                        bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                        txtTimingStepNo.Select();
                        return false;
                    }
                }
            }

            // Reached when timing is Immediate or all ticked inputs passed.
            return true;
        }

        /// <summary>
        /// トリガーデータチェック
        /// </summary>
        /// <remarks>
        /// <returns>
        /// 要素ありの場合:入力内容に問題がないか true
        /// 要素なしの場合:Null、Empty、Nullorempty に該当する入力のため false</returns>
        private bool DisplayDataCheckerForTrigger()
        {
            // 入力チェック
            // デバイスチェック
            if (cmbTriggerType.IntValue != (int)CPUMonitorTypeController.TriggerMode.NormalTrigger &&
                cmbTriggerType.IntValue != (int)CPUMonitorTypeController.TriggerMode.ReverseTrigger)
            {
                // Trigger inputs are only validated for normal and reverse triggers.
                return true;
            }

            // デバイスチェック
            if (chkTriggerDevice.BoolValue)
            {
                // Same order as for timing: device, then comparison value, then program name and
                // step number, then the record count.
                if (TextBoxValidatingErrorCheck(txtTriggerDevice, GetErrMessageExecute, DEVICE_ERROR_MESSAGE[1]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                {
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    txtTriggerDevice.Select();
                    return false;
                }

                // As for timing, the comparison value is skipped while its textbox is disabled.
                if (txtTriggerValue.Enabled)
                {
                    // LCPUの場合
                    try
                    {
                        if (bw() == Common.Define.LOGGING_OBJECT.LCPU)
                        {
                            if (txtTriggerValue.IsEnableHex)
                            {
                                int val = 0;
                                try
                                {
                                    // Parse failure leaves val at 0, so the type stays unchanged
                                    // and the validation below decides.
                                    val = System.Convert.ToInt32(txtTriggerValue.StringValue, 16);
                                }
                                catch (System.FormatException)
                                {
                                    // The validation below reports unreadable input.
                                }
                                catch (System.ArgumentException)
                                {
                                    // The validation below reports empty input.
                                }
                                catch (System.OverflowException)
                                {
                                    // The validation below reports out-of-range input.
                                }
                                // 0x7FFFより大きい値であれば、DWordType設定する
                                if (val > 32767)
                                {
                                    // A hex value above 7FFF, such as "8000" giving 32768, is
                                    // validated as a DWord for this call only.
                                    txtTriggerValue.DeviceType = Data.DeviceType.DWordType;
                                }
                            }
                        }

                        // 入力チェック
                        // 比較値
                        if (TextBoxValidatingErrorCheck(txtTriggerValue, GetErrMessageExecute, this.CreateTriggerConditionErrorMessage()) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                        {
                            bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                            txtTriggerValue.Select();
                            return false;
                        }
                    }
                    finally
                    {
                        // Restores IntType whether the validation passed, failed or threw.
                        if (bw() == Common.Define.LOGGING_OBJECT.LCPU)
                        {
                            txtTriggerValue.DeviceType = Data.DeviceType.IntType;
                        }
                    }
                }
            }

            // Indices of 1 pick the trigger entries of the message arrays, where the timing checks
            // use index 0.
            if (chkTriggerStepNo.BoolValue)
            {
                // プログラム名
                if (TextBoxValidatingErrorCheck(txtTriggerProgramName, GetErrMessageExecute, PROGRAMNAME_ERROR_MESSAGE[1]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                {
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    txtTriggerProgramName.Select();
                    return false;
                }

                // ステップ№
                if (TextBoxValidatingErrorCheck(txtTriggerStepNo, GetErrMessageExecute, STEPNO_ERROR_MESSAGE[1]) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                {
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    txtTriggerStepNo.Select();
                    return false;
                }
            }

            // トリガーモードが標準トリガーの場合、トリガー後レコード件数は設定必須とする
            if (cmbTriggerType.IntValue == (int)CPUMonitorTypeController.TriggerMode.NormalTrigger)
            {
                // トリガー後レコード件数
                if (TextBoxValidatingErrorCheck(
                    txtRecordCountAfterTrigger, GetErrMessageExecute, RECORDCOUNT_ERROR_MESSAGE) != Checker.CommonChecker.AfterErrorResult.NoMessage)
                {
                    // The record count after the trigger is only validated in normal trigger mode;
                    // reverse trigger skips it.
                    bx((int)RealTimeMonitorSettingForm.SettingTabControl.MonitorCondition);
                    txtRecordCountAfterTrigger.Select();
                    return false;
                }
            }

            // Reached when every applicable trigger input passed.
            return true;
        }

        /// <summary>
        /// 空の入力データをチェックする。
        /// </summary>
        /// <remarks>
        /// <param name="errResult">チェック結果</param>
        /// <returns>
        /// 空の入力データの場合:trueを返却する。</returns>
        private bool CheckEmptyInputData(Checker.CommonChecker.ErrCheckNum errResult)
        {
            // Only NullorEmptyErr counts as empty; every other error code returns false without
            // showing anything.
            if (errResult == Checker.CommonChecker.ErrCheckNum.NullorEmptyErr)
            {
                // The generic no-input message is shown here, which is why
                // TextBoxValidatingErrorCheck suppresses its own message when this returns true.
                CustomMessageBox.ShowInfomation(GetOwnerForm(), Properties.Resources.VIEWER_MSG_INVALID_RTM_MONISET_NO_INPUTITEM);

                return true;
            }

            return false;
        }

        /// <summary>
        /// コントロールにアイテム名を設定する。
        /// </summary>
        private void InitControlItemName() 
        {
            // 計測条件設定タブ
            this.cmbTimingType.ItemName = this.lblTimingType.Text;
            // Each input control takes the current text of its label as its ItemName, so a later
            // change to a label's text does not reach the control unless this runs again.
            this.txtTimingDevice.ItemName = this.lblTimingDevice.Text;
            this.cmbTimingConditionFormula.ItemName = this.lblTimingFormula.Text;
            this.cmbTimingRadix.ItemName = this.lblTimingRadix.Text;
            this.txtTimingValue.ItemName = this.lblTimingValue.Text;
            this.txtTimingProgramName.ItemName = this.lblTimingProgramName.Text;
            this.txtTimingStepNo.ItemName = this.lblTimingStepNo.Text;
            this.cmbTimingExecuteCondition.ItemName = this.lblTimingCondition.Text;
            this.cmbTriggerType.ItemName = this.lblTriggerType.Text;
            this.txtTriggerDevice.ItemName = this.lblTriggerDevice.Text;
            this.cmbTriggerConditionFormula.ItemName = this.lblTriggerFormula.Text;
            this.cmbTriggerRadix.ItemName = this.lblTriggerRadix.Text;
            this.txtTriggerValue.ItemName = this.lblTriggerValue.Text;
            this.txtTriggerProgramName.ItemName = this.lblTriggerProgramName.Text;
            this.txtTriggerStepNo.ItemName = this.lblTriggerStepNo.Text;
            this.cmbTriggerExecuteCondition.ItemName = this.lblTriggerCondition.Text;
            this.txtRecordCountAfterTrigger.ItemName = this.lblRecordCountAfterTrigger.Text;
        }

        private void InitializeToopTip()
        {
            // 計算機種別取得
            Common.Define.LOGGING_OBJECT logging_object = bw();

            // LCPU and RCPU set the same tooltips on the same controls; for any other value of
            // bw(), no tooltip text is set, but the delays below still are.
            switch (logging_object)
            {
                case Common.Define.LOGGING_OBJECT.LCPU:
                    // 計測条件設定タブ
                    this.monitorConditionToolTip.SetToolTip(this.lblTimingType, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGTYPE);
                    this.monitorConditionToolTip.SetToolTip(this.lblPnlTimingCondition, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGCONDITION);
                    this.monitorConditionToolTip.SetToolTip(this.chkTimingDevice, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGDEVCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.chkTimingStepNo, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGSTEPNOCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.lblTriggerType, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERTYPE);
                    this.monitorConditionToolTip.SetToolTip(this.lblPnlTriggerCondition, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERCONDITION);
                    this.monitorConditionToolTip.SetToolTip(this.chkTriggerDevice, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERDEVCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.chkTriggerStepNo, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERSTEPNOCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.lblRecordCountAfterTrigger, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_AFFTERTRIGGER);
                    break;
                // Same tooltip set as LCPU, assigned in a different order.
                case Common.Define.LOGGING_OBJECT.RCPU:
                    // 計測条件設定タブ
                    this.monitorConditionToolTip.SetToolTip(this.lblTimingType, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGTYPE);
                    this.monitorConditionToolTip.SetToolTip(this.lblPnlTimingCondition, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGCONDITION);
                    this.monitorConditionToolTip.SetToolTip(this.chkTimingDevice, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGDEVCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.chkTimingStepNo, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TIMINGSTEPNOCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.lblPnlTriggerCondition, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERCONDITION);
                    this.monitorConditionToolTip.SetToolTip(this.chkTriggerDevice, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERDEVCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.lblTriggerType, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERTYPE);
                    this.monitorConditionToolTip.SetToolTip(this.chkTriggerStepNo, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_TRIGGERSTEPNOCHECK);
                    this.monitorConditionToolTip.SetToolTip(this.lblRecordCountAfterTrigger, Properties.Resources.VIEWER_TOOLTIP_RTM_MONISET_AFFTERTRIGGER);
                    break;
            }
            // The tooltip's auto-pop delay and the timer interval share one constant, so both
            // change together.
            this.monitorConditionToolTip.AutoPopDelay = RealTimeMonitorSettingForm.SHOW_TOOLTIP_INTERVAL;
            this.toolTipTimer.Interval = RealTimeMonitorSettingForm.SHOW_TOOLTIP_INTERVAL;
        }
    }
}
