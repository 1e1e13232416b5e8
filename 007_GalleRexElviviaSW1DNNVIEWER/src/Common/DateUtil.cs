/*
 * Builds date and time display strings from the short date pattern and time separator of the
 * current culture. Both are cached on first read, so later culture changes do not affect them.
 * Time is always shown in 24-hour form.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 日時の表示形式（起動時のカルチャの短い日付形式を使う）
    /// </summary>
    public static class DateUtil
    {
        private static string _DatePattern;
        private static string _TimeSeparator;

        /// <summary>最初に読まれた時点のカルチャの短い日付形式（以後固定）</summary>
        public static string DatePattern
        {
            // The first read fixes the pattern; later reads return the cached value.
            get { return _DatePattern ?? (_DatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern); }
        }

        /// <summary>最初に読まれた時点のカルチャの時刻区切り文字</summary>
        public static string TimeSeparator
        {
            get { return _TimeSeparator ?? (_TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator); }
        }

        private static string TimePattern
        {
            // With ":" as the separator this gives "HH:mm:ss".
            get { return "HH" + TimeSeparator + "mm" + TimeSeparator + "ss"; }
        }

        /// <summary>日時が得られないときの表示（書式の各桁を '-' にしたもの）</summary>
        public static string InvalidDateTimeStringWithMillisecond
        {
            // Every ASCII letter becomes '-', so "yyyy/MM/dd HH:mm:ss.fff" becomes "----/--/--
            // --:--:--.---", the same layout as a real value.
            get { return Regex.Replace(DatePattern + " " + TimePattern + ".fff", "[a-zA-Z]", "-"); }
        }

        /// <summary>時刻が得られないときの表示</summary>
        public static string InvalidTimeStringWithMillisecond
        {
            get { return Regex.Replace(TimePattern + ".fff", "[a-zA-Z]", "-"); }
        }

        public static string MakeDateTimeString(DateTime dt)
        {
            return dt.ToString(DatePattern + " " + TimePattern);
        }

        public static string MakeDateTimeStringWithMillisecond(DateTime dt)
        {
            return dt.ToString(DatePattern + " " + TimePattern + ".fff");
        }

        /// <summary>ファイルの更新日時（分まで）</summary>
        public static string MakeDateTimeStringForDateModified(DateTime dt)
        {
            // Precision stops at minutes: "yyyy/MM/dd HH:mm".
            return dt.ToString(DatePattern + " HH" + TimeSeparator + "mm");
        }
    }
}
