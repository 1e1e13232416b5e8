/*
 * Extends the line-information layout for the real-time monitor with a data-type column placed
 * between the value and upper-limit columns. Overriding UpperPoint is enough to move both limit
 * columns, because the base LowerPoint is computed from the virtual UpperPoint. The block width
 * and the data-type width come from resource strings holding hundredths of a millimetre; an
 * unparsable string leaves the width as passed in and the data-type width at zero. The
 * seven-argument SetLayoutXDetail sets every width, the data-type width included.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Print
{
    /// <summary>
    /// リアルタイムモニタ専用行情報レイアウト
    /// ステータスと、データタイプの列を追加する。
    /// </summary>
    public class RealTimeMonitorLineInfoLayout : LineInfoLayout
    {
        /// <summary>
        /// データタイプ横幅
        /// </summary>
        protected int dataTypeLen;
        public virtual int DataTypeLen
        {
            get
            {
                return dataTypeLen;
            }
        }

        /// <summary>
        /// データタイプのポイント
        /// </summary>
        public virtual Point DataTypePoint
        {
            get
            {
                // Takes the place the base class gives to UpperPoint: value column start, plus its
                // width, plus one inset.
                return new Point(this.ValuePoint.X + this.ValueLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// 上限値のポイント
        /// </summary>
        public override Point UpperPoint
        {
            get
            {
                // Pushes the upper limit, and through the base LowerPoint the lower limit too,
                // right by DataTypeLen plus one inset.
                return new Point(this.DataTypePoint.X + this.DataTypeLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        // 20200517 ST=5 フォントサイズ・印字内容の設定反映 
        // 印刷内容追加のため明示的に更新
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="margins">印刷マージン</param>
        /// <param name="width">属性データを表示する大枠の横幅</param>
        /// <param name="height">属性データを表示する大枠の縦幅</param>
        ///  <param name="parent">印刷レイアウトの親クラス</param>
        public RealTimeMonitorLineInfoLayout(PrintMargin margins, int width, int height, PrintLayouter parent)
            : base(margins, width, height, parent)
        {
            // 横幅のリソース指定 変換要素
            int widthLen;

            // When parsing succeeds this replaces the width given by PrintLayouter, e.g. "7600"
            // gives 76 mm.
            if (int.TryParse(Resources.VIEWER_PRINT_RTM_LEGEND_WIDTH, out widthLen))
            {
                this.width = PrintLayouter.ToInch(widthLen);
            }

            // データタイプの横幅を指定
            int dataTypeLength;
            // If the resource does not parse, dataTypeLen stays zero and the data-type column
            // takes no width beyond its inset.
            if (int.TryParse(Resources.VIEWER_PRINT_RTM_DATATYPE_WIDTH, out dataTypeLength))
            {
                this.dataTypeLen = PrintLayouter.ToInch(dataTypeLength);
            }
        }

        // 20200517 ST=5 フォントサイズ・印字内容の設定反映 
        /// <summary>
        /// LineInfoエリアのサイズを指定した文字サイズに基づいて決定し各ポイントを算出する
        /// </summary>
        /// <param name="width">LineInfoエリアの幅</param>
        /// <param name="lineLen">波形カラー部分</param>
        /// <param name="signalLen">信号名部分</param>
        /// <param name="valueLen">値部分</param>
        /// <param name="dataTypeLen">データタイプ部分</param>
        /// <param name="minLen">下限値部分</param>
        /// <param name="maxLen">上限値部分</param>
        public void SetLayoutXDetail(int width, int lineLen, int signalLen, int valueLen, int dataTypeLen, int minLen, int maxLen)
        {
            // An overload beside the base six-argument version; calling that one keeps the current
            // dataTypeLen.
            this.width = width;
            this.lineLen = lineLen;
            this.signalLen = signalLen;
            this.valueLen = valueLen;
            this.dataTypeLen = dataTypeLen;
            this.minLen = minLen;
            this.maxLen = maxLen;
        }
    }
}
