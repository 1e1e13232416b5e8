/*
 * Describes one column of a comma-split row: its start cell, how many cells it spans, and a format
 * string that yields a type name and an optional bracketed pattern. ToString and ToDateTime both
 * rejoin the spanned cells with the separator before converting them by type. Any failure in
 * either becomes FormatException.
 */
using System;
using System.Text.RegularExpressions;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class FieldInfo
    {
        /// <summary>
        /// The constructors always overwrite the index and size. The separator stays "," unless the
        /// four-argument constructor supplies one, and it rejoins cells that the parser split
        /// apart.
        /// </summary>
        private int fieldIndex = -1;
        private int fieldRequestedSize = 0;
        private string separator = ",";

        public int FieldIndex
        {
            get
            {
                return fieldIndex;
            }
            set
            {
                fieldIndex = value;
            }
        }

        public int FieldRequestedSize
        {
            get
            {
                return fieldRequestedSize;
            }
            set
            {
                fieldRequestedSize = value;
            }
        }

        private string fieldFormat;

        /// <summary>
        /// Assigned by the caller after construction from a header or default row; it is separate
        /// from DataType.
        /// </summary>
        private string fieldType;
        public string FieldType
        {
            get
            {
                return fieldType;
            }
            set
            {
                fieldType = value;
            }
        }

        public string FieldFormat
        {
            get
            {
                return fieldFormat;
            }
            set
            {
                fieldFormat = value;
                // DataType becomes the first run of letters and digits, and DataPattern the text
                // between the first '[' and the last ']'. For example, "DATETIME[yyyy/MM/dd
                // HH:mm]" gives "DATETIME" and "yyyy/MM/dd HH:mm". Without a match the previous
                // value remains, which is null on a new object.
                var regex = new Regex("[A-Za-z0-9]+");
                Match match = regex.Match(fieldFormat);
                if (match.Success)
                {
                    dataType = match.Value;
                }
                regex = new Regex(@"\[(.+)\]");
                match = regex.Match(fieldFormat);
                if (match.Success)
                {
                    dataPattern = match.Groups[1].Value;
                }
            }
        }

        private string dataType;
        public string DataType
        {
            get
            {
                return dataType;
            }
        }

        private string dataPattern;
        public string DataPattern
        {
            get
            {
                return dataPattern;
            }
        }

        public FieldInfo(int index, string fieldFormat, int requestedSize)
        {
            FieldIndex = index;
            FieldFormat = fieldFormat;
            FieldRequestedSize = requestedSize;
        }

        public FieldInfo(int index, string fieldFormat, int requestedSize, string separator)
        {
            FieldIndex = index;
            FieldFormat = fieldFormat;
            FieldRequestedSize = requestedSize;
            this.separator = separator;
        }

        /// <summary>
        /// 文字列、DateTimeに変換
        /// </summary>
        private DateTime ConvertStringToDateTime(string sourceFormat, string data)
        {
            string[] formats = { sourceFormat };
            return LoggerUnit.DateFormatConveter.ConvertStringToDateTime(formats, new string[] { data });
        }

        /// <summary>
        /// Joins FieldRequestedSize cells from FieldIndex; for example, index 0 and size 3 over
        /// "2020","01","02" give "2020,01,02". SHORT and WORD are range-checked through Int16 and
        /// UInt16, with an empty value giving "0". STRING is returned as is. Any other type, a
        /// missing cell or a bad number throws FormatException.
        /// </summary>
        public string ToString(string[] srcFields)
        {
            string result = null;
            string srcValue = string.Empty;
            string separate = string.Empty;
            for (int i = 0; i < FieldRequestedSize; ++i)
            {
                srcValue += separate;
                srcValue += srcFields[FieldIndex + i];
                separate = separator;
            }

            try
            {
                if (DataType.Equals("SHORT"))
                {
                    result = string.IsNullOrEmpty(srcValue) ? "0" : Convert.ToInt16(srcValue).ToString();
                }
                else if (DataType.Equals("WORD"))
                {
                    result = string.IsNullOrEmpty(srcValue) ? "0" : Convert.ToUInt16(srcValue).ToString();
                }
                else if (DataType.Equals("STRING"))
                {
                    result = srcValue;
                }
                else
                {
                    throw new FormatException();
                }
            }
            catch (Exception)
            {
                throw new FormatException();
            }

            return result;
        }

        /// <summary>
        /// Returns DateTime.MinValue for any type other than DATETIME. For DATETIME, the joined
        /// cells are parsed with DataPattern as the only format. A parse error, a missing cell or a
        /// null DataType becomes FormatException.
        /// </summary>
        public DateTime ToDateTime(string[] srcFields)
        {
            DateTime result = DateTime.MinValue;
            string srcValue = string.Empty;
            string separate = string.Empty;
            for (int i = 0; i < FieldRequestedSize; ++i)
            {
                srcValue += separate;
                srcValue += srcFields[FieldIndex + i];
                separate = separator;
            }

            try
            {
                if (DataType.Equals("DATETIME"))
                {
                    result = ConvertStringToDateTime(DataPattern, srcValue);
                }
            }
            catch (Exception)
            {
                throw new FormatException();
            }

            return result;
        }
    }
}
