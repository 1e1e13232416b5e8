/*
 * Draws a sample of a line style on a bitmap: the background is filled with BackColor and a
 * horizontal line is drawn with a 2-pixel pen in the given colour and dash style. The line's
 * endpoints are fixed at construction, so each call varies only colour and dash.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// イメージクラスとビットマップクラスのラッパー
    /// </summary>
    public class MakeImage
    {
        private readonly int imageWidth;
        private readonly int imageHeight;
        private readonly Point[] linePoints;

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        /// <summary>
        /// デフォルトイメージサイズ(16x16Pixel)で初期化
        /// </summary>
        public MakeImage() : this(16, 16) { }

        /// <summary>
        /// ARGB value 0 is fully transparent black, so by default only the line shows.
        /// </summary>
        private Color backColor = Color.FromArgb(0);

        /// <summary>
        /// 指定サイズで初期化
        /// </summary>
        public MakeImage(int width, int height)
        {
            this.imageWidth = width;
            this.imageHeight = height;

            this.linePoints = new Point[2];
            // The line spans the full width at the vertical middle, for example (0,8) to (15,8) at
            // 16x16; integer division rounds odd heights down.
            this.linePoints[0] = new Point(0, this.imageHeight / 2);
            this.linePoints[1] = new Point(this.imageWidth - 1, this.imageHeight / 2);
        }

        /// <summary>
        /// 引数に与えた色をもとに、単ペン作成
        /// </summary>
        /// <param name="dashStyle">DashStyle</param>
        /// <param name="lineColor">線の色</param>
        /// <returns>ビットマップ</returns>
        public Bitmap MakeLineImage(DashStyle dashStyle, Color lineColor)
        {
            // A zero dimension gives null. Other invalid sizes make the Bitmap constructor throw,
            // which also ends in null.
            if (this.imageWidth == 0 ||
                this.imageHeight == 0)
            {
                return null;
            }

            try
            {
                Bitmap lineBmp = new Bitmap(this.imageWidth, this.imageHeight);

                using (Graphics g = Graphics.FromImage(lineBmp))
                {
                    using (Pen p = new Pen(lineColor, 2))
                    {
                        p.DashStyle = dashStyle;
                        g.Clear(this.BackColor);
                        g.DrawLines(p, this.linePoints);
                    }
                }

                // The bitmap is returned undisposed, so the caller owns it.
                return lineBmp;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
