/*
 * Holds the print options and turns paper size, margins and mode flags into a landscape page
 * layout made of a header, a line-information block, a footer and the graph area between them. The
 * constructor sets fonts and default sizes through the overridable SetupParameter.
 * SetPrinterMargin, and the IsChainFile, IsRealTimeMonitor and IsShowMultiCursor flags, should be
 * set before SetPageSettings, because CalcPrintableArea reads them when it fixes the canvas size
 * and band heights and builds the three layout objects. The graph area properties and
 * LineInfoLayout read PrintHeader, PrintFooter and PrintLineInfo when asked, so those flags can
 * change later. Sizes are in display units, hundredths of an inch, converted from hundredths of a
 * millimetre by ToInch.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
    /// <summary>
    /// 印刷レイアウト
    /// </summary>
    public class PrintLayouter
    {
        private PrintDocument printDocument;
        private bool printHeader;
        private bool printLineInfo;
        private bool printFooter;

        /// <summary>
        /// 印刷対象紙サイズ
        /// </summary>
        protected PaperSize pageSize;
        /// <summary>
        /// 印刷マージン
        /// </summary>
        protected PrintMargin margins;

        private bool isShowMultiCursor;
        private PrintDetailInfo printDetailInfo;
        private bool isChainFile;
        private bool isRealTimeMonitor;

        /// <summary>
        /// ヘッダ印刷有無
        /// </summary>
        public bool PrintHeader
        {
            set
            {
                printHeader = value;
            }
            get
            {
                return printHeader;
            }
        }

        /// <summary>
        /// バーごとの情報印刷有無
        /// </summary>
        public bool PrintLineInfo
        {
            set
            {
                printLineInfo = value;
            }
            get
            {
                return printLineInfo;
            }
        }

        /// <summary>
        /// フッタ印刷有無
        /// </summary>
        public bool PrintFooter
        {
            set
            {
                printFooter = value;
            }
            get
            {
                return printFooter;
            }
        }

        /// <summary>
        /// マージンセット
        /// </summary>
        /// <param name="margins"></param>
        public void SetPrinterMargin(PrintMargin margins, bool printing, int hardMarginX, int hardMarginY)
        {
            // Each margin setting is treated as millimetres, scaled to hundredths of a millimetre
            // and widened by 15 mm before conversion; e.g. Left 10 gives 1000 + 1500 = 2500, 25
            // mm, about 98 hundredths of an inch.
            this.margins = new PrintMargin(
                ToInch(margins.Left * 100 + 1500),
                ToInch(margins.Right * 100 + 1500),
                ToInch(margins.Top * 100 + 1500),
                ToInch(margins.Bottom * 100 + 1500));
            // ハードウェアマージン分考慮
            if (printing)
            {
                // Left and Top shrink by the hardware margins while Right and Bottom grow by the
                // same amounts, so the drawing area shifts toward the origin but Left + Right and
                // Top + Bottom, and with them the canvas size, stay unchanged.
                this.margins.Left -= hardMarginX;
                this.margins.Right += hardMarginX;
                this.margins.Top -= hardMarginY;
                this.margins.Bottom += hardMarginY;
            }
        }

        // マルチカーソル印刷の設定を追加
        /// <summary>
        /// マルチカーソルを印刷するか
        /// </summary>
        public bool IsShowMultiCursor
        {
            set
            {
                isShowMultiCursor = value;
            }
            get
            {
                return isShowMultiCursor;
            }
        }

        /// <summary>
        /// 印刷設定(詳細)情報
        /// </summary>
        public PrintDetailInfo PrintDetailInfo
        {
            set
            {
                printDetailInfo = value;
            }
            get
            {
                return printDetailInfo;
            }
        }

        /// <summary>
        /// チェインモードファイルか
        /// </summary>
        public bool IsChainFile
        {
            set
            {
                isChainFile = value;
            }
            get
            {
                return isChainFile;
            }
        }

        /// <summary>
        /// リアルタイムモニタか
        /// </summary>
        public bool IsRealTimeMonitor
        {
            set
            {
                isRealTimeMonitor = value;
            }
            get
            {
                return isRealTimeMonitor;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="printDocument"></param>
        public PrintLayouter(PrintDocument printDocument)
        {
            this.printDocument = printDocument;
            // SetupParameter is virtual, so an override in a derived class runs here, before that
            // class's own constructor body.
            SetupParameter();
        }

        /// <summary>
        /// 印刷レイアウト初期処理
        /// </summary>
        public void Setup()
        {
            // CalcPrintableArea relies on this landscape setting when it swaps the paper's width
            // and height.
            printDocument.DefaultPageSettings.Landscape = true;
        }

        /// <summary>
        /// ページ設定
        /// </summary>
        /// <param name="ps"></param>
        public void SetPageSettings(PageSettings ps)
        {
            // PaperSize is in hundredths of an inch, the same display unit that ToInch produces.
            pageSize = ps.PaperSize;

            // Rebuilds the canvas, band heights and all three layout objects, so Header, LineInfo
            // and Footer are only available after this call.
            CalcPrintableArea();
        }

        #region パラメータセット処理
        // パラメータのセットを別メソッドに切り出し (派生クラスでのオーバーライド用)
        protected virtual void SetupParameter()
        {
            largeFont = new Font(Resources.VIEWER_DEFAULT_FONT, 12);
            mediumFont = new Font(Resources.VIEWER_DEFAULT_FONT, 8);
            focusMediumFont = new Font(Resources.VIEWER_DEFAULT_FONT, 8, FontStyle.Bold | FontStyle.Underline);
            headerFont = new Font(Resources.VIEWER_DEFAULT_FONT, 8);
            footerFont = new Font(Resources.VIEWER_DEFAULT_FONT, 8);
            // One text line plus a 2 mm gap above and below; CalcPrintableArea replaces this with
            // a mode-dependent value.
            headerHeight = headerFont.Height + ToInch(200) * 2;
            // 7600 hundredths of a millimetre is 76 mm for the line-information block's default
            // width.
            lineInfoWidth = ToInch(7600);
            footerHeight = footerFont.Height + ToInch(200) * 2;
            areaDistance = ToInch(200);
        }
        #endregion

        /// <summary>
        /// ここからOnPrintPageで使用するパラメータ
        /// </summary>
        private Font largeFont;
        /// <summary>
        /// 大規模フォント
        /// </summary>
        public Font LargeFont { get { return largeFont; } }

        private Font mediumFont;
        /// <summary>
        /// 中規模フォント
        /// </summary>
        public Font MediumFont { get { return mediumFont; } }
        // フォント 太字 
        private Font focusMediumFont;
        /// <summary>
        /// 中規模フォント(フォーカスあり)
        /// </summary>
        public Font FocusMediumFont { get { return focusMediumFont; } }

        /// <summary>
        /// 波形ファイル名等(ヘッダ)
        /// </summary>
        protected Font headerFont;
        public Font HeaderFont { get { return headerFont; } }

        /// <summary>
        /// フッタ
        /// </summary>
        protected Font footerFont;
        public Font FooterFont { get { return footerFont; } }

        /// <summary>
        /// 全体の横幅
        /// </summary>
        protected int canvasWidth;
        public int CanvasWidth { get { return canvasWidth; } }

        /// <summary>
        /// 全体の縦幅
        /// </summary>
        protected int canvasHeight;
        public int CanvasHeight { get { return canvasHeight; } }

        /// <summary>
        /// エリアとエリアの隙間
        /// </summary>
        private int areaDistance;
        public int AreaDistance { get { return areaDistance; } }

        // エリアごとの幅・高さ

        /// <summary>
        /// ヘッダ高さ。
        /// </summary>
        protected int headerHeight;
        protected HeaderLayout headerLayout;


        /// <summary>
        /// インフォメーション幅。
        /// </summary>
        protected int lineInfoWidth;
        protected LineInfoLayout lineInfoLayout;

        /// <summary>
        /// フッタ高さ。
        /// </summary>
        protected int footerHeight;
        protected FooterLayout footerLayout;


        /// <summary>
        /// 用紙サイズを元に印刷可能範囲を作成します。
        /// </summary>
        /*
         * 紙をヨコにする設定がActiveとする。
         * そのため、ここでヨコ:縦とする。
         */
        protected virtual void CalcPrintableArea()
        {
            // Landscape use swaps the paper sides: A4 at 827 by 1169 with 98 on every margin gives
            // a canvas 1169 - 196 = 973 wide and 827 - 196 = 631 high.
            canvasWidth = pageSize.Height - margins.Left - margins.Right;
            canvasHeight = pageSize.Width - margins.Top - margins.Bottom;

            // ヘッダ高さ
            if (IsChainFile)
            {
                // チェインモードはスタート日時、トレンド最大日時、切出位置開始日時、終了日時の計4行。
                headerHeight = headerFont.Height * 4 + (ToInch(200) * 4);
            }
            else if (IsRealTimeMonitor)
            {
                // リアルタイムモニタはニーモニックとタイトルの計2行。
                headerHeight = headerFont.Height * 2 + (ToInch(200) * 2);
            }
            else
            {
                // 上記以外は開始日時、終了、切出位置開始日時の計3行。
                headerHeight = headerFont.Height * 3 + (ToInch(200) * 3);
            }

            // フッタ高さ
            if (IsShowMultiCursor)
            {
                // マルチカーソルを含む。フッタ行2行+マルチカーソル3行(ヘッダ+時刻+マルチカーソル記号)
                footerHeight = footerFont.Height * 3 + (ToInch(200) * 4);
            }
            else
            {
                // フッタのみ
                footerHeight = footerFont.Height + (ToInch(200) * 2);
            }

            // headerHeight is four, two or three header-font lines (chain file, real-time monitor,
            // otherwise), each with a 2 mm gap, e.g. 13 * 4 + 8 * 4 = 84 for a chain file;
            // footerHeight is three lines with four gaps when multi-cursor is shown, otherwise one
            // line with two gaps.
            headerLayout = new HeaderLayout(this.margins, this.canvasWidth, this.headerHeight);
            // The block takes the whole canvas height here; LineInfoLayout.Height subtracts the
            // header and footer itself.
            lineInfoLayout = new LineInfoLayout(this.margins, this.lineInfoWidth, this.canvasHeight, this);
            footerLayout = new FooterLayout(this.margins, this.canvasWidth, this.footerHeight, this);

        }

        /// <summary>
        /// ヘッダ
        /// </summary>
        public HeaderLayout Header { get { return headerLayout; } }

        /// <summary>
        /// インフォメーション
        /// </summary>
        public LineInfoLayout LineInfo { get { return lineInfoLayout; } }

        /// <summary>
        /// グラフエリアの横幅
        /// </summary>
        public int GraphAreaWidth
        {
            get
            {
                if (PrintLineInfo)
                {
                    // The graph sits to the right of the line-information block with one area gap
                    // between them; e.g. 973 - 300 - 8 = 665.
                    return canvasWidth - LineInfo.Width - areaDistance;
                }

                return canvasWidth;
            }
        }

        /// <summary>
        /// グラフエリアの縦幅
        /// </summary>
        public int GraphAreaHeight
        {
            get
            {
                int ret = canvasHeight;
                if (PrintHeader)
                {
                    // Mirrors LineInfoLayout.Height so the graph and the line-information block
                    // span the same vertical band.
                    ret -= Header.Height + areaDistance;
                }
                if (PrintFooter)
                {
                    ret -= footerHeight + areaDistance;
                }
                return ret;
            }
        }

        /// <summary>
        /// グラフエリアのX座標の起点
        /// </summary>
        public int GraphAreaOriginX
        {
            get
            {
                if (PrintLineInfo)
                {
                    // Matches the width taken off in GraphAreaWidth, so the graph's right edge
                    // stays at the canvas edge.
                    return margins.Left + LineInfo.Width + areaDistance;
                }
                return margins.Left;
            }
        }

        /// <summary>
        /// グラフエリアのY座標の起点
        /// </summary>
        public int GraphAreaOriginY
        {
            get
            {
                int ret = margins.Top;
                if (PrintHeader)
                {
                    // Same vertical start as LineInfoLayout.Y.
                    ret += (Header.Height + areaDistance);
                }
                return ret;
            }
        }

        /// <summary>
        /// フッタ
        /// </summary>
        public FooterLayout Footer { get { return footerLayout; } }

        /// <summary>
        /// ミリをポイントに変換します
        /// </summary>
        /// <param name="milli"></param>
        /// <returns></returns>
        public static int ToPoint(int milli)
        {
            // Display units are hundredths of an inch and a point is 1/72 inch, so ToPoint(2540),
            // 25.4 mm, gives 100 and then 100 * 72 / 100 = 72; integer division drops fractions.
            int inch = ToInch(milli);
            int point = (inch * 72) / 100;
            return point;
        }

        /// <summary>
        /// ミリを単位に変換します
        /// </summary>
        /// <param name="milli"></param>
        /// <returns></returns>
        public static int ToInch(int milli)
        {
            // The argument is in hundredths of a millimetre and the result in display units,
            // hundredths of an inch; e.g. 2540 gives 100.
            int inch =
                (int)PrinterUnitConvert.Convert(milli, PrinterUnit.HundredthsOfAMillimeter, PrinterUnit.Display);

            return inch;
        }

        /// <summary>
        /// 単位をミリに変換します
        /// </summary>
        /// <param name="inch"></param>
        /// <returns></returns>
        public static int ToMilli(int inch)
        {
            // Inverse of ToInch; the two int conversions can make a round trip differ slightly
            // from the start value.
            int milli =
                (int)PrinterUnitConvert.Convert(inch, PrinterUnit.Display, PrinterUnit.HundredthsOfAMillimeter);

            return milli;
        }

        /// <summary>
        /// 印刷対象設定が正常かどうかを確認する
        /// </summary>
        /// <returns></returns>
        public bool IsInvalid()
        {
            // Returns true when printing cannot go ahead: no document, no default page settings or
            // no paper size.
            if (printDocument == null)
            {
                return true;
            }

            if (printDocument.DefaultPageSettings == null)
            {
                return true;
            }

            if (printDocument.DefaultPageSettings.PaperSize == null)
            {
                return true;
            }

            PaperSize ps = printDocument.DefaultPageSettings.PaperSize;

            // Only custom paper is checked for zero dimensions; standard kinds are accepted as
            // they are.
            if (ps.Kind == PaperKind.Custom)
            {
                if (ps.Height == 0 || ps.Width == 0)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
