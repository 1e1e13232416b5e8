/*
 * Holds one captured sample of a signal group: a value and measurement status for each signal,
 * plus time, program, step, cycle and record position. Values live in UnionValue slots by raw
 * signal index, while callers use display indices that the shared GraphPlotInfoBase translates
 * through GetIndex, along with each signal's type and scaling setup. Add, or SetUnionValue with
 * SetStatus, fills the slots; RefreshScalingValue then builds scaled copies, and the getters use a
 * scaled copy whenever one exists for the signal. Unusable readings are kept as marker characters
 * in cType: '#' for an NG non-string reading whose text contains '#', and 'N' for a non-floating
 * value that can't be used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using DEFINE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    /// <summary>
    /// グラフの点プロット用情報
    /// </summary>
    public class GraphPlotInfo
    {
        #region グラフ点プロットクラス

        #region メンバ変数
        /// <summary>
        /// Decoder for ProgName's getter; while it is null, ProgName reads as an empty string.
        /// </summary>
        public CurrentEncoderDelegate currentEncoder;

        private uint index;

        /// <summary>プログラム名を表すバイト配列</summary>
        protected byte[] progName;
        /// <summary>プログラム番号</summary>
        protected int? progNo = null;

        /// <summary>ステップ番号</summary>
        protected long stepNumber = -1;

        /// <summary>サイクル番号</summary>
        protected long cycle = -1;

        private System.DateTime dateTime;

        private bool isValidDateTime;

        private PLOT_KIND plotKind;

        /// <summary>
        /// One slot per signal in the group, indexed by raw index; created with GroupSignalNum
        /// entries on the first Add or SetUnionValue.
        /// </summary>
        private UnionValue[] values;

        /// <summary>
        /// Scaled results built by RefreshScalingValue, holding entries only for scaled signals;
        /// null when none are scaled, which makes the getters read values instead.
        /// </summary>
        private UnionValue[] scalingValues;

        /// <summary>
        /// Status per raw index, parallel to values and created the same lazy way by Add or
        /// SetStatus.
        /// </summary>
        private DATA_STATUS[] statuses;

        private TRIGGER_CONDITION triggerCondition;

        private bool errorDetectionFlag;

        private ulong recordPosition;

        /// <summary>
        /// Shared description of the group (signal count, types, index and scaling maps); nearly
        /// every method dereferences it.
        /// </summary>
        private GraphPlotInfoBase plotInfoBase;

        #endregion

        #region プロパティ

        /// <summary>キャプチャ時の位置</summary>
        public UInt32 Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /// <summary>サイクル番号</summary>
        public long Cycle
        {
            get
            {
                return cycle;
            }
            set
            {
                cycle = value;
            }
        }

        /// <summary>プログラム名を表すバイト配列をデコードしたプログラム名</summary>
        public string ProgName
        {
            get
            {
                // Decoding and encoding use different codecs: the setter encodes with
                // Define.externalEncoding, while the getter uses whatever currentEncoder does.
                if (this.currentEncoder == null || this.progName == null)
                {
                    return string.Empty;
                }
                return this.currentEncoder(this.progName);
            }
            set
            {
                this.progName = Encoding.GetEncoding(
                        DEFINE.externalEncoding).GetBytes(value);
            }
        }

        /// <summary>プログラム名を表すバイト配列</summary>
        public byte[] ProgRawName
        {
            get
            {
                return this.progName;
            }
            set
            {
                this.progName = value;
            }
        }

        /// <summary>プログラム番号</summary>
        public int? ProgNo
        {
            get
            {
                return this.progNo;
            }
            set
            {
                this.progNo = value;
            }
        }

        /// <summary>ステップ番号</summary>
        public long StepNumber
        {
            get
            {
                return this.stepNumber;
            }
            set
            {
                this.stepNumber = value;
            }
        }

        /// <summary>取得日時</summary>
        public System.DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                this.dateTime = value;
            }
        }

        /// <summary>有効な日時かどうか</summary>
        public bool IsValidDateTime
        {
            get
            {
                return this.isValidDateTime;
            }
            set
            {
                this.isValidDateTime = value;
            }
        }

        /// <summary>プロット種別</summary>
        public PLOT_KIND PlotKind
        {
            get
            {
                return this.plotKind;
            }
            set
            {
                this.plotKind = value;
            }
        }

        /// <summary>トリガー条件</summary>
        public TRIGGER_CONDITION TriggerCondition
        {
            get
            {
                return this.triggerCondition;
            }
            set
            {
                this.triggerCondition = value;
            }
        }

        /// <summary>エラー検出有無</summary>
        public bool ErrorDetectionFlag
        {
            get
            {
                return this.errorDetectionFlag;
            }
            set
            {
                this.errorDetectionFlag = value;
            }
        }

        /// <summary>レコードファイル位置</summary>
        public ulong RecordPosition
        {
            get
            {
                return this.recordPosition;
            }
            set
            {
                this.recordPosition = value;
            }
        }

        #endregion
        #endregion


        #region コンストラクタ
        public GraphPlotInfo(GraphPlotInfoBase plotInfoBase)
        {
            // The value and status arrays stay null here and are created on first use, so no
            // getter works before something has been stored.
            this.plotInfoBase = plotInfoBase;
        }
        #endregion

        public void DisposeInfo()
        {
            // Releases the arrays and the group description; afterwards methods that touch
            // plotInfoBase or the arrays throw NullReferenceException until SetPlotInfoBase and
            // new values are supplied.
            scalingValues = null;
            values = null;
            statuses = null;
            plotInfoBase = null;
        }

        #region メソッド

        /// <summary>
        /// 情報を追加する
        /// </summary>
        /// <param name="index">位置</param>
        /// <param name="obj">収集対象</param>
        /// <param name="status">計測状態</param>
        public void Add(int index, object obj, DATA_STATUS status)
        {
            // Raw indices outside 0 to GroupSignalNum - 1 are ignored without error.
            if (index < 0 || index >= this.plotInfoBase.GroupSignalNum)
            {
                return;
            }

            if (this.values == null)
            {
                this.values = new UnionValue[this.plotInfoBase.GroupSignalNum];
            }
            if (this.statuses == null)
            {
                this.statuses = new DATA_STATUS[this.plotInfoBase.GroupSignalNum];
            }
            // The status is stored before any early return, so marker cases still keep their NG
            // status.
            this.statuses[index] = status;

            // For NG readings of non-string signals, text containing '#' (such as "###") sets the
            // '#' marker; text equal to "NaN" on a non-floating signal sets 'N'. Floating signals
            // keep NaN as a real value through the switch below.
            if (status == DATA_STATUS.NG)
            {
                DEFINE.DATA_TYPE type = this.plotInfoBase.Types[index];
                if (type != DEFINE.DATA_TYPE.STRING && obj != null)
                {
                    if (obj.ToString().Contains('#'.ToString()))
                    {
                        this.values[index].cType = '#';
                        return;
                    }
                }

                if (type != DEFINE.DATA_TYPE.FLOAT
                    && type != DEFINE.DATA_TYPE.DOUBLE
                    && obj != null && "NaN" == obj.ToString())
                {
                    this.values[index].cType = 'N';
                    return;
                }
            }

            // Each case unboxes obj, so obj must be non-null and boxed as exactly the matching
            // type; a boxed int for a SHORT signal throws InvalidCastException. STRING and other
            // types without a case leave the slot untouched.
            switch (this.plotInfoBase.Types[index])
            {
                case DEFINE.DATA_TYPE.BIT:
                    this.values[index].ucType = (byte)obj;
                    break;
                case DEFINE.DATA_TYPE.SHORT:
                    this.values[index].sType = (short)obj;
                    break;
                case DEFINE.DATA_TYPE.USHORT:
                    this.values[index].wType = (ushort)obj;
                    break;
                case DEFINE.DATA_TYPE.BCD16:
                    // An OK reading is unboxed directly. An NG reading is unboxed only if its text
                    // parses as a ushort, such as "1234"; anything else, null included, sets 'N'.
                    // The unbox after parsing still needs obj to be a boxed ushort.
                    if (status == DATA_STATUS.OK)
                    {
                        this.values[index].wType = (ushort)obj;
                    }
                    else if (obj != null && ushort.TryParse(obj.ToString(), out ushort _))
                    {
                        this.values[index].wType = (ushort)obj;
                    }
                    else
                    {
                        this.values[index].cType = 'N';
                    }
                    break;
                case DEFINE.DATA_TYPE.LONG:
                    this.values[index].lType = (int)obj;
                    break;
                case DEFINE.DATA_TYPE.ULONG:
                    this.values[index].dwType = (uint)obj;
                    break;
                case DEFINE.DATA_TYPE.BCD32:
                    // Same rule as BCD16, with uint in place of ushort.
                    if (status == DATA_STATUS.OK)
                    {
                        this.values[index].dwType = (uint)obj;
                    }
                    else if (obj != null && uint.TryParse(obj.ToString(), out uint _))
                    {
                        this.values[index].dwType = (uint)obj;
                    }
                    else
                    {
                        this.values[index].cType = 'N';
                    }
                    break;
                case DEFINE.DATA_TYPE.FLOAT:
                    this.values[index].fType = (float)obj;
                    break;
                case DEFINE.DATA_TYPE.DOUBLE:
                    this.values[index].dType = (double)obj;
                    break;
            }
        }

        /// <summary>
        /// 取得日時を文字列にして返す
        /// </summary>
        public string GetTimeString()
        {
            return DateUtil.MakeDateTimeStringWithMillisecond(this.dateTime);
        }

        /// <summary>
        /// キャプチャ時に登録した型を返す
        /// </summary>
        /// <param name="showIndex">表示インデックス</param>
        public DEFINE.DATA_TYPE GetType(int showIndex)
        {
            return this.plotInfoBase.GetType(showIndex);
        }

        /// <summary>
        /// キャプチャした値を取得する
        /// </summary>
        /// <param name="showIndex">表示インデックス</param>
        public object GetValue(int showIndex)
        {
            // NG readings yield null before the raw value is examined, so a '#' marker can only be
            // seen through GetRawValue.
            if (this.GetStatus(showIndex) == DATA_STATUS.NG)
            {
                return null;
            }

            object value = this.GetRawValue(showIndex);
            if (value == null)
            {
                return null;
            }

            int index = this.plotInfoBase.GetIndex(showIndex);

            // For non-floating signals the 'N' marker comes back as the char 'N', whose text is
            // "N", and becomes null; floating values are returned unchanged, NaN included.
            if (this.plotInfoBase.Types[index] == DEFINE.DATA_TYPE.FLOAT
                || this.plotInfoBase.Types[index] == DEFINE.DATA_TYPE.DOUBLE)
            {
                // 何もしない
            }
            else if ('N'.ToString() == value.ToString())
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// キャプチャした値を取得する
        /// </summary>
        /// <param name="showIndex">表示インデックス</param>
        public object GetRawValue(int showIndex)
        {
            // Returns a boxed char instead of a number in two cases: '#' on an NG non-string
            // signal, and 'N' on a non-floating signal. Otherwise the slot is read by the signal's
            // type, giving null for types GetValueFromUnionValue has no case for, such as STRING.
            int index = this.plotInfoBase.GetIndex(showIndex);

            if (this.statuses[index] == DATA_STATUS.NG
                && this.plotInfoBase.Types[index] != DEFINE.DATA_TYPE.STRING
                && this.values[index].cType == '#')
            {
                return this.values[index].cType;
            }

            DEFINE.DATA_TYPE type = this.plotInfoBase.Types[index];

            // The scaled copy is used only when plotInfoBase reports a scaling index and
            // RefreshScalingValue has built the array; that index addresses scalingValues, which
            // holds only scaled signals, so it is not the raw index.
            int? scalingValueIndex = this.plotInfoBase.GetScalingValueIndex(showIndex);
            if (scalingValueIndex != null && this.scalingValues != null)
            {
                if (type != DEFINE.DATA_TYPE.FLOAT
                    && type != DEFINE.DATA_TYPE.DOUBLE
                    && this.scalingValues[(int)scalingValueIndex].cType == 'N')
                {
                    return this.scalingValues[(int)scalingValueIndex].cType;
                }
                return this.GetValueFromUnionValue(
                        type, this.scalingValues[(int)scalingValueIndex]);
            }
            else
            {
                if (type != DEFINE.DATA_TYPE.FLOAT
                    && type != DEFINE.DATA_TYPE.DOUBLE
                    && this.values[index].cType == 'N')
                {
                    return this.values[index].cType;
                }
                return this.GetValueFromUnionValue(type, this.values[index]);
            }
        }

        public string GetValueString(int showIndex, SignalSetting signalSetting)
        {
            string valueString = string.Empty;

            // Any status other than OK is shown as the separator label.
            if (this.GetStatus(showIndex) == DATA_STATUS.OK)
            {
                double valueReal = this.GetValueReal(showIndex);

                // A log-scale signal can't show zero or negatives, so values such as 0 or -3 show
                // the separator label; NaN on a non-floating signal, which comes from an 'N'
                // marker, does too. NaN fails the <= 0 test, so a floating NaN on a log scale is
                // still formatted by DrawUtil.
                if (signalSetting.IsLogScale && (valueReal <= 0))
                {
                    valueString = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_SEPARATOR_LABEL;
                }
                else if (double.IsNaN(valueReal) &&
                        (signalSetting.Config.DataType != DEFINE.DATA_TYPE.FLOAT) &&
                        (signalSetting.Config.DataType != DEFINE.DATA_TYPE.DOUBLE))
                {
                    // NaNが表示可能なのは浮動小数点型のみ
                    valueString = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_SEPARATOR_LABEL;
                }
                else
                {
                    valueString = DrawUtil.GetValueString(this.GetValue(showIndex), this.GetType(showIndex));
                }
            }
            else
            {
                valueString = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_SEPARATOR_LABEL;
            }

            return valueString;
        }

        public double GetValueReal(int showIndex)
        {
            // Same scaled-or-raw choice as GetRawValue, but converted to double with 'N' markers
            // becoming NaN; there is no status check, so NG slots are converted as well.
            int index = this.plotInfoBase.GetIndex(showIndex);
            double value;

            int? scalingValueIndex = this.plotInfoBase.GetScalingValueIndex(showIndex);
            if (scalingValueIndex != null && this.scalingValues != null)
            {
                value = this.GetDoubleValue(
                        this.plotInfoBase.Types[index], this.scalingValues[(int)scalingValueIndex]);
            }
            else
            {
                value = this.GetDoubleValue(this.plotInfoBase.Types[index], this.values[index]);
            }

            return value;
        }

        /// <summary>
        /// 計測状態を取得する
        /// </summary>
        /// <param name="showIndex">表示インデックス</param>
        public DATA_STATUS GetStatus(int showIndex)
        {
            // Throws NullReferenceException if nothing has been stored yet, since statuses is
            // created only by Add or SetStatus.
            return this.statuses[this.plotInfoBase.GetIndex(showIndex)];
        }

        /// <summary>
        /// シグナル設定No.でUnionValueを取得する
        /// </summary>
        /// <param name="signalConfigNo">シグナル設定No.</param>
        public UnionValue GetUnionValueBySignalConfigNo(int signalConfigNo)
        {
            // Signal configuration numbers are one-based: number 1 reads values[0].
            return this.values[signalConfigNo - 1];
        }

        /// <summary>
        /// シグナル設定No.で計測状態を取得する
        /// </summary>
        /// <param name="signalConfigNo">シグナル設定No.</param>
        public DATA_STATUS GetStatusBySignalConfigNo(int signalConfigNo)
        {
            return this.statuses[signalConfigNo - 1];
        }

        /// <summary>
        /// BIT, FLOAT and DOUBLE are converted without a marker check; types without a case, such
        /// as STRING, give NaN.
        /// </summary>
        private double GetDoubleValue(DEFINE.DATA_TYPE type, UnionValue unionValue)
        {
            double result;

            switch (type)
            {
                case DEFINE.DATA_TYPE.BIT:
                    result = unionValue.ucType;
                    break;
                case DEFINE.DATA_TYPE.SHORT:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.sType;
                    break;
                case DEFINE.DATA_TYPE.USHORT:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.wType;
                    break;
                case DEFINE.DATA_TYPE.BCD16:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.wType;
                    break;
                case DEFINE.DATA_TYPE.LONG:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.lType;
                    break;
                case DEFINE.DATA_TYPE.ULONG:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.dwType;
                    break;
                case DEFINE.DATA_TYPE.BCD32:
                    result = (unionValue.cType == 'N') ? double.NaN : unionValue.dwType;
                    break;
                case DEFINE.DATA_TYPE.FLOAT:
                    result = unionValue.fType;
                    break;
                case DEFINE.DATA_TYPE.DOUBLE:
                    result = unionValue.dType;
                    break;
                default:
                    result = double.NaN;
                    break;
            }

            return result;
        }

        /// <summary>
        /// スケーリング演算を再計算する
        /// </summary>
        /// <param name="groupSetting">グループ設定</param>
        public void RefreshScalingValue(GroupSetting groupSetting)
        {
            // Nothing is scaled before any value is stored, and scalingValues is left as it was.
            if (this.values == null)
            {
                return;
            }

            List<UnionValue> scalingList = new List<UnionValue>();
            
            // Runs over display indices 0 to ShowSignalCount - 1; signals without an operator,
            // parser or parser variable add no entry, so scalingList holds one entry per scaled
            // signal, in display order.
            for (int i = 0; i < groupSetting.ShowSignalCount; i++) 
            {
                SignalSetting signalSetting = groupSetting[i];
                if (signalSetting == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(signalSetting.ScalingOperator1)
                    && string.IsNullOrEmpty(signalSetting.ScalingOperator2))
                {
                    continue;
                }

                if (this.plotInfoBase.GetParser(i) == null || this.plotInfoBase.GetParserVariable(i) == null) 
                {
                    continue;
                }

                int index = this.plotInfoBase.GetIndex(i);
                DEFINE.DATA_TYPE type = this.plotInfoBase.Types[index];

                // '#' and 'N' markers are copied unchanged instead of being evaluated, so they
                // stay visible in the scaled copy.
                if ((this.statuses[index] == DATA_STATUS.NG)
                        && (type != DEFINE.DATA_TYPE.STRING)
                        && (this.values[index].cType == '#'))
                {
                    scalingList.Add(this.values[index]);
                    continue;
                }

                if (type != DEFINE.DATA_TYPE.FLOAT
                        && type != DEFINE.DATA_TYPE.DOUBLE
                        && this.values[index].cType == 'N')
                {
                    scalingList.Add(this.values[index]);
                    continue;
                }

                object value = this.GetValueFromUnionValue(this.plotInfoBase.Types[index], this.values[index]);
                // A null value means the type has no numeric slot; the raw slot is copied as it
                // is.
                if (value == null)
                {
                    scalingList.Add(this.values[index]);
                    continue;
                }

                UnionValue scalingValue = this.GetScalingUnionValue(type,
                        this.plotInfoBase.GetParser(i), this.plotInfoBase.GetParserVariable(i), value);
                scalingList.Add(scalingValue);
            }

            // With no scaled signals the array is reset to null so the getters fall back to raw
            // values.
            if (scalingList.Count <= 0) 
            {
                this.scalingValues = null;
                return;
            }

            this.scalingValues = scalingList.ToArray();
        }

        /// <summary>
        /// 指定した型の生データを取得する
        /// </summary>
        /// <param name="type">キャプチャ時に登録した型</param>
        /// <param name="unionValue">共用体</param>
        private object GetValueFromUnionValue(DEFINE.DATA_TYPE type, UnionValue unionValue)
        {
            object value = null;

            switch (type)
            {
                case DEFINE.DATA_TYPE.BIT:
                    value = unionValue.ucType;
                    break;
                case DEFINE.DATA_TYPE.SHORT:
                    value = unionValue.sType;
                    break;
                case DEFINE.DATA_TYPE.USHORT:
                    value = unionValue.wType;
                    break;
                case DEFINE.DATA_TYPE.BCD16:
                    value = unionValue.wType;
                    break;
                case DEFINE.DATA_TYPE.LONG:
                    value = unionValue.lType;
                    break;
                case DEFINE.DATA_TYPE.ULONG:
                    value = unionValue.dwType;
                    break;
                case DEFINE.DATA_TYPE.BCD32:
                    value = unionValue.dwType;
                    break;
                case DEFINE.DATA_TYPE.FLOAT:
                    value = unionValue.fType;
                    break;
                case DEFINE.DATA_TYPE.DOUBLE:
                    value = unionValue.dType;
                    break;
                default:
                    value = null;
                    break;
            }

            return value;
        }

        /// <summary>
        /// スケーリング演算を行い、指定した型の生データを取得する
        /// </summary>
        /// <param name="type">キャプチャ時に登録した型</param>
        /// <param name="parser">スケーリング演算でセットされるParserインスタンス</param>
        /// <param name="parserVariable">スケーリング演算でセットされるVariableインスタンス</param>
        /// <param name="value">値</param>
        private UnionValue GetScalingUnionValue(DEFINE.DATA_TYPE type,
                muParserNET.Parser parser, muParserNET.ParserVariable parserVariable, object value)
        {
            // Each case sets the parser variable from the unboxed value and evaluates the
            // expression. Integer results outside the type's range become 'N': a USHORT of 100
            // whose expression gives 70000 is marked, while 12.7 is in range and is truncated to
            // 12 by the cast.
            UnionValue result = new UnionValue();
            double output = 0;

            switch (type)
            {
                case DEFINE.DATA_TYPE.SHORT:
                    parserVariable.Value = (short)value;
                    output = parser.Eval();
                    if ((output > short.MaxValue) || (output < short.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.sType = (short)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.USHORT:
                    parserVariable.Value = (ushort)value;
                    output = parser.Eval();
                    if ((output > ushort.MaxValue) || (output < ushort.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.wType = (ushort)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.BCD16:
                    parserVariable.Value = (ushort)value;
                    output = parser.Eval();
                    // BCD results must fit four decimal digits (0 to 9999), or eight for BCD32 (0
                    // to 99999999); the number is then stored as a plain binary value by the cast.
                    if ((output > 9999) || (output < ushort.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.wType = (ushort)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.LONG:
                    parserVariable.Value = (int)value;
                    output = parser.Eval();
                    if ((output > int.MaxValue) || (output < int.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.lType = (int)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.ULONG:
                    parserVariable.Value = (uint)value;
                    output = parser.Eval();
                    if ((output > uint.MaxValue) || (output < uint.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.dwType = (uint)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.BCD32:
                    parserVariable.Value = (uint)value;
                    output = parser.Eval();
                    if ((output > 99999999) || (output < uint.MinValue))
                    {
                        result.cType = 'N';
                    }
                    else
                    {
                        result.dwType = (uint)output;
                    }
                    break;

                case DEFINE.DATA_TYPE.FLOAT:
                    // Floating results are not range-checked: NaN or infinity from the expression
                    // pass through, and a double beyond float range becomes infinity on the cast.
                    parserVariable.Value = (float)value;
                    result.fType = (float)parser.Eval();
                    break;

                case DEFINE.DATA_TYPE.DOUBLE:
                    parserVariable.Value = (double)value;
                    result.dType = (double)parser.Eval();
                    break;
            }

            // Types without a case, such as BIT and STRING, return a default UnionValue without
            // evaluating the parser.
            return result;
        }

        /// <summary>
        /// シグナル設定No.でUnionValueをセットする
        /// </summary>
        /// <param name="signalConfigNo">シグナル設定No.</param>
        /// <param name="unionValue">要素</param>
        public void SetUnionValue(int signalConfigNo, UnionValue unionValue)
        {
            if (this.values == null)
            {
                this.values = new UnionValue[this.plotInfoBase.GroupSignalNum];
            }

            // Numbers are one-based and only the upper bound is checked; numbers above the array
            // length are ignored.
            if (signalConfigNo <= this.values.Length)
            {
                this.values[signalConfigNo - 1] = unionValue;
            }
        }

        /// <summary>
        /// シグナル設定No.で計測状態をセットする
        /// </summary>
        /// <param name="signalConfigNo">シグナル設定No.</param>
        /// <param name="status">計測状態</param>
        public void SetStatus(int signalConfigNo, DATA_STATUS status)
        {
            if (this.statuses == null)
            {
                this.statuses = new DATA_STATUS[this.plotInfoBase.GroupSignalNum];
            }

            // Same one-based rule as SetUnionValue; numbers past the end are ignored.
            if (signalConfigNo <= this.statuses.Length)
            {
                this.statuses[signalConfigNo - 1] = status;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the group description, for example after DisposeInfo; arrays that still exist
        /// keep their old length.
        /// </summary>
        public void SetPlotInfoBase(GraphPlotInfoBase plotInfoBase)
        {
            this.plotInfoBase = plotInfoBase;
        }
        /// <summary>
        /// Signature of the decoder assigned to currentEncoder, turning raw program name bytes into
        /// text.
        /// </summary>
        public delegate string CurrentEncoderDelegate(byte[] data);

    }
}
