/*
 * Converts trend plot data both ways between a GraphPlotInfoManager and a
 * GraphPlotInfoManagerForTimeInterval. The manager holds plots in one sequence with SEPARATOR
 * entries for lost samples, while the time-interval manager keeps date-times with separate loss
 * and invalid span lists. The forward path turns each time-interval plot into a NORMAL
 * GraphPlotInfo sharing one GraphPlotInfoBase and inserts a SEPARATOR after any plot whose next
 * number matches a loss span. The reverse path temporarily shows every signal, rebuilds the source
 * manager's indexes and scaling, and collects values, loss spans and spans where time does not
 * strictly rise. It then restores the hidden signals and rescales, and yields null when a normal
 * plot lacks a valid date-time, the same condition ExistInvaridDateTimePlot tests on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo
{
    /// <summary>
    /// Holds only static conversion methods and a nested data holder, so nothing is kept between
    /// calls.
    /// </summary>
    public class GraphPlotInfoManagerConverter
    {
        /// <summary>
        /// Plain holder for a result flag that starts as true, a GraphInfo that starts as a new
        /// instance, and the IsNewAddFile flag.
        /// </summary>
        public class BGWorkerInfo
        {
            private bool result = true;

            public bool Result
            {
                get { return result; }
                set { result = value; }
            }

            private GraphInfo graphInfo = new GraphInfo();

            public GraphInfo GraphInfo
            {
                get { return graphInfo; }
                set { graphInfo = value; }
            }

            private bool isNewAddFile;

            public bool IsNewAddFile
            {
                get { return isNewAddFile; }
                set { isNewAddFile = value; }
            }
        }

        /// <summary>
        ///  GraphPlotInfoManagerForTimeIntervalクラスからGraphPlotInfoManagerクラスインスタンスを作る
        /// </summary>
        /// <param name="graphPlotInfoManagerForTI"></param>
        /// <returns></returns>
        public static GraphPlotInfoManager CreateGraphPlotInfoManager(
            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI,
            GroupSetting groupSetting)
        {
            // 信号条件、一行が１つの信号しか持たない
            DATA_TYPE[] signalDataTypes = new DATA_TYPE[groupSetting.AllSignalCount];
            // Entry i holds the data type of signal i, read through each AllSignals entry cast to
            // SignalSetting.
            for (int i = 0; i < groupSetting.AllSignalCount; i++)
            {
                SignalSetting config = groupSetting.AllSignals[i] as SignalSetting;
                signalDataTypes[i] = config.Config.DataType;
            }

            // One GraphPlotInfoBase is created here and passed to every plot and separator below
            // and to the new manager, so all share the same signal counts and data types.
            GraphPlotInfoBase newPlotInfoBase
                = new GraphPlotInfoBase(groupSetting.AllSignalCount, groupSetting.ShowSignalCount,
                signalDataTypes);

            // LossSamplingSpanInfoリストのソーティング
            List<LossSamplingSpanInfo> lossSamplingSpanList
                = new List<LossSamplingSpanInfo>(graphPlotInfoManagerForTI.GraphPlotInfoArray.
                LossSamplingSpanInfoList.ToArray());
            // The list is a new copy, so removing matched spans in the loop below leaves the
            // source list untouched; sorting by AscendingOrderNumber lets the inner search stop at
            // the first larger number.
            lossSamplingSpanList.Sort(delegate(LossSamplingSpanInfo x, LossSamplingSpanInfo y)
            {
                return x.AscendingOrderNumber.CompareTo(y.AscendingOrderNumber);
            });

            //　各サンプリングデータを変換する
            ArrayList rawGraphPlotInfoArray = new ArrayList();
            // Plots are converted in the order GetSortedGraphPlotInfoList returns, which becomes
            // their order in the new manager.
            List<GraphPlotInfoForTimeInterval> graphPlotInfoForTimeIntervalList =
                graphPlotInfoManagerForTI.GetSortedGraphPlotInfoList();

            foreach (GraphPlotInfoForTimeInterval rawGraphPlotInfo in graphPlotInfoForTimeIntervalList)
            {
                GraphPlotInfo plotInfo = new GraphPlotInfo(newPlotInfoBase);
                plotInfo.DateTime = rawGraphPlotInfo.DataDateTime;
                // Every plot built here is marked as having a valid date-time, which the reverse
                // conversion requires of NORMAL plots.
                plotInfo.IsValidDateTime = true;
                plotInfo.Cycle = rawGraphPlotInfo.Cycle;
                plotInfo.ProgRawName = rawGraphPlotInfo.ProgramName;
                plotInfo.StepNumber = rawGraphPlotInfo.StepNumber;
                // ここでの PlotInfo.Index は仮に入れるだけで、後のマージチェックや RestructIndex のあとに
                // 最終的に設定される
                plotInfo.Index = rawGraphPlotInfo.DataIndex;
                plotInfo.PlotKind = PLOT_KIND.NORMAL;
                plotInfo.TriggerCondition = rawGraphPlotInfo.TriggerCondition;

                // 全信号分の値とステータスを設定する
                for (int i = 0; i < groupSetting.AllSignalCount; i++)
                {
                    // Signal numbers are 1-based, so loop index i maps to number i + 1; with 3
                    // signals, numbers 1, 2 and 3 are copied.
                    int baseNo = i + 1;
                    plotInfo.SetUnionValue(baseNo,
                        rawGraphPlotInfo.GetUnionValueBySignalConfigNo(baseNo));
                    plotInfo.SetStatus(baseNo,
                        rawGraphPlotInfo.GetStatus(baseNo));
                }
                rawGraphPlotInfoArray.Add(plotInfo);

                // A loss span numbered one above this plot marks a gap right after it: a plot
                // numbered 5 gives checkNumber 6, and a span numbered 6 puts a SEPARATOR directly
                // after this plot.
                uint checkNumber = rawGraphPlotInfo.AscendingOrderNumber + 1;
                int detectIndex = -1;
                // この段階では PlotInfo.Index はあてにならない。IndexはマージチェックやRestructIndexesの後
                // に最終的に設定される
                for (int i = 0; i < lossSamplingSpanList.Count; i++)
                {
                    if (lossSamplingSpanList[i].AscendingOrderNumber == checkNumber)
                    {
                        // The separator shares the plot base and only its kind is set here.
                        GraphPlotInfo sepaPlotInfo = new GraphPlotInfo(newPlotInfoBase);
                        sepaPlotInfo.PlotKind = PLOT_KIND.SEPARATOR;
                        rawGraphPlotInfoArray.Add(sepaPlotInfo);
                        detectIndex = i;
                        break;
                    }
                    else if (lossSamplingSpanList[i].AscendingOrderNumber > checkNumber) // 順序付きリストなのでこれ以上探さない
                    {
                        // The list is sorted, so a larger number means no later span can match
                        // this plot.
                        break;
                    }
                }
                if (detectIndex != -1)
                {
                    // The matched span is removed so it cannot yield a second separator and later
                    // searches scan a shorter list.
                    lossSamplingSpanList.RemoveAt(detectIndex);
                }
            }

            // The second argument is the number of collected entries, separators included.
            GraphPlotInfoManager newGraphPlotInfoManager = new GraphPlotInfoManager(400, rawGraphPlotInfoArray.Count) { PlotInfoBase = newPlotInfoBase };
            newGraphPlotInfoManager.CurrentCodePage = groupSetting.CurrentCodePage;
            for (int i = 0; i < rawGraphPlotInfoArray.Count; i++)
            {
                // Entries are added in list order, so each SEPARATOR lands directly after the plot
                // it follows.
                newGraphPlotInfoManager.AddInfo(rawGraphPlotInfoArray[i] as GraphPlotInfo);
            }
            // AddInfo直後はプロットデータ最小位置が更新されないときがあるので
            // ここで更新しておく
            newGraphPlotInfoManager.PlotInfoBase.RestructIndexes(groupSetting, true);
            // スケーリングチェック
            // プロットデータ最小位置情報によって変わるので、ここで更新しておく
            newGraphPlotInfoManager.RefreshScalingValues(groupSetting);

            // The returned manager holds every converted plot and separator, with indexes and
            // scaling already rebuilt for groupSetting.
            return newGraphPlotInfoManager;
        }

        /// <summary>
        /// PlotDateに無効な年月日データがあるかどうか
        /// </summary>
        /// <returns></returns>
        public static bool ExistInvaridDateTimePlot(GraphPlotInfoManager graphPlotInfoManager)
        {
            // A null manager counts as having no invalid plots.
            if (graphPlotInfoManager == null)
            {
                return false;
            }

            for (int i = 0; i < graphPlotInfoManager.AllDataLength; i++)
            {
                GraphPlotInfo plotInfo = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);
                // Only NORMAL plots are tested; separators and null slots are skipped, and the
                // scan stops at the first plot without a valid date-time.
                if (plotInfo != null && 
                    plotInfo.PlotKind == PLOT_KIND.NORMAL
                    && !plotInfo.IsValidDateTime)
                {
                    return true;
                }
            }

            return false;
        }

        public static GraphPlotInfoManagerForTimeInterval CreateGraphPlotInfoMangerForTimeInterval(
            GraphPlotInfoManager graphPlotInfoManager, GroupSetting groupSetting)
        {
            // A null argument gives null before any signal setting is touched.
            if (groupSetting == null ||
                graphPlotInfoManager == null)
            {
                return null;
            }

            GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = null;

            // Numbers of the signals hidden on entry, kept so the finally block hides exactly
            // these again.
            List<long> tempNoList = new List<long>();
            try
            {
                // Every hidden signal is shown for the conversion, so the rebuilt indexes and
                // scaling cover all signals.
                foreach (SignalSetting config in groupSetting.AllSignals)
                {
                    if (!config.IsShow)
                    {
                        config.IsShow = true;
                        tempNoList.Add(config.Config.No);
                    }
                }
                groupSetting.UpdateShowSignals();

                // GroupSetting側の表示信号情報が最新で有る必要があるので
                // この位置で呼び出さないといけない。
                graphPlotInfoManager.PlotInfoBase.RestructIndexes(groupSetting, true);
                graphPlotInfoManager.RefreshScalingValues(groupSetting);

                // This ScalingInfo, built from the all-shown settings, is shared by the new array,
                // each of its plots and the new manager.
                ScalingInfo scalingInfo = new ScalingInfo();
                scalingInfo.RestructIndexes(groupSetting);

                // 変換後のGraphPlotInfoArrayForTimeIntervalを得る
                GraphPlotInfoArrayForTimeInterval graphPlotInfoArray
                    = CreateGraphPlotInfoArrayForTimeInterval(graphPlotInfoManager, groupSetting, scalingInfo);

                // A null array means a NORMAL plot without a valid date-time was found; no manager
                // is built and null is returned after the settings are restored.
                if (graphPlotInfoArray != null)
                {
                    // GraphPlotInfoForTimeIntervalを格納していく
                    graphPlotInfoManagerForTimeInterval =
                        new GraphPlotInfoManagerForTimeInterval(graphPlotInfoArray, scalingInfo);
                    graphPlotInfoManagerForTimeInterval.RefreshScalingValues(groupSetting);
                }
            }
            finally
            {
                // 信号の表示を元に戻す
                foreach (SignalSetting config in groupSetting.AllSignals)
                {
                    // Only signals hidden on entry are hidden again; signals already shown stay
                    // shown.
                    if (tempNoList.Contains(config.Config.No))
                    {
                        config.IsShow = false;
                    }
                }
                // The restore runs in finally, so the source manager's indexes and scaling match
                // the restored settings even if the conversion throws.
                groupSetting.UpdateShowSignals();
                //GraphPlotInfoManagerのスケーリングを元に戻す
                graphPlotInfoManager.PlotInfoBase.RestructIndexes(groupSetting, true);
                graphPlotInfoManager.RefreshScalingValues(groupSetting);
            }

            return graphPlotInfoManagerForTimeInterval;
        }

        private static GraphPlotInfoArrayForTimeInterval CreateGraphPlotInfoArrayForTimeInterval(
            GraphPlotInfoManager graphPlotInfoManager, GroupSetting groupSetting, ScalingInfo scalingInfo)
        {
            GraphPlotInfoArrayForTimeInterval graphPlotInfoArray
                = new GraphPlotInfoArrayForTimeInterval();

            // Starting from MinValue, the first plot reports a reversal only if its own date is
            // MinValue.
            DateTime prevPlotDate = DateTime.MinValue;
            DateTime fromDateTime = DateTime.MinValue;
            DateTime toDateTime = DateTime.MinValue;

            for (int i = 0; i < graphPlotInfoManager.AllDataLength; i++)
            {
                GraphPlotInfo plotInfo = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);
                if (plotInfo != null)
                {
                    // Only NORMAL plots update prevPlotDate, so separators never take part in the
                    // reversal check.
                    if (plotInfo.PlotKind == PLOT_KIND.NORMAL)
                    {
                        if (!plotInfo.IsValidDateTime)
                        {
                            return null;
                        }

                        // Equal dates count too: previous 10:00:05 and current 10:00:03 record a
                        // span from 10:00:03 to 10:00:05, and two plots at 10:00:05 record
                        // 10:00:05 to 10:00:05.
                        if (prevPlotDate >= plotInfo.DateTime)
                        {
                            fromDateTime = plotInfo.DateTime;
                            toDateTime = prevPlotDate;
                            // 時刻の逆転が生じている。
                            graphPlotInfoArray.AddInvaridSpanInfo(fromDateTime, toDateTime);
                        }


                        // 信号ごとの値とステートを格納する。
                        UnionValue[] signalValues = new UnionValue[groupSetting.AllSignals.Count];
                        DATA_STATUS[] signalStatus = new DATA_STATUS[groupSetting.AllSignals.Count];
                        // All signals are copied by 1-based number regardless of shown state; the
                        // caller has shown every signal beforehand.
                        for (int j = 0; j < groupSetting.AllSignals.Count; j++)
                        {
                            UnionValue value = plotInfo.GetUnionValueBySignalConfigNo(j + 1);
                            signalValues[j] = value;
                            DATA_STATUS status = plotInfo.GetStatusBySignalConfigNo(j + 1);
                            signalStatus[j] = status;
                        }

                        byte[] rawProgName = plotInfo.ProgRawName;

                        // The position i in the full entry sequence, separators included, is
                        // passed first, alongside the plot's own Index and record position.
                        GraphPlotInfoForTimeInterval newPlotInfoForTimeInterval
                            = new GraphPlotInfoForTimeInterval((uint)i, plotInfo.DateTime,
                            plotInfo.TriggerCondition, plotInfo.Index, plotInfo.StepNumber, rawProgName,
                            plotInfo.Cycle, signalValues, signalStatus,
                            plotInfo.RecordPosition, scalingInfo);

                        newPlotInfoForTimeInterval.RefreshScalingValue(groupSetting);

                        graphPlotInfoArray.AddGraphPlotInfo(newPlotInfoForTimeInterval);
                        // prevPlotDateを更新
                        prevPlotDate = plotInfo.DateTime;
                    }
                    else if (plotInfo.PlotKind == PLOT_KIND.SEPARATOR)
                    {
                        // The span runs from the date of the entry just before the separator to
                        // the one just after, stored with position i: for 10:00:01, separator,
                        // 10:00:09 it is 10:00:01 to 10:00:09 at position 1.
                        DateTime frontPlotDate =
                            graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i - 1).DateTime;
                        DateTime backPlotDate =
                            graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i + 1).DateTime;
                        graphPlotInfoArray.AddLossSamplingSpanInfo(frontPlotDate, backPlotDate, (uint)i);
                    }
                }
            }
            // Any map key holding more than one plot marks a shared date-time, and a span is
            // recorded from the previous key to the next, clamped at either end: with keys t0, t1,
            // t2 and two plots under t1 the span is t0 to t2, while a duplicate under t0 gives t0
            // to t1.
            for (int i = 0; i < graphPlotInfoArray.GraphPlotInfoMap.Count; i++)
            {
                if (graphPlotInfoArray.GraphPlotInfoMap.Values[i].Count > 1)
                {
                    int startIndex = (i == 0) ? i : (i) - 1;
                    fromDateTime = graphPlotInfoArray.GraphPlotInfoMap.Keys[startIndex];
                    int endIndex = (i == graphPlotInfoArray.GraphPlotInfoMap.Count - 1) ? i : (i) + 1;
                    toDateTime = graphPlotInfoArray.GraphPlotInfoMap.Keys[endIndex];
                    graphPlotInfoArray.AddInvaridSpanInfo(fromDateTime, toDateTime);
                }
            }

            return graphPlotInfoArray;
        }
    }
}
