/*
 * Turns failures from ECBS unit access into text for the user, and rewrites memory-card root
 * prefixes in the paths those texts show. Each public Show* method builds a message and passes it
 * to MessageUtil.ShowInformationMessage, while the matching Get*ExceptionMessage method returns
 * the same text for callers that display it themselves. Each entry point checks whether the
 * exception is a UnitManageClientException or a UnitLookupClientException with an as-cast. If it
 * is, a private switch maps its ErrorCode to a resource string; otherwise the exception's own
 * Message is used. The class is static and keeps no state beyond the three prefix constants, which
 * must stay upper case because they are compared with upper-cased paths.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    using System;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
    using GalleRex.DataScienceConfig.ECUnitManageClient;
    using System.Windows.Forms;

    /// <summary>
    /// ECBS機器に関するクライアント メッセージの表示クラス
    /// </summary>
    public static class UnitClientMessageECBS
    {
        /// <summary>
        /// メモリーカードルートフォルダ接頭パス(CF)
        /// </summary>
        public const string cfPath = "/CF";

        /// <summary>
        /// メモリーカードルートフォルダ接頭パス(SD)
        /// </summary>
        public const string sdPath = "/SD";

        /// <summary>
        /// メモリーカードルートフォルダ接頭パス(ATA)
        /// </summary>
        public const string ataPath = "/ATA";

        /// <summary>
        /// メモリーカードルートフォルダ接頭文字列を除いたパスを取得
        /// </summary>
        /// <param name="path">文字列</param>
        /// <returns>[cf]を除いた文字列（インスタンス内で新しく作成される）</returns>
        /// <remarks>先頭がCFの場合は、
        /// 入力文字列から[cf]を除いた文字列を返却
        /// CFでない場合、入力文字列をそのまま返却する。</remarks>
        public static string GetPathWithoutCF(string path)
        {
            // Only the copy used for comparison is upper-cased, so "/cf" and "/Cf" match as well.
            // An exact match means the card root itself and yields "/" rather than an empty
            // string.
            if (path.ToUpper().Equals(cfPath)) {
                return "/";
            }
            if (path.ToUpper().StartsWith(cfPath)) {
                // Cuts the prefix from the original string, so the remainder keeps its case:
                // "/cf/Log/a.dat" becomes "/Log/a.dat".
                return path.Substring(cfPath.Length, path.Length - cfPath.Length);
            }
            // A path without this prefix, including one for another card type, comes back
            // unchanged.
            return path;
        }

        /// <summary>
        /// メモリーカードルートフォルダ接頭文字列を除いたパスを取得
        /// </summary>
        /// <param name="path">文字列</param>
        /// <returns>[sd]を除いた文字列（インスタンス内で新しく作成される）</returns>
        /// <remarks>先頭がSDの場合は、
        /// 入力文字列から[sd]を除いた文字列を返却
        /// SDでない場合、入力文字列をそのまま返却する。</remarks>
        public static string GetPathWithoutSD(string path)
        {
            // Same rule as GetPathWithoutCF with the SD prefix: "/SD" gives "/", and "/sd/data"
            // gives "/data".
            if (path.ToUpper().Equals(sdPath)) {
                return "/";
            }
            if (path.ToUpper().StartsWith(sdPath)) {
                return path.Substring(sdPath.Length, path.Length - sdPath.Length);
            }
            return path;
        }

        /// <summary>
        /// メモリーカードルートフォルダ接頭文字列を除いたパスを取得
        /// </summary>
        /// <param name="path">文字列</param>
        /// <returns>[ata]を除いた文字列（インスタンス内で新しく作成される）</returns>
        /// <remarks>先頭がATAの場合は、
        /// 入力文字列から[ata]を除いた文字列を返却
        /// ATAでない場合、入力文字列をそのまま返却する。</remarks>
        public static string GetPathWithoutATA(string path)
        {
            if (path.ToUpper().Equals(ataPath)) {
                return "/";
            }
            if (path.ToUpper().StartsWith(ataPath)) {
                // The ATA prefix is four characters long, so "/ATA/log" is cut at index 4 with
                // length 8 - 4, giving "/log".
                return path.Substring(ataPath.Length, path.Length - ataPath.Length);
            }
            return path;
        }

        /// <summary>
        /// メモリーカードルートフォルダ接頭文字列を除いたパスを取得
        /// </summary>
        /// <param name="path">文字列</param>
        /// <returns>[sd|ata]を除いた文字列（インスタンス内で新しく作成される）</returns>
        /// <remarks>先頭がATA/SDの場合は、
        /// 入力文字列から[sd|ata]を除いた文字列を返却
        /// ATA/SDでない場合、入力文字列をそのまま返却する。</remarks>
        public static string GetPathWithoutATAOrSD(string path)
        {
            if (path.StartsWith(ataPath))
            {    //  ATAで始まる場合
                // GetPathWithoutATA runs its own case-insensitive prefix test, so the stripped
                // result and the "/" for a bare "/ATA" both come from there.
                return GetPathWithoutATA(path);
            }
            if (path.StartsWith(path))
            {    //  SDで始まる場合
                return GetPathWithoutSD(path);
            }
            //  ATA,SD何れの記号でも始まらない場合
            return path;
        }

        /// <summary>
        /// 指定されたメモリーカード種別に応じたルートフォルダパスに変換する
        /// </summary>
        /// <param name="path">入力パス（各PlatformのPath形式に順ずる）</param>
        /// <param name="memoryCardType">メモリーカード種別</param>
        /// <returns>文字列</returns>
        /// <remarks> 入力パスが CF | SD | ATA の何れかの接頭文字で始まっていない場合、
        /// もしくは、メモリーカード種別が不正である場合は、
        /// 入力パスをそのまま返却する。</remarks>
        public static string CorrectDirPath(string path, Define.MEMORY_CARD_TYPE memoryCardType)
        {
            string dirPath = path;
            // Prefixes are tested in CF, SD, ATA order, and only the first match is stripped,
            // again without regard to case. For example, "/SD/log" leaves "/log" in dirPath.
            if (dirPath.ToUpper().StartsWith(cfPath)) {
                dirPath = path.Substring(cfPath.Length, path.Length - cfPath.Length);
            } else if (dirPath.ToUpper().StartsWith(sdPath)) {
                dirPath = path.Substring(sdPath.Length, path.Length - sdPath.Length);
            } else if (dirPath.ToUpper().StartsWith(ataPath)) {
                dirPath = path.Substring(ataPath.Length, path.Length - ataPath.Length);
            } else {
                // Returning here skips the switch below, so the requested card type has no effect
                // on a path that has no known prefix.
                return path; // CF/SD/ATA で始まっていない
            }

            // Re-prefixes the bare remainder with the requested card's root. "/CF/log" with SD
            // gives "/SD/log", and a bare "/SD" with ATA gives "/ATA", because its remainder is
            // empty.
            switch (memoryCardType) {
                case Define.MEMORY_CARD_TYPE.CF:
                    dirPath = cfPath + dirPath;
                    break;

                case Define.MEMORY_CARD_TYPE.SD:
                    dirPath = sdPath + dirPath;
                    break;

                case Define.MEMORY_CARD_TYPE.ATA:
                    dirPath = ataPath + dirPath;
                    break;

                default:    // おかしな場合は入力文字列そのまま返却
                    return path;
            }
            return dirPath;
        }

        /// <summary>
        /// メッセージ表示用:接続先取得
        /// </summary>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <returns>対象機器を示す文字列</returns>
        public static string GetDestinationString(LoggerUnitInfo loggerUnitInfo)
        {
            // The result fills the placeholder of the *_FMT resources used by the private
            // Get*Message switches for NO_RESPONSE, ALREADY_CONNECTED and the default case.
            string destination = "";
            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.ECBS &&
                loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS)
            {    // ECBS の場合
                destination = string.Empty;
            }
            return destination;
        }

        /// <summary>
        /// メッセージ表示用:接続先取得
        /// </summary>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <returns>対象機器を示す文字列</returns>
        public static string GetDestinationStringMenuDisplay(LoggerUnitInfo loggerUnitInfo)
        {
            string destination = "";
            // Only an ECBS unit whose ConnectionType is ECBS_IP_ADDRESS gets the VIEWER_ECBS_TYPE
            // label; any other combination returns an empty string.
            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.ECBS &&
                loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS)
            {    // ECBS の場合
                destination = Properties.Resources.VIEWER_ECBS_TYPE;
            }
            return destination;
        }

        /// <summary>
        /// メッセージ表示用:接続先＋パス取得
        /// </summary>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="path">パス</param>
        /// <returns>対象機器を示す文字列</returns>
        public static string GetDestinationPathString(LoggerUnitInfo loggerUnitInfo, string path)
        {
            string destination = "";
            // Only SelectObject is checked here. An ECBS unit on another connection type therefore
            // gets a text that starts with an empty label followed by ":" and the path.
            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.ECBS) {
                // Whatever card the path names, only a leading CF prefix is removed here; an SD or
                // ATA path is shown as given. For example, with path "/CF/LOG" on an ECBS IP unit
                // the result is the VIEWER_ECBS_TYPE label, then ":/LOG".
                destination = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
            }
            // A unit that is not ECBS gets an empty string, so the path slot of the *_FMT message
            // stays blank.
            return destination;
        }

        /// <summary>
        /// ECBS 接続時の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        public static void ShowConnectMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            string messageText = string.Empty;
            // The error-code mapping is used only when the exception is a
            // UnitManageClientException; any other type is shown with its raw Message.
            if (ex as UnitManageClientException != null)
            {    // 標準の接続処理の例外
                messageText = GetConnectMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            else
            {    // それ以外の例外
                // ex must not be null: a null fails the as-test above and then throws
                // NullReferenceException when Message is read.
                messageText = ex.Message;
            }
            // Every outcome, including authentication and lockout failures, goes through
            // MessageUtil.ShowInformationMessage with owner as parent.
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ECBS 一覧取得の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="dirName">一覧取得対象フォルダ名</param>
        public static void ShowGetFileListMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            // Delegates to GetGetFileListExceptionMessage, so the shown text and the returned text
            // come from one mapping.
            string messageText = GetGetFileListExceptionMessage(ex,loggerUnitInfo,dirName);
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ECBS 一覧取得の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="dirName">一覧取得対象フォルダ名</param>
        /// <returns>例外に対応したメッセージ</returns>
        public static string GetGetFileListExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string messageText = string.Empty;
            if (ex as UnitManageClientException != null)
            {    // 標準の一覧取得処理の例外
                // dirName reaches the message only on this branch, and only for the folder-related
                // codes handled in GetGetFileListMessage.
                messageText = GetGetFileListMessage(ex as UnitManageClientException, loggerUnitInfo, dirName);
            }
            else
            {    // それ以外の例外
                messageText = ex.Message;
            }
            return messageText;
        }

        /// <summary>
        /// ECBS ファイル取得の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="sourceFileName">取得対象ファイルフル名</param>
        public static void ShowGetFileMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            // Delegates to GetGetFileExceptionMessage, so the dialog and the returned text always
            // agree.
            string messageText = GetGetFileExceptionMessage(ex, loggerUnitInfo, sourceFileName);
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ECBS 取得の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="sourceFileName">取得対象ファイルフル名</param>
        /// <returns>例外に対応したメッセージ</returns>
        public static string GetGetFileExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string messageText = string.Empty;
            // sourceFileName reaches the message only for the not-found, access-denied and file
            // I/O codes in GetGetFileMessage.
            if (ex as UnitManageClientException != null) {
                // 標準のファイル取得処理の例外
                messageText = GetGetFileMessage(ex as UnitManageClientException, loggerUnitInfo, sourceFileName);
            } else {
                // それ以外の例外
                messageText = ex.Message;
            }
            return messageText;
        }

        /// <summary>
        /// ECBS 再起動の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        public static void ShowExecRequestMessage(Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo)
        {
            string messageText = string.Empty;
            // No public method in this class returns this text; the exec-request mapping is
            // reachable only through this dialog.
            if (ex as UnitManageClientException != null)
            {    // 標準の再起動処理の例外
                messageText = GetExecRequestMessage(ex as UnitManageClientException, loggerUnitInfo);
            }
            else
            {    // それ以外の例外
                messageText = ex.Message;
            }
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ECBS 接続の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <returns>例外に対応したメッセージ</returns>
        private static string GetConnectMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string messageText = string.Empty;
            // Codes outside the listed cases fall to the generic access-failed format, so any
            // other UnitManageClientError value still yields a message.
            switch (ex.ErrorCode)
            {
                case UnitManageClientError.EC_NO_RESPONSE:    // 該当ユニットが存在しない。
                    // This code inserts the destination text from GetDestinationString, while
                    // EC_NO_RECEIVE below uses a fixed text with no placeholder.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.EC_NO_RECEIVE:     // ユニットとの通信に失敗した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    break;

                case UnitManageClientError.EC_AUTHENTICATION_FAILED: // 認証に失敗した。
                case UnitManageClientError.EC_USER_AUTHENTICATION_FAILED:  // ユーザ認証に失敗した。
                    // Both authentication codes share one text, so the message does not tell which
                    // kind of authentication failed.
                    messageText = Properties.Resources.VIEWER_MSG_INVALID_USER_OR_PASSWORD;
                    break;

                case UnitManageClientError.EC_PASSWORD_CHANGE_REQUIRED:   // 認証用パスワードのロックアウト発生
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_CONNECT_LOCKOUT;
                    break;
            
                case UnitManageClientError.EC_ALREADY_CONNECTED:
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_CONNECT_ALREADY_FMT, GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.EC_UNIT_CONNECT_OVER:    // 同時接続 HTTPセッション数超過
                    // The connection-limit and several-units cases are fixed texts without the
                    // destination.
                    messageText = Properties.Resources.VIEWER_MSG_ECBS_UNIT_CONNECT_OVER;
                    break;

                case UnitManageClientError.EC_FIND_A_LOT_UNIT:      // 複数のユニットに接続した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_FOUND_MANY;
                    break;

                default:
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    break;
            }
            return messageText;
        }

        /// <summary>
        /// ECBS 一覧取得の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="dirName">一覧取得対象フォルダ名</param>
        /// <returns>例外に対応したメッセージ</returns>
        private static string GetGetFileListMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            string messageText = string.Empty;
            // Connection codes reuse the same texts as GetConnectMessage. Folder codes format the
            // path through GetDestinationPathString with dirName, so for an ECBS unit the folder
            // appears with any /CF prefix removed.
            switch (ex.ErrorCode)
            {
                case UnitManageClientError.EC_NO_RESPONSE:    // 該当ユニットが存在しない。
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.EC_NO_RECEIVE:     // ユニットとの通信に失敗した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    break;

                //  指定されたフォルダへのアクセスが許可されていません(ECBSのみ)
                case UnitManageClientError.EC_FINDUNIT_ACCESS_IS_DENIED:
                    // An access-denied folder is reported with its own format, separate from the
                    // not-found text below.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_ACCESS_DENIED_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
                    break;

                case UnitManageClientError.EC_INDUNIT_FILE_IS_NOT_FOUND:              // ユニット内にファイルが見つからない。
                case UnitManageClientError.EC_INDUNIT_DIR_IS_NOT_FOUND:               // ユニット内にフォルダが見つからない。
                case UnitManageClientError.EC_INDUNIT_ROOT_DIR_IS_NOT_FOUND:          // ユニット内にルートフォルダが見つからない。
                case UnitManageClientError.EC_FINDUNIT_OBJECT_IS_NOT_DIRECTORY:
                case UnitManageClientError.EC_FINDUNIT_OBJECT_PATH_IS_NOT_FOUND:      // 指定したパスが存在しない
                case UnitManageClientError.EC_FINDUNIT_OBJECT_NOT_FOUND:              // 指定ファイルまたはフォルダが見つからない
                case UnitManageClientError.EC_FINDUNIT_DRIVE_IS_NOT_FOUND:
                    // The seven not-found style codes, including object-is-not-a-directory and
                    // missing drive, all collapse into one folder-not-found text.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
                    break;

                default:
                    // Unlisted codes show the destination only, not the folder path.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    break;
            }
            return messageText;
        }

        /// <summary>
        /// ECBS 取得の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <param name="sourceFileName">取得対象ファイルフル名</param>
        /// <returns>例外に対応したメッセージ</returns>
        private static string GetGetFileMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName)
        {
            string messageText = string.Empty;
            // Follows the same pattern as GetGetFileListMessage but uses file texts and covers
            // more codes. Each message that carries a path builds it from sourceFileName through
            // GetDestinationPathString.
            switch (ex.ErrorCode) {
                case UnitManageClientError.EC_NO_RESPONSE:     // 該当ユニットが存在しない。
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT,
                                                GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.EC_NO_RECEIVE:      // ユニットとの通信に失敗した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    break;

                case UnitManageClientError.EC_INDUNIT_FILE_IS_NOT_FOUND:    // ユニット内にファイルが見つからない。
                case UnitManageClientError.EC_INDUNIT_DIR_IS_NOT_FOUND:     // ユニット内にフォルダが見つからない。
                case UnitManageClientError.EC_INDUNIT_ROOT_DIR_IS_NOT_FOUND:     // ユニット内にルートフォルダが見つからない。
                case UnitManageClientError.ES_NO_EXIGENT_FILES:     // 非常ファイルがありません
                case UnitManageClientError.EC_FINDUNIT_OBJECT_PATH_IS_NOT_FOUND:      // 指定したパスが存在しない
                case UnitManageClientError.EC_FINDUNIT_OBJECT_PATH_IS_A_LOT:  // 指定したパスが複数存在する
                case UnitManageClientError.EC_FINDUNIT_OBJECT_IS_DIRECTORY:
                case UnitManageClientError.EC_FINDUNIT_OBJECT_NOT_FOUND:   // 指定ファイルまたはフォルダが見つからない
                case UnitManageClientError.EC_FINDUNIT_DRIVE_IS_NOT_FOUND:
                    // Nine codes share the file-not-found text, among them a path that matches
                    // several objects and a path that names a directory.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT,
                                                GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                //  指定されたフォルダへのアクセスが許可されていません(ECBSのみ)
                case UnitManageClientError.EC_FINDUNIT_ACCESS_IS_DENIED:
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_ACCESS_DENIED_FMT,
                                                GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                // 長すぎるパスの指定
                case UnitManageClientError.EC_FINDUNIT_TOO_LONG_PATH_NAME:
                    // The too-long-path and cannot-access-file messages below are fixed texts that
                    // carry no path.
                    messageText = Properties.Resources.VIEWER_MSG_TOO_LONG_PATH;
                    break;

                // ファイルに対するアクセスが許可されていません
                case UnitManageClientError.EC_FINDUNIT_OBJECT_CANNOT_ACCESS_FILE:
                    messageText = Properties.Resources.VIEWER_MSG_FILE_ACCESS_DENIED;
                    break;

                // ファイルのオープンに失敗しました
                // ファイルの転送にエラーが発生しました
                case UnitManageClientError.EC_FINDUNIT_FILE_OPEN_ERROR:
                case UnitManageClientError.EC_FINDUNIT_FILE_TRANSFER_ERROR:
                case UnitManageClientError.EC_FINDUNIT_FILE_CLOSE_ERROR:    // ファイルのクローズに失敗しました
                case UnitManageClientError.EC_FINDUNIT_FILE_EOF_ERROR:      // ファイルのEOFの取得に失敗しました
                case UnitManageClientError.EC_FINDUNIT_MEMORY_ALLOCATE_ERROR: // メモリ不足
                    // Open, transfer, close, EOF and memory-allocation failures all share one
                    // file-error text with the destination path, so the message does not name the
                    // failing stage.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT,
                                                GetDestinationPathString(loggerUnitInfo, sourceFileName));
                    break;

                default:
                    // Unlisted codes fall back to the generic access-failed text with the
                    // destination only.
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT,
                                                GetDestinationString(loggerUnitInfo));
                    break;
            }
            return messageText;
        }

        /// <summary>
        /// ECBS 再起動の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <param name="loggerUnitInfo">ユニット情報</param>
        /// <returns>例外に対応したメッセージ</returns>
        private static string GetExecRequestMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo)
        {
            string messageText = string.Empty;
            // Only the two communication codes get their own text; every other code from an exec
            // request gets the generic access-failed text.
            switch (ex.ErrorCode)
            {
                case UnitManageClientError.EC_NO_RESPONSE:    // 該当ユニットが存在しない。
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
                    break;

                case UnitManageClientError.EC_NO_RECEIVE:     // ユニットとの通信に失敗した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    break;

                default:
                    messageText = string.Format(Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
                    break;
            }
            return messageText;
        }

        /// <summary>
        /// ユニット一覧取得 (OPEN処理) の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        public static void ShowOpenMessage(Control owner, System.Exception ex)
        {
            string messageText = GetOpenExceptionMessage(ex);
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ユニット一覧取得 (OPEN処理) の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <returns>例外に対応したメッセージ</returns>
        public static string GetOpenExceptionMessage(System.Exception ex)
        {
            string messageText = string.Empty;

            // Open and Lookup go through the same GetMessage mapping, so the two flows show
            // identical texts for the same error code.
            if (ex as UnitLookupClientException != null)
            {    // ユニット検索処理の例外
                messageText = GetMessage(ex as UnitLookupClientException);
            }
            else
            {    // それ以外の例外
                // As with the other entry points, ex must not be null, since the fallback reads
                // Message directly.
                messageText = ex.Message;
            }
            return messageText;
        }

        /// <summary>
        /// ユニット一覧取得 (LOOKUP処理) の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        public static void ShowLookupMessage(Control owner, System.Exception ex)
        {
            string messageText = GetLookupExceptionMessage(ex);
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ユニット一覧取得 (Lookup処理) の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <returns>例外に対応したメッセージ</returns>
        public static string GetLookupExceptionMessage(System.Exception ex)
        {
            string messageText = string.Empty;

            if (ex as UnitLookupClientException != null)
            {    // ユニット検索処理の例外
                messageText = GetMessage(ex as UnitLookupClientException);
            }
            else
            {    // それ以外の例外
                messageText = ex.Message;
            }
            return messageText;
        }

        /// <summary>
        /// ユニット一覧取得 (CONFIRM処理) の例外に対応したメッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="ex">例外情報</param>
        public static void ShowConfirmMessage(Control owner, System.Exception ex)
        {
            string messageText = string.Empty;

            // The text is built inline with the same steps as GetLookupExceptionMessage instead of
            // calling a Get method, so the confirm flow has no returnable form of this message.
            if (ex as UnitLookupClientException != null)
            {    // 表示名称変更処理の例外
                messageText = GetMessage(ex as UnitLookupClientException);
            }
            else
            {    // それ以外の例外
                messageText = ex.Message;
            }
            MessageUtil.ShowInformationMessage(owner, messageText);
        }

        /// <summary>
        /// ユニット一覧取得 (UnitLookupClient) の例外に対応したメッセージを返す
        /// </summary>
        /// <param name="ex">例外情報</param>
        /// <returns>例外に対応したメッセージ</returns>
        private static string GetMessage(UnitLookupClientException ex)
        {
            string messageText = string.Empty;
            // Both branches append the firewall hint after a line feed, so every lookup error text
            // has two lines. Only EC_NO_RECEIVE differs, using the communication-failed text as
            // its first line.
            switch (ex.ErrorCode)
            {
                case UnitLookupClientError.EC_NO_RECEIVE:        // ユニットとの通信に失敗した。
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
                    messageText = messageText + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;

                default:
                    // This access-failed resource has no _FMT suffix and is used without
                    // string.Format, unlike the formatted variant in the manage-client mappings.
                    messageText = Properties.Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                    messageText = messageText + "\n" + Properties.Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                    break;
            }
            return messageText;
        }
    }
}
