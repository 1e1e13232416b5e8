/*
 * Recognizes CSV event-historical data by checking whether the first field of its first line
 * equals Definition.CsvTargetFileID. IsMatch builds a parser over the raw bytes with
 * GetTextFildPaser and returns false on any exception. ToObject does no conversion and always
 * throws.
 */
using System;
using System.IO;
using System.Text;

using Microsoft.VisualBasic.FileIO;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// GOTのCSV形式ファイルアクセサ
    /// </summary>
    class CsvFileAccessorVersFuture : AbsFileAccessor
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CsvFileAccessorVersFuture()
        {
        }
        #endregion

        /// <summary>
        /// Decodes the bytes with Define.externalEncoding and splits each line on commas only, so
        /// quotes and surrounding spaces stay part of the field text.
        /// </summary>
        private TextFieldParser GetTextFildPaser(byte[] data)
        {
            System.IO.MemoryStream sr = new System.IO.MemoryStream(data);
            Encoding enc = Encoding.GetEncoding(Define.externalEncoding);

            // CSVデータの解析
            Microsoft.VisualBasic.FileIO.TextFieldParser parser
                = new Microsoft.VisualBasic.FileIO.TextFieldParser(
                                                sr, enc);
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(new string[] { "," });
            parser.HasFieldsEnclosedInQuotes = false;
            parser.TrimWhiteSpace = false;
            return parser;
        }

        public override bool IsMatch(byte[] data)
        {
            bool result = false;
            string ext = Definition.CsvTargetFileID;
            try
            {
                // CSVデータの解析
                TextFieldParser parser = GetTextFildPaser(data);
                string[] fields;
                //1行目をとる
                fields = parser.ReadFields();
                // The comparison is exact and case-sensitive, so a first field with a trailing
                // space or quotes fails. On empty input ReadFields returns null, and the resulting
                // exception is caught, which gives false.
                if (ext.Equals(fields[0]))
                {
                    // 識別子が一致したらイベントヒストリカルファイルとみなす
                    result = true;
                }
            }
            catch
            {
            }
            return result;
        }

        public override object ToObject(byte[] data)
        {
            throw new ApplicationException(Resources.MessageThisComesFromFuture);
        }
    }
}
