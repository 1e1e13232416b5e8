/*
 * Stores the viewer's per-user settings and connection parameters in the Windows registry, and
 * reads machine-wide installation and sizing data. Each public static getter or setter pairs one
 * key-path constant with one value name, then calls the protected helpers at the end of the class,
 * which work on Registry.CurrentUser or Registry.LocalMachine. Reads go through GetRegValue, which
 * throws when the key or value is missing. Most public getters catch that throw and return a fixed
 * fallback, so a fresh profile gets defaults instead of errors. Writes go through SetRegValue,
 * which creates the key path on demand and lets failures reach the caller. Connection structures
 * are saved one field per string value, named by position in the REG_NAME_OPENSTR and
 * REG_NAME_CONNECT_COMMON_DATAS tables, so each reader and its writer must use the same indices.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// レジストリへのアクセスクラス
    /// </summary>
    public class RegistryAccessor
    {
        #region 定数

        /// <summary>
        /// レジストリの接頭辞（SWnDNDUTLの Appへのパス）
        /// </summary>
        protected const string REG_HSDLUTIL_APP_PATH = "SOFTWARE\\MELVIRIX\\SWnDN-DLUTL";

        /// <summary>
        /// レジストリの接頭辞（SWnDNNVIEWERへのパス）
        /// </summary>
        protected const string REG_VIEWER_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER";

        /// <summary>
        /// レジストリの接頭辞（SWnDNNUTLへのパス）
        /// </summary>
        protected const string REG_HSDLUTIL_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDN-DLUTL\\DLUTL";

        /// <summary>
        /// レジストリの接頭辞（SWnDNLUTLへのパス）
        /// </summary>
        protected const string REG_LCPULUTIL_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDN-LLUTL";

        /// <summary>
        /// レジストリの接頭辞（SWnDNNDCUTLへのパス）
        /// </summary>
        protected const string REG_HSDCUTIL_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDNN-DCUTL";

        /// <summary>
        /// レジストリの接頭辞（SWnDNLUTLへのパス）
        /// </summary>
        protected const string REG_NZ2DLUTIL_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDN-NLUTL";

        /// <summary>
        /// レジストリの接頭辞（SWnDNLUTLへのパス）
        /// </summary>
        protected const string REG_RDLUTIL_TOP_PATH = "SOFTWARE\\MELVIRIX\\SWnDN-RDLUTL";

        /// <summary>
        /// データ診断Sの現バージョンへのパス
        /// </summary>
        protected const string REG_ECBS_CURRENTVERSION_TOP_PATH = "SOFTWARE\\MELVIRIX\\SW1DND-ECBS\\CurrentVersion";
        /// <summary>
        /// データ診断S RWR編の現バージョンへのパス
        /// </summary>
        protected const string REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH = "SOFTWARE\\MELVIRIX\\SW1DND-ECRDA\\RWR\\CurrentVersion";

        /// <summary>
        /// レジストリの(アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_APP = (REG_VIEWER_TOP_PATH + "\\App");

        /// <summary>
        /// レジストリの(バージョン情報)へのパス
        /// </summary>
        protected const string REG_PATH_CURRENTVERSION = (REG_VIEWER_TOP_PATH + "\\CurrentVersion");

        /// <summary>
        /// レジストリの(コンフィグ情報)へのパス
        /// </summary>
        protected const string REG_PATH_CONFIG = (REG_VIEWER_TOP_PATH + "\\Config");

        /// <summary>
        /// レジストリの(SWnDNDUTL アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_DLUTL_APP = (REG_HSDLUTIL_TOP_PATH + "\\App");

        /// <summary>
        /// レジストリの(SWnDNLUTL アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_LCPUUTL_APP = (REG_LCPULUTIL_TOP_PATH + "\\App");

        /// <summary>
        /// レジストリの(SWnDN-DCUTL 現バージョン情報)へのパス
        /// </summary>
        protected const string REG_PATH_DCUTL_CV = (REG_HSDCUTIL_TOP_PATH + "\\CurrentVersion");

        /// <summary>
        /// レジストリの(SWnDNLUTL アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_NZ2DLUTL_APP = (REG_NZ2DLUTIL_TOP_PATH + "\\NLUTL\\App");
        /// <summary>
        /// レジストリの(SWnDRDLUTL アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_RDLUTL_APP = (REG_RDLUTIL_TOP_PATH + "\\App");

        /// <summary>
        /// レジストリの(任意アプリケーション情報)へのパス
        /// </summary>
        protected const string REG_PATH_APP_SETTING = (REG_VIEWER_TOP_PATH + "\\AppSetting");

        /// <summary>
        /// レジストリの(PC情報)へのパス
        /// </summary>
        protected const string REG_PATH_R_SERIES_SETTING = (REG_VIEWER_TOP_PATH + "\\PC\\RSeries");
        /// <summary>
        /// Sibling of REG_PATH_R_SERIES_SETTING under the PC key. The per-object getters and
        /// setters below use this key only for LOGGING_OBJECT.FX5CPU, and use the R-series key for
        /// every other value, Unknown included.
        /// </summary>
        protected const string REG_PATH_FX5_SERIES_SETTING = (REG_VIEWER_TOP_PATH + "\\PC\\FX5Series");

        /// <summary>
        /// レジストリのPC情報へのパス
        /// </summary>
        protected const string REG_PATH_PC = (REG_VIEWER_TOP_PATH + "\\PC");

        /// <summary>
        /// レジストリの(印刷情報)へのパス
        /// </summary>
        protected const string REG_PATH_PRINT = (REG_VIEWER_TOP_PATH + "\\Print");

        /// <summary>
        /// レジストリの(トレンド情報)へのパス
        /// </summary>
        protected const string REG_PATH_TREND = (REG_VIEWER_TOP_PATH + "\\Trend");

        /// <summary>
        /// レジストリの(ローカルロギング最近使ったフォルダ情報)へのパス
        /// </summary>
        protected const string REG_PATH_RECENT_FOLDER = (REG_VIEWER_TOP_PATH + "\\RecentFolder");

        /// <summary>
        /// レジストリの(ローカルロギング最近使った表示設定情報)へのパス
        /// </summary>
        protected const string REG_PATH_RECENT_VIEWSETTING = (REG_VIEWER_TOP_PATH + "\\RecentViewSetting");

        /// <summary>
        /// レジストリの(Unit編集画面接続ポップアップ　最近使った選択情報)へのパス
        /// </summary>
        protected const string REG_PATH_RECENT_UNIT_FOLDER = (REG_VIEWER_TOP_PATH + "\\RecentUnitFolder");

        /// <summary>
        /// レジストリの(Unit編集画面接続ポップアップ　前回使用したパラメータ)へのパス
        /// </summary>
        protected const string REG_PATH_PREVIOUS_UNIT = (REG_VIEWER_TOP_PATH + "\\PreviousUnit");

        /// <summary>
        /// レジストリの(Unit編集画面接続ポップアップ　前回使用したパラメータ(CNCT情報))へのパス
        /// </summary>
        protected const string REG_PATH_PREVIOUS_UNIT_CNCT_DATA = (REG_VIEWER_TOP_PATH + "\\PreviousUnit" + "\\DZCnctData");

        /// <summary>
        /// レジストリの(Unit編集画面接続ポップアップ　前回使用したパラメータ(共有パラメータ情報))へのパス
        /// </summary>
        protected const string REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA = (REG_VIEWER_TOP_PATH + "\\PreviousUnit" + "\\ConnectCommonData");

        /// <summary>
        /// HomePageへの変数名
        /// </summary>
        protected const string REG_NAME_HOMEPAGE = "HomePage";

        /// <summary>
        /// コピーした設定ファイルのHomePageへの変数名
        /// </summary>
        protected const string REG_NAME_COPYED_HOMEPAGE = "CopyedHomePage";

        /// <summary>
        /// ファイルパスへの変数名
        /// </summary>
        protected const string REG_NAME_FILE_LOCATION = "File Location";

        /// <summary>
        /// マニュアルパスへの変数名
        /// </summary>
        protected const string REG_NAME_MANUAL_LOCATION = "ManualLocation";

        /// <summary>
        /// ツール名への変数名
        /// </summary>
        protected const string REG_NAME_TOOL = "ToolName";

        /// <summary>
        /// メジャーバージョンへの変数名
        /// </summary>
        protected const string REG_NAME_APP_MAJOR_VERSION = "MajorVersion";

        /// <summary>
        /// マイナーバージョンへの変数名
        /// </summary>
        protected const string REG_NAME_APP_MINOR_VERSION = "MinorVersion";

        /// <summary>
        /// 著作権情報への変数名
        /// </summary>
        protected const string REG_NAME_APP_COPYRIGHT = "Copyright";

        /// <summary>
        /// プロダクト名への変数名
        /// </summary>
        protected const string REG_NAME_APP_PRODUCT_NAME = "ProductName";

        /// <summary>
        /// グラフ表示信号数最大値への変数名
        /// </summary>
        protected const string REG_NAME_GRAPH_SHOW_SIGNAL_MAX = "GraphSignalNum";

        /// <summary>
        /// 信号の最大グループ数への変数名
        /// </summary>
        protected const string REG_NAME_GROUP_SIGNAL_MAX = "GroupSignalMax";

        /// <summary>
        /// グラフ表示最大点数への変数名
        /// </summary>
        protected const string REG_NAME_GRAPH_PLOT_MAX = "GraphPlotMax";

        /// <summary>
        /// グラフ表示最大点数（リアルタイムモニタ）への変数名
        /// </summary>
        protected const string REG_NAME_GRAPH_PLOT_MAX_REALTIME_MONITOR = "GraphPlotMaxRealTimeMonitor";

        /// <summary>
        /// MDI子ウィンドウ最大数への変数名
        /// </summary>
        protected const string REG_NAME_MDI_WIN_MAX = "MdiWinMax";

        /// <summary>
        /// ロギングウィンドウ最大数への変数名
        /// </summary>
        protected const string REG_NAME_REALTIME_WIN_MAX = "RealtimeWinMax";

        /// <summary>
        /// 履歴ウィンドウ最大数への変数名
        /// </summary>
        protected const string REG_NAME_HISTORICAL_WIN_MAX = "HistoricalWinMax";

        /// <summary>
        /// ロギングイベント保持最大数への変数名
        /// </summary>
        protected const string REG_NAME_REALTIME_EVENT_MAX = "RealtimeEventMax";

        /// <summary>
        /// リアルタイムモニタ画面数への変数
        /// </summary>
        protected const string REG_NAME_REALTIME_MONITOR_WIN_MAX = "RealtimeMonitorWinMax";

        /// <summary>
        /// インストールパスの変数名
        /// </summary>
        protected const string REG_NAME_INSTALL_PATH = "InstallPath";

        /// <summary>
        /// デフォルトの自局種別の変数名
        /// </summary>
        protected const string REG_NAME_DEFAULT_UNIT_CONNECTION_TYPE = "DefaultUnitConnectionType";

        /// <summary>
        /// デフォルトの自局IPアドレスの変数名
        /// </summary>
        protected const string REG_NAME_DEFAULT_UNIT_IP_ADDRESS = "DefaultUnitIPAddress";

        /// <summary>
        /// ナビゲーション表示の変数名
        /// </summary>
        protected const string REG_NAME_SHOW_NAVIGATION = "ShowNavigation";

        /// <summary>
        /// ナビゲーションペイン選択インデックス位置への変数名
        /// </summary>
        protected const string REG_NAME_CHOOSE_NAVIGATION_PANE = "ChooseNavigationPane";

        /// <summary>
        /// アプリケーションの表示位置への変数名(X座標)
        /// </summary>
        protected const string REG_NAME_APP_WIN_POS_X = "AppWinPositionX";

        /// <summary>
        /// アプリケーションの表示位置への変数名(Y座標)
        /// </summary>
        protected const string REG_NAME_APP_WIN_POS_Y = "AppWinPositionY";

        /// <summary>
        /// アプリケーションの最大化フラグへの変数名
        /// </summary>
        protected const string REG_NAME_IS_APP_MAXIMUM = "IsAppMaximum";

        /// <summary>
        /// MDIの最大化フラグへの変数名
        /// </summary>
        protected const string REG_NAME_IS_MDI_MAXIMUM = "IsMdiMaximum";

        /// <summary>
        /// アプリケーションのサイズへの変数名(幅)
        /// </summary>
        protected const string REG_NAME_APP_WIN_SIZE_W = "AppWinSizeW";

        /// <summary>
        /// アプリケーションのサイズへの変数名(高さ)
        /// </summary>
        protected const string REG_NAME_APP_WIN_SIZE_H = "AppWinSizeH";

        /// <summary>
        /// ローカルロギングビューでの開くダイアログ表示位置のパスへの変数名
        /// </summary>
        protected const string REG_NAME_LOCAL_LOGGING_OPEN_PATH = "LocalLoggingOpenPath";

        /// <summary>
        /// 画像の出力フォーマットへの変数名
        /// </summary>
        protected const string REG_NAME_IMAGE_FORMAT = "ImageFormat";

        /// <summary>
        /// 画像の出力先パスへの変数名
        /// </summary>
        protected const string REG_NAME_IMAGE_OUTPUT_PATH = "ImageOutputPath";

        /// <summary>
        /// CSVの出力先パスへの変数名
        /// </summary>
        protected const string REG_NAME_CSV_OUTPUT_PATH = "CsvOutputPath";

        /// <summary>
        /// テキストの出力先パスへの変数名
        /// </summary>
        protected const string REG_NAME_TXT_OUTPUT_PATH = "TxtOutputPath";

        /// <summary>
        /// ユニットタイプへの変数名
        /// </summary>
        protected const string REG_NAME_UNIT_TYPE = "UnitType";

        /// <summary>
        /// プロトコルタイプへの変数名
        /// </summary>
        protected const string REG_NAME_PROTCOL_TYPE = "ProtcolType";

        /// <summary>
        /// ホストアドレスへの変数名
        /// </summary>
        protected const string REG_NAME_HOST_ADDRESS = "HostAddress";

        /// <summary>
        /// タイムアウトへの変数名
        /// </summary>
        protected const string REG_NAME_TIMEOUT = "Timeout";

        /// <summary>
        /// リトライ回数への変数名
        /// </summary>
        protected const string REG_NAME_RETRY_COUNT = "RetryCount";

        /// <summary>
        /// I/O番号への変数名
        /// </summary>
        protected const string REG_NAME_IONUMBER = "IONumber";

        /// <summary>
        /// マルチ設定への変数名
        /// </summary>
        protected const string REG_NAME_MULTISETTING = "MultiSetting";

        /// <summary>
        /// ネットワークアダプタのポート番号への変数名
        /// </summary>
        protected const string REG_NAME_PORTNUMBER = "PortNumber";

        /// <summary>
        /// ボーレートへの変数名
        /// </summary>
        protected const string REG_NAME_BAUDRATE = "BaudRate";

        /// <summary>
        /// グラフ背景色への変数名
        /// </summary>
        protected const string REG_NAME_GRAPH_BACKGROUND_COLOR = "GraphBackgroundColor";

        /// <summary>
        /// グラフタテヨコ表示色への変数名
        /// </summary>
        protected const string REG_NAME_GRAPH_GRID_COLOR = "GraphGridColor";

        /// <summary>
        /// トリガーオンマーク表示色への変数名
        /// </summary>
        protected const string REG_NAME_TRIGGER_ON_COLOR = "TriggerOnColor";

        /// <summary>
        /// トリガーオフマーク表示色への変数名
        /// </summary>
        protected const string REG_NAME_TRIGGER_OFF_COLOR = "TriggerOffColor";

        /// <summary>
        /// エラーマーク表示色への変数名
        /// </summary>
        protected const string REG_NAME_ERROR_DETECTION_COLOR = "ErrorDetectionColor";

        /// <summary>
        /// カラー印刷モードへの変数名
        /// </summary>
        protected const string REG_NAME_COLOR_PRINT_MODE = "ColorPrintMode";

        /// <summary>
        /// 黒背景印刷モードへの変数名
        /// </summary>
        protected const string REG_NAME_COLOR_REVERSE_MODE = "ColorReversetMode";

        /// <summary>
        /// 印刷時の上マージンへの変数名
        /// </summary>
        protected const string REG_NAME_MARGIN_TOP = "MarginTop";

        /// <summary>
        /// 印刷時の下マージンへの変数名
        /// </summary>
        protected const string REG_NAME_MARGIN_BOTTOM = "MarginBottom";

        /// <summary>
        /// 印刷時の左マージンへの変数名
        /// </summary>
        protected const string REG_NAME_MARGIN_LEFT = "MarginLeft";

        /// <summary>
        /// 印刷時の右マージンへの変数名
        /// </summary>
        protected const string REG_NAME_MARGIN_RIGHT = "MarginRight";

        /// <summary>
        /// ヘッダ出力への変数名
        /// </summary>
        protected const string REG_NAME_IS_PRINT_HEADER = "IsPrintHeader";

        /// <summary>
        /// フッタ出力への変数名
        /// </summary>
        protected const string REG_NAME_IS_PRINT_FOOTER = "IsPrinFooter";

        /// <summary>
        /// ロギングデータ一覧出力への変数名
        /// </summary>
        protected const string REG_NAME_IS_LOGGING_DATA_LIST = "IsPrintLoggingDataList";

        /// <summary>
        /// 最大値最小値出力への変数名
        /// </summary>
        protected const string REG_NAME_IS_PRINT_MAX_MIN_IN_LIST = "IsPrintMaxMinInList";

        /// <summary>
        /// デフォルトの接続先ユニットタイプの変数名
        /// </summary>
        protected const string REG_NAME_DEFAULT_UNIT_Type = "DefaultUnitType";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder1)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH1 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder1";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder2)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH2 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder2";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder3)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH3 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder3";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder4)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH4 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder4";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder5)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH5 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder5";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder6)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH6 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder6";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder7)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH7 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder7";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder8)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH8 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder8";

        /// <summary>
        /// SWnDNNVIEWERのLCPU最近使ったフォルダ情報(Folder9)
        /// </summary>
        protected const string REG_VIEWER_LCPU_FOLDER_PATH9 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder9";

        /// <summary>
        /// DzDefine.vbのDZDEF_REGKEY_RCPU_CNCTINFOの値
        /// </summary>
        protected const string DZDEF_REGKEY_RCPU_CNCTINFO = "RCPUCnctInfo";

        /// <summary>
        /// GXワークス３で前回使用したCnct情報の取得パス
        /// </summary>
        protected const string REG_PATH_GXWORKS3_RECEIVECNCTINFO = "GXWorks3ReceiveCnctInfo";

        /// <summary>
        /// GXワークス3で前回使用したリトライ回数の取得パス
        /// </summary>
        protected const string REG_PATH_GXWORKS3_RECEIVERETRYCOUNT = "GXWorks3ReceiveRetryCount";

        /// <summary>
        /// GXワークス３で選択しているCPUの情報の取得パス
        /// </summary>
        protected const string REG_PATH_GXWORKS3_RECEIVEMULTICPUINFO = "GXWorks3ReceiveMultiCPUInfo";


        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder1)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH1 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder1_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder2)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH2 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder2_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder3)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH3 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder3_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder4)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH4 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder4_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder5)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH5 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder5_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder6)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH6 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder6_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder7)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH7 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder7_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder8)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH8 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder8_ConnectCommonData";

        /// <summary>
        /// SWnDNNVIEWERのフォルダ選択(Folder9)の共有パラメータ情報
        /// </summary>
        protected const string REG_VIEWER_FOLDER_CONNECT_COMMON_DATA_PATH9 = "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder9_ConnectCommonData";

        /// <summary>
        /// オンラインロギング用ファイルパス変数名
        /// </summary>
        protected const string REG_NAME_ONLINE_LOGGING_SAVE_PATH = "OnlineLoggingSavePath";

        /// <summary>
        /// 前回使用した文字コードの変数名
        /// </summary>
        protected const string REG_NAME_PREVIOUS_CODEPAGE = "PreviousCodePage";

        /// <summary>
        /// 接続情報
        /// </summary>
        protected const string REG_NAME_CONNECTION_STRING = "ConnectionString";

        /// <summary>
        /// 計測対象の選択
        /// </summary>
        protected const string REG_NAME_SELECT_OBJECT = "SelectObject";

        /// <summary>
        /// 描画にOpenGLを使用する
        /// </summary>
        protected const string REG_NAME_DRAW_OPEN_GL = "DrawOpenGL";

        /// <summary>
        /// インストール時URIフォルダ選択変数名
        /// </summary>
        protected const string REG_NAME_SNAPSHOT_PATH_1 = "SnapshotPath01";

        /// <summary>
        /// インストール時URIフォルダ選択変数名
        /// </summary>
        protected const string REG_NAME_SNAPSHOT_PATH_2 = "SnapshotPath02";

        /// <summary>
        /// インストール時URIフォルダ選択変数名
        /// </summary>
        protected const string REG_NAME_SNAPSHOT_PATH_3 = "SnapshotPath03";

        /// <summary>
        /// インストール時URIフォルダ選択変数名
        /// </summary>
        protected const string REG_NAME_SNAPSHOT_PATH_4 = "SnapshotPath04";

        /// <summary>
        /// レジストリの(SWnDNNVIEWERのフォルダ選択変数名)へのパス
        /// </summary>
        protected static string[] REG_NAME_FOLDER =
            {"Folder1", "Folder2", "Folder3", "Folder4", "Folder5", "Folder6", "Folder7", "Folder8", "Folder9"};

        /// <summary>
        /// RecentUnitFolderOpenStr用の値
        /// </summary>
        protected static string[] REG_NAME_OPENSTR =
            {"lStructSize", "lNetworkNumber", "lStationNumber", "lUnitNumber", "lConnectUnitNumber",
            "lIONumber", "lCpuType", "lUnitType", "lPacketType", "lProtocolType", "lPortNumber",
            "lBaudRate", "lDataBits", "lParity", "lStopBits", "lControl", "szHostAddress",
            "lCpuTimeOut", "lTimeOut", "lBufferSize", "lSumCheck", "lpwDeviceSet",
            "lSourceNetworkNumber", "lSourceStationNumber", "lDestinationPortNumber",
            "lDestinationIONumber", "lConnectChannelNumber", "lMultiDropChannelNumber", "lThroughNetworkType",
            "lIntelligentPreferenceBit", "lDidPropertyBit", "lDsidPropertyBit", "szConnectString",
            "lMultiSetting", "lRetryCount"};

        /// <summary>
        /// RecentUnitFolderConnectCommonData用の値
        /// </summary>
        protected static string[] REG_NAME_CONNECT_COMMON_DATAS =
            {"wCpuSeries", "wAboutCpuType", "wCompIF",
            "lPortType", "lMacMode", "lCompCom", "lCompBoard", "lCompBaudRate", "lCompSSCChNo",
            "lCompNetwork", "lCompStation", "lEtherPrtcl", "lBoardType", "wPCIF", "lCpuMode",
            "lPCNetwork", "lPCStation", "wPCUnit", "lPCParity", "bPCSumCheck", "lPCIPAddrType",
            "lIPAddr1", "lIPAddr2", "lIPAddr3", "lIPAddr4", "szHost", "lPortNo", "lEtherPortType",
            "lEtherNetNo", "lEtherStaNo", "lParamCnv", "lA6TELCnv", "wNetKind", "wNetKind2",
            "lNetStartIO", "lNetStartIO2", "lNetNetwork", "lNetStation", "lNet2Network", "lNet2Station",
            "lMultiCpuStatus", "lMultiCpuNum", "lTimeSelfSta", "lDlgOpenMode", "lRetryTimes", "lGotMode",
            "lSerialSetupParity", "lSerialSetupDataBits", "lSerialSetupStopBits", "lEtherTimeout",
            "lRedundantCpuStatus", "lRedundantCpuMode", "lGOTF900TransparentMode", "lGOT1000TransparentMode",
            "lGOT1000TransparentMode_FX"};

        /// <summary>
        /// RecentUnitFolderOpenStrのパス
        /// </summary>
        protected static string[] REG_NAME_OPENSTR_PATH =
            {"SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder1",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder2",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder3",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder4",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder5",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder6",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder7",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder8",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder9"
            };

        /// <summary>
        /// RecentUnitFolderConnectCommonDataのフォルダ名
        /// </summary>
        protected static string[] REG_NAME_FOLDER_CONNECT_COMMON_DATA =
            {"Folder1_ConnectCommonData", "Folder2_ConnectCommonData", "Folder3_ConnectCommonData",
            "Folder4_ConnectCommonData", "Folder5_ConnectCommonData", "Folder6_ConnectCommonData",
            "Folder7_ConnectCommonData", "Folder8_ConnectCommonData", "Folder9_ConnectCommonData"};

        /// <summary>
        /// RecentUnitFolderConnectCommonDataのパス
        /// </summary>
        protected static string[] REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH =
            {"SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder1_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder2_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder3_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder4_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder5_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder6_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder7_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder8_ConnectCommonData",
            "SOFTWARE\\MELVIRIX\\SWnDNN-VIEWER\\RecentUnitFolder\\Folder9_ConnectCommonData"
            };

        /// <summary>
        /// ユーザー作成色の変数名
        /// </summary>
        protected static string[] REG_NAME_USER_CREATE_COLOR =
            {"UserCreateColor1", "UserCreateColor2", "UserCreateColor3", "UserCreateColor4", "UserCreateColor5", "UserCreateColor6", "UserCreateColor7", "UserCreateColor8",
             "UserCreateColor9", "UserCreateColor10", "UserCreateColor11", "UserCreateColor12", "UserCreateColor13", "UserCreateColor14", "UserCreateColor15", "UserCreateColor16"};

        /// <summary>
        /// ツールバー表示設定情報
        /// </summary>
        protected static string REG_NAME_TOOLBAR_STANDARD = "StandardToolbarVisbled";
        /// <summary>
        /// Like the standard-toolbar name just above, each of these value names holds a DWORD
        /// written as 1 or 0 by Convert.ToInt32(bool). The matching getters treat any non-zero
        /// number as visible, and also treat a missing value as visible. The strings are the stored
        /// value names, so editing one makes earlier saved choices unreachable and the toolbar
        /// falls back to visible.
        /// </summary>
        protected static string REG_NAME_TOOLBAR_ONLINE = "OnlineToolbarVisbled";
        /// <summary>
        /// Read by GetOnlineToolbarVisibled and written by SetOnlineToolbarVisibled under the
        /// AppSetting key.
        /// </summary>
        protected static string REG_NAME_TOOLBAR_GRAPH_OPE = "GraphOpeToolbarVisbled";
        /// <summary>
        /// Read by GetGraphOpeToolbarVisibled and written by SetGraphOpeToolbarVisibled, using the
        /// same 1/0 encoding as the other toolbar flags.
        /// </summary>
        protected static string REG_NAME_TOOLBAR_GRAPH_VIEW = "GraphViewToolbarVisbled";
        /// <summary>
        /// Read by GetGraphViewToolbarVisibled and written by SetGraphViewToolbarVisibled under
        /// AppSetting.
        /// </summary>
        protected static string REG_NAME_TOOLBAR_EVENT = "EventToolbarVisbled";
        /// <summary>
        /// Used by the window-toolbar pair near the end of the region, GetWindowToolbarVisibled and
        /// SetWindowToolbarVisibled, which sit after the other toolbar setters but follow the same
        /// rules.
        /// </summary>
        protected static string REG_NAME_TOOLBAR_WINDOW = "WindowToolbarVisbled";

        /// <summary>
        /// 使用言語への変数名
        /// </summary>
        protected static string REG_NAME_LANGUAGE_ID = "LanguageID";

        /// <summary>
        /// 文字コードへの変数名
        /// </summary>
        protected static string REG_NAME_ENCODING = "Encoding";

        /// <summary>
        /// PreviousUnit情報への変数名
        /// </summary>
        protected static string REG_NAME_PREVIOUS_UNIT = "PreviousUnit";

        /// <summary>
        /// ConnectCommonData情報への変数名
        /// </summary>
        protected static string REG_NAME_CONNECT_COMMON_DATA = "ConnectCommonData";

        #endregion

        #region 前回使用したパラメータへのアクセス

        /// <summary>
        /// Removes the whole PreviousUnit key under REG_VIEWER_TOP_PATH, with its values and its
        /// DZCnctData and ConnectCommonData subkeys. After this call every previous-unit getter in
        /// this region falls back to its default (Unknown, an empty string, or null). A missing
        /// PreviousUnit key, or any other failure, is swallowed by DeleteCurrentUserRegKeyTree, so
        /// the call is safe to repeat.
        /// </summary>
        public static void DeletePreviousUnit()
        {
            RegistryAccessor.DeleteCurrentUserRegKeyTree(REG_VIEWER_TOP_PATH, REG_NAME_PREVIOUS_UNIT);
        }

        /// <summary>
        /// Reads the last selected logging object as a DWORD from the PreviousUnit key and casts it
        /// to the enum. The cast does not check that the number is a defined member, so whatever
        /// integer SetSelectObjectPreviousUnit stored comes back as is, even one the enum does not
        /// name.
        /// </summary>
        public static Define.LOGGING_OBJECT GetSelectObjectPreviousUnit()
        {
            try
            {
                return (Define.LOGGING_OBJECT)GetCurrentUserRegValueDword(REG_PATH_PREVIOUS_UNIT, REG_NAME_SELECT_OBJECT);
            }
            catch
            {
                // Reached when the PreviousUnit key or the SelectObject value is missing, or when
                // the stored data cannot be converted to Int32. Callers can therefore test for
                // Unknown to mean that no previous selection is available.
                return Define.LOGGING_OBJECT.Unknown;
            }
        }

        /// <summary>
        /// Same pattern as GetSelectObjectPreviousUnit, applied to the UnitType value under
        /// PreviousUnit. The stored integer is cast straight to UNIT_CONNECTION_TYPE, with none of
        /// the code table used by GetDefaultUnitConnectionType.
        /// </summary>
        public static Define.UNIT_CONNECTION_TYPE GetUnitTypePreviousUnit()
        {
            try
            {
                return (Define.UNIT_CONNECTION_TYPE)GetCurrentUserRegValueDword(REG_PATH_PREVIOUS_UNIT, REG_NAME_UNIT_TYPE);
            }
            catch
            {
                // A missing or unconvertible value yields Unknown. This keeps the previous-unit
                // type separate from the AppSetting default, which falls back to IP_ADDRESS
                // instead.
                return Define.UNIT_CONNECTION_TYPE.Unknown;
            }
        }

        /// <summary>
        /// Returns the last host address saved under PreviousUnit, as text. An empty string means
        /// none is saved or it could not be read, so callers cannot tell an absent value from one
        /// saved as empty.
        /// </summary>
        public static string GetHostAddressPreviousUnit()
        {
            try
            {
                // The helper converts whatever registry type is stored into text with
                // Convert.ToString, so even a DWORD placed under this name comes back as its
                // decimal digits.
                return GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT, REG_NAME_HOST_ADDRESS);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds a CDZCnctData from the string values that SetCnctDataPreviousUnit writes under
        /// PreviousUnit\DZCnctData, parsing each numeric field with Convert.ToInt32. Every field
        /// except the multi setting and the retry count is mandatory. One missing or non-numeric
        /// value abandons the read and the method returns null, so callers must check the result
        /// before using it.
        /// </summary>
        public static CDZCnctData GetCnctDataPreviousUnit()
        {
            // A new object is created for each call and returned only on success. A read that
            // fails partway therefore never reaches the caller; the partly filled instance is
            // simply dropped when null is returned.
            CDZCnctData stCnct = new CDZCnctData();
            try
            {
                // REG_NAME_OPENSTR indices line up with the field names: index 0 is lStructSize, 5
                // is lIONumber and 16 is szHostAddress. An empty string under a numeric name makes
                // Convert.ToInt32 throw FormatException, and the outer catch turns that into null.
                stCnct.lStructSize = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[0]));
                stCnct.lNetworkNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[1]));
                stCnct.lStationNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[2]));
                stCnct.lUnitNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[3]));
                stCnct.lConnectUnitNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[4]));
                stCnct.lIONumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[5]));
                stCnct.lCpuType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[6]));
                stCnct.lUnitType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[7]));
                stCnct.lPacketType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[8]));
                stCnct.lProtocolType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[9]));
                stCnct.lPortNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[10]));
                stCnct.lBaudRate = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[11]));
                stCnct.lDataBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[12]));
                stCnct.lParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[13]));
                stCnct.lStopBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[14]));
                stCnct.lControl = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[15]));
                // The host address is the only text field in this structure and is taken exactly
                // as stored. An empty host address is therefore accepted here, whereas an empty
                // numeric field would end the read.
                stCnct.szHostAddress = GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[16]);
                stCnct.lCpuTimeOut = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[17]));
                stCnct.lTimeOut = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[18]));
                stCnct.lBufferSize = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[19]));
                stCnct.lSumCheck = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[20]));
                // Index 21 is skipped between lSumCheck and lSourceNetworkNumber. The writer
                // stores only an empty string under that name, and Convert.ToInt32 would throw
                // FormatException on it. Index 32, the connect string, is not part of this read;
                // for the previous unit that text is kept in the ConnectionString value of the
                // PreviousUnit key instead.
                stCnct.lSourceNetworkNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[22]));
                stCnct.lSourceStationNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[23]));
                stCnct.lDestinationPortNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[24]));
                stCnct.lDestinationIONumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[25]));
                stCnct.lConnectChannelNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[26]));
                stCnct.lMultiDropChannelNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[27]));
                stCnct.lThroughNetworkType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[28]));
                stCnct.lIntelligentPreferenceBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[29]));
                stCnct.lDidPropertyBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[30]));
                stCnct.lDsidPropertyBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[31]));
                // The multi setting and the retry count each get their own inner try, so a
                // DZCnctData key saved without them still produces a structure. When either value
                // is absent, that field keeps whatever the CDZCnctData constructor set, and the
                // method still returns the object.
                try
                {
                    stCnct.lMultiSetting = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[33]));
                }
                catch
                {
                    // MULTI設定の登録は無い場合があるので未設定の場合は無視する
                }
                // Second optional field, handled independently of the first: a missing retry count
                // does not discard a multi setting that was read successfully just before.
                try
                {
                    stCnct.lRetryCount = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[34]));
                }
                catch
                {
                    // リトライ回数の登録は無い場合があるので未設定の場合は無視する
                }
            }
            catch
            {
                // Reached when the DZCnctData key is absent, when any mandatory value is missing,
                // or when a number fails to parse or exceeds the Int32 range. For example, a
                // stored lTimeOut of "5000x" ends here and the caller receives null.
                return null;
            }
            return stCnct;
        }

        /// <summary>
        /// Reads the ConnectionString value kept directly under PreviousUnit, not inside
        /// DZCnctData. A missing key or value returns an empty string instead of throwing.
        /// </summary>
        public static string GetConnectionStringPreviousUnit()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT, REG_NAME_CONNECTION_STRING);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores the enum's underlying integer as a DWORD under PreviousUnit;
        /// GetSelectObjectPreviousUnit casts it back. The PreviousUnit key is created if needed,
        /// because SetRegValue opens it with CreateSubKey.
        /// </summary>
        public static void SetSelectObjectPreviousUnit(Define.LOGGING_OBJECT selectObject)
        {
            SetCurrentUserRegValueDword(REG_PATH_PREVIOUS_UNIT, REG_NAME_SELECT_OBJECT, (int)selectObject);
        }

        /// <summary>
        /// Stores the unit type's underlying integer, with no translation table. This differs from
        /// SetDefaultUnitConnectionType, which encodes types as fixed codes.
        /// </summary>
        public static void SetUnitTypePreviousUnit(Define.UNIT_CONNECTION_TYPE unitType)
        {
            SetCurrentUserRegValueDword(REG_PATH_PREVIOUS_UNIT, REG_NAME_UNIT_TYPE, (int)unitType);
        }

        /// <summary>
        /// Written as REG_SZ. Any exception from the registry write, such as a denied key, reaches
        /// the caller, because the setters here have no catch.
        /// </summary>
        public static void SetHostAddressPreviousUnit(string hostAddress)
        {
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT, REG_NAME_HOST_ADDRESS, hostAddress);
        }

        /// <summary>
        /// Writes each CDZCnctData field as decimal text under PreviousUnit\DZCnctData, using the
        /// same REG_NAME_OPENSTR indices that GetCnctDataPreviousUnit reads back. The values are
        /// written one at a time with no rollback, so an exception partway leaves new values for
        /// the early fields and old values for the later ones.
        /// </summary>
        public static void SetCnctDataPreviousUnit(CDZCnctData cnctData)
        {
            // The cast to object forces a plain reference comparison, so no == operator that
            // CDZCnctData may declare takes part. A null argument writes nothing, and whatever was
            // saved before stays in place.
            if ((object)cnctData == null)
            {
                return;
            }

            // Convert.ToString gives the decimal text of each Int32 field, for example 5000
            // becomes "5000". Convert.ToInt32 in the reader parses that text back to the same
            // number.
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[0], Convert.ToString(cnctData.lStructSize));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[1], Convert.ToString(cnctData.lNetworkNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[2], Convert.ToString(cnctData.lStationNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[3], Convert.ToString(cnctData.lUnitNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[4], Convert.ToString(cnctData.lConnectUnitNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[5], Convert.ToString(cnctData.lIONumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[6], Convert.ToString(cnctData.lCpuType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[7], Convert.ToString(cnctData.lUnitType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[8], Convert.ToString(cnctData.lPacketType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[9], Convert.ToString(cnctData.lProtocolType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[10], Convert.ToString(cnctData.lPortNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[11], Convert.ToString(cnctData.lBaudRate));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[12], Convert.ToString(cnctData.lDataBits));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[13], Convert.ToString(cnctData.lParity));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[14], Convert.ToString(cnctData.lStopBits));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[15], Convert.ToString(cnctData.lControl));
            // A null host address is replaced by an empty string, because RegistryKey.SetValue
            // throws ArgumentNullException for null data. This also guarantees the name exists, so
            // the reader's mandatory host-address read does not fail for lack of it.
            if (cnctData.szHostAddress != null)
            {
                SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[16], cnctData.szHostAddress);
            }
            else
            {
                SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[16], string.Empty);
            }
            // From here the numeric fields continue in REG_NAME_OPENSTR order; each index must
            // stay in step with the matching line in GetCnctDataPreviousUnit and
            // GetRecentUnitFolderOpenStr.
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[17], Convert.ToString(cnctData.lCpuTimeOut));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[18], Convert.ToString(cnctData.lTimeOut));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[19], Convert.ToString(cnctData.lBufferSize));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[20], Convert.ToString(cnctData.lSumCheck));
            // Index 21 always receives an empty string. GetCnctDataPreviousUnit never reads this
            // name, so no field of the structure is saved here.
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[21], string.Empty);
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[22], Convert.ToString(cnctData.lSourceNetworkNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[23], Convert.ToString(cnctData.lSourceStationNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[24], Convert.ToString(cnctData.lDestinationPortNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[25], Convert.ToString(cnctData.lDestinationIONumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[26], Convert.ToString(cnctData.lConnectChannelNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[27], Convert.ToString(cnctData.lMultiDropChannelNumber));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[28], Convert.ToString(cnctData.lThroughNetworkType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[29], Convert.ToString(cnctData.lIntelligentPreferenceBit));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[30], Convert.ToString(cnctData.lDidPropertyBit));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[31], Convert.ToString(cnctData.lDsidPropertyBit));
            // The multi setting and the retry count are always written here, even though the
            // reader tolerates their absence. Keys saved by this method therefore always carry
            // both values, and only older or foreign keys can lack them.
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[33], Convert.ToString(cnctData.lMultiSetting));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CNCT_DATA, REG_NAME_OPENSTR[34], Convert.ToString(cnctData.lRetryCount));
        }

        /// <summary>
        /// Writes the connection string next to the other PreviousUnit values, where
        /// GetConnectionStringPreviousUnit looks for it. It is stored separately from the
        /// DZCnctData subkey.
        /// </summary>
        public static void SetConnectionStringPreviousUnit(string connectionString)
        {
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT, REG_NAME_CONNECTION_STRING, connectionString);
        }

        /// <summary>
        /// Reads CConnectCommonData from PreviousUnit\ConnectCommonData, as the counterpart of
        /// SetConnectCommonDataPreviousUnit. All 55 names in REG_NAME_CONNECT_COMMON_DATAS are
        /// mandatory and none is optional, so any single missing or bad value returns null instead
        /// of a partial structure.
        /// </summary>
        public static CConnectCommonData GetConnectCommonDataPreviousUnit()
        {
            // A fresh instance is created for each call, so a failed read leaves nothing
            // half-filled that the caller could see.
            CConnectCommonData ccd = new CConnectCommonData();
            try
            {
                // Fields prefixed w are parsed with Convert.ToUInt16. A stored "-1" or "70000"
                // throws OverflowException, and the whole read ends in null. Fields prefixed l use
                // the full Int32 range.
                ccd.wCpuSeries = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[0]));
                ccd.wAboutCpuType = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[1]));
                ccd.wCompIF = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[2]));
                ccd.lPortType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[3]));
                ccd.lMacMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[4]));
                ccd.lCompCom = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[5]));
                ccd.lCompBoard = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[6]));
                ccd.lCompBaudRate = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[7]));
                ccd.lCompSSCChNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[8]));
                ccd.lCompNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[9]));
                ccd.lCompStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[10]));
                ccd.lEtherPrtcl = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[11]));
                ccd.lBoardType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[12]));
                // wPCIF, wPCUnit, wNetKind and wNetKind2 are the other UInt16 fields, with the
                // same 0 to 65535 limit as wCpuSeries.
                ccd.wPCIF = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[13]));
                ccd.lCpuMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[14]));
                ccd.lPCNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[15]));
                ccd.lPCStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[16]));
                ccd.wPCUnit = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[17]));
                ccd.lPCParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[18]));
                // bPCSumCheck is read with Convert.ToInt32 like the l fields, so its stored text
                // must be numeric.
                ccd.bPCSumCheck = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[19]));
                ccd.lPCIPAddrType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[20]));
                ccd.lIPAddr1 = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[21]));
                ccd.lIPAddr2 = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[22]));
                ccd.lIPAddr3 = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[23]));
                ccd.lIPAddr4 = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[24]));
                // szHost is the one text field of this structure and is taken verbatim; every
                // other entry must parse as a number.
                ccd.szHost = GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[25]);
                ccd.lPortNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[26]));
                ccd.lEtherPortType = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[27]));
                ccd.lEtherNetNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[28]));
                ccd.lEtherStaNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[29]));
                ccd.lParamCnv = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[30]));
                ccd.lA6TELCnv = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[31]));
                ccd.wNetKind = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[32]));
                ccd.wNetKind2 = Convert.ToUInt16(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[33]));
                ccd.lNetStartIO = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[34]));
                ccd.lNetStartIO2 = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[35]));
                ccd.lNetNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[36]));
                ccd.lNetStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[37]));
                ccd.lNet2Network = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[38]));
                ccd.lNet2Station = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[39]));
                // The multi-CPU, redundant-CPU and transparent-mode entries that follow are as
                // mandatory as the earlier ones; a key written before they existed would make this
                // method return null.
                ccd.lMultiCpuStatus = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[40]));
                ccd.lMultiCpuNum = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[41]));
                ccd.lTimeSelfSta = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[42]));
                ccd.lDlgOpenMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[43]));
                ccd.lRetryTimes = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[44]));
                ccd.lGotMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[45]));
                ccd.lSerialSetupParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[46]));
                ccd.lSerialSetupDataBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[47]));
                ccd.lSerialSetupStopBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[48]));
                ccd.lEtherTimeout = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[49]));
                ccd.lRedundantCpuStatus = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[50]));
                ccd.lRedundantCpuMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[51]));
                ccd.lGOTF900TransparentMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[52]));
                ccd.lGOT1000TransparentMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[53]));
                ccd.lGOT1000TransparentMode_FX = Convert.ToInt32(GetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[54]));
            }
            catch
            {
                // Reached when the ConnectCommonData key is missing, a value is absent, a value is
                // not numeric, or a number is out of range for its field type.
                return null;
            }
            return ccd;
        }

        /// <summary>
        /// Writes all 55 CConnectCommonData fields as text under PreviousUnit\ConnectCommonData, in
        /// REG_NAME_CONNECT_COMMON_DATAS order, or clears the saved data when given null. As with
        /// the DZCnctData writer, the writes are sequential with no rollback.
        /// </summary>
        public static void SetConnectCommonDataPreviousUnit(CConnectCommonData connectCommonData)
        {
            if ((object)connectCommonData == null)
            {
                // A null argument removes the ConnectCommonData subkey tree below PreviousUnit, so
                // a later GetConnectCommonDataPreviousUnit returns null. If the subkey or
                // PreviousUnit does not exist, the exception is swallowed and nothing changes.
                DeleteCurrentUserRegKeyTree(REG_PATH_PREVIOUS_UNIT, REG_NAME_CONNECT_COMMON_DATA);
                return;
            }

            // Unsigned 16-bit fields round-trip through text: a wCpuSeries of 3 is written as "3"
            // and read back with Convert.ToUInt16. Indices here must match the reader one for one.
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[0], Convert.ToString(connectCommonData.wCpuSeries));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[1], Convert.ToString(connectCommonData.wAboutCpuType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[2], Convert.ToString(connectCommonData.wCompIF));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[3], Convert.ToString(connectCommonData.lPortType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[4], Convert.ToString(connectCommonData.lMacMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[5], Convert.ToString(connectCommonData.lCompCom));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[6], Convert.ToString(connectCommonData.lCompBoard));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[7], Convert.ToString(connectCommonData.lCompBaudRate));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[8], Convert.ToString(connectCommonData.lCompSSCChNo));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[9], Convert.ToString(connectCommonData.lCompNetwork));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[10], Convert.ToString(connectCommonData.lCompStation));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[11], Convert.ToString(connectCommonData.lEtherPrtcl));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[12], Convert.ToString(connectCommonData.lBoardType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[13], Convert.ToString(connectCommonData.wPCIF));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[14], Convert.ToString(connectCommonData.lCpuMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[15], Convert.ToString(connectCommonData.lPCNetwork));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[16], Convert.ToString(connectCommonData.lPCStation));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[17], Convert.ToString(connectCommonData.wPCUnit));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[18], Convert.ToString(connectCommonData.lPCParity));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[19], Convert.ToString(connectCommonData.bPCSumCheck));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[20], Convert.ToString(connectCommonData.lPCIPAddrType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[21], Convert.ToString(connectCommonData.lIPAddr1));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[22], Convert.ToString(connectCommonData.lIPAddr2));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[23], Convert.ToString(connectCommonData.lIPAddr3));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[24], Convert.ToString(connectCommonData.lIPAddr4));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[25], Convert.ToString(connectCommonData.szHost));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[26], Convert.ToString(connectCommonData.lPortNo));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[27], Convert.ToString(connectCommonData.lEtherPortType));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[28], Convert.ToString(connectCommonData.lEtherNetNo));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[29], Convert.ToString(connectCommonData.lEtherStaNo));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[30], Convert.ToString(connectCommonData.lParamCnv));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[31], Convert.ToString(connectCommonData.lA6TELCnv));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[32], Convert.ToString(connectCommonData.wNetKind));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[33], Convert.ToString(connectCommonData.wNetKind2));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[34], Convert.ToString(connectCommonData.lNetStartIO));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[35], Convert.ToString(connectCommonData.lNetStartIO2));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[36], Convert.ToString(connectCommonData.lNetNetwork));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[37], Convert.ToString(connectCommonData.lNetStation));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[38], Convert.ToString(connectCommonData.lNet2Network));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[39], Convert.ToString(connectCommonData.lNet2Station));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[40], Convert.ToString(connectCommonData.lMultiCpuStatus));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[41], Convert.ToString(connectCommonData.lMultiCpuNum));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[42], Convert.ToString(connectCommonData.lTimeSelfSta));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[43], Convert.ToString(connectCommonData.lDlgOpenMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[44], Convert.ToString(connectCommonData.lRetryTimes));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[45], Convert.ToString(connectCommonData.lGotMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[46], Convert.ToString(connectCommonData.lSerialSetupParity));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[47], Convert.ToString(connectCommonData.lSerialSetupDataBits));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[48], Convert.ToString(connectCommonData.lSerialSetupStopBits));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[49], Convert.ToString(connectCommonData.lEtherTimeout));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[50], Convert.ToString(connectCommonData.lRedundantCpuStatus));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[51], Convert.ToString(connectCommonData.lRedundantCpuMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[52], Convert.ToString(connectCommonData.lGOTF900TransparentMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[53], Convert.ToString(connectCommonData.lGOT1000TransparentMode));
            SetCurrentUserRegValueString(REG_PATH_PREVIOUS_UNIT_CONNECT_COMMON_DATA, REG_NAME_CONNECT_COMMON_DATAS[54], Convert.ToString(connectCommonData.lGOT1000TransparentMode_FX));
        }
        #endregion

        #region Unit編集画面接続ポップアップ最近使ったパラメータへのアクセス

        /// <summary>
        /// Translates the stored DWORD into a connection type through a code table shared with
        /// SetDefaultUnitConnectionType. The codes 0, 8, 9, 12, 13, 14 and 15 map to specific
        /// types. Code 1, any other number, and a missing value all return IP_ADDRESS. For example,
        /// a stored 13 returns HSDC_IP_ADDRESS and a stored 2 returns IP_ADDRESS.
        /// </summary>
        public static Define.UNIT_CONNECTION_TYPE GetDefaultUnitConnectionType()
        {
            try
            {
                int value = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_CONNECTION_TYPE);
                // Zero is the code SetDefaultUnitConnectionType leaves for ETHER_DIRECT and for
                // any type outside its table, so all of those read back as ETHER_DIRECT.
                if (value == 0)
                {
                    return Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT;
                }
                else if (value == 8)
                {
                    return Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT;
                }
                else if (value == 9)
                {
                    return Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS;
                }
                else if (value == 12)
                {
                    return Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT;
                }
                else if (value == 13)
                {
                    return Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS;
                }
                else if (value == 14)
                {
                    return Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT;
                }
                else if (value == 15)
                {
                    return Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS;
                }
            }
            catch
            {
                // In Case of fall back to IP Address
            }
            // Shared exit for code 1, unlisted codes such as 3 or 10, and every read or conversion
            // failure.
            return Define.UNIT_CONNECTION_TYPE.IP_ADDRESS;
        }

        /// <summary>
        /// Encodes a connection type as the integer the getter decodes: IP_ADDRESS is 1, the NZ2DL
        /// pair is 8 and 9, the HSDC pair is 12 and 13, the RDL pair is 14 and 15, and every other
        /// type is 0. Round trip: RDL_ETHER_DIRECT is stored as 14, and
        /// GetDefaultUnitConnectionType turns 14 back into RDL_ETHER_DIRECT.
        /// </summary>
        public static void SetDefaultUnitConnectionType(Define.UNIT_CONNECTION_TYPE connectionType)
        {
            // Starts at 0 so that ETHER_DIRECT, which has no branch of its own, is stored as 0;
            // the getter's first branch decodes it.
            int value = 0;
            if (connectionType == Define.UNIT_CONNECTION_TYPE.IP_ADDRESS)
            {
                value = 1;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
            {
                value = 8;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS)
            {
                value = 9;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT)
            {
                value = 12;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS)
            {
                value = 13;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
            {
                value = 14;
            }
            else if (connectionType == Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS)
            {
                value = 15;
            }
            // Stored as a DWORD under AppSetting; the key is created the first time a default is
            // saved.
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_CONNECTION_TYPE, value);
        }

        /// <summary>
        /// Reads the default address as text from AppSetting and passes it to
        /// NetworkUtil.GetIPAddress. If the value is missing, or that call throws, control falls
        /// through to converting a fixed literal address instead.
        /// </summary>
        public static System.Net.IPAddress GetDefaultUnitIPAddress()
        {
            try
            {
                string ipAddr = GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_IP_ADDRESS);
                return NetworkUtil.GetIPAddress(ipAddr);
            }
            catch
            {
                // In Case of fall back to default ip address
            }
            // This fallback conversion is outside the try block, so an exception raised here is
            // not caught by this method and reaches the caller.
            return NetworkUtil.GetIPAddress("192.168.3.3");
        }

        /// <summary>
        /// Stores the address in its IPAddress.ToString form. The getter later passes that same
        /// text back to NetworkUtil.GetIPAddress.
        /// </summary>
        public static void SetDefaultUnitIPAddress(System.Net.IPAddress ipAddress)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_IP_ADDRESS, ipAddress.ToString());
        }

        /// <summary>
        /// Returns the stored default unit type as a plain int, with no translation, or 1 when it
        /// cannot be read. This differs from GetDefaultUnitConnectionType, which decodes a code
        /// table.
        /// </summary>
        public static int GetDefaultUnitType()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_Type);
            }
            catch
            {
                // In Case of fall back to default type
            }
            return 1;
        }

        /// <summary>
        /// The integer is stored unchanged as a DWORD, so GetDefaultUnitType returns exactly this
        /// value on the next read.
        /// </summary>
        public static void SetDefaultUnitType(int unitType)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DEFAULT_UNIT_Type, unitType);
        }
        #endregion

        #region 任意アプリケーション情報へのアクセス

        /// <summary>
        /// Only a stored 0 hides the navigation. A stored 1, any other number, a missing value and
        /// an unreadable value all give true, so the navigation is shown on a fresh profile.
        /// </summary>
        public static bool GetShowNavigation()
        {
            try
            {
                if (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_SHOW_NAVIGATION) == 0)
                {
                    return false;
                }
            }
            catch
            {
                // 読みこめない場合は true になるようにしておく
            }
            return true;
        }

        /// <summary>
        /// Writes 1 for true and 0 for false, the two values GetShowNavigation tells apart.
        /// </summary>
        public static void SetShowNavigation(bool showNavigation)
        {
            int value = 0;
            if (showNavigation)
            {
                value = 1;
            }

            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_SHOW_NAVIGATION, value);
        }

        /// <summary>
        /// Returns the stored pane index, or 0 when the value is absent. The number is not checked
        /// against the panes that exist, so a caller must range-check it before indexing.
        /// </summary>
        public static int GetChooseNavigationPane()
        {
            int chooseNavigation = 0;
            try
            {
                chooseNavigation = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_CHOOSE_NAVIGATION_PANE);
            }
            catch
            {
                // 読みこめない場合は 0 になるようにしておく
            }
            return chooseNavigation;
        }

        /// <summary>
        /// Any int is accepted and stored as a DWORD, negative numbers included; no validation
        /// happens here.
        /// </summary>
        public static void SetChooseNavigationPane(int chooseNavigation)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_CHOOSE_NAVIGATION_PANE, chooseNavigation);
        }

        /// <summary>
        /// Reads the saved X and Y as two DWORDs. If either read fails, both coordinates become
        /// int.MinValue, a marker callers can test so they do not place the window at a half-read
        /// position. For example, a stored X of 100 with Y missing returns (int.MinValue,
        /// int.MinValue), not (100, int.MinValue).
        /// </summary>
        public static Point GetWindowPos()
        {
            // default(Point) is (0, 0); every path below overwrites both coordinates before the
            // return.
            Point ret = default(Point);
            try
            {
                ret.X = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_POS_X);
                ret.Y = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_POS_Y);
            }
            catch
            {
                // X is reset here even if its own read succeeded, which keeps the pair consistent:
                // either both are real values or both are the marker.
                ret.X = int.MinValue;
                ret.Y = int.MinValue;
            }
            return ret;
        }

        /// <summary>
        /// X and Y are written by two separate calls. If the second write throws, only X has
        /// changed in the registry.
        /// </summary>
        public static void SetWindowPos(Point location)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_POS_X, location.X);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_POS_Y, location.Y);
        }

        /// <summary>
        /// Same pattern as GetWindowPos: width and height come from two DWORDs, and any failure
        /// sets both to int.MinValue as a not-saved marker.
        /// </summary>
        public static Size GetWindowSize()
        {
            Size ret = default(Size);
            try
            {
                ret.Width = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_SIZE_W);
                ret.Height = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_SIZE_H);
            }
            catch
            {
                ret.Width = int.MinValue;
                ret.Height = int.MinValue;
            }
            return ret;
        }

        /// <summary>
        /// Width and height are written in two calls with no rollback, like SetWindowPos.
        /// </summary>
        public static void SetWindowSize(Size size)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_SIZE_W, size.Width);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_APP_WIN_SIZE_H, size.Height);
        }

        /// <summary>
        /// Any stored value greater than 0 counts as maximised. A stored 0, a negative number or a
        /// missing value gives false.
        /// </summary>
        public static bool GetAppMaximumFlag()
        {
            bool isAppMaximum = false;
            try
            {
                isAppMaximum = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_IS_APP_MAXIMUM) > 0;
            }
            catch
            {
                // In Case of fall back to false.
            }
            return isAppMaximum;
        }

        /// <summary>
        /// Convert.ToInt32(bool) stores 1 for true and 0 for false, which the getter's
        /// greater-than-zero test maps back correctly.
        /// </summary>
        public static void SetAppMaximumFlag(bool isAppMaximum)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_IS_APP_MAXIMUM, Convert.ToInt32(isAppMaximum));
        }

        /// <summary>
        /// Same rule as GetAppMaximumFlag, applied to the MDI child windows: only a positive stored
        /// number means maximised.
        /// </summary>
        public static bool GetMdiMaximumFlag()
        {
            bool isMdiMaximum = false;
            try
            {
                isMdiMaximum = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_IS_MDI_MAXIMUM) > 0;
            }
            catch
            {
                // In Case of fall back to false.
            }
            return isMdiMaximum;
        }

        /// <summary>
        /// Stores 1 or 0, the values GetMdiMaximumFlag reads as true or false.
        /// </summary>
        public static void SetMdiMaximumFlag(bool isMdiMaximum)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_IS_MDI_MAXIMUM, Convert.ToInt32(isMdiMaximum));
        }

        /// <summary>
        /// Returns the folder that the local logging open dialog last used. When none is stored, it
        /// returns the user's Personal folder from Environment.GetFolderPath. The stored path is
        /// not checked for existence, so a deleted folder is still returned.
        /// </summary>
        public static string GetLocalLoggingOpenPath()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_LOCAL_LOGGING_OPEN_PATH);
            }
            catch
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// Stores the path text as given; a null path reaches RegistryKey.SetValue unchanged.
        /// </summary>
        public static void SetLocalLoggingOpenPath(string path)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_LOCAL_LOGGING_OPEN_PATH, path);
        }

        /// <summary>
        /// Returns the saved image format name. With nothing saved, Enum.GetName returns the member
        /// name of SaveFormat.bmp, which is "bmp", so callers get a name string in both cases and
        /// parse it themselves.
        /// </summary>
        public static string GetImageFormat()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_IMAGE_FORMAT);
            }
            catch
            {
                return Enum.GetName(typeof(SaveFormat), SaveFormat.bmp);
            }
        }

        /// <summary>
        /// Stores the format name as free text; the getter returns whatever was stored, with no
        /// check against SaveFormat.
        /// </summary>
        public static void SetImageFormat(string imageFormat)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_IMAGE_FORMAT, imageFormat);
        }

        /// <summary>
        /// Returns the last image output folder, or the user's MyPictures folder when none is
        /// saved.
        /// </summary>
        public static string GetImageOutputPath()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_IMAGE_OUTPUT_PATH);
            }
            catch
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
        }

        /// <summary>
        /// Stores the image output folder for GetImageOutputPath.
        /// </summary>
        public static void SetImageOutputPath(string path)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_IMAGE_OUTPUT_PATH, path);
        }

        /// <summary>
        /// Returns the last CSV output folder, or the Personal folder when unset. It shares that
        /// fallback with the text and local-logging paths.
        /// </summary>
        public static string GetCsvOutputPath()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_CSV_OUTPUT_PATH);
            }
            catch
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// Same fallback as GetCsvOutputPath, but under its own value name, so CSV and text exports
        /// remember separate folders.
        /// </summary>
        public static string GetTxtOutputPath()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_TXT_OUTPUT_PATH);
            }
            catch
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        /// <summary>
        /// Stores the CSV folder; it does not change the text output folder.
        /// </summary>
        public static void SetCsvOutputPath(string path)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_CSV_OUTPUT_PATH, path);
        }

        /// <summary>
        /// Stores the text output folder under TxtOutputPath, independent of the CSV folder.
        /// </summary>
        public static void SetTxtOutputPath(string path)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_TXT_OUTPUT_PATH, path);
        }

        #endregion

        #region GXワークス３情報へのアクセス

        /// <summary>
        /// Reads one colon-separated string from the PC key and splits it. For example, "x:y:z"
        /// gives three elements, and a string with no colon gives a one-element array. There is no
        /// try here, so a missing value reaches the caller as the exception thrown by GetRegValue.
        /// </summary>
        public static string[] GetConctInfo()
        {
            return GetCurrentUserRegValueString(REG_PATH_PC, REG_PATH_GXWORKS3_RECEIVECNCTINFO).Split(':');
        }

        /// <summary>
        /// Returns the stored text unchanged, with no parsing into a number. A missing value throws
        /// to the caller, as in GetConctInfo.
        /// </summary>
        public static string GetCnctGXW3RetryCount()
        {
            return GetCurrentUserRegValueString(REG_PATH_PC, REG_PATH_GXWORKS3_RECEIVERETRYCOUNT);
        }

        /// <summary>
        /// Returns the stored multi-CPU text from the PC key, with no parsing and no fallback.
        /// </summary>
        public static string GetCnctGXW3MultiCPUInfo()
        {
            return GetCurrentUserRegValueString(REG_PATH_PC, REG_PATH_GXWORKS3_RECEIVEMULTICPUINFO);
        }

        /// <summary>
        /// Writes a REG_SZ to the PC key under the name DZDEF_REGKEY_RCPU_CNCTINFO by calling
        /// SetRegValue directly. That name differs from the one GetConctInfo reads, so this write
        /// does not change what GetConctInfo returns.
        /// </summary>
        public static void SetCnctInfoToGXW3ConctInfo(string overideString)
        {
            SetRegValue(Registry.CurrentUser, REG_PATH_PC, DZDEF_REGKEY_RCPU_CNCTINFO, overideString, RegistryValueKind.String);
        }
        #endregion

        #region PC情報へのアクセス

        /// <summary>
        /// Chooses a per-series PC key by logging object: FX5CPU reads from the FX5 series key,
        /// while RCPU, RDL and every other value, Unknown included, share the R-series key. On a
        /// read failure the fallback follows the same split, 8193 for FX5CPU and 4100 otherwise.
        /// </summary>
        public static int GetUnitType(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_UNIT_TYPE);
                    case Define.LOGGING_OBJECT.RCPU:
                    // The RCPU and RDL labels fall into the default branch and change nothing;
                    // they only list which objects share the R-series key.
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_UNIT_TYPE);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                switch (loggingObject)
                {
                    // The fallback switch repeats the key selection so each series gets its own
                    // default when nothing has been saved yet.
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return 8193;
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return 4100;
                }
            }
        }

        /// <summary>
        /// Writes to the same key that GetUnitType reads for that object. A value set for RCPU is
        /// therefore also what RDL and Unknown read back, because all three share the R-series key.
        /// </summary>
        public static void SetUnitType(int unitType, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_UNIT_TYPE, unitType);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_UNIT_TYPE, unitType);
                    break;
            }
        }

        /// <summary>
        /// Same series split as GetUnitType. A read failure returns 5 for FX5CPU and 13 for every
        /// other object.
        /// </summary>
        public static int GetProtcolType(Define.LOGGING_OBJECT loggingObject) // PCOMM_PROTOCOL_TYPE
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_PROTCOL_TYPE);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_PROTCOL_TYPE);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return 5;
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return 13;
                }
            }
        }

        /// <summary>
        /// FX5CPU writes its own key; every other object writes the shared R-series value that
        /// GetProtcolType then returns for all of them.
        /// </summary>
        public static void SetProtcolType(int protcolType, Define.LOGGING_OBJECT loggingObject) // PCOMM_PROTOCOL_TYPE
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_PROTCOL_TYPE, protcolType);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_PROTCOL_TYPE, protcolType);
                    break;
            }
        }

        /// <summary>
        /// Returns the saved host address text for the series. When nothing is saved, FX5CPU gets a
        /// fixed literal address and every other object gets an empty string.
        /// </summary>
        public static string GetHostAddress(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueString(REG_PATH_FX5_SERIES_SETTING, REG_NAME_HOST_ADDRESS);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueString(REG_PATH_R_SERIES_SETTING, REG_NAME_HOST_ADDRESS);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        // The address is built from four bytes and turned into dotted-decimal text
                        // by IPAddress.ToString, so the caller receives a string just as on a
                        // successful read.
                        return (new System.Net.IPAddress(new byte[] { 192, 168, 3, 250 })).ToString();
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        // An empty string marks that no R-series host address is saved; callers
                        // must supply one before connecting.
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Stores the host text under the series key chosen the same way as in GetHostAddress; the
        /// text is not validated as an address.
        /// </summary>
        public static void SetHostAddress(string hostAddress, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueString(REG_PATH_FX5_SERIES_SETTING, REG_NAME_HOST_ADDRESS, hostAddress);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueString(REG_PATH_R_SERIES_SETTING, REG_NAME_HOST_ADDRESS, hostAddress);
                    break;
            }
        }

        /// <summary>
        /// Uses the same series split for the read. A read failure returns 30000 for every object,
        /// because the catch block has no switch.
        /// </summary>
        public static int GetTimeout(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_TIMEOUT);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_TIMEOUT);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                return 30000;
            }
        }

        /// <summary>
        /// Stores the timeout for FX5CPU in its own key and for every other object in the shared
        /// R-series key.
        /// </summary>
        public static void SetTimeout(int timeout, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_TIMEOUT, timeout);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_TIMEOUT, timeout);
                    break;
            }
        }

        /// <summary>
        /// Series split as above. The fallback 0 is returned for every object when no retry count
        /// is saved.
        /// </summary>
        public static int GetRetryCount(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_RETRY_COUNT);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_RETRY_COUNT);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                return 0;
            }
        }

        /// <summary>
        /// Takes a ushort, which widens to int without loss. The stored DWORD is therefore always
        /// between 0 and 65535, and GetRetryCount returns it unchanged.
        /// </summary>
        public static void SetRetryCount(ushort retryCount, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_RETRY_COUNT, retryCount);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_RETRY_COUNT, retryCount);
                    break;
            }
        }

        /// <summary>
        /// Series split as above. A read failure returns 1023 for every object.
        /// </summary>
        public static int GetIONumber(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_IONUMBER);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_IONUMBER);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                return 1023;
            }
        }

        /// <summary>
        /// Stores the I/O number per series; any int is accepted.
        /// </summary>
        public static void SetIONumber(int IONumber, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_IONUMBER, IONumber);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_IONUMBER, IONumber);
                    break;
            }
        }

        /// <summary>
        /// Series split as above. A read failure returns 0 for every object.
        /// </summary>
        public static int GetMultiSetting(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_MULTISETTING);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_MULTISETTING);
                }
            }
            catch
            {
                // 読みこめない場合はデフォルト値を返す
                return 0;
            }
        }

        /// <summary>
        /// Stores the multi setting per series, so RCPU, RDL and other non-FX5 objects share one
        /// value.
        /// </summary>
        public static void SetMultiSetting(int multiSetting, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_MULTISETTING, multiSetting);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_MULTISETTING, multiSetting);
                    break;
            }
        }

        /// <summary>
        /// The fallback switch returns 0 for both series, so a missing port number cannot be told
        /// apart from a stored 0.
        /// </summary>
        public static int GetPortNumber(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_PORTNUMBER);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_PORTNUMBER);
                }
            }
            catch
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return 0;
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Stores the port number per series; the value is not range-checked.
        /// </summary>
        public static void SetPortNumber(int portNumber, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_PORTNUMBER, portNumber);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_PORTNUMBER, portNumber);
                    break;
            }
        }

        /// <summary>
        /// As with the port number, both branches of the fallback return 0, so callers see 0
        /// whenever no baud rate has been saved.
        /// </summary>
        public static int GetBaudRate(Define.LOGGING_OBJECT loggingObject)
        {
            try
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return GetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_BAUDRATE);
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return GetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_BAUDRATE);
                }
            }
            catch
            {
                switch (loggingObject)
                {
                    case Define.LOGGING_OBJECT.FX5CPU:
                        return 0;
                    case Define.LOGGING_OBJECT.RCPU:
                    case Define.LOGGING_OBJECT.RDL:
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Stores the baud rate per series, FX5CPU separately from all other objects.
        /// </summary>
        public static void SetBaudRate(int baudRate, Define.LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case Define.LOGGING_OBJECT.FX5CPU:
                    SetCurrentUserRegValueDword(REG_PATH_FX5_SERIES_SETTING, REG_NAME_BAUDRATE, baudRate);
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.RDL:
                default:
                    SetCurrentUserRegValueDword(REG_PATH_R_SERIES_SETTING, REG_NAME_BAUDRATE, baudRate);
                    break;
            }
        }

        #endregion

        #region 印刷情報へのアクセス

        /// <summary>
        /// Trend graph colours are kept under the Trend key as plain integers. No conversion to or
        /// from Color happens in this class. The background falls back to 0 when unset.
        /// </summary>
        public static int GetGraphBackgroundColor()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_GRAPH_BACKGROUND_COLOR);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The integer is stored as given; any packing of colour channels is the caller's business.
        /// </summary>
        public static void SetGraphBackgroundColor(int colorNum)
        {
            SetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_GRAPH_BACKGROUND_COLOR, colorNum);
        }

        /// <summary>
        /// Returns the stored grid colour integer, or the fixed fallback 3158064 when none is
        /// saved.
        /// </summary>
        public static int GetGraphGridColor()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_GRAPH_GRID_COLOR);
            }
            catch
            {
                return 3158064;
            }
        }

        /// <summary>
        /// Stores the grid colour integer under Trend.
        /// </summary>
        public static void SetGraphGridColor(int colorNum)
        {
            SetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_GRAPH_GRID_COLOR, colorNum);
        }

        /// <summary>
        /// Returns the trigger-on mark colour, or the fixed fallback 16776960 when unset.
        /// </summary>
        public static int GetTriggerOnColor()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_TRIGGER_ON_COLOR);
            }
            catch
            {
                return 16776960;
            }
        }

        /// <summary>
        /// Stores the trigger-on colour integer under Trend.
        /// </summary>
        public static void SetTriggerOnColor(int colorNum)
        {
            SetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_TRIGGER_ON_COLOR, colorNum);
        }

        /// <summary>
        /// Returns the trigger-off mark colour, or the fixed fallback 65535 when unset.
        /// </summary>
        public static int GetTriggerOffColor()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_TRIGGER_OFF_COLOR);
            }
            catch
            {
                return 65535;
            }
        }

        /// <summary>
        /// Stores the trigger-off colour integer under Trend.
        /// </summary>
        public static void SetTriggerOffColor(int colorNum)
        {
            SetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_TRIGGER_OFF_COLOR, colorNum);
        }

        /// <summary>
        /// Returns the error mark colour, or the fixed fallback 16711680 when none is saved.
        /// </summary>
        public static int GetErroDetectionColor()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_ERROR_DETECTION_COLOR);
            }
            catch
            {
                return 16711680;
            }
        }

        /// <summary>
        /// Stores the error mark colour integer under Trend.
        /// </summary>
        public static void SetErroDetectionColor(int colorNum)
        {
            SetCurrentUserRegValueDword(REG_PATH_TREND, REG_NAME_ERROR_DETECTION_COLOR, colorNum);
        }

        /// <summary>
        /// Reads the colour print flag from the Print key: 0 means monochrome, and any other number
        /// means colour. When no value is stored, the method returns true, so printing defaults to
        /// colour.
        /// </summary>
        public static bool GetColorPrintMode()
        {
            bool flag = false;
            try
            {
                // 0: 白黒印刷
                // 1; カラー印刷 
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_COLOR_PRINT_MODE) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                // The failure default here is true. The reverse mode, footer and max-min flags
                // default to false instead, so each flag's fallback must be read on its own.
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Only 1 or 0 is ever written, although GetColorPrintMode would accept any non-zero number
        /// as colour.
        /// </summary>
        public static void SetColorPrintMode(bool flag)
        {
            // 0: 白黒印刷
            // 1; カラー印刷 
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_COLOR_PRINT_MODE, iFlag);
        }

        /// <summary>
        /// Reads the black-background flag: 0 means a white background and any other number a black
        /// one. An unreadable value defaults to false, that is, a white background.
        /// </summary>
        public static bool GetColorReversetMode()
        {
            bool flag = false;
            try
            {
                // 0: 白地印刷
                // 1; 黒地印刷 
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_COLOR_REVERSE_MODE) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                // Failure default is false, the opposite of GetColorPrintMode.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes 1 for a black background and 0 for a white one.
        /// </summary>
        public static void SetColorReversetMode(bool flag)
        {
            // 0: 白地印刷
            // 1; 黒地印刷 
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_COLOR_REVERSE_MODE, iFlag);
        }

        /// <summary>
        /// Returns the stored top margin in whatever unit the caller saved, or 0 when absent. There
        /// is no range check, so a negative stored value comes back negative.
        /// </summary>
        public static int GetMarginTop()
        {
            int margin = 0;
            try
            {
                margin = GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_TOP);
            }
            catch
            {
                margin = 0;
            }
            return margin;
        }

        /// <summary>
        /// Stores the top margin as a DWORD with no validation.
        /// </summary>
        public static void SetMarginTop(int margin)
        {
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_TOP, margin);
        }

        /// <summary>
        /// Same pattern as GetMarginTop for the bottom margin, with a fallback of 0.
        /// </summary>
        public static int GetMarginBottom()
        {
            int margin = 0;
            try
            {
                margin = GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_BOTTOM);
            }
            catch
            {
                margin = 0;
            }
            return margin;
        }

        /// <summary>
        /// Stores the bottom margin under Print.
        /// </summary>
        public static void SetMarginBottom(int margin)
        {
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_BOTTOM, margin);
        }

        /// <summary>
        /// Same pattern as GetMarginTop for the left margin, with a fallback of 0.
        /// </summary>
        public static int GetMarginLeft()
        {
            int margin = 0;
            try
            {
                margin = GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_LEFT);
            }
            catch
            {
                margin = 0;
            }
            return margin;
        }

        /// <summary>
        /// Stores the left margin under Print.
        /// </summary>
        public static void SetMarginLeft(int margin)
        {
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_LEFT, margin);
        }

        /// <summary>
        /// Same pattern as GetMarginTop for the right margin, with a fallback of 0.
        /// </summary>
        public static int GetMarginRight()
        {
            int margin = 0;
            try
            {
                margin = GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_RIGHT);
            }
            catch
            {
                margin = 0;
            }
            return margin;
        }

        /// <summary>
        /// Stores the right margin under Print.
        /// </summary>
        public static void SetMarginRight(int margin)
        {
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_MARGIN_RIGHT, margin);
        }

        /// <summary>
        /// The header flag treats any non-zero number as print. A missing value defaults to true,
        /// so headers print on a fresh profile.
        /// </summary>
        public static bool GetIsPrintHeader()
        {
            bool flag = false;
            try
            {
                // 0: 印刷しない
                // 1: 印刷する
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_HEADER) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Writes 1 or 0 under the IsPrintHeader name.
        /// </summary>
        public static void SetIsPrintHeader(bool flag)
        {
            // 0: 印刷しない
            // 1; 印刷する
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_HEADER, iFlag);
        }

        /// <summary>
        /// The footer flag uses the stored value name "IsPrinFooter" exactly as spelled in its
        /// constant. Changing that string would orphan saved choices. A missing value defaults to
        /// false, so footers do not print on a fresh profile.
        /// </summary>
        public static bool GetIsPrinFooter()
        {
            bool flag = false;
            try
            {
                // 0: 印刷しない
                // 1: 印刷する
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_FOOTER) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes 1 or 0 under the footer value name that GetIsPrinFooter reads.
        /// </summary>
        public static void SetIsPrinFooter(bool flag)
        {
            // 0: 印刷しない
            // 1; 印刷する
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_FOOTER, iFlag);
        }

        /// <summary>
        /// The logging data list flag defaults to true when unread, like the header flag.
        /// </summary>
        public static bool GetIsPrintLoggingDataList()
        {
            bool flag = false;
            try
            {
                // 0: 印刷しない
                // 1: 印刷する
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_LOGGING_DATA_LIST) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Writes 1 or 0 for the logging data list flag.
        /// </summary>
        public static void SetIsPrintLoggingDataList(bool flag)
        {
            // 0: 印刷しない
            // 1; 印刷する
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_LOGGING_DATA_LIST, iFlag);
        }

        /// <summary>
        /// The max/min-in-list flag defaults to false when unread, like the footer flag.
        /// </summary>
        public static bool GetIsPrintMaxMinInList()
        {
            bool flag = false;
            try
            {
                // 0: 印刷しない
                // 1: 印刷する
                if (GetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_MAX_MIN_IN_LIST) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes 1 or 0 for the max/min flag.
        /// </summary>
        public static void SetIsPrintMaxMinInList(bool flag)
        {
            // 0: 印刷しない
            // 1; 印刷する
            int iFlag = 0;
            if (flag)
            {
                iFlag = 1;
            }
            else
            {
                iFlag = 0;
            }
            SetCurrentUserRegValueDword(REG_PATH_PRINT, REG_NAME_IS_PRINT_MAX_MIN_IN_LIST, iFlag);
        }

        #endregion

        #region PC情報へのアクセス

        /// <summary>
        /// Reads the product name from the LocalMachine hive's App key, which this class only
        /// reads. A missing key, missing value or access failure returns an empty string rather
        /// than throwing.
        /// </summary>
        public static string GetAppProductName()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_APP, REG_NAME_APP_PRODUCT_NAME);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Returns the File Location value of the REG_PATH_DLUTL_APP key from LocalMachine, or an
        /// empty string. Callers can treat an empty result as the tool not being located.
        /// </summary>
        public static string GetHSDLUtilPath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_DLUTL_APP, REG_NAME_FILE_LOCATION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Same lookup as GetHSDLUtilPath, against REG_PATH_LCPUUTL_APP.
        /// </summary>
        public static string GetLCPULUtilPath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_LCPUUTL_APP, REG_NAME_FILE_LOCATION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Unlike its siblings, this one reads the InstallPath value under a CurrentVersion key,
        /// not File Location under an App key; an empty string still means not found.
        /// </summary>
        public static string GetHSDCUtilPath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_DCUTL_CV, REG_NAME_INSTALL_PATH);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Reads File Location from REG_PATH_NZ2DLUTL_APP, a path with an extra key level between
        /// the top key and App.
        /// </summary>
        public static string GetNZ2DLUtilPath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_NZ2DLUTL_APP, REG_NAME_FILE_LOCATION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Reads File Location from REG_PATH_RDLUTL_APP, returning an empty string on any failure.
        /// </summary>
        public static string GetRDLUtilPath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_RDLUTL_APP, REG_NAME_FILE_LOCATION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Returns false on every call without touching the registry;
        /// REG_ECBS_CURRENTVERSION_TOP_PATH is not read.
        /// </summary>
        public static bool IsExistsECBSCurrentVersion()
        {
            return false;
        }

        /// <summary>
        /// Returns the ManualLocation value from the viewer's CurrentVersion key in LocalMachine,
        /// or an empty string.
        /// </summary>
        public static string GetManualFilePath()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_CURRENTVERSION, REG_NAME_MANUAL_LOCATION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Display limits are read from the machine-wide Config key, so this class gives no
        /// per-user override. A missing value falls back to 32 signals.
        /// </summary>
        public static int GetGraphShowSignalMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_GRAPH_SHOW_SIGNAL_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 32;
            }
            return val;
        }

        /// <summary>
        /// Maximum signals per group from Config, with a fallback of 256.
        /// </summary>
        public static int GetGroupSignalMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_GROUP_SIGNAL_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 256;
            }
            return val;
        }

        /// <summary>
        /// Maximum plotted points from Config, with a fallback of 100000.
        /// </summary>
        public static int GetGraphPlotMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_GRAPH_PLOT_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 100000;
            }
            return val;
        }

        /// <summary>
        /// The real-time monitor has its own plot limit with a fallback of 1000000, ten times the
        /// fallback of GetGraphPlotMax.
        /// </summary>
        public static int GetGraphPlotMaxRealTimeMonitor()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_GRAPH_PLOT_MAX_REALTIME_MONITOR);
            }
            catch
            {
                // In Case of fall back.
                val = 1000000;
            }
            return val;
        }

        /// <summary>
        /// Maximum MDI child windows from Config, with a fallback of 4.
        /// </summary>
        public static int GetMdiWinMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_MDI_WIN_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 4;
            }
            return val;
        }

        /// <summary>
        /// Maximum logging windows, with a fallback of 4.
        /// </summary>
        public static int GetRealtimeWinMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_REALTIME_WIN_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 4;
            }
            return val;
        }

        /// <summary>
        /// Maximum historical windows, with a fallback of 4.
        /// </summary>
        public static int GetHistoricalWinMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_HISTORICAL_WIN_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 4;
            }
            return val;
        }

        /// <summary>
        /// Maximum logging events kept, with a fallback of 2000.
        /// </summary>
        public static int GetRealtimeEventMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_REALTIME_EVENT_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 2000;
            }
            return val;
        }

        /// <summary>
        /// Number of real-time monitor windows, with a fallback of 1.
        /// </summary>
        public static int GetRealtimeMonitorWindMax()
        {
            int val = 0;
            try
            {
                val = GetLocalMachineRegValueDword(REG_PATH_CONFIG, REG_NAME_REALTIME_MONITOR_WIN_MAX);
            }
            catch
            {
                // In Case of fall back.
                val = 1;
            }
            return val;
        }


        /// <summary>
        /// Reads one recent-folder slot from RecentFolder. The slot index picks the value name from
        /// REG_NAME_FOLDER, so index 0 reads Folder1 and index 4 reads Folder5. On success the text
        /// goes into registryString and the method returns true. On a rejected index or failed read
        /// it returns false and registryString keeps what the caller passed in.
        /// </summary>
        public static bool GetRecentFolder(int index, ref string registryString)
        {
            // Negative indices and indices above 9 return false here, before any registry access.
            if ((index < 0) || (index > 9))
            {
                return false;
            }
            try
            {
                registryString = GetCurrentUserRegValueString(REG_PATH_RECENT_FOLDER, REG_NAME_FOLDER[index]);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same slot scheme as GetRecentFolder, but under RecentViewSetting, so a slot's folder and
        /// its view setting are kept in parallel values with matching names.
        /// </summary>
        public static bool GetRecentViewSetting(int index, ref string registryString)
        {
            if ((index < 0) || (9 < index))
            {
                return false;
            }
            try
            {
                registryString = GetCurrentUserRegValueString(REG_PATH_RECENT_VIEWSETTING, REG_NAME_FOLDER[index]);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Index 2 writes the value Folder3 under RecentFolder. Out-of-range indices return without
        /// writing.
        /// </summary>
        public static void SetRecentFolder(int index, string registryString)
        {
            if ((index < 0) || (index > 9))
            {
                return;
            }
            SetCurrentUserRegValueString(REG_PATH_RECENT_FOLDER, REG_NAME_FOLDER[index], registryString);
        }

        /// <summary>
        /// Writes the view setting for the slot under RecentViewSetting, using the same
        /// index-to-name mapping as SetRecentFolder.
        /// </summary>
        public static void SetRecentViewSetting(int index, string registryString)
        {
            if ((index < 0) || (9 < index))
            {
                return;
            }
            SetCurrentUserRegValueString(REG_PATH_RECENT_VIEWSETTING, REG_NAME_FOLDER[index], registryString);
        }

        /// <summary>
        /// Deletes a single value, not a key. DeleteRegValue passes false to DeleteValue, so an
        /// absent value is ignored, and any other failure is swallowed by
        /// DeleteCurrentUserRegValue. Clearing an empty slot is therefore harmless.
        /// </summary>
        public static void DeleteRecentFolder(int index)
        {
            if ((index < 0) || (9 < index))
            {
                return;
            }
            DeleteCurrentUserRegValue(REG_PATH_RECENT_FOLDER, REG_NAME_FOLDER[index]);
        }

        /// <summary>
        /// Clears one view-setting slot; it does not touch the folder value with the same name
        /// under RecentFolder.
        /// </summary>
        public static void DeleteRecentViewSetting(int index)
        {
            if ((index < 0) || (9 < index))
            {
                return;
            }
            DeleteCurrentUserRegValue(REG_PATH_RECENT_VIEWSETTING, REG_NAME_FOLDER[index]);
        }

        /// <summary>
        /// Reads the FolderN value stored directly under RecentUnitFolder. A subkey with the same
        /// FolderN name under that key holds the connection structure read by
        /// GetRecentUnitFolderOpenStr. The registry keeps values and subkeys in separate
        /// namespaces, so both can exist side by side.
        /// </summary>
        public static bool GetRecentUnitFolder(int index, ref string registryString)
        {
            if ((index < 0) || (index > 9))
            {
                return false;
            }
            try
            {
                registryString = GetCurrentUserRegValueString(REG_PATH_RECENT_UNIT_FOLDER, REG_NAME_FOLDER[index]);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the FolderN value under RecentUnitFolder, leaving the FolderN subkey and its
        /// connection data untouched.
        /// </summary>
        public static void SetRecentUnitFolder(int index, string registryString)
        {
            if ((index < 0) || (index > 9))
            {
                return;
            }
            SetCurrentUserRegValueString(REG_PATH_RECENT_UNIT_FOLDER, REG_NAME_FOLDER[index], registryString);
        }

        /// <summary>
        /// Removes only the FolderN value. The FolderN subkey holding the connection structure is
        /// removed separately by DeleteRecentUnitFolderOpenStr.
        /// </summary>
        public static void DeleteRecentUnitFolder(int index)
        {
            if ((index < 0) || (index > 9))
            {
                return;
            }
            DeleteCurrentUserRegValue(REG_PATH_RECENT_UNIT_FOLDER, REG_NAME_FOLDER[index]);
        }

        /// <summary>
        /// Reads ToolName from the viewer's CurrentVersion key in LocalMachine, or returns an empty
        /// string.
        /// </summary>
        public static string GetToolName()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_CURRENTVERSION, REG_NAME_TOOL);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// The major version is read as a DWORD and returned as int, with 0 when it cannot be read.
        /// </summary>
        public static int GetAppMajorVersion()
        {
            try
            {
                return GetLocalMachineRegValueDword(REG_PATH_CURRENTVERSION, REG_NAME_APP_MAJOR_VERSION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return 0;
        }

        /// <summary>
        /// The minor version is read as text, not a number, so a stored value such as "05" keeps
        /// its leading zero. An empty string is returned when it is absent.
        /// </summary>
        public static string GetAppMinorVersion()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_CURRENTVERSION, REG_NAME_APP_MINOR_VERSION);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        public static string GetAppCopyrightYear()
        {
            try
            {
                return GetLocalMachineRegValueString(REG_PATH_CURRENTVERSION, REG_NAME_APP_COPYRIGHT);
            }
            catch
            {
                // In Case of fall back to empty
            }
            return "";
        }

        /// <summary>
        /// Returns one of 16 custom colour slots from AppSetting. Indices outside 0 to 15 and
        /// unreadable slots both return 16777215, the value retValue starts with.
        /// </summary>
        public static int GetUserCreateColor(int index)
        {
            int retValue = 16777215;
            if ((index < 0) || (15 < index))
            {
                return retValue;
            }
            try
            {
                // retValue is assigned only when the read succeeds, so the empty catch keeps the
                // initial fallback.
                retValue = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_USER_CREATE_COLOR[index]);
            }
            catch
            {
            }
            return retValue;
        }

        /// <summary>
        /// Out-of-range indices return silently; slot 15 writes UserCreateColor16.
        /// </summary>
        public static void SetUserCreateColor(int index, int colorNum)
        {
            if ((index < 0) || (15 < index))
            {
                return;
            }
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_USER_CREATE_COLOR[index], colorNum);
        }

        /// <summary>
        /// Non-zero means visible, and a missing value also means visible, so every toolbar shows
        /// on a fresh profile.
        /// </summary>
        public static bool GetStandardToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_STANDARD) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Same rule as the standard toolbar: only a stored 0 hides the online toolbar.
        /// </summary>
        public static bool GetOnlineToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_ONLINE) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Only a stored 0 hides the graph operation toolbar; a missing value shows it.
        /// </summary>
        public static bool GetGraphOpeToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_GRAPH_OPE) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Only a stored 0 hides the graph view toolbar.
        /// </summary>
        public static bool GetGraphViewToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_GRAPH_VIEW) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Only a stored 0 hides the event toolbar.
        /// </summary>
        public static bool GetEventToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_EVENT) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Convert.ToInt32(bool) gives 1 or 0, matching the non-zero test in the getter.
        /// </summary>
        public static void SetStandardToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_STANDARD, val);
        }

        /// <summary>
        /// Stores 1 or 0 for the online toolbar.
        /// </summary>
        public static void SetOnlineToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_ONLINE, val);
        }

        /// <summary>
        /// Stores 1 or 0 for the graph operation toolbar.
        /// </summary>
        public static void SetGraphOpeToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_GRAPH_OPE, val);
        }

        /// <summary>
        /// Stores 1 or 0 for the graph view toolbar.
        /// </summary>
        public static void SetGraphViewToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_GRAPH_VIEW, val);
        }

        /// <summary>
        /// Stores 1 or 0 for the event toolbar.
        /// </summary>
        public static void SetEventToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_EVENT, val);
        }

        /// <summary>
        /// Stores 1 or 0 for the window toolbar.
        /// </summary>
        public static void SetWindowToolbarVisibled(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_WINDOW, val);
        }

        /// <summary>
        /// Same visible-by-default rule as the other toolbar getters, for the window toolbar.
        /// </summary>
        public static bool GetWindowToolbarVisibled()
        {
            try
            {
                return (GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_TOOLBAR_WINDOW) != 0);
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Fills the caller's CDZCnctData from the RecentUnitFolder\FolderN subkey for the slot,
        /// found through REG_NAME_OPENSTR_PATH[index], using the same field indices as
        /// GetCnctDataPreviousUnit. Unlike that method, it writes into the object passed in. So
        /// when a mandatory value is missing, it returns false with every field before the failing
        /// one already overwritten.
        /// </summary>
        public static bool GetRecentUnitFolderOpenStr(int index, ref CDZCnctData stCnct)
        {
            if ((index < 0) || (index > 9))
            {
                return false;
            }
            // A null stCnct makes the first assignment throw NullReferenceException, which the
            // outer catch turns into false.
            try
            {
                stCnct.lStructSize = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[0]));
                stCnct.lNetworkNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[1]));
                stCnct.lStationNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[2]));
                stCnct.lUnitNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[3]));
                stCnct.lConnectUnitNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[4]));
                stCnct.lIONumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[5]));
                stCnct.lCpuType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[6]));
                stCnct.lUnitType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[7]));
                stCnct.lPacketType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[8]));
                stCnct.lProtocolType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[9]));
                stCnct.lPortNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[10]));
                stCnct.lBaudRate = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[11]));
                stCnct.lDataBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[12]));
                stCnct.lParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[13]));
                stCnct.lStopBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[14]));
                stCnct.lControl = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[15]));
                stCnct.szHostAddress = GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[16]);
                stCnct.lCpuTimeOut = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[17]));
                stCnct.lTimeOut = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[18]));
                stCnct.lBufferSize = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[19]));
                stCnct.lSumCheck = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[20]));
                // Index 21 is skipped here too, because the writer stores only an empty
                // placeholder under that name.
                stCnct.lSourceNetworkNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[22]));
                stCnct.lSourceStationNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[23]));
                stCnct.lDestinationPortNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[24]));
                stCnct.lDestinationIONumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[25]));
                stCnct.lConnectChannelNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[26]));
                stCnct.lMultiDropChannelNumber = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[27]));
                stCnct.lThroughNetworkType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[28]));
                stCnct.lIntelligentPreferenceBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[29]));
                stCnct.lDidPropertyBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[30]));
                stCnct.lDsidPropertyBit = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[31]));
                // szConnectString(32)-取得したくないので取らない
                try
                {
                    // Optional fields, handled as in GetCnctDataPreviousUnit. Because the object
                    // belongs to the caller, an absent value leaves that field at whatever the
                    // caller had in it, not at a constructor default.
                    stCnct.lMultiSetting = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[33]));
                }
                catch
                {
                    // MULTI設定の登録は無い場合があるので未設定の場合は無視する
                }

                try
                {
                    stCnct.lRetryCount = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[34]));
                }
                catch
                {
                    // リトライ回数の登録は無い場合があるので未設定の場合は無視する
                }
            }
            catch
            {
                // Any missing mandatory value, absent subkey or unparsable number ends here.
                // Fields assigned before the failure are not rolled back.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the structure to RecentUnitFolder\FolderN for the slot. The null check comes
        /// before the index check, so a null structure returns early for any index.
        /// </summary>
        public static void SetRecentUnitFolderOpenStr(int index, CDZCnctData stCnct)
        {
            if ((object)stCnct == null)
            {
                return;
            }
            if ((index < 0) || (index > 9))
            {
                return;
            }
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[0], Convert.ToString(stCnct.lStructSize));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[1], Convert.ToString(stCnct.lNetworkNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[2], Convert.ToString(stCnct.lStationNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[3], Convert.ToString(stCnct.lUnitNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[4], Convert.ToString(stCnct.lConnectUnitNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[5], Convert.ToString(stCnct.lIONumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[6], Convert.ToString(stCnct.lCpuType));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[7], Convert.ToString(stCnct.lUnitType));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[8], Convert.ToString(stCnct.lPacketType));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[9], Convert.ToString(stCnct.lProtocolType));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[10], Convert.ToString(stCnct.lPortNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[11], Convert.ToString(stCnct.lBaudRate));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[12], Convert.ToString(stCnct.lDataBits));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[13], Convert.ToString(stCnct.lParity));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[14], Convert.ToString(stCnct.lStopBits));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[15], Convert.ToString(stCnct.lControl));
            // Null host addresses become an empty string, as in SetCnctDataPreviousUnit, so
            // RegistryKey.SetValue never receives null and the reader finds the name present.
            if (stCnct.szHostAddress != null)
            {
                SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[16], stCnct.szHostAddress);
            }
            else
            {
                SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[16], string.Empty);
            }
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[17], Convert.ToString(stCnct.lCpuTimeOut));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[18], Convert.ToString(stCnct.lTimeOut));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[19], Convert.ToString(stCnct.lBufferSize));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[20], Convert.ToString(stCnct.lSumCheck));
            // Empty placeholder for index 21, matching the previous-unit writer.
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[21], string.Empty);
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[22], Convert.ToString(stCnct.lSourceNetworkNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[23], Convert.ToString(stCnct.lSourceStationNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[24], Convert.ToString(stCnct.lDestinationPortNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[25], Convert.ToString(stCnct.lDestinationIONumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[26], Convert.ToString(stCnct.lConnectChannelNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[27], Convert.ToString(stCnct.lMultiDropChannelNumber));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[28], Convert.ToString(stCnct.lThroughNetworkType));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[29], Convert.ToString(stCnct.lIntelligentPreferenceBit));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[30], Convert.ToString(stCnct.lDidPropertyBit));
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[31], Convert.ToString(stCnct.lDsidPropertyBit));
            // REG_NAME_OPENSTR[32](lConnectString)見れない
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[33], Convert.ToString(stCnct.lMultiSetting));
            // Like the multi setting above, the retry count is always written, so slots saved by
            // this method never rely on the reader's optional handling.
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[34], Convert.ToString(stCnct.lRetryCount));
        }

        /// <summary>
        /// Deletes the FolderN subkey under RecentUnitFolder with DeleteSubKey, which throws if the
        /// subkey has children of its own; that and a missing key are swallowed. The
        /// FolderN_ConnectCommonData key is a sibling, not a child, and this call does not touch
        /// it.
        /// </summary>
        public static void DeleteRecentUnitFolderOpenStr(int index)
        {
            if ((index < 0) || (index > 9))
            {
                return;
            }
            DeleteCurrentUserRegKey(REG_PATH_RECENT_UNIT_FOLDER, REG_NAME_FOLDER[index]);
        }

        /// <summary>
        /// Reads the connect string, index 32 of REG_NAME_OPENSTR, which GetRecentUnitFolderOpenStr
        /// leaves out. It lives in the same FolderN subkey as the other connection fields. On
        /// failure, connectString keeps its incoming value.
        /// </summary>
        public static bool GetRecentUnitFolderConnectString(int index, ref string connectString)
        {
            if ((index < 0) || (index > 9))
            {
                return false;
            }
            try
            {
                connectString = GetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[32]);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes index 32 into the FolderN subkey; SetRecentUnitFolderOpenStr does not write this
        /// name, so the two setters do not overwrite each other.
        /// </summary>
        public static void SetRecentUnitFolderConnectString(int index, string connectString)
        {
            if ((index < 0) || (index > 9))
            {
                return;
            }
            SetCurrentUserRegValueString(REG_NAME_OPENSTR_PATH[index], REG_NAME_OPENSTR[32], connectString);
        }

        /// <summary>
        /// Reads slot index from RecentUnitFolder\FolderN_ConnectCommonData into the caller's
        /// object. On any failure it sets the caller's reference to null and returns false, so a
        /// partly filled object is no longer reachable through that variable.
        /// </summary>
        public static bool GetRecentUnitFolderConnectCommonData(int index, ref CConnectCommonData connectCommonData)
        {
            if ((index < 0) || (index > 9))
            {
                return false;
            }
            try
            {
                // As in the previous-unit reader, w fields go through Convert.ToUInt16, so a value
                // outside 0 to 65535 fails the whole slot.
                connectCommonData.wCpuSeries = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[0]));
                connectCommonData.wAboutCpuType = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[1]));
                connectCommonData.wCompIF = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[2]));
                connectCommonData.lPortType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[3]));
                connectCommonData.lMacMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[4]));
                connectCommonData.lCompCom = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[5]));
                connectCommonData.lCompBoard = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[6]));
                connectCommonData.lCompBaudRate = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[7]));
                connectCommonData.lCompSSCChNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[8]));
                connectCommonData.lCompNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[9]));
                connectCommonData.lCompStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[10]));
                connectCommonData.lEtherPrtcl = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[11]));
                connectCommonData.lBoardType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[12]));
                connectCommonData.wPCIF = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[13]));
                connectCommonData.lCpuMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[14]));
                connectCommonData.lPCNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[15]));
                connectCommonData.lPCStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[16]));
                connectCommonData.wPCUnit = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[17]));
                connectCommonData.lPCParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[18]));
                connectCommonData.bPCSumCheck = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[19]));
                connectCommonData.lPCIPAddrType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[20]));
                connectCommonData.lIPAddr1 = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[21]));
                connectCommonData.lIPAddr2 = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[22]));
                connectCommonData.lIPAddr3 = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[23]));
                connectCommonData.lIPAddr4 = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[24]));
                connectCommonData.szHost = GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[25]);
                connectCommonData.lPortNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[26]));
                connectCommonData.lEtherPortType = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[27]));
                connectCommonData.lEtherNetNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[28]));
                connectCommonData.lEtherStaNo = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[29]));
                connectCommonData.lParamCnv = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[30]));
                connectCommonData.lA6TELCnv = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[31]));
                connectCommonData.wNetKind = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[32]));
                connectCommonData.wNetKind2 = Convert.ToUInt16(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[33]));
                connectCommonData.lNetStartIO = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[34]));
                connectCommonData.lNetStartIO2 = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[35]));
                connectCommonData.lNetNetwork = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[36]));
                connectCommonData.lNetStation = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[37]));
                connectCommonData.lNet2Network = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[38]));
                connectCommonData.lNet2Station = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[39]));
                connectCommonData.lMultiCpuStatus = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[40]));
                connectCommonData.lMultiCpuNum = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[41]));
                connectCommonData.lTimeSelfSta = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[42]));
                connectCommonData.lDlgOpenMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[43]));
                connectCommonData.lRetryTimes = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[44]));
                connectCommonData.lGotMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[45]));
                connectCommonData.lSerialSetupParity = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[46]));
                connectCommonData.lSerialSetupDataBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[47]));
                connectCommonData.lSerialSetupStopBits = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[48]));
                connectCommonData.lEtherTimeout = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[49]));
                connectCommonData.lRedundantCpuStatus = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[50]));
                connectCommonData.lRedundantCpuMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[51]));
                connectCommonData.lGOTF900TransparentMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[52]));
                connectCommonData.lGOT1000TransparentMode = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[53]));
                connectCommonData.lGOT1000TransparentMode_FX = Convert.ToInt32(GetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[54]));
            }
            catch
            {
                // Nulling the ref argument tells the caller that nothing usable was read, which
                // matches the null return of GetConnectCommonDataPreviousUnit.
                connectCommonData = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null argument deletes the FolderN_ConnectCommonData key tree for the slot. Otherwise
        /// all 55 fields are written as text in REG_NAME_CONNECT_COMMON_DATAS order. No range check
        /// is made on index here, unlike the other slot setters.
        /// </summary>
        public static void SetRecentUnitFolderConnectCommonData(int index, CConnectCommonData connectCommonData)
        {
            if ((object)connectCommonData == null)
            {
                // The tree deletion swallows a missing key, so clearing a slot that was never
                // saved does nothing.
                DeleteCurrentUserRegKeyTree(REG_PATH_RECENT_UNIT_FOLDER, REG_NAME_FOLDER_CONNECT_COMMON_DATA[index]);
                return;
            }
            // Each index must match the corresponding line in
            // GetRecentUnitFolderConnectCommonData, or the slot reads back with fields swapped or
            // fails to parse.
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[0], Convert.ToString(connectCommonData.wCpuSeries));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[1], Convert.ToString(connectCommonData.wAboutCpuType));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[2], Convert.ToString(connectCommonData.wCompIF));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[3], Convert.ToString(connectCommonData.lPortType));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[4], Convert.ToString(connectCommonData.lMacMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[5], Convert.ToString(connectCommonData.lCompCom));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[6], Convert.ToString(connectCommonData.lCompBoard));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[7], Convert.ToString(connectCommonData.lCompBaudRate));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[8], Convert.ToString(connectCommonData.lCompSSCChNo));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[9], Convert.ToString(connectCommonData.lCompNetwork));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[10], Convert.ToString(connectCommonData.lCompStation));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[11], Convert.ToString(connectCommonData.lEtherPrtcl));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[12], Convert.ToString(connectCommonData.lBoardType));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[13], Convert.ToString(connectCommonData.wPCIF));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[14], Convert.ToString(connectCommonData.lCpuMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[15], Convert.ToString(connectCommonData.lPCNetwork));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[16], Convert.ToString(connectCommonData.lPCStation));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[17], Convert.ToString(connectCommonData.wPCUnit));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[18], Convert.ToString(connectCommonData.lPCParity));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[19], Convert.ToString(connectCommonData.bPCSumCheck));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[20], Convert.ToString(connectCommonData.lPCIPAddrType));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[21], Convert.ToString(connectCommonData.lIPAddr1));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[22], Convert.ToString(connectCommonData.lIPAddr2));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[23], Convert.ToString(connectCommonData.lIPAddr3));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[24], Convert.ToString(connectCommonData.lIPAddr4));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[25], Convert.ToString(connectCommonData.szHost));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[26], Convert.ToString(connectCommonData.lPortNo));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[27], Convert.ToString(connectCommonData.lEtherPortType));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[28], Convert.ToString(connectCommonData.lEtherNetNo));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[29], Convert.ToString(connectCommonData.lEtherStaNo));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[30], Convert.ToString(connectCommonData.lParamCnv));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[31], Convert.ToString(connectCommonData.lA6TELCnv));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[32], Convert.ToString(connectCommonData.wNetKind));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[33], Convert.ToString(connectCommonData.wNetKind2));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[34], Convert.ToString(connectCommonData.lNetStartIO));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[35], Convert.ToString(connectCommonData.lNetStartIO2));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[36], Convert.ToString(connectCommonData.lNetNetwork));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[37], Convert.ToString(connectCommonData.lNetStation));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[38], Convert.ToString(connectCommonData.lNet2Network));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[39], Convert.ToString(connectCommonData.lNet2Station));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[40], Convert.ToString(connectCommonData.lMultiCpuStatus));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[41], Convert.ToString(connectCommonData.lMultiCpuNum));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[42], Convert.ToString(connectCommonData.lTimeSelfSta));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[43], Convert.ToString(connectCommonData.lDlgOpenMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[44], Convert.ToString(connectCommonData.lRetryTimes));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[45], Convert.ToString(connectCommonData.lGotMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[46], Convert.ToString(connectCommonData.lSerialSetupParity));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[47], Convert.ToString(connectCommonData.lSerialSetupDataBits));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[48], Convert.ToString(connectCommonData.lSerialSetupStopBits));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[49], Convert.ToString(connectCommonData.lEtherTimeout));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[50], Convert.ToString(connectCommonData.lRedundantCpuStatus));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[51], Convert.ToString(connectCommonData.lRedundantCpuMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[52], Convert.ToString(connectCommonData.lGOTF900TransparentMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[53], Convert.ToString(connectCommonData.lGOT1000TransparentMode));
            SetCurrentUserRegValueString(REG_NAME_FOLDER_CONNECT_COMMON_DATA_PATH[index], REG_NAME_CONNECT_COMMON_DATAS[54], Convert.ToString(connectCommonData.lGOT1000TransparentMode_FX));
        }

        /// <summary>
        /// Reads the online logging save path from AppSetting. It returns true with path set on
        /// success, and false with path unchanged when the value is absent.
        /// </summary>
        public static bool GetPreservedPathString(ref string path)
        {
            try
            {
                path = GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_ONLINE_LOGGING_SAVE_PATH);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores the online logging path for GetPreservedPathString.
        /// </summary>
        public static void SetPreservedPathString(string path)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_ONLINE_LOGGING_SAVE_PATH, path);
        }

        // DataInterfaceUi.BchangeCodePageの代替
        public static int GetPreviousCodePage()
        {
            // Falls back to code page 936 when nothing is stored. The setter accepts any int, so
            // the stored number is not validated as a code page.
            int ret = 0;
            try
            {
                ret = GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_PREVIOUS_CODEPAGE);
            }
            catch
            {
                ret = 936;
            }
            return ret;
        }
        /// <summary>
        /// Stores the code page number as a DWORD.
        /// </summary>
        public static void SetPreviousCodePage(int codePage)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_PREVIOUS_CODEPAGE, codePage);
        }

        /// <summary>
        /// OpenGL drawing is off unless a non-zero value is stored. This is the opposite default to
        /// the toolbar flags, which are on when unset.
        /// </summary>
        public static bool GetDrawOpenGL()
        {
            try
            {
                return (0 != GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DRAW_OPEN_GL));
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Stores 1 or 0 for the OpenGL flag.
        /// </summary>
        public static void SetDrawOpenGL(bool b)
        {
            int val = Convert.ToInt32(b);
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_DRAW_OPEN_GL, val);
        }

        /// <summary>
        /// Returns the saved language ID, or -1 when nothing is stored, which callers can treat as
        /// no saved choice.
        /// </summary>
        public static int GetLanguageID()
        {
            try
            {
                return GetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_LANGUAGE_ID);
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Stores the locale ID as a DWORD.
        /// </summary>
        public static void SetLanguageID(int localeID)
        {
            SetCurrentUserRegValueDword(REG_PATH_APP_SETTING, REG_NAME_LANGUAGE_ID, localeID);
        }

        /// <summary>
        /// Returns the saved encoding name, or the literal text "default" when unset; the caller
        /// must interpret that word itself.
        /// </summary>
        public static string GetDefaultEncoding()
        {
            try
            {
                return GetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_ENCODING);
            }
            catch
            {
            }
            return "default";
        }

        /// <summary>
        /// Stores the encoding name text as given.
        /// </summary>
        public static void SetDefaultEncoding(string encoding)
        {
            SetCurrentUserRegValueString(REG_PATH_APP_SETTING, REG_NAME_ENCODING, encoding);
        }
        /// <summary>
        /// データ診断FlowWatchのスナップショットのパスを取得します
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string GetDataDiagnosisFlowFolderPath(long no)
        {
            // Snapshot folders 1 to 4 come from the machine-wide
            // REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH key. Any other number skips the switch and,
            // like a failed read, ends in the empty string.
            try
            {
                switch (no)
                {
                    case 1:
                        // 1番目のスナップショットのフォルダ
                        return GetLocalMachineRegValueString(REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH, REG_NAME_SNAPSHOT_PATH_1);
                    case 2:
                        // 2番目のスナップショットのフォルダ
                        return GetLocalMachineRegValueString(REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH, REG_NAME_SNAPSHOT_PATH_2);
                    case 3:
                        // 3番目のスナップショットのフォルダ
                        return GetLocalMachineRegValueString(REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH, REG_NAME_SNAPSHOT_PATH_3);
                    case 4:
                        // 4番目のスナップショットのフォルダ
                        return GetLocalMachineRegValueString(REG_ECRDA_RWR_CURRENTVERSION_TOP_PATH, REG_NAME_SNAPSHOT_PATH_4);
                }
            }
            catch
            {
            }
            // Shared result for numbers outside 1 to 4 and for missing keys or values.
            return string.Empty;
        }
        #endregion

        #region 基礎操作
        /// <summary>
        /// Reports whether the subkey path opens read-only under the given hive; a null return from
        /// OpenSubKey means it does not exist.
        /// </summary>
        private static bool IsExistsKey(RegistryKey regkey, string regPath)
        {
            RegistryKey ret = regkey.OpenSubKey(regPath, false);
            return ret != null;
        }

        /// <summary>
        /// Central read: opens regPath under the given hive and returns the raw value object. It
        /// throws a plain Exception when either the key or the named value is missing. Every public
        /// getter relies on this throw to reach its fallback, so returning null here instead would
        /// change every default in the class.
        /// </summary>
        protected static object GetRegValue(
            RegistryKey regkey, string regPath, string keyName
        )
        {
            object ret = null;
            // OpenSubKey without a writable flag opens the key read-only, which is all a read
            // needs.
            RegistryKey regkeyMC = regkey.OpenSubKey(regPath);
            if (regkeyMC == null)
            {
                throw new Exception("No value in registry.");
            }
            // GetValue returns data in its stored kind, int for REG_DWORD and string for REG_SZ.
            // The Dword and String helpers below convert it afterwards.
            ret = regkeyMC.GetValue(keyName);
            if (ret == null)
            {
                throw new Exception("No value in registry.");
            }
            regkeyMC.Close();
            return ret;
        }

        /// <summary>
        /// CreateSubKey opens the path or creates every missing level, so setters work on a fresh
        /// profile. Exceptions from creating the key or from SetValue, for example on denied
        /// access, reach the public setter's caller unchanged.
        /// </summary>
        protected static void SetRegValue(
            RegistryKey regkey, string regPath, string keyName,
            object setValue, RegistryValueKind regValKind
        )
        {
            RegistryKey regkeyMC = regkey.CreateSubKey(regPath);
            // The value kind passed in decides whether the data is stored as REG_SZ or REG_DWORD.
            // The readers convert either form, so numeric text also reads back through the Dword
            // getters.
            regkeyMC.SetValue(keyName, setValue, regValKind);
            regkeyMC.Close();
        }

        /// <summary>
        /// Opens the key writable and removes one value. DeleteValue with false does not throw for
        /// an absent value, but a missing key throws; DeleteCurrentUserRegValue swallows that.
        /// </summary>
        protected static void DeleteRegValue(RegistryKey regkey, string regPath, string keyName)
        {
            RegistryKey regkeyMC = regkey.OpenSubKey(regPath, true);
            if (regkeyMC == null)
            {
                throw new Exception("No value in registry.");
            }
            regkeyMC.DeleteValue(keyName, false);
            regkeyMC.Close();
        }

        /// <summary>
        /// Best-effort wrapper: every exception from DeleteRegKey is discarded, so callers never
        /// learn whether the subkey existed or was removed.
        /// </summary>
        protected static void DeleteCurrentUserRegKey(string regPath, string keyName)
        {
            try
            {
                DeleteRegKey(Registry.CurrentUser, regPath, keyName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes one child key named keyName below regPath. DeleteSubKey with false ignores a
        /// missing child, but throws when the child still has subkeys, so use DeleteRegKeyTree for
        /// nested data.
        /// </summary>
        protected static void DeleteRegKey(RegistryKey regkey, string regPath, string keyName)
        {
            RegistryKey regkeyMC = regkey.OpenSubKey(regPath, true);
            if (regkeyMC == null)
            {
                throw new Exception("No value in registry.");
            }
            regkeyMC.DeleteSubKey(keyName, false);
            regkeyMC.Close();
        }

        /// <summary>
        /// Best-effort wrapper around DeleteRegKeyTree for the CurrentUser hive; failures are
        /// silently ignored.
        /// </summary>
        protected static void DeleteCurrentUserRegKeyTree(string regPath, string keyName)
        {
            try
            {
                DeleteRegKeyTree(Registry.CurrentUser, regPath, keyName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes keyName with all its values and descendants. DeleteSubKeyTree in this
        /// one-argument form throws when the child does not exist, and the CurrentUser wrapper
        /// absorbs that.
        /// </summary>
        protected static void DeleteRegKeyTree(RegistryKey regkey, string regPath, string keyName)
        {
            RegistryKey regkeyMC = regkey.OpenSubKey(regPath, true);
            if (regkeyMC == null)
            {
                throw new Exception("No value in registry.");
            }
            regkeyMC.DeleteSubKeyTree(keyName);
            regkeyMC.Close();
        }

        /// <summary>
        /// Convert.ToInt32 accepts an int from a REG_DWORD or parses numeric text from a REG_SZ.
        /// Text such as "abc" throws FormatException, and a stored number above the Int32 range
        /// throws OverflowException; the callers' catch blocks treat both like a missing value.
        /// </summary>
        protected static int GetCurrentUserRegValueDword(string regPath, string keyName)
        {
            object result = GetRegValue(Registry.CurrentUser, regPath, keyName);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Convert.ToString turns any stored kind into text, so a REG_DWORD 5 comes back as "5".
        /// </summary>
        protected static string GetCurrentUserRegValueString(string regPath, string keyName)
        {
            object result = GetRegValue(Registry.CurrentUser, regPath, keyName);
            return Convert.ToString(result);
        }

        /// <summary>
        /// Wraps the throwing read and returns defaultValue on any failure. None of the public
        /// getters above call this overload; they do their own try/catch instead.
        /// </summary>
        protected static int GetCurrentUserRegValueDword(string regPath, string keyName, int defaultValue)
        {
            try
            {
                return GetCurrentUserRegValueDword(regPath, keyName);
            }
            catch
            {
            }
            return defaultValue;
        }

        /// <summary>
        /// Text counterpart of the defaulting Dword overload: any exception from the read yields
        /// defaultValue.
        /// </summary>
        protected static string GetCurrentUserRegValueString(string regPath, string keyName, string defaultValue)
        {
            try
            {
                return GetCurrentUserRegValueString(regPath, keyName);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Every string setter in the class funnels through here and stores REG_SZ under
        /// HKEY_CURRENT_USER.
        /// </summary>
        protected static void SetCurrentUserRegValueString(string regPath, string keyName, string setValue)
        {
            SetRegValue(Registry.CurrentUser, regPath, keyName, setValue, RegistryValueKind.String);
        }

        /// <summary>
        /// Every DWORD setter in the class funnels through here. A ushort or bool converted by the
        /// caller arrives as int.
        /// </summary>
        protected static void SetCurrentUserRegValueDword(string regPath, string keyName, int setValue)
        {
            SetRegValue(Registry.CurrentUser, regPath, keyName, setValue, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Best-effort delete of one value; a missing key or any other exception is discarded.
        /// </summary>
        protected static void DeleteCurrentUserRegValue(string regPath, string keyName)
        {
            try
            {
                DeleteRegValue(Registry.CurrentUser, regPath, keyName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same conversion as the CurrentUser Dword read, applied to the machine-wide hive that
        /// holds install-time configuration.
        /// </summary>
        protected static int GetLocalMachineRegValueDword(string regPath, string keyName)
        {
            object result = GetRegValue(Registry.LocalMachine, regPath, keyName);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Text read from LocalMachine; used by the tool-path, manual-path and version getters
        /// above.
        /// </summary>
        protected static string GetLocalMachineRegValueString(string regPath, string keyName)
        {
            object result = GetRegValue(Registry.LocalMachine, regPath, keyName);
            return Convert.ToString(result);
        }

        /// <summary>
        /// Defaulting LocalMachine read: any failure returns defaultValue.
        /// </summary>
        protected static int GetLocalMachineRegValueDword(string regPath, string keyName, int defaultValue)
        {
            try
            {
                return GetLocalMachineRegValueDword(regPath, keyName);
            }
            catch
            {
            }
            return defaultValue;
        }

        /// <summary>
        /// Defaulting LocalMachine text read: any failure returns defaultValue.
        /// </summary>
        protected static string GetLocalMachineRegValueString(string regPath, string keyName, string defaultValue)
        {
            try
            {
                return GetLocalMachineRegValueString(regPath, keyName);
            }
            catch
            {
            }
            return defaultValue;
        }

        /// <summary>
        /// Writes REG_SZ to HKEY_LOCAL_MACHINE. None of the public methods above call this, and any
        /// exception, such as denied access, propagates.
        /// </summary>
        protected static void SetLocalMachineRegValueString(string regPath, string keyName, string setValue)
        {
            SetRegValue(Registry.LocalMachine, regPath, keyName, setValue, RegistryValueKind.String);
        }

        /// <summary>
        /// DWORD counterpart for HKEY_LOCAL_MACHINE. It is likewise not called by the public
        /// methods shown, and failures propagate to the caller.
        /// </summary>
        protected static void SetLocalMachinerRegValueDword(string regPath, string keyName, int setValue)
        {
            SetRegValue(Registry.LocalMachine, regPath, keyName, setValue, RegistryValueKind.DWord);
        }
        #endregion

    }
}
