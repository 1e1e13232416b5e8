/*
 * Builds the View-menu behaviour of the trend window: the two-cursor readout plus the toggles and
 * radio groups that change how the graph is drawn. UpdateMultiCursorInfo reads the samples under
 * the main cursor and the multi-cursor from graphPlotInfoManager. It then fills the second-cursor
 * time and value boxes and the value and index-or-time differences for the focused signal line.
 * The toggle handlers treat each menu item's Checked flag as the state of record. They copy it
 * into groupSetting.UserSetting and then redraw through UpdateGraphArea. The time-label and
 * language handlers keep one item of their group checked, store the choice in groupSetting, and
 * refresh through UpdateDisplay or ChangeGroupShowSignals.
 */
using System;
using System.Windows.Forms;
using System.Text;

using BaseExtensions;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>
    /// AbsTrendウィンドウクラス
    /// </summary>
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region メソッド

        /// <summary>
        /// マルチカーソル情報更新
        /// </summary>
        private void UpdateMultiCursorInfo()
        {
            // All four result boxes are emptied first, so every early return below leaves them
            // blank. A data type matched by no branch also leaves the value difference empty.
            textBox_valueDiff.Text = string.Empty;
            textBox_y2Value.Text = string.Empty;
            textBox_timeDiff.Text = string.Empty;
            textBox_x2Time.Text = string.Empty;

            // カーソル位置の表示方法の切り替え
            if (this.ViewTimeLabelIndexMenuItemStatus.Checked)
            {
                // INDEX
                this.label_timeDiff.Text = Properties.Resources.VIEWER_MULTIINFO_INDEX_DIFF_LBL;
                this.label_timeBlue.Text = Properties.Resources.VIEWER_MULTIINFO_INDEX_BLUE_LBL;
            }
            else if (ViewTimeLabelTimeMenuItemStatus.Checked ||
                ViewTimeLabelDateMenuItemStatus.Checked ||
                ViewTimeLabelDatetimeMenuItemStatus.Checked)
            {
                // TIME, DATE, DATATIME
                this.label_timeDiff.Text = Properties.Resources.VIEWER_MULTIINFO_TIME_DIFF_LBL;
                this.label_timeBlue.Text = Properties.Resources.VIEWER_MULTIINFO_TIME_BLUE_LBL;
            }

            // マルチカーソルOFF
            if (!this.ViewMultipleCursorMenuItemStatus.Checked)
            {
                // The two captions have already been switched for the current time mode at this
                // point. If none of the four time modes is checked, the captions keep their
                // previous text.
                return;
            }

            // 判定用
            if (this.graphPlotInfoManager == null)
            {
                // Without a manager there are no cursor positions to read, so the readout stays
                // blank.
                return;
            }

            // フォーカスラインのインデックス
            int index = this.GetForcusLineIndexOfGraphPlotInfo();

            // r1 is the sample under the main cursor and r2 the sample under the multi-cursor.
            // Every difference below is r1 minus r2. A leading minus sign therefore means the
            // multi-cursor's value, index or time is the larger one.
            GraphPlotInfo r1 = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);
            if (r1 == null)
            {
                // A missing sample at either cursor leaves every result box empty, including the
                // second cursor's time.
                return;
            }
            uint index1 = r1.Index;
            System.DateTime time1 = r1.DateTime;

            GraphPlotInfo r2 = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.MultiCursorCurrentIndex);
            if (r2 == null)
            {
                return;
            }
            uint index2 = r2.Index;
            System.DateTime time2 = r2.DateTime;

            // The second cursor's time text is formatted by LabelFormat from the multi-cursor
            // index, independent of which signal line has focus.
            this.textBox_x2Time.Text = LabelFormat.GetInstance().GetCursorTime(this.graphPlotInfoManager, this.graphPlotInfoManager.MultiCursorCurrentIndex, this.groupSetting);
            if (r2.PlotKind == PLOT_KIND.SEPARATOR)
            {
                // A separator sample carries no signal value, so the separator label is shown in
                // place of a number.
                this.textBox_y2Value.Text = Resources.VIEWER_SEPARATOR_LABEL;
            }
            else
            {
                // index is the focused signal line. It selects both the value inside the sample
                // and the matching groupSetting entry used to format it.
                this.textBox_y2Value.Text = r2.GetValueString(index, this.groupSetting[index]);
            }

            // 値の差
            if (r1.PlotKind == PLOT_KIND.SEPARATOR || r2.PlotKind == PLOT_KIND.SEPARATOR)
            {
                // The checks run in this order: separator, missing value, log scale, then data
                // type. The data type is taken from r1 only.
                this.textBox_valueDiff.Text = Resources.VIEWER_SEPARATOR_LABEL;
            }
            else if ((r1.GetValue(index) == null) || (r2.GetValue(index) == null))
            {
                // 片方に値がなかったら減算できないのでとりあえず、表記にしないことにしておく
                this.textBox_valueDiff.Text = "---";
            }
            else if (this.groupSetting[index].IsLogScale == true &&
                ((r1.GetValueReal(index) <= 0.0f) || (r2.GetValueReal(index) <= 0.0f)))
            {
                // A log-scale signal with a zero or negative value at either cursor, e.g. r1 = 0.0
                // and r2 = 5.0, shows the separator label instead of a difference.
                this.textBox_valueDiff.Text = Resources.VIEWER_SEPARATOR_LABEL;
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.BIT)
            {
                // Bits are not subtracted. The box shows the multi-cursor value, the arrow label,
                // then the main-cursor value.
                this.textBox_valueDiff.Text = string.Format("{0} {1} {2}",
                    r2.GetValueString(index, this.groupSetting[index]),
                    Resources.VIEWER_ARROW_LABEL,
                    r1.GetValueString(index, this.groupSetting[index]));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.SHORT)
            {
                // Both Int16 operands are promoted to int before subtracting. The result always
                // lies in -65535..65535, so widening it to Int64 cannot overflow. Example: 100 -
                // 300 gives -200.
                Int64 valueDiff = Convert.ToInt16(r1.GetValue(index)) - Convert.ToInt16(r2.GetValue(index));
                this.textBox_valueDiff.Text = DrawUtil.GetValueString(valueDiff, r1.GetType(index));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.USHORT ||
                     r1.GetType(index) == Define.DATA_TYPE.BCD16)
            {
                // Unsigned values are shown as a magnitude with a separate sign, so DrawUtil only
                // ever receives a non-negative number. BCD16 values take the same path as USHORT.
                UInt16 n1 = Convert.ToUInt16(r1.GetValue(index));
                UInt16 n2 = Convert.ToUInt16(r2.GetValue(index));
                UInt64 nDiff = (UInt64)(n1 - n2);
                bool isMinus = false;

                // Example: n1 = 3 and n2 = 10. The first result is replaced by 10 - 3 = 7, isMinus
                // becomes true, and the box shows "-" followed by 7 formatted for the type.
                if (n1 < n2)
                {
                    nDiff = (UInt64)(n2 - n1);
                    isMinus = true;
                }

                // The sign is prepended here, outside DrawUtil's formatting, because nDiff itself
                // is unsigned.
                this.textBox_valueDiff.Text = string.Format("{0}", (isMinus == true ? "-" : string.Empty))
                    + DrawUtil.GetValueString(nDiff, r1.GetType(index));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.LONG)
            {
                // Signed 32-bit-style values are subtracted directly as Int64 and formatted with
                // their sign.
                Int64 valueDiff = Convert.ToInt64(r1.GetValue(index)) - Convert.ToInt64(r2.GetValue(index));
                this.textBox_valueDiff.Text = DrawUtil.GetValueString(valueDiff, r1.GetType(index));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.ULONG ||
                     r1.GetType(index) == Define.DATA_TYPE.BCD32)
            {
                // ULONG and BCD32 values follow the same magnitude-and-sign scheme as the 16-bit
                // case. The unsigned n1 - n2 wraps when n1 < n2, so in that case it is recomputed
                // as n2 - n1.
                UInt64 n1 = Convert.ToUInt64(r1.GetValue(index));
                UInt64 n2 = Convert.ToUInt64(r2.GetValue(index));
                UInt64 nDiff = n1 - n2;
                bool isMinus = false;

                if (n1 < n2)
                {
                    nDiff = n2 - n1;
                    isMinus = true;
                }

                this.textBox_valueDiff.Text = string.Format("{0}", (isMinus == true ? "-" : string.Empty))
                    + DrawUtil.GetValueString(nDiff, r1.GetType(index));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.FLOAT)
            {
                // Float operands are converted through NumberFormatConverter and subtracted in
                // single precision.
                float f1 = NumberFormatConverter.ToSingle(r1.GetValue(index));
                float f2 = NumberFormatConverter.ToSingle(r2.GetValue(index));
                float valueDiff = f1 - f2;
                this.textBox_valueDiff.Text = DrawUtil.GetValueString(valueDiff, r1.GetType(index));
            }
            else if (r1.GetType(index) == Define.DATA_TYPE.DOUBLE)
            {
                // Double operands are converted through NumberFormatConverter and subtracted in
                // double precision.
                double d1 = NumberFormatConverter.ToDouble(r1.GetValue(index));
                double d2 = NumberFormatConverter.ToDouble(r2.GetValue(index));
                double valueDiff = d1 - d2;

                // 減算結果が+/-inf、または0以外の極小値である場合はNaNとして表示する
                if (Math.Abs(valueDiff) > double.MaxValue
                    || Math.Abs(valueDiff) < 2.2250738585072014e-308)
                {
                    // An absolute value above double.MaxValue can only be infinity. The lower
                    // bound is the smallest positive normal double, so nonzero subnormal results
                    // also become NaN. An exact 0 is kept by this check, and a NaN result fails
                    // both comparisons and passes through unchanged.
                    if (0 != Math.Abs(valueDiff))
                    {
                        valueDiff = double.NaN;
                    }
                }

                this.textBox_valueDiff.Text = DrawUtil.GetValueString(valueDiff, r1.GetType(index));
            }

            // インデックスの差／時間の差
            if (ViewTimeLabelIndexMenuItemStatus.Checked)
            {
                // INDEX
                if (r1.PlotKind == PLOT_KIND.SEPARATOR || r2.PlotKind == PLOT_KIND.SEPARATOR)
                {
                    // In index mode, a separator at either cursor shows dashes instead of an index
                    // difference.
                    this.textBox_timeDiff.Text = "------";
                }
                else
                {
                    // The larger index is subtracted from the smaller so the uint arithmetic
                    // cannot wrap. Example: index1 = 5 and index2 = 12 give "-7".
                    uint nIndexDiff = 0;
                    bool isMinus = false;

                    if (index1 < index2)
                    {
                        nIndexDiff = index2 - index1;
                        isMinus = true;
                    }
                    else
                    {
                        nIndexDiff = index1 - index2;
                    }
                    this.textBox_timeDiff.Text = string.Format("{0}", (isMinus == true ? "-" : string.Empty)) + nIndexDiff.ToString();
                }
            }
            else if (ViewTimeLabelTimeMenuItemStatus.Checked ||
                       ViewTimeLabelDatetimeMenuItemStatus.Checked ||
                       ViewTimeLabelDateMenuItemStatus.Checked)
            {
                // TIME, DATA, DATATIME
                if (r1.PlotKind == PLOT_KIND.SEPARATOR || r2.PlotKind == PLOT_KIND.SEPARATOR ||
                    !r1.IsValidDateTime || !r2.IsValidDateTime)
                {
                    // A separator or an invalid date-time at either cursor shows the invalid-time
                    // string. The return also skips the duration formatting below.
                    this.textBox_timeDiff.Text = DateUtil.InvalidTimeStringWithMillisecond;
                    return;
                }

                // The span starts as the non-negative wall-clock gap between the two samples.
                // isMinus is set when the multi-cursor's time is later.
                TimeSpan diffTimeInContractedTime;
                bool isMinus = false;
                long diffTick = 0;
                DateTime stopTime;
                int startIndex = 0;
                int endIndex = 0;

                if (time1 < time2)
                {
                    diffTimeInContractedTime = time2 - time1;
                    isMinus = true;
                }
                else
                {
                    diffTimeInContractedTime = time1 - time2;
                }

                // 短縮処理がある場合
                if (r1.Cycle != -1)
                {
                    // When r1's Cycle is not -1, the shown duration is rebuilt from per-sample
                    // cycles instead of the wall-clock gap. stopTime starts at the earlier time
                    // and startIndex/endIndex bound the samples whose cycles are summed.
                    if (time1 < time2)
                    {
                        stopTime = time1;
                        startIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                        endIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                    }
                    else if (time1 == time2)
                    {
                        // 時刻が同じ場合には、インデックスの小さい方を先にする
                        if (this.graphPlotInfoManager.CursorCurrentIndex < this.graphPlotInfoManager.MultiCursorCurrentIndex)
                        {
                            // With equal times the tie is broken by index. isMinus is set when the
                            // main cursor has the smaller index, matching the sign rule used for
                            // times.
                            stopTime = time1;
                            startIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                            endIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                            isMinus = true;
                        }
                        else
                        {
                            stopTime = time2;
                            startIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                            endIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                        }
                    }
                    else
                    {
                        stopTime = time2;
                        startIndex = this.graphPlotInfoManager.MultiCursorCurrentIndex;
                        endIndex = this.graphPlotInfoManager.CursorCurrentIndex;
                    }

                    // The start sample's own cycle is skipped, so the loop covers (start, end].
                    // Example: start 10 and end 13 with a cycle of 500 on samples 11 to 13 adds
                    // 1500 microseconds.
                    ++startIndex;

                    for (; startIndex <= endIndex; ++startIndex)
                    {
                        GraphPlotInfo graphPlotInfo = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(startIndex);
                        if (0 < graphPlotInfo.Cycle)
                        {
                            // One tick is 100 ns, so Cycle * 10 ticks equals Cycle microseconds.
                            // Samples whose Cycle is 0 or negative add nothing.
                            stopTime = stopTime.AddTicks(graphPlotInfo.Cycle * 10);
                        }
                    }

                    // stopTime was seeded with the earlier time, so subtracting that same time
                    // leaves exactly the accumulated cycles.
                    if (time1 < time2)
                    {
                        diffTimeInContractedTime = stopTime - time1;
                    }
                    else
                    {
                        diffTimeInContractedTime = stopTime - time2;
                    }

                    // This is the difference's microsecond part below the millisecond, 0..999.
                    // Ticks ending in ...12345 give 2345 / 10 = 234.
                    diffTick = diffTimeInContractedTime.Ticks % 10000 / 10;

                    // The contracted format adds a microsecond field after the comma. Days are
                    // folded into hours, so a span of 1 day 2 hours prints 26. Example: 17340
                    // ticks prints 00, 00, 00.001,734 joined by the separator.
                    string formatString = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000},{5:000}";
                    this.textBox_timeDiff.Text = string.Format(formatString,
                                                               isMinus == true ? "-" : string.Empty,
                                                               diffTimeInContractedTime.Hours + diffTimeInContractedTime.Days * 24,
                                                               diffTimeInContractedTime.Minutes,
                                                               diffTimeInContractedTime.Seconds,
                                                               diffTimeInContractedTime.Milliseconds,
                                                               diffTick);
                }
                else
                {
                    // Without contraction the wall-clock difference is shown to millisecond
                    // precision. Example: a negative gap of 1 h 2 min 3.456 s prints "-01", "02",
                    // "03.456" joined by DateUtil.TimeSeparator.
                    string formatString = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000}";
                    this.textBox_timeDiff.Text = string.Format(formatString,
                                                               isMinus == true ? "-" : string.Empty,
                                                               diffTimeInContractedTime.Hours + diffTimeInContractedTime.Days * 24,
                                                               diffTimeInContractedTime.Minutes,
                                                               diffTimeInContractedTime.Seconds,
                                                               diffTimeInContractedTime.Milliseconds);
                }
            }
        }

        #region マルチカーソル

        /// <summary>
        /// マルチカーソル変更制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewMultipleCursorMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnMultiCursor(sender,e);
        }
        #endregion // マルチカーソル

        #region ロギングデータ

        /// <summary>
        /// ロギングデータ表示切り替え時の制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void OnLoggingDataName(object sender, EventArgs e)
        {
            // This method performs the flip itself, so the menu item must still hold its old
            // Checked state when the method is called.
            if (this.ViewLoggingDataNameMenuItemStatus.Checked == false)
            {
                //OFF→ON
                this.OnLoggingDataNameOn(sender, e);
            }
            else
            {
                //ON→OFF
                this.OnLoggingDataNameOff(sender, e);
            }
        }

        /// <summary>
        /// ロギングデータ表示状態取得
        /// </summary>
        /// <returns>true=ON/false=OFF</returns>
        private bool IsShowLoggingDataName()
        {
            return this.ViewLoggingDataNameMenuItemStatus.Checked;
        }

        /// <summary>
        /// ロギングデータ表示ON
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnLoggingDataNameOn(object sender, EventArgs e)
        {
            // Checked is set first because the next line copies it into the user setting. The
            // graph is then redrawn with the new flag.
            this.ViewLoggingDataNameMenuItemStatus.Checked = true;
            //シグナルグループ情報
            this.groupSetting.UserSetting.IsShowSignalName = this.ViewLoggingDataNameMenuItemStatus.Checked;
            //グラフ表示
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// ロギングデータ表示OFF
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnLoggingDataNameOff(object sender, EventArgs e)
        {
            // This mirrors the ON path: the flag is cleared, copied into the user setting, and the
            // graph is redrawn.
            this.ViewLoggingDataNameMenuItemStatus.Checked = false;
            //シグナルグループ情報
            this.groupSetting.UserSetting.IsShowSignalName = this.ViewLoggingDataNameMenuItemStatus.Checked;
            //グラフ表示
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// ロギングデータ表示切り替え時の制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewLoggingDataNameMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnLoggingDataName(sender,e);
        }
        #endregion // ロギングデータ

        #region カーソル

        /// <summary>
        /// カーソル表示切り替え時の制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void OnCursorLabel(object sender, EventArgs e)
        {
            // After either branch, ChangeMenuItemStatus runs so that menu states depending on the
            // cursor label follow the new setting.
            if (this.ViewCursorLabelMenuItemStatus.Checked == false)
            {
                //OFF→ON
                this.OnCursorLabelOn(sender, e);
            }
            else
            {
                //ON→OFF
                this.OnCursorLabelOff(sender, e);
            }
            this.ChangeMenuItemStatus();
        }

        /// <summary>
        /// シグナル値ラベル表示状態取得
        /// </summary>
        /// <returns>true=ON/false=OFF</returns>
        private bool IsShowCursorLabel()
        {
            return this.ViewCursorLabelMenuItemStatus.Checked;
        }

        /// <summary>
        /// シグナル値ラベル表示ON
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnCursorLabelOn(object sender, EventArgs e)
        {
            // IsShowCursorLabel is taken from the menu flag just set, and then the graph is
            // redrawn.
            this.ViewCursorLabelMenuItemStatus.Checked = true;
            //シグナルグループ情報
            this.groupSetting.UserSetting.IsShowCursorLabel = this.ViewCursorLabelMenuItemStatus.Checked;
            //グラフ表示
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// シグナル値ラベル表示OFF
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnCursorLabelOff(object sender, EventArgs e)
        {
            // This mirrors the ON path, with the flag cleared before it is copied and redrawn.
            this.ViewCursorLabelMenuItemStatus.Checked = false;
            //シグナルグループ情報
            this.groupSetting.UserSetting.IsShowCursorLabel = this.ViewCursorLabelMenuItemStatus.Checked;
            //グラフ表示
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// カーソル表示切り替え時の制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewCursorLabelMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnCursorLabel(sender,e);
        }

        #endregion // カーソル

        #region 時刻情報

        /// <summary>
        /// 時刻表示種類切り替え時の制御(時刻表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnTimeLabelTime(object sender, EventArgs e)
        {
            // Choosing the mode that is already selected does nothing, so no redraw happens.
            if (this.ViewTimeLabelTimeMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            // Time-based modes are refused only when data is loaded and its date-times are
            // invalid. With no manager or zero data length, the switch is allowed. The message box
            // is followed by a return that keeps the previous mode.
            if (this.graphPlotInfoManager != null &&
                0 < this.graphPlotInfoManager.AllDataLength &&
                !this.graphPlotInfoManager.IsValidDateTime)
            {
                MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_TIMELABEL_INVALID, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Exactly one of the four time modes is left checked. UpdateMultiCursorInfo branches
            // on these flags. The choice is then stored in TimeLabelKind before the display
            // refresh.
            this.ViewTimeLabelTimeMenuItemStatus.Checked = true;
            this.ViewTimeLabelIndexMenuItemStatus.Checked = false;
            this.ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelDateMenuItemStatus.Checked = false;

            //シグナルグループ情報
            this.groupSetting.UserSetting.TimeLabelKind = Common.Definition.TIME_LABEL_KIND.TIME;

            //時刻情報更新
            this.UpdateDisplay();
        }


        /// <summary>
        /// 時刻表示種類切り替え時の制御(日付時刻表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnTimeLabelDatetime(object sender, EventArgs e)
        {
            // Reselecting date-time is a no-op, like the other time modes.
            if (this.ViewTimeLabelDatetimeMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            // Date-time labels go through the same date-time validity check as the time mode.
            if (this.graphPlotInfoManager != null &&
                0 < this.graphPlotInfoManager.AllDataLength &&
                !this.graphPlotInfoManager.IsValidDateTime)
            {
                MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_TIMELABEL_INVALID, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // This selection is exclusive: date-time is checked and the other three are cleared
            // before TimeLabelKind is stored.
            this.ViewTimeLabelDatetimeMenuItemStatus.Checked = true;
            this.ViewTimeLabelTimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelIndexMenuItemStatus.Checked = false;
            this.ViewTimeLabelDateMenuItemStatus.Checked = false;

            //シグナルグループ情報
            this.groupSetting.UserSetting.TimeLabelKind = Common.Definition.TIME_LABEL_KIND.DATETIME;

            //時刻情報更新
            this.UpdateDisplay();
        }

        /// <summary>
        /// 時刻表示種類切り替え時の制御(日付表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnTimeLabelDate(object sender, EventArgs e)
        {
            if (this.ViewTimeLabelDateMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            // Date labels also need valid date-times whenever data is loaded.
            if (this.graphPlotInfoManager != null &&
                0 < this.graphPlotInfoManager.AllDataLength &&
                !this.graphPlotInfoManager.IsValidDateTime)
            {
                MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_MSG_TIMELABEL_INVALID, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The date mode becomes the only checked time mode.
            this.ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelTimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelIndexMenuItemStatus.Checked = false;
            this.ViewTimeLabelDateMenuItemStatus.Checked = true;

            //シグナルグループ情報
            this.groupSetting.UserSetting.TimeLabelKind = Common.Definition.TIME_LABEL_KIND.DATE;

            //時刻情報更新
            this.UpdateDisplay();
        }

        /// <summary>
        /// 時刻表示種類切り替え時の制御(インデックス表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnTimeLabelIndex(object sender, EventArgs e)
        {
            // Index mode has no validity check, because it shows sample indices rather than
            // timestamps.
            if (this.ViewTimeLabelIndexMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.ViewTimeLabelTimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelIndexMenuItemStatus.Checked = true;
            this.ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
            this.ViewTimeLabelDateMenuItemStatus.Checked = false;

            //シグナルグループ情報
            this.groupSetting.UserSetting.TimeLabelKind = Common.Definition.TIME_LABEL_KIND.INDEX;

            //時刻情報更新
            this.UpdateDisplay();
        }

        /// <summary>
        /// 時刻表示種類切り替え制御(時刻表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewTimeLabelTimeMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelTime(sender, e);
        }

        /// <summary>
        /// 時刻表示種類切り替え制御(日付時刻表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelDatetime(sender,e);
        }

        /// <summary>
        /// 時刻表示種類切り替え制御(日付表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewTimeLabelDateMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelDate(sender,e);
        }

        /// <summary>
        /// 時刻表示種類切り替え制御(インデックス表示ON)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewTimeLabelIndexMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnTimeLabelIndex(sender,e);
        }
        #endregion // 時刻情報

        #region 言語
        /// <summary>
        /// シグナルグループの言語名称更新
        /// </summary>
        /// <param name="CodePage">コードページ番号</param>
        protected void SetLanguage(int CodePage)
        {
            // The int is cast to the enum. Any value not listed falls to the default branch, which
            // checks English, while the original number is still stored below.
            switch ((Define.SUPPORT_LANGUAGE)CodePage)
            {
                case Define.SUPPORT_LANGUAGE.CODEPAGE_JPN:
                    // The language items act as a radio group, and each case leaves exactly one of
                    // the six checked.
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
                case Define.SUPPORT_LANGUAGE.CODEPAGE_CHS:
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
                case Define.SUPPORT_LANGUAGE.CODEPAGE_ENG:
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
                case Define.SUPPORT_LANGUAGE.CODEPAGE_KOR:
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
                case Define.SUPPORT_LANGUAGE.CODEPAGE_CHT:
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
                case Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8:
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = true;
                    break;
                default:
                    // For an unrecognised code page, English is shown as the selected item.
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = true;
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
                    break;
            }

            // The stored code page changes only when IsApplyUTF16LE is false. When that flag is
            // true, the menu check moves but the stored page stays as it was.
            if (this.groupSetting != null)
            {
                if (this.groupSetting.IsApplyUTF16LE == false)
                {
                    this.groupSetting.CurrentCodePage = CodePage;
                }
            }

            if (this.graphPlotInfoManager != null)
            {
                // The manager's code page follows the same flag, read from groupSetting.
                if (this.groupSetting.IsApplyUTF16LE == false)
                {
                    this.graphPlotInfoManager.CurrentCodePage = CodePage;
                }
            }

            // isNeedAlignGraph is cleared before ChangeGroupShowSignals refreshes the shown
            // signals from groupSetting.
            isNeedAlignGraph = false;
            //シグナルグループ情報
            this.ChangeGroupShowSignals(this.groupSetting);
        }

        /// <summary>
        /// 日本語選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageJapanse(object sender, EventArgs e)
        {
            // An already-selected language returns before SetLanguage, so the signals are not
            // refreshed again.
            if (this.ViewSelectLanguageJapaneseMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN);
        }

        /// <summary>
        /// 簡体中国語選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageSimplifiedChinese(object sender, EventArgs e)
        {
            if (this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHS);
        }

        /// <summary>
        /// 英語選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageEnglish(object sender, EventArgs e)
        {
            if (this.ViewSelectLanguageEnglishMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_ENG);
        }

        /// <summary>
        /// 韓国語選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageKorean(object sender, EventArgs e)
        {
            if (this.ViewSelectLanguageKoreanMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_KOR);
        }

        /// <summary>
        /// 繁体中文選択
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageTraditionalChinese(object sender, EventArgs e)
        {
            if (this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHT);
        }

        /// <summary>
        /// ユニコード選択(ANSIベース)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected void OnSelectLanguageUnicode8(object sender, EventArgs e)
        {
            if (this.ViewSelectLanguageUnicode8MenuItemStatus.Checked)
            {
                // メニューが選択されている場合は何もしない
                return;
            }
            this.SetLanguage((int)Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8);
        }

		/// <summary>
        /// 言語選択不可
        /// </summary>
        protected virtual void SetDsiableLanguage()
        {
            // All six language items are disabled and unchecked, leaving no language selected.
            // SetLanguage checks items but never re-enables them.
            ViewSelectLanguageEnglishMenuItemStatus.Enable = false;
            ViewSelectLanguageJapaneseMenuItemStatus.Enable = false;
            ViewSelectLanguageKoreanMenuItemStatus.Enable = false;
            ViewSelectLanguageSimplifiedChineseMenuItemStatus.Enable = false;
            ViewSelectLanguageTraditionalChineseMenuItemStatus.Enable = false;
            ViewSelectLanguageUnicode8MenuItemStatus.Enable = false;

            ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
            ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
            ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
            ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
            ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
            ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;
        }

        /// <summary>
        /// 日本語選択制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnSelectLanguageJapanse(sender, e);
            // PreviousEncoding is set to code page 932 after the call, even when that call
            // returned early because Japanese was already selected.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(932);
        }

        /// <summary>
        /// 簡体中国語選択制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnSelectLanguageSimplifiedChinese(sender, e);
            // This handler uses the named CodePage constant rather than a literal number.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(CodePage.SIMPLIFIED_CHINESE_CODEPAGE);
        }

        /// <summary>
        /// 英語選択制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnSelectLanguageEnglish(sender, e);
            // The English handler sets code page 1252, again regardless of whether the selection
            // changed.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(1252);
        }

        /// <summary>
        /// 韓国語選択制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnSelectLanguageKorean(sender, e);
            // The Korean handler sets code page 949 in the same unconditional way.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(949);
        }

        /// <summary>
        /// 繁体中文選択制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            OnSelectLanguageTraditionalChinese(sender, e);
            // The Traditional Chinese handler sets code page 950 in the same unconditional way.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(950);
        }

        /// <summary>
        /// ユニコード選択(ANSIベース)制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // Unlike the other language handlers, this one does not assign PreviousEncoding, so it
            // keeps its last value.
            OnSelectLanguageUnicode8(sender, e);
        }
        #endregion // 言語

        #region 強調表示
        /// <summary>
        /// 表示制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        protected virtual void ViewHighlightMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
        {
            // Highlighting is flipped in place, without separate ON and OFF helpers.
            if (this.ViewHighlightMenuItemStatus.Checked)
            {
                this.ViewHighlightMenuItemStatus.Checked = false;
            }
            else
            {
                this.ViewHighlightMenuItemStatus.Checked = true;
            }
            // The new state is copied into IsHightright before the redraw, so UpdateGraphArea sees
            // the updated setting.
            this.groupSetting.UserSetting.IsHightright = this.ViewHighlightMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }
        #endregion // 強調表示
        #endregion // メソッド
    }
}
