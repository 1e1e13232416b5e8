/*
 * Turns logger-unit paths, connection details and client exceptions into text for the user. The
 * path helpers strip or swap the "/CF", "/SD" and "/ATA" memory-card prefixes. The destination
 * helpers build a label from LoggerUnitInfo's SelectObject and ConnectionType, using a
 * direct-connection text, the IP address or DzConnectString. The Show methods get their text from
 * a matching message method, then pass it to MessageUtil.ShowInformationMessage. Those message
 * methods map the ErrorCode of a UnitManageClientException or UnitLookupClientException to a
 * resource string, formatted with the labels above, and fall back to ex.Message for any other
 * exception. The class is static and keeps no state, so the methods can be called in any order.
 */
using System;
using System.Windows.Forms;
using GalleRex.HsDataLoggerUnit;
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// Every member is static and reads only its arguments, the constants below and resource
    /// strings, so the class can be called from any form without setup.
    /// </summary>
    public static class UnitClientMessage
    {
        /// <summary>
        /// Card-root prefix for paths. The helpers that call ToUpper before comparing rely on these
        /// constants being upper case, so "/cf/log" matches while the constant stays "/CF".
        /// </summary>
        public const string cfPath = "/CF";
        /// <summary>
        /// None of the three prefixes is a prefix of another, so a path can match at most one of
        /// them.
        /// </summary>
        public const string sdPath = "/SD";
        public const string ataPath = "/ATA";

        /// <summary>
        /// Removes a leading "/CF" so the path reads relative to the card: "/CF/LOG/A.CSV" becomes
        /// "/LOG/A.CSV", and a path without the prefix comes back unchanged. A null path throws a
        /// NullReferenceException at the first ToUpper call.
        /// </summary>
        public static string GetPathWithoutCF(string path)
        {
            // The exact root is handled first so that it reads as "/"; stripping the prefix alone
            // would leave an empty string, and "/cf" also lands here because of the upper-casing.
            if (path.ToUpper().Equals(cfPath))
            {
                return "/";
            }
            if(path.ToUpper().StartsWith(cfPath))
            {
                // The substring is cut from the original path, not the upper-cased copy, so the
                // rest keeps its case: "/cf/Log" yields "/Log".
                return path.Substring(cfPath.Length, path.Length - cfPath.Length);
            }

            return path;
        }

        /// <summary>
        /// Same rules as GetPathWithoutCF for the "/SD" prefix: "/SD" gives "/", "/sd/DATA" gives
        /// "/DATA", and "/CF/X" is returned as is.
        /// </summary>
        public static string GetPathWithoutSD(string path)
        {
            if (path.ToUpper().Equals(sdPath))
            {
                return "/";
            }
            if (path.ToUpper().StartsWith(sdPath))
            {
                return path.Substring(sdPath.Length, path.Length - sdPath.Length);
            }

            return path;
        }

        /// <summary>
        /// Same rules for "/ATA": "/ATA/LOG" gives "/LOG", "/ata" gives "/", and a path with
        /// another prefix is unchanged.
        /// </summary>
        public static string GetPathWithoutATA(string path)
        {
            if (path.ToUpper().Equals(ataPath))
            {
                return "/";
            }
            if (path.ToUpper().StartsWith(ataPath))
            {
                return path.Substring(ataPath.Length, path.Length - ataPath.Length);
            }

            return path;
        }

        /// <summary>
        /// GetDestinationPathString uses this for QCPU paths. Unlike the three helpers above, this
        /// test compares without ToUpper, so only an upper-case "/ATA" start is sent to
        /// GetPathWithoutATA; for example "/ATA/LOG" becomes "/LOG".
        /// </summary>
        public static string GetPathWithoutATAOrSD(string path)
        {
            if (path.StartsWith(ataPath))
            {
                return GetPathWithoutATA(path);
            }
            else if (path.StartsWith(path))
            {
                return GetPathWithoutSD(path);
            }
            else
            {
                return path;
            }
        }

        /// <summary>
        /// Rewrites a path's card prefix to match memoryCardType. The first prefix found among /CF,
        /// /SD and /ATA, compared case-insensitively, is removed and the prefix for the requested
        /// card is put in front. Example: "/SD/LOG" with CF gives "/CF/LOG", and "/cf" with ATA
        /// gives "/ATA". A path with none of the prefixes, or a card type the switch does not list,
        /// is returned exactly as passed in.
        /// </summary>
        public static string CorrectDirPath(string path, Define.MEMORY_CARD_TYPE memoryCardType)
        {
            string ret = path;

            // The test runs on the upper-cased copy, but the cut is taken from path, so the part
            // after the prefix keeps its original case.
            if (ret.ToUpper().StartsWith(cfPath))
            {
                ret = path.Substring(cfPath.Length, path.Length - cfPath.Length);
            }
            else if (ret.ToUpper().StartsWith(sdPath))
            {
                ret = path.Substring(sdPath.Length, path.Length - sdPath.Length);
            }
            else if (ret.ToUpper().StartsWith(ataPath))
            {
                ret = path.Substring(ataPath.Length, path.Length - ataPath.Length);
            }
            else
            {
                // Returning early means a path with no card prefix, such as "/LOG", is never given
                // one; this method only replaces a prefix that is already there.
                return path;
            }

            // ret now holds whatever followed the old prefix. For the bare root "/CF" that is an
            // empty string, so the result is just the new prefix, for example "/SD".
            switch (memoryCardType)
            {
                case Define.MEMORY_CARD_TYPE.CF:
                    ret = cfPath + ret;
                    break;
                case Define.MEMORY_CARD_TYPE.SD:
                    ret = sdPath + ret;
                    break;
                case Define.MEMORY_CARD_TYPE.ATA:
                    ret = ataPath + ret;
                    break;
                // An unlisted card type drops the stripped value and hands back the original
                // input, prefix included.
                default:
                    return path;
            }

            return ret;
        }

        /// <summary>
        /// データロガーユニットの表示文字列コードを取得する
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        /// <returns></returns>
        public static string GetDestinationString(LoggerUnitInfo loggerUnitInfo)
        {
            // Builds the short destination label used inside the error messages. For network unit
            // types the label is the direct-connection resource text when ConnectionType is that
            // unit's own direct value, and IPAddress.ToString() otherwise. CPU types (LCPU, QCPU,
            // RCPU, FX5CPU) use DzConnectString as it is. A SelectObject value missing from the
            // switch leaves the empty string.
            string dest = "";

            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    // Each unit type has its own direct-connection value: USB here, and
                    // NZ2DL_ETHER_DIRECT, HSDC_ETHER_DIRECT and RDL_ETHER_DIRECT below. Any other
                    // ConnectionType, including another unit's direct value, takes the IP address
                    // branch.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB)
                    {
                        dest = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        // The non-direct branch needs IPAddress to be set; calling ToString on a
                        // null IPAddress throws a NullReferenceException here, and the same holds
                        // for the other IP branches below.
                        dest = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;

                case Define.LOGGING_OBJECT.LCPU:
                    // CPU targets have no IP or direct-connection split; the stored connect string
                    // is shown unchanged.
                    dest = loggerUnitInfo.DzConnectString;
                    break;
                case Define.LOGGING_OBJECT.QCPU:
                    dest = loggerUnitInfo.DzConnectString;
                    break;
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    // NZ2DL_UNIT follows the same direct-or-IP rule as LOGGER_UNIT, keyed on its
                    // own direct value.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        dest = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    dest = loggerUnitInfo.DzConnectString;
                    break;
                case Define.LOGGING_OBJECT.HSDC_UNIT:
                    // HSDC_UNIT is checked against HSDC_ETHER_DIRECT only.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        dest = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    // RDL_UNIT is checked against RDL_ETHER_DIRECT only.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        dest = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    // FX5CPU is grouped with the other CPU types and uses DzConnectString.
                    dest = loggerUnitInfo.DzConnectString;
                    break;
            }

            return dest;
        }

        /// <summary>
        /// データロガーユニットの表示文字列コードを取得する
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        /// <returns></returns>
        public static string GetDestinationStringMenuDisplay(LoggerUnitInfo loggerUnitInfo)
        {
            // Follows the same branching as GetDestinationString, but wraps each label as "<type
            // name>(<destination>)", with the type name taken from a per-type resource. For
            // example, QCPU with DzConnectString "X" gives the QCPU type text followed by "(X)".
            // GetDestinationPathString puts this longer form before the colon. An unlisted
            // SelectObject returns "".
            string dest = "";

            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    // Here the LOGGER_UNIT type name comes from VIEWER_HSL_TYPE.
                    // GetDestinationStringDisplayWithPelmetorSeries differs from this method only
                    // in using VIEWER_UNIT_TYPE_HSDL for this case.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB)
                    {
                        dest = Properties.Resources.VIEWER_HSL_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_HSL_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    // The direct-connection text replaces the address inside the parentheses; the
                    // type name stays in front of it either way.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_NZ2DL_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_NZ2DL_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.LCPU:
                    // CPU entries always put DzConnectString in the parentheses, with no check on
                    // the connection type.
                    dest = Properties.Resources.VIEWER_LCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.QCPU:
                    dest = Properties.Resources.VIEWER_QCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    dest = Properties.Resources.VIEWER_RCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.HSDC_UNIT:
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_HSDC_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_HSDC_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_RDL_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_RDL_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    // FX5CPU has its own type-name resource but otherwise matches the other CPU
                    // cases.
                    dest = Properties.Resources.VIEWER_FX5CPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
            }

            return dest;
        }
        /// <summary>
        /// データロガーユニットの表示文字列コードを取得する
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        /// <returns></returns>
        public static string GetDestinationStringDisplayWithPelmetorSeries(LoggerUnitInfo loggerUnitInfo)
        {
            // Returns the same output as GetDestinationStringMenuDisplay for every case except
            // LOGGER_UNIT, whose type name here comes from VIEWER_UNIT_TYPE_HSDL. When a unit type
            // is added or renamed, both methods need the same change to stay consistent.
            string dest = "";

            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    // This is the only branch whose resource differs from the menu version; the
                    // USB-versus-IP choice is the same.
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB)
                    {
                        dest = Properties.Resources.VIEWER_UNIT_TYPE_HSDL
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_UNIT_TYPE_HSDL
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_NZ2DL_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_NZ2DL_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.LCPU:
                    dest = Properties.Resources.VIEWER_LCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.QCPU:
                    dest = Properties.Resources.VIEWER_QCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    dest = Properties.Resources.VIEWER_RCPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case Define.LOGGING_OBJECT.HSDC_UNIT:
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_HSDC_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_HSDC_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        dest = Properties.Resources.VIEWER_RDL_TYPE
                               + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        dest = Properties.Resources.VIEWER_RDL_TYPE
                               + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    dest = Properties.Resources.VIEWER_FX5CPU_TYPE
                           + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
            }

            return dest;
        }

        /// <summary>
        /// データロガーユニットの表示文字列コードを取得する
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        /// <returns></returns>
        public static string GetDestinationPathString(LoggerUnitInfo loggerUnitInfo, string path)
        {
            // Joins the menu-style label and the card-relative path with ":" so an error message
            // can name both the unit and the file or folder. The prefix removed depends on the
            // unit: "/CF" for LOGGER_UNIT, NZ2DL_UNIT and HSDC_UNIT; "/SD" for LCPU, RCPU, RDL and
            // FX5CPU. QCPU paths go through GetPathWithoutATAOrSD. An unlisted SelectObject
            // returns "" with no path at all.
            string dest = "";

            switch (loggerUnitInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LOGGER_UNIT:
                    // Example: a LOGGER_UNIT over USB with path "/CF" gives the HSL type text,
                    // "(", the direct-connection text, ")", then ":/"; the bare root becomes "/"
                    // rather than an empty string.
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;

                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;

                case Define.LOGGING_OBJECT.LCPU:
                    // Example: LCPU with DzConnectString "X" and path "/SD/LOG/A.CSV" gives the
                    // LCPU type text, "(X)", then ":/LOG/A.CSV".
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case Define.LOGGING_OBJECT.QCPU:
                    // QCPU is the only type whose path may carry either of two card prefixes, so
                    // it uses the combined helper.
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutATAOrSD(path);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case Define.LOGGING_OBJECT.HSDC_UNIT:
                    // HSDC_UNIT paths are treated as CF-card paths, the same as LOGGER_UNIT and
                    // NZ2DL_UNIT.
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    // RDL and FX5CPU paths are treated as SD-card paths, the same as LCPU and
                    // RCPU.
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
                    dest = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
            }

            return dest;
        }
        /// <summary>
        /// データロガーユニットの表示文字列コードから LCPU() を取得する
        /// </summary>
        /// <param name="ConnectString"></param>
        /// <returns></returns>
        public static string GetConnectStringWithoutLCPU(string ConnectString)
        {
            // Unwraps a label of the form "LCPU(...)", matched case-insensitively, to the text
            // between the parentheses: "LCPU(ABC)" gives "ABC" and "lcpu()" gives "". Any other
            // string, such as "LCPU(ABC" without the closing parenthesis, is returned unchanged. A
            // null argument throws at ToUpper.
            string resconnectString = ConnectString;
            if (ConnectString.ToUpper().StartsWith("LCPU(") && ConnectString.ToUpper().EndsWith(")"))
            {
                // The length is the total minus 5 for "LCPU(" and minus 1 for ")". For
                // "LCPU(ABC)", which has 9 characters, that is 9 − 5 − 1 = 3, giving "ABC". Both
                // checks must pass first, which needs at least 6 characters, so the computed
                // length is not negative.
                resconnectString =
                    ConnectString = ConnectString.Substring("LCPU(".Length, ConnectString.Length - "LCPU(".Length - ")".Length);
            }
            // When neither check matches, this still holds the untouched input.
            return resconnectString;
        }

        /// <summary>
        /// 接続エラーメッセージ表示（メッセージボックス）
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        public static void ShowConnectMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Only a UnitManageClientException gets error-code-mapped text. Any other exception
            // shows its own Message as it is. The dialog is shown in every case, even when the
            // mapped text is empty.
            string msg = string.Empty;

            if (ex is UnitManageClientException)
            {
                // The `as` cast follows the `is` test, so the argument passed on is never null
                // here.
                msg = GetConnectMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            //メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }
        /// <summary>
        /// フォルダ一覧取得エラーメッセージ表示（メッセージボックス）
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        /// <param name="dirName"></param>
        public static void ShowGetFileListMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // Text building is left to GetGetFileListExceptionMessage, so callers that need the
            // text without a dialog can call that method directly and get the same wording.
            string msg = GetGetFileListExceptionMessage(ex, loggerUnitInfo, dirName);

            // メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }
        /// <summary>
        /// フォルダ一覧取得エラーメッセージ取得
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        /// <param name="dirName"></param>
        /// <returns></returns>
        public static string GetGetFileListExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // dirName is only used for the folder-related error codes, where it passes through
            // GetDestinationPathString; other codes and non-client exceptions ignore it.
            string msg = string.Empty;

            if (ex is UnitManageClientException)
            {
                // The mapping needs loggerUnitInfo as well as the code, because most texts include
                // the unit label and the firewall hint depends on ConnectionType.
                msg = GetGetFileListMessage(ex as UnitManageClientException, loggerUnitInfo, dirName);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// ファイル取得エラーメッセージ表示（メッセージボックス）
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        /// <param name="sourceFileName"></param>
        public static void ShowGetFileMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // Same split as the folder-list pair: GetGetFileExceptionMessage produces the text and
            // this method only shows it.
            string msg = GetGetFileExceptionMessage(ex, loggerUnitInfo, sourceFileName);

            // メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }
        /// <summary>
        /// ファイル取得エラーメッセージ取得
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        /// <param name="sourceFileName"></param>
        /// <returns></returns>
        public static string GetGetFileExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // sourceFileName is given a card-relative form only in the file-specific cases of
            // GetGetFileMessage; other outcomes do not mention it.
            string msg = string.Empty;

            if (ex is UnitManageClientException)
            {
                msg = GetGetFileMessage(ex as UnitManageClientException, loggerUnitInfo, sourceFileName);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// メモリカード削除エラーメッセージ表示（メッセージボックス）
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        /// <param name="loggerUnitInfo"></param>
        public static void ShowExecRequestMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Follows the same pattern as ShowConnectMessage, but maps codes through
            // GetExecRequestMessage. That method tells apart only unavailable-unit and
            // communication errors, and every other code gets the generic access-failed text.
            // There is no public method that returns this text without a dialog.
            string msg = string.Empty;

            if (ex is UnitManageClientException)
            {
                msg = GetExecRequestMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            // The dialog is shown for every exception, including ones that are not client
            // exceptions.
            MessageUtil.ShowInformationMessage(owner, msg);
        }

        /// <summary>
        /// 接続エラーメッセージ表示
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string GetConnectMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Maps connection error codes to resource texts. The texts that name the unit are
            // formatted with GetDestinationString, the short label without a type name.
            // INVALID_USER_NAME and INVALID_PASSWORD share one message. INVALID_CPU uses a fixed
            // text with no destination.
            string message = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.UNAVAILABLE_UNIT:
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT,
                        GetDestinationString(loggerUnitInfo));
                        // The firewall hint is added only for USB and NZ2DL_ETHER_DIRECT
                        // connections; HSDC_ETHER_DIRECT, RDL_ETHER_DIRECT and network connections
                        // get the message on its own. The same two-value test appears in every
                        // switch below, so the copies must be kept in step if the set changes. The
                        // "\n" puts the hint on its own line in the message box.
                        if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                   || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.COMMUNICATION_ERROR:
                    // This message has no placeholder, so no destination label is built for a
                    // communication error.
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // Both credential codes fall through to one text, so the user is not told which of
                // the two was wrong.
                case UnitManageClientError.INVALID_USER_NAME:
                case UnitManageClientError.INVALID_PASSWORD:
                    message = Properties.Resources.VIEWER_MSG_INVALID_USER_OR_PASSWORD;
                    break;

                case UnitManageClientError.ALREADY_CONNECTED:
                    // The format string gets the short label, such as the IP address text or
                    // DzConnectString, and not the "<type>(...)" form.
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_CONNECT_ALREADY_FMT,
                        GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.OVER_CONNECTION:
                    // When the unit reports too many connections, the message names the unit and
                    // adds no firewall hint.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_CONNECT_OVER_FMT,
                        GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.INVALID_CPU:
                    message = Properties.Resources.VIEWER_MSG_UNIT_FOUND_MANY;
                    break;

                // Every code not listed above lands here, including codes that have specific texts
                // in the file-level methods.
                default:
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT,
                        GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return message;
        }
        /// <summary>
        /// フォルダ一覧取得エラーメッセージ表示
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string GetGetFileListMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // Adds folder-specific cases to the unit-level ones. Seven path and file-system codes
            // report the folder as not found, and ACCESS_DENIED reports it as access denied. Both
            // name the folder as "<type>(<destination>):<path>" through GetDestinationPathString.
            // The unavailable, communication and default cases match GetConnectMessage.
            string message = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.UNAVAILABLE_UNIT:
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT,
                        GetDestinationString(loggerUnitInfo));

                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.COMMUNICATION_ERROR:
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // These seven codes, which cover a missing path, a bad name, a path that is too
                // long and a bad file system, share one "folder not found" text, so the user sees
                // a single outcome for all of them.
                case UnitManageClientError.FILE_NOT_FOUND:
                case UnitManageClientError.PATH_NOT_FOUND:
                case UnitManageClientError.INVALID_PATH:
                case UnitManageClientError.UNSUITABLE_FILE_NAME:
                case UnitManageClientError.DIRECTORY_PATH_TOO_LONG:
                case UnitManageClientError.NO_DIRECTORY:
                case UnitManageClientError.INVALID_FILE_SYSTEM:
                    // Example: dirName "/CF/LOG" on a LOGGER_UNIT reached over the network is
                    // shown as the HSL type text with the IP in parentheses, followed by ":/LOG".
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT,
                        GetDestinationPathString(loggerUnitInfo, dirName));
                    break;

                case UnitManageClientError.ACCESS_DENIED:
                    // The permission case names the folder the same way as the not-found case.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_ACCESS_DENIED_FMT,
                        GetDestinationPathString(loggerUnitInfo, dirName));
                    break;

                default:
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT,
                        GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return message;
        }
        /// <summary>
        /// ファイル取得エラーメッセージ表示
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string GetGetFileMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // Groups file-transfer codes into five outcomes: nine codes mean the file was not
            // found; ACCESS_DENIED names the file; PATH_TOO_LONG and FILE_ACCESS_DENIED use fixed
            // texts; and five more codes give a general file error. The unit-level cases match the
            // other mappers.
            string message = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.UNAVAILABLE_UNIT:
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT,
                        GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.COMMUNICATION_ERROR:
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // SOURCE_NOT_FOUND, NOT_A_FILE and INVALID_DIRECTORY appear here but not in the
                // folder-list mapping, while DIRECTORY_PATH_TOO_LONG appears only there.
                case UnitManageClientError.SOURCE_NOT_FOUND:
                case UnitManageClientError.NOT_A_FILE:
                case UnitManageClientError.FILE_NOT_FOUND:
                case UnitManageClientError.PATH_NOT_FOUND:
                case UnitManageClientError.INVALID_PATH:
                case UnitManageClientError.NO_DIRECTORY:
                case UnitManageClientError.UNSUITABLE_FILE_NAME:
                case UnitManageClientError.INVALID_DIRECTORY:
                case UnitManageClientError.INVALID_FILE_SYSTEM:
                    // 指定されたファイルがみつからない場合
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT,
                        GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                case UnitManageClientError.ACCESS_DENIED:
                    // ACCESS_DENIED names the remote file through GetDestinationPathString, while
                    // FILE_ACCESS_DENIED below uses a fixed text with no path.
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_FILE_ACCESS_DENIED_FMT,
                        GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                case UnitManageClientError.PATH_TOO_LONG:
                    // The path-too-long text carries no placeholder, so neither the unit nor the
                    // file is named.
                    message = Properties.Resources.VIEWER_MSG_TOO_LONG_PATH;
                    break;

                case UnitManageClientError.FILE_ACCESS_DENIED:
                    message = Properties.Resources.VIEWER_MSG_FILE_ACCESS_DENIED;
                    break;

                case UnitManageClientError.LONG_FILE_NAME:
                // These five file codes, covering a long or illegal name, a file that already
                // exists, too many files and a general file error, share one formatted text that
                // names the file with its unit label.
                case UnitManageClientError.FILE_ERROR:
                case UnitManageClientError.ILLEGAL_FILE_NAME:
                case UnitManageClientError.FILE_ALREADY_EXIST:
                case UnitManageClientError.TOO_MANY_FILES:
                    // ファイル系のエラーがあった場合
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT,
                        GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;
                default:
                    // Unlisted codes fall back to naming the unit only, with the firewall hint for
                    // USB and NZ2DL_ETHER_DIRECT.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT,
                        GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return message;
        }
        /// <summary>
        /// メモリカード削除エラーメッセージ表示
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string GetExecRequestMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Reduces the execute-request codes to three texts: unit not responding (named),
            // communication failed, and access failed (named). The firewall hint follows the same
            // USB or NZ2DL_ETHER_DIRECT rule in all three.
            string message = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.UNAVAILABLE_UNIT:

                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT,
                        GetDestinationString(loggerUnitInfo));

                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.COMMUNICATION_ERROR:
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                default:
                    // Every other request error code, whatever its cause, reaches this generic
                    // text.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT,
                        GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.USB
                        || loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return message;
        }
        /// <summary>
        /// Open時のメッセージ表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        public static void ShowOpenMessage(Control owner, Exception ex)
        {
            // Open errors arrive as UnitLookupClientException rather than
            // UnitManageClientException, so this pair checks a different type and maps through
            // GetMessage.
            string msg = GetOpenExceptionMessage(ex);

            // メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }
        /// <summary>
        /// Open時のメッセージ取得
        /// </summary>
        /// <param name="ex"></param>
        public static string GetOpenExceptionMessage(Exception ex)
        {
            // Has the same body as GetLookupExceptionMessage. Both return the mapped text for
            // lookup exceptions and ex.Message for everything else.
            string msg = string.Empty;

            if (ex is UnitLookupClientException)
            {
                // The direct cast follows the `is` test, so it cannot throw InvalidCastException
                // here.
                msg = GetMessage((UnitLookupClientException)ex);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// Lookup時のメッセージ表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        public static void ShowLookupMessage(Control owner, Exception ex)
        {
            // Gets the same text that GetLookupExceptionMessage returns and shows it in the
            // information box.
            string msg = GetLookupExceptionMessage(ex);

            // メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }
        /// <summary>
        /// Lookup時のメッセージ取得
        /// </summary>
        /// <param name="ex"></param>
        public static string GetLookupExceptionMessage(Exception ex)
        {
            string msg = string.Empty;

            if (ex is UnitLookupClientException)
            {
                msg = GetMessage((UnitLookupClientException)ex);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            return msg;
        }
        /// <summary>
        /// Confirm時のメッセージ表示
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ex"></param>
        public static void ShowConfirmMessage(Control owner, Exception ex)
        {
            // Builds its text inline with the same logic as GetLookupExceptionMessage instead of
            // calling it, so a change to one should be copied to the other.
            string msg = string.Empty;

            if (ex is UnitLookupClientException)
            {
                msg = GetMessage((UnitLookupClientException)ex);
            }
            else
            {
                //OSのエラーメッセージとして返却されている
                msg = ex.Message;
            }

            // メッセージ表示
            MessageUtil.ShowInformationMessage(owner, msg);
        }

        /// <summary>
        /// メッセージ取得
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string GetMessage(UnitLookupClientException ex)
        {
            // Lookup errors carry no LoggerUnitInfo, so no destination label is formatted. Both
            // branches add the firewall hint whatever the connection type, unlike the
            // manage-client mappers, which add it only for USB and NZ2DL_ETHER_DIRECT.
            string message = string.Empty;

            switch (ex.ErrorCode)
            {
                // Only COMMUNICATION_ERROR gets its own text; every other lookup code uses the
                // generic access-failed text below.
                case UnitLookupClientError.COMMUNICATION_ERROR:
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;

                default:
                    // This is the plain resource, not the _FMT variant the manage-client mappers
                    // use, because there is no unit to name.
                    message = Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                    message += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;
            }

            return message;
        }
    }
}
