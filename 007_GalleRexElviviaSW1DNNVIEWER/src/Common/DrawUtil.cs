/*
 * Converts 0xRRGGBB integers to Color under two print switches, maps line-style numbers to GDI+
 * dash styles, formats sample values by data type and shortens strings to fit a width. The
 * monochrome and reverse switches are static, so they are shared by every caller and stay in
 * effect for all later drawing until set again. Monochrome is checked before reverse and wins when
 * both are on.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 描画のユーティリティ（色の変換、値の表示文字列、線種）
    /// </summary>
    public static class DrawUtil
    {
        /// <summary>値の表示桁数の最大</summary>
        public const int VALUE_DIGITS_MAX = 16;

        /// <summary>色の用途（モノクロ、反転時の変換先を決める）</summary>
        public enum ColorGroup { None, ForeColor, BackColor }

        /// <summary>
        /// While true, RgbToColor ignores the rgb value for the ForeColor and BackColor groups.
        /// </summary>
        private static bool monochrome;
        private static bool reverseColor;

        /// <summary>モノクロ描画（印刷用）：前景は黒、背景は白</summary>
        public static void SetMonochrome(bool value)
        {
            monochrome = value;
        }

        /// <summary>反転描画（印刷用）：色を反転する</summary>
        public static void SetReverseColor(bool value)
        {
            reverseColor = value;
        }

        /// <summary>0xRRGGBB の値を色にする（モノクロ、反転の設定を適用）</summary>
        public static Color RgbToColor(int rgb, ColorGroup group)
        {
            // ColorGroup.None colours are exempt from both switches, so they keep their real value
            // even when printing.
            if (monochrome && group != ColorGroup.None)
            {
                return group == ColorGroup.ForeColor ? Color.Black : Color.White;
            }
            // Only the low 24 bits are kept and alpha is forced to 255; with reverse on, 0x00FF00
            // becomes 0xFF00FF. Masking after ~ drops the inverted alpha byte, and unchecked lets
            // the 0xFF000000 literal become a negative int.
            return Color.FromArgb((reverseColor && group != ColorGroup.None ? ~rgb & 0xFFFFFF : rgb & 0xFFFFFF) | unchecked((int)0xFF000000));
        }

        /// <summary>反転した色を返す</summary>
        public static Color RgbToReverseColor(int rgb, ColorGroup group)
        {
            // Inverts first (0x102030 becomes 0xEFDFCF) and then applies RgbToColor's switches to
            // that value, including its own inversion when reverse is on.
            return RgbToColor(~rgb & 0xFFFFFF, group);
        }

        public static int ColorToRgb(Color color)
        {
            // Drops alpha, which undoes RgbToColor when neither switch applies.
            return color.ToArgb() & 0xFFFFFF;
        }

        /// <summary>補色</summary>
        public static Color GetComplementaryColor(Color color)
        {
            // The result's alpha is 255 whatever the input's alpha was.
            return Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>線種番号（0:実線 1:破線 2:点線 3:一点鎖線 4:二点鎖線）</summary>
        public static DashStyle GetLineStyle(int lineStyle)
        {
            // Numbers 0 to 4 match the DashStyle values Solid to DashDotDot; anything else,
            // including Custom (5) or a negative number, falls back to Solid.
            return lineStyle >= 0 && lineStyle <= (int)DashStyle.DashDotDot ? (DashStyle)lineStyle : DashStyle.Solid;
        }

        /// <summary>
        /// 重ね合わせ時の1信号あたりの高さの比（数値信号3、ビット信号1）
        /// </summary>
        public static void GetOneSignalDrawRatio(int height, int integerCount, int bitCount, out int integerRatio, out int bitRatio)
        {
            integerRatio = 3;
            bitRatio = 1;
        }

        /// <summary>
        /// データ型に応じた値の表示文字列（整数型は整数、実数型は有効桁数まで）
        /// </summary>
        public static string GetValueString(object value, Define.DATA_TYPE type)
        {
            // Every type goes through double first, and a null value converts to 0.
            double d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            switch (type)
            {
                case Define.DATA_TYPE.FLOAT:
                    // Narrowing back to float with 7 significant digits hides double noise: 0.1f
                    // shows as 0.1, not 0.100000001490116.
                    return ((float)d).ToString("G7", CultureInfo.InvariantCulture);
                case Define.DATA_TYPE.DOUBLE:
                    return d.ToString("G15", CultureInfo.InvariantCulture);
                default:
                    // Math.Round rounds halves to even by default, so 2.5 shows as 2 and 3.5 as 4.
                    return Math.Round(d).ToString("0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 領域の幅に収まらない文字列を "..." で切り詰める
        /// </summary>
        public static string AdjustStringLength(string text, Size size, Font font)
        {
            // Text that fits is returned unchanged. Otherwise one trailing character is removed at
            // a time and each candidate is measured with the ellipsis, so the cost grows with the
            // text length.
            if (TextRenderer.MeasureText(text, font).Width <= size.Width)
            {
                return text;
            }
            for (int len = text.Length - 1; len > 0; len--)
            {
                string s = text.Substring(0, len) + "...";
                if (TextRenderer.MeasureText(s, font).Width <= size.Width)
                {
                    return s;
                }
            }
            // Reached when even the first character plus the ellipsis is too wide, or the text has
            // one character. The lone ellipsis may itself be wider than the area.
            return "...";
        }
    }
}
