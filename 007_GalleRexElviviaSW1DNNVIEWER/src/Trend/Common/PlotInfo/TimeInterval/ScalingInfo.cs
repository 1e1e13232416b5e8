/*
 * Builds scaling formulas for each signal from a GroupSetting and returns them by signal position.
 * RestructIndexes must run first, because it allocates all three arrays with one slot per signal
 * and fills them; slots for unscaled signals stay null. Each scaled signal gets a muParser Parser
 * whose expression is the variable a followed by its operator/value pairs, the ParserVariable
 * bound to a, and a sequential index that counts only scaled signals.
 */
using System.Collections.Generic;
using muParserNET;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
    public class ScalingInfo
    {
        private Parser[] parsers;
        private ParserVariable[] parserVariables;
        /// <summary>
        /// The byte type limits the compact index to 0–255; in an unchecked context the cast turns
        /// 256 into 0.
        /// </summary>
        private byte?[] scalingValueIndexes;

        /// <summary>
        /// 引数で示される、_currentRecordsDataの引数で示される配列のインデックスにスケーリング値が格納される場所。
        /// このインデックスによって、Parserの格納場所やParserVariableの格納場所を操作する。
        /// スケーリング値が未設定、あるいはスケーリング設定がなされていない場合はnull
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int? GetScalingValueIndex(int index)
        {
            // This throws if RestructIndexes has not run yet, because the array is still null, or
            // if index is outside the signal count.
            byte? indexValue = this.scalingValueIndexes[index];
            if (indexValue == null)
            {
                return null;
            }
            return indexValue.GetValueOrDefault();
        }

        /// <summary>
        /// 引数で示される格納場所のParserを返す。無い場合null
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Parser GetParser(int index)
        {
            // Indexed by signal position, the same argument given to GetScalingValueIndex, and not
            // by the compact index it returns.
            return this.parsers[index];
        }

        /// <summary>
        /// 引数で示される格納場所のParserVariableを返す。無い場合null
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ParserVariable GetParserVariable(int index)
        {
            return this.parserVariables[index];
        }

        /// <summary>
        /// 渡された各波形の情報を元に、スケーリング操作に必要なインデックス等を再構築する
        /// </summary>
        public void RestructIndexes(GroupSetting groupSetting)
        {
            this.scalingValueIndexes = new byte?[groupSetting.AllSignalCount];
            this.parsers = new Parser[groupSetting.AllSignalCount];
            this.parserVariables = new ParserVariable[groupSetting.AllSignalCount];

            int index = 0;
            for (int i = 0; i < groupSetting.AllSignalCount; ++i)
            {
                // An entry that is not a SignalSetting fails the as cast and is treated as
                // unscaled.
                SignalSetting ss = groupSetting.AllSignals[i] as SignalSetting;
                if (ss != null && ss.IsShow
                    && (!string.IsNullOrEmpty(ss.ScalingOperator1) || !string.IsNullOrEmpty(ss.ScalingOperator2)))
                {
                    // Scaled signals are numbered in order: if signals 0 and 2 are scaled and
                    // signal 1 is not, they get 0 and 1.
                    this.scalingValueIndexes[i] = (byte)index;
                    ++index;

                    // Example: operator1 "*" with value1 10 and operator2 "+" with value2 5 give
                    // "*10+5", so Expr becomes "a*10+5".
                    string exp = string.Empty;
                    if (!string.IsNullOrEmpty(ss.ScalingOperator1))
                    {
                        exp += ss.ScalingOperator1;
                        exp += ss.ScalingValue1;
                    }
                    if (!string.IsNullOrEmpty(ss.ScalingOperator2))
                    {
                        exp += ss.ScalingOperator2;
                        exp += ss.ScalingValue2;
                    }

                    Parser parser = new Parser();

                    this.parsers[i] = parser;
                    this.parserVariables[i] = parser.DefineVar("a", 0);
                    parser.Expr = "a" + exp;
                }
                else
                {
                    this.scalingValueIndexes[i] = null;
                    this.parsers[i] = null;
                    this.parserVariables[i] = null;
                }
            }
        }
    }
}
