using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Loggic
{
	/// <summary>
	/// ロギングファイル操作クラス
	/// </summary>
	public class ChainFile
	{
		#region 定数宣言

		/// <summary>
		/// トレンド利用時のフォルダ名
		/// </summary>
		private const string TREND_ROOT_FOLDER_NAME = "LOGGING";

		/// <summary>
		/// イベント履歴利用時のフォルダ名
		/// </summary>
		private const string EVENT_ROOT_FOLDER_NAME = "EVENT";

		/// <summary>
		/// 一覧ファイル新規作成用拡張子
		/// </summary>
		private const string FILESUFFIX_NC = "_NC";

		/// <summary>
		/// 一覧ファイル追記用拡張子
		/// </summary>
		private const string FILESUFFIX_SC = "_SC";

		/// <summary>
		/// 一覧転送途中ファイル新規作成用拡張子
		/// </summary>
		private const string FILESUFFIX_CS = "_CS";

		/// <summary>
		/// 一覧転送途中ファイル追記用拡張子
		/// </summary>
		private const string FILESUFFIX_SS = "_SS";

		#endregion

		#region フィールド宣言

		/// <summary>
		/// ロギング画面
		/// </summary>
		private readonly System.Windows.Forms.Control _OwnerControl;

		#endregion

		#region プロパティ

		/// <summary>
		/// ロギング画面
		/// </summary>
		protected System.Windows.Forms.Control Owner
		{
			// Exposed to subclasses; the Connect overloads show their error dialogs against it,
			// and GetNextFilePathOnlineRDL tests its window type to pick the expected root folder
			// name.
			get { return _OwnerControl; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="ownerControl">ロギング画面</param>
		public ChainFile(System.Windows.Forms.Control ownerControl)
		{
			// The owner may be null. The Connect overloads then skip the error dialog, and
			// GetNextFilePathOnlineRDL returns an empty path whenever it would have to leave the
			// current folder, because neither window type check succeeds.
			this._OwnerControl = ownerControl;
		}

		#endregion

		#region 内部処理

		/// <summary>
		/// ロガーユニットに対して接続を試行する
		/// </summary>
		/// <param name="unitClient">ロガーユニット接続情報</param>
		/// <param name="loggerUnitInfo">対象ロガーユニット情報</param>
		/// <returns>true…接続済 false…接続未</returns>
		private bool Connect(UnitClient unitClient, LoggerUnitInfo loggerUnitInfo)
		{
			// Used by every online lookup that goes through a UnitClient. An exception thrown
			// while connecting is reported through UnitClientMessage against the owner control, if
			// one is set, and is turned into false. The caller then simply skips the listing
			// instead of failing.
			bool result = false;
			try
			{
				result = unitClient.Connect();
			}
			catch (Exception e)
			{
                if (this.Owner != null)
                {
                    UnitClientMessage.ShowConnectMessage(this.Owner, e, loggerUnitInfo);
                }

				// Forcing false keeps the contract that the return value alone tells the caller
				// whether the client may be used for GetFileList.
				result = false;
			}

			return result;
		}

		/// <summary>
		/// ロガーユニットに対して接続を試行する
		/// </summary>
		/// <param name="hsdcUnitClient">ロガーユニット接続情報</param>
		/// <param name="loggerUnitInfo">対象ロガーユニット情報</param>
		/// <returns>true…接続済 false…接続未</returns>
		private bool Connect(HSDCUnitClient hsdcUnitClient, LoggerUnitInfo loggerUnitInfo)
		{
			// Same contract as the UnitClient overload, but a failure is reported through the HSDC
			// message helper.
			bool result = false;
			try
			{
				result = hsdcUnitClient.Connect();
			}
			catch (Exception e)
			{
                if (this.Owner != null)
                {
                    HSDCUnitClientMessage.ShowConnectMessage(this.Owner, e, loggerUnitInfo);
                }

				result = false;
			}

			return result;
		}

          /// <summary>
          /// ロガーユニットに対して接続を試行する
          /// </summary>
          /// <param name="UnitClient_nz">ロガーユニット接続情報</param>
          /// <param name="loggerUnitInfo">対象ロガーユニット情報</param>
          /// <returns>true…接続済 false…接続未</returns>
          private bool Connect(UnitClient_nz UnitClient_nz, LoggerUnitInfo loggerUnitInfo)
          {
               // Same contract for the NZ2DL client: the exception is shown through
               // UnitClientMessage_nz when an owner exists, and false is returned.
               bool result = false;
               try
               {
                    result = UnitClient_nz.Connect();
               }
               catch (Exception e)
               {
                    if (this.Owner != null)
                    {
                         UnitClientMessage_nz.ShowConnectMessage(this.Owner, e, loggerUnitInfo);
                    }

                    result = false;
               }

               return result;
          }
          /// <summary>
          /// ロガーユニットに対して接続を試行する
          /// </summary>
          /// <param name="unitClientRDL">ロガーユニット接続情報</param>
          /// <param name="loggerUnitInfo">対象ロガーユニット情報</param>
          /// <returns>true…接続済 false…接続未</returns>
          private bool Connect(UnitClientRDL unitClientRDL , LoggerUnitInfo loggerUnitInfo)
          {
               // Same contract for the RDL client, reporting through UnitClientMessageRDL.
               bool result = false;
               try
               {
                    result = unitClientRDL.Connect();
               }
               catch (Exception e)
               {
                    if (this.Owner != null)
                    {
                         UnitClientMessageRDL.ShowConnectMessage(this.Owner, e, loggerUnitInfo);
                    }

                    result = false;
               }

               return result;
          }

          /// <summary>
          /// ロガーユニットに対して接続を試行する
          /// </summary>
          /// <param name="lcpuClient">ロガーユニット接続情報</param>
          /// <param name="loggerUnitInfo">対象ロガーユニット情報</param>
          /// <returns>true…接続済 false…接続未</returns>
          private bool Connect(LCPUClient lcpuClient, LoggerUnitInfo loggerUnitInfo)
		{
			// Unlike the other overloads, no message is shown here: the exception is swallowed and
			// false is returned. GetCPUClient returns null for an unsupported target. Calling
			// Connect on that null throws a NullReferenceException, which ends here as false too,
			// so callers skip the lookup.
			bool result = false;
			try
			{
				result = lcpuClient.Connect();
			}
			catch (Exception)
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// 渡されたパス情報よりロガーユニット情報を生成します。
		/// </summary>
		/// <param name="connectType">接続形態</param>
		/// <param name="ipaddress">IPアドレス</param>
		/// <param name="target">ファイルパス情報</param>
		/// <returns>ロガーユニット情報</returns>
		private LoggerUnitInfo MakeLoggerUnitInfo(Define.UNIT_CONNECTION_TYPE connectType, IPAddress ipaddress, LocationOfFile target)
		{
			// Copies the connection type and address passed in, plus the connection data and the
			// selected target taken from the file location, into a new LoggerUnitInfo. Each caller
			// passes the location's own ConnectionType and ServerAddress, so the result describes
			// the unit the file came from.
			return new LoggerUnitInfo
			{
				ConnectionType = connectType,
				IPAddress = ipaddress,
				DzConnectData = target.DzConnectData,
                DzConnectString = target.ConnectString,
				ConnectCommonData = target.ConnectCommonData,
				SelectObject = target.SelectObject,
			};
		}

		/// <summary>
		/// ロガーユニットからファイル一覧を取得する
		/// </summary>
		/// <param name="unitClient">ロガーユニット接続情報</param>
		/// <param name="directoryPattern">ファイル一覧の親フォルダ名</param>
		/// <returns>ファイルリストを返します</returns>
		private UnitFileInfo[] GetUnitFileList(UnitClient unitClient, string directoryPattern)
		{
			UnitFileInfo[] unitFileInfo;
			try
			{
				unitClient.GetFileList(directoryPattern, out unitFileInfo);
			}
			catch
			{
				unitFileInfo = null;
			}

			return unitFileInfo;
		}

          /// <summary>
          /// ロガーユニットからファイル一覧を取得する
          /// </summary>
          /// <param name="unitClient_nz">ロガーユニット接続情報</param>
          /// <param name="directoryPattern">ファイル一覧の親フォルダ名</param>
          /// <returns>ファイルリストを返します</returns>
          private GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] GetUnitFileList(UnitClient_nz unitClient_nz, string directoryPattern)
          {
               // Same null-on-failure contract for the NZ2DL client and its own UnitFileInfo type.
               GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] unitFileInfo;
               try
               {
                    unitClient_nz.GetFileList(directoryPattern, out unitFileInfo);
               }
               catch
               {
                    unitFileInfo = null;
               }

               return unitFileInfo;
          }

          /// <summary>
          /// ロガーユニットからファイル一覧を取得する
          /// </summary>
          /// <param name="unitClientRDL">ロガーユニット接続情報</param>
          /// <param name="directoryPattern">ファイル一覧の親フォルダ名</param>
          /// <returns>ファイルリストを返します</returns>
          private GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] GetUnitFileList(UnitClientRDL unitClientRDL, string directoryPattern)
          {
               // Same null-on-failure contract for the RDL client and its UnitFileInfo type.
               GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] unitFileInfo;
               try
               {
                    unitClientRDL.GetFileList(directoryPattern, out unitFileInfo);
               }
               catch
               {
                    unitFileInfo = null;
               }

               return unitFileInfo;
          }

          /// <summary>
          /// ロガーユニットからファイル一覧を取得する
          /// </summary>
          /// <param name="lcpuClient">ロガーユニット接続情報</param>
          /// <param name="directoryPattern">ファイル一覧の親フォルダ名</param>
          /// <returns>ファイルリストを返します</returns>
          private GalleRex.HsDataLoggerUnit.UnitFileInfo[] GetUnitFileList(LCPUClient lcpuClient, string directoryPattern)
          {
               GalleRex.HsDataLoggerUnit.UnitFileInfo[] unitFileInfo;
               try
               {
                    // The CPU-family listing takes an extra argument of 1 that the other clients'
                    // GetFileList does not take. A failure again yields null.
                    lcpuClient.GetFileList(directoryPattern, out unitFileInfo, 1);
               }
               catch
               {
                    unitFileInfo = null;
               }

               return unitFileInfo;
          }
		#region パターン定義

		/// <summary>
		/// 履歴ファイルのファイル名パターンを生成します
		/// </summary>
		/// <returns>あらかじめ定義されているファイル名の正規表現を返します</returns>
		private string GetHistoricalFileNamePattern()
		{
			// Matches a bare file name. Group 1 is any prefix, group 2 the last eight hex digits
			// before the optional suffix, group 3 the suffix (empty, _NC, _CS, _SC or _SS) and
			// group 4 the extension. For 'TREND100000102_NC.CSV', group 2 is '00000102', which the
			// latest-file scans read as the file number.
			string pattern = @"(.*)([0-9a-fA-F]{8})(|_NC|_CS|_SC|_SS)(\.*\.[^\.]+$)";
			return pattern;
		}

		/// <summary>
		/// ロギングファイルのパス情報のパターンを生成します
		/// (オフライン時)
		/// </summary>
		/// <returns>あらかじめ定義されているパスのパターンを返します</returns>
		private string GetOffLineLoggingFilePattern()
		{
			// Applied right to left to a full backslash path. Group 1 is everything above the
			// file's folder, group 2 the folder name, group 3 the file name without extension and
			// group 4 the extension. 'C:\LOG\TREND1\TREND1.CSV' gives 'C:\LOG', 'TREND1', 'TREND1'
			// and '.CSV'.
			string pattern = @"(.+)\\([^\\]+)\\([^\\]+)(\.*\.[^\.]+$)";
			return pattern;
		}

		/// <summary>
		/// ロギングファイルのパス情報のパターンを生成します
		/// (オンライン時)
		/// </summary>
		/// <returns>あらかじめ定義されているパスのパターンを返します</returns>
		private string GetOnLineLoggingFilePattern()
		{
			// Group 1 captures '/CF/<alphanumeric folder>/<logging folder>' and group 2 the
			// extension; the file name between them is not captured.
			// '/CF/LOGGING/TREND1/TREND1.CSV' gives '/CF/LOGGING/TREND1' and '.CSV'. The end
			// anchor means the file must sit directly inside the logging folder.
			string pattern = @"(\/CF\/[0-9a-zA-Z]+\/[^\/]+)\/[^\/]+(\.*\.[^\.]+$)";
			return pattern;
		}

          /// <summary>
          /// ロギングファイルのパス情報のパターンを生成します
          /// (オンライン時)
          /// </summary>
          /// <returns>あらかじめ定義されているパスのパターンを返します</returns>
          private string GetOnLineLoggingFilePatternForLCPU()
          {
               // Same layout for storage paths that start with '/SD/' instead of '/CF/'. The
               // online logging code picks it for every connection type other than the plain and
               // NZ2DL ones, and IsMatchOnLineRealtimeLoggingFile picks it for paths starting with
               // '/SD'.
               string pattern = @"(\/SD\/[0-9a-zA-Z]+\/[^\/]+)\/[^\/]+(\.*\.[^\.]+$)";
               return pattern;
          }

		/// <summary>
		/// 一般パスのパターンを生成します
		/// (オフライン時)
		/// </summary>
		/// <returns>あらかじめ定義されているパスのパターンを返します</returns>
		private string GetOffLineFilePattern()
		{
			// Splits a history file path into six groups: the folder above the number folder, the
			// number folder, the file name prefix, the eight hex digit file number, the suffix and
			// the extension. 'C:\LOG\TREND1\00000101\TREND100000102.CSV' gives 'C:\LOG\TREND1',
			// '00000101', 'TREND1', '00000102', '' and '.CSV'.
			string pattern = @"(^.+)\\([^\\]+)\\([^\\]*)([0-9a-fA-F]{8})(|_NC|_CS|_SC|_SS)(\.*\.[^\.]+$)";
			// When the platform separator is '/', the slash form from GetOnLineFilePattern is
			// returned instead, so the same six groups come out of slash-separated local paths.
			return System.IO.Path.DirectorySeparatorChar == '/' ? GetOnLineFilePattern() : pattern;
		}

		/// <summary>
		/// 一般パスのパターンを生成します
		/// (オンライン時)
		/// </summary>
		/// <returns>あらかじめ定義されているパスのパターンを返します</returns>
		private string GetOnLineFilePattern()
		{
			// Slash-separated twin of the offline pattern with the same six groups.
			// '/CF/LOGGING/TREND1/00000101/TREND100000102.CSV' gives '/CF/LOGGING/TREND1' as group
			// 1, '00000101' as group 2 and '00000102' as group 4.
			string pattern = @"(^.+)\/([^\/]+)\/([^\/]*)([0-9a-fA-F]{8})(|_NC|_CS|_SC|_SS)(\.*\.[^\.]+$)";
			return pattern;
		}

		#endregion

		/// <summary>
		/// ファイル番号よりフォルダ番号を算出する
		/// </summary>
		/// <param name="fileNumber">ファイル番号</param>
		/// <returns>算出したフォルダ番号</returns>
		private long GetFolderNumberFromFileNumber(long fileNumber)
		{
			// Maps a file number to the first number of its block of 256, which is the number its
			// folder is named after: 1 to 256 map to 1, and 257 to 512 map to 257. Numbers outside
			// 1 to uint.MaxValue give -1.
			long result = -1;

			if (1 <= fileNumber && fileNumber <= uint.MaxValue)
			{
				// Worked example for 0x102 (258): 258 - 1 - (257 % 256 = 1) + 1 = 257, which is
				// folder 0x101. For 0x100 (256): 256 - 1 - 255 + 1 = 1, which is folder 0x001.
				result = fileNumber - 1 - (fileNumber - 1) % 256 + 1;
			}

			return result;
		}

		#region 次ファイル・フォルダ検索パターン生成

		/// <summary>
		/// 渡された情報から次へボタン押下時の検索パス(オンライン・追加ロギングファイル用)を生成する
		/// </summary>
		/// <param name="match">検査によって生成された検査結果</param>
		/// <param name="separator">区切り文字</param>
		/// <returns>検索文字生成の結果を返します(成功以外は空文字を返す)</returns>
		private string GetLogginFileBrowsingPatternOnLine(Match match, string separator)
		{
			// Rebuilds the realtime logging file path from a six-group history file match. Group 1
			// is the logging folder, its last segment becomes the file name and group 6 supplies
			// the extension. So '/CF/LOGGING/TREND1/00000101/TREND100000102.CSV' yields
			// '/CF/LOGGING/TREND1/TREND1.CSV'.
			string result = string.Empty;

			try
			{
				result += match.Groups[1];

				// On Windows, Path.GetFileName treats both '/' and '\' as separators, so it
				// returns the last folder segment for online and offline matches alike.
				string directoryName = Path.GetFileName(result);
				result += separator;
				result += directoryName;

				// When the match failed, every group is empty and the result is just the
				// separator; GetNextFilePathOnLine checks for that value before using it.
				result += match.Groups[6];
			}
			catch
			{
				// Any exception yields an empty string, which the callers treat as no logging
				// file.
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から次へボタン押下時の検索パス(オフライン・追加ロギングファイル用)を生成する
		/// </summary>
		/// <param name="match">検査によって生成された検査結果</param>
		/// <param name="separator">区切り文字</param>
		/// <returns>検索文字生成の結果を返します(成功以外は空文字を返す)</returns>
		private string GetLogginFileBrowsingPatternOffLine(Match match, string separator)
		{
			// The offline case builds the path in the same way; only the separator the caller
			// passes differs.
			return GetLogginFileBrowsingPatternOnLine(match, separator);
		}

		/// <summary>
		/// 渡された情報から次へボタン押下時の検索パス(オフライン・追加ロギングファイル用)を生成する
		/// </summary>
		/// <param name="IsReverse">true…次へ戻る false…次へ進む</param>
		/// <param name="match">検査によって生成された検査結果</param>
		/// <param name="separator">区切り文字</param>
		/// <param name="targetNumber">奇数と偶数で+-された数字</param>
		/// <returns>検索文字列生成の結果を返します(成功以外はnull)</returns>
		private List<string> GetNextFileBrowsingPatternOffLineLogging(bool isReverse, Match match, string separator, string targetNumber)
		{
			// Builds the wildcard paths that locate the newest history file from a local realtime
			// logging file, for the Previous direction only. targetNumber is the latest file
			// number as eight hex digits. It is parsed into folderNumber, and the folder that
			// number falls in is computed into fileNumber, so each name holds the other's value.
			List<string> result = new List<string>();

			try
			{
				//渡された数から8桁の16進数を求める
				long folderNumber = System.Convert.ToInt64(targetNumber, 16);

				if (isReverse == false)
				{
					// A forward request is rejected by throwing, which the catch below turns into
					// a null result.
					throw new System.ArgumentException();
				}

				long fileNumber = GetFolderNumberFromFileNumber(folderNumber);

				if (fileNumber == 0)
				{
					throw new System.ArgumentException();
				}

				// With an empty current suffix and isLogging set to true, Previous yields '',
				// '_NC' and '_SC', so three candidate paths are produced, one per suffix.
				List<string> suffixes = GetNextFileSuffixes(isReverse, "", true);
				if (suffixes == null || suffixes.Count <= 0)
				{
					return null;
				}

				foreach (string suffix in suffixes)
				{
					string path = string.Empty;

					path += match.Groups[1];
					path += separator;
					path += match.Groups[2];
					path += separator;
                    // '{0, 8:X8}' writes at least eight uppercase hex digits, right-aligned, so
                    // folder 257 becomes '00000101'.
                    path += string.Format("{0, 8:X8}", fileNumber);
					path += separator;
					// The '*' stands in for the file name prefix, so files such as
					// 'TREND100000102.CSV' are found without knowing the prefix.
					path += "*";
					path += string.Format("{0, 8:X8}", folderNumber);
					path += suffix;
					path += match.Groups[4];

					result.Add(path);
				}
			}
			catch
			{
				// Non-hex text in targetNumber, the forward rejection and any other exception all
				// end here as null.
				result = null;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から次へボタン押下時の検索パス(オンライン・追加ロギングファイル用)を生成する
		/// </summary>
		/// <param name="IsReverse">true…次へ戻る false…次へ進む</param>
		/// <param name="match">検査によって生成された検査結果</param>
		/// <param name="separator">区切り文字</param>
		/// <param name="targetNumber">奇数と偶数で+-された数字</param>
		/// <returns>検索文字列生成の結果を返します(成功以外はnull)</returns>
		private List<string> GetNextFileBrowsingPatternOnLineLogging(bool isReverse, Match match, string separator, string targetNumber)
		{
			List<string> result = new List<string>();

			try
			{
				//渡された数から8桁の16進数を求める
				long folderNumber = System.Convert.ToInt64(targetNumber, 16);

				if (isReverse == false)
				{
					// A forward request throws and ends as null, which
					// GetNextFilePathOnLineLogging turns into an empty path.
					throw new System.ArgumentException();
				}

				long fileNumber = GetFolderNumberFromFileNumber(folderNumber);

				List<string> suffixes = GetNextFileSuffixes(isReverse, "", false);
				if (suffixes == null || suffixes.Count <= 0)
				{
					return null;
				}

				foreach (string suffix in suffixes)
				{
					string path = string.Empty;

					path += match.Groups[1];
					path += separator;
                    path += string.Format("{0, 8:X8}", fileNumber);
					path += separator;
					path += "*";
					path += string.Format("{0, 8:X8}", folderNumber);
					path += suffix;
					path += match.Groups[2];

					result.Add(path);
				}
			}
			catch
			{
				result = null;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から次へボタン押下時の検索パスを生成する
		/// </summary>
		/// <param name="IsReverse">true…次へ戻る false…次へ進む</param>
		/// <param name="match">検査によって生成された検査結果</param>
		/// <param name="separator">区切り文字</param>
		/// <returns>検索文字列生成の結果を返します(成功以外はnull)</returns>
		private List<string> GetNextFileBrowsingPattern(bool isReverse, Match match, string separator)
		{
			// Takes a six-group history file match and returns one wildcard path for each suffix
			// allowed for the adjacent file. The file number moves by one, and the folder number
			// moves by 256 when that step crosses a block boundary. The '*' replaces the file name
			// prefix, so the lookup matches whatever prefix the neighbouring file has.
			List<string> result = new List<string>();

			try
			{
				int offset = 0;

				uint hexvalue = System.Convert.ToUInt32(match.Groups[4].Value, 16);
				// remainder is the file's position within its block of 256. A remainder of 1 is
				// the first file of a folder (0x001, 0x101, ...), and 0 is the last (0x100, 0x200,
				// ...).
				uint remainder = hexvalue % 256;

				if (isReverse)
				{
					if (remainder == 1)
					{
						// Stepping back from the first file of a block, for example 0x101, leaves
						// folder 0x101 for folder 0x001.
						offset = -1;
					}
				}
				else
				{
					if (remainder == 0)
					{
						// Stepping forward from the last file of a block, for example 0x100 in
						// folder 0x001, moves on to folder 0x101.
						offset = 1;
					}
				}

				string folderNumberString = match.Groups[2].Value;
				if (offset != 0)
				{
					// The folder name is shifted only when it is one to eight hex digits; any
					// other folder name is kept unchanged.
					Match matchResult = Regex.Match(match.Groups[2].Value, @"^[0-9a-fA-F]{1,8}$");
					if (matchResult.Success)
					{
						uint number = System.Convert.ToUInt32(matchResult.Value, 16);
						if (offset > 0)
						{
							number += 256;
						}
						else
						{
							number -= 256;
						}

						// The shifted number is printed in lowercase hex, padded to the original
						// width, then cut to its rightmost original-length characters and
						// uppercased. So '00000001' shifted forward becomes '00000101'.
						string formatString = "{0:x" + matchResult.Value.Length + "}";
						folderNumberString = string.Format(formatString, number);
						folderNumberString = folderNumberString.Substring(folderNumberString.Length - matchResult.Value.Length);

						// 大文字のみの場合
						folderNumberString = folderNumberString.ToUpper();
					}
				}

				// The new file number keeps the width of the old one. Going back from '00000102'
				// gives 0x101, printed as '00000101'.
				string fileNumberFormatString = "{0:x" + match.Groups[4].Value.Length + "}";
				if (isReverse)
				{
					--hexvalue;
				}
				else
				{
					++hexvalue;
				}

				string fileNumberString = string.Format(fileNumberFormatString, hexvalue);
				fileNumberString = fileNumberString.Substring(fileNumberString.Length - match.Groups[4].Value.Length);

				// 大文字のみまたは小文字含む場合
				if (Regex.Match(match.Groups[4].Value, @"[A-Z]").Success)
				{
					// The case follows the original digits. Any uppercase letter, or digits only,
					// gives uppercase output; lowercase letters alone keep it lowercase. So
					// '0000000a' forward becomes '0000000b', while '00000009' becomes '0000000A'.
					fileNumberString = fileNumberString.ToUpper();
				}
				else if (Regex.Match(match.Groups[4].Value, @"[a-z]").Success)
				{
					// 何もしない
				}
				else
				{
					fileNumberString = fileNumberString.ToUpper();
				}

				// The current suffix (group 5) decides the candidates through GetNextFileSuffixes.
				// A null or empty list means there is no neighbouring file to look for, so the
				// method returns null.
				List<string> suffixes = GetNextFileSuffixes(isReverse, match.Groups[5].Value, false);
				if (suffixes == null || suffixes.Count <= 0)
				{
					return null;
				}

				foreach (string suffix in suffixes)
				{
					string path = string.Empty;

					// Example: for 'C:\LOG\TREND1\00000101\TREND100000102.CSV' going forward with
					// separator '\', the remainder is 2, the folder stays the same and the single
					// candidate is 'C:\LOG\TREND1\00000101\*00000103.CSV'.
					path += match.Groups[1].Value;
					path += separator;
					path += folderNumberString;
					path += separator;
					path += "*";
					path += fileNumberString;
					path += suffix;
					path += match.Groups[6].Value;

					result.Add(path);
				}
			}
			catch
			{
				// Any exception while building the paths yields null rather than a partial list.
				return null;
			}

			return result;
		}


        /// <summary>
        /// Returns the suffixes the neighbouring file may carry, given the direction and the
        /// current file's suffix. A null result means browsing stops at the current file. Any
        /// suffix outside the five known values also gives null.
        /// </summary>
        public List<string> GetNextFileSuffixes(bool isReverse, string currentFileSuffix, bool isLogging)
		{
            // Forward: no neighbour from _CS or _SS; a plain '' name looks for a plain name; _NC
            // or _SC looks for _NC or _CS.
            if (isReverse == false)
            {
                switch (currentFileSuffix)
                {
                    case FILESUFFIX_CS:
                    case FILESUFFIX_SS:
                        return null;
                    case "":
                        return new List<string>(new string[] { "" });
                    case FILESUFFIX_NC:
                    case FILESUFFIX_SC:
                        return new List<string>(new string[] { FILESUFFIX_NC, FILESUFFIX_CS, });
                    default:
                        return null;
                }
            }
            else
            {
                // Backward: no neighbour from _SC or _SS; _NC or _CS looks for _NC or _SC. A plain
                // name looks for a plain name only, or also for _NC and _SC when the caller is
                // resolving a logging file (isLogging).
                switch (currentFileSuffix)
                {
                    case FILESUFFIX_SC:
                    case FILESUFFIX_SS:
                        return null;
                    case "":
                        if (isLogging)
                        {
                            return new List<string>(new string[] { "", FILESUFFIX_NC, FILESUFFIX_SC });
                        }
                        else
                        {
                            return new List<string>(new string[] { "" });
                        }
                    case FILESUFFIX_NC:
                    case FILESUFFIX_CS:
                        return new List<string>(new string[] { FILESUFFIX_NC, FILESUFFIX_SC });
                    default:
                        return null;
                }
            }
		}

		#endregion

		#region フォルダ検索パターン生成

		/// <summary>
		/// 渡された情報から一番新しいログ履歴が格納されている可能性が高いフォルダを検索するためのパスを生成します(オフライン・追加ロギングファイル用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>フォルダの検索パス</returns>
		private string GetFolderSearchPatternOffLineLogging(LocationOfFile targetFilePath)
		{
			// Builds, from a local realtime logging path, the wildcard used to list the folders
			// under the logging folder: 'C:\LOG\TREND1\TREND1.CSV' gives 'C:\LOG\TREND1\*'. A
			// failed match leaves the result empty, which GetLatestFolderNameOffLine treats as
			// nothing to search.
			string result = string.Empty;

			string separator = @"\";

			try
			{
				// 正規表現のチェック
				string pattern = this.GetOffLineLoggingFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += match.Groups[2].Value;
					result += separator;
					result += "*";
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から一番新しいログ履歴が格納されている可能性が高いフォルダを検索するためのパスを生成します(オフライン用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>フォルダの検索パス</returns>
		private string GetFolderSearchPatternOffLine(LocationOfFile targetFilePath)
		{
			string result = string.Empty;

			string separator = "/";

			try
			{
				// 正規表現のチェック
				string pattern = this.GetOffLineFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += "*";
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から一番新しいログ履歴が格納されている可能性が高いフォルダを検索するためのパスを生成します(オンライン用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>フォルダの検索パス</returns>
		private string GetFolderSearchPatternOnLine(LocationOfFile targetFilePath)
		{
			string result = string.Empty;

			try
			{
				// 正規表現のチェック
				string separator = "/";
				string pattern = this.GetOnLineFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += "*";
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から一番新しいログ履歴が格納されている可能性が高いフォルダを検索するためのパスを生成します(オンライン・追加ロギングファイル用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>フォルダの検索パス</returns>
		private string GetFolderSearchPatternOnLineLogging(LocationOfFile targetFilePath)
		{
			string result = string.Empty;

			try
			{
				string separator = "/";
				string pattern = "";

                // The LoggerUnitInfo is built only to read ConnectionType, which comes straight
                // from targetFilePath.
                LoggerUnitInfo loggerUnitInfo1 = MakeLoggerUnitInfo(targetFilePath.ConnectionType, targetFilePath.ServerAddress, targetFilePath);

                if ((loggerUnitInfo1.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT) ||
                    (Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    )
                {
                    pattern = this.GetOnLineLoggingFilePattern();
                }
                else
                {
                    pattern = this.GetOnLineLoggingFilePatternForLCPU();
                }
                // 正規表現のチェック
                Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += "*";
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		#endregion

		#region ファイル一覧検索パターン生成

		/// <summary>
		/// 渡された情報から指定されたフォルダ内のファイルを検索するためのパスを生成します(オンライン用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <param name="folderName">ファイルを検索したいフォルダ名</param>
		/// <returns>フォルダ内を検索するパス文字列</returns>
		private string GetFileSearchPatternOnLine(LocationOfFile targetFilePath, string folderName)
		{
			string result = string.Empty;

			try
			{
				// 正規表現のチェック
				string separator = "/";
				string pattern = this.GetOnLineFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += folderName;
					result += separator;
					result += "*";
					result += match.Groups[5].Value;
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から指定されたフォルダ内のファイルを検索するためのパスを生成します(オフライン用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <param name="folderName">ファイルを検索したいフォルダ名</param>
		/// <returns>フォルダ内を検索するパス文字列</returns>
		private string GetFileSearchPatternOffLine(LocationOfFile targetFilePath, string folderName)
		{
			// Offline form: '<group 1>\<folderName>\*<extension>', for example
			// 'C:\LOG\TREND1\00000101\*.CSV'. GetLatestFileNameOffLine later splits it into a
			// directory and a file mask for Directory.GetFiles.
			string result = string.Empty;

			try
			{
				// 正規表現のチェック
				string separator = @"\";
				string pattern = this.GetOffLineFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += folderName;
					result += separator;
					result += "*";
					result += match.Groups[6].Value;
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から指定されたフォルダ内のファイルを検索するためのパスを生成します(オフライン・ロギングファイル用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <param name="folderName">ファイルを検索したいフォルダ名</param>
		/// <returns>フォルダ内を検索するパス文字列</returns>
		private string GetFileSearchPatternOffLineLogging(LocationOfFile targetFilePath, string folderName)
		{
			// For a local realtime logging path, gives '<parent>\<logging
			// folder>\<folderName>\*<extension>'. 'C:\LOG\TREND1\TREND1.CSV' with folder
			// '00000101' gives 'C:\LOG\TREND1\00000101\*.CSV'.
			string result = string.Empty;

			try
			{
				// 正規表現のチェック
				string separator = @"\";
				string pattern = this.GetOffLineLoggingFilePattern();
				Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += match.Groups[2].Value;
					result += separator;
					result += folderName;
					result += separator;		
					result += "*";
					result += match.Groups[4].Value;
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡された情報から指定されたフォルダ内のファイルを検索するためのパスを生成します(オンライン用)
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <param name="folderName">ファイルを検索したいフォルダ名</param>
		/// <returns>フォルダ内を検索するパス文字列</returns>
		private string GetFileSearchPatternOnLineLogging(LocationOfFile targetFilePath, string folderName)
		{
			string result = string.Empty;

			try
			{
				string separator = "/";
				string pattern = "";

                LoggerUnitInfo loggerUnitInfo1 = MakeLoggerUnitInfo(targetFilePath.ConnectionType, targetFilePath.ServerAddress, targetFilePath);

                loggerUnitInfo1.DzConnectData = targetFilePath.DzConnectData;
                loggerUnitInfo1.ConnectCommonData = targetFilePath.ConnectCommonData;

                if ((loggerUnitInfo1.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT) || 
                    (Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    )
                {
                    pattern = this.GetOnLineLoggingFilePattern();
                }
                else
                {
                    pattern = this.GetOnLineLoggingFilePatternForLCPU();
                }

                // 正規表現のチェック
                Match match = Regex.Match(targetFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					result += match.Groups[1].Value;
					result += separator;
					result += folderName;
					result += separator;
					result += "*";
					result += match.Groups[2].Value;
				}
			}
			catch
			{
				result = string.Empty;
			}

			return result;
		}
		#endregion

		#region 一番新しい番号取得

        /// <summary>
        /// 渡された情報から一番新しいフォルダ名を取得する(オフライン用)
        /// </summary>
        /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
        /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
        private string GetLatestFolderNameOffLine(LocationOfFile targetFilePath)
		{
			// Scans a local logging folder for subfolders named by exactly eight hex digits and
			// returns the highest one as eight uppercase hex digits. A remote address, an
			// unmatched path, no such folder or an IO error each give an empty string.
			string latestFolderName = string.Empty;
			string latestFolderSearchPath = string.Empty;

			// Only local locations are searched; for a remote server address the search path stays
			// empty and the method returns empty.
			bool result = LocationOfFile.IsLocal(targetFilePath.ServerAddress);
			if (result.Equals(true))
			{
				if (IsMatchOffLineRealtimeLoggingFile(targetFilePath.Path))
				{
					latestFolderSearchPath = this.GetFolderSearchPatternOffLineLogging(targetFilePath);
				}
				else
				{
                    latestFolderSearchPath = this.GetFolderSearchPatternOffLine(targetFilePath);
				}
			}

			if (String.IsNullOrEmpty(latestFolderSearchPath).Equals(false))
			{
				try
				{
					// The wildcard part is split off and only the directory is listed; all
					// subfolders are fetched and filtered by name below.
					string directory = Path.GetDirectoryName(latestFolderSearchPath);
					string pattern = Path.GetFileName(latestFolderSearchPath);

					string[] FolderNamesInDirectory = Directory.GetDirectories(directory, "*", SearchOption.TopDirectoryOnly);

                    if (FolderNamesInDirectory != null || FolderNamesInDirectory.Length != 1)
                    {
                        long highestFolderNumber = 0;

                        foreach (string folderName in FolderNamesInDirectory)
                        {
                            string onlyFolderName = Path.GetFileName(folderName);

                            // The match is anchored, so 'A0000101' counts and 'OLD00000101' does
                            // not. Names are compared by numeric value, so '00000201' beats
                            // '000001FF'.
                            Match match = Regex.Match(onlyFolderName, "^[0-9a-fA-F]{8}$");
                            if (match.Success)
                            {
                                long value = Convert.ToInt64(onlyFolderName, 16);
                                if (value > highestFolderNumber)
                                {
                                    highestFolderNumber = value;
                                }
                            }
                        }

                        // A highest value of 0 (no matching folder, or only '00000000') is treated
                        // as not found.
                        if (highestFolderNumber != 0)
                        {
                            // '{0, 8:X8}' turns 257 back into '00000101', the same form the folder
                            // name has on disk.
                            latestFolderName = string.Format("{0, 8:X8}", highestFolderNumber);
                        }
                    }
				}
				catch
				{
					latestFolderName = string.Empty;
				}
			}

			return latestFolderName;
		}

        /// <summary>
        /// 渡された情報から一番新しいファイル名を取得する(オフライン用)
        /// </summary>
        /// <param name="folderName">該当フォルダ名</param>
        /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
        /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
        private string GetLatestFileNameOffLine(string folderName, LocationOfFile targetFilePath)
		{
			// Lists the files in the given number folder that match the extension mask. It returns
			// the largest file number, read through the historical name pattern, as eight
			// uppercase hex digits, or an empty string when nothing matches or the listing fails.
			string latestFileName = string.Empty;
			string latestFileSearchPath = string.Empty;

			bool result = LocationOfFile.IsLocal(targetFilePath.ServerAddress);
			if (result.Equals(true))
			{
				if (IsMatchOffLineRealtimeLoggingFile(targetFilePath.Path))
				{
					latestFileSearchPath = this.GetFileSearchPatternOffLineLogging(targetFilePath, folderName);
				}
				else
				{
                    latestFileSearchPath = this.GetFileSearchPatternOffLine(targetFilePath, folderName);
				}
			}

			if (String.IsNullOrEmpty(latestFileSearchPath).Equals(false))
			{
				try
				{
					// 'C:\LOG\TREND1\00000101\*.CSV' splits into the folder
					// 'C:\LOG\TREND1\00000101' and the mask '*.CSV'.
					string directory = Path.GetDirectoryName(latestFileSearchPath);
					string pattern = Path.GetFileName(latestFileSearchPath);

					// フォルダフルパス
					string[] fileNamesInFolder = Directory.GetFiles(directory, pattern, SearchOption.TopDirectoryOnly);

                    if (fileNamesInFolder != null || fileNamesInFolder.Length != 1)
                    {

                        string filePattern = GetHistoricalFileNamePattern();

                        long highestFileNumber = 0;

                        foreach (string fileName in fileNamesInFolder)
                        {
                            // フォルダフルパスを削除してファイル名のみに
                            string onlyFileName = Path.GetFileName(fileName);

                            // パターンマッチング
                            Match match = Regex.Match(onlyFileName, filePattern);
                            // Group 2 is the eight hex digits before the suffix, so
                            // 'TREND100000102_NC.CSV' and 'TREND100000102.CSV' both count as
                            // 0x102.
                            if (match.Success)
                            {
                                // ファイル番号を取得
                                long value = Convert.ToInt64(match.Groups[2].Value, 16);
                                if (value > highestFileNumber)
                                {
                                    highestFileNumber = value;
                                }
                            }
                        }

                        // A highest value of 0 means no file matched, and the empty string is
                        // kept.
                        if (highestFileNumber != 0)
                        {
                            latestFileName = string.Format("{0, 8:X8}", highestFileNumber);
                        }
                    }
				}
				catch
				{

					latestFileName = string.Empty;
				}
			}

			return latestFileName;
		}

		/// <summary>
		/// 渡された情報から一番新しいフォルダ名を取得する(オンライン用)
		/// </summary>
		/// <param name="unitClient">接続情報</param>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
		private string GetLatestFolderNameOnLine(UnitClient unitClient, LocationOfFile targetFilePath)
		{
			// Online counterpart for a UnitClient. The client must already be connected by the
			// caller. It asks the unit to list the logging folder and keeps the highest directory
			// whose name holds eight hex digits. The search is skipped for local addresses.
			string latestFolderName = string.Empty;
			string latestFolderSearchPath = string.Empty;

            if (LocationOfFile.IsLocal(targetFilePath.ServerAddress) == false)
			{
				if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
				{
					latestFolderSearchPath = this.GetFolderSearchPatternOnLineLogging(targetFilePath);
				}
				else
				{
					latestFolderSearchPath = this.GetFolderSearchPatternOnLine(targetFilePath);
				}
			}

			if (String.IsNullOrEmpty(latestFolderSearchPath).Equals(false))
			{
				UnitFileInfo[] fileList = GetUnitFileList(unitClient, latestFolderSearchPath);
				// A null listing (a failed GetFileList) or an empty one leaves the name empty.
				if (fileList != null && fileList.Length > 0)
				{
					long FolderNumber = 0;

					try
					{
						foreach (UnitFileInfo fileInfo in fileList)
						{
							// Only entries whose attributes equal Directory exactly are
							// considered, and each matching name is parsed as a hexadecimal
							// number.
							if (fileInfo.Attributes == UnitFileAttributes.Directory)
							{
								Match match = Regex.Match(fileInfo.Name, "[0-9a-fA-F]{8}");
								if (match.Success)
								{
									long value = Convert.ToInt64(fileInfo.Name, 16);
									if (value > FolderNumber)
									{
										FolderNumber = value;
									}
								}
							}


							// latestFolderName is rewritten on each pass once a folder has been
							// seen, so after the loop it holds the overall maximum.
							if (FolderNumber != 0)
							{
								latestFolderName = string.Format("{0, 8:X8}", FolderNumber);
							}
						}
					}
					catch
					{
						latestFolderName = string.Empty;
					}
				}
			}

			return latestFolderName;

		}
          /// <summary>
          /// 渡された情報から一番新しいフォルダ名を取得する(オンライン用)
          /// </summary>
          /// <param name="unitClient">接続情報</param>
          /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
          /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
     private string GetLatestFolderNameOnLine(UnitClient_nz unitClient_nz, LocationOfFile targetFilePath)
          {
               // Same folder scan for an NZ2DL unit, using that library's UnitFileInfo and
               // attribute types.
               string latestFolderName = string.Empty;
               string latestFolderSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress) == false)
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLineLogging(targetFilePath);
                    }
                    else
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLine(targetFilePath);
                    }
               }

               if (String.IsNullOrEmpty(latestFolderSearchPath).Equals(false))
               {
                    GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] fileList = GetUnitFileList(unitClient_nz, latestFolderSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         long FolderNumber = 0;

                         try
                         {
                              foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in fileList)
                              {
                                   if (fileInfo.Attributes == GalleRex.NZ2DL.UnitMngClient.UnitFileAttributes.Directory)
                                   {
                                        Match match = Regex.Match(fileInfo.Name, "[0-9a-fA-F]{8}");
                                        if (match.Success)
                                        {
                                             long value = Convert.ToInt64(fileInfo.Name, 16);
                                             if (value > FolderNumber)
                                             {
                                                  FolderNumber = value;
                                             }
                                        }
                                   }


                                   if (FolderNumber != 0)
                                   {
                                        latestFolderName = string.Format("{0, 8:X8}", FolderNumber);
                                   }
                              }
                         }
                         catch
                         {
                              latestFolderName = string.Empty;
                         }
                    }
               }

               return latestFolderName;

          }
          /// <summary>
          /// 渡された情報から一番新しいフォルダ名を取得する(オンライン用)
          /// </summary>
          /// <param name="unitClient">接続情報</param>
          /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
          /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
          private string GetLatestFolderNameOnLine(UnitClientRDL unitClientRDL, LocationOfFile targetFilePath)
          {
               // Same folder scan for an RDL unit, using the RD81DL96 UnitFileInfo and attribute
               // types.
               string latestFolderName = string.Empty;
               string latestFolderSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress) == false)
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLineLogging(targetFilePath);
                    }
                    else
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLine(targetFilePath);
                    }
               }

               if (String.IsNullOrEmpty(latestFolderSearchPath).Equals(false))
               {
                    GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] fileList = GetUnitFileList(unitClientRDL, latestFolderSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         long FolderNumber = 0;

                         try
                         {
                              foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in fileList)
                              {
                                   if (fileInfo.Attributes == GalleRex.RD81DL96.UnitMngClient.UnitFileAttributes.Directory)
                                   {
                                        Match match = Regex.Match(fileInfo.Name, "[0-9a-fA-F]{8}");
                                        if (match.Success)
                                        {
                                             long value = Convert.ToInt64(fileInfo.Name, 16);
                                             if (value > FolderNumber)
                                             {
                                                  FolderNumber = value;
                                             }
                                        }
                                   }


                                   if (FolderNumber != 0)
                                   {
                                        latestFolderName = string.Format("{0, 8:X8}", FolderNumber);
                                   }
                              }
                         }
                         catch
                         {
                              latestFolderName = string.Empty;
                         }
                    }
               }

               return latestFolderName;

          }
          /// <summary>
          /// Same folder scan through a CPU-family client (LCPU, QCPU, RCPU or FX5CPU from
          /// GetCPUClient). Its listing uses the GetUnitFileList overload that passes the extra
          /// argument.
          /// </summary>
          private string GetLatestFolderNameOnLine(LCPUClient lcpuClient, LocationOfFile targetFilePath)
          {
               string latestFolderName = string.Empty;
               string latestFolderSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress) == false)
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLineLogging(targetFilePath);
                    }
                    else
                    {
                         latestFolderSearchPath = this.GetFolderSearchPatternOnLine(targetFilePath);
                    }
               }

               if (String.IsNullOrEmpty(latestFolderSearchPath).Equals(false))
               {
                    GalleRex.HsDataLoggerUnit.UnitFileInfo[] fileList = GetUnitFileList(lcpuClient, latestFolderSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         long FolderNumber = 0;

                         try
                         {
                              foreach (GalleRex.HsDataLoggerUnit.UnitFileInfo fileInfo in fileList)
                              {
                                   if (fileInfo.Attributes == GalleRex.HsDataLoggerUnit.UnitFileAttributes.Directory)
                                   {
                                        Match match = Regex.Match(fileInfo.Name, "[0-9a-fA-F]{8}");
                                        if (match.Success)
                                        {
                                             long value = Convert.ToInt64(fileInfo.Name, 16);
                                             if (value > FolderNumber)
                                             {
                                                  FolderNumber = value;
                                             }
                                        }
                                   }


                                   if (FolderNumber != 0)
                                   {
                                        latestFolderName = string.Format("{0, 8:X8}", FolderNumber);
                                   }
                              }
                         }
                         catch
                         {
                              latestFolderName = string.Empty;
                         }
                    }
               }

               return latestFolderName;

          }

        /// <summary>
        /// 渡された情報から一番新しいファイル名を取得する(オンライン用)
        /// </summary>
        /// <param name="unitClient">接続情報</param>
        /// <param name="folderName">該当フォルダ名</param>
        /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
        /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
        private string GetLatestFileNameOnLine(UnitClient unitClient, string folderName, LocationOfFile targetFilePath)
		{
			// Lists the number folder on a connected UnitClient and returns the highest file
			// number among non-directory entries that match the historical name pattern. The
			// result is eight uppercase hex digits, or empty when nothing matches or the listing
			// fails.
			string latestFileName = string.Empty;
			string latestFileSearchPath = string.Empty;

			if (LocationOfFile.IsLocal(targetFilePath.ServerAddress).Equals(false))
			{
				if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
				{
					latestFileSearchPath = this.GetFileSearchPatternOnLineLogging(targetFilePath, folderName);
				}
				else
				{
					latestFileSearchPath = this.GetFileSearchPatternOnLine(targetFilePath, folderName);
				}
			}

			if (String.IsNullOrEmpty(latestFileSearchPath).Equals(false))
			{
				UnitFileInfo[] fileList = GetUnitFileList(unitClient, latestFileSearchPath);
				if (fileList != null && fileList.Length > 0)
				{
					string filePattern = GetHistoricalFileNamePattern();

					long highestFileNumber = 0;

					try
					{
						foreach (UnitFileInfo fileInfo in fileList)
						{
							// Files are recognised by the Directory bit being clear, a bitwise
							// test, whereas the folder scan compares the attributes for equality.
							if (((int)fileInfo.Attributes & (int)UnitFileAttributes.Directory) == 0)
							{
								// パターンマッチング
								Match match = Regex.Match(fileInfo.Name, filePattern);
								if (match.Success)
								{
									// ファイル番号を取得
									long value = Convert.ToInt64(match.Groups[2].Value, 16);
									if (value > highestFileNumber)
									{
										highestFileNumber = value;
									}
								}
							}
						}

						// Formatting happens once, after the loop, so the number of the newest
						// file, for example '00000102', is returned.
						if (highestFileNumber != 0)
						{
							latestFileName = string.Format("{0, 8:X8}", highestFileNumber);
						}
					}
					catch
					{
						latestFileName = string.Empty;
					}
				}
			}

			return latestFileName;
		}
          /// <summary>
          /// 渡された情報から一番新しいファイル名を取得する(オンライン用)
          /// </summary>
          /// <param name="unitClient">接続情報</param>
          /// <param name="folderName">該当フォルダ名</param>
          /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
          /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
          private string GetLatestFileNameOnLine(UnitClient_nz unitClient_nz, string folderName, LocationOfFile targetFilePath)
          {
               // Same file scan for an NZ2DL unit with its own attribute enumeration.
               string latestFileName = string.Empty;
               string latestFileSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress).Equals(false))
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLineLogging(targetFilePath, folderName);
                    }
                    else
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLine(targetFilePath, folderName);
                    }
               }

               if (String.IsNullOrEmpty(latestFileSearchPath).Equals(false))
               {
                    GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] fileList = GetUnitFileList(unitClient_nz, latestFileSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         string filePattern = GetHistoricalFileNamePattern();

                         long highestFileNumber = 0;

                         try
                         {
                              foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in fileList)
                              {
                                   if (((int)fileInfo.Attributes & (int)GalleRex.NZ2DL.UnitMngClient.UnitFileAttributes.Directory) == 0)
                                   {
                                        // パターンマッチング
                                        Match match = Regex.Match(fileInfo.Name, filePattern);
                                        if (match.Success)
                                        {
                                             // ファイル番号を取得
                                             long value = Convert.ToInt64(match.Groups[2].Value, 16);
                                             if (value > highestFileNumber)
                                             {
                                                  highestFileNumber = value;
                                             }
                                        }
                                   }
                              }

                              if (highestFileNumber != 0)
                              {
                                   latestFileName = string.Format("{0, 8:X8}", highestFileNumber);
                              }
                         }
                         catch
                         {
                              latestFileName = string.Empty;
                         }
                    }
               }

               return latestFileName;
          }
          /// <summary>
          /// 渡された情報から一番新しいファイル名を取得する(オンライン用)
          /// </summary>
          /// <param name="unitClient">接続情報</param>
          /// <param name="folderName">該当フォルダ名</param>
          /// <param name="targetFilePath">現在表示している対象のファイルパス</param>
          /// <returns>一番新しいフォルダ名(見つからない場合は空文字)</returns>
          private string GetLatestFileNameOnLine(UnitClientRDL unitClientRDL, string folderName, LocationOfFile targetFilePath)
          {
               // Same file scan for an RDL unit with its own attribute enumeration.
               string latestFileName = string.Empty;
               string latestFileSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress).Equals(false))
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLineLogging(targetFilePath, folderName);
                    }
                    else
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLine(targetFilePath, folderName);
                    }
               }

               if (String.IsNullOrEmpty(latestFileSearchPath).Equals(false))
               {
                    GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] fileList = GetUnitFileList(unitClientRDL, latestFileSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         string filePattern = GetHistoricalFileNamePattern();

                         long highestFileNumber = 0;

                         try
                         {
                              foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in fileList)
                              {
                                   if (((int)fileInfo.Attributes & (int)GalleRex.RD81DL96.UnitMngClient.UnitFileAttributes.Directory) == 0)
                                   {
                                        // パターンマッチング
                                        Match match = Regex.Match(fileInfo.Name, filePattern);
                                        if (match.Success)
                                        {
                                             // ファイル番号を取得
                                             long value = Convert.ToInt64(match.Groups[2].Value, 16);
                                             if (value > highestFileNumber)
                                             {
                                                  highestFileNumber = value;
                                             }
                                        }
                                   }
                              }

                              if (highestFileNumber != 0)
                              {
                                   latestFileName = string.Format("{0, 8:X8}", highestFileNumber);
                              }
                         }
                         catch
                         {
                              latestFileName = string.Empty;
                         }
                    }
               }
               return latestFileName;
          }
          /// <summary>
          /// Same file scan through a CPU-family client. The caller connects it and disposes of it
          /// afterwards.
          /// </summary>
          private string GetLatestFileNameOnLine(LCPUClient lcpuClient, string folderName, LocationOfFile targetFilePath)
          {
               string latestFileName = string.Empty;
               string latestFileSearchPath = string.Empty;

               if (LocationOfFile.IsLocal(targetFilePath.ServerAddress).Equals(false))
               {
                    if (IsMatchOnLineRealtimeLoggingFile(targetFilePath.Path))
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLineLogging(targetFilePath, folderName);
                    }
                    else
                    {
                         latestFileSearchPath = this.GetFileSearchPatternOnLine(targetFilePath, folderName);
                    }
               }

               if (String.IsNullOrEmpty(latestFileSearchPath).Equals(false))
               {
                    GalleRex.HsDataLoggerUnit.UnitFileInfo[] fileList = GetUnitFileList(lcpuClient, latestFileSearchPath);
                    if (fileList != null && fileList.Length > 0)
                    {
                         string filePattern = GetHistoricalFileNamePattern();

                         long highestFileNumber = 0;

                         try
                         {
                              foreach (GalleRex.HsDataLoggerUnit.UnitFileInfo fileInfo in fileList)
                              {
                                   if (((int)fileInfo.Attributes & (int)GalleRex.HsDataLoggerUnit.UnitFileAttributes.Directory) == 0)
                                   {
                                        // パターンマッチング
                                        Match match = Regex.Match(fileInfo.Name, filePattern);
                                        if (match.Success)
                                        {
                                             // ファイル番号を取得
                                             long value = Convert.ToInt64(match.Groups[2].Value, 16);
                                             if (value > highestFileNumber)
                                             {
                                                  highestFileNumber = value;
                                             }
                                        }
                                   }
                              }

                              if (highestFileNumber != 0)
                              {
                                   latestFileName = string.Format("{0, 8:X8}", highestFileNumber);
                              }
                         }
                         catch
                         {
                              latestFileName = string.Empty;
                         }
                    }
               }

               return latestFileName;
          }
          #endregion

          #region 次へ取得処理

          /// <summary>
          /// 次へ(前へ)ボタン押下時の動作メソッド(オンライン・ロギングファイル用)
          /// </summary>
          /// <param name="srcFilePath">現在表示されているファイルのパス</param>
          /// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
          /// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
          private LocationOfFile GetNextFilePathOnLineLogging(LocationOfFile srcFilePath, bool isReverse)
          {
               // From a realtime logging file on a unit, finds the newest history file for the
               // Previous button. srcFilePath.LoggingFileNumber supplies the number to look for.
               // Next yields an empty path, because the pattern builder rejects that direction.
               LocationOfFile result = srcFilePath.Clone() as LocationOfFile;
               // Path is cleared up front, so every early exit reports no file.
               result.Path = string.Empty;

               string pattern = "";
               LoggerUnitInfo loggerUnitInfo1 = MakeLoggerUnitInfo(srcFilePath.ConnectionType, srcFilePath.ServerAddress, srcFilePath);

               if ((loggerUnitInfo1.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT) || 
                    (Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType) ||
                    (Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    )
               {
                    pattern = this.GetOnLineLoggingFilePattern();
               }
               else
               {
                    pattern = this.GetOnLineLoggingFilePatternForLCPU();
               }

               // 正規表現のチェック
               Match match = Regex.Match(srcFilePath.Path, pattern, RegexOptions.RightToLeft);

               // If the chosen logging pattern does not match, the cleared path is returned.
               if (match.Success)
               {
                    // 検索パスを取得
                    List<string> managements = GetNextFileBrowsingPatternOnLineLogging(isReverse, match, "/",
                                                                                    srcFilePath.LoggingFileNumber);

                    if (managements == null)
                    {
                         result.Path = string.Empty;
                         return result;
                    }

                    // The client class is chosen by connection type: plain, NZ2DL and RDL types
                    // get their own clients, and any other type goes to the CPU client picked by
                    // SelectObject.
                    if (loggerUnitInfo1.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT 
                        || Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    {
                         using (UnitClient loggerUnit = new UnitClient(loggerUnitInfo1))
                         {
                              if (this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   // One listing is collected for each candidate. The builder
                                   // returns a single candidate here, so the count is one and the
                                   // first entry of that listing becomes the result.
                                   List<UnitFileInfo[]> files = new List<UnitFileInfo[]>();
                                   foreach (string managementBrowsePattern in managements)
                                   {
                                        files.Add(GetUnitFileList(loggerUnit, managementBrowsePattern));
                                   }

                                   if (files != null && files.Count == 1)
                                   {
                                        try
                                        {
                                             string directoryName = Path.GetDirectoryName(managements[0]);
                                             // files[0][0] is the first entry the unit returned
                                             // for the wildcard; a null or empty listing throws
                                             // here, and the catch leaves the path empty. On
                                             // Windows, Path.GetDirectoryName returns backslashes,
                                             // so they are turned back into '/' for the unit path.
                                             result.Path = Path.GetDirectoryName(managements[0]) + "/" + files[0][0].Name;
                                             result.Path = result.Path.Replace('\\', '/');
                                        }
                                        catch
                                        {
                                             result.Path = string.Empty;
                                        }
                                   }
                              }
                         }
                    }
                    else if (Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType
                           || Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    {
                         // NZ2DL branch: the same single-candidate lookup through UnitClient_nz,
                         // disposed of when the block ends.
                         using (UnitClient_nz loggerUnit = new UnitClient_nz(loggerUnitInfo1))
                         {
                              if (this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   List<GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[]> files = new List<GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[]>();
                                   foreach (string managementBrowsePattern in managements)
                                   {
                                        files.Add(GetUnitFileList(loggerUnit, managementBrowsePattern));
                                   }

                                   if (files != null && files.Count == 1)
                                   {
                                        try
                                        {
                                             string directoryName = Path.GetDirectoryName(managements[0]);
                                             result.Path = Path.GetDirectoryName(managements[0]) + "/" + files[0][0].Name;
                                             result.Path = result.Path.Replace('\\', '/');
                                        }
                                        catch
                                        {
                                             result.Path = string.Empty;
                                        }
                                   }
                              }
                         }
                    }
                    else if (Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType
                           || Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS == loggerUnitInfo1.ConnectionType)
                    {
                         // RDL branch: the same single-candidate lookup through UnitClientRDL.
                         using (UnitClientRDL loggerUnit = new UnitClientRDL(loggerUnitInfo1))
                         {
                              if (this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   List<GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[]> files = new List<GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[]>();
                                   foreach (string managementBrowsePattern in managements)
                                   {
                                        files.Add(GetUnitFileList(loggerUnit, managementBrowsePattern));
                                   }

                                   if (files != null && files.Count == 1)
                                   {
                                        try
                                        {
                                             string directoryName = Path.GetDirectoryName(managements[0]);
                                             result.Path = Path.GetDirectoryName(managements[0]) + "/" + files[0][0].Name;
                                             result.Path = result.Path.Replace('\\', '/');
                                        }
                                        catch
                                        {
                                             result.Path = string.Empty;
                                        }
                                   }
                              }
                         }
                    }
                    else
                    {
                         // CPU branch. For each candidate, the listing is searched for the first
                         // name that contains the text after the '*', and each hit is turned into
                         // a cloned location.
                         using(LCPUClient loggerUnit = this.GetCPUClient(loggerUnitInfo1))
                         {
                              if (this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   List<LocationOfFile> filePathList = new List<LocationOfFile>();
                                   foreach (string managementBrowsePattern in managements)
                                   {
                                        GalleRex.HsDataLoggerUnit.UnitFileInfo[] file =  GetUnitFileList(loggerUnit, managementBrowsePattern);

                                        int i = 0;
                                        int PathIndex = managementBrowsePattern.IndexOf("*", 0);
                                        string searchName = managementBrowsePattern.Substring(PathIndex + 1, managementBrowsePattern.Length - PathIndex - 1);

                                        for (; file != null && i < file.Length; i++)
                                        {
                                            if (file[i].Name.Contains(searchName))
                                            {
                                                break;
                                            }
                                        }

                                        if (file != null && i < file.Length)
                                        {
                                             try
                                             {
                                                  LocationOfFile resultFilePath = srcFilePath.Clone() as LocationOfFile;
                                                  string directoryName = Path.GetDirectoryName(managementBrowsePattern);
                                                  resultFilePath.Path = Path.GetDirectoryName(managementBrowsePattern) + "/" + file[i].Name;
                                                  resultFilePath.Path = resultFilePath.Path.Replace('\\', '/');
                                                  filePathList.Add(resultFilePath);
                                             }
                                             catch
                                             {
                                                 // A failure while building a path discards all hits,
                                                 // so the result stays empty.
                                                 filePathList = null;
                                                  break;
                                             }
                                        }
                                   }
                                   // Exactly one hit is required; none or several leave the
                                   // cleared path.
                                   if (filePathList != null && filePathList.Count == 1)
                                   {
                                        result = filePathList[0];
                                   }
                              }
                         }
                    }
               }
               return result;
          }

          /// <summary>
          /// 次へ(前へ)ボタン押下時の動作メソッド(オンライン用)
          /// </summary>
          /// <param name="srcFilePath">現在表示されているファイルのパス</param>
          /// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
          /// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
          private LocationOfFile GetNextFilePathOnLine(LocationOfFile srcFilePath, bool isReverse)
		{
			// Steps between history files on a unit by building candidate paths for the
			// neighbouring number and asking the unit for them. For unit clients the first
			// candidate with exactly one match wins; for CPU clients every candidate is tried, and
			// more than one hit clears the result. When Next finds nothing at the newest file, it
			// falls through to the realtime logging file.
			LocationOfFile result = srcFilePath.Clone() as LocationOfFile;

			result.Path = string.Empty;

			string pattern = this.GetOnLineFilePattern();

			try
			{
				// 正規表現のチェック
				Match match = Regex.Match(srcFilePath.Path, pattern, RegexOptions.RightToLeft);

				string nextFileNumber = string.Empty;

				if (match.Success)
				{
					// nextFileNumber holds the current file's number (group 4). It is compared
					// later with the latest number to detect the end of the history.
					nextFileNumber = match.Groups[4].Value;

					// 検索パスを取得
					List<string> managements = GetNextFileBrowsingPattern(isReverse, match, "/");
                    // If the candidate list is null, the foreach below throws and the outer catch
                    // leaves the path empty.
                    LoggerUnitInfo loggerUnitInfo1 = MakeLoggerUnitInfo(srcFilePath.ConnectionType, srcFilePath.ServerAddress, srcFilePath);

					if ((loggerUnitInfo1.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT) || (Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo1.ConnectionType))
					{
						using (UnitClient loggerUnit = new UnitClient(loggerUnitInfo1))
						{
							// A failed connection has already been reported by Connect, so the
							// method returns with no file and skips the fallback to the logging
							// file.
							if (!this.Connect(loggerUnit, loggerUnitInfo1))
							{
								result.Path = string.Empty;
								return result;
							}

							foreach (string managementBrowsePattern in managements)
							{
								// Each candidate is passed through a trimmed-name test against the
								// four suffix constants before it is queried. The first candidate
								// whose listing returns exactly one file ends the loop.
								string nextSuffixFileName = managementBrowsePattern.Substring(0, managementBrowsePattern.Length - ("." + Path.GetExtension(managementBrowsePattern)).Length);
								if (!(nextSuffixFileName.EndsWith(FILESUFFIX_NC)
                                    || nextSuffixFileName.EndsWith(FILESUFFIX_CS)
                                    || nextSuffixFileName.EndsWith(FILESUFFIX_SC)
                                    || nextSuffixFileName.EndsWith(FILESUFFIX_SS)))
								{
									UnitFileInfo[] files = GetUnitFileList(loggerUnit, managementBrowsePattern);
									// Zero or several matches for the wildcard leave this
									// candidate unused, and the loop tries the next one.
									if (files != null && files.Length == 1)
									{
										string directoryName = Path.GetDirectoryName(managementBrowsePattern);
										result.Path = Path.GetDirectoryName(managementBrowsePattern) + "/" + files[0].Name;
										result.Path = result.Path.Replace('\\', '/');

										break;
									}
								}
							}
						}
					}
                    else if ((Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType) || (Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo1.ConnectionType))
                    {
                         using (UnitClient_nz loggerUnit = new UnitClient_nz(loggerUnitInfo1))
                         {
                              if (!this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   result.Path = string.Empty;
                                   return result;
                              }

                              foreach (string managementBrowsePattern in managements)
                              {
                                   string nextSuffixFileName = managementBrowsePattern.Substring(0, managementBrowsePattern.Length - ("." + Path.GetExtension(managementBrowsePattern)).Length);
                                   if (!(nextSuffixFileName.EndsWith(FILESUFFIX_NC)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_CS)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_SC)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_SS)))
                                   {
                                        GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, managementBrowsePattern);
                                        if (files != null && files.Length == 1)
                                        {
                                             string directoryName = Path.GetDirectoryName(managementBrowsePattern);
                                             result.Path = Path.GetDirectoryName(managementBrowsePattern) + "/" + files[0].Name;
                                             result.Path = result.Path.Replace('\\', '/');

                                             break;
                                        }
                                   }
                              }
                         }
                    }
                    else if ((Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT == loggerUnitInfo1.ConnectionType) || (Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS == loggerUnitInfo1.ConnectionType))
                    {
                         using (UnitClientRDL loggerUnit = new UnitClientRDL(loggerUnitInfo1))
                         {
                              if (!this.Connect(loggerUnit, loggerUnitInfo1))
                              {
                                   result.Path = string.Empty;
                                   return result;
                              }

                              foreach (string managementBrowsePattern in managements)
                              {
                                   string nextSuffixFileName = managementBrowsePattern.Substring(0, managementBrowsePattern.Length - ("." + Path.GetExtension(managementBrowsePattern)).Length);
                                   if (!(nextSuffixFileName.EndsWith(FILESUFFIX_NC)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_CS)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_SC)
                                        || nextSuffixFileName.EndsWith(FILESUFFIX_SS)))
                                   {
                                        GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, managementBrowsePattern);
                                        if (files != null && files.Length == 1)
                                        {
                                             string directoryName = Path.GetDirectoryName(managementBrowsePattern);
                                             result.Path = Path.GetDirectoryName(managementBrowsePattern) + "/" + files[0].Name;
                                             result.Path = result.Path.Replace('\\', '/');

                                             break;
                                        }
                                   }
                              }
                         }
                    }
                    else
                    {
                         using(LCPUClient loggerUnit1 = this.GetCPUClient(loggerUnitInfo1))
                         {
                              if (!this.Connect(loggerUnit1, loggerUnitInfo1))
                              {
                                   // A failed CPU connection throws, and the outer catch turns it
                                   // into an empty path, instead of returning early as the other
                                   // branches do.
                                   throw new LCPUClient.DzException(LCPUClient.DzException.CAUSE_TYPE.NOT_CONNECT);

                              }
                              int resultFlag = 0;
                              foreach (string managementBrowsePattern in managements)
                              {
                                   GalleRex.HsDataLoggerUnit.UnitFileInfo[] files = GetUnitFileList(loggerUnit1, managementBrowsePattern);
                                   // A null listing makes this Length check throw, which ends in
                                   // the outer catch. An empty listing stops at once with no file
                                   // and skips the fallback to the logging file.
                                   if (files.Length == 0)
                                   {
                                       result.Path = string.Empty;
                                       return result;
                                   }

                                   int i = 0;
                                   int PathIndex = managementBrowsePattern.IndexOf("*", 0);
                                   string searchName = managementBrowsePattern.Substring(PathIndex + 1, managementBrowsePattern.Length - PathIndex - 1);

                                   for (; i < files.Length; i++)
                                   {
                                       if (files[i].Name.Contains(searchName))
                                       {
                                           break;
                                       }
                                   }
                                   if (files != null && i < files.Length)
                                   {
                                        string directoryName = Path.GetDirectoryName(managementBrowsePattern);
                                        result.Path = Path.GetDirectoryName(managementBrowsePattern) + "/" + files[i].Name;
                                        result.Path = result.Path.Replace('\\', '/');

                                        // resultFlag counts the candidates that produced a path.
                                        // With exactly one, its path is kept; more than one clears
                                        // the result below.
                                        resultFlag = resultFlag + 1;
                                   }
                              }
                              if(resultFlag > 1)
                              {
                                    result.Path = string.Empty;
                              }
                         }
                    }
				}

				// 現在開いているログ履歴が最後尾の場合に追記が無かった場合でも次へボタンを押下されたら追記ファイルを再取得します
				if (!string.IsNullOrEmpty(result.Path) || isReverse.Equals(true))
				{
				}
                else
				{
                    // Reached only for Next with no neighbour. GetLatestLoggingNumber opens its
                    // own connection; the client used above has already been disposed.
                    string latestFileNumber = this.GetLatestLoggingNumber(srcFilePath);
                    // Example: viewing '/CF/LOGGING/TREND1/00000101/TREND100000102.CSV' when
                    // 00000102 is the newest number gives '/CF/LOGGING/TREND1/TREND1.CSV'.
                    if (latestFileNumber.Equals(nextFileNumber))
					{
                        string browsingPath = GetLogginFileBrowsingPatternOnLine(match, "/");
						// A failed match leaves every group empty and produces just '/', which is
						// rejected.
						if(!browsingPath.Equals("/"))
						{
						    result.Path = browsingPath;
						    // LoggingFileNumber is recorded on the result, so that Previous from
						    // the logging file targets this same number through
						    // GetNextFilePathOnLineLogging.
						    result.LoggingFileNumber = latestFileNumber;
						}
						else
						{
						    result.Path = string.Empty;
						}
					}
				}
			}
			catch
			{
				// Any exception, including a thrown connection failure, yields an empty path on
				// the clone.
				result.Path = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド(オフライン・ロギングファイル用)
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		private LocationOfFile GetNextFilePathOffLineLogging(LocationOfFile srcFilePath, bool isReverse)
		{
			// Previous from a local realtime logging file goes to the newest history file; Next
			// returns an empty path straight away.
			LocationOfFile result = srcFilePath.Clone() as LocationOfFile;
			result.Path = string.Empty;

			// 逆方向でなければ動作しない
			if (isReverse.Equals(false))
			{
				return result;
			}

			// The newest number comes from scanning the folders on disk, for example '00000102'.
			// Without it there is nothing to look for.
			string latestLoggingNumber = this.GetLatestLoggingNumber(srcFilePath);

			if (string.IsNullOrEmpty(latestLoggingNumber))
			{
				return result;
			}

			string pattern = this.GetOffLineLoggingFilePattern();

			try
			{
				// 正規表現のチェック
				Match match = Regex.Match(srcFilePath.Path, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					// 検索パスを取得
					List<string> managements = GetNextFileBrowsingPatternOffLineLogging(isReverse, match, @"\", latestLoggingNumber);
					if (managements == null)
					{
						result.Path = string.Empty;
					}

					// Each candidate ('', '_NC' and '_SC' variants) is checked with
					// Directory.GetFiles and contributes its first hit. Only a single hit overall
					// is accepted, so the result is unambiguous.
					List<string> pathlist = new List<string>();
					foreach (string managementBrowsePattern in managements)
					{
						// 存在するかどうかチェック
						string directory = Path.GetDirectoryName(managementBrowsePattern);
						string pattern2 = Path.GetFileName(managementBrowsePattern);

						// フォルダフルパス
						string[] fileNamesInFolder = Directory.GetFiles(directory, pattern2, SearchOption.TopDirectoryOnly);
						if (fileNamesInFolder.Length > 0)
						{
							pathlist.Add(fileNamesInFolder[0]);
						}

						fileNamesInFolder = null;
					}

					if (pathlist != null && pathlist.Count == 1)
						{
							result.Path = pathlist[0];
						}
				}
			}
			catch
			{
				result.Path = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド(オフライン用)
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		private LocationOfFile GetNextFilePathOffLine(LocationOfFile srcFilePath, bool isReverse)
		{
			// Local counterpart of GetNextFilePathOnLine. Candidates are checked with
			// Directory.GetFiles, the first file of each non-empty result is collected, and
			// exactly one hit is required.
			LocationOfFile result = srcFilePath.Clone() as LocationOfFile;
			result.Path =  string.Empty;

			string pattern = this.GetOffLineFilePattern();

			try
			{
				// 正規表現のチェック
				Match match = Regex.Match(srcFilePath.Path, pattern, RegexOptions.RightToLeft);

				string nextFileNumber = string.Empty;

				if (match.Success)
				{
					nextFileNumber = match.Groups[4].Value;

					// 検索パスを取得
                    List<string> managements = GetNextFileBrowsingPattern(isReverse, match, System.IO.Path.DirectorySeparatorChar.ToString());

					// No suffix is allowed in this direction (for example Next from an _SS file),
					// so the cleared path is returned.
					if (managements == null || managements.Count <= 0)
					{
						return result;
					}

					List<string> pathlist = new List<string>();
					foreach (string managementBrowsePattern in managements)
					{
						// 存在するかどうかチェック
						string directory = Path.GetDirectoryName(managementBrowsePattern);
						string pattern2 = Path.GetFileName(managementBrowsePattern);

						// フォルダフルパス
						string[] fileNamesInFolder = Directory.GetFiles(directory, pattern2, SearchOption.TopDirectoryOnly);
						if (fileNamesInFolder.Length > 0)
						{
							pathlist.Add(fileNamesInFolder[0]);
						}

						fileNamesInFolder = null;
					}

                    if (pathlist != null && pathlist.Count == 1)
                    {
                        result.Path = pathlist[0];
                    }

				}

				// 現在開いているログ履歴が最後尾の場合に追記が無かった場合でも次へボタンを押下されたら追記ファイルを再取得します
				if (!string.IsNullOrEmpty(result.Path) || isReverse.Equals(true))
				{
				}
				else
				{
					// At the end of the history, Next falls back to the realtime logging file, for
					// example 'C:\LOG\TREND1\TREND1.CSV', but only if that file exists on disk.
					string latestFileNumber = this.GetLatestLoggingNumber(srcFilePath);

					if (latestFileNumber.Equals(nextFileNumber))
					{
						result.Path = this.GetLogginFileBrowsingPatternOffLine(match, System.IO.Path.DirectorySeparatorChar.ToString());

						if (File.Exists(result.Path).Equals(false))
						{
							result.Path = string.Empty;
						}
					}
				}
			}
			catch
			{
				result.Path = string.Empty;
			}

			return result;
		}

		/// <summary>
		/// 渡されたパスがオフラインロギングファイルと一致するかを検査する
		/// </summary>
		/// <param name="pathFormat">検査対象</param>
		/// <returns>true…オフラインロギングファイルと一致する false…それ以外</returns>
		public bool IsMatchOffLineRealtimeLoggingFile(string pathFormat)
		{
			// A local path is a realtime logging file when its file name equals its folder name,
			// ignoring case, and that name is not eight hex digits. 'C:\LOG\TREND1\TREND1.CSV' is
			// one; 'C:\LOG\00000101\00000101.CSV' is not.
			bool result = false;

			string pattern = this.GetOffLineLoggingFilePattern();

			try
			{
				Match match = Regex.Match(pathFormat, pattern, RegexOptions.RightToLeft);

				if (match.Success && match.Success &&
					match.Groups[2].Value.Equals(match.Groups[3].Value, StringComparison.OrdinalIgnoreCase))
				{
					if (Regex.Match(match.Groups[2].Value, @"^[a-fA-F0-9]{8}$").Success)
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// 渡されたパスがオンラインロギングファイルと一致するかを検査する
		/// </summary>
		/// <param name="pathFormat">検査対象</param>
		/// <returns>true…オンラインロギングファイルと一致する false…それ以外</returns>
		public bool IsMatchOnLineRealtimeLoggingFile(string pathFormat)
		{
			// Online rule: the last segment of the logging folder captured by the '/CF' or '/SD'
			// pattern must equal the file name without its extension.
			// '/CF/LOGGING/TREND1/TREND1.CSV' is true, while a history file one level deeper does
			// not match the pattern and is false.
			bool result = false;

			string pattern = "";

			// Paths that start with neither '/CF' nor '/SD' keep an empty pattern. It matches
			// without a group 1, so the folder segment compared is empty and the result is false
			// for any non-empty file name.
			if(pathFormat.StartsWith("/CF"))
			{
			    pattern = this.GetOnLineLoggingFilePattern();
			}
		    else if (pathFormat.StartsWith("/SD"))
			{
			    pattern = this.GetOnLineLoggingFilePatternForLCPU();
			}

			try
			{
				Match match = Regex.Match(pathFormat, pattern, RegexOptions.RightToLeft);

				if (match.Success)
				{
					string fileName = Path.GetFileNameWithoutExtension(pathFormat);
					string[] folderNameList = match.Groups[1].Value.Split('/', '\\');

					if(folderNameList.Length > 0)
					{
						if (folderNameList[folderNameList.Length - 1].Equals(fileName, StringComparison.OrdinalIgnoreCase))
						{
							result = true;
						           }
						else
						{
						    result = false;
						}
					}
					else
					{
					       result = false;
					}
				}
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		public LocationOfFile GetNextFilePath(LocationOfFile srcFilePath, bool isReverse)
		{
			// Entry point for history and logging files. Local addresses choose between the two
			// offline variants and remote ones between the two online variants. Each returns a
			// clone whose Path is empty when there is no neighbour.
			LocationOfFile result = srcFilePath.Clone() as LocationOfFile;

            if (LocationOfFile.IsLocal(result.ServerAddress))
			{
				if (IsMatchOffLineRealtimeLoggingFile(result.Path))
				{
					result = GetNextFilePathOffLineLogging(result, isReverse);
				}
				else
				{
					result = GetNextFilePathOffLine(result, isReverse);
				}
			}
			else
			{
                try
                {
                    if (IsMatchOnLineRealtimeLoggingFile(result.Path))
                    {
                        result = GetNextFilePathOnLineLogging(srcFilePath, isReverse);
                    }
                    else
                    {
                        result = GetNextFilePathOnLine(result, isReverse);
                    }
                }
                finally
                {
                    //RCPUからファイルを取得し終わった後は、LoggerUnitの接続先を戻しておく
                    if (srcFilePath.SelectObject == Define.LOGGING_OBJECT.RCPU)
                    {
                        // This runs in finally, so for RCPU targets the connection settings are
                        // rolled back even when the lookup throws. A new RCPUClient with only
                        // SelectObject set performs the rollback.
                        LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                        loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.RCPU;
                        RCPUClient rcpuClient = new RCPUClient(Program.ThisApplication, loggerUnitInfo);
                        rcpuClient.RollBackConnectSetting();
                    }
                }
			}

			return result;
		}

		/// <summary>
		/// ユニットが格納しているフォルダ名(上12桁)の最も大きい値を取得する
		/// </summary>
		/// <param name="targetFilePath">現在表示している対象のファイルパス</param>
		/// <returns>対象のログが格納している最新ログ情報番号を返します(見つからない場合はstring.Emptyを返す)</returns>
		public string GetLatestLoggingNumber(LocationOfFile targetFilePath)
		{
			// Finds the newest history file number in two steps: first the highest number folder,
			// then the highest file inside it. It works on disk or through the client that matches
			// the connection type. It returns eight uppercase hex digits, or empty when a step
			// finds nothing or the connection fails.
			string latestLoggingNumber = string.Empty;

			if (LocationOfFile.IsLocal(targetFilePath.ServerAddress))
			{
				string latestFolderName = this.GetLatestFolderNameOffLine(targetFilePath);

				string latestFileName = string.Empty;
				if (string.IsNullOrEmpty(latestFolderName).Equals(false))
				{
					latestFileName = this.GetLatestFileNameOffLine(latestFolderName, targetFilePath);
				}

				if (string.IsNullOrEmpty(latestFileName).Equals(false))
				{
					latestLoggingNumber = latestFileName;
				}
			}
			else
			{
				LoggerUnitInfo loggerUnitInfo = MakeLoggerUnitInfo(targetFilePath.ConnectionType, targetFilePath.ServerAddress, targetFilePath);
				if (loggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT 
					|| Define.UNIT_CONNECTION_TYPE.IP_ADDRESS == loggerUnitInfo.ConnectionType)
				{
                    // With a plain connection type but HSDC_UNIT selected, no lookup is made and
                    // the result stays empty.
                    if (loggerUnitInfo.SelectObject != Define.LOGGING_OBJECT.HSDC_UNIT)
					{
						using (UnitClient loggerUnit = new UnitClient(loggerUnitInfo))
						{
							if (this.Connect(loggerUnit, loggerUnitInfo))
							{
								string latestFolderName = this.GetLatestFolderNameOnLine(loggerUnit, targetFilePath);

								string latestFileName = string.Empty;
								if (string.IsNullOrEmpty(latestFolderName).Equals(false))
								{
									latestFileName = this.GetLatestFileNameOnLine(loggerUnit, latestFolderName, targetFilePath);
								}

								if (string.IsNullOrEmpty(latestFileName).Equals(false))
								{
									latestLoggingNumber = latestFileName;
								}
							}
						}
					}
				}
                else if ((Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT == loggerUnitInfo.ConnectionType)
                    || (Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS == loggerUnitInfo.ConnectionType))
                {
                    // NZ2DL connection types run the same two steps through UnitClient_nz.
                    using (UnitClient_nz loggerUnit2 = new UnitClient_nz(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit2, loggerUnitInfo))
                        {
                            string latestFolderName = this.GetLatestFolderNameOnLine(loggerUnit2, targetFilePath);

                            string latestFileName = string.Empty;
                            if (string.IsNullOrEmpty(latestFolderName).Equals(false))
                            {
                                latestFileName = this.GetLatestFileNameOnLine(loggerUnit2, latestFolderName, targetFilePath);
                            }

                            if (string.IsNullOrEmpty(latestFileName).Equals(false))
                            {
                                latestLoggingNumber = latestFileName;
                            }
                        }
                    }
                }
                else if ((Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT == loggerUnitInfo.ConnectionType)
                    || (Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS == loggerUnitInfo.ConnectionType))
                {
                    // RDL connection types run the same two steps through UnitClientRDL.
                    using (UnitClientRDL loggerUnit3 = new UnitClientRDL(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit3, loggerUnitInfo))
                        {
                            string latestFolderName = this.GetLatestFolderNameOnLine(loggerUnit3, targetFilePath);

                            string latestFileName = string.Empty;
                            if (string.IsNullOrEmpty(latestFolderName).Equals(false))
                            {
                                latestFileName = this.GetLatestFileNameOnLine(loggerUnit3, latestFolderName, targetFilePath);
                            }

                            if (string.IsNullOrEmpty(latestFileName).Equals(false))
                            {
                                latestLoggingNumber = latestFileName;
                            }
                        }
                    }
                }
                else
                {
                    // Any other connection type is treated as a CPU target. An unsupported
                    // SelectObject yields a null client, Connect returns false and the result
                    // stays empty.
                    using(LCPUClient loggerUnit1 = this.GetCPUClient(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit1, loggerUnitInfo))
                        {
                            string latestFolderName = this.GetLatestFolderNameOnLine(loggerUnit1, targetFilePath);

                            string latestFileName = string.Empty;
                            if (string.IsNullOrEmpty(latestFolderName).Equals(false))
                            {
                                latestFileName = this.GetLatestFileNameOnLine(loggerUnit1, latestFolderName, targetFilePath);
                            }

                            if (string.IsNullOrEmpty(latestFileName).Equals(false))
                            {
                                latestLoggingNumber = latestFileName;
                            }
                        }
                    }
                }
			}
			return latestLoggingNumber;
		}
          /// <summary>
          /// ロギングユニット情報よりCPUClientを作ります
          /// </summary>
          /// <param name="unitInfo">ロギングユニット情報</param>
          /// <returns>ロギングユニット接続管理</returns>
          private LCPUClient GetCPUClient(LoggerUnitInfo unitInfo)
          {
               // Maps SelectObject to the LCPUClient subclass for that CPU family, each built with
               // Program.ThisApplication. Any other target returns null, which callers pass on to
               // Connect.
               LCPUClient lcpuClient = null;
               Define.LOGGING_OBJECT target = unitInfo.SelectObject;
               switch (target)
               {
                    case Define.LOGGING_OBJECT.LCPU:
                    lcpuClient = new LCPUClient(Program.ThisApplication, unitInfo);
                         break;
                    case Define.LOGGING_OBJECT.QCPU:
                         lcpuClient = new QCPUClient(Program.ThisApplication, unitInfo);
                         break;
                    case Define.LOGGING_OBJECT.RCPU:
                         lcpuClient = new RCPUClient(Program.ThisApplication, unitInfo);
                         break;
                    case Define.LOGGING_OBJECT.FX5CPU:
                         lcpuClient = new FX5CPUClient(Program.ThisApplication, unitInfo);
                         break;
                    default:
                         break;
               }
               return lcpuClient;
          }


		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		public LocationOfFile GetNextFilePathRDL(LocationOfFile srcFilePath, bool isReverse)
		{
			// Browses by sorted file and folder names instead of by the numbered scheme. Any
			// exception in the offline or online variant becomes an empty path on the cloned
			// location.
			LocationOfFile filepath = srcFilePath.Clone() as LocationOfFile;

			try
			{
				if (LocationOfFile.IsLocal(filepath.ServerAddress))
				{
					filepath = GetNextFilePathOfflineRDL(filepath, isReverse);
				}
				else
				{
					filepath = GetNextFilePathOnlineRDL(filepath, isReverse);
				}
			}
			catch
			{
				filepath.Path = string.Empty;
			}
			return filepath;
		}

		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド(オフライン用)
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		private LocationOfFile GetNextFilePathOfflineRDL(LocationOfFile srcFilePath, bool isReverse)
		{
			// Lists every file beside the current one and steps through them in sorted order. At
			// the end of the folder it moves to the neighbouring sibling folder and takes its last
			// file for Previous or its first for Next, keeping only files with the current
			// extension.
			LocationOfFile  result = srcFilePath.Clone() as LocationOfFile;
			String filePath = srcFilePath.Path;
			FileInfo fi = new FileInfo( filePath );
			FileInfo[] fileInfoList = fi.Directory.GetFiles();

			//ファイルの一覧を取得する
			List<String> fileNames = new List<string>();
			foreach (FileInfo fileInfo in fileInfoList)
			{
				fileNames.Add(fileInfo.FullName);
			}

			// The current path must equal a listed FullName exactly for the sorted lookup to find
			// it.
			String nextFilePath = this.GetNextFileBySort(fileNames, filePath, isReverse);

			if( string.IsNullOrEmpty(nextFilePath))
			{
				// fi.Directory.Parent is the folder that holds the sibling folders. For a file
				// directly under a drive root it is null, and the resulting exception is caught by
				// GetNextFilePathRDL.
				DirectoryInfo[] directoryInfoList = fi.Directory.Parent.GetDirectories();

				//ディレクトリの一覧を取得す
				List<String> directoryNames = new List<string>();
				foreach( DirectoryInfo directoryInfo in directoryInfoList )
				{
					directoryNames.Add(directoryInfo.FullName);
				}
				String nextDirectoryName = this.GetNextDirectoryBySort( directoryNames, fi.Directory.FullName, isReverse);

				if ( !string.IsNullOrEmpty(nextDirectoryName) )
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(nextDirectoryName);
					fileInfoList = directoryInfo.GetFiles();

					//ファイルの一覧を取得する
					fileNames.Clear();
					foreach (FileInfo fileInfo in fileInfoList)
					{
						fileNames.Add(fileInfo.FullName);
					}

					string path = System.IO.Path.GetExtension( filePath );
					for( int i = fileNames.Count-1 ; i >= 0 ; i-- )
					{
						if( path != System.IO.Path.GetExtension(fileNames[i]) )
						{
							fileNames.RemoveAt(i);
						}
					}
					// Sorted with the same default string order as GetNextFileBySort, so the first
					// and last entries line up with its stepping.
					fileNames.Sort();

					if (fileNames.Count > 0)
					{
						if (isReverse)
						{
							nextFilePath = fileNames[fileNames.Count - 1];
						}
						else
						{
							nextFilePath = fileNames[0];
						}
					}
				}
			}
			// If nothing was found, nextFilePath is still empty, and that becomes the result path.
			result.Path = nextFilePath;
			return result;
		}

		/// <summary>
		/// 次へ(前へ)ボタン押下時の動作メソッド(オンライン用)
		/// </summary>
		/// <param name="srcFilePath">現在表示されているファイルのパス</param>
		/// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
		/// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
		private LocationOfFile GetNextFilePathOnlineRDL(LocationOfFile srcFilePath, bool isReverse )
		{
			// Online browsing by name. It looks for a neighbour within the folder first. Failing
			// that, if the folder sits two levels below a root named LOGGING (trend windows) or
			// EVENT (event windows), it lists the neighbouring sibling folder and takes its last
			// or first file with the same extension.
			LocationOfFile  result = srcFilePath.Clone() as LocationOfFile;
			result.Path = string.Empty;
			String filePath = srcFilePath.Path;
			String directoryName = System.IO.Path.GetDirectoryName(filePath);
			// On Windows, Path.GetDirectoryName returns backslashes. They are turned into '/' so
			// that the names built from listings ('<dir>/<name>') compare equal to the current
			// path.
			directoryName = directoryName.Replace('\\', '/');

			//ファイルの一覧を取得する
			List<String> fileNames = this.GetUnitFileNames(srcFilePath, directoryName);
			// Null means the connection failed, so the cleared path is returned.
			if (fileNames == null)
			{
				return result;
			}

			//次のファイルパスを取得する
			String nextFilePath = this.GetNextFileBySort(fileNames, filePath, isReverse);

			//存在しない場合、キャレットフォルダを取得する
			if ( string.IsNullOrEmpty(nextFilePath) )
			{
				//TREND or EVENTを取得
				String parentDirectoryName = System.IO.Path.GetDirectoryName(directoryName);
				// For '/CF/LOGGING/TREND1/00000101/A.CSV', the parent is '\CF\LOGGING\TREND1' and
				// the grandparent '\CF\LOGGING', which must end with the expected root name.
				String grandParentDirectoryName = System.IO.Path.GetDirectoryName(parentDirectoryName); //ディレクトリ名を取得する

				String folderRootName = String.Empty;
				// The owner's window type decides which root name is expected. Any other owner, or
				// a null one, stops here with an empty path.
				if (this.Owner is Trend.AbsTrendWindow)
				{
					folderRootName = TREND_ROOT_FOLDER_NAME;
				}
				else if (this.Owner is Event.AbsEventWindow)
				{
					folderRootName = EVENT_ROOT_FOLDER_NAME;
				}
				else
				{
					result.Path = string.Empty;
					return result;
				}

				if (grandParentDirectoryName.EndsWith(folderRootName) == false)
				{
					result.Path = string.Empty;
					return result;
				}

				//ロギングフォルダを取得
				parentDirectoryName = parentDirectoryName.Replace('\\', '/');
				// The parent is converted back to '/' before listing, so the folder paths returned
				// match directoryName in GetNextDirectoryBySort.
				List<String> directoryNames = this.GetUnitDirectoryNames(srcFilePath, parentDirectoryName);
				if (directoryNames == null)
				{
					return result;
				}
				//次のフォルダパスを取得
				string nextDirectoryName = this.GetNextDirectoryBySort(directoryNames, directoryName, isReverse);

				//存在する場合、そのキャレットフォルダから一覧を取得
				if (string.IsNullOrEmpty(nextDirectoryName) == false)
				{
					fileNames = this.GetUnitFileNames(srcFilePath, nextDirectoryName);
					if (fileNames == null)
					{
						return result;
					}

					// Only files with the current extension are kept, as in GetNextFileBySort,
					// before the first or last is chosen.
					string path = System.IO.Path.GetExtension( filePath );
					for( int i = fileNames.Count-1 ; i >= 0 ; i-- )
					{
						if( path != System.IO.Path.GetExtension(fileNames[i]) )
						{
							fileNames.RemoveAt(i);
						}
					}
					fileNames.Sort();


					if (fileNames.Count > 0)
					{
						if (isReverse)
						{
							nextFilePath = fileNames[fileNames.Count - 1];
						}
						else
						{
							nextFilePath = fileNames[0];
						}
					}
				}
			}
			result.Path = nextFilePath;
			return result;
		}
		/// <summary>
		/// フォルダに含まれるファイル一覧を取得する
		/// </summary>
		/// <param name="srcFilePath">ファイルパス</param>
		/// <param name="directoryName">フォルダ名</param>
		/// <returns></returns>
		private List<String> GetUnitFileNames( LocationOfFile srcFilePath, String directoryName)
		{
			// Connects a client that matches SelectObject, lists directoryName, and returns
			// '<directoryName>/<name>' for each entry without the Directory bit. A failed
			// connection returns null, and a target outside the listed cases returns an empty
			// list. A null listing makes the foreach throw, which GetNextFilePathRDL catches.
			List<String> result = new List<String>();
			LoggerUnitInfo loggerUnitInfo = this.MakeLoggerUnitInfo(srcFilePath.ConnectionType,
																	srcFilePath.ServerAddress,
																	srcFilePath);
			switch (srcFilePath.SelectObject)
			{
				//ロガーユニットの場合
				case Define.LOGGING_OBJECT.LOGGER_UNIT:		
					using (UnitClient loggerUnit = new UnitClient(loggerUnitInfo))
					{
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
						{
							return null;
						}
						UnitFileInfo[] files = GetUnitFileList(loggerUnit,directoryName);
						foreach (UnitFileInfo fileInfo in files)
						{
							if (((int)fileInfo.Attributes & (int)UnitFileAttributes.Directory) == 0)
							{
								result.Add(directoryName + "/" + fileInfo.Name);
							}
						}
					}
					break;
					
                    //NZ2DLユニットの場合
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    using (UnitClient_nz loggerUnit = new UnitClient_nz(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
                        {
                            return null;
                        }
                        GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, directoryName);
                        foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in files)
                        {
                            if (((int)fileInfo.Attributes & (int)GalleRex.NZ2DL.UnitMngClient.UnitFileAttributes.Directory) == 0)
                            {
                                result.Add(directoryName + "/" + fileInfo.Name);
                            }
                        }
                    }
                    break;
                    //RDLの場合
                case Define.LOGGING_OBJECT.RDL:
                    using (UnitClientRDL loggerUnit = new UnitClientRDL(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
                        {
                            return null;
                        }
                        GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, directoryName);
                        foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in files)
                        {
                            if (((int)fileInfo.Attributes & (int)GalleRex.RD81DL96.UnitMngClient.UnitFileAttributes.Directory) == 0)
                            {
                                result.Add(directoryName + "/" + fileInfo.Name);
                            }
                        }
                    }
                    break;
				case Define.LOGGING_OBJECT.LCPU:
				case Define.LOGGING_OBJECT.QCPU:
				case Define.LOGGING_OBJECT.RCPU:
				case Define.LOGGING_OBJECT.FX5CPU:
					using(LCPUClient loggerUnit1 = this.GetCPUClient(loggerUnitInfo))
					{
                        if (this.Connect(loggerUnit1, loggerUnitInfo) == false)
						{
							return null;
						}
						GalleRex.HsDataLoggerUnit.UnitFileInfo[] files = GetUnitFileList(loggerUnit1, directoryName);
						foreach (GalleRex.HsDataLoggerUnit.UnitFileInfo fileInfo in files)
						{
							if (((int)fileInfo.Attributes & (int)GalleRex.HsDataLoggerUnit.UnitFileAttributes.Directory) == 0)
							{
								result.Add(directoryName + "/" + fileInfo.Name);
							}
						}
					}
					break;
			}

			return result;
		}
		/// <summary>
		/// フォルダに含まれるファイル一覧を取得する
		/// </summary>
		/// <param name="srcFilePath">ファイルパス</param>
		/// <param name="directoryName">キャレットフォルダ名</param>
		/// <returns></returns>
		private List<String> GetUnitDirectoryNames(LocationOfFile srcFilePath, String directoryName)
		{
			// Same as GetUnitFileNames, but keeps the entries whose attributes equal Directory. It
			// returns full '/'-joined paths for GetNextDirectoryBySort.
			List<String> result = new List<String>();
			LoggerUnitInfo loggerUnitInfo = this.MakeLoggerUnitInfo(srcFilePath.ConnectionType,
																	srcFilePath.ServerAddress,
																	srcFilePath);
            //対象に合わせて処理を行う
			switch (srcFilePath.SelectObject)
			{
				//ロガーユニットの場合
				case Define.LOGGING_OBJECT.LOGGER_UNIT:
					using (UnitClient loggerUnit = new UnitClient(loggerUnitInfo))
					{
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
						{
							return null;
						}
						UnitFileInfo[] files = GetUnitFileList(loggerUnit,directoryName);
						foreach (UnitFileInfo fileInfo in files)
						{
							if (fileInfo.Attributes == UnitFileAttributes.Directory)
							{
								result.Add(directoryName + "/" + fileInfo.Name);
							}
						}
					}
					break;

                    //NZ2DLの場合
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    using (UnitClient_nz loggerUnit = new UnitClient_nz(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
                        {
                            return null;
                        }
                        GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, directoryName);
                        foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in files)
                        {
                            if (fileInfo.Attributes == GalleRex.NZ2DL.UnitMngClient.UnitFileAttributes.Directory)
                            {
                                result.Add(directoryName + "/" + fileInfo.Name);
                            }
                        }
                    }
                    break;
                    //RDLの場合
                case Define.LOGGING_OBJECT.RDL:
                    using (UnitClientRDL loggerUnit = new UnitClientRDL(loggerUnitInfo))
                    {
                        if (this.Connect(loggerUnit, loggerUnitInfo) == false)
                        {
                            return null;
                        }
                        GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] files = GetUnitFileList(loggerUnit, directoryName);
                        foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in files)
                        {
                            if (fileInfo.Attributes == GalleRex.RD81DL96.UnitMngClient.UnitFileAttributes.Directory)
                            {
                                result.Add(directoryName + "/" + fileInfo.Name);
                            }
                        }
                    }
                    break;
				case Define.LOGGING_OBJECT.LCPU:
				case Define.LOGGING_OBJECT.QCPU:
				case Define.LOGGING_OBJECT.RCPU:
				case Define.LOGGING_OBJECT.FX5CPU:
					using(LCPUClient loggerUnit1 = this.GetCPUClient(loggerUnitInfo))
					{
                        if (this.Connect(loggerUnit1, loggerUnitInfo) == false)
						{
							return null;
						}
						GalleRex.HsDataLoggerUnit.UnitFileInfo[] files = GetUnitFileList(loggerUnit1, directoryName);
						foreach (GalleRex.HsDataLoggerUnit.UnitFileInfo fileInfo in files)
						{
							if (fileInfo.Attributes == GalleRex.HsDataLoggerUnit.UnitFileAttributes.Directory)
							{
								result.Add(directoryName + "/" + fileInfo.Name);
							}
						}
					}
					break;
			}
			return result;
		}
		/// <summary>
        /// ソートされたファイル一覧から次のファイルを取得
		/// </summary>
		/// <param name="fileNames">ファイルリスト</param>
        /// <param name="currentFileName">ベースファイル</param>		
        /// <param name="isReverse">前のファイルかどうかを示すフラグ</param>
        /// <returns>ベース名の次のファイルが存在する場合，次のファイルを返す。存在しない場合，空文字を返す</returns>
		private String GetNextFileBySort( List<String> fileNames, string currentFileName, bool isReverse )
		{
			// Drops the entries whose extension differs from the current file's, which changes the
			// caller's list, sorts the rest, and returns the entry before or after the current
			// one. With 'A.CSV', 'B.CSV', 'B.TXT' and 'C.CSV' and current 'B.CSV', Next gives
			// 'C.CSV' and Previous gives 'A.CSV'.
			if( fileNames == null || fileNames.Count <= 0 )
			{
				return string.Empty;
			}

			string path = System.IO.Path.GetExtension( currentFileName );
			for( int i = fileNames.Count-1 ; i >= 0 ; i-- )
			{
				if( path != System.IO.Path.GetExtension(fileNames[i]) )
				{
					fileNames.RemoveAt(i);
				}
			}
			fileNames.Sort();

			string nextPath = string.Empty;

			// If the current name is not in a non-empty list, index is -1. Previous then finds
			// nothing, while Next returns the first entry.
			int index = fileNames.IndexOf(currentFileName);
			if (isReverse)
			{
				if (index > 0)
				{
					nextPath = fileNames[index - 1];
				}
			}
			else
			{
				if (index < (fileNames.Count - 1))
				{
					nextPath = fileNames[index + 1];
				}
			}

			// A duplicate of the current name placed next to it is not treated as a neighbour.
			if (nextPath == currentFileName)
			{
				nextPath = string.Empty;
			}

			return nextPath;
		}
		/// <summary>
		/// ソートされたフォルダ一覧から次のフォルダを取得
		/// </summary>
		/// <param name="directoryNames">フォルダリスト</param>
		/// <param name="currentDirectoryName">ベースフォルダ</param>
		/// <param name="isReverse">前のフォルダかどうかを示すフラグ</param>
		/// <returns>ベース名の次のフォルダが存在する場合，次のフォルダを返す。存在しない場合，空文字を返す</returns>
		private String GetNextDirectoryBySort(List<String> directoryNames, string currentDirectoryName, bool isReverse)
		{
			// Same stepping without the extension filter or the duplicate check. A current folder
			// that is missing from the list likewise makes Next return the first folder.
			if (directoryNames == null || directoryNames.Count <= 0)
			{
				return string.Empty;
			}

			directoryNames.Sort();

			string nextPath = string.Empty;

			int index = directoryNames.IndexOf(currentDirectoryName);
			if (isReverse)
			{
				if (index > 0)
				{
					nextPath = directoryNames[index - 1];
				}
			}
			else
			{
				if (index < (directoryNames.Count - 1))
				{
					nextPath = directoryNames[index + 1];
				}
			}

			return nextPath;
		}

        /// <summary>
        /// 次へ(前へ)ボタン押下時の動作メソッド 劍DL
        /// </summary>
        /// <param name="srcFilePath">現在表示されているファイルのパス</param>
        /// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
        /// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
        public LocationOfFile GetNextFilePathECBS(LocationOfFile srcFilePath, bool isReverse)
        {
            // Local browsing for a second naming scheme. A file inside a folder named TMP is
            // treated as the live logging file, and any other file as a numbered '<name>_<8
            // hex>.<ext>'. Exceptions yield an empty path.
            LocationOfFile result = srcFilePath.Clone() as LocationOfFile;

            try
            {
                if (IsMatchOffLineRealtimeLoggingFileECBS(result.Path))
                {
                    result = GetNextFilePathOfflineLoggingECBS(result, isReverse);
                }
                else
                {
                    result = GetNextFilePathOfflineECBS(result, isReverse);
                }
            }
            catch
            {
                result.Path = String.Empty;
            }
            return result;
        }

        /// <summary>
        /// 渡されたパスが劍DLオフラインロギングファイルと一致するかを検査する
        /// </summary>
        /// <param name="filePath">検査対象</param>
        /// <returns>true…オフラインロギングファイルと一致する false…それ以外</returns>
        private bool IsMatchOffLineRealtimeLoggingFileECBS(string filePath)
        {
            // Only the immediate parent folder's name is compared, without regard to case, through
            // ToUpper.
            DirectoryInfo directoryName = new DirectoryInfo(Path.GetDirectoryName(filePath));
            if (directoryName.Name.ToUpper() == "TMP")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 次へ(前へ)ボタン押下時の動作メソッド(オフライン用)
        /// </summary>
        /// <param name="srcFilePath">現在表示されているファイルのパス</param>
        /// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
        /// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
        private LocationOfFile GetNextFilePathOfflineECBS(LocationOfFile srcFilePath, bool isReverse)
        {
            // Steps the trailing eight-digit hex number of '<name>_XXXXXXXX.<ext>' by one and
            // returns that file if it exists in the same folder. At the end of the sequence, Next
            // moves on to '<folder>\TMP\<name>.<ext>'.
            LocationOfFile result = srcFilePath.Clone() as LocationOfFile;
            result.Path = string.Empty;

            // 一覧ファイル
            string pattern = @"(.*)(_)([0-9a-fA-F]{8})(\.*\.[^\.]+$)";
            // Group 1 is everything before the last '_' followed by eight hex digits, including
            // the folder. Group 3 holds the digits and group 4 the extension. Group 1 must start
            // with srcFilePath.Directory plus '\', which is then stripped to leave the bare name.
            Match match = Regex.Match(srcFilePath.Path, pattern);

            // 対象のファイル名の末尾が16進数でない場合は次のファイルパスは無い
            if (match.Success == false)
            {
                return result;
            }

            // ファイル名の先頭部分を抜き出し
            string fileName = match.Groups[1].Value.Remove(0, (srcFilePath.Directory + "\\").Length);
            // 拡張子を抜き出し
            string fileExtension = Path.GetExtension(srcFilePath.Path);
            // 連番部分
            uint hexValue = System.Convert.ToUInt32(match.Groups[3].Value, 16);
            // Example with Directory 'D:\data': 'D:\data\LOG_0000000A.CSV' gives the name 'LOG'
            // and hexValue 10, so Next looks for 'D:\data\LOG_0000000B.CSV' and Previous for
            // 'LOG_00000009.CSV'.
            uint nextFileNumber = hexValue;

            // 前へを押下した場合
            if (isReverse == true)
            {
                // 連番部分を 1 減らした値
                nextFileNumber -= 1;
            }
            // 次へを押下した場合
            else
            {
                // 連番部分を 1 増やした値
                nextFileNumber += 1;
            }

            // 次へで表示すべきファイルのパス文字
            string managements = srcFilePath.Directory + "\\" + fileName + "_" + nextFileNumber.ToString("X8") + fileExtension;

            // 同一フォルダで見つからず、かつ同一フォルダ内の最大値が現在位置と同じ場合はサービスログを探す
            FileInfo fileInfo1 = new FileInfo(managements);       // 同一フォルダで対象を探す
            // The exact next or previous name exists, so its path is the result.
            if (fileInfo1.Exists == true)
            {
                result.Path = managements;                 // 見つかったら対象のファイルパスを保持して終わり
            }
            else if (isReverse != true)                     // 同一フォルダで見つからない場合，サービスログが未作成の可能性あり
            {
                // Next only: every file with the same extension in the folder is scanned for the
                // highest number. Prefixes are not compared, so any '<x>_XXXXXXXX' file counts.
                DirectoryInfo directoryInfo1 = new DirectoryInfo(Path.GetDirectoryName(srcFilePath.Path));  // 同一フォルダ内の全ファイルから探す
                FileInfo[] files = directoryInfo1.GetFiles("*" + fileExtension);

                // ファイル名一覧から値（連番）が最大のファイルを取り出す
                long max = 0;
                foreach (FileInfo file in files)
                {
                    match = Regex.Match(file.Name, pattern);
                    if (match.Success == true)
                    {
                        var checkvalue = Convert.ToInt64(match.Groups[3].Value, 16);
                        if (checkvalue > max)
                        {
                            max = checkvalue;
                        }
                    }
                }

                // If the current file holds the highest number, the live file in the TMP subfolder
                // is tried. Without a TMP folder, indexing [0] throws and GetNextFilePathECBS
                // returns an empty path.
                if (max == hexValue)   // 同一フォルダで最大値が現在位置と同じならば
                {
                    DirectoryInfo directoryInfo2 = directoryInfo1.GetDirectories("TMP")[0];     // サービスログフォルダのディレクトリ取得
                    // With 'D:\data\LOG_0000000C.CSV' as the last file, this leads to
                    // 'D:\data\TMP\LOG.CSV'.
                    var fullPass = directoryInfo2.FullName + "\\" + fileName + fileExtension;
                    FileInfo fileInfo2 = new FileInfo(fullPass);                            // 検査対象のファイル定義
                    if (fileInfo2.Exists == true)                                           // サービスログファイルが存在するならば
                    {
                        result.Path = fullPass;                         // そのパスを保存して終わり
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 次へ(前へ)ボタン押下時の動作メソッド劍DL(オフラインロギングファイル用)
        /// </summary>
        /// <param name="srcFilePath">現在表示されているファイルのパス</param>
        /// <param name="isReverse">true…次へ戻る/false…次へ進む</param>
        /// <returns>新しく作られたパス文字列を保持しているLocationOfFileクラスを返します。次へ(または前へ)指定されたファイルが無い場合は、Pathプロパティに空文字をセットして返されます。</returns>
        private LocationOfFile GetNextFilePathOfflineLoggingECBS(LocationOfFile srcFilePath, bool isReverse)
        {
            // Previous from the live file in TMP returns the highest-numbered
            // '<name>_XXXXXXXX.<ext>' in the parent folder. Next gives an empty path.
            LocationOfFile result = srcFilePath.Clone() as LocationOfFile;
            result.Path = string.Empty;

            if (isReverse.Equals(false))
            {
                return result;
            }

            string fileName = Path.GetFileNameWithoutExtension(srcFilePath.Path);
            string fileExtension = Path.GetExtension(srcFilePath.Path);

            // 正規表現のチェック
            string pattern = "(" + fileName + ")(_)([0-9a-fA-F]{8})(\\.*\\.[^\\.]+$)";

            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(srcFilePath.Path));  //探す場所を挿して、その上位ディレクトリ情報を取得
            // Only the folder above TMP is searched, for files that carry the live file's
            // extension.
            FileInfo[] files = directoryInfo.Parent.GetFiles("*" + fileExtension);//上位ディレクトリの中を探す

            // ファイル名一覧から値が最大のファイルを取り出す
            long max = 0;
            foreach (FileInfo file in files)
            {
                Match match = Regex.Match(file.Name, pattern);
                if (match.Success == true)
                {
                    var checkvalue = Convert.ToInt64(match.Groups[3].Value, 16);
                    if (checkvalue > max)
                    {
                        max = checkvalue;
                    }
                }
            }

            // 'D:\data\TMP\LOG.CSV', with LOG_00000001.CSV to LOG_0000000C.CSV in 'D:\data', gives
            // 'D:\data\LOG_0000000C.CSV'. max stays 0 when nothing matches, and the path stays
            // empty.
            if (max != 0)
            {
                result.Path = directoryInfo.Parent.FullName + "\\" + fileName + "_" + max.ToString("X8") + fileExtension;//「上位ディレクトリ + 動いていたファイル名 + 最大値 + 拡張子」を作成
            }
            return result;
        }

          #endregion

		#endregion
	}
}
