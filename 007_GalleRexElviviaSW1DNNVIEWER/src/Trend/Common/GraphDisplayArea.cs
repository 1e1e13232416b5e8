/*
 * Keeps an offscreen bitmap the size of the canvas, which GDI+ drawing goes into and which the
 * Paint handler copies onto the control. GetGraphics creates the bitmap on first use and returns a
 * Graphics over it, or null when the canvas has no area. ResetGraph fills the bitmap with a
 * background color and then calls ThisInvalidate. Resize replaces the bitmap with one of the new
 * size. After OpenGL drawing, SwapBuffer reads the presented frame into the same bitmap, so Paint
 * shows either kind of drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using OpenTK.Graphics.OpenGL;
using Bitmap = System.Drawing.Bitmap;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    public class GraphDisplayArea : AbstractGraphArea
    {
        Bitmap graphImageBmp = null;

        protected override bool IsDrawOpenGL { get { return Program.ThisApplication.IsDrawOpenGL; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphDisplayArea()
        {
            // In design mode no handlers are attached, so the designer never allocates or paints
            // the bitmap.
            if (this.DesignMode)
                return;

            this.Paint += GraphDisplayArea_Paint;
            this.Resize += GraphDisplayArea_Resize;
        }

        protected override Graphics GetGraphics()
        {
            // A bitmap with zero width or height cannot be created, so callers get null and must
            // check for it, as ResetGraph does.
            if (CanvasWidth() < 1 || CanvasHeight() < 1)
                return null;

            if (graphImageBmp == null)
                graphImageBmp = new Bitmap(CanvasWidth(), CanvasHeight());

            Graphics dc = Graphics.FromImage(graphImageBmp);
            dc.SmoothingMode = SmoothingMode.HighSpeed;   //アンチエイリアスをOFF

            return dc;

        }

        protected override void ResetGraph(int backColorNum)
        {
            Graphics dc = GetGraphics();
            if (dc == null) return;
            dc.Clear(DrawUtil.RgbToColor(backColorNum, DrawUtil.ColorGroup.BackColor));
            Dispose(dc);

            ThisInvalidate();
        }

        void GraphDisplayArea_Paint(object sender, PaintEventArgs e)
        {
            if (graphImageBmp != null)
                try
                {
                    // Any exception from the copy is swallowed, so that frame is left unpainted.
                    e.Graphics.DrawImage(graphImageBmp, 0, 0, graphImageBmp.Width, graphImageBmp.Height);
                }
                catch (Exception)
                {
                }
        }

        void GraphDisplayArea_Resize(object sender, EventArgs e)
        {
            try
            {
                if (graphImageBmp != null)
                    graphImageBmp.Dispose();
                // The contents of the old bitmap are not carried over, so the graph has to be
                // drawn again after a resize.
                if (CanvasWidth() > 0 && CanvasHeight() > 0)
                    graphImageBmp = new Bitmap(CanvasWidth(), CanvasHeight());

            }
            catch
            {
            }
        }

        protected override void SwapBuffer()
        {
            try
            {
                glControl.SwapBuffers();
                if (graphImageBmp == null) return;

                System.Drawing.Imaging.BitmapData data = null;
                data = graphImageBmp.LockBits(new System.Drawing.Rectangle(0, 0, graphImageBmp.Width, graphImageBmp.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, graphImageBmp.PixelFormat);

                // Reading the front buffer after the swap gets the frame just presented. Pixels
                // are written straight into the locked bitmap memory as BGRA bytes, which is how a
                // default 32-bit ARGB Bitmap is laid out.
                GL.ReadBuffer(ReadBufferMode.Front);
                GL.ReadPixels(0, 0, graphImageBmp.Width, graphImageBmp.Height, PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);//opengl描画再取得

                graphImageBmp.UnlockBits(data);
            }
            catch (Exception)
            {
            }


        }
    }
}
