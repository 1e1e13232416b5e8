/*
 * Finds positions in a GraphPlotInfoArray by scanning forward or backward from a start position,
 * returning the first match or -1. The date and index-value searches compare each point's DateTime
 * or Index directly. SearchIndex instead picks one private Check method as a SearchIndexDelegate,
 * based on a JumpCursorInfoByValue, and calls it on each position in scan order. Those Check
 * methods share one ValueSearchWork, which carries the previous sample, a running extreme, parsed
 * bounds and edge flags from call to call, so the order of visits decides the result. Points whose
 * PlotKind is not NORMAL are never returned.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// LoggingDataよりIndexを検索します。
    /// </summary>
    public class LoggingDataSearcher
    {
        /// <summary>
        /// 日付検索の判断条件を表します。
        /// </summary>
        public class DateTimeCondition
        {
            /// <summary>
            /// 日付が同じであることを条件として必要とするかどうか。
            /// </summary>
            bool isNeedDate;

            /// <summary>
            /// 時間が同じであることを条件として必要とするかどうか。
            /// </summary>
            bool isNeedHour;

            /// <summary>
            /// 分が同じであることを条件として必要とするかどうか。
            /// </summary>
            bool isNeedMinute;

            /// <summary>
            /// 秒が同じであることを条件として必要とするかどうか。
            /// </summary>
            bool isNeedSecond;

            /// <summary>
            /// 日付が同じであることを条件として必要とするかどうかを取得または設定します。
            /// </summary>
            public bool IsNeedDate
            {
                // All four flags start false. With every flag false, CheckDateTimeCondition
                // accepts any DateTime, so a date search then matches the first valid NORMAL point
                // it visits.
                set { isNeedDate = value; }
                get { return isNeedDate; }
            }

            /// <summary>
            /// 時間が同じであることを条件として必要とするかどうかを取得または設定します。
            /// </summary>
            public bool IsNeedHour
            {
                set { isNeedHour = value; }
                get { return isNeedHour; }
            }

            /// <summary>
            /// 分が同じであることを条件として必要とするかどうかを取得または設定します。
            /// </summary>
            public bool IsNeedMinute
            {
                set { isNeedMinute = value; }
                get { return isNeedMinute; }
            }

            /// <summary>
            /// 秒が同じであることを条件として必要とするかどうかを取得または設定します。
            /// </summary>
            public bool IsNeedSecond
            {
                set { isNeedSecond = value; }
                get { return isNeedSecond; }
            }
        }

        /// <summary>
        /// LoggingDataSearcher内部処理で使用する作業用変数群を保持するクラス。
        /// </summary>
        private class ValueSearchWork
        {
            /// <summary>
            /// Holds the running extreme for Max and Min, the previous sample for Maximal and
            /// Minimal, the parsed left bound for Condition, and the focus value for CompWord.
            /// </summary>
            public GraphValue lValue;
            /// <summary>
            /// Holds the sample under test in CheckConditionLeft and CheckConditionRight, so that
            /// lValue and rValue can keep the two parsed bounds.
            /// </summary>
            public GraphValue mValue;
            /// <summary>
            /// Holds the current sample for Max, Min, Maximal and Minimal, the parsed right bound
            /// for Condition, and the comparison value for CompWord.
            /// </summary>
            public GraphValue rValue;

            /// <summary>
            /// Holds the previous bit for Up and Down, and whether the last step rose (Maximal) or
            /// fell (Minimal).
            /// </summary>
            public bool oldBit;
            /// <summary>
            /// Position of the last sample stored into the state; -1 until one is stored.
            /// </summary>
            public int oldIndex = -1;

            /// <summary>
            /// The three GraphValue objects are created once and then refilled through Set on each
            /// search.
            /// </summary>
            public ValueSearchWork()
            {
                lValue = new GraphValue();
                mValue = new GraphValue();
                rValue = new GraphValue();
            }
        }

        /// <summary>
        /// Per-position test used by SearchIndex. It takes an index into gpInfos and returns true
        /// when that position satisfies the selected condition. Several implementations also update
        /// vsWork, so calls must follow scan order.
        /// </summary>
        public delegate bool SearchIndexDelegate(int index);

        /// <summary>
        /// 探索対象のGraphPlotInfoArrayを保持します。
        /// 探索を速くしたければ、出力が間引かれていて、内部データがソートされているもので提供するといいと思います。
        /// </summary>
        GraphPlotInfoArray gpInfos;

        /// <summary>
        /// Created on the first SearchIndex call and kept for the life of the instance. Each search
        /// type resets only the fields it relies on. Because this state lives on the instance, two
        /// SearchIndex calls on one instance must not overlap.
        /// </summary>
        ValueSearchWork vsWork;
        /// <summary>
        /// Set by each SearchIndex call so that the Check methods, which take only an index, can
        /// read the signal indexes, data type and symbols. Max and Min overwrite its LeftSymbol.
        /// </summary>
        JumpCursorForm.JumpCursorInfoByValue infoByValue;
        /// <summary>
        /// Chosen during SearchIndex setup; Max and Min replace it between their two passes.
        /// </summary>
        SearchIndexDelegate OnSearchIndexDelegate;

        /// <summary>
        /// LoggingDataSearcherの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="gpiArray">探索対象のGraphPlotInfoArrayを指定します。</param>
        public LoggingDataSearcher(GraphPlotInfoArray gpiArray)
        {
            // The array is kept as given and read on every search; the positions all methods
            // return are indexes into it.
            gpInfos = gpiArray;
        }

        /// <summary>
        /// 日付に関する条件を指定して、渡されたGraphPlotInfoArrayよりDATA_KIND.VALUEでIndexを検索し、結果を返します。
        /// </summary>
        /// <param name="index">
        /// 探索を行うIndexを指定します。
        /// index = 0 ～ Count-1 であること。
        /// このindexより手前を探索します。
        /// </param>
        /// <param name="dateTime">探索の基準となる日付を指定します。</param>
        /// <param name="condition">日付に関する条件を指定します。</param>
        /// <returns>探索に成功すれば正の整数値、失敗すればマイナス(-1)を返します。</returns>
        public int SearchIndexPrev(int index, DateTime dateTime, DateTimeCondition condition)
        {
            // Works in two passes. The first finds the nearest matching point before index; the
            // second walks further back through the adjacent matches, so the earliest point of
            // that run is returned. Example with only IsNeedHour set and base hour 10: positions 2
            // to 5 are at hour 10 and 6 is at hour 11; a call with index 7 finds 5, walks back to
            // 2 and returns 2.
            int result = -1;
            // Valid start positions are 1 to Count-1. Index 0 has nothing before it, so it returns
            // -1 like an out-of-range index.
            if (index <= 0 || index > gpInfos.Count - 1)
            {
                return result;
            }

            // まず指定点のひとつ前のデータから探索を始め、見つかるまでindexを減らす
            for (int i = index - 1; i >= 0; i--)
            {
                GraphPlotInfo info = gpInfos[i];

                // インデックス式グラフの点なら判定する
                if (info.PlotKind != PLOT_KIND.NORMAL)
                {
                    continue;
                }

                // Points without a valid DateTime are passed over here rather than compared.
                if (info.IsValidDateTime && CheckDateTimeCondition(info.DateTime, dateTime, condition))
                {
                    result = i;
                    break;
                }
            }

            // 指定点の直前が合致する時間だった場合は、indexをさらにさかのぼって、
            // その時刻のうちで一番最初の点を結果とする
            // 結果がすでに見つかっていなければ、強制的に-1になるので、ifは付けていません。
            for (int i = result - 1; i >= 0; i--)
            {
                GraphPlotInfo info = gpInfos[i];
                if (info.PlotKind != PLOT_KIND.NORMAL
                    || !info.IsValidDateTime || !CheckDateTimeCondition(info.DateTime, dateTime, condition))
                {
                    // 終了条件として、インデックス式軸の中でないこと、日付が条件に合致しないことを見ています。
                    // 前者は探索開始時の条件によって-1で返却される可能性もあるためです。
                    break;
                }
                // result only moves to positions that pass every test, so the returned position is
                // always a valid NORMAL match.
                result = i;
            }

            return result;
        }

        /// <summary>
        /// 日付に関する条件を指定して、渡されたGraphPlotInfoArrayより次のDATA_KIND.VALUEのIndexを検索し、結果を返します。
        /// </summary>
        /// <param name="index">
        /// 探索を行うIndexを指定します。
        /// index = 0 ～ Count-1 であること。
        /// このdataIndexより次を探索します。
        /// </param>
        /// <param name="dateTime">探索の基準となる日付を指定します。</param>
        /// <param name="condition">日付に検索条件を指定します。</param>
        /// <returns>探索に成功すれば正の整数値、失敗すればマイナス(-1)を返します。</returns>
        public int SearchIndexNext(int index, DateTime dateTime, DateTimeCondition condition)
        {
            // Skips the rest of the run that the start point belongs to before searching, so
            // repeated calls step from one matching run to the next instead of returning the next
            // point of the same run. Example with only IsNeedHour set and base hour 10: positions
            // 3 and 4 are at hour 10, 5 at hour 11 and 9 at hour 10; a call with index 3 skips to
            // 5 and returns 9.
            int result = -1;
            // Valid start positions are 0 to Count-2, because the last position has nothing after
            // it.
            if (index < 0 || index >= gpInfos.Count - 1)
            {
                return result;
            }

            {
                // まず、指定点が条件に合致した日付の時間だったとき、次の時間の最初の点を起点とする
                int dataIndex = index;
                // The start point is tested without checking its PlotKind or IsValidDateTime, so
                // any start whose DateTime matches triggers the skip.
                if (CheckDateTimeCondition(gpInfos[index].DateTime, dateTime, condition))
                {
                    for (int i = index + 1; i < gpInfos.Count; i++)
                    {
                        GraphPlotInfo info = gpInfos[i];
                        if (info.PlotKind != PLOT_KIND.NORMAL
                            || !info.IsValidDateTime || !CheckDateTimeCondition(info.DateTime, dateTime, condition))
                        {
                            // ここで条件から外れるのは次の時刻がもともとのdaetTimeと合致しないからストップ
                            index = i;
                            break;
                        }
                    }
                    // An unchanged index means every point after the start matched, so the run
                    // reaches the end, no later run exists, and -1 is returned.
                    if (index == dataIndex)
                    {
                        return result;
                    }
                }
            }

            // When the skip ran, index now points at the point that ended the run. That point
            // failed the test, so starting one past it misses nothing. A non-NORMAL point also
            // ends the skip, so matching points after it in the same period can be returned here.
            for (int i = index + 1; i < gpInfos.Count; i++)
            {
                GraphPlotInfo info = gpInfos[i];

                // インデックス式グラフの点なら判定する
                if (info.PlotKind != PLOT_KIND.NORMAL)
                {
                    continue;
                }

                // 次のINDEXを見つければ終了
                if (info.IsValidDateTime && CheckDateTimeCondition(info.DateTime, dateTime, condition))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 日付が条件に合致するかどうかを判定します。
        /// </summary>
        /// <param name="checkDateTime">判定対象の日付を指定します。</param>
        /// <param name="baseDateTime">判定の基準となる日付を指定します。</param>
        /// <param name="condition">日付に関する条件を指定します。</param>
        /// <returns>条件に合致すればtrue、合致しなければfalseを返します。</returns>
        private bool CheckDateTimeCondition(DateTime checkDateTime, DateTime baseDateTime, DateTimeCondition condition)
        {
            // Each enabled flag compares one component, and any difference rejects the point;
            // disabled flags are ignored. Example: with only IsNeedMinute set, 09:15:30 and
            // 14:15:02 match, because only Minute (15) is compared, even on different days.
            if (condition.IsNeedDate && checkDateTime.Date != baseDateTime.Date)
            {
                return false;
            }
            if (condition.IsNeedHour && checkDateTime.Hour != baseDateTime.Hour)
            {
                return false;
            }
            if (condition.IsNeedMinute && checkDateTime.Minute != baseDateTime.Minute)
            {
                return false;
            }
            if (condition.IsNeedSecond && checkDateTime.Second != baseDateTime.Second)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// インデックス値を指定して、渡されたGraphPlotInfoArrayより次のDATA_KIND.VALUEのIndexを検索し、結果を返します。
        /// </summary>
        /// <param name="index">
        /// 探索を行うIndexを指定します。
        /// index = 0 ～ Count-1 であること。
        /// このdataIndexより次を探索します。
        /// </param>
        /// <param name="value">探索するインデックス値を指定します。</param>
        /// <returns>探索に成功すれば正の整数値、失敗すればマイナス(-1)を返します。</returns>
        public int SearchIndexNext(int index, uint value)
        {
            // Linear scan for the first NORMAL point after index whose Index equals value; when
            // Index values repeat, the nearest one wins. The start point itself is never tested.
            // Valid start positions are 0 to Count-2.
            int result = -1;
            if (index < 0 || index >= gpInfos.Count - 1)
            {
                return result;
            }

            for (int i = index + 1; i < gpInfos.Count; i++)
            {
                GraphPlotInfo info = gpInfos[i];

                // インデックス式グラフの点なら判定する
                if (info.PlotKind != PLOT_KIND.NORMAL)
                {
                    continue;
                }

                // 次のINDEXを見つければ終了
                if (info.Index == value)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// インデックス値を指定して、渡されたGraphPlotInfoArrayよりDATA_KIND.VALUEでIndexを検索し、結果を返します。
        /// </summary>
        /// <param name="index">
        /// 探索を行うIndexを指定します。
        /// index = 0 ～ Count-1 であること。
        /// このindexより手前を探索します。
        /// </param>
        /// <param name="value">探索するインデックス値を指定します。</param>
        /// <returns>探索に成功すれば正の整数値、失敗すればマイナス(-1)を返します。</returns>
        public int SearchIndexPrev(int index, uint value)
        {
            // Backward form of the index-value search. Positions 1 to Count-1 are accepted and the
            // nearest earlier NORMAL point with the same Index wins. Unlike the date search, it
            // does not walk back to the start of a run.
            int result = -1;
            if (index <= 0 || index > gpInfos.Count - 1)
            {
                return result;
            }

            // まず指定点のひとつ前のデータから探索を始め、見つかるまでindexを減らす
            for (int i = index - 1; i >= 0; i--)
            {
                GraphPlotInfo info = gpInfos[i];

                // インデックス式グラフの点なら判定する
                if (info.PlotKind != PLOT_KIND.NORMAL)
                {
                    continue;
                }

                if (info.Index == value)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps an ordering result to a ConditionSymbol. small means the first operand the caller
        /// compared is below the second; equal means they are equal. Large accepts only small, and
        /// LargeEqual accepts small or equal, so with left bound 10 and symbol Large, sample 15
        /// passes (10 &lt; 15) while 10 fails. Symbols without a case, None included, yield false.
        /// </summary>
        private bool CheckApprovalSymbol(bool small, bool equal, JumpCursorForm.ConditionSymbol symbol)
        {
            bool result = false;
            switch (symbol)
            {
                case JumpCursorForm.ConditionSymbol.Equal:
                    if (equal)
                    {
                        result = true;
                    }
                    break;
                case JumpCursorForm.ConditionSymbol.NotEqual:
                    if (!equal)
                    {
                        result = true;
                    }
                    break;
                case JumpCursorForm.ConditionSymbol.Large:
                    if (small)
                    {
                        result = true;
                    }
                    break;
                case JumpCursorForm.ConditionSymbol.LargeEqual:
                    if (small || equal)
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gate used before reading any raw value: the point must be NORMAL, and the signal at
        /// showIndex must not report DATA_STATUS.NG. Failing points return before vsWork is
        /// touched, so edge and peak detection compares across them.
        /// </summary>
        private bool CheckStatus(int index, int showIndex)
        {
            if (gpInfos[index].PlotKind != PLOT_KIND.NORMAL)
            {
                return false;
            }

            if (DATA_STATUS.NG == gpInfos[index].GetStatus(showIndex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Two-signal form for comparisons; NG on either signal rejects the point.
        /// </summary>
        private bool CheckStatus(int index, int lShowIndex, int rShowIndex)
        {
            if (gpInfos[index].PlotKind != PLOT_KIND.NORMAL)
            {
                return false;
            }

            if (DATA_STATUS.NG == gpInfos[index].GetStatus(lShowIndex))
            {
                return false;
            }

            if (DATA_STATUS.NG == gpInfos[index].GetStatus(rShowIndex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the focus signal and the comparison signal at the same position as bits. Both
        /// raw values go through Convert.ToBoolean. Equal accepts matching bits and NotEqual
        /// accepts differing ones; any other ComparisonSymbol yields false.
        /// </summary>
        private bool CheckCompBit(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex, infoByValue.CompShowIndex))
            {
                return false;
            }

            int lShowIndex = infoByValue.FocusShowIndex;
            int mShowIndex = infoByValue.CompShowIndex;
            JumpCursorForm.ComparisonSymbol symbol = infoByValue.CompSymbol;
            bool left;
            bool right;

            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object lValue = gpInfos[index].GetRawValue(lShowIndex);
            // For types other than FLOAT and DOUBLE, a raw value whose text is "N" rejects the
            // point. The same test repeats in each value check below.
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (lValue != null)
                {
                    if (lValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }
            object mValue = gpInfos[index].GetRawValue(mShowIndex);
            // The focus signal's data type decides this test for the comparison value too.
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (mValue != null)
                {
                    if (mValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }
            left = Convert.ToBoolean(lValue);
            right = Convert.ToBoolean(mValue);

            // 判定条件が「=」で、二つのビット値が等しい、
            // もしくは、判定条件が「≠」で、二つのビット値が異なります。
            bool result = false;
            if (left == right)
            {
                if (symbol == JumpCursorForm.ComparisonSymbol.Equal)
                {
                    // 判定条件が「=」で、
                    // 二つのビット値が等しい
                    result = true;
                }
            }
            else
            {
                if (symbol == JumpCursorForm.ComparisonSymbol.NotEqual)
                {
                    // 判定条件が「≠」で、
                    // 二つのビット値が異なる
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the previous stored sample was false and this one is true. On true it
        /// leaves vsWork unchanged, so oldIndex keeps the previous sample's position; otherwise it
        /// stores this sample as the previous one.
        /// </summary>
        private bool CheckUp(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object lValue = gpInfos[index].GetRawValue(infoByValue.FocusShowIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (lValue != null)
                {
                    if (lValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }
            bool l = Convert.ToBoolean(lValue);
            if (!vsWork.oldBit)
            {
                if (l)
                {
                    return true;
                }
            }

            vsWork.oldBit = l;
            vsWork.oldIndex = index;
            return false;
        }

        /// <summary>
        /// Returns true when the previous stored sample was true and this one is false. Like
        /// CheckUp, it stores the sample only when it does not match.
        /// </summary>
        private bool CheckDown(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object lValue = gpInfos[index].GetRawValue(infoByValue.FocusShowIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (lValue != null)
                {
                    if (lValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }
            bool l = Convert.ToBoolean(lValue);
            if (vsWork.oldBit)
            {
                if (!l)
                {
                    return true;
                }
            }
            vsWork.oldBit = l;
            vsWork.oldIndex = index;
            return false;
        }

        /// <summary>
        /// Compares the focus and comparison values as GraphValues. left records focus &lt; comp
        /// and right records equality, and each ComparisonSymbol reads these two flags. Example:
        /// focus 5 and comp 8 give left true, so Small, SmallEqual and NotEqual pass while Equal,
        /// Large and LargeEqual fail.
        /// </summary>
        private bool CheckCompWord(int index)
        {
            bool left = false;
            bool right = false;

            if (!CheckStatus(index, infoByValue.FocusShowIndex, infoByValue.CompShowIndex))
            {
                return false;
            }

            int lShowIndex = infoByValue.FocusShowIndex;
            int mShowIndex = infoByValue.CompShowIndex;
            JumpCursorForm.ComparisonSymbol symbol = infoByValue.CompSymbol;

            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object lValue = gpInfos[index].GetRawValue(lShowIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (lValue != null)
                {
                    if (lValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }
            object mValue = gpInfos[index].GetRawValue(mShowIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (mValue != null)
                {
                    if (mValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.lValue.Set(lValue);
            vsWork.rValue.Set(mValue);

            if (vsWork.lValue < vsWork.rValue) left = true;
            else if (vsWork.lValue.Equals(vsWork.rValue)) right = true;

            switch (symbol)
            {
                case JumpCursorForm.ComparisonSymbol.Equal:
                    if (right) return true;
                    break;
                case JumpCursorForm.ComparisonSymbol.NotEqual:
                    if (!right) return true;
                    break;
                case JumpCursorForm.ComparisonSymbol.Small:
                    if (left) return true;
                    break;
                case JumpCursorForm.ComparisonSymbol.SmallEqual:
                    if (left || right) return true;
                    break;
                case JumpCursorForm.ComparisonSymbol.Large:
                    // Large holds when the focus value is neither below nor equal to the
                    // comparison value; LargeEqual below holds whenever left is false.
                    if (!left && !right) return true;
                    break;
                case JumpCursorForm.ComparisonSymbol.LargeEqual:
                    if (!left || right) return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Used in a full pass over every position. lValue starts at the type minimum from
        /// GetMinValue and is replaced whenever a sample is strictly greater, so after the pass it
        /// holds the largest valid sample. Example: samples 3, 7, 5, 7 leave lValue at 7, raised
        /// only at the first 7.
        /// </summary>
        private bool CheckMax(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object rValue = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (rValue != null)
                {
                    if (rValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.rValue.Set(rValue);
            if (vsWork.lValue < vsWork.rValue)
            {
                vsWork.lValue = (GraphValue)vsWork.rValue.Clone();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of CheckMax: lValue starts at GetMaxValue and is replaced only by a strictly
        /// smaller sample, so after the pass it holds the smallest valid sample.
        /// </summary>
        private bool CheckMin(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object rValue = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (rValue != null)
                {
                    if (rValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.rValue.Set(rValue);
            if (vsWork.lValue > vsWork.rValue)
            {
                vsWork.lValue = (GraphValue)vsWork.rValue.Clone();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds a local peak in scan order. oldBit records whether the last step rose (previous
        /// &lt; current). When it rose and the current sample is below the previous one, the method
        /// returns true and leaves oldIndex on the previous sample, the peak. Example, forward over
        /// 1, 3, 5, 4: the steps 1 to 3 and 3 to 5 set oldBit, and 5 to 4 returns true with
        /// oldIndex on the 5. A flat top such as 3, 5, 5, 4 clears oldBit at 5 to 5 and is not
        /// reported.
        /// </summary>
        private bool CheckMaximal(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object rValue = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (rValue != null)
                {
                    if (rValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.rValue.Set(rValue);
            if (vsWork.oldBit)
            {
                if (vsWork.oldIndex != -1)
                {
                    if (vsWork.lValue > vsWork.rValue)
                    {
                        return true;
                    }
                }
            }
            // The first stored sample, where oldIndex is -1, has no predecessor, so oldBit stays
            // false and only lValue and oldIndex are seeded.
            if (vsWork.oldIndex != -1)
            {
                if (vsWork.lValue < vsWork.rValue)
                {
                    vsWork.oldBit = true;
                }
                else
                {
                    vsWork.oldBit = false;
                }
            }
            else
            {
                vsWork.oldBit = false;
            }
            vsWork.lValue = (GraphValue)vsWork.rValue.Clone();
            vsWork.oldIndex = index;
            return false;
        }

        /// <summary>
        /// Finds a local valley the same way: oldBit records a falling step, and a rise after a
        /// fall returns true with oldIndex on the lowest sample. Example, over 6, 4, 2, 3: the
        /// falls set oldBit, and 2 to 3 returns true with oldIndex on the 2.
        /// </summary>
        private bool CheckMinimal(int index)
        {
            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object rValue = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (rValue != null)
                {
                    if (rValue.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.rValue.Set(rValue);
            if (vsWork.oldBit)
            {
                if (vsWork.oldIndex != -1)
                {
                    if (vsWork.lValue < vsWork.rValue)
                    {
                        return true;
                    }
                }
            }
            if (vsWork.oldIndex != -1)
            {
                if (vsWork.lValue > vsWork.rValue)
                {
                    vsWork.oldBit = true;
                }
                else
                {
                    vsWork.oldBit = false;
                }
            }
            else
            {
                vsWork.oldBit = false;
            }
            vsWork.lValue = (GraphValue)vsWork.rValue.Clone();
            vsWork.oldIndex = index;
            return false;
        }

        /// <summary>
        /// Tests the sample against the left bound held in lValue, with small meaning lValue &lt;
        /// sample, so Large reads as "left bound below the sample". Max and Min reuse this with
        /// symbol Equal and lValue holding the extreme, which accepts positions whose sample equals
        /// that extreme.
        /// </summary>
        private bool CheckConditionLeft(int index)
        {
            bool small = false;
            bool equal = false;

            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            JumpCursorForm.ConditionSymbol left = infoByValue.LeftSymbol;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object value = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (value != null)
                {
                    if (value.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.mValue.Set(value);
            if (vsWork.lValue < vsWork.mValue)
            {
                small = true;
            }
            else if (vsWork.lValue.Equals(vsWork.mValue))
            {
                equal = true;
            }
            return CheckApprovalSymbol(small, equal, left);
        }

        /// <summary>
        /// Tests the sample against the right bound held in rValue, with the sample as the first
        /// operand: small means sample &lt; rValue. Example: right bound 20 with Large accepts 15
        /// and rejects 20; LargeEqual accepts both.
        /// </summary>
        private bool CheckConditionRight(int index)
        {
            bool small = false;
            bool equal = false;

            if (!CheckStatus(index, infoByValue.FocusShowIndex))
            {
                return false;
            }

            int showIndex = infoByValue.FocusShowIndex;
            JumpCursorForm.ConditionSymbol right = infoByValue.RightSymbol;
            Define.DATA_TYPE type = infoByValue.FocusSignalDataType;
            object value = gpInfos[index].GetRawValue(showIndex);
            if (type != Define.DATA_TYPE.FLOAT && type != Define.DATA_TYPE.DOUBLE)
            {
                if (value != null)
                {
                    if (value.ToString() == "N")
                    {
                        return false;
                    }
                }
            }

            vsWork.mValue.Set(value);
            if (vsWork.mValue < vsWork.rValue)
            {
                small = true;
            }
            else if (vsWork.mValue.Equals(vsWork.rValue))
            {
                equal = true;
            }
            return CheckApprovalSymbol(small, equal, right);
        }

        /// <summary>
        /// Both sides must pass. Example: left bound 10 with Large and right bound 20 with
        /// LargeEqual accept samples above 10 up to and including 20.
        /// </summary>
        private bool CheckCondition(int index)
        {
            if (!CheckConditionLeft(index)) return false;
            if (!CheckConditionRight(index)) return false;
            return true;
        }

        /// <summary>
        /// Seed for the Min search: the largest value of the data type, boxed as that type, so the
        /// first valid sample below it replaces it. BCD16 and BCD32 use the largest four-digit and
        /// eight-digit decimal values. Types without a case return null.
        /// </summary>
        private object GetMaxValue(Define.DATA_TYPE type)
        {
            object value;
            switch (type)
            {
                case Define.DATA_TYPE.SHORT:
                    value = Int16.MaxValue;
                    break;
                case Define.DATA_TYPE.USHORT:
                    value = UInt16.MaxValue;
                    break;
                case Define.DATA_TYPE.LONG:
                    value = Int32.MaxValue;
                    break;
                case Define.DATA_TYPE.ULONG:
                    value = UInt32.MaxValue;
                    break;
                case Define.DATA_TYPE.FLOAT:
                    value = Single.MaxValue;
                    break;
                case Define.DATA_TYPE.DOUBLE:
                    value = Double.MaxValue;
                    break;
                case Define.DATA_TYPE.BCD16:
                    value = (UInt16)9999;
                    break;
                case Define.DATA_TYPE.BCD32:
                    value = (UInt32)99999999;
                    break;
                default:
                    value = null;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Seed for the Max search; unsigned and BCD types start at 0. CheckMax replaces only on
        /// strictly greater, so if every sample equals the seed, lValue keeps the seed, which still
        /// equals them, and the later equality scan still finds them.
        /// </summary>
        private object GetMinValue(Define.DATA_TYPE type)
        {
            object value;
            switch (type)
            {
                case Define.DATA_TYPE.SHORT:
                    value = Int16.MinValue;
                    break;
                case Define.DATA_TYPE.USHORT:
                    value = (UInt16)0;
                    break;
                case Define.DATA_TYPE.LONG:
                    value = Int32.MinValue;
                    break;
                case Define.DATA_TYPE.ULONG:
                    value = (UInt32)0;
                    break;
                case Define.DATA_TYPE.FLOAT:
                    value = Single.MinValue;
                    break;
                case Define.DATA_TYPE.DOUBLE:
                    value = Double.MinValue;
                    break;
                case Define.DATA_TYPE.BCD16:
                    value = (UInt16)0;
                    break;
                case Define.DATA_TYPE.BCD32:
                    value = (UInt32)0;
                    break;
                default:
                    value = null;
                    break;

            }
            return value;
        }

        /// <summary>
        /// Parses bound text from JumpCursorInfoByValue into a boxed value of the focus signal's
        /// type for GraphValue.Set. BCD types are parsed as plain decimal text. Null text returns
        /// null; text that does not parse or is out of range makes Parse throw, which SearchIndex
        /// turns into -1.
        /// </summary>
        private object GetValue(Define.DATA_TYPE type, string value)
        {
            object obj = null;
            if (null == value)
            {
                return null;
            }
            switch (type)
            {
                case Define.DATA_TYPE.SHORT:
                    obj = Int16.Parse(value);
                    break;
                case Define.DATA_TYPE.USHORT:
                case Define.DATA_TYPE.BCD16:
                    obj = UInt16.Parse(value);
                    break;
                case Define.DATA_TYPE.LONG:
                    obj = Int32.Parse(value);
                    break;
                case Define.DATA_TYPE.ULONG:
                case Define.DATA_TYPE.BCD32:
                    obj = UInt32.Parse(value);
                    break;
                case Define.DATA_TYPE.FLOAT:
                    obj = NumberFormatConverter.SingleParse(value);
                    break;
                case Define.DATA_TYPE.DOUBLE:
                    obj = NumberFormatConverter.DoubleParse(value);
                    break;
                default:
                    obj = null;
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Runs in two phases. Setup picks a Check method for info.Type and seeds vsWork; execution
        /// calls that method on positions in the order info.Direction gives. Returns the matching
        /// position, or -1 when nothing matches, when gpInfos or info is null, when the start is
        /// out of range, for a Type without a case, or on any exception.
        /// </summary>
        public int SearchIndex(int index, JumpCursorForm.JumpCursorInfoByValue info)
        {
            int dataIndex;

            #region 事前処理
            try
            {
                dataIndex = 0;

                if (null == gpInfos) return -1;
                if (null == info) return -1;

                infoByValue = info;

                if (null == vsWork) vsWork = new ValueSearchWork();

                // Next needs at least one position after index; Prev only needs a non-negative
                // index.
                if (info.Direction == JumpCursorForm.JumpDirection.Next)
                {
                    if (index >= gpInfos.Count - 1)
                    {
                        return -1;
                    }
                }
                else
                {
                    if (index < 0)
                    {
                        return -1;
                    }
                }

                switch (info.Type)
                {
                    // Seeds oldBit so the first position visited can never count as an edge. Next
                    // Up starts from true, so a rise needs a false sample first. Prev Up scans
                    // backward with CheckDown starting from false, since a fall seen backward is a
                    // rise seen forward.
                    case JumpCursorForm.SearchType.Up:
                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            vsWork.oldBit = true;
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckUp);
                        }
                        else
                        {
                            vsWork.oldBit = false;
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckDown);
                        }
                        break;

                    // Mirror of Up: Next Down starts from false, and Prev Down scans backward with
                    // CheckUp starting from true, since a rise seen backward is a fall seen
                    // forward.
                    case JumpCursorForm.SearchType.Down:
                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            vsWork.oldBit = false;
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckDown);
                        }
                        else
                        {
                            vsWork.oldBit = true;
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckUp);
                        }
                        break;

                    // BIT signals are compared as booleans; every other type is compared as
                    // GraphValue numbers.
                    case JumpCursorForm.SearchType.Comparison:
                        if (info.FocusSignalDataType == Define.DATA_TYPE.BIT)
                        {
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckCompBit);
                        }
                        else
                        {
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckCompWord);
                        }
                        break;

                    case JumpCursorForm.SearchType.Max:
                        vsWork.lValue.Set(GetMinValue(info.FocusSignalDataType));
                        OnSearchIndexDelegate = new SearchIndexDelegate(CheckMax);
                        break;

                    case JumpCursorForm.SearchType.Min:
                        vsWork.lValue.Set(GetMaxValue(info.FocusSignalDataType));
                        OnSearchIndexDelegate = new SearchIndexDelegate(CheckMin);
                        break;

                    case JumpCursorForm.SearchType.Maximal:
                        // Maximal and Minimal also rely on oldIndex being -1 at the first valid
                        // sample. vsWork is kept between calls, so oldIndex is cleared here.
                        vsWork.oldBit = false;
                        vsWork.oldIndex = -1;
                        OnSearchIndexDelegate = new SearchIndexDelegate(CheckMaximal);
                        break;

                    case JumpCursorForm.SearchType.Minimal:
                        vsWork.oldBit = false;
                        vsWork.oldIndex = -1;
                        OnSearchIndexDelegate = new SearchIndexDelegate(CheckMinimal);
                        break;

                    // Bounds are parsed from text once per search. When only one symbol is set,
                    // only that side is tested. The left bound goes in lValue and the right in
                    // rValue, so CheckCondition can test both at once.
                    case JumpCursorForm.SearchType.Condition:
                        if (info.LeftSymbol != JumpCursorForm.ConditionSymbol.None
                            && info.RightSymbol != JumpCursorForm.ConditionSymbol.None)
                        {
                            vsWork.lValue.Set(GetValue(info.FocusSignalDataType, info.LeftValue));
                            vsWork.rValue.Set(GetValue(info.FocusSignalDataType, info.RightValue));
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckCondition);
                        }
                        else if (info.LeftSymbol != JumpCursorForm.ConditionSymbol.None)
                        {
                            vsWork.lValue.Set(GetValue(info.FocusSignalDataType, info.LeftValue));
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckConditionLeft);
                        }
                        else if (info.RightSymbol != JumpCursorForm.ConditionSymbol.None)
                        {
                            vsWork.rValue.Set(GetValue(info.FocusSignalDataType, info.RightValue));
                            OnSearchIndexDelegate = new SearchIndexDelegate(CheckConditionRight);
                        }
                        break;

                    default:
                        return -1;
                }
            #endregion

                #region 実行
                // Each loop below stops at the first position the delegate accepts.
                switch (info.Type)
                {
                    case JumpCursorForm.SearchType.Up:
                    case JumpCursorForm.SearchType.Down:
                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            // Next scans include index itself; the oldBit seed keeps it from
                            // matching, and it serves as the previous sample for the first edge
                            // check.
                            for (dataIndex = index; dataIndex < gpInfos.Count; dataIndex++)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return dataIndex;
                                }
                            }
                        }
                        else
                        {
                            // A backward match returns oldIndex, the later sample of the edge
                            // pair, which is the position a forward edge search would give.
                            // Example for Prev Up from index 10 with positions 9 and 8 true and 7
                            // false: 9 and then 8 are stored, 7 triggers CheckDown, and 8 is
                            // returned.
                            for (dataIndex = index - 1; dataIndex >= 0; dataIndex--)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return vsWork.oldIndex;
                                }
                            }
                        }
                        break;

                    case JumpCursorForm.SearchType.Maximal:
                    case JumpCursorForm.SearchType.Minimal:
                        // Both directions start at index and return the previous sample as the
                        // peak or valley, so the start can serve as a neighbour but is never
                        // returned itself.
                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            for (dataIndex = index; dataIndex < gpInfos.Count; dataIndex++)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return vsWork.oldIndex;
                                }
                            }
                        }
                        else
                        {
                            for (dataIndex = index; dataIndex >= 0; dataIndex--)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return vsWork.oldIndex;
                                }
                            }
                        }
                        break;

                    case JumpCursorForm.SearchType.Condition:
                    case JumpCursorForm.SearchType.Comparison:
                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            // Condition and Comparison judge each position alone with no carried
                            // state, so scans start one step away from index.
                            for (dataIndex = index + 1; dataIndex < gpInfos.Count; dataIndex++)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return dataIndex;
                                }
                            }
                        }
                        else
                        {
                            for (dataIndex = index - 1; dataIndex >= 0; dataIndex--)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return dataIndex;
                                }
                            }
                        }
                        break;

                    case JumpCursorForm.SearchType.Max:
                    case JumpCursorForm.SearchType.Min:
                        // First pass over the whole array, whatever index and direction are,
                        // leaving the extreme in lValue; the return values are not used.
                        for (dataIndex = 0; dataIndex < gpInfos.Count; dataIndex++)
                        {
                            OnSearchIndexDelegate.Invoke(dataIndex);
                        }

                        // The second pass looks for a position whose sample equals that extreme,
                        // reusing CheckConditionLeft with an Equal symbol. Example: over samples
                        // 3, 7, 5, 7, Next from index 1 returns 3 and Prev from index 3 returns 1;
                        // the search does not wrap around.
                        OnSearchIndexDelegate = new SearchIndexDelegate(CheckConditionLeft);
                        // LeftSymbol is written to infoByValue and is still Equal after the call
                        // returns.
                        infoByValue.LeftSymbol = JumpCursorForm.ConditionSymbol.Equal;

                        if (info.Direction == JumpCursorForm.JumpDirection.Next)
                        {
                            for (dataIndex = index + 1; dataIndex < gpInfos.Count; dataIndex++)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return dataIndex;
                                }
                            }
                        }
                        else
                        {
                            for (dataIndex = index - 1; dataIndex >= 0; dataIndex--)
                            {
                                if (OnSearchIndexDelegate.Invoke(dataIndex))
                                {
                                    return dataIndex;
                                }
                            }
                        }
                        break;
                }
                #endregion
            }
            catch
            {
                // Any exception, such as a bound that fails to parse, ends the search with -1.
                return -1;
            }

            return -1;
        }
    }
}
