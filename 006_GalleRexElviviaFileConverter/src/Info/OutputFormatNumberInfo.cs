/*
 * Holds a numeric format setting from the output format editor: the number kind and a digit count,
 * which default to Decimal and 0. Clone copies both value fields into a new instance, so the copy
 * is fully independent.
 */
using System;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// 出力フォーマット定義（エディタ）で設定される数値形式NumberFormat記述の数値情報クラス
    /// </summary>
    public class OutputFormatNumberInfo
    {
        OutputFormatNumberType _outputFormatNumberType = OutputFormatNumberType.Decimal;

        /// <summary>
        /// The setter stores any int without checking its range.
        /// </summary>
        int _numberDigit = 0;

        public OutputFormatNumberInfo()
        {
        }

        /// <summary>
        /// 出力フォーマット数値指定種別です
        /// </summary>
        public OutputFormatNumberType OutputFormatNumberType
        {
            get { return _outputFormatNumberType; }
            set { _outputFormatNumberType = value; }
        }

        /// <summary>
        /// 数値の桁数指定です
        /// </summary>
        public int NumberDigit
        {
            get { return _numberDigit; }
            set { _numberDigit = value; }
        }

        /// <summary>
        /// クローンを生成する
        /// </summary>
        /// <returns>クローン</returns>
        public object Clone()
        {
            // Clone returns object, so callers must cast the result back to OutputFormatInfo
            // Number type.
            OutputFormatNumberInfo copy = new OutputFormatNumberInfo();

            //全値型領域をコピーする
            copy.OutputFormatNumberType = this._outputFormatNumberType;
            copy.NumberDigit = this._numberDigit;

            //結果を戻す
            return copy;
        }
    }
}
