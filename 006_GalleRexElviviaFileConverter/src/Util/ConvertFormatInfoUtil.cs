/*
 * Builds display text for the output format settings by filling resource format strings using
 * InvariantCulture. For bits, the text shows the ON and OFF values, which are the AppConst
 * defaults "1" and "0" unless the bit type is Specify. For numbers, the text depends on the number
 * type, and the digit count is inserted for decimal and exponential.
 */
using System;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Util
{
    /// <summary>
    /// 出力フォーマット情報ユーティリティ
    /// </summary>
    public static class ConvertFormatInfoUtil
    {
        /// <summary>
        /// 出力フォーマット情報(bit)の表示文言を返す
        /// </summary>
        /// <param name="outputFormatBitInfo">ビット情報</param>
        /// <returns>bit表示文言</returns>
        public static string GetOutputFormatBitInfoText(OutputFormatBitInfo outputFormatBitInfo)
        {
            // The defaults apply to every bit type except Specify, so text the user entered for
            // ON/OFF is shown only when Specify is selected.
            string on = AppConst.DataBitOnDefaultText;
            string off = AppConst.DataBitOffDefaultText;

            if (outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Specify)
            {
                on = outputFormatBitInfo.BitOnText;
                off = outputFormatBitInfo.BitOffText;
            }
            return string.Format(CultureInfo.InvariantCulture, Resources.OutputFormatBitFormat, on, off);
        }

        #region 数値情報
        /// <summary>
        /// 出力フォーマット情報(数値)の表示文言を返す
        /// </summary>
        /// <param name="outputFormatNumberInfo">(数値)フォーマット情報</param>
        /// <returns>(数値)表示文言</returns>
        public static string GetOutputFormatNumberInfoText(OutputFormatNumberInfo outputFormatNumberInfo)
        {
            // The result stays empty when the number type is none of the three handled types, so
            // the caller gets an empty string.
            string num = string.Empty;
            if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Decimal)
            {
                num = string.Format(CultureInfo.InvariantCulture, Resources.OutputFormatDecimalFormat, outputFormatNumberInfo.NumberDigit);
            }
            else if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Exponential)
            {
                num = string.Format(CultureInfo.InvariantCulture, Resources.OutputFormatExponentialFormat, outputFormatNumberInfo.NumberDigit);
            }
            else if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Hexadecimal)
            {
                // Hexadecimal passes no digit count, so NumberDigit has no effect on its text.
                num = string.Format(CultureInfo.InvariantCulture, Resources.OutputFormatHexadecimalFormat);
            }
            return num;
        }
        #endregion
    }
}
