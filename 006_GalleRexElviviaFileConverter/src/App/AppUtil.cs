/*
 * Shared static helpers for the converter. They turn a row of values into one CSV or tab-separated
 * output line, count text either in text elements or in bytes of a code page, print and parse
 * numbers in decimal or hex, move tab- and line-separated grids to and from the clipboard, and
 * pick a file name that no other path in a list uses. They also read and write each output
 * format's settings under a per-type subkey of the current user's registry. LoadRegistry builds a
 * fresh OutputFormatInfo and stores it on AppManager.Instance.ConvertFormat, and SaveRegistry
 * writes back whatever ConvertInfoUtil returns for the type, so the value names used by the two
 * must stay in step. The last few helpers classify DataType values to decide which format choices
 * the UI enables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Util;

namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// アプリケーション共通処理クラス
    /// </summary>
    public static class AppUtil
    {
        /// <summary>出力形式を保存するレジストリキー</summary>
        private const string RegistryKeyPath = "Software\\MELVIRIX\\SWnDNN-VIEWER\\FileConverter\\";

        /// <summary>
        /// 1行分のデータを出力テキストにします。CSVはカンマ、UNICODEテキストはタブで区切り、改行を付けます。
        /// </summary>
        public static string ConvertDataToText(string[] dataList, string fileId, byte fileVersion)
        {
            // The separator comes from the convert type looked up from fileId and fileVersion, and
            // every type other than CSV gets a tab.
            bool isCsv = ConvertInfoUtil.GetConvertFileTypeFromBinFileInfo(fileId, fileVersion) == ConvertFileType.CSV;
            string[] texts = new string[dataList.Length];
            for (int i = 0; i < dataList.Length; i++)
            {
                // Null entries become empty strings, so {"1", null, "3"} still yields three fields
                // with two separators between them.
                texts[i] = dataList[i] ?? string.Empty;
            }
            return string.Join(isCsv ? AppConst.KeyTextComma : AppConst.KeyTextTab, texts) + AppConst.KeyTextCrlf;
        }

        /// <summary>
        /// 文字数を取得します。
        /// </summary>
        public static int GetTextLength(string text)
        {
            // This counts user-perceived characters, not UTF-16 units: a surrogate pair, or a base
            // letter followed by a combining mark, counts as one. Null counts as zero.
            return GetCharListArray(text).Length;
        }

        /// <summary>
        /// 指定したコードページでのバイト数を取得します。
        /// </summary>
        public static int GetTextLength(string text, int codepage)
        {
            // This counts encoded bytes, so with code page 1200 (UTF-16LE) "abc" is 6. Null counts
            // as 0. Encoding.GetEncoding throws for a code page that is not available.
            return Encoding.GetEncoding(codepage).GetByteCount(text ?? string.Empty);
        }

        /// <summary>
        /// テキストが空かどうかを返します。
        /// </summary>
        public static bool IsTextEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// テキストを1文字(サロゲートペア、結合文字を含む)ごとの文字リストに分けます。
        /// </summary>
        public static List<char>[] GetCharListArray(string text)
        {
            List<List<char>> charLists = new List<List<char>>();
            // A null text is enumerated as empty, which gives an empty array.
            TextElementEnumerator e = StringInfo.GetTextElementEnumerator(text ?? string.Empty);
            while (e.MoveNext())
            {
                // Each text element becomes its own list, so a surrogate pair gives a list of two
                // chars and a plain letter a list of one.
                charLists.Add(new List<char>(e.GetTextElement()));
            }
            return charLists.ToArray();
        }

        /// <summary>
        /// 数値を数値型タイプのテキストにします。
        /// </summary>
        public static string GetNumberText(int value, NumberType numberType)
        {
            // Hex output is uppercase with no prefix or padding, so 255 gives "FF", and a negative
            // value prints its two's complement, so -1 gives "FFFFFFFF".
            return numberType == NumberType.Hex ? value.ToString("X", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 数値型タイプのテキストから数値を取得します。
        /// </summary>
        public static AppResult GetNumberValue(string text, NumberType numberType, out int value)
        {
            // Hex input may contain only hex digits, with no sign, no "0x" and no whitespace, and
            // "FFFFFFFF" parses to -1. Decimal input allows only a leading sign, with no
            // surrounding whitespace and no thousands separators.
            NumberStyles style = numberType == NumberType.Hex ? NumberStyles.AllowHexSpecifier : NumberStyles.AllowLeadingSign;
            if (!int.TryParse(text, style, CultureInfo.InvariantCulture, out value))
            {
                // When parsing fails, TryParse leaves value at 0 and the caller gets an error
                // result.
                return new AppResult(new AppError());
            }
            return new AppResult();
        }

        /// <summary>
        /// 空文字の貼り付け配列を作成します。
        /// </summary>
        public static string[][] GetClearTextArray(int rowCount, int colCount)
        {
            // Every cell holds an empty string instead of the default null. A count of zero gives
            // empty arrays.
            string[][] textArray = new string[rowCount][];
            for (int i = 0; i < rowCount; i++)
            {
                textArray[i] = new string[colCount];
                for (int j = 0; j < colCount; j++)
                {
                    textArray[i][j] = string.Empty;
                }
            }
            return textArray;
        }

        /// <summary>
        /// 他のファイルパスと重ならない名前を取得します。重なる場合は"(n)"を付けて最大長に収めます。
        /// </summary>
        public static string GetFilePathNotDuplicateName(List<string> filePathList, string text, int maxLength, int maxCount)
        {
            // The loop runs only while the current candidate matches an existing path, ignoring
            // case, and at most maxCount times. After maxCount tries the last candidate is
            // returned as it is.
            string name = text;
            for (int i = 1; i <= maxCount && filePathList.Exists(p => string.Compare(p, name, StringComparison.OrdinalIgnoreCase) == 0); i++)
            {
                // Each try starts again from the original text, so suffixes do not pile up: "a"
                // becomes "a(1)", then "a(2)".
                string suffix = string.Format(CultureInfo.InvariantCulture, "({0})", i);
                string head = text;
                // The head loses one char at a time until head plus suffix fits in maxLength
                // UTF-16 bytes. For example, with maxLength 10, "abcde(1)" is 16 bytes and is cut
                // down to "ab(1)", which is 10. If the suffix alone is too long, the name is just
                // the suffix.
                while (head.Length > 0 && GetTextLength(head + suffix, Encoding.Unicode.CodePage) > maxLength)
                {
                    head = head.Substring(0, head.Length - 1);
                }
                name = head + suffix;
            }
            return name;
        }

        /// <summary>
        /// クリップボードのテキストを行(改行)と列(タブ)に分けて取得します。
        /// </summary>
        public static AppResult GetTextFromClipboard(out string[][] textArray)
        {
            textArray = null;
            // If the clipboard holds no text, or only empty text, the method returns an error and
            // textArray stays null.
            string text = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
            if (text.Length == 0)
            {
                return new AppResult(new AppError());
            }
            // One trailing line break is removed so that it does not produce an extra empty row:
            // the final char is dropped, then any trailing CR chars. Only one break goes, so text
            // ending in two breaks still yields a final empty row.
            if (text.EndsWith(AppConst.KeyTextLF, StringComparison.Ordinal))
            {
                text = text.Substring(0, text.Length - 1).TrimEnd(AppConst.KeyTextCR[0]);
            }
            // CRLF is listed before LF, so a CRLF pair splits once and leaves no stray CR at the
            // end of a row. A lone CR does not split.
            string[] lines = text.Split(new string[] { AppConst.KeyTextCrlf, AppConst.KeyTextLF }, StringSplitOptions.None);
            textArray = new string[lines.Length][];
            for (int i = 0; i < lines.Length; i++)
            {
                // Rows are split on tabs one by one, so rows can have different column counts.
                textArray[i] = lines[i].Split(AppConst.KeyCharTab);
            }
            return new AppResult();
        }

        /// <summary>
        /// 行と列のテキストをタブと改行で区切ってクリップボードに格納します。
        /// </summary>
        public static void SetTextToClipboard(string[][] textArray)
        {
            // Every row, the last one included, ends with CRLF. This is the form
            // GetTextFromClipboard undoes by dropping one trailing break.
            StringBuilder sb = new StringBuilder();
            foreach (string[] texts in textArray)
            {
                sb.Append(string.Join(AppConst.KeyTextTab, texts)).Append(AppConst.KeyTextCrlf);
            }
            // Only an array with zero rows leaves the clipboard unchanged; a row with no cells
            // still adds a CRLF.
            if (sb.Length > 0)
            {
                Clipboard.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// 全ての出力形式をレジストリから読み込みます。
        /// </summary>
        public static void LoadAllRegistry()
        {
            // Only CSV and UNICODE are loaded, and each load replaces the matching FormatInfo
            // object on the shared AppManager.
            LoadRegistry(ConvertFileType.CSV);
            LoadRegistry(ConvertFileType.UNICODE);
        }

        /// <summary>
        /// 出力形式をレジストリから読み込みます。値が無い項目は既定値のままです。
        /// </summary>
        public static void LoadRegistry(ConvertFileType fileType)
        {
            // Defaults come from a new OutputFormatInfo, and each registry value that is present
            // overrides its field, so a missing key or value keeps the default.
            OutputFormatInfo info = new OutputFormatInfo();
            // The subkey name ends with the enum name, for example "...FileConverter\CSV".
            // OpenSubKey returns null when the key is absent, and then every default stays.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath + fileType))
            {
                if (key != null)
                {
                    info.DateName = (string)key.GetValue("DateName", info.DateName);
                    info.DateFormat = (string)key.GetValue("DateFormat", info.DateFormat);
                    info.TriggerName = (string)key.GetValue("TriggerName", info.TriggerName);
                    info.TriggerRise = (string)key.GetValue("TriggerRise", info.TriggerRise);
                    info.TriggerFall = (string)key.GetValue("TriggerFall", info.TriggerFall);
                    info.TriggerMatch = (string)key.GetValue("TriggerMatch", info.TriggerMatch);
                    OutputFormatBitInfo bitInfo = info.OutputFormatBitInfo;
                    // The casts expect enum and digit values stored as DWORDs and texts as
                    // strings; a value of another kind makes the cast throw.
                    bitInfo.OutputFormatBitType = (OutputFormatBitType)(int)key.GetValue("BitType", (int)bitInfo.OutputFormatBitType);
                    bitInfo.BitOnText = (string)key.GetValue("BitOnText", bitInfo.BitOnText);
                    bitInfo.BitOffText = (string)key.GetValue("BitOffText", bitInfo.BitOffText);
                    // Setting fields on pair.Value changes the objects already in the map without
                    // changing the map itself. Value names are the DataType name plus "Type" or
                    // "Digit", for example "ShortType".
                    foreach (KeyValuePair<DataType, OutputFormatNumberInfo> pair in info.OutputFormatNumberInfoMap)
                    {
                        pair.Value.OutputFormatNumberType = (OutputFormatNumberType)(int)key.GetValue(pair.Key + "Type", (int)pair.Value.OutputFormatNumberType);
                        pair.Value.NumberDigit = (int)key.GetValue(pair.Key + "Digit", pair.Value.NumberDigit);
                    }
                }
            }
            // Every type other than CSV is stored as the UNICODE format.
            if (fileType == ConvertFileType.CSV)
            {
                AppManager.Instance.ConvertFormat.FormatInfo_CSV = info;
            }
            else
            {
                AppManager.Instance.ConvertFormat.FormatInfo_UNICODE = info;
            }
        }

        /// <summary>
        /// 出力形式をレジストリに保存します。
        /// </summary>
        public static void SaveRegistry(ConvertFileType fileType)
        {
            // This saves the object currently held in memory for the type, which may have been
            // edited since LoadRegistry read it.
            OutputFormatInfo info = ConvertInfoUtil.GetFormatInfoFromConvertFileType(fileType);
            // CreateSubKey opens the key, or creates it if it is missing. The value names must
            // match those read in LoadRegistry.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath + fileType))
            {
                key.SetValue("DateName", info.DateName);
                key.SetValue("DateFormat", info.DateFormat);
                key.SetValue("TriggerName", info.TriggerName);
                key.SetValue("TriggerRise", info.TriggerRise);
                key.SetValue("TriggerFall", info.TriggerFall);
                key.SetValue("TriggerMatch", info.TriggerMatch);
                key.SetValue("BitType", (int)info.OutputFormatBitInfo.OutputFormatBitType);
                key.SetValue("BitOnText", info.OutputFormatBitInfo.BitOnText);
                key.SetValue("BitOffText", info.OutputFormatBitInfo.BitOffText);
                foreach (KeyValuePair<DataType, OutputFormatNumberInfo> pair in info.OutputFormatNumberInfoMap)
                {
                    // Enum and digit values are stored as int, which matches the int casts in
                    // LoadRegistry.
                    key.SetValue(pair.Key + "Type", (int)pair.Value.OutputFormatNumberType);
                    key.SetValue(pair.Key + "Digit", pair.Value.NumberDigit);
                }
            }
        }

        /// <summary>
        /// 16進表示を選択できるデータ型(整数、BCD)かどうかを返します。
        /// </summary>
        public static bool IsHexadecimalRadioButtonEnabled(DataType dataType)
        {
            // Hex is offered only for integer and BCD types, that is, Number types except Float
            // and Double. Short gives true; Float and Bit give false.
            return GetOperationDataType(dataType) == OperationDataType.Number
                && dataType != DataType.Float && dataType != DataType.Double;
        }

        /// <summary>
        /// データ型の操作種別を取得します。
        /// </summary>
        public static OperationDataType GetOperationDataType(DataType dataType)
        {
            // Any DataType not listed maps to None.
            switch (dataType)
            {
                case DataType.Bit:
                    return OperationDataType.Bit;
                case DataType.Short:
                case DataType.Long:
                case DataType.UShort:
                case DataType.ULong:
                case DataType.Float:
                case DataType.Double:
                case DataType.Bcd16:
                case DataType.Bcd32:
                    return OperationDataType.Number;
                case DataType.String:
                    return OperationDataType.String;
                case DataType.Raw:
                    return OperationDataType.Binary;
                default:
                    return OperationDataType.None;
            }
        }

        /// <summary>
        /// ビットのON文字列が入力対象(指定)かどうかを返します。
        /// </summary>
        public static bool IsBitCsvOnTextEnabled(OutputFormatBitInfo outputFormatBitInfo)
        {
            // The ON and OFF text inputs share one condition: both are enabled only when the bit
            // type is Specify.
            return outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Specify;
        }

        /// <summary>
        /// ビットのOFF文字列が入力対象(指定)かどうかを返します。
        /// </summary>
        public static bool IsBitCsvOffTextEnabled(OutputFormatBitInfo outputFormatBitInfo)
        {
            return outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Specify;
        }
    }
}
