/*
 * Parses a dotted address string into an IPAddress after trimming whitespace; malformed text
 * throws from IPAddress.Parse, and null throws at Trim.
 */
using System.Net;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// ネットワークのユーティリティ
    /// </summary>
    public static class NetworkUtil
    {
        /// <summary>
        /// "a.b.c.d" 形式の文字列からIPアドレスを取得する（不正な文字列は例外）
        /// </summary>
        public static IPAddress GetIPAddress(string address)
        {
            return IPAddress.Parse(address.Trim());
        }
    }
}
