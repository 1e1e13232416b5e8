/*
 * Converts text to and from Base64 through a code page chosen by name; Encode treats null as
 * empty, while Decode throws on text that is not valid Base64.
 */
using System;
using System.Text;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml
{
    /// <summary>
    /// 文字列を指定の文字コードで Base64 に変換する
    /// </summary>
    public class Base64Util
    {
        private readonly Encoding encoding;

        public Base64Util(string encodingName)
        {
            encoding = Encoding.GetEncoding(encodingName);
        }

        public string Encode(string text)
        {
            return Convert.ToBase64String(encoding.GetBytes(text ?? string.Empty));
        }

        public string Decode(string base64)
        {
            return encoding.GetString(Convert.FromBase64String(base64));
        }
    }
}
