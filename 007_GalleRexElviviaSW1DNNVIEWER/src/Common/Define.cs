/*
 * Viewer-wide constants, enums, and a few public statics that startup code sets, such as
 * VIEWER_TITLE, LAUNCHER_TOOL and FAVORITE_FOLDER. The folder values are relative paths under
 * APP_DATA_FOLDER. Two helpers decide whether a data type can be graphed and look up its display
 * name in resources.
 */
using System.Drawing;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// ビューア共通の定義
    /// </summary>
    public static class Define
    {
        /// <summary>ウィンドウとメッセージのタイトル（起動時に設定）</summary>
        public static string VIEWER_TITLE = string.Empty;
        /// <summary>起動元ツール（コマンドラインで設定）</summary>
        public static LAUNCHER_TOOL_KIND LAUNCHER_TOOL = LAUNCHER_TOOL_KIND.NONE_OTHER;
        /// <summary>起動元ツールのPLCシリーズ</summary>
        public static string LAUNCHER_PLCSERIES = string.Empty;

        /// <summary>LocalApplicationData の下のフォルダ（区切り文字から始まる）</summary>
        public static readonly string APP_DATA_FOLDER = Path.DirectorySeparatorChar + "GLViewer";
        /// <summary>お気に入りフォルダ（起動時に実際のパスで置き換える）</summary>
        public static string FAVORITE_FOLDER = Path.Combine(APP_DATA_FOLDER, "Favorite");
        /// <summary>
        /// Each view kind has its own recent-files folder, for example
        /// GLViewer\Recent\RealtimeTrend under the leading separator. Path.Combine keeps that
        /// separator because the later parts are not rooted.
        /// </summary>
        public static readonly string RECENT_FOLDER_RT = Path.Combine(APP_DATA_FOLDER, "Recent", "RealtimeTrend");
        public static readonly string RECENT_FOLDER_HT = Path.Combine(APP_DATA_FOLDER, "Recent", "HistoricalTrend");
        public static readonly string RECENT_FOLDER_RE = Path.Combine(APP_DATA_FOLDER, "Recent", "RealtimeEvent");
        public static readonly string RECENT_FOLDER_HE = Path.Combine(APP_DATA_FOLDER, "Recent", "HistoricalEvent");
        public static readonly string RECENT_FOLDER_RM = Path.Combine(APP_DATA_FOLDER, "Recent", "RealtimeMonitor");
        /// <summary>お気に入りメニューの拡張子（ピリオドを含めない）</summary>
        public const string RECENT_EXTENSION = "rct";
        /// <summary>
        /// As with RECENT_EXTENSION, the period is not included.
        /// </summary>
        public const string FAVORITE_EXTENSION = "fav";

        /// <summary>内部で扱う文字コード（UTF-8）</summary>
        public const string internalEncoding = "utf-8";
        /// <summary>ファイルの文字コード（シフトJIS）</summary>
        public const int externalEncoding = 932;

        /// <summary>
        /// Separator placed between the parts of a window title.
        /// </summary>
        public const string WINDOW_TITLE_DELIMITER = " - ";
        public const int MDI_WIN_MAX = 10;
        public const int REALTIMEMONITOR_WIN_MAX = 1;

        /// <summary>
        /// These strings match the names of LAUNCHER_TOOL_KIND's GPPW2 and GPPW3.
        /// </summary>
        public const string SWnDN_GPPW2 = "GPPW2";
        public const string SWnDN_GPPW3 = "GPPW3";

        /// <summary>
        /// Standard culture names that can be passed to CultureInfo.
        /// </summary>
        public const string DISPLAY_CULTURE_JA_JP = "ja-JP";
        public const string DISPLAY_CULTURE_EN_US = "en-US";
        public const string DISPLAY_CULTURE_ZH_CN = "zh-CN";

        public const int DRAW_SIGNAL_GRAPH_MINSIZE = 20;
        public const int DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN = 4;
        public const int DRAW_SIGNAL_NAME_BOTTOM_MARGIN = 2;

        public static readonly byte[] ECBC_IPADDRESS = { 127, 0, 0, 1 };
        public static readonly byte[] FX5CPU_DEFAULT_IPADDRESS = { 127, 0, 0, 1 };
        public const int FX5CPU_DEFAULT_TIMEOUT = 5000;
        public const ushort FX5CPU_DEFAULT_RETRY_COUNT = 0;

        /// <summary>
        /// グラフ表示できるデータ型かどうか（文字列、バイナリ、時刻、未定義は表示しない）
        /// </summary>
        public static bool IsShowGraph(DATA_TYPE type)
        {
            // For example, SHORT and BIT give true; STRING, BINARY, TIME and UNDEF give false.
            return type != DATA_TYPE.STRING && type != DATA_TYPE.BINARY && type != DATA_TYPE.TIME && type != DATA_TYPE.UNDEF;
        }

        /// <summary>
        /// データ型の表示文字列を取得する
        /// </summary>
        public static string GetDataTypeString(DATA_TYPE type)
        {
            // The key is built from the enum name, so DATA_TYPE.FLOAT looks up
            // "VIEWER_DATA_TYPE_FLOAT". ResourceManager.GetString returns null when the key is
            // missing.
            return Resources.ResourceManager.GetString("VIEWER_DATA_TYPE_" + type, Resources.Culture);
        }

        public enum LAUNCHER_TOOL_KIND { NONE_OTHER, GPPW2, GPPW3 }

        /// <summary>ログ収集機器（UNIT は LOGGER_UNIT の別名）</summary>
        public enum LOGGING_OBJECT { Unknown, LOGGER_UNIT, UNIT = LOGGER_UNIT, HSDC_UNIT, NZ2DL_UNIT, RDL, LCPU, QCPU, RCPU, FX5CPU, ECBS }

        public enum LOGGING_SETTING_KIND { LOGGING_SETTING, EVENT_SETTING, TREND_SETTING }

        /// <summary>ログの格納先（0 はPCのファイル）</summary>
        public enum LOGGING_STORAGE_MEDIUM { PC, FILE = PC, LOGGER_UNIT, SYSTEM, UNKNOWN }

        /// <summary>
        /// Values are implicit positions, so inserting a member renumbers every member after it.
        /// </summary>
        public enum UNIT_CONNECTION_TYPE
        {
            Unknown, ANY, IP_ADDRESS, ETHER_DIRECT, USB, HSL_DIRECT, HSL_ETHER_DIRECT,
            HSDC_IP_ADDRESS, HSDC_ETHER_DIRECT, NZ2DL_IP_ADDRESS, NZ2DL_ETHER_DIRECT,
            RDL_IP_ADDRESS, RDL_ETHER_DIRECT, RD81_COM_DIRECT, QD81DL96_ETHER_DIRECT,
            LCPU_DIRECT, LCPU_IP_ADDRESS, LCPU_OTHER_STATION, QCPU_DIRECT, QCPU_IP_ADDRESS, QCPU_OTHER_STATION,
            RCPU_DIRECT, RCPU_IP_ADDRESS, FX5CPU_DIRECT, FX5CPU_IP_ADDRESS, ECBS_IP_ADDRESS
        }

        public enum FormatType { Unknown, Csv, Tsv, Binary }

        /// <summary>対応言語（値はコードページ）</summary>
        public enum SUPPORT_LANGUAGE
        {
            /// <summary>
            /// Each value is a code page number, so casting a member to int gives a number
            /// Encoding.GetEncoding accepts, for example 65001 for UTF-8.
            /// </summary>
            CODEPAGE_JPN = 932, CODEPAGE_CHS = 936, CODEPAGE_KOR = 949, CODEPAGE_CHT = 950,
            CODEPAGE_ENG = 1252, CODEPAGE_UTF16LE = 1200, CODEPAGE_UTF8 = 65001
        }

        /// <summary>
        /// Numbering runs in order from UNDEF 0 to TIME 12. The member name also forms the resource
        /// key in GetDataTypeString.
        /// </summary>
        public enum DATA_TYPE { UNDEF, BIT, SHORT, USHORT, LONG, ULONG, FLOAT, DOUBLE, BCD16, BCD32, STRING, BINARY, TIME }

        /// <summary>グリッドのセルスタイル（組込みスタイルの後から）</summary>
        public enum CELLSTYLE { CImage = 20 }

        public enum ViewRateID { Rate05, Rate1, Rate15, Rate2, Rate3, Rate4, Rate5, Rate10 }

        /// <summary>
        /// モニタ状態（NONE、OFFLINE、Stop はどの画面も設定しないため、それらとの比較は常に同じ結果になる）
        /// </summary>
        public enum MONITOR_MODE { Unknown, STOPPING, PLAYING, PAUSING, NONE, OFFLINE, Stop }

        /// <summary>
        /// Members take the implicit values 0, 1 and 2.
        /// </summary>
        public enum MEMORY_CARD_TYPE { CF, SD, ATA }

        /// <summary>CPUのドライブ番号</summary>
        public enum PLCDriveNo { eCARD_ROM_FLASH = 2, eSTANDARD_ROM = 4 }

        /// <summary>通信経路のI/O番号</summary>
        public enum SelectIONumber { PATH_CONTROL = 0x3D0, PATH_STANDBY = 0x3D1, PATH_OTHER = 0x3E0, PATH_DIRECT = 0x3FF }

        /// <summary>
        /// 高速データ通信ユニットのサンプリング種別（ロギング設定とグループ設定に int で持つ値）
        /// </summary>
        public static class HSDC_SAMPLING_TYPE_ENUM { public const int Millisecond = 0; }

        /// <summary>
        /// NONE is 0, so a default-initialized value means no data science monitor.
        /// </summary>
        public enum DATA_SCIENCE_MONITOR_TYPE { NONE, REALTIME_MONITOR, SIMILAR_WAVEFORM_RECOGNIZE_MONITOR }

        public enum DATA_SCIENCE_SETTING_KIND { LOGGING_FLOW_SETTING, DIAGNOSIS_FLOW_SETTING }

        /// <summary>
        /// NONE is 0, the default, and the other flow types follow in order.
        /// </summary>
        public enum DATA_SCIENCE_FLOW_SETTING_TYPE { NONE, LOGGING_FLOW_SETTING, SIMILAR_WAVEFORM_RECOGNIZE, DATA_JUDGEMENT_PROGRAM_EXECUTE, DIAGNOSIS_TOOL_COOPERATION }
    }
}
