/*
 * Builds a 32x12 legend sample: a 2-pixel line across the middle in the given colour and style, on
 * a transparent background. An invalid style number draws a solid line. The caller owns the
 * returned Bitmap and must dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 凡例の線種見本の画像
    /// </summary>
    public static class ImageUtil
    {
        public static Bitmap GetLineImage(int lineStyle, Color color)
        {
            Bitmap image = new Bitmap(32, 12);
            using (Graphics g = Graphics.FromImage(image))
            using (Pen pen = new Pen(color, 2))
            {
                pen.DashStyle = DrawUtil.GetLineStyle(lineStyle);
                g.DrawLine(pen, 0, image.Height / 2, image.Width, image.Height / 2);
            }
            return image;
        }
    }
}
