/*
 * Renders the time-interval trend graph onto a caller-supplied Graphics, such as a print page,
 * instead of onto a window. It takes the graph state from an existing area through Copy, and then
 * redirects the base class's drawing hooks: a fixed canvas size and origin, a Graphics whose clip
 * is reset, and no disposal or repaint. The caller should set the size and origin before drawing,
 * because the base drawing reads them through CanvasWidth, CanvasHeight and the global offsets.
 * Date labels at both ends and a centred footer are drawn relative to that origin.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
#region GraphPrintAreaForTimeInterval

    public class GraphPrintAreaForTimeInterval :AbstractGraphAreaForTimeInterval
    {
        /// <summary>
        /// Graphics オブジェクト
        /// </summary>
        private Graphics graphics;

        /// <summary>
        /// Region オブジェクト
        /// </summary>
        private static Region infiniteRegion;

        /// <summary>
        /// スタティックコンストラクタ
        /// </summary>
        static GraphPrintAreaForTimeInterval()
        {
            // One infinite region is shared by all instances and assigned as the clip on every
            // GetGraphics call.
            infiniteRegion = new Region();
            // MakeInfinite turns the region into one that covers every point, so using it as the
            // clip removes any clipping left by earlier drawing.
            infiniteRegion.MakeInfinite();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src"></param>
        /// <param name="g"></param>
        /// <param name="graphInfoMap"></param>
        public GraphPrintAreaForTimeInterval(
            AbstractGraphAreaForTimeInterval src,
            Graphics g,
            System.Collections.Generic.Dictionary<string, GraphInfo> graphInfoMap
        )
        {
            // The graph state is copied from the source area first, and the target Graphics is
            // stored after that.
            this.Copy(src);
            graphics = g;
        }

        /// <summary>
        /// Graphicsオブジェクトを作成する
        /// </summary>
        /// <returns></returns>
        protected override Graphics GetGraphics()
        {
            // The clip is reset on each call, so a clip set by one drawing step does not limit the
            // next one.
            graphics.Clip = infiniteRegion;
            // The same Graphics instance is returned every time; the empty Dispose override below
            // keeps base-class code from disposing it between steps.
            return graphics;
        }

        /// <summary>
        /// グラフ領域のバックグラウンドをクリアする
        /// </summary>
        /// <param name="backColorNum"></param>
        protected override void ResetGraph(int backColorNum)
        {
            Graphics g = GetGraphics();
            if( g == null )
            {
                return;
            }
            // The background rectangle starts at the canvas origin and spans the canvas size. For
            // example, origin (40, 60) with the default 1000 x 800 canvas fills x 40..1040 and y
            // 60..860.
            int left = GetGlobalOffsetX();
            int top = GetGlobalOffsetY();
            int width = CanvasWidth();
            int height = CanvasHeight();
            SolidBrush brush = new SolidBrush(DrawUtil.RgbToColor(backColorNum,
                                                                  DrawUtil.ColorGroup.BackColor));

            g.FillRectangle(brush, left, top, width, height);
            // Only the brush created here is disposed; the Graphics stays open for the drawing
            // that follows.
            brush.Dispose();            
        }

        /// <summary>
        /// Graphicsオブジェクトを破棄する
        /// </summary>
        /// <param name="g"></param>
        protected override void Dispose(Graphics g)
        {
        }

        /// <summary>
        /// 再描画を要求する
        /// </summary>
        protected override void ThisInvalidate()
        {
        }

        /// <summary>
        /// Canvasサイズをセット
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public void SetCanvasSize(int w, int h)
        {
            // These values take effect the next time the base class reads CanvasWidth or
            // CanvasHeight, so set them before drawing.
            canvasWidth = w;
            canvasHeight = h;
        }

        /// <summary>
        /// Canvasサイズ:横の値を取得するメソッド
        /// </summary>
        protected override int CanvasWidth()
        {
            return this.canvasWidth;
        }

        /// <summary>
        /// Canvasサイズ:縦の値を取得するメソッド
        /// </summary>
        protected override int CanvasHeight()
        {
            return this.canvasHeight;
        }

        /// <summary>
        /// Canvasサイズ:横の値を格納するメンバ変数
        /// </summary>
        private int canvasWidth = 1000;

        /// <summary>
        /// Canvasサイズ:縦の値を格納するメンバ変数
        /// </summary>
        private int canvasHeight = 800;

        /// <summary>
        /// Canvas表示原点:横の値を格納するメンバ変数
        /// </summary>
        private int canvasOffsetX;

        /// <summary>
        /// Canvas表示原点:縦の値を格納するメンバ変数
        /// </summary>
        private int canvasOffsetY;

        /// <summary>
        /// Canvas表示原点をセット
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetCanvasOrigin(int x, int y)
        {
            // The origin is stored as given, but the base margins are shifted cumulatively. For
            // example, leftOffset 10 and rightOffset 10 with x = 50 become 60 and -40, and a
            // second call with 50 shifts them again to 110 and -90.
            canvasOffsetX = x;
            canvasOffsetY = y;
            leftOffset += x;
            rightOffset -= x;
            topOffset += y;
            bottomOffset -= y;
        }

        /// <summary>
        /// Canvasの表示原点:横の値を返すメソッド
        /// </summary>
        /// <returns></returns>
        protected override int GetGlobalOffsetX()
        {
            return canvasOffsetX;
        }

        /// <summary>
        /// Canvasの表示原点:縦の値を返すメソッド
        /// </summary>
        /// <returns></returns>
        protected override int GetGlobalOffsetY()
        {
            return canvasOffsetY;
        }

        /// <summary>
        /// グラフ領域の範囲日時を描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="y"></param>
        /// <param name="groupSetting"></param>
        /// <param name="graphPlotInfoManagerForTI"></param>
        protected override void DrawDateTime(Graphics g, Font font, Brush brush, float y
            , GroupSetting groupSetting
            , GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI)
        {
            // The labels are placed 10 units below the y that the base class passes in.
            y += 10;

            // The start label begins 5 units inside the left edge of the canvas. With origin 100
            // and width 1000, the start label starts at x 105 and the end label ends at x 1097.
            int x = GetGlobalOffsetX() + 5;

            // The start and end labels show the displayed minimum and maximum times from the plot
            // manager, not the full range of the data.
            DateTime dtPos = graphPlotInfoManagerForTI.MinDispDateTime;
            // 開始値（左側の値）を描画
            DrawDateTimeFromLeft(g, font, brush, dtPos, x, (int)(y));

            // グラフ領域の時間のスパン-X軸の＋表示方向の右側の日付と時間を表示
            dtPos = graphPlotInfoManagerForTI.MaxDispDateTime;
            // 終了値（右側の値）を描画
            DrawDateTimeFromRight(
                            g, font, brush, dtPos,
                            GetGlobalOffsetX() + CanvasWidth() - 3,          // 右余白
                            (int)(y));

        }

        /// <summary>
        /// 範囲形式の文字列表示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="y"></param>
        protected override void DrawFooterPlotFormat(Graphics g, Font font, Brush brush, float y)
        {
            y += 10;

            // The text is measured so that it can be centred horizontally on the canvas.
            SizeF sz1 = g.MeasureString(Properties.Resources.VIEWER_PLOT_FORMAT_TIME_INTERVAL, font);

            // Half the canvas width minus half the text width centres the footer. For example,
            // origin 0, width 1000 and text width 120 give x1 = 440.
            int x1 = GetGlobalOffsetX() + canvasWidth / 2
                        - (int)(sz1.Width / 2);

            // 範囲形式の文字列表示
            g.DrawString(Properties.Resources.VIEWER_PLOT_FORMAT_TIME_INTERVAL, font, brush, (float)x1, (float)y);
        }

        /// <summary>
        /// グラフ左側に日時を表示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="dt"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DrawDateTimeFromLeft(
            Graphics g, Font font,
            Brush brush,
            DateTime dt,
            int x, int y)
        {
            // Viewerと表示を合わせる
            string str;
            {
                // 表示内容を編集する ---- M/d(ddd) h:mm:ss.fff
                str = DateUtil.MakeDateTimeStringWithMillisecond(dt);
            }

            //文字サイズ取得
            SizeF sz1 = g.MeasureString(str, font);

            //日時文字列描画
            g.DrawString(str, font, brush, x, y);

            //枠作成
            Pen pen = new Pen(brush, 1.0f);
            // The frame uses the measured size truncated to whole units, so it can be up to a unit
            // smaller than the text; it is stroked with the same brush as the text.
            g.DrawRectangle(pen, x, y, (int)(sz1.Width), (int)(sz1.Height));
            pen.Dispose();
        }

        /// <summary>
        /// グラフ右側に日時を表示
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="dt"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void DrawDateTimeFromRight(
            Graphics g, Font font,
            Brush brush,
            DateTime dt,
            int x, int y)
        {
            // Viewerと表示を合わせる
            string str;
            {
                // 表示内容を編集する ---- M/d(ddd) h:mm:ss.fff
                str = DateUtil.MakeDateTimeStringWithMillisecond(dt);
            }

            //文字サイズ取得
            SizeF sz1 = g.MeasureString(str, font);

            //日時文字列描画
            g.DrawString(str, font, brush, x - (int)(sz1.Width), y);

            //枠作成
            Pen pen = new Pen(brush, 1.0f);
            // The text and its frame are shifted left by the measured width so that they end at x.
            // For example, x 1097 and width 150.6 give a start of 947, because the width is
            // truncated to 150.
            g.DrawRectangle(pen, x - (int)(sz1.Width), y, (int)(sz1.Width), (int)(sz1.Height));
            pen.Dispose();
        }
    }
#endregion           
}
