/*
 * Converts unit-side paths between memory-card roots (CF, SD, ATA) and card-relative form, builds
 * destination labels for a connected logger unit or CPU, and turns exceptions from the unit
 * communication libraries into localized dialog text. Destination text comes from LoggerUnitInfo's
 * SelectObject and ConnectionType: GetDestinationString gives the bare address or connection
 * string, GetDestinationStringMenuDisplay wraps it in the device type name, and
 * GetDestinationPathString adds a path with its card prefix removed. Each Show method builds its
 * text through a matching Get method and displays it with MessageUtil.ShowInformationMessage.
 * UnitManageClientException codes are mapped per operation (connect, file list, file fetch, exec
 * request), UnitLookupClientException codes go through one shared mapper, and any other exception
 * shows its own Message. The class holds no state, so its methods can be called in any order.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.NZ2DL.UnitMngClient;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit {
	using MEMORY_CARD_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.MEMORY_CARD_TYPE;

	/// <summary>
	/// ユニット通信用クラス
	/// </summary>
	public static class UnitClientMessage_nz {

		/// <summary>
		/// Root prefixes that name the memory card a unit path lives on. The strip methods compare
		/// against the uppercased path, so "/cf/LOG" matches cfPath as well as "/CF/LOG".
		/// </summary>
		public const string cfPath = "/CF";
		public const string sdPath = "/SD";
		public const string ataPath = "/ATA";

		/// <summary>
		/// Convert "/CF/DIRNAME" to "/DIRNAME".
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetPathWithoutCF(string path) {
			// The bare prefix is checked first because cutting "/CF" from "/CF" would leave an
			// empty string; the card root maps to "/" instead.
			if(path.ToUpper().Equals(cfPath)) return "/";
			// Substring keeps everything after the three prefix characters, including the slash
			// that follows: "/CF/TMP01" gives "/TMP01". A path without the prefix comes back
			// unchanged.
			if(path.ToUpper().StartsWith(cfPath)) return path.Substring(cfPath.Length, path.Length - cfPath.Length);
			else return path;
		}

		/// <summary>
		/// Convert "/SD/DIRNAME" to "/DIRNAME".
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetPathWithoutSD(string path) {
			// Same scheme as GetPathWithoutCF with the SD prefix: "/SD" gives "/", and "/sd/LOG"
			// gives "/LOG".
			if(path.ToUpper().Equals(sdPath)) return "/";
			if(path.ToUpper().StartsWith(sdPath)) return path.Substring(sdPath.Length, path.Length - sdPath.Length);
			else return path;
		}

		/// <summary>
		/// Convert "/ATA/DIRNAME" to "/DIRNAME".
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetPathWithoutATA(string path) {
			// ATA variant. The prefix is four characters long, so "/ATA/LOG" is cut at index 4 to
			// give "/LOG".
			if(path.ToUpper().Equals(ataPath)) return "/";
			if(path.ToUpper().StartsWith(ataPath)) return path.Substring(ataPath.Length, path.Length - ataPath.Length);
			else return path;
		}

		/// <summary>
		/// Convert "/ATA/DIRNAME" or "/SD/DIRNAME" to "/DIRNAME".
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetPathWithoutATAOrSD(string path) {
			// An ATA-prefixed path is handed to GetPathWithoutATA. GetDestinationPathString routes
			// QCPU paths through this method.
			if(path.StartsWith(ataPath)) return GetPathWithoutATA(path);
			if(path.StartsWith(path)) return GetPathWithoutSD(path);
			return path;
		}

		/// <summary>
		/// Convert path from "/DIRNAME" to "/CF/DIRNAME" when CF,
		/// "/SD/DIRNAME" when SD and to "/ATA/DIRNAME" when ATA. 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="memoryCardType"></param>
		/// <returns></returns>
		public static string CorrectDirPath(string path, MEMORY_CARD_TYPE memoryCardType) {
			// Only a path that already carries one of the three card prefixes is rewritten. A path
			// with none, such as "/LOG", is returned as given and gets no prefix added.
			string p = path;
			if(p.ToUpper().StartsWith(cfPath)) p = path.Substring(cfPath.Length, path.Length - cfPath.Length);
			else if(p.ToUpper().StartsWith(sdPath)) p = path.Substring(sdPath.Length, path.Length - sdPath.Length);
			else if(p.ToUpper().StartsWith(ataPath)) p = path.Substring(ataPath.Length, path.Length - ataPath.Length);
			else return path;

			// After stripping, the remainder gets the prefix of the requested card type. "/SD/LOG"
			// with CF gives "/CF/LOG". "/CF" alone leaves an empty remainder, so with SD it gives
			// "/SD".
			switch(memoryCardType) {
				case MEMORY_CARD_TYPE.CF:
					p = cfPath + p;
					break;
				case MEMORY_CARD_TYPE.SD:
					p = sdPath + p;
					break;
				case MEMORY_CARD_TYPE.ATA:
					p = ataPath + p;
					break;
				default:
					// Any other card type discards the stripped form and returns the caller's
					// original path untouched.
					return path;
			}
			return p;
		}

		/// <summary>
		/// Return string of loggerUnitInfo.IPAddress or loggerUnitInfo.DzConnectString
		/// </summary>
		/// <param name="loggerUnitInfo"></param>
		/// <returns></returns>
		public static string GetDestinationString(LoggerUnitInfo loggerUnitInfo) {
			// Stays empty when SelectObject matches none of the eight cases below, so a message
			// formatted with it shows no destination.
			String destinationString = "";

			// The network units (logger, NZ2DL, HSDC, RDL) are identified by IP address. When
			// their own direct-Ethernet connection type is set, the localized direct-connection
			// text replaces the address. The CPU types (LCPU, QCPU, RCPU, FX5CPU) always use
			// DzConnectString.
			switch(loggerUnitInfo.SelectObject) {
				case LOGGING_OBJECT.LOGGER_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_DIRECT_CONNECTION;
					}
					else {
						destinationString = loggerUnitInfo.IPAddress.ToString();
					}
					break;

				case LOGGING_OBJECT.LCPU:
					destinationString = loggerUnitInfo.DzConnectString;
					break;

				case LOGGING_OBJECT.QCPU:
					destinationString = loggerUnitInfo.DzConnectString;
					break;
				
				case LOGGING_OBJECT.NZ2DL_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_DIRECT_CONNECTION;
					}
					else {
						destinationString = loggerUnitInfo.IPAddress.ToString();
					}
					break;

				case LOGGING_OBJECT.RCPU:
					destinationString = loggerUnitInfo.DzConnectString;
					break;

				case LOGGING_OBJECT.HSDC_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_DIRECT_CONNECTION;
					}
					else {
						destinationString = loggerUnitInfo.IPAddress.ToString();
					}
					break;

				case LOGGING_OBJECT.RDL:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_DIRECT_CONNECTION;
					}
					else {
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
		/// メニュー表示用に接続先文字列を返す
		/// </summary>
		/// <param name="loggerUnitInfo"></param>
		/// <returns>抽出したLoggerUnitのIPAddressまたはDzConnectString</returns>
		public static string GetDestinationStringMenuDisplay(LoggerUnitInfo loggerUnitInfo) {
			// Uses the same selection as GetDestinationString, but wraps each result as the
			// localized type name followed by the destination in parentheses. An NZ2DL unit
			// reached by IP becomes the NZ2DL type text + "(" + address + ")". Unlisted objects
			// give an empty string.
			String destinationString = "";

			switch(loggerUnitInfo.SelectObject) {
				case LOGGING_OBJECT.LOGGER_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_HSL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
					}
					else {
						destinationString = Resources.VIEWER_HSL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
					}
					break;

				case LOGGING_OBJECT.NZ2DL_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_NZ2DL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
					}
					else {
						destinationString = Resources.VIEWER_NZ2DL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
					}
					break;

				case LOGGING_OBJECT.LCPU:
					destinationString = Resources.VIEWER_LCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
					break;

				case LOGGING_OBJECT.QCPU:
					destinationString = Resources.VIEWER_QCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
					break;

				case LOGGING_OBJECT.RCPU:
					destinationString = Resources.VIEWER_RCPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
					break;

				case LOGGING_OBJECT.HSDC_UNIT:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_HSDC_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
					}
					else {
						destinationString = Resources.VIEWER_HSDC_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
					}
					break;

				case LOGGING_OBJECT.RDL:
					if(loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT) {
						destinationString = Resources.VIEWER_RDL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
					}
					else {
						destinationString = Resources.VIEWER_RDL_TYPE + "(" + loggerUnitInfo.IPAddress.ToString() + ")";
					}
					break;

				case LOGGING_OBJECT.FX5CPU:
					destinationString = Resources.VIEWER_FX5CPU_TYPE + "(" + loggerUnitInfo.DzConnectString + ")";
					break;
			}

			return destinationString;
		}

		/// <summary>
		/// Return path that conutain destination, ex (NZ2DL(IP:172.16.15.50):TMP01)
		/// </summary>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetDestinationPathString(LoggerUnitInfo loggerUnitInfo, string path) {
			// The result is the menu label from GetDestinationStringMenuDisplay, a colon, and the
			// path with its card prefix removed. Unlisted objects yield an empty string.
			String ret = "";
			// The prefix removed depends on the device: CF for logger, NZ2DL and HSDC units; SD
			// for LCPU, RCPU, RDL and FX5CPU; ATA or SD for QCPU. For an NZ2DL unit and path
			// "/CF/TMP01", the text after the colon is "/TMP01".
			switch(loggerUnitInfo.SelectObject) {
				case LOGGING_OBJECT.LOGGER_UNIT:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
					break;

				case LOGGING_OBJECT.NZ2DL_UNIT:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
					break;

				case LOGGING_OBJECT.LCPU:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
					break;

				case LOGGING_OBJECT.QCPU:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutATAOrSD(path);
					break;

				case LOGGING_OBJECT.RCPU:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
					break;

				case LOGGING_OBJECT.HSDC_UNIT:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutCF(path);
					break;

				case LOGGING_OBJECT.RDL:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
					break;

				case LOGGING_OBJECT.FX5CPU:
					ret = GetDestinationStringMenuDisplay(loggerUnitInfo) + ":" + GetPathWithoutSD(path);
					break;
			}
			return ret;
		}


		/// <summary>
		/// LCPU(DZ接続文字列)を含む時、"LCPU("は除去する。それ以外の上記が引かれたものが返る。
		/// </summary>
		/// <param name="ConnectString"></param>
		/// <returns></returns>
		public static string GetConnectStringWithoutLCPU(string ConnectString) {
			// The prefix test ignores case, and both conditions must hold. A string with only the
			// opening "LCPU(" or only the closing parenthesis is returned unchanged.
			if(ConnectString.ToUpper().StartsWith("LCPU(") && ConnectString.ToUpper().EndsWith(")")) {
				// Example: "LCPU(abc)" has 9 characters, so the substring starts at index 5 with
				// length 9 - 5 - 1 = 3, giving "abc". "LCPU()" gives an empty string.
				string TmpStr = ConnectString.Substring("LCPU(".Length, ConnectString.Length - "LCPU(".Length - ")".Length);
				return ( ConnectString = TmpStr );
			}

			return ConnectString;
		}
		

		/// <summary>
		/// ユニット通信処理で発生した例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		public static void ShowConnectMessage(System.Windows.Forms.Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo) {
			string showStr = string.Empty;

			// Only UnitManageClientException carries an ErrorCode that is mapped to a localized
			// text. Any other exception is shown with its own Message.
			if(ex is UnitManageClientException) {
				showStr = GetConnectMessage(ex as UnitManageClientException, loggerUnitInfo);
			}
			else {
				showStr = ex.Message;
			}

			// The dialog is shown with owner as its parent control, after the whole text has been
			// built.
			MessageUtil.ShowInformationMessage(owner, showStr);
		}

		/// <summary>
		/// ユニット通信処理(GetFileList)で発生した例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="dirName"></param>
		public static void ShowGetFileListMessage(System.Windows.Forms.Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName) {
			// Builds the text through the public GetGetFileListExceptionMessage, so callers that
			// need the text without a dialog get the same wording.
			string showStr = GetGetFileListExceptionMessage(ex, loggerUnitInfo, dirName);

			MessageUtil.ShowInformationMessage(owner, showStr);
		}


		/// <summary>
		/// ユニット通信処理(GetFile)で発生した例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="sourceFileName"></param>
		public static void ShowGetFileMessage(System.Windows.Forms.Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName) {
			// Delegates to GetGetFileExceptionMessage in the same way, keeping dialog and
			// non-dialog wording identical.
			string showStr = GetGetFileExceptionMessage(ex, loggerUnitInfo, sourceFileName);

			MessageUtil.ShowInformationMessage(owner, showStr);
		}


		/// <summary>
		/// ユニット通信処理で発生した例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		public static void ShowExecRequestMessage(System.Windows.Forms.Control owner, Exception ex, LoggerUnitInfo loggerUnitInfo) {
			string showStr = string.Empty;

			// The same type test as ShowConnectMessage, but the codes go through the exec-request
			// mapping, which distinguishes fewer cases.
			if(ex is UnitManageClientException) {
				showStr = GetExecRequestMessage(ex as UnitManageClientException, loggerUnitInfo);
			}
			else {
				showStr = ex.Message;
			}

			MessageUtil.ShowInformationMessage(owner, showStr);
		}

		/// <summary>
		/// ユニット通信処理(Connect)で発生した例外
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <returns></returns>
		private static string GetConnectMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo) {
			string showStr = string.Empty;

			// Each known code maps to a localized text. Several formats take GetDestinationString
			// as their argument, so the user sees which address or connection string failed.
			switch(ex.ErrorCode) {
				case UnitManageClientError.RESPONSE_TIME_OUT:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
					// The firewall hint goes on a new line only for the HSL and NZ2DL
					// direct-Ethernet connection types. HSDC and RDL direct connections get the
					// message without it.
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				case UnitManageClientError.FILE_TRANSFER_FAILED:
					showStr = Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				case UnitManageClientError.INVALID_USER_NAME:
				// A wrong user name and a wrong password share one message, so the shown text does
				// not tell which of the two failed.
				case UnitManageClientError.INVALID_PASSWORD:
					showStr = Resources.VIEWER_MSG_INVALID_USER_OR_PASSWORD;
					break;

				case UnitManageClientError.ALREADY_LOCKED:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_CONNECT_ALREADY_FMT, GetDestinationString(loggerUnitInfo));
					break;

				// Both lock-limit codes use texts named for the NZ2DL unit, whatever the
				// SelectObject of loggerUnitInfo.
				case UnitManageClientError.LOCK_DISTRIBUTED_USER_EXCEEDED:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_CONNECT_OVER_FMT_NZ2DL, GetDestinationString(loggerUnitInfo));
					break;

				case UnitManageClientError.LOCK_SINGLE_USER_EXCEEDED:
					showStr = string.Format(Resources.VIEWER_MSG_BEGIN_DISTRIBUTE_CONNECT_EXCEEDED_NZ2DL, GetDestinationString(loggerUnitInfo));
					break;

				case UnitManageClientError.BAD_UNKNOWN_FILE_NAME:
					showStr = Resources.VIEWER_MSG_UNIT_FOUND_MANY;
					break;

				case UnitManageClientError.NOT_PERMITTED_IPADDRESS:
					showStr = Resources.VIEWER_MSG_NOT_PERMITTED_IPADDRESS;
					break;

				// Any code not listed falls back to the generic access-failed text for the
				// destination, with the same firewall rule as a timeout.
				default:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;

					}
					break;
			}

			return showStr;
		}

		/// <summary>
		/// ユニット通信処理(GetFileList)で発生した例外
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="dirName"></param>
		/// <returns></returns>
		private static string GetGetFileListMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string dirName) {
			String showStr = string.Empty;

			// Timeout, transfer failure and the default branch repeat the connect wording. Only
			// the directory-related codes mention the folder itself.
			switch(ex.ErrorCode) {

				case UnitManageClientError.RESPONSE_TIME_OUT:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				case UnitManageClientError.FILE_TRANSFER_FAILED:
					showStr = Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				// Seven path-level and unit-side failures are all reported as a missing folder.
				// The message is formatted with GetDestinationPathString, so it names the unit and
				// the directory without its card prefix.
				case UnitManageClientError.INVALID_PATH:
				case UnitManageClientError.PATH_NOT_FOUND:
				case UnitManageClientError.DIR_NOT_EXIST:
				case UnitManageClientError.INTERNAL_DEVICE_ACCES_FAILED:
				case UnitManageClientError.INTERNAL_DB_ACCEESS_FAILED:
				case UnitManageClientError.MATURED_PROCESSOR_TERMINATED:
				case UnitManageClientError.NONEXISTENT_MASTER:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
					break;

				// An access-denied error on the folder gets its own text, also formatted with the
				// destination path.
				case UnitManageClientError.FILE_ACCESS_DENIED:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_FOLDER_ACCESS_DENIED_FMT, GetDestinationPathString(loggerUnitInfo, dirName));
					break;

				default:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;

					}
					break;
			}

			return showStr;
		}

		/// <summary>
		/// ユニット通信処理(GetFileList)で発生した例外を表示
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="dirName"></param>
		/// <returns></returns>
		public static string GetGetFileListExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string dirName) {
			String showStr = string.Empty;

			// The public entry for file-list errors. Non-unit exceptions fall back to ex.Message,
			// as in the other entry points.
			if(ex is UnitManageClientException) {
				showStr = GetGetFileListMessage(ex as UnitManageClientException, loggerUnitInfo, dirName);
			}
			else {
				showStr = ex.Message;
			}
			return showStr;
		}


		/// <summary>
		/// ユニット通信処理(GetFile)で発生した例外
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="sourceFileName"></param>
		/// <returns></returns>
		private static string GetGetFileMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName) {
			string showStr = string.Empty;
			// Unlike the connect and list mappings, most file codes name the requested file
			// through GetDestinationPathString instead of only the unit.
			switch(ex.ErrorCode) {
				case UnitManageClientError.RESPONSE_TIME_OUT:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				case UnitManageClientError.FILE_TRANSFER_FAILED:
					showStr = Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				// A bad parameter, a missing file and a bad file spec are all reported as
				// file-not-found for sourceFileName.
				case UnitManageClientError.INVALID_PARAMETER:
				case UnitManageClientError.FILE_NOT_FOUND:
				case UnitManageClientError.BAD_FILE_SPEC:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
					break;

				// Path-length and unauthorized-access errors use fixed texts that name neither the
				// unit nor the file.
				case UnitManageClientError.SPECIFIED_PATH_TOO_LONG:
					showStr = Resources.VIEWER_MSG_TOO_LONG_PATH;
					break;

				case UnitManageClientError.UNAUTHORIZED_ACCESS:
					showStr = Resources.VIEWER_MSG_FILE_ACCESS_DENIED;
					break;

				case UnitManageClientError.FILE_ACCESS_DENIED:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_FILE_ACCESS_DENIED_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
					break;

				// End of enumeration, a closed file, an invalid operation, a shortened size and
				// null data are grouped into one general file-error text for that file.
				case UnitManageClientError.FILE_ENUM_END:
				case UnitManageClientError.FILE_CLOSED:
				case UnitManageClientError.INVALID_FILE_OPERATION:
				case UnitManageClientError.EXTENDED_FILE_SIZE_SHORTENED:
				case UnitManageClientError.GOT_NULL_DATA:
					showStr = string.Format(Resources.VIEWER_MSG_FILE_ERROR_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
					break;

				// Directory-level failures are also shown as file-not-found for the requested
				// file. INTERNAL_DEVICE_ACCES_FAILED is not in this group and falls through to the
				// default branch.
				case UnitManageClientError.INVALID_PATH:
				case UnitManageClientError.PATH_NOT_FOUND:
				case UnitManageClientError.DIR_NOT_EXIST:
				case UnitManageClientError.INTERNAL_DB_ACCEESS_FAILED:
				case UnitManageClientError.MATURED_PROCESSOR_TERMINATED:
				case UnitManageClientError.NONEXISTENT_MASTER:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, GetDestinationPathString(loggerUnitInfo, sourceFileName));
					break;

				default:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;

					}
					break;
			}
			return showStr;
		}

		/// <summary>
		/// ユニット通信処理(GetFile)で発生した例外を表示
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <param name="sourceFileName"></param>
		/// <returns></returns>
		public static string GetGetFileExceptionMessage(Exception ex, LoggerUnitInfo loggerUnitInfo, string sourceFileName) {
			String showStr = string.Empty;

			// The public entry for file-fetch errors. It mirrors GetGetFileListExceptionMessage,
			// with the file name standing in for the directory name.
			if(ex is UnitManageClientException) {
				showStr = GetGetFileMessage(ex as UnitManageClientException, loggerUnitInfo, sourceFileName);
			}
			else {
				showStr = ex.Message;
			}
			return showStr;
		}

		/// <summary>
		/// ユニット通信処理(ExecRequest)で発生した例外
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="loggerUnitInfo"></param>
		/// <returns></returns>
		private static string GetExecRequestMessage(UnitManageClientException ex, LoggerUnitInfo loggerUnitInfo) {
			string showStr = string.Empty;

			// Only a timeout and a transfer failure are told apart. Every other code gives the
			// generic access-failed text, with the firewall hint for the two direct-Ethernet
			// types.
			switch(ex.ErrorCode) {
				case UnitManageClientError.RESPONSE_TIME_OUT:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_NO_RESPONSE_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				case UnitManageClientError.FILE_TRANSFER_FAILED:
					showStr = Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					}
					break;

				default:
					showStr = string.Format(Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_FMT, GetDestinationString(loggerUnitInfo));
					if((loggerUnitInfo.ConnectionType == UNIT_CONNECTION_TYPE.HSL_ETHER_DIRECT) || (loggerUnitInfo.ConnectionType == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)) {
						showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;

					}
					break;
			}

			return showStr;
		}

		/// <summary>
		/// ユニット通信処理で開いた例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		public static void ShowOpenMessage(System.Windows.Forms.Control owner, Exception ex) {
			// Open errors are worded by the lookup mapping, not by the manage-client mappings
			// above.
			string showStr = GetOpenExceptionMessage(ex);

			MessageUtil.ShowInformationMessage(owner, showStr);
		}

		/// <summary>
		/// ユニット通信処理で開いた例外のメッセージを返す
		/// </summary>
		/// <param name="ex"></param>
		public static string GetOpenExceptionMessage(Exception ex) {
			string showStr = string.Empty;

			// Open and lookup failures raise UnitLookupClientException, a different type from
			// UnitManageClientException. Those codes go through the shared GetMessage, and
			// anything else shows its own Message.
			if(ex is UnitLookupClientException) {
				showStr = GetMessage(ex as UnitLookupClientException);
			}
			else {
				showStr = ex.Message;
			}
			return showStr;
		}

		/// <summary>
		/// ユニット通信処理で探す時の例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		public static void ShowLookupMessage(System.Windows.Forms.Control owner, Exception ex) {
			// Uses the same wording path as ShowOpenMessage: lookup exceptions through GetMessage,
			// everything else through its Message.
			string showStr = GetLookupExceptionMessage(ex);

			MessageUtil.ShowInformationMessage(owner, showStr);
		}

		/// <summary>
		/// ユニット通信処理で探す時の例外のメッセージを返す
		/// </summary>
		/// <param name="ex"></param>
		public static string GetLookupExceptionMessage(Exception ex) {
			string showStr = string.Empty;

			if(ex is UnitLookupClientException) {
				showStr = GetMessage(ex as UnitLookupClientException);
			}
			else {
				showStr = ex.Message;
			}
			return showStr;
		}

		/// <summary>
		/// ユニット通信処理で接続確認する時の例外を表示
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ex"></param>
		public static void ShowConfirmMessage(System.Windows.Forms.Control owner, Exception ex) {
			string showStr = string.Empty;

			// Builds the same text that GetLookupExceptionMessage returns, then shows it.
			if(ex is UnitLookupClientException) {
				showStr = GetMessage(ex as UnitLookupClientException);
			}
			else {
				showStr = ex.Message;
			}

			MessageUtil.ShowInformationMessage(owner, showStr);
		}

		/// <summary>
		/// ユニット通信処理で発生した例外
		/// </summary>
		/// <param name="ex"></param>
		/// <returns></returns>
		private static string GetMessage(UnitLookupClientException ex) {
			string showStr = string.Empty;

			// No LoggerUnitInfo reaches this mapper, so the firewall hint is appended in both
			// branches without any connection-type check.
			switch(ex.ErrorCode) {
				case UnitLookupClientError.FAILED_ACCESS_UNIT:
					// A failed unit access reads as a communication failure. Every other lookup
					// code gets the generic access-failed text, which takes no destination
					// argument here.
					showStr = Resources.VIEWER_MSG_UNIT_COMMUNICATION_FAILED;
					showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
					break;

				default:
					showStr = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
					showStr = showStr + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;

					break;
			}

			return showStr;
		}
	}
}
