/*
 * Holds one sampled record for a time-interval trend: its sort order number, timestamp, trigger
 * condition, step, cycle, program name bytes and record position, plus one value and one status
 * per signal. RefreshScalingValue runs each shown signal's scaling expression from scalingInfo
 * over the raw value and stores the results in scalingValues. GetRawValue, GetValueReal and
 * GetValueString then read the scaled value whenever scalingInfo maps the signal to a scaling
 * index and scalingValues exists, and the raw value otherwise. Signals are passed as 1-based
 * config numbers and turned into 0-based array indexes. Records sort by ascendingOrderNumber, and
 * DisposeInfo drops the per-signal arrays.
 */
using System;
using System.Text;
using muParserNET;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using System.Collections.Generic;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
    public class GraphPlotInfoForTimeInterval : System.IComparable
    {
        private uint ascendingOrderNumber;
        private DateTime dataDateTime;
        private uint dataIndex;
        private TRIGGER_CONDITION triggerCondition;
        private long stepNumber = -1;
        private byte[] programName;
        private long cycle = -1;
        /// <summary>
        /// Indexed by signal config number minus one, in step with values, so both arrays are
        /// expected to cover every configured signal.
        /// </summary>
        private DATA_STATUS[] statuses;
        private UnionValue[] values;

        private ScalingInfo scalingInfo;
        /// <summary>
        /// Scaled copies, one per shown signal that has a scaling operator, in display order; null
        /// until RefreshScalingValue produces at least one entry.
        /// </summary>
        private UnionValue[] scalingValues;
        private ulong recordPosition;

        // プロパティ
        public uint AscendingOrderNumber
        {
            get { return this.ascendingOrderNumber; }
        }

        public uint DataIndex
        {
            get { return this.dataIndex; }
        }

        public DateTime DataDateTime
        {
            get { return this.dataDateTime; }
        }

        public TRIGGER_CONDITION TriggerCondition
        {
            get { return this.triggerCondition; }
        }

        public long StepNumber
        {
            get { return this.stepNumber; }
        }

        public byte[] ProgramName
        {
            get { return this.programName; }
        }

        public long Cycle
        {
            get { return this.cycle; }
        }

        public ulong RecordPosition
        {
            get { return this.recordPosition; }
        }

        public GraphPlotInfoForTimeInterval(uint ascendingOrderNumber,
                                      DateTime dataDateTime,
                                      TRIGGER_CONDITION triggerCondition,
                                      uint dataIndex,
                                      long stepNumber,
                                      byte[] programName,
                                      long cycle,
                                      UnionValue[] values,
                                      DATA_STATUS[] statues,
                                      ulong recordPosition,
                                      ScalingInfo scalingInfo)
        {
            // Every field except scalingValues is set here, so until RefreshScalingValue runs,
            // every value lookup falls back to the raw values array.
            this.ascendingOrderNumber = ascendingOrderNumber;
            this.dataDateTime = dataDateTime;
            this.dataIndex = dataIndex;
            this.triggerCondition = triggerCondition;
            this.stepNumber = stepNumber;
            this.cycle = cycle;
            this.statuses = statues;
            this.values = values;
            this.programName = programName;
            this.recordPosition = recordPosition;
            this.scalingInfo = scalingInfo;
        }

        /// <summary>
        /// 指定したシグナルのデータ値とデータ属性を取得する
        /// </summary>
        /// <param name="signalConfigNo">シグナル</param>
        /// <param name="type">データ属性</param>
        /// <returns>取得したraw値</returns>
        public object GetRawValue(int signalConfigNo, DATA_TYPE type)
        {
            object ret;
            // Config number 1 maps to index 0; 0 or a number past the array length throws
            // IndexOutOfRangeException.
            int index = signalConfigNo - 1;
            // An NG status with the '#' marker returns the marker char itself, boxed, instead of a
            // number; STRING signals never take this path.
            if (this.statuses[index] == DATA_STATUS.NG && type != DATA_TYPE.STRING && this.values[index].cType == '#')
            {
                ret = this.values[index].cType;
                return ret;
            }
            else
            {
                // Scaling applies only when scalingInfo yields an index and RefreshScalingValue
                // has filled scalingValues; otherwise the raw value is used.
                int? scalingValueIndex = this.scalingInfo.GetScalingValueIndex(index);
                if (scalingValueIndex != null && this.scalingValues != null)
                {
                    // For integer-like types the 'N' marker means no usable value, and the char is
                    // returned in place of a number; FLOAT and DOUBLE never check the marker and
                    // are always read as numbers.
                    if (type != DATA_TYPE.FLOAT && type != DATA_TYPE.DOUBLE && this.scalingValues[scalingValueIndex.Value].cType == 'N')
                    {
                        ret = this.scalingValues[scalingValueIndex.Value].cType;
                    }
                    else
                    {
                        ret = GetValueFromUnionValue(type, this.scalingValues[scalingValueIndex.Value]);
                    }
                }
                else
                {
                    if (type != DATA_TYPE.FLOAT && type != DATA_TYPE.DOUBLE && this.values[index].cType == 'N')
                    {
                        ret = this.values[index].cType;
                    }
                    else
                    {
                        ret = GetValueFromUnionValue(type, this.values[index]);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 値取得処理
        /// </summary>
        /// <param name="signalConfigNo">シグナル</param>
        /// <param name="type">データタイプ</param>
        /// <returns>値</returns>
        public string GetValueString(int signalConfigNo, DATA_TYPE type, SignalSetting signalSetting)
        {
            // Falls back to the separator label for a bad status, for a non-positive value on a
            // log-scale axis, and for NaN on a non-floating signal; only the remaining cases are
            // formatted from GetRawValue.
            string valueStr = string.Empty;

            // ステータスによる分岐
            // 正常
            if (this.GetStatus(signalConfigNo) == DATA_STATUS.OK)
            {
                // 値を取得
                double value = this.GetValueReal(signalConfigNo, type);
                // A log axis cannot place zero or negative values, so for example -3.0 or 0.0
                // shows the separator label.
                if (signalSetting.IsLogScale && value <= 0)
                {
                    valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                }
                else if (double.IsNaN(value) && signalSetting.Config.DataType != DATA_TYPE.FLOAT && signalSetting.Config.DataType != DATA_TYPE.DOUBLE)
                {
                    valueStr = Resources.VIEWER_SEPARATOR_LABEL;
                }
                else
                {
                    valueStr = DrawUtil.GetValueString(this.GetRawValue(signalConfigNo, type), type);
                }
            }
            // 異常
            else
            {
                valueStr = Resources.VIEWER_SEPARATOR_LABEL;
            }

            return valueStr;
        }

        /// <summary>
        /// Reads the scaled value when one is mapped, otherwise the raw one, without looking at the
        /// status; an 'N'-marked integer gives NaN.
        /// </summary>
        public double GetValueReal(int signalConfigNo, DATA_TYPE type)
        {
            double doubleValue;
            int index = signalConfigNo - 1;

            int? scalingValueIndex = this.scalingInfo.GetScalingValueIndex(index);
            if (scalingValueIndex != null && this.scalingValues != null)
            {
                doubleValue = GetDoubleValue(type, this.scalingValues[scalingValueIndex.Value]);
            }
            else
            {
                doubleValue = GetDoubleValue(type, this.values[index]);
            }

            return doubleValue;
        }

        /// <summary>
        /// 状態取得処理
        /// </summary>
        /// <param name="signalConfigNo">シグナル</param>
        /// <returns>シグナルの状態</returns>
        public DATA_STATUS GetStatus(int signalConfigNo)
        {
            // 引数のシグナルに対応するデータ属性の状態を返す
            int index = signalConfigNo - 1;
            // Reads the raw status only; scaling never changes a status.
            return this.statuses[index];
        }

        /// <summary>
        /// プログラム名取得処理
        /// </summary>
        public string GetProgramNameString(int currentCodePage)
        {
            // 文字エンコード
            var encode = Encoding.GetEncoding(currentCodePage);
            // A record without program name bytes gives an empty string.
            if (encode == null || this.programName == null)
            {
                return string.Empty;
            }

            return encode.GetString(this.programName);
        }

        /// <summary>
        /// Clears the value, status and scaling data while keeping the header fields such as time,
        /// cycle and program name. After this the value and status methods have no arrays to read.
        /// </summary>
        public void DisposeInfo()
        {
            this.scalingInfo = null;
            this.scalingValues = null;
            this.values = null;
            this.statuses = null;
        }

        int IComparable.CompareTo(object obj)
        {
            // Subtracts the two order numbers after casting each to int; for example 5 against 3
            // gives 2, so this record sorts after the other. obj must be a
            // GraphPlotInfoForTimeInterval, or the cast throws InvalidCastException.
            return (int)this.ascendingOrderNumber - (int)((GraphPlotInfoForTimeInterval)obj).ascendingOrderNumber;
        }

        private double GetDoubleValue(DATA_TYPE type, UnionValue unionValue)
        {
            double value;
            switch (type)
            {
                case DATA_TYPE.BIT:
                    value = (double)unionValue.ucType;
                    break;
                case DATA_TYPE.SHORT:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.sType;
                    break;
                case DATA_TYPE.USHORT:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.wType;
                    break;
                // BCD16 and BCD32 take the stored unsigned word as it stands, without decoding the
                // digits; a stored 0x0123 gives 291, not 123.
                case DATA_TYPE.BCD16:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.wType;
                    break;
                case DATA_TYPE.LONG:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.lType;
                    break;
                case DATA_TYPE.ULONG:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.dwType;
                    break;
                case DATA_TYPE.BCD32:
                    value = unionValue.cType == 'N' ? double.NaN : (double)unionValue.dwType;
                    break;
                case DATA_TYPE.FLOAT:
                    value = (double)unionValue.fType;
                    break;
                case DATA_TYPE.DOUBLE:
                    value = unionValue.dType;
                    break;
                case DATA_TYPE.TIME:
                // TIME and any type not listed give NaN, which GetValueString turns into the
                // separator label.
                default:
                    value = double.NaN;
                    break;
            }
            return value;
        }

        public void RefreshScalingValue(GroupSetting groupSetting)
        {
            // Once DisposeInfo has run there is nothing to scale, and scalingValues keeps its
            // current value.
            if (this.values == null)
            {
                return;
            }

            List<UnionValue> newScalingValues = new List<UnionValue>();
            for (int showSignalIndex = 0; showSignalIndex < groupSetting.ShowSignalCount; showSignalIndex++)
            {
                SignalSetting signalSetting = groupSetting[showSignalIndex];
                if (signalSetting == null)
                {
                    continue;
                }
                // A signal with neither scaling operator set adds no entry at all.
                if (string.IsNullOrEmpty(signalSetting.ScalingOperator1) && string.IsNullOrEmpty(signalSetting.ScalingOperator2))
                {
                    continue;
                }
                int signalIndex = signalSetting.Config.No - 1;
                DATA_TYPE dataType = signalSetting.Config.DataType;
                // NG values with the '#' marker are copied unchanged, so GetRawValue later still
                // sees the marker.
                if (this.statuses[signalIndex] == DATA_STATUS.NG && dataType != DATA_TYPE.STRING && this.values[signalIndex].cType == '#')
                {
                    newScalingValues.Add(this.values[signalIndex]);
                    continue;
                }
                // An 'N'-marked integer value is copied unchanged, keeping its "no value" meaning
                // in the scaled array.
                if (dataType != DATA_TYPE.FLOAT && dataType != DATA_TYPE.DOUBLE && this.values[signalIndex].cType == 'N')
                {
                    newScalingValues.Add(this.values[signalIndex]);
                    continue;
                }
                // TIME, STRING and unknown types give null and are copied unscaled.
                object value = GetValueFromUnionValue(dataType, this.values[signalIndex]);
                if (value == null)
                {
                    newScalingValues.Add(this.values[signalIndex]);
                    continue;
                }
                // The parser and its variable come from scalingInfo at the same signal index and
                // are evaluated with this record's value.
                UnionValue scalingValue = GetScalingUnionValue(dataType, this.scalingInfo.GetParser(signalIndex), this.scalingInfo.GetParserVariable(signalIndex), value);
                newScalingValues.Add(scalingValue);
            }
            // An empty list leaves scalingValues null, so every lookup falls back to the raw
            // values.
            if (newScalingValues.Count <= 0)
            {
                this.scalingValues = null;
            }
            else
            {
                this.scalingValues = newScalingValues.ToArray();
            }
        }

        /// <summary>
        /// Boxes the field that matches the type. GetScalingUnionValue later unboxes it with an
        /// exact cast such as (short)value, so the boxed type and that cast must stay matched, or
        /// an InvalidCastException is thrown.
        /// </summary>
        private object GetValueFromUnionValue(DATA_TYPE type, UnionValue unionValue)
        {
            object ret = null;
            switch (type)
            {
                case DATA_TYPE.BIT:
                    ret = unionValue.ucType;
                    break;
                case DATA_TYPE.SHORT:
                    ret = unionValue.sType;
                    break;
                case DATA_TYPE.USHORT:
                    ret = unionValue.wType;
                    break;
                case DATA_TYPE.BCD16:
                    ret = unionValue.wType;
                    break;
                case DATA_TYPE.LONG:
                    ret = unionValue.lType;
                    break;
                case DATA_TYPE.ULONG:
                    ret = unionValue.dwType;
                    break;
                case DATA_TYPE.BCD32:
                    ret = unionValue.dwType;
                    break;
                case DATA_TYPE.FLOAT:
                    ret = unionValue.fType;
                    break;
                case DATA_TYPE.DOUBLE:
                    ret = unionValue.dType;
                    break;
                case DATA_TYPE.TIME:
                default:
                    // TIME and any type not listed, STRING included, give null.
                    ret = null;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Writes the raw value into the parser variable, evaluates the expression and stores the
        /// result in a fresh UnionValue of the same type. For integer types a result outside the
        /// type's range sets the 'N' marker instead.
        /// </summary>
        private UnionValue GetScalingUnionValue(DATA_TYPE type, Parser parser, ParserVariable parserVariable, object value)
        {
            double scalingValue;
            UnionValue scalingUnionValue = new UnionValue();
            switch (type)
            {
                case DATA_TYPE.SHORT:
                    parserVariable.Value = (double)(short)value;
                    scalingValue = parser.Eval();
                    // For example, a SHORT of 20000 with an expression doubling it gives 40000,
                    // which is above 32767, so the result is marked 'N' and later shows as the
                    // separator label.
                    if (scalingValue > short.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < short.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        // The cast truncates toward zero, so a result of 12.7 is stored as 12 and
                        // -12.7 as -12.
                        scalingUnionValue.sType = (short)scalingValue;
                    }
                    break;
                case DATA_TYPE.USHORT:
                    parserVariable.Value = (double)(ushort)value;
                    scalingValue = parser.Eval();
                    if (scalingValue > ushort.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < ushort.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        scalingUnionValue.wType = (ushort)scalingValue;
                    }
                    break;
                case DATA_TYPE.BCD16:
                    parserVariable.Value = (double)(ushort)value;
                    scalingValue = parser.Eval();
                    if (scalingValue > ushort.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < ushort.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        scalingUnionValue.wType = (ushort)scalingValue;
                    }
                    break;
                case DATA_TYPE.LONG:
                    // LONG is unboxed as int and checked against the int range, matching the lType
                    // field.
                    parserVariable.Value = (double)(int)value;
                    scalingValue = parser.Eval();
                    if (scalingValue > int.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < int.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        scalingUnionValue.lType = (int)scalingValue;
                    }
                    break;
                case DATA_TYPE.ULONG:
                    parserVariable.Value = (double)(uint)value;
                    scalingValue = parser.Eval();
                    if (scalingValue > uint.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < uint.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        scalingUnionValue.dwType = (uint)scalingValue;
                    }
                    break;
                case DATA_TYPE.BCD32:
                    parserVariable.Value = (double)(uint)value;
                    scalingValue = parser.Eval();
                    if (scalingValue > uint.MaxValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else if (scalingValue < uint.MinValue)
                    {
                        scalingUnionValue.cType = 'N';
                    }
                    else
                    {
                        scalingUnionValue.dwType = (uint)scalingValue;
                    }
                    break;
                case DATA_TYPE.FLOAT:
                    // FLOAT and DOUBLE results are stored without a range check; a double result
                    // beyond the float range becomes infinity after the cast.
                    parserVariable.Value = (double)(float)value;
                    scalingUnionValue.fType = (float)parser.Eval();
                    break;
                case DATA_TYPE.DOUBLE:
                    parserVariable.Value = (double)value;
                    scalingUnionValue.dType = (double)parser.Eval();
                    break;
            }
            return scalingUnionValue;
        }

        public UnionValue GetUnionValueBySignalConfigNo(int signalConfigNo)
        {
            // Returns the raw stored value and ignores any scaled value; config number 1 is index
            // 0.
            return this.values[signalConfigNo - 1];
        }
    }
}
