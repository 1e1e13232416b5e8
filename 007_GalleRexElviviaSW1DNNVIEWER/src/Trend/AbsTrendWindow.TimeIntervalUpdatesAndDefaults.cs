/*
 * Works out the values shown at the cursor and multi-cursor on the time-axis plot, sets the enable
 * and check state of the trend window's menu items, applies default line colours, line styles,
 * zoom span, move step and cursor positions, and releases per-file plot data. Each file is an
 * entry in graphInfoMap, keyed by file name, whose GraphInfo holds the group Setting, the
 * equal-interval PlotInfo and the time-axis PlotInfoForTI. Defaults depend on call order: the view
 * span must be set before the move step is derived from it, and a cursor is moved before its
 * values are recomputed. Disposal releases plot info, then time-axis plot info, then settings, and
 * only then replaces both maps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        /// <summary>
        /// カーソル(マルチカーソル)の位置の表示切替
        /// </summary>
        /// <param name="isMultiCursor">マルチカーソル有</param>
        private void UpdateCursorValue(bool isMultiCursor)
        {
            // For every file, this method finds each shown signal's value and display string at
            // that file's cursor time and stores them in the cursor or multi-cursor slot. The
            // cases are tested in a fixed order: time outside the recorded range, sampling-loss
            // span, invalid span, an exact sample at that time, and otherwise a value taken from
            // the samples either side.
            GraphPlotInfoManagerForTimeInterval plotInfo = null;
            //変化点前後の時刻
            DateTime dtA = DateTime.MaxValue;
            // dtA starting at MaxValue and dtB at MinValue mark the neighbouring sample times as
            // not yet searched.
            DateTime dtB = DateTime.MinValue;
            double value;
            string valueStr;
            GroupSetting groupSetting;
            GraphPlotInfoArrayForTimeInterval  calcGraphPlotInfoArray;
            DateTime position;
            bool isLossSampling;
            bool isInvalid;
            int signalNo;
            SignalSetting signalSetting;
            int rowIndex;
            DATA_TYPE dataType;
            GraphPlotInfoForTimeInterval plotInfoA;
            GraphPlotInfoForTimeInterval plotInfoB;

            foreach (KeyValuePair<string, GraphInfo> kv in this.graphInfoMap)
            {
                // The sentinels are reset for each file, so the neighbour search runs afresh for
                // every file, while all signals of one file share its result, because the cursor
                // time belongs to the file.
                dtA = DateTime.MaxValue;
                dtB = DateTime.MinValue;

                groupSetting = kv.Value.Setting;
                plotInfo = kv.Value.PlotInfoForTI;
                calcGraphPlotInfoArray = plotInfo.GraphPlotInfoArray;

                //カーソル位置の時刻
                if (!isMultiCursor)
                {
                    // Each file keeps its own cursor time, so the same cursor flag can give a
                    // different position for each file.
                    position = plotInfo.CursorPositionTime;
                }
                else
                {
                    position = plotInfo.MultiCursorPositionTime;
                }

                isLossSampling = false;
                //サンプリング中断範囲かどうか
                {
                    // Both span checks depend only on the position, so they are made once per file
                    // and reused for every signal row below.
                    if (plotInfo.IsLossSamplingSpan(position))
                    {
                        isLossSampling = true;
                    }
                }
                //無効範囲かどうか
                isInvalid = false;
                {
                    if (plotInfo.IsInvaridSpan(position))
                    {
                        isInvalid = true;
                    }
                }

                // Only the first ShowSignalCount signals, taken by index from the group setting,
                // get new values; the stored values of any other signals stay as they were.
                for (rowIndex = 0; rowIndex < groupSetting.ShowSignalCount; rowIndex++)
                {
                    signalSetting = groupSetting[rowIndex];
                    signalNo = signalSetting.Config.No;
                    dataType = signalSetting.Config.DataType;

                    //時刻設定外
                    if (calcGraphPlotInfoArray.MinDateTime > position ||
                        calcGraphPlotInfoArray.MaxDateTime < position)
                    {
                        // A position before MinDateTime or after MaxDateTime gives an empty string
                        // and 0, not the separator label.
                        value = 0;
                        valueStr = string.Empty;
                    }
                    //サンプリング中断範囲かどうか
                    else if (isLossSampling)
                    {
                        value = 0;
                        // A sampling-loss span is tested before the invalid span, but both give
                        // value 0 and the separator label, so a position in both spans ends up the
                        // same.
                        valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                    }
                    //無効範囲かどうか
                    else if (isInvalid)
                    {
                        value = 0;
                        valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                    }
                    //指定時間中に等間隔で記録されたデータが存在
                    else if (calcGraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(position))
                    {
                        //１度のTRENDログ記録で、読込点数4万点を超えた場合、checkValueTrendLoggingの結果が複数達あるので、
                        //checkValueTrendLoggingにアクセスすると、エラーが起こる。
                        if (calcGraphPlotInfoArray.GraphPlotInfoMap[position].Count > 1)
                        {
                            //無効とみなす
                            valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                            // When more than one plot entry is stored at the exact cursor time,
                            // the time is treated as invalid rather than reading any one of them.
                            value = 0;
                        }
                        else
                        {
                            // An exact single sample is shown as its own value, without the
                            // parentheses that mark the interpolated and held values below.
                            value = calcGraphPlotInfoArray.GetGraphPlotInfo(position).GetValueReal(signalNo, dataType);
                            valueStr = calcGraphPlotInfoArray.GetGraphPlotInfo(position).GetValueString(signalNo, dataType, signalSetting);
                        }
                    }
                    else
                    {
                        // Because of the sentinel test, SearchPreAndPostDateTime runs at most once
                        // per file, on the first signal that needs it, and fills dtA and dtB
                        // through ref for every later signal of that file.
                        if (dtA == DateTime.MaxValue && dtB == DateTime.MinValue)
                        {
                            calcGraphPlotInfoArray.SearchPreAndPostDateTime(ref dtA, ref dtB, position);
                        }

                        // A BIT signal is not interpolated: it keeps the value of the sample at
                        // dtA until the next change, drawn as a step, and the text is wrapped in
                        // parentheses to show it is not an exact sample.
                        if (dataType == DATA_TYPE.BIT)
                        {
                            // 多値で階段状に描画
                            plotInfoA = calcGraphPlotInfoArray.GetGraphPlotInfo(dtA);
                            value = plotInfoA.GetValueReal(signalNo, dataType);
                            valueStr = Resources.VIEWER_LEFT_PARENTHESIS + plotInfoA.GetValueString(signalNo, dataType, signalSetting) + Resources.VIEWER_RIGHT_PARENTHESIS;
                        }
                        else
                        {
                            //線形補間
                            plotInfoA = calcGraphPlotInfoArray.GetGraphPlotInfo(dtA);
                            plotInfoB = calcGraphPlotInfoArray.GetGraphPlotInfo(dtB);

                            // If either neighbouring sample failed to read for this signal, the
                            // value becomes NaN, not 0, and the text is the separator label.
                            if (plotInfoA.GetStatus(signalNo) == GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval.DATA_STATUS.NG ||
                                plotInfoB.GetStatus(signalNo) == GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval.DATA_STATUS.NG)
                            {
                                //サンプリングデータ読込エラー

                                value = double.NaN;
                                valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                            }
                            else if (signalSetting.IsLogScale)
                            {
                                // On a log-scale signal, interpolation is done between the base-10
                                // logarithms of the two neighbouring values.
                                double valueA = plotInfoA.GetValueReal(signalNo, dataType);
                                double valueB = plotInfoB.GetValueReal(signalNo, dataType);

                                // A logarithm needs a positive value, so a zero or negative value
                                // on either side gives NaN and the separator label.
                                if (valueA <= 0.0 || valueB <= 0.0)
                                {
                                    //0を対数変換でエラー
                                    value = double.NaN;
                                    valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                                }
                                else
                                {
                                    double logValueA = (double)Math.Log10(valueA);
                                    double logValueB = (double)Math.Log10(valueB);
                                    double logValueSubtraction = logValueB - logValueA;

                                    TimeSpan tsSpan = dtB - dtA;
                                    TimeSpan tsPos = position - dtA;

                                    // The fraction of the gap is the position's offset in ticks
                                    // divided by the span in ticks. Example: valueA 10 and valueB
                                    // 1000 give logs 1 and 3; a position a quarter of the way from
                                    // dtA gives 2 × 0.25 + 1 = 1.5, and 10^1.5 is about 31.62.
                                    value = (double)logValueSubtraction * tsPos.Ticks / tsSpan.Ticks + logValueA;
                                    value = (double)Math.Pow(10.0, value);

                                    valueStr = Resources.VIEWER_LEFT_PARENTHESIS +
                                            DrawUtil.GetValueString(value, dataType) + Resources.VIEWER_RIGHT_PARENTHESIS;
                                }
                            }
                            else
                            {
                                double valueA = plotInfoA.GetValueReal(signalNo, dataType);
                                double valueB = plotInfoB.GetValueReal(signalNo, dataType);

                                double valueSubtraction = valueB - valueA;

                                TimeSpan tsSpan = dtB - dtA;
                                TimeSpan tsPos = position - dtA;

                                // Straight-line interpolation in ticks. Example: valueA 2 at 0 s
                                // and valueB 6 at 4 s, with the cursor at 1 s, give 4 × 1 / 4 + 2
                                // = 3, shown in parentheses.
                                value = (double)valueSubtraction * tsPos.Ticks / tsSpan.Ticks + valueA;
                                valueStr = Resources.VIEWER_LEFT_PARENTHESIS +
                                            DrawUtil.GetValueString(value, dataType) + Resources.VIEWER_RIGHT_PARENTHESIS;
                            }
                        }
                    }

                    // The same flag that chose the position picks the store, so the single cursor
                    // and the multi-cursor never overwrite each other's values.
                    if (!isMultiCursor)
                    {
                        plotInfo.SetCursorValue(signalNo, value);
                        plotInfo.SetCursorValueString(signalNo, valueStr);
                    }
                    else
                    {
                        plotInfo.SetMultiCursorValue(signalNo, value);
                        plotInfo.SetMultiCursorValueString(signalNo, valueStr);
                    }
                }
            }
        }

        /// <summary>
        /// メニュー項目を更新
        /// </summary>
        private void UpdateMenuItems()
        {
            // The selected row of the time-axis list grid decides the signal and the file that the
            // signal-specific items and the move items below refer to.
            int iRow = this.c1FlexGrid_loggingListForTimeInterval.Row;
            
            //等間隔プロット時の等間隔メニュー、時間軸メニュー

            //等間隔プロットのとき
            if (this.graphPlotFormat == GraphPlotFormat.EqualInterval)
            {//等間隔プロット

                // The two plot-format items behave as a pair, one checked and one cleared, and the
                // plot-format selector index is 0 for equal-interval and 1 for time-axis.
                this.ViewEqualIntervalPlotMenuItemStatus.Checked = true;
                this.ViewTimeIntervalPlotMenuItemStatus.Checked = false;

                this.ViewChangePlotFormatMenuItemStatus.SelectedIndex = 0;

                // In equal-interval mode, zoom in and zoom out are enabled from the equal-interval
                // rate list; the time-axis branch asks its own rate list instead.
                if (this.viewRateList.CanExpansion())
                {
                    this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = false;
                }

                if (this.viewRateList.CanReduction())
                {
                    this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = false;
                }
            }
            //時間軸プロットの時
            else if (this.graphPlotFormat == GraphPlotFormat.TimeInterval)
            {// 時間間隔プロット

                this.ViewEqualIntervalPlotMenuItemStatus.Checked = false;
                this.ViewTimeIntervalPlotMenuItemStatus.Checked = true;

                this.ViewChangePlotFormatMenuItemStatus.SelectedIndex = 1;

                // In time-axis mode the same zoom items are driven by viewRateListForTimeInterval,
                // which SetDefaultViewRateListForTimeInterval fills.
                if (this.viewRateListForTimeInterval.CanExpansion())
                {
                    this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = false;
                }

                if (this.viewRateListForTimeInterval.CanReduction())
                {
                    this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = false;
                }



                //信号選択しているとき
                SignalSetting signalSetting = GetSignalSetting(iRow);

                // Each graph-layout item needs both a visible signal on the selected row and the
                // graph area's permission for that move.
                if (signalSetting.IsVisible && graphAreaForTimeInterval.CanMoveUpGraph(signalSetting))
                {
                    this.TrendMoveUpGraphMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendMoveUpGraphMenuItemStatus.Enable = false;
                }

                if (signalSetting.IsVisible && graphAreaForTimeInterval.CanMoveDownGraph(signalSetting))
                {
                    this.TrendMoveDownGraphMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendMoveDownGraphMenuItemStatus.Enable = false;
                }

                if (signalSetting.IsVisible && graphAreaForTimeInterval.CanWidenGraph(signalSetting))
                {
                    this.TrendWidenGraphMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendWidenGraphMenuItemStatus.Enable = false;
                }

                if (signalSetting.IsVisible && graphAreaForTimeInterval.CanNarrowGraph(signalSetting))
                {
                    this.TrendNarrowGraphMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendNarrowGraphMenuItemStatus.Enable = false;
                }

                // Upper and lower bounds can be edited only for a visible signal that is not BIT.
                if (signalSetting.IsVisible && signalSetting.Config.DataType != DATA_TYPE.BIT)
                {
                    this.TrendEditUpperLowerBoundMenuItemStatus.Enable = true;
                }
                else
                {
                    this.TrendEditUpperLowerBoundMenuItemStatus.Enable = false;
                }

                //一括上下限更新を実行できるか
                this.TrendBulkEditUpperLowerBoundMenuItemStatus.Enable = CanBulkEditUpperLowerBound();
            }


            //波形過去方向・未来方向移動メニュー
            if (displayFileCount == DisplayFileCount.Multiple)
            {
                //複数表示ファイルが選択されている場合
                this.TrendMoveLeftGraphMenuItemStatus.Enable = true;
                // All three move items are enabled first, and the checks below can only disable
                // them. Removing this reset would leave items disabled from an earlier call.
                this.TrendMoveRightGraphMenuItemStatus.Enable = true;
                this.TrendMoveQuantityMenuItemStatus.Enable = true;


                //非表示の信号のときを限定
                SignalSetting signalSetting = GetSignalSetting(iRow);

                // A hidden signal disables moving left and right, but the move-quantity item stays
                // enabled.
                if (!signalSetting.IsVisible)
                {
                    this.TrendMoveLeftGraphMenuItemStatus.Enable = false;
                    this.TrendMoveRightGraphMenuItemStatus.Enable = false;
                }



                //最大時刻から移動不可のとき
                GraphPlotInfoManagerForTimeInterval basePlotInfo = GetGraphPlotInfoManagerForTimeInterval(iRow);
                // A move span of zero or less means the waveform cannot be shifted further left,
                // so left is disabled.
                if (basePlotInfo.MoveSpan.Ticks <= 0)
                {
                    this.TrendMoveLeftGraphMenuItemStatus.Enable = false;
                }


                // The reference for moving right is the longest-span file other than the selected
                // row's file. Its name must be a key of graphInfoMap for the lookup on the next
                // line.
                string longestSpanFileName = GetLongestSpanFileNameWithOutTargetFile(GetFileName(iRow));
                GraphPlotInfoManagerForTimeInterval longestSpanPlotInfo = this.graphInfoMap[longestSpanFileName].PlotInfoForTI;

                //未来方向第1時刻から移動不可のとき
                if (basePlotInfo.MoveSpan >= longestSpanPlotInfo.GetTotalSpan())
                {
                    // Once the selected file's move span reaches that file's total span, moving
                    // right is disabled.
                    this.TrendMoveRightGraphMenuItemStatus.Enable = false;
                }

            }
            else if (displayFileCount == DisplayFileCount.Single)
            {
                //単一ファイル表示のとき
                this.TrendMoveLeftGraphMenuItemStatus.Enable = false;
                // With a single file there is nothing to line up against, so all three move items
                // are disabled.
                this.TrendMoveRightGraphMenuItemStatus.Enable = false;
                this.TrendMoveQuantityMenuItemStatus.Enable = false;
            }

            // This call runs last, after every status object in this method has been set for this
            // call.
            this.ChangeMenuItemStatus();
        }

        /// <summary>
        /// 言語切り替えメニューの更新
        /// </summary>
        /// <param name="fileIndex">アクティブなファイルの位置</param>
        public void UpdateLanguageMenuStatus(int fileIndex)
        {
            // In equal-interval mode the language items are left exactly as they were.
            if (this.graphPlotFormat == GraphPlotFormat.EqualInterval)
            {
                return;
            }

            //アクティブなグループ設定
            IEnumerator<GraphInfo> et = this.graphInfoMap.Values.GetEnumerator();
            // The enumerator is advanced fileIndex + 1 times, so Current is the entry at position
            // fileIndex in the dictionary's enumeration order; fileIndex 0 gives the first file.
            for (int i = 0; i <= fileIndex; i++)
            {
                et.MoveNext();
            }
            GroupSetting groupSetting = et.Current.Setting;

            // Every check mark is cleared first, so at most one language ends up checked. A code
            // page that matches no case leaves none checked.
            this.ViewSelectLanguageEnglishMenuItemStatus.Checked = false;
            this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = false;
            this.ViewSelectLanguageKoreanMenuItemStatus.Checked = false;
            this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = false;
            this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = false;
            this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = false;

            //UTF16設定の場合 
            if (groupSetting.IsApplyUTF16LE)
            {
                // With the UTF-16LE setting all language items are disabled and none is checked,
                // and the method returns before the code-page switch.
                this.ViewSelectLanguageEnglishMenuItemStatus.Enable = false;
                this.ViewSelectLanguageJapaneseMenuItemStatus.Enable = false;
                this.ViewSelectLanguageKoreanMenuItemStatus.Enable = false;
                this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Enable = false;
                this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Enable = false;
                this.ViewSelectLanguageUnicode8MenuItemStatus.Enable = false;
                return;
            }
            //UTF16以外の設定の場合
            else
            {
                this.ViewSelectLanguageEnglishMenuItemStatus.Enable = true;
                this.ViewSelectLanguageJapaneseMenuItemStatus.Enable = true;
                this.ViewSelectLanguageKoreanMenuItemStatus.Enable = true;
                this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Enable = true;
                this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Enable = true;
                this.ViewSelectLanguageUnicode8MenuItemStatus.Enable = true;
            }

            switch (groupSetting.CurrentCodePage)
            {
                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN:   //日本語
                    this.ViewSelectLanguageJapaneseMenuItemStatus.Checked = true;
                    break;

                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHS:   //簡体字中国語
                    this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = true;
                    break;

                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_KOR:   //韓国語
                    this.ViewSelectLanguageKoreanMenuItemStatus.Checked = true;
                    break;

                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_CHT:   //繁体中国語
                    this.ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = true;
                    break;

                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8: //UTF-8
                    this.ViewSelectLanguageUnicode8MenuItemStatus.Checked = true;
                    break;

                case (int)Define.SUPPORT_LANGUAGE.CODEPAGE_ENG:  //西欧語、英語
                    this.ViewSelectLanguageEnglishMenuItemStatus.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// コピーしたグループ設定の取得
        /// </summary>
        /// <param name="groupSetting"></param>
        /// <returns></returns>
        protected GroupSetting GetCopiedGroupSetting(GroupSetting groupSetting)
        {
            // A new LoggingSetting gets a fresh user setting and config before Copy is called, and
            // is returned through its GroupSetting type, so the caller receives a separate object
            // from the argument.
            LoggingSetting copiedGroupSetting = new LoggingSetting();
            copiedGroupSetting.UserSetting = new LoggingUserSetting();
            copiedGroupSetting.Config = new LoggingConfig();

            copiedGroupSetting.Copy(groupSetting);

            return copiedGroupSetting;
        }


        /// <summary>
        /// 単一ファイルの場合のデフォルト色を設定します。
        /// </summary>
        private void SetSingleFileDefaultLineColor()
        {
            // The window's own groupSetting field takes priority. If it is null, the default graph
            // info's setting is used when the map has entries, and if neither exists no colour is
            // changed.
            GroupSetting groupSetting = null;
            if(this.groupSetting != null)
            {
                groupSetting = this.groupSetting;
            }
            else if (this.graphInfoMap != null && this.graphInfoMap.Count > 0)
            {
                groupSetting = GetDefaultGraphInfo().Setting;
            }

            if(groupSetting != null)
            {
                // Signals are numbered from 1, so the first signal gets the colour for case 1, and
                // colours repeat every 16 signals: signal 17 gives 17 % 16 = 1, the same colour as
                // signal 1.
                int count = 1;
                foreach (GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.SignalSetting signalSetting in groupSetting.AllSignals)
                {
                    GetDefaultLineColorNum(count);
                    signalSetting.LineColorNum = GetDefaultLineColorNum(count);
                    count++;
                }
            }

        }

        /// <summary>
        /// 複数ファイルの場合のデフォルト色を設定します。
        /// </summary>
        private void SetMultipleFileDefaultLineColor()
        {
            // The colour map is recreated before the early return, so it is empty, not stale, when
            // there are no files.
            fileRowColorMap = new Dictionary<string, int>();

            if(this.graphInfoMap == null || this.graphInfoMap.Count <= 0)
            {
                return;
            }
            // Unlike the single-file default, colour goes by file position rather than by signal.
            // Every signal of the first file gets the case 1 colour, every signal of the second
            // file the case 2 colour, and fileRowColorMap records the colour for each file name.
            int count = 1;
            foreach(KeyValuePair<string,GraphInfo> kvp in this.graphInfoMap)
            {
                int lineColor = GetDefaultLineColorNum(count);
                GroupSetting groupSetting = kvp.Value.Setting;
                foreach (GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.SignalSetting signalSetting in groupSetting.AllSignals)
                {
                    signalSetting.LineColorNum = lineColor;
                }
                fileRowColorMap.Add(kvp.Key, GetDefaultLineColorNum(count));
                count++;
            }
        }

        /// <summary>
        /// 信号の線色(デフォルト)を取得する。
        /// </summary>
        /// <param name="count">信号の位置</param>
        /// <returns>線色(デフォルト)</returns>
        private int GetDefaultLineColorNum(int count)
        {
            int intColor = -1;
            // The position is taken modulo 16, so positions 16 and 32 use case 0. The initial -1
            // is returned only when the remainder matches no case, which cannot happen for the
            // counts above because they start at 1 and go up.
            switch (count % 16)
            {
                case 1:
                    intColor = (int)0xFFFFFF;// White
                    break;

                case 2:
                    intColor = (int)0xFF0000;//Red
                    break;

                case 3:
                    intColor = (int)0x00FF00;//Green
                    break;

                case 4:
                    intColor = (int)0xFFFF00;//Yellow
                    break;

                case 5:
                    intColor = (int)0x00FFFF;//Blue
                    break;

                case 6:
                    intColor = (int)0xFF00FF;//Magenta
                    break;

                case 7:
                    intColor = (int)0xCCFFCC;//Green2
                    break;

                case 8:
                    intColor = (int)0xFFCC00;//Yellow2
                    break;

                case 9:
                    intColor = (int)0x33CCCC;//Turquoise
                    break;

                case 10:
                    intColor = (int)0xFF6600;//Orange2
                    break;

                case 11:
                    intColor = (int)0x99CC00;//YellowGreen
                    break;

                case 12:
                    intColor = (int)0xFF9900;//Orange
                    break;

                case 13:
                    intColor = (int)0x3366FF;//Blue2
                    break;

                case 14:
                    intColor = (int)0xFF99CC;//Pink
                    break;

                case 15:
                    intColor = (int)0xC339966;
                    break;
                
                case 0:
                    intColor = (int)0xCC99FF;//未使用色
                    break;

            }

            return intColor;
        }

        /// <summary>
        /// 線の種類(デフォルト)を設定する。
        /// </summary>
        private void SetAllFileDefaultLineStyle()
        {
            // Resets the line style of every signal in every selected file; files in
            // noSelectedGraphInfoMap are not touched.
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                SetDefaultLineStyle(graphInfo.Setting);
            }
        }

        /// <summary>
        /// 線の種類(デフォルト)を設定する。
        /// </summary>
        /// <param name="groupSetting"></param>
        private void SetDefaultLineStyle(GroupSetting groupSetting)
        {
            foreach (SignalSetting signalSetting in groupSetting.AllSignals)
            {
                // Every signal in AllSignals, not only the first ShowSignalCount, gets style 0.
                signalSetting.LineStyle = 0;
            }
        }

        /// <summary>
        /// 時刻軸プロット時のズーム率(デフォルト)を設定する。
        /// </summary>
        private void SetDefaultViewRateListForTimeInterval()
        {
            // The longest-span file's first and last times set the rate list's current span. This
            // must come before the loop below and before SetDefaultMoveQuantity, because both read
            // CurrentViewSpan.
            string fileName = GetLongestSpanFileName();
            GraphPlotInfoManagerForTimeInterval basePlotIndo = this.graphInfoMap[fileName].PlotInfoForTI;
            DateTime minDispTime = basePlotIndo.GraphPlotInfoArray.MinDateTime;
            DateTime maxDispTime = basePlotIndo.GraphPlotInfoArray.MaxDateTime;

            this.viewRateListForTimeInterval.SetCurrentSpan(minDispTime, maxDispTime);

            //最大幅の表示時刻を設定
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                // Each file's window starts at its own first time and has the same width,
                // CurrentViewSpan, so all files show the same duration from their own starting
                // points.
                graphInfo.PlotInfoForTI.MinDispDateTime = graphInfo.PlotInfoForTI.GraphPlotInfoArray.MinDateTime;
                graphInfo.PlotInfoForTI.MaxDispDateTime =
                    graphInfo.PlotInfoForTI.MinDispDateTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
            }

            this.SetDefaultMoveQuantity();
        }

        /// <summary>
        /// 波形移動量(デフォルト)を設定する。
        /// </summary>
        private void SetDefaultMoveQuantity()
        {
            // The step grows with the visible span, and the matching menu item is marked. Example:
            // a 10-minute span has TotalSeconds 600, which fails the first three tests, and
            // TotalMinutes 10, which fails the 30 s to 5 min test and falls in the 5 to 30 minute
            // range, so the step is 1 s. A span over 35 days matches no branch and leaves
            // moveQuantity and the menu as they were.
            TimeSpan viewSpan = this.viewRateListForTimeInterval.CurrentViewSpan;

            if (viewSpan.TotalSeconds < 1)
            {
                // The TimeSpan arguments are days, hours, minutes, seconds, milliseconds, so this
                // step is 1 ms.
                this.moveQuantity = new TimeSpan(0, 0, 0, 0, 1);
                this.UpdateMoveQuantityMenuItem(Trend_1ms_MenuItemStatus);
            }
            else if (1 <= viewSpan.TotalSeconds && viewSpan.TotalSeconds < 5)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 0, 5);
                this.UpdateMoveQuantityMenuItem(Trend_5ms_MenuItemStatus);
            }
            else if (5 <= viewSpan.TotalSeconds && viewSpan.TotalSeconds < 30)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 0, 10);
                this.UpdateMoveQuantityMenuItem(Trend_10ms_MenuItemStatus);
            }
            else if (30 <= viewSpan.TotalSeconds && viewSpan.TotalMinutes < 5)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 0, 100);
                this.UpdateMoveQuantityMenuItem(Trend_100ms_MenuItemStatus);
            }
            else if (5 <= viewSpan.TotalMinutes && viewSpan.TotalMinutes < 30)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 1, 0);
                this.UpdateMoveQuantityMenuItem(Trend_1s_MenuItemStatus);
            }
            else if (30 <= viewSpan.TotalMinutes && viewSpan.TotalHours < 1)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 5, 0);
                this.UpdateMoveQuantityMenuItem(Trend_5s_MenuItemStatus);
            }
            else if (1 <= viewSpan.TotalHours && viewSpan.TotalHours < 4)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 10, 0);
                this.UpdateMoveQuantityMenuItem(Trend_10s_MenuItemStatus);
            }
            else if (4 <= viewSpan.TotalHours && viewSpan.TotalHours < 12)
            {
                this.moveQuantity = new TimeSpan(0, 0, 0, 30, 0);
                this.UpdateMoveQuantityMenuItem(Trend_30s_MenuItemStatus);
            }
            else if (12 <= viewSpan.TotalHours && viewSpan.TotalDays < 2)
            {
                this.moveQuantity = new TimeSpan(0, 0, 1, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_1m_MenuItemStatus);
            }
            else if (2 <= viewSpan.TotalDays && viewSpan.TotalDays < 5)
            {
                this.moveQuantity = new TimeSpan(0, 0, 5, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_5m_MenuItemStatus);
            }
            else if (5 <= viewSpan.TotalDays && viewSpan.TotalDays < 7)
            {
                this.moveQuantity = new TimeSpan(0, 0, 10, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_10m_MenuItemStatus);
            }
            else if (7 <= viewSpan.TotalDays && viewSpan.TotalDays < 14)
            {
                this.moveQuantity = new TimeSpan(0, 0, 30, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_30m_MenuItemStatus);
            }
            else if (14 <= viewSpan.TotalDays && viewSpan.TotalDays < 35)
            {
                this.moveQuantity = new TimeSpan(0, 1, 0, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_1h_MenuItemStatus);
            }
            else if (14 < viewSpan.TotalDays && viewSpan.TotalDays <= 35)
            {
                this.moveQuantity = new TimeSpan(0, 2, 0, 0, 0);
                this.UpdateMoveQuantityMenuItem(Trend_2h_MenuItemStatus);
            }

        }

        /// <summary>
        /// カーソル位置(デフォルト)を設定する。
        /// </summary>
        private void SetDefaultCursorPosition()
        {
            // The cursor is moved before UpdateCursorValue runs, so the values shown belong to the
            // new position. Each call refreshes every file, so the values are recomputed once per
            // file for each cursor.
            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                graphInfo.PlotInfoForTI.CursorPositionTime = graphInfo.PlotInfoForTI.GetMinDateTimeWithMoveSpan();
                this.UpdateCursorValue(false);

                graphInfo.PlotInfoForTI.MultiCursorPositionTime = graphInfo.PlotInfoForTI.GetMinDateTimeWithMoveSpan();
                this.UpdateCursorValue(true);
            }
        }

        /// <summary>
        /// 表示最小時刻、最大時刻を初期化
        /// </summary>
        private void InitDispTimeOfGraphPlotInfoManagerForTI()
        {
            // The display window of each file with time-axis plot info starts at
            // GetMinDateTimeWithMoveSpan and is CurrentViewSpan wide; files with no time-axis plot
            // info are skipped.
            GraphPlotInfoManagerForTimeInterval plotInfo;
            DateTime dt;

            foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
            {
                plotInfo = graphInfo.PlotInfoForTI;

                if (plotInfo != null)
                {
                    dt = plotInfo.GetMinDateTimeWithMoveSpan();
                    plotInfo.MinDispDateTime = dt;
                    plotInfo.MaxDispDateTime = plotInfo.MinDispDateTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
                }
            }

            // The scroll bar is adjusted only after every file's display times are set, so it
            // reads the new window.
            this.AdjustScrollBarThumbPosition();
        }

        /// <summary>
        /// グラフプロット情報を破棄
        /// </summary>
        private void DisposePlotInfo()
        {
            // Plot info is released from both the selected and the unselected maps, and each
            // reference is set to null after disposal, so a second call skips it.
            if (this.graphInfoMap != null && this.graphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    if (graphInfo.PlotInfo != null)
                    {
                        graphInfo.PlotInfo.DisposePlotInfo();
                        graphInfo.PlotInfo = null;
                    }
                }
            }

            if (this.noSelectedGraphInfoMap != null && this.noSelectedGraphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.noSelectedGraphInfoMap.Values)
                {
                    if (graphInfo.PlotInfo != null)
                    {
                        graphInfo.PlotInfo.DisposePlotInfo();
                        graphInfo.PlotInfo = null;
                    }
                }
            }
        }

        /// <summary>
        /// 時刻プロット軸情報を破棄
        /// </summary>
        private void DisposePlotInfoForTimeInterval()
        {
            // The same pattern applies to the time-axis plot info, released through
            // DisposePlotInfoArray and then set to null.
            if (this.graphInfoMap != null && this.graphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    if (graphInfo.PlotInfoForTI != null)
                    {
                        graphInfo.PlotInfoForTI.DisposePlotInfoArray();
                        graphInfo.PlotInfoForTI = null;
                    }
                }
            }

            if (this.noSelectedGraphInfoMap != null && this.noSelectedGraphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.noSelectedGraphInfoMap.Values)
                {
                    if (graphInfo.PlotInfoForTI != null)
                    {
                        graphInfo.PlotInfoForTI.DisposePlotInfoArray();
                        graphInfo.PlotInfoForTI = null;
                    }
                }
            }
        }

        /// <summary>
        /// グループ設定を破棄
        /// </summary>
        private void DisposeGroupSetting()
        {
            // Settings are only set to null; no dispose method is called on them.
            if (this.graphInfoMap != null && this.graphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.graphInfoMap.Values)
                {
                    graphInfo.Setting = null;
                }
            }

            if (this.noSelectedGraphInfoMap != null && this.noSelectedGraphInfoMap.Count > 0)
            {
                foreach (GraphInfo graphInfo in this.noSelectedGraphInfoMap.Values)
                {
                    graphInfo.Setting = null;
                }
            }
        }

        /// <summary>
        /// 格納データを破棄
        /// </summary>
        private void DisposeGraphInfoMap()
        {
            // Plot info is released before the settings are cleared, and both maps are then
            // replaced with new empty dictionaries, so afterwards they are non-null and empty
            // rather than null.
            this.DisposePlotInfo();
            this.DisposePlotInfoForTimeInterval();
            this.DisposeGroupSetting();

            this.graphInfoMap = new Dictionary<string, GraphInfo>();
            this.noSelectedGraphInfoMap = new Dictionary<string, GraphInfo>();
        }

        /// <summary>
        /// 上限下限テキストボックスの表示切り替え(時刻軸プロットの場合)
        /// </summary>
        /// <param name="visibled">表判定</param>
        /// <param name="orderUpper">並び順</param>
        private void UpperLowerTextBoxVisibleChangeForTimeInterval(bool visibled, bool orderUpper)
        {
            // orderUpper only changes which of the two text boxes is updated first; both end up
            // with the same visibility.
            if (orderUpper)
            {
                this.textBox_upper.Visible = visibled;
                this.textBox_lower.Visible = visibled;
            }
            else
            {
                this.textBox_lower.Visible = visibled;
                this.textBox_upper.Visible = visibled;
            }

            // When the boxes are hidden, focus moves only if this window is the application's
            // active MDI child: to the graph area when the legend item is unchecked, otherwise to
            // the list grid.
            if (!visibled
                && ((Form)Program.ThisApplication).ActiveMdiChild != null
                && (object)((Form)Program.ThisApplication).ActiveMdiChild == this)
            {
                if (!this.ViewGraphLegendsMenuItemStatus.Checked)
                {
                    graphAreaForTimeInterval.Focus();
                }
                else
                {
                    c1FlexGrid_loggingListForTimeInterval.Focus();
                }
            }
        }

        /// <summary>
        /// アナログ信号の表示件数を取得
        /// </summary>
        /// <returns>アナログ信号の表示件数</returns>
        private int GetVisibleAnalogSignalCount()
        {
            int iAnalogSignalCount = 0;

            // Row 0 is skipped, and rows at node level 0 are group rows, so only signal rows are
            // counted. This counts visible non-BIT signals; the digital count below is the same
            // loop for BIT signals.
            for (int i = 1; i < this.c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++)
            {
                //非グループ行
                if (GetNodeLevel(i) != 0)
                {
                    SignalSetting signalSetting = GetSignalSetting(i);

                    //非BIT型信号
                    if (signalSetting.Config.DataType != DATA_TYPE.BIT)
                    {
                        if (signalSetting.IsVisible)
                        {
                            iAnalogSignalCount++;
                        }
                    }
                }
            }
            return iAnalogSignalCount;
        }

        /// <summary>
        /// デジタル信号の表示件数を取得
        /// </summary>
        /// <returns>デジタル信号の表示件数</returns>
        private int GetVisibleDigitalSignalCount()
        {
            int iDigitalSignalCount = 0;

            // Counts visible BIT signals with the same row rules as the analog count, so every
            // visible signal row falls into exactly one of the two counts.
            for (int i = 1; i < this.c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++)
            {
                //非グループ行
                if (GetNodeLevel(i) != 0)
                {
                    SignalSetting signalSetting = GetSignalSetting(i);

                    //BIT型信号
                    if (signalSetting.Config.DataType == DATA_TYPE.BIT)
                    {
                        if (signalSetting.IsVisible)
                        {
                            iDigitalSignalCount++;
                        }
                    }
                }
            }
            return iDigitalSignalCount;
        }


        /// <summary>
        /// 時刻プロット軸の表示情報を更新
        /// </summary>
        private void UpdateDisplayForTimeInterval()
        {
            // Refreshes the time-axis view in a fixed order: logging list without its flag, status
            // bar, graph area, then multi-cursor information.
            this.UpdateLoggingListForTimeInterval(false);
            this.UpdateStatusBarForTimeInterval();
            this.UpdateGraphAreaForTimeInterval();
            this.UpdateMultiCursorInfoForTimeInterval();
        }

        /// <summary>
        /// 描画領域のピクセルサイズをTimeSpan単位に変更
        /// </summary>
        /// <param name="width">描画領域ピクセル幅</param>
        /// <returns>TimeSpan単位</returns>
        private double ConvertWidthToTimeSpanTicks(int width)
        {
            // The canvas width is cut to an int, and 0 is replaced by 1 so the division below
            // never divides by zero.
            int canvasWidth = (int)this.graphAreaForTimeInterval.GetGraphDrawCanvasWidth();
            canvasWidth = canvasWidth != 0 ? canvasWidth : 1;//ゼロ除算になるとき対応
            TimeSpan ts = this.viewRateListForTimeInterval.CurrentViewSpan;

            // Pixels become ticks in proportion to the view span. Example: a 10-second span
            // (100,000,000 ticks) on a 1000-pixel canvas makes a 50-pixel width 5,000,000 ticks,
            // that is 0.5 s; the result stays a double, so fractions of a tick are kept.
            double dtSpace = (double)ts.Ticks * width / canvasWidth;

            return dtSpace;
        }
    }

}
