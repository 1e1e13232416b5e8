/*
 * A trend graph area that draws into an off-screen bitmap and copies that bitmap onto the control
 * when it paints. GDI+ drawing goes through GetGraphics onto the bitmap. In OpenGL mode,
 * SwapBuffer reads the rendered frame back into the same bitmap, so Paint shows the result of
 * either path. Resize replaces the bitmap at the new canvas size, and GetGraphics creates it if it
 * is missing.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using OpenTK.Graphics.OpenGL;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DrawUtil = GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// GraphDisplayArea の概要の説明です。
    /// </summary>
    public class GraphDisplayAreaForTimeInterval : AbstractGraphAreaForTimeInterval
    {
        private Bitmap graphImageBmp;

        /// <summary>
        /// OpenGLで描画するかのフラグを返します。
        /// </summary>
        protected override bool IsDrawOpenGL
        {
            get
            {
                // The application-wide flag is read on every access, so a change takes effect on
                // the next draw.
                return Program.ThisApplication.IsDrawOpenGL;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphDisplayAreaForTimeInterval()
        {
            // In design mode no Paint or Resize handlers are attached, so no bitmap is ever shown.
            if (DesignMode)
            {
                return;
            }

            // オブジェクトの paint イベントをコンストラクタにて宣言し、
            // ハンドラメソッド GraphDisplayArea_Paint を登録します。
            Paint += GraphDisplayArea_Paint;
            Resize += GraphDisplayArea_Resize;
        }

        /// <summary>
        /// Mono still hands the area a mouse move queued before it was hidden (going back to the
        /// equal-interval plot hides it and then releases its data); Windows gives a hidden control
        /// none, so a hidden area takes none here either.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Visible)
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Graphics オブジェクトを取得して返します。
        /// </summary>
        /// <returns>Graphics</returns>
        protected override Graphics GetGraphics()
        {
            // A canvas with zero width or height gives null because a Bitmap needs positive
            // dimensions, so callers must check for null, as ResetGraph does.
            if (CanvasWidth() < 1 || CanvasHeight() < 1)
            {
                 return null;
            }

            if (graphImageBmp == null)
            {
                // The bitmap is kept and reused, so successive draws build up on it until Resize
                // replaces it.
                graphImageBmp = new Bitmap(CanvasWidth(), CanvasHeight());
            }

            Graphics g = Graphics.FromImage(graphImageBmp);
            g.SmoothingMode = SmoothingMode.HighSpeed;
            return g;
        }

        /// <summary>
        /// グラフをクリアし背景色に塗りつぶす。
        /// </summary>
        /// <param name="backColorNum">int色指定値</param>
        protected override void ResetGraph(int backColorNum)
        {
            Graphics g = GetGraphics();
            if (g == null)
            {
                return;
            }

            g.Clear(DrawUtil.RgbToColor(backColorNum, DrawUtil.ColorGroup.BackColor));

            Dispose(g);
            ThisInvalidate();
        }

        /// <summary>
        /// GraphDisplayAreaオブジェクトをpaintした際に呼ばれるメソッド
        /// </summary>
        /// <param name="sender">イベントの発生源オブジェクト</param>
        /// <param name="e">イベントデータを格納するPaintEventArgsオブジェクト</param>
        private void GraphDisplayArea_Paint(object sender, PaintEventArgs e)
        {
            if (graphImageBmp != null)
            {
                try
                {
                    // The bitmap is drawn at the origin at its own size, without being scaled to
                    // the control.
                    e.Graphics.DrawImage(graphImageBmp, 0, 0, graphImageBmp.Width, graphImageBmp.Height);
                }
                catch
                {
                    // IgnoreError
                }
            }
        }

        /// <summary>画面サイズ変更時発生する</summary>
        /// <param name="sender">イベントの発生源オブジェクト</param>
        /// <param name="e">イベントデータを格納したオブジェクト</param>
        private void GraphDisplayArea_Resize(object sender, EventArgs e)
        {
            try
            {
                if (graphImageBmp != null)
                {
                    graphImageBmp.Dispose();
                }
                // A zero-sized canvas skips creating a new bitmap, because a Bitmap needs positive
                // width and height.
                if (CanvasWidth() > 0 && CanvasHeight() > 0)
                {
                    graphImageBmp = new Bitmap(CanvasWidth(), CanvasHeight());
                }
            }
            catch
            {
                // IgnoreError
            }
        }

        /// <summary>SwapBuffer処理</summary>
        protected override void SwapBuffer()
        {
            try
            {
                // The buffers are swapped first, so the front buffer read below holds the frame
                // that was just rendered.
                glControl.SwapBuffers();

                // Without a bitmap, for example when the canvas has zero size, there is nowhere to
                // copy the frame.
                if (graphImageBmp == null)
                {
                    return;
                }

                BitmapData bmpdata = null;
                // ピクセルデータをビットマップにロックする
                bmpdata = graphImageBmp.LockBits(new Rectangle(0, 0, graphImageBmp.Width, graphImageBmp.Height), ImageLockMode.WriteOnly, graphImageBmp.PixelFormat);

                // スワップバッファ後の画面をglViewer用のbitmapに描画
                GL.ReadBuffer(ReadBufferMode.Front);
                GL.ReadPixels(0, 0, graphImageBmp.Width, graphImageBmp.Height, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, bmpdata.Scan0);

                // ロックを解除
                graphImageBmp.UnlockBits(bmpdata);
            }
            catch (Exception)
            {
            }
        }
    }
}
