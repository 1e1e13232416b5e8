/*
 * Integer text box that parses decimal or hexadecimal text and checks it against the inclusive
 * range Min to Max, returning FormatErr or RangeErr.
 */
using System;
using System.Globalization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// 整数入力テキストボックス（10進 / 16進、範囲 Min～Max）。
    /// </summary>
    public class CustomIntegerTextBox : CustomTextBox
    {
        public DeviceType DeviceType { get; set; }
        public bool IsEnableHex { get; set; }
        public long Min { get; set; }
        public long Max { get; set; }

        protected override CommonChecker.ErrCheckNum CheckText(string text)
        {
            long value;
            if (this.IsEnableHex)
            {
                // Hex text takes no sign or prefix: "1A" parses, but "0x1A" and "-1" fail.
                if (!long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
                {
                    return CommonChecker.ErrCheckNum.FormatErr;
                }
                // 16進の入力はデバイスのビット幅で2の補数として読む
                if (this.DeviceType == DeviceType.IntType && value <= ushort.MaxValue)
                {
                    // For a word device, "FFFF" reads as 65535 and becomes -1, and "8000" becomes
                    // -32768; text above FFFF keeps its unsigned value.
                    value = (short)value;
                }
                else if (this.DeviceType == DeviceType.DWordType && value <= uint.MaxValue)
                {
                    // In the same way, "FFFFFFFF" becomes -1 for a double-word device.
                    value = (int)value;
                }
            }
            else if (!long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                // Decimal input allows only a leading sign, so spaces or thousands separators give
                // FormatErr.
                return CommonChecker.ErrCheckNum.FormatErr;
            }
            return (value < this.Min || value > this.Max) ? CommonChecker.ErrCheckNum.RangeErr : CommonChecker.ErrCheckNum.NoErr;
        }
    }
}
