/*
 * Round-trips a bitmap through Base64 text of its PNG bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// ビットマップと文字列（PNG の Base64）の変換
    /// </summary>
    public static class BitmapUtil
    {
        public static string ConvertBitmapToString(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static Bitmap ConvertStringToBitmap(string text)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(text)))
            {
                // The Bitmap is copied from the loaded image, so it does not depend on the stream
                // disposed here. Text that is not valid Base64 throws FormatException.
                return new Bitmap(Image.FromStream(ms));
            }
        }
    }
}
