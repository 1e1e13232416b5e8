/*
 * Gives the positions and sizes used to print the per-line information block, which sits at the
 * left margin of the page. Its origin and height are read through the owning PrintLayouter at each
 * call, so the block moves below the header and shrinks by the header, the footer and their gaps
 * whenever those are switched on. The column start points are chained: each takes the previous
 * point's X, adds that column's width and InnerOffsetX, and keeps the shared Y plus InnerOffsetY.
 * Column widths keep the constructor defaults until SetLayoutXDetail replaces them.
 */
using System.Drawing;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
    /// <summary>
    /// 行情報レイアウト
    /// </summary>
    public class LineInfoLayout
    {
        /// <summary>
        /// 印刷マージン
        /// </summary>
        protected PrintMargin margins;
        /// <summary>
        /// 属性データを表示する大枠の横幅
        /// </summary>
        protected int width;
        /// <summary>
        /// 属性データを表示する大枠の縦幅
        /// </summary>
        protected int height;

        /// <summary>
        /// 属性データを表示する大枠と属性データの内部距離
        /// </summary>
        protected int innerMargin;
        /// <summary>
        /// 線のサンプル横幅
        /// </summary>
        protected int lineLen;
        /// <summary>
        /// バー名横幅
        /// </summary>
        protected int signalLen;
        /// <summary>
        /// バー値横幅
        /// </summary>
        protected int valueLen;
        /// <summary>
        /// 下限値横幅
        /// </summary>
        protected int minLen;
        /// <summary>
        /// 上限値横幅
        /// </summary>
        protected int maxLen;

        /// <summary>
        /// Owning layouter; Y and Height read its PrintHeader, PrintFooter, Header, Footer and
        /// AreaDistance at every call, so flags changed after construction still take effect.
        /// </summary>
        protected PrintLayouter parent;

        /// <summary>
        /// 属性表示エリアのX座標を求めます。
        /// </summary>
        public virtual int X
        {
            get
            {
                // The block's left edge is the page's left margin; PrintLayouter.GraphAreaOriginX
                // places the graph to the right of this block's Width plus one area gap.
                return margins.Left;
            }
        }

        /// <summary>
        /// 属性表示エリアのY座標を求めます。
        /// </summary>
        public virtual int Y
        {
            get
            {
                //ヘッダを印刷する場合はヘッダの高さとエリアの隙間の分だけ下げる。
                int printPageTop = margins.Top;
                // Example: Top 98, header height 40 and gap 8 give Y = 98 + 40 + 8 = 146; without
                // a header Y stays 98.
                if (parent.PrintHeader)
                {
                    printPageTop = margins.Top + parent.Header.Height + parent.AreaDistance;
                }
                return printPageTop;
            }
        }

        /// <summary>
        /// 属性データを表示する大枠の横幅
        /// </summary>
        public virtual int Width
        {
            get
            {
                return width;
            }
        }

        /// <summary>
        /// 属性データを表示する大枠の縦幅
        /// </summary>
        public virtual int Height
        {
            get
            {
                // 表示可能部分を計算する。
                int ret = height;
                //ヘッダ、フッタを印刷する場合は印刷可能エリアの高さからヘッダの高さを引いたものとする。
                if (parent.PrintHeader)
                {
                    // height is the full canvas height passed in by PrintLayouter; each printed
                    // band takes its own height plus one area gap, e.g. 631 - (40 + 8) - (21 + 8)
                    // = 554 with both bands on.
                    ret -= parent.Header.Height;
                    ret -= parent.AreaDistance;
                }
                // Footer is dereferenced only when PrintFooter is set, so it must exist by then.
                if (parent.PrintFooter)
                {
                    ret -= parent.Footer.Height;
                    ret -= parent.AreaDistance;
                }
                return ret;
            }
        }

        /// <summary>
        /// 属性データを表示する大枠と属性データの内部距離
        /// </summary>
        public virtual int InnerMargin
        {
            get
            {
                return innerMargin;
            }
        }

        /// <summary>
        /// 属性表示エリアのX座標にさらにマージンを加えたものを求めます。
        /// </summary>
        public virtual int InnerOffsetX
        {
            get
            {
                // Only the offset is returned, not X plus the offset; the point properties add X
                // themselves.
                return innerMargin;
            }
        }

        /// <summary>
        /// 属性表示エリアにY座標にさらにマージンを加えたものを求めます。
        /// </summary>
        public virtual int InnerOffsetY
        {
            get
            {
                // The vertical inset is half the horizontal one, with integer division, e.g. 8
                // gives 4 and 7 gives 3.
                return innerMargin / 2;
            }
        }

        /// <summary>
        /// 線のサンプル横幅
        /// </summary>
        public virtual int LineLen
        {
            get
            {
                return lineLen;
            }
        }

        /// <summary>
        /// バー名横幅
        /// </summary>
        public virtual int SignalNameLen
        {
            get
            {
                return signalLen;
            }
        }

        /// <summary>
        /// バー値横幅
        /// </summary>
        public virtual int ValueLen
        {
            get
            {
                return valueLen;
            }
        }

        /// <summary>
        /// 下限値横幅
        /// </summary>
        public virtual int MinLen
        {
            get
            {
                return minLen;
            }
        }

        /// <summary>
        /// 上限値横幅
        /// </summary>
        public virtual int MaxLen
        {
            get
            {
                return maxLen;
            }
        }

        /// <summary>
        /// 線のサンプルのポイント
        /// </summary>
        public virtual Point LineTypePoint
        {
            get
            {
                // First column starts one inset in from the block's corner; e.g. X 60 and inset 8
                // give 68.
                return new Point(this.X + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// バー名のポイント
        /// </summary>
        public virtual Point SignalNamePoint
        {
            get
            {
                // Continuing the example, LineLen 20 gives 68 + 20 + 8 = 96.
                return new Point(this.LineTypePoint.X + this.LineLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// バー値のポイント
        /// </summary>
        public virtual Point ValuePoint
        {
            get
            {
                // Starts after the signal name column; while signalLen is still zero this sits one
                // inset after SignalNamePoint.
                return new Point(this.SignalNamePoint.X + this.SignalNameLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// 上限値のポイント
        /// </summary>
        public virtual Point UpperPoint
        {
            get
            {
                // Virtual so a derived layout can insert a column before the upper limit, as
                // RealTimeMonitorLineInfoLayout does.
                return new Point(this.ValuePoint.X + this.ValueLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// 下限値のポイント
        /// </summary>
        public virtual Point LowerPoint
        {
            get
            {
                // Advances from UpperPoint by MaxLen, the upper-limit column width; through
                // virtual dispatch it follows any overridden UpperPoint.
                return new Point(this.UpperPoint.X + this.MaxLen + this.InnerOffsetX, this.Y + this.InnerOffsetY);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="margins"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="parent"></param>
        public LineInfoLayout(PrintMargin margins, int width, int height, PrintLayouter parent)
        {
            this.margins = margins;
            this.width = width;
            this.height = height;

            // ToInch takes hundredths of a millimetre, so 200 is 2 mm, about 7.9 hundredths of an
            // inch before the int conversion.
            this.innerMargin = PrintLayouter.ToInch(200);

            this.parent = parent;

            // 各項目の表示横幅を指定する。
            this.lineLen = PrintLayouter.ToInch(500);
            // signalLen is not set here, so it keeps its default of zero until SetLayoutXDetail
            // supplies it.
            this.valueLen = PrintLayouter.ToInch(1500);

            // 1000 is 10 mm for each limit column, about 39 hundredths of an inch.
            this.minLen = PrintLayouter.ToInch(1000);
            this.maxLen = PrintLayouter.ToInch(1000);
        }

        // 20200517 ST=5 フォントサイズ・印字内容の設定反映 
        /// <summary>
        /// LineInfoエリアのサイズを指定した文字サイズに基づいて決定し各ポイントを算出する
        /// </summary>
        /// <param name="width">LineInfoエリアの幅</param>
        /// <param name="lineLen">波形カラー部分</param>
        /// <param name="signalLen">信号名部分</param>
        /// <param name="valueLen">値部分</param>
        /// <param name="minLen">下限値部分</param>
        /// <param name="maxLen">上限値部分</param>
        public void SetLayoutXDetail(int width, int lineLen, int signalLen, int valueLen, int minLen, int maxLen)
        {
            // All values are taken as already converted display units; nothing is converted or
            // checked here, and Height still derives from the constructor's height.
            this.width = width;
            this.lineLen = lineLen;
            this.signalLen = signalLen;
            this.valueLen = valueLen;
            this.minLen = minLen;
            this.maxLen = maxLen;
        }
    }
}
