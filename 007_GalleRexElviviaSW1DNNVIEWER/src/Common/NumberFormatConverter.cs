using System;
using System.Globalization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// Utility class for converting number
    /// </summary>
    public class NumberFormatConverter
    {
        #region Declaration

        /// <summary>
        /// NumberFormatInfo object for number convertion
        /// </summary>
        private static readonly NumberFormatInfo numberFormatInfo = InitNumberFormatInfo();

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        private NumberFormatConverter()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get NumberFormatInfo object（create by InitNumberFormatInfo).
        /// </summary>
        public static NumberFormatInfo NumberFormatInfo
        {
            get { return numberFormatInfo; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Inital NumberFormatInfo object
        /// </summary>
        /// <returns>NumberFormatInfo</returns>
        private static NumberFormatInfo InitNumberFormatInfo()
        {
            // The current culture is cloned so its other settings stay as they are, while
            // separators and special-value symbols are fixed; "1,234.5" parses as 1234.5 under any
            // regional setting.
            NumberFormatInfo result = NumberFormatInfo.CurrentInfo.Clone() as NumberFormatInfo;
            result.NumberDecimalSeparator = ".";
            // Special values use the fixed symbols "NaN", "Inf" and "-Inf", so these strings
            // round-trip in both parsing and formatting.
            result.NaNSymbol = "NaN";
            result.PositiveInfinitySymbol = "Inf";
            result.NegativeInfinitySymbol = "-Inf";
            // The group separator is only honoured when the NumberStyles passed allow thousands;
            // under the plain Float style, "1,234" fails to parse.
            result.NumberGroupSeparator = ",";
            return result;
        }

        /// <summary>
        /// Convert a string to double
        /// </summary>
        /// <param name="s">string</param>
        /// <returns>Double</returns>
        public static double DoubleParse(string s)
        {
            // This overload uses Float|AllowThousands, so "1,234.5" is accepted; null throws
            // ArgumentNullException and an overflowing value throws OverflowException.
            return Double.Parse(s, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a string to double
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="style">NumberStyles</param>
        /// <returns>Double</returns>
        public static double DoubleParse(string s, NumberStyles style)
        {
            return Double.Parse(s, style, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a string to float
        /// </summary>
        /// <param name="s">string</param>
        /// <returns>float</returns>
        public static float SingleParse(string s)
        {
            return Single.Parse(s, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a string to float
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="style">NumberStyles</param>
        /// <returns>float</returns>
        public static float SingleParse(string s, NumberStyles style)
        {
            return Single.Parse(s, style, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a string to float
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="result">float</param>
        /// <returns>boolean: convert sucess 'true'</returns>
        public static bool TryParse(string s, out float result)
        {
            // The Float style rejects group separators, so "1,234" returns false and result is set
            // to 0.
            return Single.TryParse(s, NumberStyles.Float, NumberFormatConverter.numberFormatInfo, out result);
        }

        /// <summary>
        /// Convert a string to double
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="style">NumberStyles</param>
        /// <param name="result">double</param>
        /// <returns>boolean: convert sucess 'true'</returns>
        public static bool TryParse(string s, NumberStyles style, out double result)
        {
            return double.TryParse(s, style, NumberFormatConverter.numberFormatInfo, out result);
        }

        /// <summary>
        /// Convert a string to double
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="result">double</param>
        /// <returns>boolean: convert sucess 'true'</returns>
        public static bool TryParse(string s, out double result)
        {
            return double.TryParse(s, NumberStyles.Float, NumberFormatConverter.numberFormatInfo, out result);
        }

        /// <summary>
        /// Convert a string to decimal
        /// </summary>
        /// <param name="s">string</param>
        /// <param name="result">decimal</param>
        /// <returns>boolean: convert sucess 'true'</returns>
        public static bool TryParse(string s, out decimal result)
        {
            // Number style allows thousands separators but not exponents, so "1e3" fails while
            // "1,000" gives 1000.
            return decimal.TryParse(s, NumberStyles.Number, NumberFormatConverter.numberFormatInfo, out result);
        }

        /// <summary>
        /// Convert a udefined value to float
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>convert sucess float value</returns>
        public static float ToSingle(object value)
        {
            // Strings go through the fixed format; a null value gives 0 and a non-convertible
            // object throws.
            return Convert.ToSingle(value, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to double
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>convert sucess double value</returns>
        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to decimal
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>convert sucess decimal</returns>
        public static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">float</param>
        /// <returns> string</returns>
        public static string ToString(float value)
        {
            // Formatting uses the same fixed symbols, so the output parses back through the
            // methods above whatever the regional setting.
            return value.ToString(NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">float</param>
        /// <param name="format">format for converting</param>
        /// <returns>string</returns>
        public static string ToString(float value, string format)
        {
            return value.ToString(format, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">double</param>
        /// <returns>string</returns>
        public static string ToString(double value)
        {
            return value.ToString(NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">double</param>
        /// <param name="format">format for converting</param>
        /// <returns>string</returns>
        public static string ToString(double value, string format)
        {
            return value.ToString(format, NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">decimal</param>
        /// <returns>string</returns>
        public static string ToString(decimal value)
        {
            return value.ToString(NumberFormatConverter.numberFormatInfo);
        }

        /// <summary>
        /// Convert a udefined value to string
        /// </summary>
        /// <param name="value">decimal</param>
        /// <param name="format">format for converting</param>
        /// <returns>string</returns>
        public static string ToString(decimal value, string format)
        {
            return value.ToString(format, NumberFormatConverter.numberFormatInfo);
        }
        #endregion
    }
}
