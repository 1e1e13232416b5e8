/*
 * Parses log timestamps whose layout is written in a configuration notation (YYYY, YY, MM, DD, hh,
 * mm, ss, ms, us and .s to .sssssss) rather than as .NET custom format strings.
 * ConvertStringToDateTime joins the format and value pieces. ConvertToDateTimeFormat rewrites the
 * joined format into a .NET pattern with all other text quoted as literals, and
 * DateTime.ParseExact then parses under the invariant culture. IsValidDateTimeFormat separately
 * checks that a configuration format names enough units. The conversion keeps its last input, last
 * output and placeholder list in static fields shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    class DateFormatConveter
    {
        /// <summary>
        /// Last configuration format converted and its .NET result; converting the same format
        /// again returns the stored result without rebuilding it.
        /// </summary>
        static string g_orgConfigFormat = string.Empty;
        static string g_formatForDateTime = string.Empty;
        /// <summary>
        /// Placeholder-to-token pairs for the conversion in progress; cleared at the start of each
        /// new conversion, so an entry's index equals its placeholder number.
        /// </summary>
        static List<ReplaceKeyword> replaceKeywordList = new List<ReplaceKeyword>();

        public static DateTime ConvertStringToDateTime(string[] formats, string[] datas)
        {
            string formatBase = string.Empty;
            string dateBase = string.Empty;

            // formats and datas are paired by index, so datas needs at least as many items as
            // formats. Each piece gets a trailing space, which the converted format keeps as a
            // quoted literal so both strings still line up.
            for(int num=0; num<formats.Length; num++)
            {
                formatBase = formatBase + formats[num] + " ";
                dateBase = dateBase + datas[num] + " ";
            }

            formatBase = ConvertToDateTimeFormat(formatBase);
            // Throws FormatException when the joined values do not match the pattern.
            DateTime ts = DateTime.ParseExact(dateBase, formatBase, DateTimeFormatInfo.InvariantInfo,DateTimeStyles.None);

            return ts;
        }

        public static bool IsValidDateTimeFormat(string configFormat)
        {
            int configLength = configFormat.Length;

            // Longest fractional tokens are removed first; stripping ".s" first would turn ".sss"
            // into "ss" and count it as seconds. Any removal shortens the string, which marks a
            // sub-second field.
            configFormat = configFormat.Replace(".sssssss", "");
            configFormat = configFormat.Replace(".ssssss", "");
            configFormat = configFormat.Replace(".sssss", "");
            configFormat = configFormat.Replace(".ssss", "");
            configFormat = configFormat.Replace(".sss", "");
            configFormat = configFormat.Replace(".ss", "");
            configFormat = configFormat.Replace(".s", "");

            bool hasSecondMicrosec = false;

            if (configFormat.Length != configLength)
            {
                hasSecondMicrosec = true;
            }

            bool hasYear = ((configFormat.IndexOf("YYYY") >= 0) || (configFormat.IndexOf("YY") >= 0));
            bool hasMonth = configFormat.IndexOf("MM") >= 0;
            bool hasDay = configFormat.IndexOf("DD") >= 0;
            bool hasHour = configFormat.IndexOf("hh") >= 0;
            bool hasMinute = configFormat.IndexOf("mm") >= 0;
            bool hasSec = configFormat.IndexOf("ss") >= 0;

            if (!hasSecondMicrosec)
            {
                hasSecondMicrosec = ((configFormat.IndexOf("ms") >= 0) || (configFormat.IndexOf("us") >= 0));
            }

            // Rules: year, month and day are required; a sub-second field needs hours, minutes and
            // seconds; seconds need hours and minutes; minutes need hours. For example "YYYY/MM/DD
            // hh:mm:ss.sss" passes, while "YYYY/MM/DD mm" fails for lack of hh.
            if ((!hasYear) || (!hasMonth) || (!hasDay))
            {
                return false;
            }

            if (hasSecondMicrosec)
            {
                if ((!hasHour) || (!hasMinute) || (!hasSec))
                {
                    return false;
                }
            }

            if (hasSec)
            {
                if ((!hasHour) || (!hasMinute))
                {
                    return false;
                }
            }

            if (hasMinute)
            {
                if (!hasHour)
                {
                    return false;
                }
            }

            return true;
        }

        private static string ConvertToDateTimeFormat(string configFormat)
        {
            if (string.Compare(configFormat, g_orgConfigFormat) == 0)
            {
                return g_formatForDateTime;
            }

            g_orgConfigFormat = configFormat;

            replaceKeywordList.Clear();

            string dateTimeFormat = configFormat;

            // Backslashes and quotes are escaped, the whole text is wrapped in quotes, and every
            // quote then becomes ';' so that keyword placeholders can close and reopen the
            // literal; the final step turns ';' back into quotes.
            dateTimeFormat = configFormat.Replace("\\", "\\\\");
            dateTimeFormat = dateTimeFormat.Replace("'", "\\'");
            dateTimeFormat = "'" + dateTimeFormat + "'";
            dateTimeFormat = dateTimeFormat.Replace("'", ";");

            // Order matters: YYYY precedes YY, longer dotted fractions precede shorter ones, and
            // plain ss runs last so it does not take the s's of a dotted fraction.
            dateTimeFormat = GetAfterReplaceFormat("YYYY", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("YY", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("MM", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("DD", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("hh", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("mm", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("ms", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("us", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".sssssss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".ssssss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".sssss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".ssss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".sss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".ss", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat(".s", dateTimeFormat);
            dateTimeFormat = GetAfterReplaceFormat("ss", dateTimeFormat);

            // A format that starts with a keyword begins with an empty literal, dropped here.
            // Trace for "YYYY/MM/DD hh:mm:ss ": ";;(,0);/;(,1);/;(,2); ;(,3);:;(,4);:;(,5); ;"
            // loses its leading ";;" and ends as "yyyy'/'MM'/'dd' 'HH':'mm':'ss' '".
            if (dateTimeFormat.StartsWith(";;"))
            {
                dateTimeFormat = dateTimeFormat.Substring(2);
            }

            // Placeholders are closed by ')', so "(,1)" never matches inside "(,10)".
            for (int count = 0; count < replaceKeywordList.Count; count++)
            {
                ReplaceKeyword work = replaceKeywordList[count];
                dateTimeFormat = dateTimeFormat.Replace(work.srcString, work.dstString);
            }

            dateTimeFormat = dateTimeFormat.Replace(";", "'");

            g_formatForDateTime = dateTimeFormat;

            return g_formatForDateTime;
        }

        private static string GetAfterReplaceFormat(string keyword, string datetimeFormat)
        {
            while (true)
            {
                int foundKeywordPos = datetimeFormat.IndexOf(keyword);
                if (foundKeywordPos == -1)
                {
                    break;
                }

                // The placeholder holds only '(', ',', digits and ')', none of which occur in any
                // keyword, so later passes cannot match it again; numbering by list count keeps it
                // unique across all keywords of one conversion.
                string keywordString = "(," + replaceKeywordList.Count.ToString() + ")";

                string wrapedKeywordString = ";" + keywordString + ";";
                datetimeFormat = datetimeFormat.Substring(0, foundKeywordPos) + wrapedKeywordString +
                    datetimeFormat.Substring(foundKeywordPos + keyword.Length);

                ReplaceKeyword work = new ReplaceKeyword();
                work.srcString = keywordString;
                work.dstString = GetDateTimeKeyword(keyword);
                replaceKeywordList.Add(work);
            }

            return datetimeFormat;
        }

        /// <summary>
        /// Maps a configuration keyword to its .NET token: hh becomes HH (24-hour clock), DD
        /// becomes dd, ms becomes fff and us becomes ffffff. A keyword not listed yields an empty
        /// string.
        /// </summary>
        private static string GetDateTimeKeyword(string keyword)
        {
            string retKeyword = string.Empty;

            switch (keyword)
            {
                case "YYYY":
                    retKeyword = "yyyy";
                    break;
                case "YY":
                    retKeyword = "yy";
                    break;
                case "MM":
                    retKeyword = "MM";
                    break;
                case "DD":
                    retKeyword = "dd";
                    break;
                case "hh":
                    retKeyword = "HH";
                    break;
                case "mm":
                    retKeyword = "mm";
                    break;
                case "ss":
                    retKeyword = "ss";
                    break;
                case "ms":
                    retKeyword = "fff";
                    break;
                case "us":
                    retKeyword = "ffffff";
                    break;
                case ".sssssss":
                    retKeyword = ".fffffff";
                    break;
                case ".ssssss":
                    retKeyword = ".ffffff";
                    break;
                case ".sssss":
                    retKeyword = ".fffff";
                    break;
                case ".ssss":
                    retKeyword = ".ffff";
                    break;
                case ".sss":
                    retKeyword = ".fff";
                    break;
                case ".ss":
                    retKeyword = ".ff";
                    break;
                case ".s":
                    retKeyword = ".f";
                    break;
            }

            return retKeyword;
        }
    }


    /// <summary>
    /// Pairs a placeholder such as "(,3)" with the .NET token that replaces it.
    /// </summary>
    public class ReplaceKeyword
    {
        public string srcString;
        public string dstString;
    }

}
