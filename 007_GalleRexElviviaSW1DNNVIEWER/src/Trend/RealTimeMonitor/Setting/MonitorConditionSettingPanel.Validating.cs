/*
 * Enables, disables and validates the controls of a panel that edits two parallel groups of
 * monitoring conditions, a timing group and a trigger group. Enabling flows down each group: the
 * type combo box gates the device and step-number check boxes, those gate their inputs, a valid
 * device name gates the formula combo, and the formula gates the radix and condition value. Each
 * Validating handler stores the cursor point over a focused TabControl in lostPoint and runs a
 * shared error check with GetErrMessageExecute as its callback. The Validated handler later tests
 * lostPoint against a tab rectangle to reselect the panel.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    using Define = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
    using System.Drawing;
    using System.Windows.Forms;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;

    partial class MonitorConditionSettingPanel
    {
        #region Private Method

        #region Event

        /// <summary>
        /// バリデート時に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void MonitorConditionSettingPanel_Validated(object sender, EventArgs e)
        {
            // Acts only while disableMoveTab is set. The point tested below is the one the
            // Validating handlers stored in lostPoint when a TabControl held focus.
            if (this.disableMoveTab)
            {
                // The form's active control after validation tells whether focus went to a
                // TabControl. Any other control leaves disableMoveTab unchanged, so the
                // reselection stays pending.
                Control activeControl = this.ParentForm.ActiveControl as Control;
                if (activeControl is TabControl)
                {
                    // Takes the rectangle of the tab at index 1 in the TabControl's client
                    // coordinates, the same space PointToClient used when lostPoint was stored.
                    Rectangle rect = (activeControl as TabControl).GetTabRect(1);
                    // The comparisons are strict, so the border is excluded. With Left 100 and
                    // Right 180, an X of 100 or 180 fails and an X of 101 passes.
                    if (this.lostPoint.X > rect.Left && this.lostPoint.X < rect.Right &&
                        this.lostPoint.Y > rect.Top && this.lostPoint.Y < rect.Bottom)
                    {
                        // The flag is cleared only after a hit. A validation that ends outside the
                        // tab keeps the check active for the next Validated event.
                        this.PanelReselection();
                        this.disableMoveTab = false;
                    }
                }
            }
        }

        #region コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While the combo box is disabled, a selection change leaves both check boxes as
                // they are.
                if (!this.cmbTimingType.Enabled)
                {
                    return;
                }

                // The selection is matched by its displayed resource text. Text matching neither
                // resource changes nothing. The CheckOrEnable handlers below read Enabled as well
                // as Checked, so disabling a check box here also turns off its inputs whenever
                // they run.
                if (this.cmbTimingType.Text == Properties.Resources.VIEWER_EVERY_SCAN)
                {
                    this.chkTimingDevice.Enabled = false;
                    this.chkTimingStepNo.Enabled = false;
                }
                else if (this.cmbTimingType.Text == Properties.Resources.VIEWER_CONDITION_SPECIFICATION)
                {
                    this.chkTimingDevice.Enabled = true;
                    this.chkTimingStepNo.Enabled = true;
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region チェックボックス

        /// <summary>
        /// デバイス:選択状態の変更もしくは活性状態の変更で発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTimingDevice_CheckOrEnable(object sender, EventArgs e)
        {
            try
            {
                // Either condition disables the inputs. A checked box whose group is switched off
                // therefore still turns off its device box and data-type combo. This handler only
                // ever disables the data-type combo; it never enables it.
                if (!this.chkTimingDevice.Checked || !this.chkTimingDevice.Enabled)
                {
                    this.txtTimingDevice.Enabled = false;
                    this.cmbTimingDataType.Enabled = false;
                }
                else
                {
                    this.txtTimingDevice.Enabled = true;
                    // An empty device name receives focus, leading the user to the field that
                    // still needs a value. A filled name leaves focus where it was.
                    if (this.txtTimingDevice.StringValue == string.Empty)
                    {
                        this.txtTimingDevice.Focus();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// ステップNo:選択状態の変更もしくは活性状態の変更で発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTimingStepNo_CheckOrEnable(object sender, EventArgs e)
        {
            try
            {
                // Either an unchecked or a disabled box turns off all three step-related inputs
                // together.
                if (!this.chkTimingStepNo.Checked || !this.chkTimingStepNo.Enabled)
                {
                    this.txtTimingProgramName.Enabled = false;
                    this.txtTimingStepNo.Enabled = false;
                    this.cmbTimingExecuteCondition.Enabled = false;
                }
                else
                {
                    this.txtTimingProgramName.Enabled = true;
                    this.txtTimingStepNo.Enabled = true;
                    this.cmbTimingExecuteCondition.Enabled = true;

                    // An empty step number is set to "0" before focus moves, so this branch never
                    // leaves the enabled step box empty.
                    if (this.txtTimingStepNo.Text == string.Empty)
                    {
                        this.txtTimingStepNo.Text = "0";
                    }
                    // Focus goes to the program name only when it is empty, and only after the
                    // step default has been written.
                    if (this.txtTimingProgramName.StringValue == string.Empty)
                    {
                        this.txtTimingProgramName.Focus();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region テキストボックス

        /// <summary>
        /// テキストが変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimingDevice_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The CPU type is read first because the settings applied for a valid device
                // differ between the two CPU cases handled below.
                Define.LOGGING_OBJECT currCpuType = this.getCpuSym();
                CustomComboBox currCmbFormula = this.cmbTimingConditionFormula;
                // An empty device name disables the formula combo at once and returns without
                // calling the device checker.
                if (string.IsNullOrEmpty(this.txtTimingDevice.StringValue))
                {
                    currCmbFormula.Enabled = false;
                    return;
                }

                DeviceInfo devInfo;
                // Returns whether the name is accepted and fills devInfo, which the CPU-specific
                // setters consume. This handler passes TIMING_DEVICE_CHECK_MODE; the trigger
                // handler passes its own mode.
                bool checkResult = this.deviceChecker.CheckDeviceName(this.txtTimingDevice.StringValue,
                                                         LCPU_DEVICE_SIZE,
                                                         TIMING_DEVICE_CHECK_MODE,
                                                         out devInfo);

                if (checkResult)
                {
                    // A CPU type matching neither case skips the device-dependent setup, but the
                    // formula combo still follows the device box below.
                    switch (currCpuType)
                    {
                        case Define.LOGGING_OBJECT.LCPU:
                            this.SetTimingControlDependOnDevice_LCPU(devInfo);
                            break;
                        case Define.LOGGING_OBJECT.RCPU:
                            this.SetTimingControlDependOnDevice_RCPU(devInfo);
                            // Only this CPU case also refreshes the condition-value range right
                            // after the device-dependent setup.
                            this.SetTimingConditionValueRange(this.txtTimingValue);
                            break;
                    }

                    // Copies the device box's Enabled state rather than setting true. A valid name
                    // in a disabled box therefore leaves the formula combo off.
                    currCmbFormula.Enabled = this.txtTimingDevice.Enabled;
                }
                else
                {
                    // An unrecognised name disables the formula combo. Its handler then keeps the
                    // radix and value off.
                    currCmbFormula.Enabled = false;
                }

            }
            catch (System.Exception)
            {
            }
        }
        
        #endregion

        #region 条件指定部用データ種別選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimingDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The formula combo's availability follows the data-type combo.
                this.cmbTimingConditionFormula.Enabled = this.cmbTimingDataType.Enabled;

                // The range is recomputed for the new data type before the check, so an existing
                // value is judged against the limits of the newly chosen type.
                this.SetTimingConditionValueRange(this.txtTimingValue);
                // A disabled value box is not checked, so a stale value there raises no error.
                if (this.txtTimingValue.Enabled)
                {
                    this.CheckTimingConditionValue(this.txtTimingValue);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 条件指定部式選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimingFormula_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A disabled formula disables the radix and value as well, and returns before the
                // mask test is run.
                if (!this.cmbTimingConditionFormula.Enabled)
                {
                    this.cmbTimingRadix.Enabled = false;
                    this.txtTimingValue.Enabled = false;
                    return;
                }

                // When the mask test returns true for the selected formula, the radix and value
                // are switched off, as in the disabled case.
                if (this.JudgeTimingRadixControlMask(this.cmbTimingConditionFormula))
                {
                    this.cmbTimingRadix.Enabled = false;
                    this.txtTimingValue.Enabled = false;
                } 
                else 
                {
                    this.cmbTimingRadix.Enabled = true;
                    this.txtTimingValue.Enabled = true;

                    // An empty value is seeded as decimal zero. The radix is set to index 0, which
                    // the radix handler treats as decimal, before "0" is written.
                    if (this.txtTimingValue.Text == string.Empty)
                    {
                        this.cmbTimingRadix.IntValue = 0;
                        this.txtTimingValue.Text = "0";
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 条件指定部条件値基数選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimingRadix_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The hex flag from before the change is kept so that text is converted only when
                // the radix actually switches. Reselecting the same radix leaves the digits
                // untouched.
                bool beforeRadixHex = this.txtTimingValue.IsEnableHex;
                // For this radix combo, index 0 is decimal and index 1 is hexadecimal. Any other
                // index changes nothing.
                if (this.cmbTimingRadix.IntValue == 0)
                {
                    this.txtTimingValue.IsEnableHex = false;
                    // The range is updated after IsEnableHex changes, so it matches the new radix
                    // before the text is rewritten.
                    this.SetTimingConditionValueRange(this.txtTimingValue);
                    if (this.txtTimingValue.Text != string.Empty)
                    {
                        if(beforeRadixHex)
                        {
                            // ConvertHexToDec also receives the box's DeviceType. Its result is
                            // written back through {0:d}, which gives plain decimal digits with a
                            // leading minus for negatives; for example, 31 becomes "31".
                            this.txtTimingValue.StringValue = string.Format("{0:d}", this.ConvertHexToDec(this.txtTimingValue.StringValue ,this.txtTimingValue.DeviceType));
                        }
                    }
                }
                else if (this.cmbTimingRadix.IntValue == 1)
                {
                    this.txtTimingValue.IsEnableHex = true;
                    this.SetTimingConditionValueRange(this.txtTimingValue);
                    if (this.txtTimingValue.Text != string.Empty && !beforeRadixHex)
                    {
                        // Convert.ToInt64 parses the text as decimal. Text that is not a decimal
                        // integer throws, and the catch swallows it, leaving the box in hex mode
                        // with its previous digits.
                        this.txtTimingValue.StringValue = this.ConvertDecToHex(Convert.ToInt64(this.txtTimingValue.StringValue) ,this.txtTimingValue.DeviceType);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// （デバイス）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimingDevice_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A disabled box is skipped entirely, so validation never blocks leaving a field
                // the user cannot edit.
                if (!txtTimingDevice.Enabled)
                {
                    return;
                }

                // An empty entry bypasses the error check when the type combo has focus, or when
                // ConditionValueCheck is set and returns true. The `is` test is false for a null
                // delegate, so an unset callback is never invoked.
                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (this.cmbTimingType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                // When focus moved to a TabControl, the cursor is stored in that control's client
                // coordinates so the Validated handler can test it against a tab rectangle.
                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTimingDevice, this.GetErrMessageExecute, MonitorConditionSettingPanel.DEVICE_ERROR_MESSAGE[0]))
                {
                    // Only a rollback result from the check cancels the focus change;
                    // ValidatingCancelProc supplies the Cancel value. Index 0 of
                    // DEVICE_ERROR_MESSAGE is the timing message, and index 1 is used by the
                    // trigger device handler.
                    e.Cancel = ValidatingCancelProc(this.txtTimingDevice);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// （条件値）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimingValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The inner try swallows errors while the outer finally still runs. The LCPU
                // data-type reset therefore happens after an early return or a parse failure too.
                try
                {
                    if (!txtTimingValue.Enabled)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty((sender as TextBox).Text))
                    {
                        if (this.cmbTimingType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                        {
                            SetFocusControlAfterCancel(sender as TextBox);
                            return;
                        }
                    }

                    if ((this.ParentForm.ActiveControl as Control) is TabControl)
                    {
                        this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                    }
                    Define.LOGGING_OBJECT currCpuType = this.getCpuSym();
                    // Only for LCPU with hex input is the data type widened, and only for the
                    // duration of this check.
                    if (currCpuType == Define.LOGGING_OBJECT.LCPU && !string.IsNullOrEmpty(this.txtTimingValue.StringValue) && this.txtTimingValue.IsEnableHex)
                    {
                        // "7FFF" parses to 32767, equal to Int16.MaxValue, so the type stays.
                        // "8000" gives 32768 and switches to DWordType. "FFFFFFFF" parses to -1
                        // and stays. More than eight hex digits overflow and throw, which skips
                        // the error check.
                        Int32 intTemp = Convert.ToInt32(this.txtTimingValue.StringValue, 16);
                        if (intTemp > Convert.ToInt32(Int16.MaxValue))
                        {
                            this.txtTimingValue.DeviceType = DeviceType.DWordType;
                        }
                    }

                    //エラー有り
                    if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTimingValue, this.GetErrMessageExecute, this.CreateTimingConditionErrorMessage()))
                    {
                        // The condition-value message is built when needed, while the other fields
                        // use fixed message arrays.
                        e.Cancel = ValidatingCancelProc(this.txtTimingValue);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
                // Restores IntType for LCPU after every pass, so the DWordType widening above
                // lasts for a single validation only.
                if (this.getCpuSym() == Define.LOGGING_OBJECT.LCPU)
                {
                    this.txtTimingValue.DeviceType = DeviceType.IntType;
                }
            }
        }

        /// <summary>
        /// （プログラム）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimingProgramName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Follows the same flow as the device handler for the program-name box.
                if (!this.txtTimingProgramName.Enabled)
                {
                    return;
                }

                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (this.cmbTimingType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTimingProgramName, this.GetErrMessageExecute, MonitorConditionSettingPanel.PROGRAMNAME_ERROR_MESSAGE[0]))
                {
                    // Index 0 of PROGRAMNAME_ERROR_MESSAGE is the timing group's program-name
                    // message.
                    e.Cancel = ValidatingCancelProc(this.txtTimingProgramName);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// （ステップ）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimingStepNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Follows the same flow as the device handler for the step-number box.
                if (!this.txtTimingStepNo.Enabled)
                {
                    return;
                }

                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (this.cmbTimingType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTimingStepNo, this.GetErrMessageExecute, MonitorConditionSettingPanel.STEPNO_ERROR_MESSAGE[0]))
                {
                    // Index 0 of STEPNO_ERROR_MESSAGE is the timing group's step message.
                    e.Cancel = ValidatingCancelProc(this.txtTimingStepNo);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #region コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While the trigger type combo is disabled, its check boxes and record count stay
                // as they are.
                if(!this.cmbTriggerType.Enabled)
                {
                    return;
                }

                // The no-trigger text disables both check boxes and the record count. The series
                // text enables the check boxes only. The once text enables all three, so a record
                // count after the trigger is editable only for that setting. Other text changes
                // nothing.
                if (this.cmbTriggerType.Text == Properties.Resources.VIEWER_TRIGGER_NOTHING)
                {
                    this.chkTriggerDevice.Enabled = false;
                    this.chkTriggerStepNo.Enabled = false;
                    this.txtRecordCountAfterTrigger.Enabled = false;
                }
                else if (this.cmbTriggerType.Text == Properties.Resources.VIEWER_SERIES)
                {
                    this.chkTriggerDevice.Enabled = true;
                    this.chkTriggerStepNo.Enabled = true;
                    this.txtRecordCountAfterTrigger.Enabled = false;
                }
                else if (this.cmbTriggerType.Text == Properties.Resources.VIEWER_ONCE)
                {
                    this.chkTriggerDevice.Enabled = true;
                    this.chkTriggerStepNo.Enabled = true;
                    this.txtRecordCountAfterTrigger.Enabled = true;
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region チェックボックス

        /// <summary>
        /// デバイス:選択状態の変更もしくは活性状態の変更で発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTriggerDevice_CheckOrEnable(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the timing device check box for the trigger controls. The data-type
                // combo is only disabled here, never enabled.
                if (!this.chkTriggerDevice.Checked || !this.chkTriggerDevice.Enabled)
                {
                    this.txtTriggerDevice.Enabled = false;
                    this.cmbTriggerDataType.Enabled = false;
                }
                else
                {
                    this.txtTriggerDevice.Enabled = true;
                    if (this.txtTriggerDevice.StringValue == string.Empty)
                    {
                        this.txtTriggerDevice.Focus();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// ステップNo:選択状態の変更もしくは活性状態の変更で発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTriggerStepNo_CheckOrEnable(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the timing step check box, switching the three trigger step inputs
                // together.
                if (!this.chkTriggerStepNo.Checked || !this.chkTriggerStepNo.Enabled)
                {
                    this.txtTriggerProgramName.Enabled = false;
                    this.txtTriggerStepNo.Enabled = false;
                    this.cmbTriggerExecuteCondition.Enabled = false;
                }
                else
                {
                    this.txtTriggerProgramName.Enabled = true;
                    this.txtTriggerStepNo.Enabled = true;
                    this.cmbTriggerExecuteCondition.Enabled = true;

                    // An empty trigger step is set to "0" before focus can move to the program
                    // name.
                    if (this.txtTriggerStepNo.Text == string.Empty)
                    {
                        this.txtTriggerStepNo.Text = "0";
                    }
                    if (this.txtTriggerProgramName.StringValue == string.Empty)
                    {
                        this.txtTriggerProgramName.Focus();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region テキストボックス

        /// <summary>
        /// テキストが変更された時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTriggerDevice_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Define.LOGGING_OBJECT currCpuType = this.getCpuSym();
                CustomComboBox currCmbFormula = this.cmbTriggerConditionFormula;
                // An empty trigger device disables the formula combo without calling the checker.
                if (string.IsNullOrEmpty(this.txtTriggerDevice.StringValue))
                {
                    currCmbFormula.Enabled = false;
                    return;
                }

                DeviceInfo devInfo;
                // Uses TRIGGER_DEVICE_CHECK_MODE with the same LCPU_DEVICE_SIZE argument as the
                // timing handler.
                bool checkResult = this.deviceChecker.CheckDeviceName(this.txtTriggerDevice.StringValue,
                                                         LCPU_DEVICE_SIZE,
                                                         TRIGGER_DEVICE_CHECK_MODE,
                                                         out devInfo);

                if (checkResult)
                {
                    switch (currCpuType)
                    {
                        case Define.LOGGING_OBJECT.LCPU:
                            this.SetTriggerControlDependOnDevice_LCPU(devInfo);
                            break;
                        // Unlike the timing handler, this CPU case does not refresh the value
                        // range here. The data-type and radix handlers below refresh it.
                        case Define.LOGGING_OBJECT.RCPU:
                            this.SetTriggerControlDependOnDevice_RCPU(devInfo);
                            break;
                    }

                    // Copies the device box's Enabled state, so a valid name in a disabled box
                    // keeps the formula combo off.
                    currCmbFormula.Enabled = this.txtTriggerDevice.Enabled;
                }
                else
                {
                    currCmbFormula.Enabled = false;
                }

            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 条件指定部用データ種別選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTriggerDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The trigger formula combo's availability follows the trigger data-type combo.
                this.cmbTriggerConditionFormula.Enabled = this.cmbTriggerDataType.Enabled;

                // Recomputes the range before checking, so an existing value is tested against the
                // new data type's limits.
                this.SetTriggerConditionValueRange(this.txtTriggerValue);
                if (this.txtTriggerValue.Enabled)
                {
                    this.CheckTriggerConditionValue(this.txtTriggerValue);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 条件指定部式選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTriggerFormula_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A disabled formula turns off the radix and value and returns before the mask
                // test.
                if (!this.cmbTriggerConditionFormula.Enabled)
                {
                    this.cmbTriggerRadix.Enabled = false;
                    this.txtTriggerValue.Enabled = false;
                    return;
                }

                // A true mask result for the selected formula disables the radix and value, as in
                // the disabled case.
                if (this.JudgeTriggerRadixControlMask(this.cmbTriggerConditionFormula))
                {
                    this.cmbTriggerRadix.Enabled = false;
                    this.txtTriggerValue.Enabled = false;
                }
                else
                {
                    this.cmbTriggerRadix.Enabled = true;
                    this.txtTriggerValue.Enabled = true;

                    // The empty value is seeded by selecting the decimal resource text, because
                    // this group's radix handler matches text rather than index.
                    if (string.Empty == this.txtTriggerValue.Text)
                    {
                        this.cmbTriggerRadix.Text = Properties.Resources.VIEWER_DECIMAL;
                        this.txtTriggerValue.Text = "0";
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region 条件指定部条件値基数選択コンボボックス

        /// <summary>
        /// 選択インデックスが変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTriggerRadix_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the previous hex flag so that conversion happens only on an actual switch
                // between radixes.
                bool beforeRadixHex = this.txtTriggerValue.IsEnableHex;
                // The trigger radix is identified by its decimal or hex resource text, while the
                // timing radix uses indexes 0 and 1. Text matching neither leaves the value alone.
                if (this.cmbTriggerRadix.Text == Properties.Resources.VIEWER_DECIMAL)
                {
                    this.txtTriggerValue.IsEnableHex = false;
                    this.SetTriggerConditionValueRange(this.txtTriggerValue);
                    if (this.txtTriggerValue.Text != string.Empty)
                    {
                        if(beforeRadixHex)
                        {
                            // Hex text is converted with the box's DeviceType and written back as
                            // plain decimal digits through {0:d}.
                            this.txtTriggerValue.StringValue = string.Format("{0:d}", this.ConvertHexToDec(this.txtTriggerValue.StringValue ,this.txtTriggerValue.DeviceType));
                        }
                    }
                }
                else if (this.cmbTriggerRadix.Text == Properties.Resources.VIEWER_HEX)
                {
                    this.txtTriggerValue.IsEnableHex = true;
                    this.SetTriggerConditionValueRange(this.txtTriggerValue);
                    if (this.txtTriggerValue.Text != string.Empty && !beforeRadixHex)
                    {
                        // Non-decimal text makes Convert.ToInt64 throw. The catch leaves the box
                        // in hex mode with its old digits.
                        this.txtTriggerValue.StringValue = this.ConvertDecToHex(Convert.ToInt64(this.txtTriggerValue.StringValue) ,this.txtTriggerValue.DeviceType);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// （デバイス）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTriggerDevice_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!txtTriggerDevice.Enabled)
                {
                    return;
                }

                // In this group, the empty-entry bypass is tied to focus on cmbTriggerType.
                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (this.cmbTriggerType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTriggerDevice, this.GetErrMessageExecute, MonitorConditionSettingPanel.DEVICE_ERROR_MESSAGE[1]))
                {
                    // Index 1 of DEVICE_ERROR_MESSAGE is the trigger device message.
                    e.Cancel = ValidatingCancelProc(this.txtTriggerDevice);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// （条件値）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTriggerValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Inner try swallows errors, while the outer finally still resets the LCPU data
                // type.
                try
                {
                    if (!txtTriggerValue.Enabled)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty((sender as TextBox).Text))
                    {
                        if (this.cmbTriggerType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                        {
                            SetFocusControlAfterCancel(sender as TextBox);
                            return;
                        }
                    }

                    if ((this.ParentForm.ActiveControl as Control) is TabControl)
                    {
                        this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                    }
                    Define.LOGGING_OBJECT currCpuType = this.getCpuSym();
                    // Widens the data type only for LCPU with hex input, as in the timing value
                    // handler.
                    if (currCpuType == Define.LOGGING_OBJECT.LCPU && !string.IsNullOrEmpty(this.txtTriggerValue.StringValue) && this.txtTriggerValue.IsEnableHex)
                    {
                        // "8000" parses to 32768, which exceeds 32767 and selects DWordType. Over
                        // eight hex digits throw and end the pass in the inner catch.
                        Int32 intTemp = Convert.ToInt32(this.txtTriggerValue.StringValue, 16);
                        if (intTemp > Convert.ToInt32(Int16.MaxValue))
                        {
                            this.txtTriggerValue.DeviceType = DeviceType.DWordType;
                        }
                    }

                    //エラー有り
                    if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTriggerValue, this.GetErrMessageExecute, this.CreateTriggerConditionErrorMessage()))
                    {
                        e.Cancel = ValidatingCancelProc(this.txtTriggerValue);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
                // Resets to IntType for LCPU after every pass, including returns and caught
                // errors.
                if (this.getCpuSym() == Define.LOGGING_OBJECT.LCPU)
                {
                    this.txtTriggerValue.DeviceType = DeviceType.IntType;
                }
            }
        }

        /// <summary>
        /// （プログラム）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTriggerProgramName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.txtTriggerProgramName.Enabled)
                {
                    return;
                }

                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    // Empty trigger program names bypass the check under the same conditions as
                    // the other trigger fields.
                    if (this.cmbTriggerType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTriggerProgramName, this.GetErrMessageExecute, MonitorConditionSettingPanel.PROGRAMNAME_ERROR_MESSAGE[1]))
                {
                    // Index 1 of PROGRAMNAME_ERROR_MESSAGE is the trigger group's program-name
                    // message.
                    e.Cancel = ValidatingCancelProc(this.txtTriggerProgramName);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// （ステップ）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTriggerStepNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.txtTriggerStepNo.Enabled)
                {
                    return;
                }

                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if (this.cmbTriggerType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtTriggerStepNo, this.GetErrMessageExecute, MonitorConditionSettingPanel.STEPNO_ERROR_MESSAGE[1]))
                {
                    // Index 1 of STEPNO_ERROR_MESSAGE is the trigger group's step message.
                    e.Cancel = ValidatingCancelProc(this.txtTriggerStepNo);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// （収集記録数）カーソルがフォーカスを失った時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRecordCountAfterTrigger_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.txtRecordCountAfterTrigger.Enabled)
                {
                    return;
                }

                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    // The record count belongs to the trigger group, so the bypass tests
                    // cmbTriggerType focus.
                    if (this.cmbTriggerType.Focused || (this.ConditionValueCheck is ConditionValueCheckDelegate && this.ConditionValueCheck()))
                    {
                        SetFocusControlAfterCancel(sender as TextBox);
                        return;
                    }
                }

                if ((this.ParentForm.ActiveControl as Control) is TabControl)
                {
                    this.lostPoint = (this.ParentForm.ActiveControl as TabControl).PointToClient(Cursor.Position);
                }

                //エラー有り
                if (CommonChecker.AfterErrorResult.ShowMessageRollBackData == this.TextBoxValidatingErrorCheck(this.txtRecordCountAfterTrigger, this.GetErrMessageExecute, MonitorConditionSettingPanel.RECORDCOUNT_ERROR_MESSAGE))
                {
                    // RECORDCOUNT_ERROR_MESSAGE is passed as a single message rather than indexed,
                    // since only the trigger group has this field.
                    e.Cancel = ValidatingCancelProc(this.txtRecordCountAfterTrigger);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #region マウスホバー、リーブ

        /// <summary>
        /// マウスホバー時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlDeviceForToolTip_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The disabled-state tooltip is skipped while showCheckBoxToolTipControl holds a
                // control.
                if (null == this.showCheckBoxToolTipControl)
                {
                    Control mouseOverControl = sender as Control;
                    // Passes the cursor position in the hovered panel's client coordinates.
                    ShowDisableToopTip(mouseOverControl, mouseOverControl.PointToClient(Cursor.Position));
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// マウスリーブ時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlDeviceForToolTip_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the panel hides the tooltip. The timer tick below does the same, so the
                // tooltip also goes away without a leave event.
                HideDisableToopTip();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// マウスホバー時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlStepNoForToolTip_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // As with the device panel, the tooltip is skipped while a check-box tooltip
                // control is recorded.
                if (null == this.showCheckBoxToolTipControl)
                {
                    Control mouseOverControl = sender as Control;
                    ShowDisableToopTip(mouseOverControl, mouseOverControl.PointToClient(Cursor.Position));
                }
            }
            catch (System.Exception)
            {
            }
            
        }

        /// <summary>
        /// マウスリーブ時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlStepNoForToolTip_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                HideDisableToopTip();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// タイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxToolTipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A timer tick hides the tooltip whether or not the mouse has left.
                HideDisableToopTip();
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Callback given to TextBoxValidatingErrorCheck that chooses how a validation error is
        /// handled. The chosen result depends on which control is active and on the left mouse
        /// button.
        /// </summary>
        private CommonChecker.AfterErrorResult GetErrMessageExecute(CustomCheckBox maskTarget)
        {
            // With no active control, every case falls through to the rollback result at the end.
            if (this.ActiveControl != null)
            {
                // Casting both sides to object forces a reference comparison between the masking
                // check box and the active control.
                if ((object)maskTarget == (object)this.ActiveControl)
                {
                    // In the Win32 GetKeyState convention, bit 0x8000 for code 1 is set while the
                    // left mouse button is down. Clicking the masking check box then hides the
                    // message and clears the data. With the button up, execution falls through to
                    // the rollback result.
                    if ((GetKeyState(1) & 0x8000) != 0)
                    {
                        return CommonChecker.AfterErrorResult.HideMessageClearData;
                    }
                }
                else if(this.IsDeviceChangedConditionValueCheck)
                {
                    // When another control is active and IsDeviceChangedConditionValueCheck is
                    // set, the message is shown and the data is zero-cleared instead of rolled
                    // back.
                    return CommonChecker.AfterErrorResult.ShowMessageZeroClearData;
                }
            }

            // All remaining cases show the message and roll back. This includes the masking check
            // box being active without the button down. It is the only result on which the
            // Validating handlers set Cancel.
            return CommonChecker.AfterErrorResult.ShowMessageRollBackData;
        }

        #endregion

        // =========================關連付けはここまで=========================
        #endregion
    }
}
