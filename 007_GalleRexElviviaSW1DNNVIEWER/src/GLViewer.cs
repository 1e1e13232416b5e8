/*
 * Gathers several independent helpers that live in different namespaces. Inside MainFrame, one
 * nested class pairs a favorites accessor with its menu item, and another orders strings longest
 * first. LoggingConfig holds a logging group's connection, storage, file and trigger settings, can
 * copy them from another group, and builds a label for menus. GroupSettingFactory turns a list of
 * signal configs into a LoggingSetting and marks the first graphable signals as shown. Win32
 * supplies native structures, message constants and P/Invoke declarations, plus rectangle helpers
 * that keep or center one window rectangle inside another and a date-time formatter that follows
 * the user's locale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;



using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using System.Collections;

using System.Resources;



using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;
using LOGGING_STORAGE_MEDIUM = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM;
using FormatType = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.FormatType;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

using GalleRex.Elvivia.FavoriteMenu;


namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// グラフ画面
    /// </summary>
    /// <remarks>
    /// メインフレーム。
    /// </remarks>
    public partial class MainFrame : BaseExtensions.BaseForm
    {

		/// <summary>
		/// ファボリットのパスのクラス
		/// </summary>
		/// <remarks>
        /// 内部で利用するクラスです。
		/// </remarks>
		private class FavoriteAccesserToFolder
		{
			/// <summary>
			/// ファボリットアクセサ（自PGのファボリット格納）
			/// </summary>
			public readonly Common.AbsFavoriteAccessor	_Accessor;
			/// <summary>
			/// ツールストリップマウス格納
			/// </summary>
			public readonly ToolStripFavoriteMenuItem	_FavoriteMenuItem;
			/// <summary>
			/// ファボリットクラス（自PGファボリット管理）を取得する。
			/// </summary>
			public Common.AbsFavoriteAccessor Accessor
			{
				// Returns the accessor given to the constructor, which may be null; this class
				// never replaces it after construction.
				get { return _Accessor; }
			}
			/// <summary>
			/// パスを取得する。
			/// </summary>
			public string Path
			{
				get
				{
					// The menu item is optional, so a null item gives an empty path instead of an
					// exception.
					if (_FavoriteMenuItem != null)
					{
						return _FavoriteMenuItem.RootFolder;
					}
					return string.Empty;
				}
			}
			/// <summary>
			/// 拡張子を取得する。
			/// </summary>
			public string Extension
			{
				get
				{
					// As with Path, a missing menu item gives an empty extension.
					if (_FavoriteMenuItem != null)
					{
						return _FavoriteMenuItem.FileExtension;
					}
					return string.Empty;
				}
			}
			/// <summary>
			/// 最大ファイル登録（保存）数を取得する。
			/// </summary>
			public int Limit
			{
				get
				{
					// With no menu item the limit is 0, so a caller that checks against this value
					// would allow no entries.
					if (_FavoriteMenuItem != null)
					{
						return _FavoriteMenuItem.MaxRegister;
					}
					return 0;
				}
			}
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="favoriteAccessor">ファボリットアクセサ（自PGのファボリット格納）</param>
			/// <param name="favoriteMenu">ツールストリップマウス格納</param>
			public FavoriteAccesserToFolder(
				Common.AbsFavoriteAccessor favoriteAccessor,
				ToolStripFavoriteMenuItem favoriteMenu)
			{
				// Both fields are readonly, so the pairing of accessor and menu item is fixed for
				// the life of the object; either argument may be null.
				this._Accessor = favoriteAccessor;
				this._FavoriteMenuItem = favoriteMenu;
			}
		}

        /// <summary>
        /// マニュアルファイル用comparerクラス
        /// </summary>
        /// <remarks>
        /// 文字列長の長い順にソートするcomparerクラスです。
        /// </remarks>
        public class ManualFileSorter : IComparer
        {
            /// <summary>
            /// 比較処理
            /// </summary>
            /// <param name="x">比較対象X</param>
            /// <param name="y">比較対象Y</param>
            /// <returns>int 比較結果</returns>
            public int Compare(object x, object y)
            {
                // Both arguments must be non-null strings, because the casts and the Length reads
                // below assume it.
                string sx = (string)x;
                string sy = (string)y;

                // Strings of equal length are ordered by comparing y to x. This reverses the usual
                // string order, so for example "bb" sorts before "aa".
                if (sy.Length == sx.Length)
                {
                    return sy.CompareTo(sx);
                }
                else
                {
                    // Subtracting x's length from y's puts longer strings first; for x = "ab" and
                    // y = "abc" the result is 3 - 2 = 1, so "abc" comes before "ab". Lengths are
                    // never negative, so the subtraction cannot overflow.
                    return sy.Length - sx.Length;
                }
            }
        }
    }
}
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// グループデザイン情報
    /// </summary>
    [Serializable()]
    public class LoggingConfig : GroupConfig
    {
        /// <summary>
        /// ホスト名
        /// </summary>
        protected string hostName = string.Empty;
        /// <summary>
        /// IPアドレス
        /// </summary>
        protected IPAddress ipAddress = null;
        /// <summary>
        /// 接続先種類
        /// </summary>
        protected UNIT_CONNECTION_TYPE connectionType;
        /// <summary>
        /// UserName
        /// </summary>
        protected string userName = string.Empty;
        /// <summary>
        /// Password
        /// </summary>
        protected string password = string.Empty;
        /// <summary>
        /// 保存先
        /// </summary>
        protected LOGGING_STORAGE_MEDIUM storageMedium = LOGGING_STORAGE_MEDIUM.LOGGER_UNIT;
        /// <summary>
        /// ファイルパス１
        /// </summary>
        protected string filePath1 = string.Empty;
        /// <summary>
        /// ファイルパス２
        /// </summary>
        protected string filePath2 = string.Empty;
        /// <summary>
        /// モジュール情報
        /// </summary>
        protected ModuleInfo moduleInfo = null;
        /// <summary>
        /// フォーマットタイプ
        /// </summary>
        protected FormatType formatType;
        /// <summary>
        /// トリガオンWORD列
        /// </summary>
        protected string triggerOnStr = string.Empty;
        /// <summary>
        /// トリガオフWORD列
        /// </summary>
        protected string triggerOffStr = string.Empty;
        /// <summary>
        /// ファイル名
        /// </summary>
        protected string filetitle = string.Empty;
        /// <summary>
        /// 文字エンコード
        /// </summary>
        protected int readCodePage = Encoding.Default.CodePage;
        /// <summary>
        /// 接続文字列
        /// </summary>
        protected string connectString = string.Empty;

        /// <summary>
        /// ホスト名を取得または設定する。
        /// </summary>
        public string HostName
        {
            get
            {
                // Every property in this class reads and writes its backing field directly, with
                // no validation, so any value, including null, is stored as given.
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }

        /// <summary>
        /// ホストIPアドレスを取得または設定する。
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        /// <summary>
        /// 接続先種類を取得または設定する。
        /// </summary>
        public UNIT_CONNECTION_TYPE ConnectionType
        {
            get
            {
                return connectionType;
            }
            set
            {
                connectionType = value;
            }
        }

        /// <summary>
        /// ユーザー名を取得または設定する。
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        /// <summary>
        /// パスワードを取得または設定する。
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        /// <summary>
        /// ロギング保存先を取得または設定する。
        /// </summary>
        public LOGGING_STORAGE_MEDIUM StorageMedium
        {
            get
            {
                return storageMedium;
            }
            set
            {
                storageMedium = value;
            }
        }

        /// <summary>
        /// ファイルパス１を取得または設定する。
        /// </summary>
        public string FilePath1 
        {
            get
            {
                return filePath1;
            }
            set
            {
                filePath1 = value;
            }
        }

        /// <summary>
        /// ファイルパス２を取得または設定する。
        /// </summary>
        public string FilePath2
        {
            get
            {
                return filePath2;
            }
            set
            {
                filePath2 = value;
            }
        }

        /// <summary>
        /// モジュール情報を取得または設定する。
        /// </summary>
        public ModuleInfo ModuleInfo
        {
            get
            {
                return moduleInfo;
            }
            set
            {
                moduleInfo = value;
            }
        }

        /// <summary>
        /// フォーマットタイプを取得または設定する。
        /// </summary>
        public FormatType FormatType
        {
            get
            {
                return formatType;
            }
            set
            {
                formatType = value;
            }
        }

        /// <summary>
        /// トリガオンワードを取得または設定する。
        /// </summary>
        public string TriggerOnStr
        {
            get
            {
                return triggerOnStr;
            }
            set
            {
                triggerOnStr = value;
            }
        }

        /// <summary>
        /// トリガオフワードを取得または設定する。
        /// </summary>
        public string TriggerOffStr
        {
            get
            {
                return triggerOffStr;
            }
            set
            {
                triggerOffStr = value;
            }
        }

        /// <summary>
        /// ファイル名を取得または設定する。
        /// </summary>
        public string FileTitle
        {
            get
            {
                return filetitle;
            }
            set
            {
                filetitle = value;
            }
        }

        public string ConnectString
        {
            get
            {
                return connectString;
            }
            set
            {
                connectString = value;
            }
        }


        /// <summary>
        /// ファイル文字エンコードを取得または設定する。
        /// </summary>
        public int ReadCodePage
        {
            get
            {
                return readCodePage;
            }
            set
            {
                readCodePage = value;
            }
        }

        /// <summary>
        /// グループ情報をコピーする。
        /// </summary>
        /// <remarks>
        /// 指定したグループ情報をコピーする。
        /// </remarks>
        /// <param name="org">コピー元情報クラス</param>
        public override void Copy( GroupConfig org )
        {
            LoggingConfig lc = org as LoggingConfig;
            if ( lc != null ) {
                // The class's own settings are copied through their properties, so reference
                // members such as IPAddress and ModuleInfo end up shared with the source object
                // rather than duplicated.
                this.HostName = lc.HostName;
                this.IPAddress = lc.IPAddress;
                this.ConnectionType = lc.ConnectionType;
                this.UserName = lc.UserName;
                this.Password = lc.Password;
                this.StorageMedium = lc.StorageMedium;
                this.FilePath1 = lc.FilePath1;
                this.FilePath2 = lc.FilePath2;
                this.ModuleInfo = lc.ModuleInfo;
                this.FormatType = lc.FormatType;
                this.TriggerOnStr = lc.TriggerOnStr;
                this.TriggerOffStr = lc.TriggerOffStr;
                this.FileTitle = lc.FileTitle;
                this.ConnectString = lc.ConnectString;
                // The code page is copied through the field itself; with a plain setter this gives
                // the same result as using the ReadCodePage property.
                this.readCodePage = lc.readCodePage;
                // Members that are not declared in this class are copied here as well, but only
                // when the source is a LoggingConfig.
                this.LoggingObject = lc.LoggingObject;
                this.SamplingType = lc.SamplingType;
                this.SamplingCycle = lc.SamplingCycle;
                this.SamplingCycleNano = lc.SamplingCycleNano;
                this.DistributionType = lc.DistributionType;
                this.DistributionCycle = lc.DistributionCycle;
                this.RecordNumber = lc.RecordNumber;
                this.GroupInfo = lc.GroupInfo;
            }
            // The base copy runs even when org is not a LoggingConfig. In that case only the
            // base-class part of the group is updated, and the settings declared here keep their
            // current values.
            base.Copy( org );
        }

        /// <summary>
        /// メニュー表示用の文字列を返却する処理。
        /// </summary>
        /// <returns></returns>
        public string GetDestinationStringMenuDisplay()
        {
            // Connection types that match no case below leave this empty, so callers get an empty
            // string and not null.
            string ret = string.Empty;
            switch (ConnectionType)
            {
                // Every label follows the pattern "type name(detail)". A direct Ethernet
                // connection uses the fixed direct-connection text as its detail.
                case UNIT_CONNECTION_TYPE.ETHER_DIRECT: //ダイレクト
                    ret = Resources.VIEWER_HSL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
                    break;
                case UNIT_CONNECTION_TYPE.IP_ADDRESS: //IPアドレス
                    ret = Resources.VIEWER_HSL_TYPE + "(" + IPAddress.ToString() + ")";
                    break;
                case UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                case UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                case UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                    // The LCPU connection variants all share one label and show the free-form
                    // connect string instead of an address.
                    ret = Resources.VIEWER_LCPU_TYPE + "(" + ConnectString + ")";
                    break;
                case UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                case UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                case UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                    ret = Resources.VIEWER_QCPU_TYPE + "(" + ConnectString + ")";
                    break;
                case UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT: //ダイレクト
                    ret = Resources.VIEWER_NZ2DL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
                    break;
                case UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS: //IPアドレス
                    ret = Resources.VIEWER_NZ2DL_TYPE + "(" + IPAddress.ToString() + ")";
                    break;
                case UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                case UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                    // RCPU labels start like the other CPU labels, and the next step may add a
                    // system-path suffix to them.
                    ret = Resources.VIEWER_RCPU_TYPE + "(" + ConnectString + ")";

                    string str = string.Empty;
                    // The result of this call picks the suffix. For A or B a second parenthesised
                    // text is appended, giving for example "type(connect)(A text)"; any other
                    // result appends nothing.
                    switch (RCPUClient.GetABIONumber((RCPUClient.AfterIONumber)))
                    {
                        case LoggerUnit.CommunicationEnum.SelectCPUABIONumber.A_SYSTEM:         //A系
                            str = "(" + Resources.SYSTEMPATH_A + ")";
                            break;
                        case LoggerUnit.CommunicationEnum.SelectCPUABIONumber.B_SYSTEM:         //B系
                            str = "(" + Resources.SYSTEMPATH_B + ")";
                            break;
                        default:
                            str = string.Empty;
                            break;
                    }
                    ret = ret + str;
                    break;
                case UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT: //ダイレクト
                    ret = Resources.VIEWER_HSDC_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
                    break;
                case UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS: //IPアドレス
                    ret = Resources.VIEWER_HSDC_TYPE + "(" + IPAddress.ToString() + ")";
                    break;
                case UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT: //ダイレクト
                    ret = Resources.VIEWER_RDL_TYPE + "(" + Resources.VIEWER_DIRECT_CONNECTION + ")";
                    break;
                case UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS: //IPアドレス
                    ret = Resources.VIEWER_RDL_TYPE + "(" + IPAddress.ToString() + ")";
                    break;
                case UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                case UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                    ret = Resources.VIEWER_FX5CPU_TYPE + "(" + ConnectString + ")";
                    break;
                case UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS:
                    // This type is labelled with the type name only, with no detail in
                    // parentheses.
                    ret = Resources.VIEWER_ECBS_TYPE;
                    break;
                default:
                    break;
            }
            return ret;
        }    
    }
}
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// グループの構造を生み出すクラス
    /// </summary>
    /// <remarks>
    /// グループのインスタンス生成ロジックを抽出しました。
    /// </remarks>
    public class GroupSettingFactory
    {
        /// <summary>
        /// グループの構造を生み出すメソッド
        /// </summary>
        /// <remarks>
        /// グループのグループ設定クラスの生成ロジックを抽出しました。
        /// </remarks>
        /// <param name="signals">信号コンフィグの配列</param>
        /// <returns>グループを生成して返す</returns>
        public static GroupSetting CreateInstance(ArrayList signals)
        {
            // The group's user settings and config are created by their factories before any
            // signals are added, so the returned group has both even when no signals are passed
            // in.
            LoggingSetting g = new LoggingSetting();
            g.UserSetting = GroupUserSettingFactory.CreateInstance();
            g.Config = GroupConfigFactory.CreateInstance();

            //信号登録処理
            if (signals != null)
            {
                // Signal numbers come from the list position plus one. Entries that are not
                // SignalConfig are skipped but still use up a number: for [config, "x", config]
                // the signals get numbers 1 and 3.
                for (int i = 0; i < signals.Count; i++)
                {
                    SignalConfig sc = signals[i] as SignalConfig;
                    if (sc != null)
                    {
                        SignalSetting ss = SignalSettingFactory.CreateInstance(i + 1, sc);
                        g.Add(ss);
                    }
                }

                // Counts how many signals have been marked visible so far; the limit on this count
                // is a single total for the whole group.
                int showcount = 0;
                for (int i = 0; i < g.AllSignals.Count; i++)
                {
                    // The visible flag is applied in AllSignals order, not in the order of the
                    // input list, so which signals are shown depends on how Add arranges them.
                    SignalSetting ss = g.AllSignals[i] as SignalSetting;
                    if (ss != null)
                    {
                        // A signal is shown only while fewer than GRAPH_SHOW_SIGNAL_MAX signals
                        // are shown and its data type passes IsShowGraph. For example, with a
                        // limit of 8 and 10 graphable signals, the first 8 are shown. Signals that
                        // fail either test keep whatever IsShow value they were created with.
                        if (showcount < Definition.GRAPH_SHOW_SIGNAL_MAX && Define.IsShowGraph(ss.Config.DataType))
                        {
                            ss.IsShow = true;
                            showcount++;
                        }
                    }
                }
            }

            // If signals was null, the group comes back with no signals.
            return g;
        }

    }
}
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 型定義クラス
    /// </summary>
    /// <remarks>
    /// 本アプリで使う独自の型
    /// </remarks>
    public class Win32
    {
        /// <summary>
        /// 構造体の POINT  
        /// </summary>
        public struct POINT
        {
            /// <summary>
            /// Int32 Xプロパティ
            /// </summary>
            /// <value>Int32 Xプロパティ</value>
            public int X;
            /// <summary>
            /// Int32 Yプロパティ
            /// </summary>
            /// <value>Int32 Yプロパティ</value>
            public int Y;
        };

        /// <summary>
        /// 性質： RECT 構造体フィールドは、長方形の上左および下右の角を表します。
        /// </summary>
        public struct RECT
        {
            /// <summary>
            /// Int32 Left プロパティ
            /// </summary>
            /// <value>Int32 Left プロパティ</value>
            public int Left;
            /// <summary>
            /// Int32 Top プロパティ
            /// </summary>
            /// <value>Int32 Top プロパティ</value>
            public int Top;
            /// <summary>
            /// Int32 Right プロパティ
            /// </summary>
            /// <value>Int32 Right プロパティ</value>
            public int Right;
            /// <summary>
            /// Int32 Bottom プロパティ
            /// </summary>
            /// <value>Int32 Bottom プロパティ</value>
            public int Bottom;
        };

        /// <summary>
        /// RECT構造体クラス
        /// </summary>
        public static class RectCoverter
        {
            /// <summary>
            /// RECT 構造体のインスタンスに対して行います。
            /// </summary>
            /// <param name="baseRect">支配する枠</param>
            /// <param name="floatRect">支配される枠</param>
            /// <returns>結果の座標</returns>
            public static Win32.RECT ToInner(Win32.RECT baseRect, Win32.RECT floatRect)
            {
                // The work is done on Rectangle values, which carry a width and height. This keeps
                // the floating rectangle's size fixed while only its position changes.
                Rectangle baseRectangle = ToRectangle(baseRect);
                Rectangle floatRectangle = ToRectangle(floatRect);

                // Moves the top and left edges inside the base first. A rectangle that sticks out
                // above or to the left is pulled down or right to the base edge.
                if (floatRectangle.Top < baseRectangle.Top)
                {
                    floatRectangle.Y = baseRectangle.Top;
                }
                if (floatRectangle.Left < baseRectangle.Left)
                {
                    floatRectangle.X = baseRectangle.Left;
                }

                // Then the bottom and right edges are checked, and the rectangle is pushed up or
                // left so it ends at the base edge. Example: base (0,0)-(100,100) and a 50x50
                // float at (80,-10) become (50,0)-(100,50).
                if (baseRectangle.Bottom < floatRectangle.Bottom)
                {
                    floatRectangle.Y = baseRectangle.Bottom - floatRectangle.Height;
                }
                if (baseRectangle.Right < floatRectangle.Right)
                {
                    floatRectangle.X = baseRectangle.Right - floatRectangle.Width;
                }

                // The edges can only still be outside here if the float is taller or wider than
                // the base, because the previous step pushed it past the base's top or left. In
                // that case it is centered on that axis, so it overflows both sides equally.
                // Example: width 150 in a base 100 wide gives X = 0 + (100 - 150) / 2 = -25.
                if (floatRectangle.Top < baseRectangle.Top)
                {
                    floatRectangle.Y = baseRectangle.Top + (baseRectangle.Height - floatRectangle.Height)/2;
                }
                if (floatRectangle.Left < baseRectangle.Left)
                {
                    floatRectangle.X = baseRectangle.Left + (baseRectangle.Width - floatRectangle.Width)/2;
                }

                // Converts back to the RECT form. The width and height are unchanged, so Right
                // minus Left matches the input.
                return FromRectangle(floatRectangle);
            }
            /// <summary>
            /// RECT 構造体のインスタンスに対して行います。
            /// </summary>
            /// <param name="baseRect">支配する枠</param>
            /// <param name="floatRect">支配される枠</param>
            /// <returns>結果の座標</returns>
            public static Win32.RECT ToCenter(Win32.RECT baseRect, Win32.RECT floatRect)
            {
                Rectangle baseRectangle = ToRectangle(baseRect);
                Rectangle floatRectangle = ToRectangle(floatRect);

                // The float's own position is ignored, and only its size is kept. Integer division
                // truncates toward zero, so for an odd leftover the extra pixel falls on the right
                // or bottom. Example: base width 101 and float width 50 give Left = (101 - 50) / 2
                // = 25. If the float is larger than the base, the offset becomes negative and the
                // float overhangs both sides.
                Rectangle resultRect = new Rectangle(
                    baseRectangle.Left + (baseRectangle.Width - floatRectangle.Width) / 2,
                    baseRectangle.Top + (baseRectangle.Height - floatRectangle.Height) / 2,
                    floatRectangle.Width,
                    floatRectangle.Height
                    );

                return FromRectangle(resultRect);
            }
            /// <summary>
            /// Rectangle 構造体から RECT 構造体への変換処理
            /// </summary>
            /// <param name="rect">Rectangle 構造体</param>
            /// <returns>RECT構造体</returns>
            public static RECT FromRectangle(Rectangle rect)
            {
                // A RECT stores edges rather than a size, so Right and Bottom come from
                // Rectangle's X + Width and Y + Height.
                RECT result;
                result.Left		= rect.Left;
                result.Top		= rect.Top;
                result.Right	= rect.Right;
                result.Bottom	= rect.Bottom;
                return result;
            }

            /// <summary>
            /// RECT 構造体から Rectangle 構造体への変換処理
            /// </summary>
            /// <param name="rect">RECT 構造体</param>
            /// <returns>Rectangle構造体</returns>
            public static Rectangle ToRectangle(RECT rect)
            {
                // This is the reverse of FromRectangle: width and height are the differences
                // between opposite edges. A RECT whose right edge is left of its left edge
                // produces a negative width.
                Rectangle result = new Rectangle()
                {
                    X	    = rect.Left,
                    Y       = rect.Top,
                    Width   = rect.Right - rect.Left,
                    Height  = rect.Bottom - rect.Top
                };
                return result;
            }
        }

        /// <summary>
        /// WINDOWPLACEMENT  構造体
        /// </summary>
        public struct WINDOWPLACEMENT
        {
            /// <summary>
            /// Int32 Length プロパティ
            /// </summary>
            /// <value>Int32 Length プロパティ</value>
            public int Length;
            /// <summary>
            /// Int32 Flags プロパティ
            /// </summary>
            /// <value>Int32 Flags プロパティ</value>
            public int Flags;
            /// <summary>
            /// Int32 ShowCmd プロパティ
            /// </summary>
            /// <value>Int32 ShowCmd プロパティ</value>
            public int ShowCmd;
            /// <summary>
            /// POINT MinPosition プロパティ
            /// </summary>
            /// <value>POINT MinPosition プロパティ</value>
            public POINT MinPosition;
            /// <summary>
            /// POINT MaxPosition プロパティ
            /// </summary>
            /// <value>POINT MaxPosition プロパティ</value>
            public POINT MaxPosition;
            /// <summary>
            /// RECT NormalPosition プロパティ
            /// </summary>
            /// <value>RECT NormalPosition プロパティ</value>
            public RECT NormalPosition;
        }

        /// <summary>
        /// Boolean GetWindowPlacement 構造体
        /// </summary>
        /// <remarks>
        /// true または false の値を返します。
        /// </remarks>
        /// <param name="hwnd">Window handle</param>
        /// <param name="windowPlacement">WINDOWPLACEMENT 構造体</param>
        /// <returns>bool型</returns>
        [DllImport("user32.dll")]
        public static extern bool GetWindowPlacement(
            IntPtr hwnd,
            ref Win32.WINDOWPLACEMENT windowPlacement);

        /// <summary>
        /// Mirrors the Win32 structure sent with WM_COPYDATA, in which cbData holds the byte size
        /// of the data that lpData carries.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public int	 dwData;
            public int	 cbData;
            public string lpData;
        }

        /// <summary>
        /// This call looks up the program that Windows associates with a file and writes its path
        /// into lpResult. Under the Win32 contract, a return value above 32 means success.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int FindExecutable(string lpFile, string lpDirectory, StringBuilder lpResult);

        /// <summary>
        /// These are standard Windows message identifiers, for comparing against Message.Msg in
        /// window procedures or for sending to other windows.
        /// </summary>
        public const int WM_QUERYENDSESSION  = 0x0011;
        public const int WM_CLOSE            = 0x0010;
        public const int WM_COPYDATA         = 0x004A;
        public const int WM_SYSCOMMAND       = 0x0112;
        public const int WM_MOUSEWHEEL       = 0x020A;
        public const int WM_PASTE            = 0x0302;

        /// <summary>
        /// This value is not a message of its own: it is a WM_SYSCOMMAND parameter value, and the
        /// low four bits of that parameter must be masked off before comparing.
        /// </summary>
        public const int SC_CLOSE            = 0xF060;           // 閉じる

        /// <summary>
        /// The locale and flag values below are used only by GetExploreTimeStr. They select the
        /// user's default locale, the short date pattern, and a time format without seconds.
        /// </summary>
        private const uint LOCALE_USER_DEFAULT = 0x0400;
        private const uint DATE_SHORTDATE = 0x00000001;
        private const uint TIME_NOSECONDS = 0x00000002;

        /// <summary>
        /// The Win32 SYSTEMTIME layout is eight consecutive 16-bit fields in this exact order, so
        /// the field order must not be changed or the native calls will read the wrong values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SystemTime
        {
            [MarshalAs(UnmanagedType.U2)]
            public ushort Year;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Month;
            [MarshalAs(UnmanagedType.U2)]
            public ushort DayOfWeek;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Day;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Hour;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Minute;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Second;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Milliseconds;
        }

        /// <summary>
        /// Both formatting functions take the time by reference and write into the caller's
        /// StringBuilder up to sbSize characters. A null format string makes them use the locale's
        /// own pattern.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDateFormat")]
        private static extern int GetDateFormat(
            uint Locale,
            uint dwFlags,
            ref SystemTime date,
            string format,
            StringBuilder ob, int sbSize);

        [DllImport("kernel32.dll", EntryPoint = "GetTimeFormat")]
        private static extern int GetTimeFormat(
            uint Locale,
            uint dwFlags,
            ref SystemTime time,
            string format,
            StringBuilder sb,
            int sbSize);

        /// <summary>
        /// エクスプローラ時刻フォーマットで文字列を取得する
        /// </summary>
        /// <param name="dt">変換対象時刻</param>
        /// <returns></returns>
        public static string GetExploreTimeStr(DateTime dt)
        {
            string s = string.Empty;
            // The capacity and the size passed to the native calls are both 512, so the native
            // side never writes past the buffer.
            StringBuilder sbDate = new StringBuilder(512);
            try
            {
                // DayOfWeek and Milliseconds are left at zero, because neither the short date
                // format nor the time format without seconds uses them.
                SystemTime time;
                time = new SystemTime();

                // DateTime components are at most 9999 for the year and smaller for the other
                // parts, so these conversions to 16-bit values stay in range.
                time.Year = Convert.ToUInt16(dt.Year);
                time.Month = Convert.ToUInt16(dt.Month);
                time.Day = Convert.ToUInt16(dt.Day);
                time.Hour = Convert.ToUInt16(dt.Hour);
                time.Minute = Convert.ToUInt16(dt.Minute);
                time.Second = Convert.ToUInt16(dt.Second);

                // The date is formatted first and taken from the buffer, because the time call
                // below overwrites the same buffer.
                Win32.GetDateFormat(LOCALE_USER_DEFAULT, DATE_SHORTDATE, ref time, null, sbDate, 512);
                s += sbDate.ToString();
                // The buffer is reused for the time, and a space separates it from the date. For
                // example, a date of 2020/01/02 and a time of 13:05 give "2020/01/02 13:05", in
                // the user's own patterns.
                Win32.GetTimeFormat(LOCALE_USER_DEFAULT, TIME_NOSECONDS, ref time, null, sbDate, 512);
                s += ' ' + sbDate.ToString();
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed, so the caller gets whatever was built before the
            // failure: an empty string or the date alone.
            return s;
        }
    }
}
