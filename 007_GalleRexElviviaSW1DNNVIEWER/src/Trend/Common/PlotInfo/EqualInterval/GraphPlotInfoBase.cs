/*
 * Maps a group's signals onto graph slots and holds a scaling expression for each slot that has
 * one. The constructor sizes arrays from fixed limits, and RestructIndexes rebuilds them from a
 * GroupSetting, keeping only signals that are shown and whose data type can be graphed. The
 * getters then take a display-slot number (showIndex) and return that slot's signal index, data
 * type, scaling sequence number, parser and parser variable. DisposeInfo clears the arrays, and
 * RestructIndexes restores all of them except the data types.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    public class GraphPlotInfoBase
    {
        //  1ページに表示する信号数上限
        private int groupSignalNum = global::GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition.GROUP_SIGNAL_MAX;

        public int GroupSignalNum
        {
            get { return groupSignalNum; }
        }

        //  グラフに表示する信号数上限
        private int graphShowSignalNum = global::GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition.GRAPH_SHOW_SIGNAL_MAX;

        public int GraphShowSignalNum
        {
            get { return graphShowSignalNum; }
        }

        //  scaling演算式（値を除くパーサー、グラフに表示する数だけ生成する)
        private global::muParserNET.Parser[] parsers = null;
        //  scaling演算パーサー変数（演算対象、グラフに表示する数だけ生成する)
        private global::muParserNET.ParserVariable[] parserVariables = null;

        //  グラフに表示する数だけのパーサー変数のindexes(グラフに表示する数だけ生成する)
        private Nullable<byte>[] scalingValueIndexes = null;

        //  グラフに表示する信号のDATA TYPE
        private GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE[] types = null;
        public GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE[] Types
        {
            get { return types; }
        }

        //  非表示信号を除いたSETTINGのグラフに表示する数だけのindex
        private byte[] indexes = null;

        /// <summary>
        /// types is copied element by element into a new array of groupSignalNum entries, so it
        /// must not be longer than groupSignalNum. The slot arrays get graphShowSignalNum entries,
        /// and the parser arrays get one entry per signal until RestructIndexes resizes them to the
        /// shown count.
        /// </summary>
        public GraphPlotInfoBase(
            int groupSignalNum,
            int graphShowSignalNum,
            GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE[] types)
        {
            this.groupSignalNum = groupSignalNum;
            this.graphShowSignalNum = graphShowSignalNum;

            this.types = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE[groupSignalNum];
            for (int i = 0; i < types.Length; ++i)
            {
                this.types[i] = types[i];
            }

            this.indexes = new byte[graphShowSignalNum];
            this.scalingValueIndexes = new Nullable<byte>[graphShowSignalNum];

            //  Parserは信号数だけ生成する。
            this.parsers = new muParserNET.Parser[groupSignalNum];
            this.parserVariables = new muParserNET.ParserVariable[groupSignalNum];
        }

        /// <summary>
        /// After this call every getter throws NullReferenceException. RestructIndexes rebuilds the
        /// slot and parser arrays but not types, so GetType and Types stay unusable.
        /// </summary>
        public void DisposeInfo()
        {
            this.parsers = null;
            this.parserVariables = null;
            this.scalingValueIndexes = null;
            this.types = null;
            this.indexes = null;
        }

        /// <summary>
        /// グラフ上に記載するindexを取得します
        /// </summary>
        /// <param name="showIndex">グラフ上の索引</param>
        /// <returns></returns>
        public int GetIndex(int showIndex)
        {
            // The value is whatever RestructIndexes stored: the absolute index within the group in
            // historical mode, or the display position otherwise.
            return this.indexes[showIndex];
        }

        /// <summary>
        /// 指定グラフ上の配置のIndexのデータ型を返します
        /// </summary>
        /// <param name="showIndex"></param>
        /// <returns></returns>
        public GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE GetType(int showIndex)
        {
            // types is indexed by signal, so the slot number is first translated through GetIndex
            // rather than used directly.
            return this.types[this.GetIndex(showIndex)];
        }

        /// <summary>
        /// スケーリング値が何スケーリング値か取得します
        /// </summary>
        /// <param name="showIndex"></param>
        /// <returns></returns>
        public int? GetScalingValueIndex(int showIndex)
        {
            // Null means the slot has no scaling operator. Otherwise the value counts only scaled
            // slots, so if slots 0 and 2 are scaled and slot 1 is not, the results are 0, null and
            // 1.
            Nullable<byte> index = this.scalingValueIndexes[showIndex];
            if (index == null)
            {
                return null;
            }

            return index;
        }

        public muParserNET.Parser GetParser(int showIndex)
        {
            // After RestructIndexes this array is indexed by display slot, and the entry is null
            // for any slot without scaling.
            return this.parsers[showIndex];
        }

        public muParserNET.ParserVariable GetParserVariable(int showIndex)
        {
            return this.parserVariables[showIndex];
        }

        /// <summary>
        /// Rebuilds all slot arrays with exactly ShowSignalCount entries. It then walks every
        /// signal in group order and fills one slot per qualifying signal, building a parser for
        /// each slot whose signal has a scaling operator.
        /// </summary>
        public void RestructIndexes(GroupSetting gs, bool isHistorical)
        {
            //  indexes再生成
            this.indexes = null;
            this.indexes = new byte[gs.ShowSignalCount];
            this.scalingValueIndexes = new byte?[gs.ShowSignalCount];
            //  parser再生成
            this.parsers = new muParserNET.Parser[gs.ShowSignalCount];
            this.parserVariables = new muParserNET.ParserVariable[gs.ShowSignalCount];

            byte show = 0;
            byte sv = 0;
            for (int i = 0; i < gs.AllSignalCount; ++i)
            {
                SignalSetting ss = gs.AllSignals[i] as SignalSetting;
                // A non-SignalSetting entry, a hidden signal or a data type that cannot be graphed
                // uses no slot. The length check stops filling once ShowSignalCount slots are
                // used.
                if (ss != null && show < this.indexes.Length && ss.IsShow
                    && GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.IsShowGraph(ss.Config.DataType))
                {
                    byte n = (byte)i;

                    //履歴グラフはグループ設定で板挿し設定したグラフ以外の表示を抑制しているので、絶対グループ内のインデックスがソース値に入っているから最新値の場合には変えてやる
                    if (isHistorical == false)
                    {
                        // For example, if the signal at group index 5 is the third one shown,
                        // real-time mode stores 2 and historical mode stores 5.
                        n = show;
                    }

                    this.indexes[show] = n;

                    // スケーリング演算ありの場合
                    if (!string.IsNullOrEmpty(ss.ScalingOperator1) || !string.IsNullOrEmpty(ss.ScalingOperator2))
                    {
                        // sv advances only for scaled slots, so it numbers the scaled signals 0,
                        // 1, 2 and so on in display order.
                        this.scalingValueIndexes[show] = sv;
                        sv++;

                        // ParserでScalingSettingを設定してくれた場合は以下で数式を作りなおす。
                        string vals = string.Empty;
                        // 1のScalingSettingが記載されている場合はそれを利用してオペランドを作成する。（ScalingSettingがなかったら記載しない)
                        if (!string.IsNullOrEmpty(ss.ScalingOperator1))
                        {
                            vals += ss.ScalingOperator1;
                            vals += ss.ScalingValue1;
                        }

                        // 2のScalingSettingが記載されている場合はそれを利用してオペランドを作成する。（ScalingSettingがなかったら記載しない)
                        if (!string.IsNullOrEmpty(ss.ScalingOperator2))
                        {
                            vals += ss.ScalingOperator2;
                            vals += ss.ScalingValue2;
                        }

                        //Parser作成
                        muParserNET.Parser mp = new muParserNET.Parser();
                        this.parsers[show] = mp;

                        //scalingの数式作成
                        this.parserVariables[show] = mp.DefineVar("a", 0);
                        // The operators and values are appended as raw text after the variable.
                        // Operator "*" with value "2" and operator "+" with value "10" give
                        // "a*2+10", and only a second operator "-" with value "3" gives "a-3". The
                        // variable a starts at 0 and is bound to the ParserVariable stored for the
                        // slot.
                        mp.Expr = "a" + vals;
                    }

                    // Only qualifying signals advance the slot counter, so the slots stay
                    // contiguous with no gaps for skipped signals.
                    show++;
                }
            }
        }
    }

}
