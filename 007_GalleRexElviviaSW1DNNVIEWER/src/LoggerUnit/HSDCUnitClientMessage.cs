/*
 * Turns logger-unit connection details and client-library exceptions into text for the viewer. It
 * strips or swaps the /CF, /SD and /ATA memory-card prefixes of unit paths, builds the label that
 * names a connected unit, and maps error codes from the unit-management and unit-lookup clients to
 * localized messages. The path helpers feed GetDestinationPathString, which joins the menu label
 * from GetDestinationStringMenuDisplay with a path that has lost its prefix. The per-operation
 * message builders call that method or GetDestinationString to name the unit in their text. Each
 * Show method builds its text through the matching builder and hands it to
 * MessageUtil.ShowInformationMessage, while the Get...ExceptionMessage methods return the same
 * text without showing it.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.QJ71DC96.UnitMngClient;
using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    using MEMORY_CARD_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.MEMORY_CARD_TYPE;
    /// <summary>
    /// UnitClientメッセージ作成クラス
    /// </summary>
    public static class HSDCUnitClientMessage
    {
        /// <summary>
        /// Prefix for paths on the CF card. The helpers compare it against ToUpper() of the input,
        /// so the constant must stay upper-case for the case-insensitive match to work.
        /// </summary>
        public const string cfPath = "/CF";
        /// <summary>
        /// Prefix for paths on the SD card, compared the same upper-case way as the CF prefix.
        /// </summary>
        public const string sdPath = "/SD";
        /// <summary>
        /// Prefix for paths on the ATA card, also compared against upper-cased input.
        /// </summary>
        public const string ataPath = "/ATA";

        /// <summary>
        /// 先頭に/CFを取り除いた文字列を取得する。
        /// </summary>
        /// <param name="path">/CFで始まるパス</param>
        /// <returns>先頭に/CFを取り除いた文字列</returns>
        public static string GetPathWithoutCF(string path)
        {
            // The bare prefix maps to the root "/", because stripping it would leave an empty
            // string; for example "/cf" returns "/".
            if (path.ToUpper().Equals(cfPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(cfPath))
            {
                // Only the prefix test ignores case; the rest keeps the caller's casing, so
                // "/cf/Log/a.csv" becomes "/Log/a.csv".
                return path.Substring(cfPath.Length, path.Length - cfPath.Length);
            }
            // A path without the prefix is returned unchanged.
            return path;
        }
        /// <summary>
        /// 先頭に/SDを取り除いた文字列を取得する。
        /// </summary>
        /// <param name="path">/SDで始まるパス</param>
        public static string GetPathWithoutSD(string path)
        {
            // The bare "/SD" (in any case) becomes the root "/" rather than an empty string.
            if (path.ToUpper().Equals(sdPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(sdPath))
            {
                // The 3-character prefix is cut from the original string, so "/sd/DATA" returns
                // "/DATA".
                return path.Substring(sdPath.Length, path.Length - sdPath.Length);
            }
            return path;
        }
        /// <summary>
        /// 先頭に/ATAを取り除いた文字列を取得する。
        /// </summary>
        /// <param name="path">/ATAで始まるパス</param>
        /// <returns>先頭に/ATAを取り除いた文字列</returns>
        public static string GetPathWithoutATA(string path)
        {
            // The bare "/ATA" (in any case) becomes the root "/".
            if (path.ToUpper().Equals(ataPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(ataPath))
            {
                // The 4-character prefix is removed from the original string, so "/ata/x" returns
                // "/x".
                return path.Substring(ataPath.Length, path.Length - ataPath.Length);
            }
            return path;
        }

        /// <summary>
        /// Used for QCPU paths, which may begin with either prefix. Unlike the helpers it calls,
        /// the ATA test here is case-sensitive, so "/ata/x" skips the ATA branch, goes to
        /// GetPathWithoutSD, and comes back unchanged.
        /// </summary>
        public static string GetPathWithoutATAOrSD(string path)
        {
            if (path.StartsWith(ataPath))
            {
                return GetPathWithoutATA(path);
            }
            else if (path.StartsWith(path))
            {
                // Any other path goes to GetPathWithoutSD, which strips /SD when present and
                // otherwise returns the path as it is.
                return GetPathWithoutSD(path);
            }

            return path;
        }

        /// <summary>
        /// CF、SDで始まるパスの/CF、/SDを取り除いてMemoryCardTypeに応じたディレクトリパスに。
        /// </summary>
        /// <param name="path">/CF、/SDで始まるパス</param>
        /// <param name="memoryCardType">MemoryCardType</param>
        public static string CorrectDirPath(string path, MEMORY_CARD_TYPE memoryCardType)
        {
            // Swaps the path's card prefix for the one named by memoryCardType and keeps the rest
            // of the path. For example, "/sd/LOG" with CF gives "/CF/LOG", and a bare "/ATA" with
            // SD gives "/SD".
            string destination = path;
            // Prefixes are tried in the order CF, SD, ATA, each ignoring case. The substring is
            // taken from the original path, so the tail keeps its casing.
            if (destination.ToUpper().StartsWith(cfPath))
            {
                destination = path.Substring(cfPath.Length, path.Length - cfPath.Length);
            }
            else
                if (destination.ToUpper().StartsWith(sdPath))
                {
                    destination = path.Substring(sdPath.Length, path.Length - sdPath.Length);
                }
            else if (destination.ToUpper().StartsWith(ataPath))
            {
                destination = path.Substring(ataPath.Length, path.Length - ataPath.Length);
            }
            else
            {
                // A path with no known prefix is returned untouched, and no prefix is added to it.
                return path;
            }

            // The new prefix is always written in upper case, whatever case the input used.
            switch (memoryCardType)
            {
                case MEMORY_CARD_TYPE.CF:
                    destination = cfPath + destination;
                    break;
                case MEMORY_CARD_TYPE.SD:
                    destination = sdPath + destination;
                    break;
                case MEMORY_CARD_TYPE.ATA:
                    destination = ataPath + destination;
                    break;
                default:
                    // For a card type not listed here, the original path is returned, not the
                    // stripped one.
                    return path;
            }
            return destination;
        }

        /// <summary>
        /// DZコード 拡張プロパティで示したConnectString文字列を作成する。　
        /// </summary>
        /// <param name="loggerUnitInfo">LoggerUnitInfo</param>
        public static string GetDestinationString(LoggerUnitInfo loggerUnitInfo)
        {
            // Connection text placed into error messages. Direct links get the direct-connection
            // resource text, networked units get their IP address, and CPU targets get their DZ
            // connect string. SelectObject values not handled below leave the result empty.
            string destinationString = "";
            switch (loggerUnitInfo.SelectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                    // Each unit kind has its own direct-connection enum value, so this test
                    // differs from case to case. Any other connection type falls through to the IP
                    // address.
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        destinationString = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;

                // CPU targets are named by their DZ connect string exactly as stored, with no
                // added formatting.
                case LOGGING_OBJECT.LCPU:
                    destinationString = loggerUnitInfo.DzConnectString;
                    break;

                case LOGGING_OBJECT.QCPU:
                    destinationString = loggerUnitInfo.DzConnectString;
                    break;

                case LOGGING_OBJECT.NZ2DL_UNIT:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        destinationString = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case LOGGING_OBJECT.RCPU:
                    destinationString = loggerUnitInfo.DzConnectString;
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        destinationString = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case LOGGING_OBJECT.RDL:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        destinationString = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    destinationString = loggerUnitInfo.DzConnectString;
                    break;
            }
            return destinationString;
        }

        /// <summary>
        /// DZコード 拡張プロパティで示したDestination文字列を作成する。　メニュー表示用。
        /// </summary>
        /// <param name="loggerUnitInfo">LoggerUnitInfo</param>
        public static string GetDestinationStringMenuDisplay(LoggerUnitInfo loggerUnitInfo)
        {
            // Same branching as GetDestinationString, but the value is wrapped as type label + "("
            // + value + ")". An HSDC direct link, for example, gives VIEWER_HSDC_TYPE followed by
            // the direct-connection text in parentheses. Unhandled targets give an empty string.
            string destinationString = "";
            switch (loggerUnitInfo.SelectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_HSL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        destinationString = Properties.Resources.VIEWER_HSL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_NZ2DL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        destinationString = Properties.Resources.VIEWER_NZ2DL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;

                // CPU targets show their DZ connect string inside the parentheses.
                case LOGGING_OBJECT.LCPU:
                    destinationString = Properties.Resources.VIEWER_LCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;

                case LOGGING_OBJECT.QCPU:
                    destinationString = Properties.Resources.VIEWER_QCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;

                case LOGGING_OBJECT.RCPU:
                    destinationString = Properties.Resources.VIEWER_RCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_HSDC_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        destinationString = Properties.Resources.VIEWER_HSDC_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case LOGGING_OBJECT.RDL:
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        destinationString = Properties.Resources.VIEWER_RDL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        destinationString = Properties.Resources.VIEWER_RDL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    destinationString = Properties.Resources.VIEWER_FX5CPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
            }
            return destinationString;
        }

        /// <summary>
        /// DZコード 拡張プロパティで示したDestination文字列を作成する。　メニュー表示用。
        /// </summary>
        /// <param name="loggerUnitInfo">LoggerUnitInfo</param>
        /// <param name="path">/CF、/SDで始まるパス</param>
        public static string GetDestinationPathString(LoggerUnitInfo loggerUnitInfo, string path)
        {
            // Produces "label:path". The label comes from GetDestinationStringMenuDisplay, and the
            // path loses the prefix of that target's card: /CF for logger, NZ2DL and HSDC units,
            // /SD for LCPU, RCPU, RDL and FX5CPU, and /ATA or /SD for QCPU. An HSDC unit with
            // "/CF/LOG" yields its label, a colon and "/LOG". An unhandled SelectObject yields an
            // empty string.
            string destinationPathString = "";
            switch (loggerUnitInfo.SelectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;
                case LOGGING_OBJECT.LCPU:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case LOGGING_OBJECT.QCPU:
                    // QCPU paths go to the combined helper, which handles both the /ATA and the
                    // /SD prefix.
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutATAOrSD(path);
                    break;
                case LOGGING_OBJECT.RCPU:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
                    break;
                case LOGGING_OBJECT.RDL:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    destinationPathString = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
                    break;
            }
            return destinationPathString;
        }

        /// <summary>
        /// DZコード 拡張プロパティで示したConnectString文字列を作成する。　
        /// </summary>
        /// <param name="ConnectString">DZコード 拡張プロパティで示したConnectString文字列</param>
        public static string GetConnectStringWithoutLCPU(string ConnectString)
        {
            // Unwraps "LCPU(...)". The prefix test ignores case, and the result is the text
            // between the 5-character prefix and the closing parenthesis. For example, "lcpu(abc)"
            // has length 9, so Substring(5, 9 - 5 - 1) returns "abc", and "LCPU()" returns an
            // empty string. Strings without both markers come back unchanged.
            if (ConnectString.ToUpper().StartsWith("LCPU(") && (ConnectString.ToUpper().EndsWith(")")))
            {
                return ConnectString = ConnectString.Substring("LCPU(".Length, ConnectString.Length - "LCPU(".Length - ")".Length);
            }
            return ConnectString;
        }

        /// <summary>
        /// Shows the message for a failed connect: errors from the unit-management client are
        /// mapped by error code, and any other exception shows its own Message text.
        /// </summary>
        public static void ShowConnectMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            string message = string.Empty;

            // Only UnitManageClientException carries the ErrorCode that the mapping reads, so
            // every other exception falls back to its Message.
            if (ex is UnitManageClientException)
            {
                message = GetConnectMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }

            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// Shows the error text for a failed directory listing. dirName goes into the folder
        /// messages after its card prefix is stripped, so it should be the card path of the listed
        /// folder.
        /// </summary>
        public static void ShowGetFileListMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string message = GetGetFileListExceptionMessage(ex, loggerUnitInfo, dirName);
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// Returns the text that ShowGetFileListMessage would show, so the text can be used without
        /// opening a dialog.
        /// </summary>
        public static string GetGetFileListExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string message = string.Empty;

            if (ex is UnitManageClientException)
            {
                message = GetGetFileListMessage(ex as UnitManageClientException, loggerUnitInfo, dirName);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }
            return message;
        }

        /// <summary>
        /// Shows the error text for a failed file transfer. sourceFileName is the unit-side path,
        /// which appears in the file messages without its card prefix.
        /// </summary>
        public static void ShowGetFileMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string message = GetGetFileExceptionMessage(ex, loggerUnitInfo, sourceFileName);
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// Returns the text that ShowGetFileMessage would show, with the same split between client
        /// exceptions and plain exceptions.
        /// </summary>
        public static string GetGetFileExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string message = string.Empty;

            if (ex is UnitManageClientException)
            {
                message = GetGetFileMessage(ex as UnitManageClientException, loggerUnitInfo, sourceFileName);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }
            return message;
        }

        /// <summary>
        /// Shows the error for a failed request to the unit. Only connection-level codes get their
        /// own text, and every other client code gets the generic access-failed message.
        /// </summary>
        public static void ShowExecRequestMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            string message = string.Empty;

            if (ex is UnitManageClientException)
            {
                message = GetExecRequestMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }

            MessageUtil.ShowInformationMessage(owner, message);
        }

        #region Connectable
        /// <summary>
        /// Maps connect error codes to text. The firewall hint is added on a new line only for HSDC
        /// direct Ethernet connections, and only in the no-response, communication-failed and
        /// fallback cases.
        /// </summary>
        private static string GetConnectMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string resultMessage = string.Empty;
            switch (ex.ErrorCode)
            {
                case UnitManageClientError.HRESULT_FACILITY_NO_RESPONSE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.HRESULT_FACILITY_COMMUNICATION_FAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // Both login error codes share one user-or-password message.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_LOGIN_MEWNOTFOUND:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_LOGIN_MEWLOGINFAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_INVALID_USER_OR_PASSWORD;
                    break;
                // A connection that was not added is reported as already connected, with the
                // destination named in the text.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_CONNECT_NOT_ADDED_CONNECTION:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_CONNECT_ALREADY_FMT, GetDestinationString(loggerUnitInfo));
                    break;
                // The unit-count limit and the DP-count limit share one over-limit message that
                // names the destination.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_CONNECT_UNIT_OVER:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_CONNECT_DP_OVER:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_HSDC_UNIT_CONNECT_OVER_FMT, GetDestinationString(loggerUnitInfo));
                    break;
                case UnitManageClientError.HRESULT_FACILITY_ERROR_CONNECT_CC_MANY:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_FOUND_MANY;
                    break;
                case UnitManageClientError.HRESULT_FACILITY_ADDUNIT_IPENABLE:
                    resultMessage = Properties.Resources.VIEWER_MSG_NOT_PERMITTED_IPADDRESS;
                    break;
                default:
                    // Codes not listed above name the destination in a generic access-failed
                    // message.
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return resultMessage;
        }
        #endregion

        #region GetFileList
        /// <summary>
        /// Folder-level errors name the target through GetDestinationPathString, so the message
        /// shows the unit label and the folder without its prefix. Connection errors use
        /// GetDestinationString instead.
        /// </summary>
        private static string GetGetFileListMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string resultMessage = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.HRESULT_FACILITY_NO_RESPONSE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.HRESULT_FACILITY_COMMUNICATION_FAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // All of these listing failures, including read and write errors, are reported as
                // folder not found.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_FIND_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_OPEN_PARAM:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_OPEN_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_FIND_DIRECTORY:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_GET_FILEINFO:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_READ_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_WRITE_FILE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
                    break;
                // This code alone maps to folder access denied for a listing.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_FIND_FILE_PARAM:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_ACCESS_DENIED_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
                    break;
                default:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return resultMessage;
        }
        #endregion

        #region GetFile
        /// <summary>
        /// Handles connection codes the same way as the other builders. File-level codes are split
        /// into not found, path too long, access denied, generic file error and unit-side access
        /// denied.
        /// </summary>
        private static string GetGetFileMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string resultMessage = string.Empty;
            switch (ex.ErrorCode)
            {
                case UnitManageClientError.HRESULT_FACILITY_NO_RESPONSE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.HRESULT_FACILITY_COMMUNICATION_FAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // Lookup, parameter, open, seek, info, read and write failures all read as file
                // not found, shown with the path of sourceFileName.
                case UnitManageClientError.HRESULT_FACILITY_FILE_NOT_FOUND:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_INVALID_PARAM:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_FIND_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_OPEN_PARAM:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_OPEN_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_SEEK_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_GET_FILEINFO:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_READ_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_WRITE_FILE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                // The too-long-path and access-denied messages carry no path or unit text.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_TOO_LONG_PATH:
                    resultMessage = Properties.Resources.VIEWER_MSG_TOO_LONG_PATH;
                    break;
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_ACCESS_DENIED:
                    resultMessage = Properties.Resources.VIEWER_MSG_FILE_ACCESS_DENIED;
                    break;
                // Allocation, open, create, size and unit-existence failures give the generic
                // file-error message with the path.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_MEM_ALLC:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_CANNOT_OPEN:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_CANNOT_CREATE_FILE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_CANNOT_SET_FILE_SIZE:
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_NOT_UNIT_EXIST:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                // This code maps to access denied here too, as it does in the folder-list mapping.
                case UnitManageClientError.HRESULT_FACILITY_ERROR_GETFILE_FIND_FILE_PARAM:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_ACCESS_DENIED_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;
                default:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }
            return resultMessage;
        }
        #endregion

        #region ExecRequest
        /// <summary>
        /// Request errors separate only no response and communication failure. The firewall hint
        /// again depends on HSDC direct Ethernet.
        /// </summary>
        private static string GetExecRequestMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string resultMessage = string.Empty;

            switch (ex.ErrorCode)
            {
                case UnitManageClientError.HRESULT_FACILITY_NO_RESPONSE:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case UnitManageClientError.HRESULT_FACILITY_COMMUNICATION_FAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                default:
                    resultMessage = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return resultMessage;
        }
        #endregion

        #region UnitLookup Open
        /// <summary>
        /// Lookup-client errors have no unit info passed in, so these methods take only the
        /// exception.
        /// </summary>
        public static void ShowOpenMessage(Control owner, Exception ex)
        {
            string message = GetOpenExceptionMessage(ex);

            MessageUtil.ShowInformationMessage(owner, message);
        }
        /// <summary>
        /// Returns the text that ShowOpenMessage shows.
        /// </summary>
        public static string GetOpenExceptionMessage(Exception ex)
        {
            string message = string.Empty;

            // Only UnitLookupClientException is mapped by code; any other exception uses its
            // Message.
            if (ex is UnitLookupClientException)
            {
                message = GetMessage((UnitLookupClientException)ex);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }
            return message;
        }
        #endregion

        #region UnitLookup Lookup
        public static void ShowLookupMessage(Control owner, Exception ex)
        {
            string message = GetLookupExceptionMessage(ex);

            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// Returns the text that ShowLookupMessage shows, using the same mapping as the open case.
        /// </summary>
        public static string GetLookupExceptionMessage(Exception ex)
        {
            string message = string.Empty;

            if (ex is UnitLookupClientException)
            {
                message = GetMessage((UnitLookupClientException)ex);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }
            return message;
        }
        #endregion

        #region UnitLookup Confirm
        /// <summary>
        /// Builds the same text as GetLookupExceptionMessage, written inline before the dialog is
        /// shown.
        /// </summary>
        public static void ShowConfirmMessage(Control owner, Exception ex)
        {
            string message = string.Empty;

            if (ex is UnitLookupClientException)
            {
                message = GetMessage((UnitLookupClientException)ex);
            }
            // Exceptionクラス
            else
            {
                message = ex.Message;
            }

            MessageUtil.ShowInformationMessage(owner, message);
        }
        #endregion

        /// <summary>
        /// Lookup errors always end with the firewall hint on a new line, because no connection
        /// type is available here to test.
        /// </summary>
        private static string GetMessage(UnitLookupClientException ex)
        {

            string resultMessage = string.Empty;
            switch (ex.ErrorCode)
            {
                case UnitLookupClientError.HRESULT_FACILITY_COMMUNICATION_FAILED:
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;

                default:
                    // Any code other than communication failure gives the plain access-failed
                    // text, which, unlike the _FMT messages, takes no format argument.
                    resultMessage = Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                    resultMessage += "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;
            }

            return resultMessage;
        }

    }

}
