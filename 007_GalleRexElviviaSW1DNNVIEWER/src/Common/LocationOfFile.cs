/*
 * Describes where one log file lives for the viewer: a server-relative path plus the server
 * address, host name, connection settings, storage medium, account and logging-setting
 * identifiers. Nearly all members are plain get/set properties over private fields, with no
 * validation and no link between them. Directory and FileName split Path with regular expressions
 * on each read, and ExternalPath rewrites Path only when the file is on the logger unit. Static
 * helpers give the loopback address and test an address against it. Clone builds a detached copy
 * field by field, including new instances of both connection-data objects, so a copy can be edited
 * without touching the source.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.IO;
using Microsoft.Win32;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
	/// <summary>
	/// ファイルの位置を表すクラスです。
	/// </summary>
	/// <remarks>ビュワーで使用する ファイルパス、ファイルのアドレスを表します。</remarks>
	public class LocationOfFile : ICloneable
	{
		/// <summary>
		/// <c>LocationOfFile</c>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public LocationOfFile()
		{
  		}

		/// <summary>
		/// ファイルのパスを指定もしくは取得します。サーバを基準にしたファイルパスです。
		/// </summary>
		/// <value>指定されたファイルパス</value>
		public string Path
		{
			get
			{
				return _FilePath;
			}
			set
			{
				_FilePath = value;
			}
		}
		/// <summary>
		/// Starts empty rather than null, so Directory, FileName and ExternalPath work on a new
		/// instance. The setter stores whatever it is given, including null, and those getters
		/// expect a non-null Path.
		/// </summary>
		private string _FilePath = string.Empty;

		/// <summary>
		/// パスからディレクトリ部を返します。
		/// </summary>
		/// <value>パスからディレクトリを返します。 ディレクトリが解析できなかった場合は空文字列を返します。</value>
		public string Directory
		{
			get
			{
				// ディレクトリのみバッファ
				Match dir_match_2 = Regex.Match( this.Path, @"(.*)\/[^\/]+$", RegexOptions.RightToLeft );
				// Each pattern needs at least one non-separator character after the last
				// separator, and greedy group 1 takes everything before it. For "/CF/LOG/a.csv"
				// the slash pattern gives "/CF/LOG". For "C:\logs\b.csv" only the backslash
				// pattern matches and gives "C:\logs".
				Match dir_match_1 = Regex.Match( this.Path, @"(.*)\\[^\\]+$", RegexOptions.RightToLeft );
				// The forward-slash result takes precedence even when a backslash comes later:
				// "C:\dir/sub\file" returns "C:\dir". A trailing separator, as in "/CF/LOG/",
				// fails both patterns and falls through to the empty result.
				if ( dir_match_2.Success )
				{
					// A root-level path such as "/a.csv" succeeds here with an empty group 1. So
					// it returns the same empty string as the no-match case, and callers cannot
					// tell the two apart by the value.
					return dir_match_2.Groups[ 1 ].Value;
				}
				else if ( dir_match_1.Success )
				{
					return dir_match_1.Groups[ 1 ].Value;
				}
				// Reached for a bare name with no separator, such as "a.csv", or for a path that
				// ends in a separator.
				return string.Empty;
			}
		}

		/// <summary>
		/// パスからファイル名を返します。
		/// </summary>
		/// <value>パスからファイル名を返します。 ディレクトリが解析できなかった場合は空文字列を返します。</value>
		public string FileName
		{
			get
			{
				// ファイル名のみバッファ
				Match dir_match_2 = Regex.Match( this.Path, @"(.*)\/([^\/]+)$", RegexOptions.RightToLeft );
				// Group 2 is the last segment after the final separator, with the same slash-first
				// precedence as Directory. "/CF/LOG/a.csv" gives "a.csv", while "C:\dir/sub\file"
				// gives "sub\file" because only the last forward slash is considered.
				Match dir_match_1 = Regex.Match( this.Path, @"(.*)\\([^\\]+)$", RegexOptions.RightToLeft );
				if ( dir_match_2.Success )
				{
					return dir_match_2.Groups[ 2 ].Value;
				}
				else if ( dir_match_1.Success )
				{
					return dir_match_1.Groups[ 2 ].Value;
				}
				// A name with no separator at all, such as "a.csv", returns empty here, not the
				// name itself.
				return string.Empty;
			}
		}

		/// <summary>
		/// ファイルがあるサーバのIPアドレスを示すIPAddressクラスを指定もしくは取得します。
		/// </summary>
		/// <value>指定されたIPAddressのクラスのインスタンス</value>
		public IPAddress ServerAddress
		{
			get
			{
				return _ServerLocation;
			}
			set
			{
				_ServerLocation = value;
			}
		}
		/// <summary>
		/// Null until assigned; IsLocal and Clone both handle a null address.
		/// </summary>
		private IPAddress _ServerLocation;

		/// <summary>
		/// 接続タイプを指定もしくは取得します。
		/// </summary>
		/// <value>指定された接続タイプ</value>
		public Define.UNIT_CONNECTION_TYPE ConnectionType
		{
			get
			{
				return _ConnectionType;
			}
			set
			{
				_ConnectionType = value;
			}
		}
		/// <summary>
		/// Enum fields here hold their type's default (zero) value until a setter is called.
		/// </summary>
		private Define.UNIT_CONNECTION_TYPE _ConnectionType;

		/// <summary>
		/// 対象サーバのオブジェクトタイプを指定もしくは取得します。
		/// </summary>
        /// <value>指定されたロガーオブジェクトタイプ</value>
        public Define.LOGGING_OBJECT SelectObject
		{
			get
			{
				return _SelectObject;
			}
			set
			{
				_SelectObject = value;
			}
		}
		private Define.LOGGING_OBJECT _SelectObject;

        /// <summary>
        /// 対象サーバの接続情報の文字列を指定もしくは取得します。
        /// </summary>
        public string ConnectString
        {
            get
            {
                // Backed by its own string field, which is stored and cloned independently of
                // DzConnectData; setting one does not update the other.
                return _dzConnectDataString;
            }
            set
            {
                _dzConnectDataString = value;
            }
        }

        /// <summary>
        /// 対象サーバの接続情報データを指定もしくは取得します。
        /// </summary>
        public CDZCnctData DzConnectData
        {
            get
            {
                return _dzConnectData;
            }
            set
            {
                _dzConnectData = value;
            }
        }

        /// <summary>
        /// 対象サーバの共通接続情報データを指定もしくは取得します。
        /// </summary>
        public CConnectCommonData ConnectCommonData
        {
            get
            {
                return _connectCommonData;
            }
            set
            {
                _connectCommonData = value;
            }
        }

		/// <summary>
		/// ログが格納されているメディアを指定もしくは取得します。
		/// </summary>
        /// <value>指定されたログストレージメディア</value>
        public Define.LOGGING_STORAGE_MEDIUM StorageMedium
        {
			get
			{
                return _StorageMedium;
			}
			set
			{
                _StorageMedium = value;
			}
		}

        /// <summary>
        /// ユーザパスワードを取得します。常に空文字列を返します。
        /// </summary>
        public string Password
        {
            get
            {
                return string.Empty;
            }
        }

		/// <summary>
		/// PCのループバックアドレス(127.0.0.1)を示すIPAddressクラスを取得します。
		/// </summary>
		/// <value>ループバックアドレスを示すIPAddressクラスのインスタンス</value>
		public static IPAddress LocalIP
		{
			get
			{
                return new IPAddress(0x0100007FL);
			}
		}

		/// <summary>
		/// ローカルのホスト名として @"localhost" を取得します。
		/// </summary>
		public static string LocalHostName
		{
			get
			{
				return @"localhost";
			}
		}

		/// <summary>
		/// ユーザアカウントを指定もしくは取得します。
		/// </summary>
        /// <value>指定されたユーザアカウント名</value>
        public string Account
		{
			get
			{
				return _UserAccount;
			}
			set
			{
				_UserAccount = value;
			}
		}
        private string _UserAccount = string.Empty;

        /// <summary>
        /// Both connection-data objects stay null until assigned, and Clone copies each one member
        /// by member when present.
        /// </summary>
        private CDZCnctData _dzConnectData;
        private CConnectCommonData _connectCommonData;

        /// <summary>
        /// 対象サーバのホスト名を指定もしくは取得します。
        /// </summary>
        /// <value>対象サーバのホスト名</value>
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                _HostName = value;
            }
        }
        private string _HostName = string.Empty;

        /// <summary>
        /// These strings start empty for the same reason as the path field, and Clone maps a null
        /// or empty source value back to empty.
        /// </summary>
        private string _LoggingSettingName = string.Empty;
        private string _LoggingFileNumber = string.Empty;
        private string _dzConnectDataString = string.Empty;
        
        /// <summary>
        /// ロギング設定番号を指定もしくは取得します。
        /// </summary>
        public int LoggingSettingNo
        {
            get
            {
                return _LoggingSettingNo;
            }
            set
            {
                _LoggingSettingNo = value;
            }
        }

        /// <summary>
        /// ロギング設定名を指定もしくは取得します。
        /// </summary>
        public string LoggingSettingName
        {
            get
            {
                return _LoggingSettingName;
            }
            set
            {
                _LoggingSettingName = value;
            }
        }

        /// <summary>
        /// ロギングファイル番号を指定もしくは取得します。
        /// </summary>
        public string LoggingFileNumber
        {
            get
            {
                return _LoggingFileNumber;
            }
            set
            {
                _LoggingFileNumber = value;
            }
        }
        
        /// <summary>
        /// ロガー側で指定されているフルパスを返します。
        /// </summary>
        public string ExternalPath
        {
            get
            {
                string externalPath = this.Path;
                // Only files on the logger unit are rewritten; every other storage medium gets
                // Path unchanged.
                if (this.StorageMedium == Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT)
                {
                    // ToUpper makes the prefix test case-insensitive, so "/cf/log/a.csv" takes
                    // this branch. It is a plain prefix test, so "/CFX/..." also starts with "/CF"
                    // and is handled here. The three prefixes do not overlap, so at most one
                    // branch runs.
                    if (externalPath.ToUpper().StartsWith(@"/CF"))
                    {
                        externalPath = LoggerUnit.UnitClientMessage.GetPathWithoutCF(externalPath);
                    }
                    else if (externalPath.ToUpper().StartsWith(@"/SD"))
                    {
                        externalPath = LoggerUnit.UnitClientMessage.GetPathWithoutSD(externalPath);
                    }
                    else if (externalPath.ToUpper().StartsWith(@"/ATA"))
                    {
                        externalPath = LoggerUnit.UnitClientMessage.GetPathWithoutATA(externalPath);
                    }
                }

                // Paths on the logger unit that carry none of the three prefixes are also returned
                // as they are.
                return externalPath;
            }
        }

        /// <summary>
        /// 引数のIPAddressが127.0.0.1であるかを判定します。
        /// </summary>
        /// <param name="ipaddress">判定するIPアドレス</param>
        /// <returns>127.0.0.1の場合はtrue、それ以外(nullを含む)はfalse</returns>
        public static bool IsLocal(IPAddress ipaddress)
        {
            // Checked first so that GetAddressBytes is never called on a null reference.
            if (ipaddress == null)
                return false;

            byte[] ipBytes = ipaddress.GetAddressBytes();
            if (ipBytes[0] == 127 &&
                ipBytes[1] == 0 &&
                ipBytes[2] == 0 &&
                ipBytes[3] == 1)
                return true;
            else
                return false;
        }

        private Define.LOGGING_STORAGE_MEDIUM _StorageMedium;
        private int _LoggingSettingNo;

        #region ICloneable メンバ
        /// <summary>
        /// 自分自身のコピーを生成します
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public object Clone()
        {
            // The clone's private fields are set directly rather than through the property
            // setters.
            LocationOfFile clone = new LocationOfFile();

            // A null Path stays null in the clone, unlike the other string fields below, which
            // turn null into an empty string.
            clone._FilePath = (this._FilePath != null) ? (string)this._FilePath.Clone() : null;

            if(this.ServerAddress != null)
            {
                // The clone gets its own IPAddress, built from the address bytes alone, so nothing
                // else from the source instance is carried over.
                clone._ServerLocation = new IPAddress(this.ServerAddress.GetAddressBytes());
            }
            else
            {
                clone._ServerLocation = null;
            }
		
            // Enum and int fields are value types, so plain assignment gives the clone independent
            // values.
            clone._ConnectionType = this._ConnectionType;
            clone._StorageMedium = this._StorageMedium;
            clone._SelectObject = this._SelectObject;
            // Null and empty both become string.Empty. A source whose Account was set to null
            // therefore yields a clone whose Account is "", so source and clone can differ on a
            // null check.
            clone._UserAccount = string.IsNullOrEmpty(this._UserAccount) ? string.Empty : (string)this._UserAccount.Clone();
            clone._HostName = string.IsNullOrEmpty(this._HostName) ? string.Empty : (string)this._HostName.Clone();
            clone._LoggingSettingNo = this._LoggingSettingNo;
            clone._LoggingSettingName = string.IsNullOrEmpty(this._LoggingSettingName) ? string.Empty : (string)this._LoggingSettingName.Clone();
            clone._LoggingFileNumber = string.IsNullOrEmpty(this._LoggingFileNumber) ? string.Empty : (string)this._LoggingFileNumber.Clone();
            clone._dzConnectDataString = string.IsNullOrEmpty(this._dzConnectDataString) ? string.Empty : (string)this._dzConnectDataString.Clone();

            if (this._dzConnectData == null)
            {
                clone._dzConnectData = null;
            }
            else
            {
                // A new CDZCnctData is filled member by member. Any member not assigned here keeps
                // whatever the parameterless constructor gives it, so a member added to that type
                // must also be copied here to survive cloning.
                clone._dzConnectData = new CDZCnctData();
                clone._dzConnectData.lStructSize = this._dzConnectData.lStructSize;
                clone._dzConnectData.lPortNumber = this._dzConnectData.lPortNumber;
                clone._dzConnectData.lNetworkNumber = this._dzConnectData.lNetworkNumber;
                clone._dzConnectData.lStationNumber = this._dzConnectData.lStationNumber;
                clone._dzConnectData.lUnitNumber = this._dzConnectData.lUnitNumber;
                clone._dzConnectData.lConnectUnitNumber = this._dzConnectData.lConnectUnitNumber;
                clone._dzConnectData.lIONumber = this._dzConnectData.lIONumber;
                clone._dzConnectData.lCpuType = this._dzConnectData.lCpuType;
                clone._dzConnectData.lUnitType = this._dzConnectData.lUnitType;
                clone._dzConnectData.lPacketType = this._dzConnectData.lPacketType;
                clone._dzConnectData.lProtocolType = this._dzConnectData.lProtocolType;
                clone._dzConnectData.lBaudRate = this._dzConnectData.lBaudRate;
                clone._dzConnectData.lDataBits = this._dzConnectData.lDataBits;
                clone._dzConnectData.lParity = this._dzConnectData.lParity;
                clone._dzConnectData.lStopBits = this._dzConnectData.lStopBits;
                clone._dzConnectData.lControl = this._dzConnectData.lControl;
                // The one string member of this object follows the same rule as the top-level
                // strings: null or empty becomes string.Empty.
                clone._dzConnectData.szHostAddress = string.IsNullOrEmpty(this._dzConnectData.szHostAddress) ? string.Empty : (string)this._dzConnectData.szHostAddress.Clone();
                clone._dzConnectData.lCpuTimeOut = this._dzConnectData.lCpuTimeOut;
                clone._dzConnectData.lTimeOut = this._dzConnectData.lTimeOut;
                clone._dzConnectData.lBufferSize = this._dzConnectData.lBufferSize;
                clone._dzConnectData.lSumCheck = this._dzConnectData.lSumCheck;
                clone._dzConnectData.lSourceNetworkNumber = this._dzConnectData.lSourceNetworkNumber;
                clone._dzConnectData.lSourceStationNumber = this._dzConnectData.lSourceStationNumber;
                clone._dzConnectData.lDestinationPortNumber = this._dzConnectData.lDestinationPortNumber;
                clone._dzConnectData.lDestinationIONumber = this._dzConnectData.lDestinationIONumber;
                clone._dzConnectData.lConnectChannelNumber = this._dzConnectData.lConnectChannelNumber;
                clone._dzConnectData.lMultiDropChannelNumber = this._dzConnectData.lMultiDropChannelNumber;
                clone._dzConnectData.lThroughNetworkType = this._dzConnectData.lThroughNetworkType;
                clone._dzConnectData.lIntelligentPreferenceBit = this._dzConnectData.lIntelligentPreferenceBit;
                clone._dzConnectData.lDidPropertyBit = this._dzConnectData.lDidPropertyBit;
                clone._dzConnectData.lDsidPropertyBit = this._dzConnectData.lDsidPropertyBit;
                clone._dzConnectData.lMultiSetting = this._dzConnectData.lMultiSetting;
                clone._dzConnectData.lRetryCount = this._dzConnectData.lRetryCount;
                clone._dzConnectData.lPortNumber = this._dzConnectData.lPortNumber;
                clone._dzConnectData.lBaudRate = this._dzConnectData.lBaudRate;
            }

            if (this._connectCommonData == null)
            {
                clone._connectCommonData = null;
            }
            else
            {
                // The common connection data is copied the same way, into a new instance with each
                // listed member assigned. Unlisted members keep their constructor values.
                clone._connectCommonData = new CConnectCommonData();
                clone._connectCommonData.wCpuSeries = this._connectCommonData.wCpuSeries;
                clone._connectCommonData.wAboutCpuType = this._connectCommonData.wAboutCpuType;
                clone._connectCommonData.wCompIF = this._connectCommonData.wCompIF;
                clone._connectCommonData.lPortType = this._connectCommonData.lPortType;
                clone._connectCommonData.lMacMode = this._connectCommonData.lMacMode;
                clone._connectCommonData.lCompCom = this._connectCommonData.lCompCom;
                clone._connectCommonData.lCompBoard = this._connectCommonData.lCompBoard;
                clone._connectCommonData.lCompBaudRate = this._connectCommonData.lCompBaudRate;
                clone._connectCommonData.lCompSSCChNo = this._connectCommonData.lCompSSCChNo;
                clone._connectCommonData.lCompNetwork = this._connectCommonData.lCompNetwork;
                clone._connectCommonData.lCompStation = this._connectCommonData.lCompStation;
                clone._connectCommonData.lEtherPrtcl = this._connectCommonData.lEtherPrtcl;
                clone._connectCommonData.lBoardType = this._connectCommonData.lBoardType;
                clone._connectCommonData.wPCIF = this._connectCommonData.wPCIF;
                clone._connectCommonData.lCpuMode = this._connectCommonData.lCpuMode;
                clone._connectCommonData.lPCNetwork = this._connectCommonData.lPCNetwork;
                clone._connectCommonData.lPCStation = this._connectCommonData.lPCStation;
                clone._connectCommonData.wPCUnit = this._connectCommonData.wPCUnit;
                clone._connectCommonData.lPCParity = this._connectCommonData.lPCParity;
                clone._connectCommonData.bPCSumCheck = this._connectCommonData.bPCSumCheck;
                clone._connectCommonData.lPCIPAddrType = this._connectCommonData.lPCIPAddrType;
                clone._connectCommonData.lIPAddr1 = this._connectCommonData.lIPAddr1;
                clone._connectCommonData.lIPAddr2 = this._connectCommonData.lIPAddr2;
                clone._connectCommonData.lIPAddr3 = this._connectCommonData.lIPAddr3;
                clone._connectCommonData.lIPAddr4 = this._connectCommonData.lIPAddr4;
                // Unlike szHostAddress above, szHost is assigned as is, so a null host stays null
                // in the clone.
                clone._connectCommonData.szHost = this._connectCommonData.szHost;
                clone._connectCommonData.lPortNo = this._connectCommonData.lPortNo;
                clone._connectCommonData.lEtherPortType = this._connectCommonData.lEtherPortType;
                clone._connectCommonData.lEtherNetNo = this._connectCommonData.lEtherNetNo;
                clone._connectCommonData.lEtherStaNo = this._connectCommonData.lEtherStaNo;
                clone._connectCommonData.lParamCnv = this._connectCommonData.lParamCnv;
                clone._connectCommonData.lA6TELCnv = this._connectCommonData.lA6TELCnv;
                clone._connectCommonData.wNetKind = this._connectCommonData.wNetKind;
                clone._connectCommonData.wNetKind2 = this._connectCommonData.wNetKind2;
                clone._connectCommonData.lNetStartIO = this._connectCommonData.lNetStartIO;
                clone._connectCommonData.lNetStartIO2 = this._connectCommonData.lNetStartIO2;
                clone._connectCommonData.lNetNetwork = this._connectCommonData.lNetNetwork;
                clone._connectCommonData.lNetStation = this._connectCommonData.lNetStation;
                clone._connectCommonData.lNet2Network = this._connectCommonData.lNet2Network;
                clone._connectCommonData.lNet2Station = this._connectCommonData.lNet2Station;
                clone._connectCommonData.lMultiCpuStatus = this._connectCommonData.lMultiCpuStatus;
                clone._connectCommonData.lMultiCpuNum = this._connectCommonData.lMultiCpuNum;
                clone._connectCommonData.lTimeSelfSta = this._connectCommonData.lTimeSelfSta;
                clone._connectCommonData.lDlgOpenMode = this._connectCommonData.lDlgOpenMode;
                clone._connectCommonData.lRetryTimes = this._connectCommonData.lRetryTimes;
                clone._connectCommonData.lGotMode = this._connectCommonData.lGotMode;
                clone._connectCommonData.lSerialSetupParity = this._connectCommonData.lSerialSetupParity;
                clone._connectCommonData.lSerialSetupDataBits = this._connectCommonData.lSerialSetupDataBits;
                clone._connectCommonData.lSerialSetupStopBits = this._connectCommonData.lSerialSetupStopBits;
                clone._connectCommonData.lEtherTimeout = this._connectCommonData.lEtherTimeout;
                clone._connectCommonData.lRedundantCpuStatus = this._connectCommonData.lRedundantCpuStatus;
                clone._connectCommonData.lRedundantCpuMode = this._connectCommonData.lRedundantCpuMode;
                clone._connectCommonData.lGOTF900TransparentMode = this._connectCommonData.lGOTF900TransparentMode;
                clone._connectCommonData.lGOT1000TransparentMode = this._connectCommonData.lGOT1000TransparentMode;
                clone._connectCommonData.lGOT1000TransparentMode_FX = this._connectCommonData.lGOT1000TransparentMode_FX;
            }

            // Returned as object, as ICloneable requires; callers cast it back to LocationOfFile.
            return clone;
        }
        #endregion
	}
}
