/*
 * Defines the shared shape of history-file readers: a subclass checks with IsMatch whether raw
 * file bytes are its format, converts them with ToObject, and passes the converted object with a
 * HistoricalWindowArgs to CreateWindow, which builds the display window. The base class holds
 * state that subclasses and callers share: an ObjectInfo that only subclasses can assign, a cancel
 * flag visible only to subclasses, and a public flag asking for a data-adjust dialog when a file
 * is read. The nested ObjectInfo carries a format type fixed at construction, a date-time format
 * string and a result kind. The nested HistoricalWindowArgs fills in a LocationOfFile that tells
 * the window where the file came from, either a PC path or a logger unit reached over a given
 * connection type.
 */
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 履歴ファイルを読み取るインターフェース。
    /// 各ファイルアクセッサを継承し実装する。
    /// </summary>
    public abstract class HistFileAccessor
    {
        /// <summary>
        /// Only subclasses can assign this, and FileToObjectInfo has no setter, so outside code can
        /// read it but never replace it; it stays null until a subclass sets it.
        /// </summary>
        protected HistFileAccessor.ObjectInfo fileToObjectInfo;

        /// <summary>
        /// 履歴ファイルオブジェクト情報
        /// </summary>
        public HistFileAccessor.ObjectInfo FileToObjectInfo
        {
            get
            {
                return this.fileToObjectInfo;
            }
        }


        /// <summary>処理中止フラグ</summary>
        private bool _IsCancel = false;

        /// <summary>処理中止フラグ</summary>
        protected bool IsCancel
        {
            // Starts false and is never reset by the base class, so a subclass that sets it must
            // clear it again itself before starting a new read.
            get { return this._IsCancel; }
            set { this._IsCancel = value; }
        }

        /// <summary>
        /// ファイル読み込み時にデータ補正要求ダイアログを表示するかどうか
        /// </summary>
        private bool _IsRequestAdjust = false;

        /// <summary>
        /// ファイル読み込み時にデータ補正要求ダイアログを表示するかどうか
        /// </summary>
        public bool IsRequestAdjust
        {
            // Defaults to false, so the adjust dialog appears only when a caller sets this before
            // reading a file.
            get { return this._IsRequestAdjust; }
            set { this._IsRequestAdjust = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HistFileAccessor()
        {
        }

        /// <summary>
        /// 対象の履歴ファイルかどうか判定する。
        /// </summary>
        /// <param name="fileData">判定対象ファイル</param>
        /// <returns>判定結果</returns>
        public abstract bool IsMatch(byte[] fileData);

        /// <summary>
        /// ファイルコンテンツを入力用グラフデータに変換する。
        /// </summary>
        /// <param name="fileData">履歴ファイルの実データ場所</param>
        /// <returns>変換されたオブジェクト</returns>
        public abstract object ToObject(byte[] fileData);

        /// <summary>
        /// プログレスバーを開いて、読み込んだ事の無い外部ファイルの情報を得るための関数
        /// </summary>
        /// <param name="parentWindow">プログレスバーの親ウィンドウ</param>
        /// <param name="fileData">読み込む外部ファイルのパス</param>
        /// <returns>変換されたオブジェクト</returns>
        public object ToObjectWithProgress(Form parentWindow, byte[] fileData)
        {
            return null;
        }

        /// <summary>
        /// 表示ウィンドウに必要な情報を取得し、ウィンドウを生成する。
        /// </summary>
        /// <param name="createArgs">保存データ場所</param>
        /// <param name="usersObject">変換されたオブジェクト</param>
        /// <returns>作成ウィンドウ</returns>
        public abstract AbsMonitorWindow CreateWindow(HistoricalWindowArgs createArgs, object usersObject);


        /// <summary>
        /// オブジェクト情報を管理するクラス
        /// </summary>
        public class ObjectInfo
        {
            /// <summary>
            /// 判定結果
            /// </summary>
            public enum ResultKind
            {
                None = 0,                           // Default value.
                Success = 1,                        // 設定されたフォーマットの時刻形式が全て正しく、異常となる時刻値はありません
                InsufficientDateTimeFormat = 2,     // 設定されたフォーマットが時刻の形式として正しくありません
                ContainInvalidDateTime = 3,         // 設定されたフォーマットの時刻形式が正しいものの、異常となる時刻値が存在しています
                Unknown = 4,

            }
            /// <summary>
            /// Assigned only in the constructor and exposed without a setter, so each ObjectInfo
            /// keeps one format type for its whole lifetime.
            /// </summary>
            private Define.FormatType _FormatType;

            /// <summary>
            /// フォーマットタイプ
            /// </summary>
            public Define.FormatType FormatType 
            {
                get
                {
                    return this._FormatType;
                }
            }

            /// <summary>
            /// Starts as an empty string rather than null, so callers can read the format before
            /// anything has been set.
            /// </summary>
            private string _DateTimeFormat = string.Empty;

            /// <summary>
            /// 設定された日時タイプ
            /// </summary>
            public string DateTimeFormat
            {
                set
                {
                    this._DateTimeFormat = value;
                }
                get
                {
                    return this._DateTimeFormat;
                }
            }

            /// <summary>
            /// Protected so derived info classes can write it directly; as an enum field it starts
            /// at 0, which is ResultKind.None, until a result is assigned.
            /// </summary>
            protected ResultKind _Result;

            /// <summary>
            /// 判定結果
            /// </summary>
            public ResultKind Result
            {
                set
                {
                    this._Result = value;
                }
                get
                {
                    return this._Result;
                }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ObjectInfo( Define.FormatType type )
            {
                // The only place the format type is set; the date-time format and the result keep
                // their defaults until a caller sets them.
                this._FormatType = type;
            }
        }

        #region clsHistoricalWindowArgs

        /// <summary>
        /// 外部ファイル読み込み時の表示ウィンドウ用引数パッケージ
        /// </summary>
        public class HistoricalWindowArgs
        {
            #region プロパティ

            /// <summary>
            /// Each constructor creates a new LocationOfFile, so FileLocation is never null after
            /// construction and callers can set its members without checking.
            /// </summary>
            private LocationOfFile fileLocation;

            /// <summary>読み込むファイルの情報</summary>
            public LocationOfFile FileLocation
            {
                get { return fileLocation; }
                // The private setter lets only these constructors swap the whole object, but
                // callers can still change the members of the returned LocationOfFile.
                private set { fileLocation = value; }
            }

            #endregion

            #region コンストラクタ

            /// <summary>コンストラクタ</summary>
            public HistoricalWindowArgs()
            {
                // Leaves the path, address, connection and storage members at whatever defaults
                // LocationOfFile itself gives them.
                FileLocation = new LocationOfFile();
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="filePath">参照ファイル名</param>
            public HistoricalWindowArgs(string filePath)
            {
                FileLocation = new LocationOfFile();
                FileLocation.Path = filePath;
                // A path-only argument describes a file on this PC, so the address is the local
                // IP, the connection type is ETHER_DIRECT and the storage is PC.
                FileLocation.ServerAddress = LocationOfFile.LocalIP;
                FileLocation.ConnectionType = Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT;
                FileLocation.StorageMedium = Define.LOGGING_STORAGE_MEDIUM.PC;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="filePath">参照ファイル名</param>
            /// <param name="TargetHost">ホスト名</param>
            /// <param name="connectionType">接続形態</param>
            public HistoricalWindowArgs(string filePath, string TargetHost
                , Define.UNIT_CONNECTION_TYPE connectionType
                , CDZCnctData dzConnectData
                , CConnectCommonData connectCommonData
                , string dzConnectDataString
            )
            {
                FileLocation = new LocationOfFile();
                FileLocation.Path = filePath;
                FileLocation.ConnectionType = connectionType;
                // With a host and a connection type the file is always treated as held on a logger
                // unit, whatever the connection type is.
                FileLocation.StorageMedium = Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT;

                //ホストの指定がホスト文字列の場合は、ServerAddressにはIPAddressではなくHostNameとして保存する。
                System.Net.IPAddress ipAddress = null;
                // A null host clears both address members, so the location names no server at all.
                if (TargetHost == null)
                {
                    FileLocation.ServerAddress = null;
                    FileLocation.HostName = null;
                }
                else if (System.Net.IPAddress.TryParse(TargetHost, out ipAddress))
                {
                    FileLocation.ServerAddress = ipAddress;
                    FileLocation.HostName = null;
                }
                else
                {
                    FileLocation.ServerAddress = null;
                    FileLocation.HostName = TargetHost;
                }

                // Maps each family of connection types to the logging object it reaches; the
                // direct and IP-address variants of each family map to the same object, and the
                // three LCPU and three QCPU variants also include an other-station path.
                switch (connectionType)
                {
                    case Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                    case Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.LCPU;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                    case Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.QCPU;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.NZ2DL_UNIT;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.RCPU;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.RDL;
                        break;
                    case Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                    case Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                        FileLocation.SelectObject = Define.LOGGING_OBJECT.FX5CPU;
                        break;
                    // Ethernet機能内蔵CPU
                    case Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS:
                        // ECBS_IP_ADDRESS is handled on purpose but sets no SelectObject, so the
                        // location keeps whatever value LocationOfFile already held.
                        break;
                    case Define.UNIT_CONNECTION_TYPE.Unknown:
                    // Unknown and any value not listed above also leave SelectObject unchanged.
                    default:
                        break;
                }

                // The connection data objects and the connection string are stored as given,
                // without checks, for later use when the unit is contacted.
                FileLocation.DzConnectData = dzConnectData;
                FileLocation.ConnectString = dzConnectDataString;
                FileLocation.ConnectCommonData = connectCommonData;
            }

            #endregion
        }
        #endregion clsHistoricalWindowArgs
    }
}
