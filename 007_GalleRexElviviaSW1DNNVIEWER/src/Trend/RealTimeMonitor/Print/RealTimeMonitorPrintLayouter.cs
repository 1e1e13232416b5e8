/*
 * Uses the base page layout but swaps in the real-time monitor line-information layout with its
 * extra data-type column each time the printable area is recomputed; header and footer layouts and
 * all sizes stay as the base class computes them.
 */
using System.Drawing.Printing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Print
{
    public class RealTimeMonitorPrintLayouter : PrintLayouter
    {

        public RealTimeMonitorPrintLayouter(PrintDocument printDocument)
            : base(printDocument)
        {

        }

        // 20200517 ST=5 フォントサイズの設定反映 
        /// <summary>
        /// 用紙サイズを元に印刷可能範囲を作成します。
        /// </summary>
        /*
         * 紙をヨコにする設定がActiveとする。
         * そのため、ここでヨコ:縦とする。
         */
        protected override void CalcPrintableArea()
        {
            // The base first builds all three layouts; only the line-information one is then
            // replaced, using the same margins, width and canvas height.
            base.CalcPrintableArea();
            // RealTimeMonitorの場合（ステータス・データタイプ列の追加）
            lineInfoLayout = new RealTimeMonitorLineInfoLayout(
                this.margins, this.lineInfoWidth, this.canvasHeight, this);

        }

        //パラメータのセットを別メソッドに切り出し (派生クラスでのオーバーライド用)
        protected override void SetupParameter()
        {
            // Adds nothing; fonts and default sizes are exactly those of the base class.
            base.SetupParameter();
        }
    }
}
