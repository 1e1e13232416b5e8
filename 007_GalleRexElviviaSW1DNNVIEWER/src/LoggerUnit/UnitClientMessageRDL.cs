/*
 * Turns logger-unit connection details and RD81DL96 unit-client exceptions into the strings shown
 * to the user. Path helpers strip or swap the leading memory-card prefix (/CF, /SD, /ATA) so a
 * folder reads as a path on the card. Destination helpers build a label for the target from
 * LoggerUnitInfo, choosing between a direct-connection text, the IP address or the connect string
 * by target kind and connection type. The message methods switch on the library's error code to
 * pick a resource message, fall back to the exception's own Message for other exception types, and
 * either return the text or show it through MessageUtil. The class keeps no state, so its methods
 * can be called in any order.
 */
using System;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

using RdlUnitManageClient = GalleRex.RD81DL96.UnitMngClient.UnitManageClient;
using RdlUnitManageClientException = GalleRex.RD81DL96.UnitMngClient.UnitManageClientException;
using RdlUnitLookupClientException = GalleRex.RD81DL96.UnitMngClient.UnitLookupClientException;
using RdlUnitMngError = GalleRex.RD81DL96.UnitMngClient.UnitManageClientError;
using RdlUnitLookupError = GalleRex.RD81DL96.UnitMngClient.UnitLookupClientError;
using CommonDefine = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
	/// ユニットクライアント メッセージ処理
	/// </summary>
	/// <remarks>
	/// ユニットクライアントの　メッセージ処理を行います。
	/// </remarks>
    public static class UnitClientMessageRDL
    {
        #region 定数
        /// <summary>
        /// メモリカードを示すパス先頭文字列
        /// </summary>
        public const string cfPath = "/CF";
        /// <summary>
        /// Prefix for SD cards. Every helper compares path.ToUpper() against these constants, so
        /// they must stay upper case or no path would ever match.
        /// </summary>
        public const string sdPath = "/SD";
        /// <summary>
        /// Prefix for ATA cards; same matching rule as the other two constants.
        /// </summary>
        public const string ataPath = "/ATA";
        #endregion

        #region 関数

        /// <summary>
        /// /CF文字列を除去する
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <returns>/CF文字列を除去したフォルダパス</returns>
        public static string GetPathWithoutCF(string path)
        {
            // A path that is exactly the prefix, in any case such as "/cf", maps to the card root
            // "/".
            if (path.ToUpper().Equals(UnitClientMessageRDL.cfPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(UnitClientMessageRDL.cfPath))
            {
                // The match is purely textual on the first three characters, and the remainder is
                // cut from the original path so its casing is kept: "/CF/Log/a.csv" gives
                // "/Log/a.csv".
                return path.Substring(UnitClientMessageRDL.cfPath.Length, path.Length - UnitClientMessageRDL.cfPath.Length);
            }
            else
            {
                // Paths without the prefix, including relative names, are returned unchanged.
                return path;
            }
        }

        /// <summary>
        /// /SD文字列を除去する
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <returns>/SD文字列を除去したフォルダパス</returns>
        public static string GetPathWithoutSD(string path)
        {
            // Same rule as the CF helper: "/SD" or "/sd" alone become the root "/".
            if (path.ToUpper().Equals(UnitClientMessageRDL.sdPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(UnitClientMessageRDL.sdPath))
            {
                // Three characters are removed: "/SD/LOG" gives "/LOG".
                return path.Substring(UnitClientMessageRDL.sdPath.Length, path.Length - UnitClientMessageRDL.sdPath.Length);
            }
            else
            {
                // Paths with no SD prefix pass through unchanged.
                return path;
            }
        }

        /// <summary>
        /// /ATA文字列を除去する
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <returns>/ATA文字列を除去したフォルダパス</returns>
        public static string GetPathWithoutATA(string path)
        {
            // "/ATA" on its own, in any case, maps to the root "/".
            if (path.ToUpper().Equals(UnitClientMessageRDL.ataPath))
            {
                return "/";
            }
            else if (path.ToUpper().StartsWith(UnitClientMessageRDL.ataPath))
            {
                // The ATA prefix is four characters long, so "/ATA/LOG" gives "/LOG".
                return path.Substring(UnitClientMessageRDL.ataPath.Length, path.Length - UnitClientMessageRDL.ataPath.Length);
            }
            else
            {
                // Paths with no ATA prefix pass through unchanged.
                return path;
            }
        }


        /// <summary>
        /// /ATAか/SD文字列を除去する
        /// </summary>
        /// <param name="path">フォルダパス文字列</param>
        /// <returns>/ATAか/SD文字列を除去したフォルダパス</returns>
        public static string GetPathWithoutATAOrSD(string path)
        {
            // This test compares the raw path, so it matches only the upper-case "/ATA" prefix; a
            // match hands the whole path to GetPathWithoutATA.
            if (path.StartsWith(UnitClientMessageRDL.ataPath))
            {
                return UnitClientMessageRDL.GetPathWithoutATA(path);
            }
            else if (path.StartsWith(path))
            {
                return UnitClientMessageRDL.GetPathWithoutSD(path);
            }
            else
            {
                return path;
            }
        }

        /// <summary>
        /// 指定されたﾊﾟｽをメモリカードのタイプにあったパスへ変更する
        /// </summary>
        /// <param name="path">文字列</param>
        /// <param name="memoryCardType">メモリカードのタイプ</param>
        /// <returns>メモリカードのタイプにあったパス</returns>
        public static string CorrectDirPath(string path, Define.MEMORY_CARD_TYPE memoryCardType)
        {
            // strData holds the path with its card prefix removed; it is rebuilt below with the
            // prefix for the requested card type.
            string strData = path;
            // Prefixes are tried in the order CF, SD, ATA, and only the first match is removed.
            if (strData.ToUpper().StartsWith(UnitClientMessageRDL.cfPath))
            {
                // The remainder is cut from path rather than from the upper-cased copy, so its
                // original casing survives the swap.
                strData = path.Substring(UnitClientMessageRDL.cfPath.Length, path.Length - UnitClientMessageRDL.cfPath.Length);
            }
            else if (strData.ToUpper().StartsWith(UnitClientMessageRDL.sdPath))
            {
                strData = path.Substring(UnitClientMessageRDL.sdPath.Length, path.Length - UnitClientMessageRDL.sdPath.Length);
            }
            else if (strData.ToUpper().StartsWith(UnitClientMessageRDL.ataPath))
            {
                strData = path.Substring(UnitClientMessageRDL.ataPath.Length, path.Length - UnitClientMessageRDL.ataPath.Length);
            }
            else
            {
                // A path with no known card prefix is returned as given, so it never gains a
                // prefix here.
                return path;
            }

            // The new prefix is put in front of the remainder. Example: "/sd/LOG" with CF gives
            // strData "/LOG" and then "/CF/LOG"; "/SD" alone gives "" and then "/CF" with no
            // trailing slash.
            switch (memoryCardType)
            {
                case Define.MEMORY_CARD_TYPE.CF:
                    strData = UnitClientMessageRDL.cfPath + strData;
                    break;
                case Define.MEMORY_CARD_TYPE.SD:
                    strData = UnitClientMessageRDL.sdPath + strData;
                    break;
                case Define.MEMORY_CARD_TYPE.ATA:
                    strData = UnitClientMessageRDL.ataPath + strData;
                    break;

                // A card type outside the three handled cases returns the input untouched, old
                // prefix included.
                default:
                    return path;
            }
            return strData;
        }

        /// <summary>
        /// ユニット情報からデータ送信先の文字列を取得する。
        /// </summary>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <returns>種別選択の表示文字列</returns>
        public static string GetDestinationString(LoggerUnitInfo loggerUnitInfo)
        {
            // Stays empty when SelectObject matches none of the cases, so callers get "" for an
            // unhandled target kind.
            string elements = string.Empty;

            switch (loggerUnitInfo.SelectObject)
            {
                case CommonDefine.LOGGING_OBJECT.LOGGER_UNIT:      // HSLユニット
                    // Each unit kind tests its own direct-connection value (RD81_COM_DIRECT for
                    // this one); any other connection type takes the IP address branch.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RD81_COM_DIRECT)
                    {
                        // A direct connection has no address worth showing, so a fixed resource
                        // text is used instead.
                        elements = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        // Networked units are identified to the user by their IP address.
                        elements = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.LCPU:     // LCPU
                    // CPU targets have no direct/IP split; their connect string is shown as it is
                    // stored.
                    elements = loggerUnitInfo.DzConnectString;
                    break;
                case CommonDefine.LOGGING_OBJECT.QCPU:     // QCPU
                    elements = loggerUnitInfo.DzConnectString;
                    break;
                case CommonDefine.LOGGING_OBJECT.NZ2DL_UNIT:       //NZ2DLユニット
                    // NZ2DL units show the direct-connection text only for NZ2DL_ETHER_DIRECT.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        elements = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.RCPU:
                    // RCPU is handled like the other CPU targets, through its connect string.
                    elements = loggerUnitInfo.DzConnectString;
                    break;
                case CommonDefine.LOGGING_OBJECT.HSDC_UNIT:       // HSDCユニット
                    // HSDC units show the direct-connection text only for HSDC_ETHER_DIRECT.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        elements = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.RDL:       // RDLユニット（RD81DL96）
                    // RDL units show the direct-connection text only for RDL_ETHER_DIRECT; the
                    // message mappers below test the same value to add a firewall hint.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_DIRECT_CONNECTION;
                    }
                    else
                    {
                        elements = loggerUnitInfo.IPAddress.ToString();
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.FX5CPU:     // FX5CPU
                    // FX5CPU also uses its connect string.
                    elements = loggerUnitInfo.DzConnectString;
                    break;
            }

            return elements;
        }

        /// <summary>
        /// ユニット情報からデータ送信先の文字列をメニュー表示用に取得する。
        /// </summary>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <returns>種別選択の表示文字列</returns>
        public static string GetDestinationStringMenuDisplay(LoggerUnitInfo loggerUnitInfo)
        {
            // Builds "Type(destination)" for menus: the same destination choice as
            // GetDestinationString, prefixed by a type label. An unhandled SelectObject leaves the
            // result empty.
            string elements = string.Empty;

            switch (loggerUnitInfo.SelectObject)
            {
                case CommonDefine.LOGGING_OBJECT.LOGGER_UNIT:      // HSLユニット
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RD81_COM_DIRECT)
                    {
                        // Direct connection: the HSL type label followed by the direct-connection
                        // text in parentheses.
                        elements = Properties.Resources.VIEWER_HSL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        // Networked HSL unit: the type label with the IP address in parentheses.
                        elements = Properties.Resources.VIEWER_HSL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.NZ2DL_UNIT:       //NZ2DLユニット
                    // NZ2DL follows the same direct-or-address rule with its own connection type.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_NZ2DL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        elements = Properties.Resources.VIEWER_NZ2DL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.LCPU:     // LCPU
                    // CPU targets wrap their connect string, giving the CPU label followed by the
                    // connect string in brackets.
                    elements = Properties.Resources.VIEWER_LCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case CommonDefine.LOGGING_OBJECT.QCPU:     // QCPU
                    elements = Properties.Resources.VIEWER_QCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case CommonDefine.LOGGING_OBJECT.RCPU:     // RCPU
                    elements = Properties.Resources.VIEWER_RCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;
                case CommonDefine.LOGGING_OBJECT.HSDC_UNIT:       // HSDCユニット
                    // HSDC uses HSDC_ETHER_DIRECT to choose between the direct text and the
                    // address.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_HSDC_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        elements = Properties.Resources.VIEWER_HSDC_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.RDL:       // RDLユニット（RD81DL96）
                    // RDL uses RDL_ETHER_DIRECT; otherwise the label is VIEWER_RDL_TYPE with the
                    // unit address in parentheses.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        elements = Properties.Resources.VIEWER_RDL_TYPE + "(" + Properties.Resources.VIEWER_DIRECT_CONNECTION + ")";
                    }
                    else
                    {
                        elements = Properties.Resources.VIEWER_RDL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
                    }
                    break;
                case CommonDefine.LOGGING_OBJECT.FX5CPU:     // FX5CPU
                    // FX5CPU wraps its connect string like the other CPU kinds.
                    elements = Properties.Resources.VIEWER_FX5CPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
                    break;

            }
            return elements;
        }

        /// <summary>
        /// ユニット情報からデータ送信先の文字列をパス付きで取得する。
        /// </summary>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="path">パス</param>
        /// <returns>送信先とパスの表示文字列</returns>
        public static string GetDestinationPathString(LoggerUnitInfo loggerUnitInfo, string path)
        {
            // Produces "<menu label>:<path on card>"; which card prefix is stripped depends on the
            // target kind. An unhandled SelectObject returns "" and the path is dropped.
            string elements = string.Empty;
            switch (loggerUnitInfo.SelectObject)
            {
                case CommonDefine.LOGGING_OBJECT.LOGGER_UNIT:      // HSLユニット
                    // HSL paths are under /CF; for "/CF/LOG/a.csv" the text after the colon is
                    // "/LOG/a.csv".
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutCF(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.NZ2DL_UNIT:       // NZ2DLユニット
                    // NZ2DL paths are treated as /CF paths as well.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutCF(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.LCPU:     // LCPU
                    // LCPU paths are under /SD.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutSD(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.QCPU:     // QCPU
                    // QCPU paths can be on an ATA or an SD card, so the combined helper decides
                    // which prefix to remove.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutATAOrSD(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.RCPU:     // RCPU
                    // RCPU paths are under /SD.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutSD(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.HSDC_UNIT:       // HSDCユニット
                    // HSDC paths are under /CF.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutCF(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.RDL:       // RDLユニット（RD81DL96）
                    // RDL paths are under /SD; for "/SD/LOG/001" the result is the RDL menu label
                    // followed by ":/LOG/001".
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutSD(path);
                    break;
                case CommonDefine.LOGGING_OBJECT.FX5CPU:     // FX5CPU
                    // FX5CPU paths are under /SD.
                    elements = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + UnitClientMessageRDL.GetPathWithoutSD(path);
                    break;
            }

            return elements;
        }

        /// <summary>
        /// 接続文字列からLCPU()の箇所を除去する。
        /// </summary>
        /// <param name="ConnectString">接続文字列</param>
        /// <returns>LCPU()が除去された移行の文字列</returns>
        public static string GetConnectStringWithoutLCPU(string ConnectString)
        {
            // Both ends must match, with the prefix compared without regard to case; a string with
            // only one of them is returned unchanged.
            if ((ConnectString.ToUpper().StartsWith("LCPU(")) && (ConnectString.ToUpper().EndsWith(")")))
            {
                // Length is the total minus 5 for "LCPU(" and minus 1 for ")": "LCPU(abc)" has
                // length 9, so Substring(5, 3) gives "abc"; "LCPU()" gives "".
                return ConnectString = ConnectString.Substring("LCPU(".Length, ConnectString.Length - "LCPU(".Length - ")".Length);
            }

            // Strings not wrapped as LCPU(...) come back as given.
            return ConnectString;
        }

        /// <summary>
        /// 接続エラー時にメッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        public static void ShowConnectMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Connection failures from the RDL manage client are mapped by error code; any other
            // exception keeps its own text.
            string message = string.Empty;

            // Only the manage-client exception type is mapped; a lookup-client exception falls
            // through to its Message here.
            if (ex is RdlUnitManageClientException)
            {
                message = UnitClientMessageRDL.GetConnectMessage((ex as RdlUnitManageClientException), loggerUnitInfo);
            }
            else
            {
                // Exceptions from outside the unit client library are shown with their own
                // Message.
                message = ex.Message;
            }

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// ファイルリスト取得失敗エラー時にメッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="dirName">フォルダ名</param>
        public static void ShowGetFileListMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // Uses the Get variant so the dialog and callers that only need the text share one
            // mapping.
            string message = UnitClientMessageRDL.GetGetFileListExceptionMessage(ex, loggerUnitInfo, dirName);

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// ファイルリスト取得失敗例外時メッセージを取得する。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="dirName">フォルダ名</param>
        public static string GetGetFileListExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // Returns the text without showing it; dirName is used only for path-related error
            // codes.
            string message = string.Empty;

            if (ex is RdlUnitManageClientException)
            {
                // The folder name is passed on so path errors can name the folder as shown by
                // GetDestinationPathString.
                message = UnitClientMessageRDL.GetGetFileListMessage((ex as RdlUnitManageClientException), loggerUnitInfo, dirName);
            }
            else
            {
                // Any other exception type is reported with its own Message.
                message = ex.Message;
            }

            return message;
        }

        /// <summary>
        /// ファイル取得失敗エラー時にメッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="sourceFileName">取得ファイル名</param>
        public static void ShowGetFileMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // Uses the Get variant so the shown text and the returned text come from the same
            // mapping.
            string message = UnitClientMessageRDL.GetGetFileExceptionMessage(ex, loggerUnitInfo, sourceFileName);

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// ファイル取得失敗例外時メッセージを取得する。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="sourceFileName">取得ファイル名</param>
        public static string GetGetFileExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // Returns the text only; sourceFileName appears only in the path- and file-related
            // messages.
            string message = string.Empty;

            if (ex is RdlUnitManageClientException)
            {
                // The file name is passed on so the message can name the file with the target
                // label.
                message = UnitClientMessageRDL.GetGetFileMessage((ex as RdlUnitManageClientException), loggerUnitInfo, sourceFileName);
            }
            else
            {
                // Non-library exceptions keep their own Message.
                message = ex.Message;
            }

            return message;
        }

        /// <summary>
        /// ロガーにサンプリング開始・停止要求を失敗した例外時メッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        public static void ShowExecRequestMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            // Sampling start/stop failures are mapped with GetExecRequestMessage, which only tells
            // disconnects and timeouts apart from all other codes.
            string message = string.Empty;

            if (ex is RdlUnitManageClientException)
            {
                // The cast after the is check cannot yield null, so the mapper always receives the
                // exception.
                message = UnitClientMessageRDL.GetExecRequestMessage((ex as RdlUnitManageClientException), loggerUnitInfo);
            }
            else
            {
                message = ex.Message;
            }

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// ユニットのオープンに失敗した例外時メッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        public static void ShowOpenMessage(Control owner, Exception ex)
        {
            // The text comes from GetOpenExceptionMessage, so opening and looking up a unit report
            // errors the same way.
            string message = UnitClientMessageRDL.GetOpenExceptionMessage(ex);

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);
        }

        /// <summary>
        /// ユニットのオープンに失敗した例外時メッセージを取得する。
        /// </summary>
        /// <param name="ex">例外</param>
        public static string GetOpenExceptionMessage(Exception ex)
        {
            string message = string.Empty;

            // Opening a unit is mapped with the lookup-client error codes, not the manage-client
            // ones; a manage-client exception here is shown with its Message.
            if (ex is RdlUnitLookupClientException)
            {
                // GetMessage takes no LoggerUnitInfo, so the text never names the destination.
                message = UnitClientMessageRDL.GetMessage((ex) as RdlUnitLookupClientException);
            }
            else
            {
                // Any other exception is shown with its own Message.
                message = ex.Message;
            }

            return message;
        }

        /// <summary>
        /// UnitLookupClient::Lookupを失敗した例外時メッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        public static void ShowLookupMessage(Control owner, Exception ex)
        {
            // The same mapping as GetOpenExceptionMessage is reached through
            // GetLookupExceptionMessage.
            string message = UnitClientMessageRDL.GetLookupExceptionMessage(ex);

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);

        }

        /// <summary>
        /// UnitLookupClient::Lookupを失敗した例外メッセージを取得する。
        /// </summary>
        /// <param name="ex">例外</param>
        public static string GetLookupExceptionMessage(Exception ex)
        {
            // Returns the text only, built with the same lookup-client mapping used for open and
            // confirm.
            string message = string.Empty;

            if (ex is RdlUnitLookupClientException)
            {
                // Lookup-client errors go through GetMessage, which appends the firewall hint on
                // every branch.
                message = UnitClientMessageRDL.GetMessage((ex) as RdlUnitLookupClientException);
            }
            else
            {
                // Other exception types keep their own Message.
                message = ex.Message;
            }

            return message;

        }

        /// <summary>
        /// ロガーにサンプリング開始・停止情報取得要求を失敗した例外時メッセージを表示する。
        /// </summary>
        /// <param name="owner">オーナーコントロール</param>
        /// <param name="ex">例外</param>
        public static void ShowConfirmMessage(Control owner, Exception ex)
        {
            // Shows the message directly instead of going through a Get variant; the mapping
            // matches the lookup path.
            string message = string.Empty;

            // Checked as a lookup-client exception even though the request goes to the logger;
            // manage-client exceptions here fall back to their Message.
            if (ex is RdlUnitLookupClientException)
            {
                message = UnitClientMessageRDL.GetMessage((ex) as RdlUnitLookupClientException);
            }
            else
            {
                message = ex.Message;
            }

            // メッセージを表示する
            MessageUtil.ShowInformationMessage(owner, message);

        }

        /// <summary>
        /// ユニット接続失敗時エラー発生時のメッセージ取得
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <returns>表示するメッセージ</returns>
        private static string GetConnectMessage(RdlUnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string message = string.Empty;

            // Each error code picks a resource message; the codes that point to a network problem
            // also get the firewall hint for direct RDL connections.
            switch (ex.ErrorCode)
            {
                case RdlUnitMngError.DISCONNECT:
                    // The no-response text is formatted with the destination label, for example
                    // the unit address or the direct-connection text.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    // The firewall hint is added after a newline only when the RDL unit is
                    // connected directly; networked units get the plain text.
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                case RdlUnitMngError.DEVICE_RETRYOUT:
                    // A retry timeout gives a fixed text with no destination.
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                // DEVICE_OPEN and DEVICE_NG fall through to the same message.
                case RdlUnitMngError.DEVICE_OPEN:
                case RdlUnitMngError.DEVICE_NG:
                    message = Properties.Resources.VIEWER_MSG_INVALID_USER_OR_PASSWORD;
                    break;
                case RdlUnitMngError.DEVICE_DISCONNECT_FAIELD:
                    // Connection lockout is reported with a fixed text.
                    message = Properties.Resources.VIEWER_MSG_UNIT_CONNECT_LOCKOUT;
                    break;
                case RdlUnitMngError.SERVER_IN_USE:
                    // Server-in-use and allowed-IP errors name the destination through their
                    // format strings.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_CONNECT_ALREADY_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    break;
                case RdlUnitMngError.CLIENT_ALLOWED_IP:
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_CONNECT_OVER_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    break;
                case RdlUnitMngError.SERVER_DUPLICATE:
                    // Duplicate-server errors get a fixed text with no destination.
                    message = Properties.Resources.VIEWER_MSG_UNIT_FOUND_MANY;
                    break;

                // 未定義エラー
                default:
                    // Unlisted codes get the general access-failed text with the destination, plus
                    // the firewall hint for direct RDL connections.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }

            return message;
        }

        /// <summary>
        /// ロガーユニット情報からフォルダ情報取得失敗時エラー発生時のメッセージ取得
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="dirName">フォルダ名</param>
        /// <returns>表示するメッセージ</returns>
        private static string GetGetFileListMessage(RdlUnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string message = string.Empty;

            // Network errors are reported as in GetConnectMessage; path errors name the folder
            // through GetDestinationPathString.
            switch (ex.ErrorCode)
            {
                //  要求メッセージ、応答メッセージの受信失敗
                case RdlUnitMngError.DISCONNECT:
                    // The no-response text names only the destination, not the folder.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                //  応答待ちタイムアウト有り
                case RdlUnitMngError.DEVICE_RETRYOUT:
                    // A timeout gives the fixed communication-failed text, plus the firewall hint
                    // for direct RDL connections.
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                //  指定したパスが存在しない
                case RdlUnitMngError.DEVICE_FILE_OPEN:			// ファイル・ディレクトリが見つからない
                case RdlUnitMngError.DEVICE_DIR_PERMITION:		// ディレクトリのパスが不正
                case RdlUnitMngError.DEVICE_FILE_NOT_FOUND:		// ファイル・ディレクトリが見つからない
                case RdlUnitMngError.DEVICE_DIR_TYPE:			// 指定されたパスがディレクトリではない
                case RdlUnitMngError.DEVICE_READ_CHAIN:			// ディレクトリパスが壊れている
                case RdlUnitMngError.DEVICE_READ_DENY:			// ディレクトリの取得権限がない
                case RdlUnitMngError.DEVICE_FILE_LENGHT:		// ファイル名の長さが不正
                    // All these codes report "folder not found". The folder is shown with the
                    // target label and its card prefix removed, for example the RDL label followed
                    // by ":/LOG" for "/SD/LOG".
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, UnitClientMessageRDL.GetDestinationPathString(loggerUnitInfo, dirName));
                    break;
                // ユニットにファイルの取得権限が無い
                case RdlUnitMngError.DEVICE_DIR_PERMITION_DENY:	// ディレクトリ読み出しアクセス禁止
                    // A read-denied folder gets its own message but uses the same label-and-path
                    // text.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_ACCESS_DENIED_FMT, UnitClientMessageRDL.GetDestinationPathString(loggerUnitInfo, dirName));
                    break;

                default:
                    // Unlisted codes report the general access failure with only the destination,
                    // not the folder.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }
            return message;
        }

        /// <summary>
        /// ロガーユニット情報からファイル取得失敗時エラー発生時のメッセージ取得
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <param name="sourceFileName">取得ファイル名</param>
        /// <returns>表示するメッセージ</returns>
        private static string GetGetFileMessage(RdlUnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string message = string.Empty;

            // Like the folder-list mapping, but with extra file-specific codes and sourceFileName
            // in the path texts.
            switch (ex.ErrorCode)
            {
                //  要求メッセージ、応答メッセージの受信失敗
                case RdlUnitMngError.DISCONNECT:
                    // Disconnects name the destination only, with the firewall hint for direct RDL
                    // connections.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                //  応答待ちタイムアウト有り
                case RdlUnitMngError.DEVICE_RETRYOUT:
                    // Timeouts give the fixed communication-failed text.
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                //  指定したパスが存在しない
                case RdlUnitMngError.NOT_FOUND:					// 対象が見つからない
                case RdlUnitMngError.DEVICE_DIR_NOT_FOUND:		// ディレクトリが見つからない
                case RdlUnitMngError.DEVICE_FILE_OPEN:			// ファイル・ディレクトリが見つからない
                case RdlUnitMngError.DEVICE_DIR_PERMITION:		// ディレクトリのパスが不正
                case RdlUnitMngError.DEVICE_FILE_NOT_FOUND:		// ファイル・ディレクトリが見つからない
                case RdlUnitMngError.DEVICE_DIR_TYPE:			// 指定されたパスがディレクトリではない
                case RdlUnitMngError.DEVICE_READ_CHAIN:			// ディレクトリパスが壊れている
                case RdlUnitMngError.DEVICE_READ_DENY:			// ディレクトリの取得権限がない
                case RdlUnitMngError.DEVICE_FILE_NO_FILE:	    // 指定したパスにファイルが存在しない
                    // Every missing-target code, file or folder, gives the file-not-found message
                    // for the file with its card prefix removed.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, UnitClientMessageRDL.GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;
                case RdlUnitMngError.INVALID_FILE_LENGHT:		// ファイル名の長さが不正
                    // An over-long file name gives a fixed text that does not repeat the path.
                    message = Properties.Resources.VIEWER_MSG_TOO_LONG_PATH;
                    break;

                case RdlUnitMngError.INVALID_PERMITION:			//  取得対象ファイルのアクセス権限がない
                    // Missing file permission is reported with a fixed text.
                    message = Properties.Resources.VIEWER_MSG_FILE_ACCESS_DENIED;
                    break;
                // ユニットにファイルの取得権限が無い
                case RdlUnitMngError.DEVICE_DIR_PERMITION_DENY:	// ディレクトリ読み出しアクセス禁止
                    // A denied directory read names the file through the label-and-path text.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_ACCESS_DENIED_FMT, UnitClientMessageRDL.GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                case RdlUnitMngError.INVALID_UNPROCESS:			//  取得対象ファイルが使用中である
                case RdlUnitMngError.INVALID_CLOSE:				//  取得対象ファイルのアクセス権限がない
                case RdlUnitMngError.INVALID_FSIZE:				//  取得対象のファイルサイズが64kB以上である
                case RdlUnitMngError.INVALID_FILE_KIND:			//  取得対象が隠しファイルである
                case RdlUnitMngError.INVALID_RETRY:				//  リトライオーバーである
                    // These file-state codes share one generic file-error message that names the
                    // file.
                    message = string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, UnitClientMessageRDL.GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                default:
                    // Unlisted codes report the general access failure for the destination, plus
                    // the firewall hint for direct RDL connections.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }
            return message;
        }

        /// <summary>
        /// ロガーユニット情報からロガーにサンプリング開始・停止要求処理時エラー発生時のメッセージ取得
        /// </summary>
        /// <param name="ex">例外</param>
        /// <param name="loggerUnitInfo">ロガーユニット情報</param>
        /// <returns>表示するメッセージ</returns>
        private static string GetExecRequestMessage(RdlUnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string message = string.Empty;

            // Only disconnects and timeouts get their own text; every other code uses the general
            // access-failed message.
            switch (ex.ErrorCode)
            {
                //  要求メッセージ、応答メッセージの受信失敗
                case RdlUnitMngError.DISCONNECT:
                    // The destination label is formatted into the no-response text.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                //  応答待ちタイムアウト有り
                case RdlUnitMngError.DEVICE_RETRYOUT:
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;

                default:
                    // The default text also names the destination and gets the firewall hint for
                    // direct RDL connections.
                    message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, UnitClientMessageRDL.GetDestinationString(loggerUnitInfo));
                    if (loggerUnitInfo.ConnectionType == CommonDefine.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                    {
                        message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    }
                    break;
            }
            return message;
        }

        /// <summary>
        /// ロガーユニットにサンプリング情報取得失敗時エラー発生時のメッセージ取得
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>表示するメッセージ</returns>
        private static string GetMessage(RdlUnitLookupClientException ex)
        {
            string message = string.Empty;

            // Without a LoggerUnitInfo no destination or connection type is known, so both
            // branches use fixed texts and both add the firewall hint.
            switch (ex.ErrorCode)
            {
                //  指定ユニットにネットワーク接続失敗
                case RdlUnitLookupError.SPECIFY_DISCONNECT:
                    // A failed network connection to the unit gives the communication-failed text.
                    message = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;

                default:
                    // Any other lookup error gives the general access-failed text without a
                    // destination.
                    message = Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                    message = message + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;
            }
            return message;
        }
        #endregion
    }
}
