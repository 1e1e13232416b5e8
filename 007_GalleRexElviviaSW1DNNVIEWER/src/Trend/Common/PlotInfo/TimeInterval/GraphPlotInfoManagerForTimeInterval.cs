/*
 * Holds one time-interval trend data set and derives what a trend graph needs from it: pieces of
 * data split at no-data and invalid spans, cursor stepping over recorded times, automatic upper
 * and lower limits, and pixel polylines to draw. The constructor does all preparation once. It
 * sorts the span lists, merges overlapping invalid spans back into the source array, and then
 * builds the divided array list and the array without invalid times, both of which read that
 * merged list. GetValueList and GetPointsList walk the divided pieces, filtered by the display
 * range in MinDispDateTime and MaxDispDateTime, while the cursor methods work on the undivided
 * source map. Cursor values and their text forms are kept per signal setting number in four
 * dictionaries that callers fill and read.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using System.Drawing;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval {
    public class GraphPlotInfoManagerForTimeInterval {
        /// <summary>
        /// Source data; the constructor replaces its InvaridSpanInfoList with a merged copy, and
        /// GraphPlotInfoMap is used by position (Keys[i], Values[i], IndexOfKey) throughout, which
        /// relies on its keys running in ascending time order.
        /// </summary>
        private GraphPlotInfoArrayForTimeInterval graphPlotInfoArray = null;
        private ScalingInfo scalingInfo = null;

        /// <summary>
        /// 表示データを参照する
        /// </summary>
        public GraphPlotInfoArrayForTimeInterval GraphPlotInfoArray {
            get { return this.graphPlotInfoArray; }
        }

        /// <summary>
        /// 表示期間の最小時刻
        /// </summary>
        private DateTime minDispDateTime = DateTime.MaxValue;
        /// <summary>
        /// Start of the shown range, read by GetValueList when isDispTerm is true and by
        /// GetPointsList; the constructor overwrites the MaxValue default with the data's
        /// MinDateTime.
        /// </summary>
        public DateTime MinDispDateTime {
            get { return this.minDispDateTime; }
            set { this.minDispDateTime = value; }
        }

        /// <summary>
        /// 表示期間の最大時刻
        /// </summary>
        private DateTime maxDispDateTime = DateTime.MinValue;
        /// <summary>
        /// End of the shown range; the constructor overwrites the MinValue default with the data's
        /// MaxDateTime.
        /// </summary>
        public DateTime MaxDispDateTime {
            get { return this.maxDispDateTime; }
            set { this.maxDispDateTime = value; }
        }

        /// <summary>
        /// カーソルが指している時刻
        /// </summary>
        private DateTime cursorPositionTime = DateTime.MinValue;
        /// <summary>
        /// Cursor time read by GetPreCursorPositionTime, GetPostCursorPositionTime and
        /// CurrentCursorRecordPosition; it starts at the data's first time.
        /// </summary>
        public DateTime CursorPositionTime {
            get { return this.cursorPositionTime; }
            set { this.cursorPositionTime = value; }
        }

        /// <summary>
        /// マルチカーソルが指している時刻
        /// </summary>
        private DateTime multiCursorPositionTime = DateTime.MinValue;
        /// <summary>
        /// Second cursor, read by the same stepping methods when isMultiCursor is true; it also
        /// starts at the data's first time.
        /// </summary>
        public DateTime MultiCursorPositionTime {
            get { return this.multiCursorPositionTime; }
            set { this.multiCursorPositionTime = value; }
        }

        /// <summary>
        /// キーが信号の設定情報ID、値がカーソルが指す値のディクショナリ
        /// </summary>
        private Dictionary<long, double> cursorValueMap = new Dictionary<long, double>();

        /// <summary>
        /// キーが信号の設定情報ID、値がマルチカーソルが指す値のディクショナリ
        /// </summary>
        private Dictionary<long, double> multiCursorValueMap = new Dictionary<long, double>();
        
        /// <summary>
        /// キーが信号の設定情報ID、値がカーソルが指す値の文字列表記のディクショナリ
        /// </summary>
        private Dictionary<long, string> cursorValueStringMap = new Dictionary<long, string>();

        /// <summary>
        /// キーが信号の設定情報ID、値がマルチカーソルが指す値の文字列表記のディクショナリ
        /// </summary>
        private Dictionary<long, string> multiCursorValueStringMap = new Dictionary<long, string>();

        /// <summary>
        /// 異常データ位置のカーソル移動誤差
        /// </summary>
        private TimeSpan moveSpan = new TimeSpan();
        /// <summary>
        /// How far the view may move before the first data time; GetMinDateTimeWithMoveSpan
        /// subtracts it and GetTotalSpan therefore grows by it. The default zero span leaves both
        /// equal to the plain data range.
        /// </summary>
        public TimeSpan MoveSpan {
            get { return this.moveSpan; }
            set { this.moveSpan = value; }
        }

        /// <summary>
        /// 無データ期間の分割した表示グラフ情報配列のリスト
        /// </summary>
        private List<GraphPlotInfoArrayForTimeInterval> devidedGraphPlotInfoArrayList = new List<GraphPlotInfoArrayForTimeInterval>();
        /// <summary>
        /// Pieces of the source data lying between no-data and invalid spans, built once in the
        /// constructor; with no spans at all it holds the source array itself as its only item.
        /// </summary>
        public List<GraphPlotInfoArrayForTimeInterval> DevidedGraphPlotInfoArrayList {
            get { return this.devidedGraphPlotInfoArrayList; }
        }

        /// <summary>
        /// 無効日時を除いた表示グラフ情報配列
        /// </summary>
        private GraphPlotInfoArrayForTimeInterval graphPlotInfoArrayExceptInvaridDateTime = new GraphPlotInfoArrayForTimeInterval();
        /// <summary>
        /// Source data minus times strictly inside invalid spans and times holding more than one
        /// entry; it is the source array itself when there are no invalid spans.
        /// </summary>
        public GraphPlotInfoArrayForTimeInterval GraphPlotInfoArrayExceptInvaridDateTime {
            get { return this.graphPlotInfoArrayExceptInvaridDateTime; }
        }

        /// <summary>
        /// Returned exactly as passed to the constructor.
        /// </summary>
        public ScalingInfo ScalingInfo {
            get { return this.scalingInfo; }
        }

        /// <summary>
        /// The array must not be null, since it is dereferenced at once. The steps run in a fixed
        /// order: CreateDevidedGraphPlotInfoArrayList and
        /// CreateGraphPlotInfoArrayExceptInvaridDateTime both read InvaridSpanInfoList, so it must
        /// already be merged. The latter also stops scanning spans at the first one that starts
        /// after a point, which needs the list in ascending order.
        /// </summary>
        public GraphPlotInfoManagerForTimeInterval(GraphPlotInfoArrayForTimeInterval graphPlotInfoArray, ScalingInfo scalingInfo) {
            this.graphPlotInfoArray = graphPlotInfoArray;
            this.graphPlotInfoArray.LossSamplingSpanInfoList.Sort();
            this.graphPlotInfoArray.InvaridSpanInfoList.Sort();
            // The merge edits the list it is given in place, so it works on a copy, and the merged
            // result is then stored back on the source array.
            List<InvaridSpanInfo> invaridSpanInfoListCopy = new List<InvaridSpanInfo>(this.graphPlotInfoArray.InvaridSpanInfoList.ToArray());
            this.graphPlotInfoArray.InvaridSpanInfoList = this.GetMergedInvaridSpanInfoList(invaridSpanInfoListCopy);
            this.devidedGraphPlotInfoArrayList = this.CreateDevidedGraphPlotInfoArrayList();
            this.graphPlotInfoArrayExceptInvaridDateTime = this.CreateGraphPlotInfoArrayExceptInvaridDateTime();
            // The display range starts as the whole data range, and both cursors start at its
            // first time.
            this.minDispDateTime = graphPlotInfoArray.MinDateTime;
            this.maxDispDateTime = graphPlotInfoArray.MaxDateTime;
            this.cursorPositionTime = graphPlotInfoArray.MinDateTime;
            this.multiCursorPositionTime = graphPlotInfoArray.MinDateTime;
            this.scalingInfo = scalingInfo;
        }

        /// <summary>
        /// マイナスの動ける幅 + 表示対象時刻の範囲全体の期間を取得する
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetTotalSpan() {
            // Example: data from 10:00 to 10:10 with MoveSpan of 30 s gives 10:10 minus 09:59:30,
            // which is 10 min 30 s.
            return graphPlotInfoArray.MaxDateTime - GetMinDateTimeWithMoveSpan();
        }

        /// <summary>
        /// マイナス方向の動ける幅を含む、最小表示時間を取得する
        /// </summary>
        /// <returns></returns>
        public DateTime GetMinDateTimeWithMoveSpan() {
            // Adding the negated span moves the time earlier; with the default zero MoveSpan the
            // result is MinDateTime itself.
            return graphPlotInfoArray.MinDateTime.Add(-moveSpan);
        }

        /// <summary>
        /// Sets the signal's LowerLimit and UpperLimit from the smallest and largest usable value
        /// in the chosen range: the display range when isDispTerm is true, otherwise all data. With
        /// fewer than two usable values the limits are left unchanged. Example: values 1, 4 and 2
        /// set the limits to 1 and 4.
        /// </summary>
        public void SetUpperLowerLimit(SignalSetting signalSetting, bool isDispTerm) {
            List<object> valueList = GetValueList(signalSetting, isDispTerm);
            if (valueList.Count >= 2) {
                // GetValueList boxes only doubles, so the default sort compares them as numbers,
                // and the two ends of the list are the minimum and maximum.
                valueList.Sort();
                double lowerLimit = signalSetting.LowerLimit;
                double upperLimit = signalSetting.UpperLimit;

                // For FLOAT signals each end is narrowed back to float and passed through its "G"
                // text before being parsed as double, so the limit is the value as the float
                // prints rather than the longer digits its widening to double can carry.
                if (signalSetting.Config.DataType == Define.DATA_TYPE.FLOAT) {
                    // float型の場合、上側と下側の余分な小数点を除去する１
                    // 仕様書で記載されていることと、float型に余分な小数点以下が含まれることは別問題であるが、うまく動かない不具合を回避する
                    // 暫定処理を追加した代わりに、影響を受ける部分があったら修正すること。
                    float tmpValue = NumberFormatConverter.ToSingle(valueList[0]);
                    string tmpStr = NumberFormatConverter.ToString(tmpValue, "G");
                    lowerLimit = NumberFormatConverter.DoubleParse(tmpStr);
                    tmpValue = NumberFormatConverter.ToSingle(valueList[valueList.Count - 1]);
                    tmpStr = NumberFormatConverter.ToString(tmpValue, "G");
                    upperLimit = NumberFormatConverter.DoubleParse(tmpStr);
                }
                else {
                    // For other types the items are already boxed doubles, so unboxing them as
                    // double is exact.
                    lowerLimit = (double) valueList[0];
                    upperLimit = (double)  valueList[valueList.Count - 1];
                }

                // 下側と上側が同じ値ならば、現在の値の範囲内なら何もしない。
                // 値が範囲外なら、下側と上側を変更する。
                if (upperLimit == lowerLimit) {
                    if (signalSetting.LowerLimit <= lowerLimit && upperLimit <= signalSetting.UpperLimit) {
                        return;
                    }
                    else {
                        if (signalSetting.LowerLimit > lowerLimit) {
                            signalSetting.LowerLimit = lowerLimit;
                        }
                        if (signalSetting.UpperLimit < upperLimit) {
                            signalSetting.UpperLimit = upperLimit;
                            return;
                        }
                    }
                }
                else {
                    // Distinct values replace both limits with the exact minimum and maximum,
                    // which may narrow or widen the range.
                    signalSetting.LowerLimit = lowerLimit;
                    signalSetting.UpperLimit = upperLimit;
                }
            }
        }

        /// <summary>
        /// Collects the values that SetUpperLowerLimit scales to, taken only from the divided
        /// pieces. Times strictly inside no-data or invalid spans never count, while span start and
        /// end times, which close and open neighbouring pieces, do count. Both range ends are
        /// inclusive, and for each time only the entry returned by GetGraphPlotInfo is read.
        /// </summary>
        private List<object> GetValueList(SignalSetting signalSetting, bool isDispTerm) {
            DateTime maxDateTime, minDateTime;
            if (isDispTerm) {
                minDateTime = this.minDispDateTime;
                maxDateTime = this.maxDispDateTime;
            }
            else {
                minDateTime = graphPlotInfoArray.MinDateTime;
                maxDateTime = graphPlotInfoArray.MaxDateTime;
            } 
            int signalConfigNo = signalSetting.Config.No;
            List<object> valueList = new List<object>();
            foreach (GraphPlotInfoArrayForTimeInterval graphPlotInfoArray in devidedGraphPlotInfoArrayList) {
                foreach (DateTime dateTime in graphPlotInfoArray.GraphPlotInfoMap.Keys) {
                    if (dateTime >= minDateTime && dateTime <= maxDateTime) {
                        GraphPlotInfoForTimeInterval graphPlotInfo = graphPlotInfoArray.GetGraphPlotInfo(dateTime);
                        // Points with NG status are left out entirely; any other status counts.
                        EqualInterval.DATA_STATUS status = graphPlotInfo.GetStatus(signalSetting.Config.No);
                        if (status != EqualInterval.DATA_STATUS.NG) {
                            object value = graphPlotInfo.GetRawValue(signalConfigNo, signalSetting.Config.DataType);
                            if (value != null) {
                                // For every type except STRING a raw "#" is skipped, and a raw "N"
                                // is skipped for every type except FLOAT and DOUBLE.
                                if (signalSetting.Config.DataType != Define.DATA_TYPE.STRING
                                 && value.ToString() == '#'.ToString()) {
                                    continue;
                                }
                                if (signalSetting.Config.DataType != Define.DATA_TYPE.FLOAT &&
                                    signalSetting.Config.DataType != Define.DATA_TYPE.DOUBLE &&
                                    value.ToString() == 'N'.ToString()) {
                                    continue;
                                }
                                double dValue = GetDValueForUpperLower(value, signalSetting.Config.DataType);
                                // Log scale cannot place zero or negative values, so they are kept
                                // out of the limits on that scale.
                                if (signalSetting.IsLogScale && dValue <= 0) {
                                    continue;
                                }
                                valueList.Add(dValue);

                            }
                        }
                    }
                }
            }
            // Each item is a boxed double, which SetUpperLowerLimit relies on when it sorts and
            // unboxes.
            return valueList;
        }
        /// <summary>
        /// doubleにキャストした値を返す。
        /// bool型の場合はbyte型にキャストを行い、定義値をメッセージ表示に使用する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private double GetDValueForUpperLower(object value, Define.DATA_TYPE dataType) {
            double doubleValue = 0.0d;
            if (value != null) {
                switch (dataType) {
                    case Define.DATA_TYPE.BIT:
                        doubleValue = (byte)value;
                        break;
                    case Define.DATA_TYPE.SHORT:
                        doubleValue = (Int16)value;
                        break;
                    case Define.DATA_TYPE.USHORT:
                    // BCD16 and BCD32 share the unsigned cases, so their raw value is read as a
                    // plain UInt16 or UInt32 with no further conversion here.
                    case Define.DATA_TYPE.BCD16:
                        doubleValue = (UInt16)value;
                        break;
                    case Define.DATA_TYPE.LONG:
                        doubleValue = (Int32)value;
                        break;
                    case Define.DATA_TYPE.ULONG:
                    case Define.DATA_TYPE.BCD32:
                        doubleValue = (UInt32)value;
                        break;
                    case Define.DATA_TYPE.FLOAT:
                        doubleValue = (float)value;
                        break;
                    case Define.DATA_TYPE.DOUBLE:
                        doubleValue = (double)value;
                        break;
                }
                if (double.IsNaN(doubleValue) || double.IsInfinity(doubleValue)) {
                    doubleValue = 0.0d;
                }
            }
            return doubleValue;        
        }

        /// <summary>
        /// 指定信号のカーソルが指す値を取得する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <returns></returns>
        public double GetCursorValue(long signalConfigNo) {
            if (this.cursorValueMap.ContainsKey(signalConfigNo)) {
                return this.cursorValueMap[signalConfigNo];
            }
            return Double.MinValue;
        }

        /// <summary>
        /// 指定信号のマルチカーソルが指す値を取得する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <returns></returns>
        public double GetMultiCursorValue(long signalConfigNo) {
            if (this.multiCursorValueMap.ContainsKey(signalConfigNo)) {
                return this.multiCursorValueMap[signalConfigNo];
            }
            return Double.MinValue;
        }

        /// <summary>
        /// 指定信号のカーソルが指す値を設定する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <param name="value"></param>
        public void SetCursorValue(long signalConfigNo, double value) {
            if (this.cursorValueMap.ContainsKey(signalConfigNo)) {
                this.cursorValueMap[signalConfigNo] = value;
            }
            else {
                this.cursorValueMap.Add(signalConfigNo, value);
            }
        }

        /// <summary>
        /// 指定信号のマルチカーソルが指す値を設定する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <param name="value"></param>
        public void SetMultiCursorValue(long signalConfigNo, double value) {
            if (this.multiCursorValueMap.ContainsKey(signalConfigNo)) {
                this.multiCursorValueMap[signalConfigNo] = value;
            }
            else {
                this.multiCursorValueMap.Add(signalConfigNo, value);
            }            
        }

        /// <summary>
        /// 指定信号のカーソルが指す値の文字列表記を取得する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <returns></returns>
        public string GetCursorValueString(long signalConfigNo) {
            if (this.cursorValueStringMap.ContainsKey(signalConfigNo)) {
                return this.cursorValueStringMap[signalConfigNo];
            }
            return null;
        }

        /// <summary>
        /// 指定信号のマルチカーソルが指す値の文字列表記を取得する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <returns></returns>
        public string GetMultiCursorValueString(long signalConfigNo) {
            if (this.multiCursorValueStringMap.ContainsKey(signalConfigNo)) {
                return this.multiCursorValueStringMap[signalConfigNo];
            }
            return null;
        }

        /// <summary>
        /// 指定信号のカーソルが指す値の文字列表記を設定する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <param name="value"></param>
        public void SetCursorValueString(long signalConfigNo, string value) {
            if (this.cursorValueStringMap.ContainsKey(signalConfigNo)) {
                this.cursorValueStringMap[signalConfigNo] = value;
            }
            else {
                this.cursorValueStringMap.Add(signalConfigNo, value);
            }
        }

        /// <summary>
        /// 指定信号のマルチカーソルが指す値の文字列表記を設定する
        /// </summary>
        /// <param name="signalConfigNo"></param>
        /// <param name="value"></param>
        public void SetMultiCursorValueString(long signalConfigNo, string value) {
            if (this.multiCursorValueStringMap.ContainsKey(signalConfigNo)) {
                this.multiCursorValueStringMap[signalConfigNo] = value;
            }
            else {
                this.multiCursorValueStringMap.Add(signalConfigNo, value);
            }
        }

        /// <summary>
        /// カーソルが含まれている表示グラフ情報配列が分割されている場合、カーソルから一つ前に含まれている表示グラフ情報配列に移動し、
        /// その中の最後の時刻を取得する。
        /// カーソルが含まれている表示グラフ情報配列が分割されていない場合、内部に存在する一つ前のカーソル位置に移動する。
        /// </summary>
        /// <returns></returns>
        public DateTime GetPreCursorPositionTime(bool isMultiCursor) {
            DateTime positionTime;
            if (isMultiCursor) {
                positionTime = this.multiCursorPositionTime;
            }
            else {
                positionTime = this.cursorPositionTime;
            }
            return this.GetPrePositionTime(positionTime);
        }

        /// <summary>
        /// Steps to the previous recorded time and skips times strictly inside invalid spans, but
        /// the first recorded time is returned even if it lies in one. Span starts and ends are not
        /// skipped, so repeated steps land on a span's end and then on its start. Example: keys
        /// 10:00 to 10:03 one minute apart, an invalid span 10:00 to 10:03 and target 10:03: index
        /// 3 becomes 2, 10:02 and 10:01 are inside the span, and 10:00 is returned.
        /// </summary>
        public DateTime GetPrePositionTime(DateTime targetDateTime) {
            // 存在しない範囲は、端の値
            if (targetDateTime < this.graphPlotInfoArray.MinDateTime) {
                return this.graphPlotInfoArray.MinDateTime;
            }
            if (targetDateTime > this.graphPlotInfoArray.MaxDateTime) {
                return this.graphPlotInfoArray.MaxDateTime;
            }

            int index;
            if (this.graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(targetDateTime)) {
                index = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(targetDateTime);
                // At the first key there is nothing earlier, so the index stays and the same time
                // comes back.
                if (index != 0) {
                    index--;
                }
            }
            else {
                DateTime preDateTime = DateTime.MaxValue;
                DateTime postDateTime = DateTime.MinValue;
                // When the target is not a key, the walk starts from the preDateTime reported by
                // SearchPreAndPostDateTime itself, without stepping one further back.
                this.graphPlotInfoArray.SearchPreAndPostDateTime(ref preDateTime, ref postDateTime, targetDateTime);
                index = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(preDateTime);
            }

            for (int i = index; i >= 0; i--) {
                DateTime tmpDateTime = this.graphPlotInfoArray.GraphPlotInfoMap.Keys[i];
                if (!this.IsInvaridSpan(tmpDateTime) || i == 0) {
                    return tmpDateTime;
                }
            }
            // Reached only when the start index is negative, as when IndexOfKey returns -1; the
            // target is then returned unchanged.
            return targetDateTime;
        }

        /// <summary>
        /// カーソルが含まれている表示グラフ情報配列が分割されている場合、カーソルから一つ後に含まれている表示グラフ情報配列に移動し、
        /// その中の最初の時刻を取得する。
        /// カーソルが含まれている表示グラフ情報配列が分割されていない場合、内部に存在する一つ後のカーソル位置に移動する。
        /// </summary>
        /// <returns></returns>
        public DateTime GetPostCursorPositionTime(bool isMultiCursor) {
            DateTime positionTime;
            if (isMultiCursor)
                positionTime = this.multiCursorPositionTime;
            else
                positionTime = this.cursorPositionTime;
            return this.GetPostPositionTime(positionTime);
        }

        /// <summary>
        /// Works like GetPrePositionTime but moves forward: it skips times strictly inside invalid
        /// spans and returns the last recorded time even if it lies in one. Example: keys 10:00 to
        /// 10:03, an invalid span 10:00 to 10:03 and target 10:00: index 1, 10:01 and 10:02 are
        /// skipped, and 10:03 is returned.
        /// </summary>
        public DateTime GetPostPositionTime(DateTime targetDateTime) {
            // 存在しない範囲は、端の値
            if (targetDateTime < this.graphPlotInfoArray.MinDateTime) {
                return this.graphPlotInfoArray.MinDateTime;
            }
            if (targetDateTime > this.graphPlotInfoArray.MaxDateTime) {
                return this.graphPlotInfoArray.MaxDateTime;
            }

            int index;
            if (this.graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(targetDateTime)) {
                index = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(targetDateTime);
                // At the last key the index stays, so the same time is returned.
                if (index != this.graphPlotInfoArray.GraphPlotInfoMap.Count - 1) {
                    index++;
                }
            }
            else {
                DateTime preDateTime = DateTime.MaxValue;
                DateTime postDateTime = DateTime.MinValue;
                this.graphPlotInfoArray.SearchPreAndPostDateTime(ref preDateTime, ref postDateTime, targetDateTime);
                index = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(postDateTime);
            }

            for (int i = index; i < this.graphPlotInfoArray.GraphPlotInfoMap.Count; i++) {
                DateTime tmpDateTime = this.graphPlotInfoArray.GraphPlotInfoMap.Keys[i];
                if (!this.IsInvaridSpan(tmpDateTime) || i == this.graphPlotInfoArray.GraphPlotInfoMap.Count - 1) {
                    return tmpDateTime;
                }
            }
            // Reached only when the start index is negative; the target is then returned
            // unchanged.
            return targetDateTime;
        }

        /// <summary>
        /// True only for times strictly between a span's start and end, so the boundary times
        /// themselves test false here. The list is scanned linearly, so each call costs one pass
        /// over the spans.
        /// </summary>
        public bool IsLossSamplingSpan(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (LossSamplingSpanInfo spanInfo in this.graphPlotInfoArray.LossSamplingSpanInfoList) {
                long startTick = spanInfo.StartDateTime.Ticks;
                long endTick = spanInfo.EndDateTime.Ticks;
                if (startTick < tgDateTimeTick && endTick > tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact tick match with any span start; together with IsLossSamplingSpan this covers a
        /// whole span except its end time.
        /// </summary>
        public bool IsLossSamplingStartDateTime(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (LossSamplingSpanInfo spanInfo in this.graphPlotInfoArray.LossSamplingSpanInfoList) {
                long startTick = spanInfo.StartDateTime.Ticks;
                if (startTick == tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        public bool IsLossSamplingEndDateTime(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (LossSamplingSpanInfo spanInfo in this.graphPlotInfoArray.LossSamplingSpanInfoList) {
                long endTick = spanInfo.EndDateTime.Ticks;
                if (endTick == tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same strict-interior rule over the merged invalid spans; GetPrePositionTime and
        /// GetPostPositionTime rely on it to decide which times to skip.
        /// </summary>
        public bool IsInvaridSpan(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (InvaridSpanInfo spanInfo in this.graphPlotInfoArray.InvaridSpanInfoList) {
                long startTick = spanInfo.StartDateTime.Ticks;
                long endTick = spanInfo.EndDateTime.Ticks;
                if (startTick < tgDateTimeTick && endTick > tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        public bool IsInvaridStartDateTime(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (InvaridSpanInfo spanInfo in this.graphPlotInfoArray.InvaridSpanInfoList) {
                long startTick = spanInfo.StartDateTime.Ticks;
                if (startTick == tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        public bool IsInvaridEndDateTime(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (InvaridSpanInfo spanInfo in this.graphPlotInfoArray.InvaridSpanInfoList) {
                long endTick = spanInfo.EndDateTime.Ticks;
                if (endTick == tgDateTimeTick) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsInvaridSpan, both ends count as inside here. The first span in list order that
        /// contains the time is returned, or null when none does.
        /// </summary>
        public InvaridSpanInfo GetInvaridSpanInfo(DateTime targetDateTime) {
            long tgDateTimeTick = targetDateTime.Ticks;
            foreach (InvaridSpanInfo spanInfo in this.graphPlotInfoArray.InvaridSpanInfoList) {
                long startTick = spanInfo.StartDateTime.Ticks;
                long endTick = spanInfo.EndDateTime.Ticks;
                if (startTick <= tgDateTimeTick && endTick >= tgDateTimeTick) {
                    return spanInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 表示グラフ情報配列を無データ期間や異常期間などの期間を含まないように表示グラフ情報配列を分割し、分割した中で無データ期間と異常期間を含む表示グラフ情報配列を無視して残した表示グラフ配列のリストを作成し、返す
        /// </summary>
        /// <returns></returns>
        private List<GraphPlotInfoArrayForTimeInterval> CreateDevidedGraphPlotInfoArrayList() {
            if (this.graphPlotInfoArray == null || this.graphPlotInfoArray.GraphPlotInfoMap == null || this.graphPlotInfoArray.GraphPlotInfoMap.Count == 0) {
                return new List<GraphPlotInfoArrayForTimeInterval>();
            } 

            List<GraphPlotInfoArrayForTimeInterval> graphPlotInfoArrayList = new List<GraphPlotInfoArrayForTimeInterval>();
            List<BaseSpanInfo> spanInfoList = new List<BaseSpanInfo>();

            // 無データ期間を含む分割表示グラフ情報配列の情報を取得
            spanInfoList.AddRange(this.graphPlotInfoArray.LossSamplingSpanInfoList.ToArray());
            spanInfoList.AddRange(this.graphPlotInfoArray.InvaridSpanInfoList.ToArray());
            spanInfoList = this.GetMergedSpanInfoList<BaseSpanInfo>(spanInfoList);
            if (spanInfoList == null || spanInfoList.Count <= 0) {
                // With no spans at all, the source array itself becomes the single piece, shared
                // rather than copied.
                graphPlotInfoArrayList.Add(this.graphPlotInfoArray);
                return graphPlotInfoArrayList;
            }

            int startIndex = 0;
            // The first piece runs from the first key up to the first span's start time.
            int endIndex = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(spanInfoList[0].StartDateTime);
            GraphPlotInfoArrayForTimeInterval graphPlotInfoArray = this.CreateGraphPlotInfoArray(ref startIndex, ref endIndex);
            if (graphPlotInfoArray != null && graphPlotInfoArray.GraphPlotInfoMap.Count > 0) {
                graphPlotInfoArrayList.Add(graphPlotInfoArray);
            }

            for (int idx = 0; idx < spanInfoList.Count; idx++) {
                BaseSpanInfo spanInfo = spanInfoList[idx];
                // Between spans a piece runs from this span's end to the next span's start; after
                // the last span it runs to the final key.
                if (idx != spanInfoList.Count - 1) {
                    startIndex = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(spanInfo.EndDateTime);
                    endIndex = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(spanInfoList[idx + 1].StartDateTime);
                }
                else {
                    startIndex = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(spanInfo.EndDateTime);
                    DateTime maxTime = this.graphPlotInfoArray.MaxDateTime;
                    endIndex = this.graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(maxTime);
                }
                graphPlotInfoArray = this.CreateGraphPlotInfoArray(ref startIndex, ref endIndex);
                // Empty pieces are dropped, such as one made of a single time that holds several
                // entries.
                if (graphPlotInfoArray != null && graphPlotInfoArray.GraphPlotInfoMap.Count > 0) {
                    graphPlotInfoArrayList.Add(graphPlotInfoArray);
                }
            }
            return graphPlotInfoArrayList;
        }

        /// <summary>
        /// 開始インデックス(startIndex)から終了インデックス(endIndex)までのデータで表示グラフ情報配列を生成する
        /// 開始インデックスが終了インデックスと一致している場合、データがそのインデックスにて複数存在する場合は空の表示グラフ情報配列を返す。
        /// 複数存在しない場合は、そのインデックスの表示グラフ情報のみを設定する。
        /// インデックスが一致していない場合には、開始インデックスから終了インデックスまでの表示グラフ情報を設定した結果を返す。
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        private GraphPlotInfoArrayForTimeInterval CreateGraphPlotInfoArray(ref int startIndex, ref int endIndex) {
            GraphPlotInfoArrayForTimeInterval graphPlotInfoArray = new GraphPlotInfoArrayForTimeInterval();
            if (startIndex == endIndex) {
                if (this.graphPlotInfoArray.GraphPlotInfoMap.Values[startIndex].Count > 1) {
                    return graphPlotInfoArray;
                }
                DateTime dateTime = this.graphPlotInfoArray.GraphPlotInfoMap.Keys[startIndex];
                graphPlotInfoArray.AddGraphPlotInfo(this.graphPlotInfoArray.GetGraphPlotInfo(dateTime));
                return graphPlotInfoArray;
            }
            else {
                for (int i = startIndex; i <= endIndex; i++) {
                    DateTime dateTime = this.graphPlotInfoArray.GraphPlotInfoMap.Keys[i];
                    graphPlotInfoArray.AddGraphPlotInfo(this.graphPlotInfoArray.GetGraphPlotInfo(dateTime));
                }
            }
            return graphPlotInfoArray;
        }

        /// <summary>
        /// 日時の範囲を表現した情報のリストの中の情報同士にて、範囲が重複しているならば、範囲を統合し、リストとして返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="spanInfoList"></param>
        /// <returns></returns>
        private List<T> GetMergedSpanInfoList<T>(List<T> spanInfoList) where T : BaseSpanInfo, new() {
            // A null list gives a new empty list; a list of zero or one span is returned as the
            // same object.
            if (spanInfoList == null) {
                return new List<T>();
            }
            if (spanInfoList.Count <= 1) {
                return spanInfoList;
            }
            spanInfoList.Sort();
            for (int idx = spanInfoList.Count - 1; idx >= 1; idx--) {
                T preInfo = spanInfoList[idx - 1];
                T postInfo = spanInfoList[idx];

                    // Relies on the sort having put spans in ascending start order; a later span
                    // that starts earlier is left alone.
                    if (postInfo.StartDateTime.Ticks >= preInfo.StartDateTime.Ticks) {
                        if (postInfo.StartDateTime.Ticks <= preInfo.EndDateTime.Ticks) {

                            DateTime startDateTime = preInfo.StartDateTime;
                            DateTime endDateTime = preInfo.EndDateTime;
                            if (postInfo.EndDateTime.Ticks > preInfo.EndDateTime.Ticks)
                            {
                                endDateTime = postInfo.EndDateTime;
                            }

                            T info = new T();

                            info.StartDateTime = startDateTime;
                            info.EndDateTime = endDateTime;
                            // Puts the merged span in place of the later one and deletes the
                            // earlier one, which leaves the merged span at idx-1.
                            spanInfoList.RemoveAt(idx);
                            spanInfoList.Insert(idx, info);
                            spanInfoList.RemoveAt(idx - 1);


                            long endTicks = info.EndDateTime.Ticks;
                            // Drops every later span that ends no later than the merged one, since
                            // the merge now covers it.
                            for (int endIdx = spanInfoList.Count - 1; endIdx >= idx; endIdx--)
                            {
                                if (endTicks >= spanInfoList[endIdx].EndDateTime.Ticks) {
                                    spanInfoList.RemoveAt(endIdx);
                                }
                            }
                        }
                    }
            }
            return spanInfoList;
        }

        /// <summary>
        /// 無効日時を除いた表示グラフ情報配列を生成する
        /// </summary>
        /// <returns></returns>
        private GraphPlotInfoArrayForTimeInterval CreateGraphPlotInfoArrayExceptInvaridDateTime() {
            if (this.graphPlotInfoArray.InvaridSpanInfoList.Count == 0) {
                // Without invalid spans the source array itself is returned, not a copy.
                return this.graphPlotInfoArray;
            }
            // Works on a copy because spans are removed from it as the scan advances.
            List<InvaridSpanInfo> invaridSpanInfoList = new List<InvaridSpanInfo>(this.graphPlotInfoArray.InvaridSpanInfoList.ToArray());
            GraphPlotInfoArrayForTimeInterval resultGraphPlotInfoArray = new GraphPlotInfoArrayForTimeInterval();
            
            foreach (List<GraphPlotInfoForTimeInterval> graphPlotInfoList in this.graphPlotInfoArray.GraphPlotInfoMap.Values) {
                if (graphPlotInfoList.Count == 1) {
                    // 値が複数ある場合はそのデータは無視する
                    long graphPlotTicks = graphPlotInfoList[0].DataDateTime.Ticks;
                    bool containedInInvaridSpan = false;
                    for (int i = 0; i < invaridSpanInfoList.Count; i++) {
                        long startTicks = invaridSpanInfoList[i].StartDateTime.Ticks;
                        long endTicks = invaridSpanInfoList[i].EndDateTime.Ticks;
                        if (startTicks < graphPlotTicks && endTicks > graphPlotTicks) {
                            // 無効期間を内に含んでいる
                            containedInInvaridSpan = true;
                        }
                        if (startTicks > graphPlotTicks) {
                            // 無効期間の開始時間がグラフの時間より大きいので、ループを抜ける
                            break;
                        }
                        // i is stepped back so that the span which slides into this slot is not
                        // skipped.
                        if (endTicks < graphPlotTicks) {
                            // 無効期間の終了時間は昔の値なので、リストから消す
                            invaridSpanInfoList.RemoveAt(i);
                            i--;
                        }
                    }
                    if (!containedInInvaridSpan) {
                        // 無効期間に含まれてない場合は、グラフに使う
                        resultGraphPlotInfoArray.AddGraphPlotInfo(graphPlotInfoList[0]);
                    }
                }
            }
            return resultGraphPlotInfoArray;
        }

        /// <summary>
        /// 無効期間情報リストの中の情報同士にて、範囲が重複しているならば、範囲を統合して返す
        /// </summary>
        /// <param name="invaridSpanInfoList"></param>
        /// <returns></returns>
        private List<InvaridSpanInfo> GetMergedInvaridSpanInfoList(List<InvaridSpanInfo> invaridSpanInfoList) {
            if (invaridSpanInfoList == null) {
                return new List<InvaridSpanInfo>();
            }
            if (invaridSpanInfoList.Count <= 1) {
                return invaridSpanInfoList;
            }
            invaridSpanInfoList.Sort();
            for (int idx = invaridSpanInfoList.Count - 1; idx >= 1; idx--) {
                InvaridSpanInfo preInfo = invaridSpanInfoList[idx - 1];
                InvaridSpanInfo postInfo = invaridSpanInfoList[idx];
                if (postInfo.StartDateTime.Ticks >= preInfo.StartDateTime.Ticks) {
                    if (postInfo.StartDateTime.Ticks < preInfo.EndDateTime.Ticks) {

                        DateTime startDateTime = preInfo.StartDateTime;
                        DateTime endDateTime = preInfo.EndDateTime;
                        if (postInfo.EndDateTime.Ticks > preInfo.EndDateTime.Ticks) {
                            endDateTime = postInfo.EndDateTime;
                        }

                        InvaridSpanInfo info = new InvaridSpanInfo();
                        info.StartDateTime = startDateTime;
                        info.EndDateTime = endDateTime;
                        invaridSpanInfoList.RemoveAt(idx);
                        invaridSpanInfoList.Insert(idx, info);
                        invaridSpanInfoList.RemoveAt(idx - 1);

                        
                        // Removes later spans that end before the merged end; a span ending at
                        // exactly the same time stays.
                        for (int endIdx = invaridSpanInfoList.Count - 1; endIdx >= idx; endIdx--) {
                            if (info.EndDateTime.Ticks > invaridSpanInfoList[endIdx].EndDateTime.Ticks) {
                                invaridSpanInfoList.RemoveAt(endIdx);
                            }
                        }
                    }
                }
            }
            return invaridSpanInfoList;
        }

        /// <summary>
        /// Flattens every entry, including several entries at one time, into one new list and sorts
        /// it with the entry type's own comparison; the map itself is not changed.
        /// </summary>
        public List<GraphPlotInfoForTimeInterval> GetSortedGraphPlotInfoList() {
            List<GraphPlotInfoForTimeInterval> infoList = new List<GraphPlotInfoForTimeInterval>();
            IList<List<GraphPlotInfoForTimeInterval>> valueListArrays = this.graphPlotInfoArray.GraphPlotInfoMap.Values;
            foreach (List<GraphPlotInfoForTimeInterval> valueList in valueListArrays) {
                infoList.AddRange(valueList);
            }
            infoList.Sort();
            return infoList;
        }

        /// <summary>
        /// 表示グラフに表示する描画対象の位置を時間の対象順で圧縮して描画を軽くする。
        /// </summary>
        /// <param name="g">表示グラフのキャンバス</param>
        /// <param name="signalSetting">信号設定</param>
        /// <param name="canvasWidth">キャンバスの幅</param>
        /// <param name="canvasHeight">キャンバスの高さ</param>
        /// <param name="signalGraphCanvasHeight">信号描画グラフの高さ</param>
        /// <param name="signalGraphCanvasTop">信号描画グラフの上部のY軸の位置</param>
        /// <param name="leftOffset">左端となるオフセットのX軸の位置</param>
        /// <returns></returns>
        public List<GraphLine> GetPointsList(Graphics g, SignalSetting signalSetting,
                                            float canvasWidth, float canvasHeight,
                                            float signalGraphCanvasHeight, float signalGraphCanvasTop, float leftOffset) {
            // Returns null, not an empty list, when there is no data or the canvas size is
            // negative, so callers must check for it.
            if (this.GraphPlotInfoArray.GraphPlotInfoMap.Count <= 0) {
                return null;
            }
            if (canvasWidth < 0 || canvasHeight < 0) {
                return null;
            }

            // Builds one polyline for each unbroken run of good points in each divided piece that
            // overlaps the display range. A bad point (NG status, NaN, or zero or a negative value
            // on log scale) ends the current line. Within a line, consecutive points on the same
            // integer Y row collapse to the first and last of the run. The pair (-32768, 32767)
            // marks that there is no previous point.
            List<GraphLine> graphLineList = new List<GraphLine>();
            GraphLine graphLine = new GraphLine();
            PointF prePointF = new PointF(-32768.0f, 32767.0f);
            PointF currentPoint = new PointF();
            bool isLoadedPreLine = false;
            EqualInterval.DATA_STATUS status = EqualInterval.DATA_STATUS.OK;
            int preYInt = 0;
            int currentYInt = 0;
            double value = 0.0;
            double currentTicks = 0;
            GraphPlotInfoForTimeInterval pointData = null;
            int tgSignalConfNo = signalSetting.Config.No;
            Define.DATA_TYPE dataType = signalSetting.Config.DataType;

            // Pixel Y of the lower limit; negative infinite values are pinned here, and positive
            // ones to signalGraphCanvasTop.
            float absoluteLowerLimitY = signalGraphCanvasTop + signalGraphCanvasHeight;
           
            double signalRange = signalSetting.UpperLimit - signalSetting.LowerLimit;
            // A range too wide for double, such as -double.MaxValue to double.MaxValue, is
            // infinite; GetAxisY then scales from values divided by 10.
            bool isInfinity = double.IsInfinity(signalRange);
            double upperLimit = signalSetting.UpperLimit;
            double lowerLimit = signalSetting.LowerLimit;
            // The log limits are computed once per call; on log scale, values outside the limits
            // are pinned to them before scaling.
            double logUpperLimit = Math.Log10(signalSetting.UpperLimit);
            double logLowerLimit = Math.Log10(signalSetting.LowerLimit);
            bool logIsInfinity = double.IsInfinity(logUpperLimit - logLowerLimit);

            DateTime minDispDateTime = this.MinDispDateTime;
            DateTime maxDispDateTime = this.MaxDispDateTime;
            double minDispDateTimeTicks = this.MinDispDateTime.Ticks;
            double maxDispDateTimeTicks = this.MaxDispDateTime.Ticks;
            // X pixel of the last good point of the previous piece, used after each piece to
            // remove points that would run back left of it; the start value -32768 lets the first
            // piece keep all of its points.
            int preAxisXInt = -32768;
            foreach (GraphPlotInfoArrayForTimeInterval graphPlotInfoArray in this.DevidedGraphPlotInfoArrayList) {
                graphLine = new GraphLine();
                prePointF = new PointF(-32768.0f, 32767.0f);
                currentPoint = new PointF();
                isLoadedPreLine = false;
                status = EqualInterval.DATA_STATUS.OK;
                preYInt = 0;
                currentYInt = 0;
                value = 0.0;
                currentTicks = 0;
                pointData = null;
                DateTime graphPlotInfoArrayMinDateTime = graphPlotInfoArray.MinDateTime;
                DateTime graphPlotInfoArrayMaxDateTime = graphPlotInfoArray.MaxDateTime;
                // Pieces lying wholly before or after the display range are skipped and leave
                // preAxisXInt unchanged.
                if (!(graphPlotInfoArrayMaxDateTime < minDispDateTime || graphPlotInfoArrayMinDateTime > maxDispDateTime)) {
                    int startTimeIndex;
                    // An exact key is used when the edge time is one; otherwise the start uses the
                    // preDateTime and the end uses the postDateTime that SearchPreAndPostDateTime
                    // reports for that edge.
                    if (graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(minDispDateTime)) {
                        startTimeIndex = graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(minDispDateTime);
                    }
                    else {
                        DateTime preDateTime = DateTime.MaxValue;
                        DateTime postDateTime = DateTime.MinValue;
                        graphPlotInfoArray.SearchPreAndPostDateTime(ref preDateTime, ref postDateTime, minDispDateTime);
                        startTimeIndex = graphPlotInfoArray.GraphPlotInfoMap.Keys.IndexOf(preDateTime);
                    }

                    int endTimeIndex;
                    if (graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(maxDispDateTime)) {
                        endTimeIndex = graphPlotInfoArray.GraphPlotInfoMap.IndexOfKey(maxDispDateTime);
                    }
                    else {
                        DateTime preDateTime = DateTime.MaxValue;
                        DateTime postDateTime = DateTime.MinValue;
                        graphPlotInfoArray.SearchPreAndPostDateTime(ref preDateTime, ref postDateTime, maxDispDateTime);
                        endTimeIndex = graphPlotInfoArray.GraphPlotInfoMap.Keys.IndexOf(postDateTime);
                    }

                    for (int keyTimeIndex = startTimeIndex; keyTimeIndex <= endTimeIndex; keyTimeIndex++) {
                        //データ順で処理した方が描画処理の時間が速い
                        currentTicks = graphPlotInfoArray.GraphPlotInfoMap.Keys[keyTimeIndex].Ticks;
                        // Only the first entry stored at each time is drawn.
                        pointData = graphPlotInfoArray.GraphPlotInfoMap.Values[keyTimeIndex][0];
                        value = pointData.GetValueReal(tgSignalConfNo, dataType);
                        status = pointData.GetStatus(tgSignalConfNo);
                        // A bad point breaks the line: a held-back previous point is flushed so
                        // the flat run ends at its real last X, the previous point is reset to the
                        // marker, and the current line is closed if it has points.
                        if (status == EqualInterval.DATA_STATUS.NG || double.IsNaN(value) || (signalSetting.IsLogScale && value <= 0)) {
                            if (prePointF.X != 32767.0f && prePointF.Y != 32767.0f) {
                                if (isLoadedPreLine) {
                                    graphLine.AddPoint(prePointF);
                                }
                                prePointF.X = -32768.0f;
                                prePointF.Y = 32767.0f;
                            }
                            if (graphLine.Count != 0) {
                              graphLineList.Add(graphLine);
                            }
                            graphLine = new GraphLine();
                        }
                        else {
                            if (signalSetting.IsLogScale) {
                                // Infinite values skip scaling and sit on the top or bottom edge
                                // of the signal area.
                                if (double.IsInfinity(value)) {
                                    currentPoint.X = this.GetAxisX(ref currentTicks, ref minDispDateTimeTicks, ref maxDispDateTimeTicks, ref canvasWidth, ref leftOffset);
                                    currentPoint.Y = double.IsPositiveInfinity(value) ? signalGraphCanvasTop : absoluteLowerLimitY;
                                }
                                else {

                                    // Out-of-range values are pinned to the log limits, so they
                                    // are drawn on the edge rather than dropped.
                                    if (value > signalSetting.UpperLimit) {
                                        value = logUpperLimit;
                                    }
                                    else if (value < signalSetting.LowerLimit) {
                                        value = logLowerLimit;
                                    }
                                    else {
                                        value = Math.Log10(value);
                                    }
                                    currentPoint.X = this.GetAxisX(ref currentTicks, ref minDispDateTimeTicks, ref maxDispDateTimeTicks, ref canvasWidth, ref leftOffset);
                                    currentPoint.Y = this.GetAxisY(ref value, ref logIsInfinity, ref signalGraphCanvasHeight, ref signalGraphCanvasTop, ref logLowerLimit, ref logUpperLimit); 
                                }
                            }
                            else {
                                if (double.IsInfinity(value)) {
                                    currentPoint.X = this.GetAxisX(ref currentTicks, ref minDispDateTimeTicks, ref maxDispDateTimeTicks, ref canvasWidth, ref leftOffset);
                                    currentPoint.Y = double.IsPositiveInfinity(value) ? signalGraphCanvasTop : absoluteLowerLimitY;
                                }
                                else {
                                    // On linear scale, values outside the limits are pinned to
                                    // them before mapping.
                                    if (value > signalSetting.UpperLimit) {
                                        value = signalSetting.UpperLimit;
                                    }
                                    if (value < signalSetting.LowerLimit) {
                                        value = signalSetting.LowerLimit;
                                    }
                                    currentPoint.X = this.GetAxisX(ref currentTicks, ref minDispDateTimeTicks, ref maxDispDateTimeTicks, ref canvasWidth, ref leftOffset);
                                    currentPoint.Y = this.GetAxisY(ref value, ref isInfinity, ref signalGraphCanvasHeight, ref signalGraphCanvasTop, ref lowerLimit, ref upperLimit);
                                }
                            }

                            if (graphLine.Count == 0) {
                                graphLine.AddPoint(currentPoint);
                            }
                            else {
                                // preYInt holds the current point's pixel row and currentYInt the
                                // previous point's; points are emitted only when the row changes.
                                preYInt = (int)currentPoint.Y;
                                currentYInt = (int)prePointF.Y;
                                if (preYInt != currentYInt) {
                                    // Emits the last point of the flat run before the step.
                                    if (isLoadedPreLine) {
                                        graphLine.AddPoint(prePointF);
                                    }
                                    // BIT signals get a corner at the new X on the old row, so the
                                    // line steps squarely instead of sloping. Example: held
                                    // previous point (10, 50) and current point (14, 80) add (10,
                                    // 50), (14, 50) and (14, 80).
                                    if (dataType == Define.DATA_TYPE.BIT) {
                                        graphLine.AddPoint(new PointF(currentPoint.X, prePointF.Y));
                                    }
                                    graphLine.AddPoint(currentPoint);
                                    isLoadedPreLine = false;
                                }
                                else {
                                    // On the same row the point is held back: it becomes prePointF
                                    // and is added only if the row later changes or a bad point
                                    // follows. Example: rows 50, 50, 50, 60 add the first point,
                                    // hold the second and third, then add the third and the
                                    // fourth.
                                    isLoadedPreLine = true;
                                }
                            }
                            prePointF = currentPoint;
                        }
                    }

                    if (graphLine.Count > 0) {
                        // PointF.IsEmpty is true only at (0, 0), which is also the value
                        // currentPoint is reset to for each piece.
                        if (!currentPoint.IsEmpty) {
                            graphLine.Final(currentPoint);
                        }

                        // 要素の整理、逆戻りがあった場合は破棄する
                        bool isEndFind = true;
                        for (int i = graphLine.Count - 1; i >= 0; --i) {
                            if (preAxisXInt > (int)graphLine[i].X) {
                                graphLine.RemoveAt(i);
                                isEndFind = false;
                            } else if (preAxisXInt < (int)graphLine[i].X) {
                                isEndFind = false;
                            }
                        }
                        if (graphLine.Count > 0 && !isEndFind) {
                            graphLineList.Add(graphLine);
                        }
                    }
                    // Taken from the last computed good point, or 0 when the piece produced none.
                    preAxisXInt = (int)currentPoint.X;
                }

            }

            return graphLineList;
        }
        /// <summary>
        /// Maps ticks linearly onto canvasWidth, clamps the result to the short range so the cast
        /// in the last branch cannot overflow, truncates toward zero to whole pixels and then adds
        /// leftOffset. Example: display range 0 to 1000 ticks, target 250, width 400 and offset 20
        /// give 100 and then 120. Times outside the display range give X below 0 or above
        /// canvasWidth before the offset.
        /// </summary>
        private float GetAxisX(ref double targetDateTimeTicks, ref double minDispDateTimeTicks, ref double maxDispDateTimeTicks, ref float canvasWidth, ref float leftOffset) {
            float axisX = (float)(canvasWidth * ((targetDateTimeTicks - minDispDateTimeTicks) / (maxDispDateTimeTicks - minDispDateTimeTicks)));
            if (axisX > Int16.MaxValue) {
                axisX = Int16.MaxValue;
            }
            else if (axisX < Int16.MinValue) {
                axisX = Int16.MinValue;
            }
            else {
                axisX = (short)axisX;
            }
            axisX = leftOffset + axisX;
            return axisX;
        }
        /// <summary>
        /// Maps lowerLimit to the bottom of the signal area and upperLimit to its top, then clamps
        /// the result into that band. Example: height 200, top 10, limits 0 to 100 and value 25
        /// give 200 − 50 + 10 = 160.
        /// </summary>
        private float GetAxisY(ref double dvalue, ref bool isInfinity, ref float signalGraphCanvasHeight, ref float signalGraphCanvasTop, ref double lowerLimit, ref double upperLimit) {
            float axisY;
            // 上下限値の差が無限大となる場合は、各値を10で割ってから座標を計算する
            if (isInfinity) {
                // Dividing each term by 10 keeps the difference finite while leaving the ratio of
                // the offsets unchanged: −1e308 to 1e308 overflows to infinity, while −1e307 to
                // 1e307 spans 2e307.
                double tmpLimitL = lowerLimit / 10.0d;
                double tmpLimitU = upperLimit / 10.0d;
                double tmpDValue = dvalue / 10.0d;
                axisY = (float)(signalGraphCanvasHeight - (tmpDValue - tmpLimitL) * (signalGraphCanvasHeight / (tmpLimitU - tmpLimitL))) + signalGraphCanvasTop;
            } else {
                axisY = (float)(signalGraphCanvasHeight - (dvalue - lowerLimit) * (signalGraphCanvasHeight / (upperLimit - lowerLimit))) + signalGraphCanvasTop;
            }
            if (axisY < signalGraphCanvasTop) {
                axisY = signalGraphCanvasTop;
            }
            else if (axisY > (signalGraphCanvasTop + signalGraphCanvasHeight)) {
                axisY = signalGraphCanvasTop + signalGraphCanvasHeight;
            }
            return axisY;
        }

        // 指定時刻に対応する表示グラフ情報のインデックスを求めるメソッド
        public uint GetPlotInfoIndex(bool isPre, DateTime dateTime) {
            // Returns the DataIndex of the entry at dateTime. Outside the data range the first or
            // last time is used instead. Between keys, isPre chooses the preDateTime that
            // SearchPreAndPostDateTime reports, and otherwise its postDateTime.
            if (this.graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(dateTime)) {
                return this.graphPlotInfoArray.GetGraphPlotInfo(dateTime).DataIndex;
            }
            else if (dateTime > this.graphPlotInfoArray.MaxDateTime) {
                return this.graphPlotInfoArray.GetGraphPlotInfo(this.graphPlotInfoArray.MaxDateTime).DataIndex;
            }
            else if (dateTime < this.graphPlotInfoArray.MinDateTime) {
                return this.graphPlotInfoArray.GetGraphPlotInfo(this.graphPlotInfoArray.MinDateTime).DataIndex;
            }
            else {
                DateTime preDateTime = DateTime.MaxValue;
                DateTime postDateTime = DateTime.MinValue;
                this.graphPlotInfoArray.SearchPreAndPostDateTime(ref preDateTime, ref postDateTime, dateTime);
                if (isPre) {
                    return this.graphPlotInfoArray.GetGraphPlotInfo(preDateTime).DataIndex;
                }
                else {
                    return this.graphPlotInfoArray.GetGraphPlotInfo(postDateTime).DataIndex;
                }
            }
        }

        /// <summary>
        /// 生成した表示グラフ情報配列を削除する
        /// </summary>
        public void DisposePlotInfoArray() {
            // graphPlotInfoArray is set to null afterwards, so every member that reads it then
            // throws NullReferenceException. The divided list and the array without invalid times
            // can be this same instance when there are no spans, so they see whatever
            // DisposePlotInfo did to it.
            this.graphPlotInfoArray.DisposePlotInfo();
            this.graphPlotInfoArray = null;
        }

        /// <summary>
        /// カーソルが現在指している時刻に対応する記録時時刻へのポジションを取得する
        /// </summary>
        public UInt64 CurrentCursorRecordPosition {
            get {
                // UInt64.MaxValue means there is no recorded position: the cursor is not on a
                // recorded time, or it sits inside or at the start of an invalid or no-data span.
                // Span end times still return a position.
                if (!this.graphPlotInfoArray.GraphPlotInfoMap.ContainsKey(this.cursorPositionTime)
                    || this.IsInvaridSpan(this.cursorPositionTime)
                    || this.IsInvaridStartDateTime(this.cursorPositionTime)
                    || this.IsLossSamplingSpan(this.cursorPositionTime)
                    || this.IsLossSamplingStartDateTime(this.cursorPositionTime)) {
                    return UInt64.MaxValue;
                }
                // Reads the first entry stored at the cursor time.
                return this.graphPlotInfoArray.GraphPlotInfoMap[this.cursorPositionTime][0].RecordPosition;
            }
        }

        public void RefreshScalingValues(GroupSetting groupSetting) {
            // Calls RefreshScalingValue on every entry, including several entries at one time. The
            // divided list, the array without invalid times and the cursor value maps are not
            // rebuilt here.
            foreach (List<GraphPlotInfoForTimeInterval> dataList in this.graphPlotInfoArray.GraphPlotInfoMap.Values) {
                foreach (GraphPlotInfoForTimeInterval pointData in dataList) {
                    pointData.RefreshScalingValue(groupSetting);
                }
            }
        }
    }
}
