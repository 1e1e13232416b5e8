/*
 * Builds the viewer's main window: it holds the designer-created menu and toolbar controls, a few
 * state flags, and the startup and shutdown wiring of the frame. The constructor runs in a fixed
 * order. When the launcher kind is GPPW3 it first copies connection info, and it sets the taskbar
 * application ID before any control exists. Then InitializeComponent creates the controls, and
 * only after that are the controller, the StartServiceCtrl singleton, the menus, the toolbars and
 * the event handlers wired up. MainFrame_Closing undoes the StartServiceCtrl subscription made in
 * the constructor. NormalBounds gives the restored window rectangle through Win32 and falls back
 * when user32 cannot be loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.StartServices;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using Win32 = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Win32;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame : BaseExtensions.BaseForm
    {
        // スプラッシュウィンドウ
        private OpeningForm splashWindow;

        // 前回起動時に表示していたユニットの情報
        private LoggerUnitInfo previousUnit = null;

        // MainFrameで発生させる各種ダイアログの初期化、表示を担うC1WindowManagerCtrlを保持するコントローラ
        private MainFrameController mainframeController = new MainFrameController();

        private object targetToolBarButton = null;
        // ツール変更による再起動かどうか
        private bool isShowMDI = false;

        // 開く(O)の言語コンバータの項目
        private List<ToolStripItem> trendLanguageDropDownItems = new List<ToolStripItem>();
        /// <summary>
        /// Event-side counterpart of the trend list above. Both lists are created at field
        /// initialization, so code that reads them sees an empty list rather than null before any
        /// items are added.
        /// </summary>
        private List<ToolStripItem> eventLanguageDropDownItems = new List<ToolStripItem>();
        // MDI内テキストの表示切替中か
        private bool mdiTextChanging = false;
        // 最近使用したウィンドウの読込中か
        private bool isRecentWindowLoading = false;
        // アカウント管理制限フラグ(True:制限する、False:制限しない)
        public bool bAccessRestricFlg = false;

        /// <summary>
        /// Plain bool that starts false, like the other loading flags above; nothing here
        /// synchronizes it, so it is only consistent when it is set and read on the same thread.
        /// </summary>
        private bool isFavoriteLoading = false;

        #region GXW3/GPPW3を挟んで起動した際に対応
        // GXW3/GPPW3で未登録のCPU形名だけど、Viewerで新たに定義した場合に
        // GXW3/GPPW3を立ち上げた場合に①だけ表示か②全てか設定する変数
        public bool GXW3SupportCnctSettingFlg = true;
        #endregion

        /// <summary>
        /// Under the usual WinForms designer pattern, this container collects non-control
        /// components such as the timer declared below, so they are disposed together with the
        /// form.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// None of the control fields from here down has an initializer, so each one stays null
        /// until InitializeComponent assigns it. Code in the constructor that touches a control
        /// must therefore come after that call.
        /// </summary>
        private MenuStrip menuStrip_mainframe;
        private ToolStripMenuItem toolStripMenuItem_File;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem_saveAs;
        private ToolStripMenuItem toolStripMenuItem_saveCsvFile;
        private ToolStripMenuItem toolStripMenuItem_saveImageFile;
        private ToolStripMenuItem toolStripMenuItem_print;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem_exit;
        private ToolStripMenuItem toolStripMenuItem_view;
        private ToolStripMenuItem toolStripMenuItem_toolbar;
        private ToolStripMenuItem toolStripMenuItem_standard;
        private ToolStripMenuItem toolStripMenuItem_online;
        private ToolStripMenuItem toolStripMenuItem_graphView;
        private ToolStripMenuItem toolStripMenuItem_graphOperation;
        private ToolStripMenuItem toolStripMenuItem_event;
        private ToolStripMenuItem toolStripMenuItem_window;
        private ToolStripMenuItem toolStripMenuItem_loggingDataName;
        private ToolStripMenuItem toolStripMenuItem_cursorLabel;
        private ToolStripMenuItem toolStripMenuItem_timeLabel;
        private ToolStripMenuItem toolStripMenuItem_time;
        private ToolStripMenuItem toolStripMenuItem_index;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem_multipleCursor;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem_graphHighlight;
        private ToolStripMenuItem toolStripMenuItem_graphLegends;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem toolStripMenuItem_allChecked;
        private ToolStripMenuItem toolStripMenuItem_allUnchecked;
        private ToolStripMenuItem toolStripMenuItem_graphOperationTop;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem_graphAlignment;
        private ToolStripMenuItem toolStripMenuItem_graphSuperimpose;
        private ToolStripMenuItem toolStripMenuItem_jumpCursor;
        private ToolStripMenuItem toolStripMenuItem_autoUpperLowerBound;
        private ToolStripMenuItem toolStripMenuItem_byDisplayTerm;
        private ToolStripMenuItem toolStripMenuItem_byAllTerm;
        private ToolStripMenuItem toolStripMenuItem_showPreviousGraph;
        private ToolStripMenuItem toolStripMenuItem_showNextGraph;
        private ToolStripMenuItem toolStripMenuItem_eventTop;
        private ToolStripMenuItem toolStripMenuItem_showPreviousEvent;
        private ToolStripMenuItem toolStripMenuItem_showNextEvent;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem_eventProperty;
        private ToolStripMenuItem toolStripMenuItem_titleVertically;
        private ToolStripMenuItem toolStripMenuItem_titleHorizontally;
        private ToolStripMenuItem toolStripMenuItem_closeAllWindows;
        private ToolStripMenuItem toolStripMenuItem_help;
        private ToolStripMenuItem toolStripMenuItem_about;
        private ToolStripMenuItem toolStripMenuItem_connectDRAREVOweb;
        private ToolStripSeparator toolStripSeparator_windowList;
        private ToolStripMenuItem toolStripMenuItem_showNavigate;
        private ToolStripPanel toolStripPanel_top;
        private ToolStrip toolStrip_standard;
        private ToolStripPanel toolStripPanel_right;
        private ToolStripPanel toolStripPanel_left;
        private ToolStripPanel toolStripPanel_bottom;
        private ToolStripButton toolStripButton_open;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton toolStripButton_saveCsv;
        private ToolStripButton toolStripButton_saveImage;
        private ToolStripButton toolStripButton_print;
        private ToolStrip toolStrip_online;
        private ToolStripButton toolStripButton_beginMonitor;
        private ToolStripButton toolStripButton_pauseMonitor;
        private ToolStripButton toolStripButton_endMonitor;
        private ToolStrip toolStrip_graphView;
        private ToolStripButton toolStripButton_titleVertically;
        private ToolStripButton toolStripButton_titleHorizontally;
        private ToolStripButton toolStripButton_cascade;
        private ToolStrip toolStrip_window;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripButton toolStripButton_multipleCursor;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripButton toolStripButton_graphLegends;
        private ToolStripButton toolStripButton_allCheck;
        private ToolStripButton toolStripButton_allUncheck;
        private ToolStrip toolStrip_graphOperation;
        private ToolStripButton toolStripButton_moveUp;
        private ToolStripButton toolStripButton_moveDown;
        private ToolStripButton toolStripButton_widen;
        private ToolStripButton toolStripButton_narrow;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripButton toolStripButton_alignment;
        private ToolStripButton toolStripButton_superimpose;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripButton toolStripButton_timeExpansion;
        private ToolStripButton toolStripButton_timeReduction;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripButton toolStripButton_jumpCursor;
        private ToolStrip toolStrip_event;
        private ToolStripMenuItem toolStripMenuItem_close;
        /// <summary>
        /// Only System.Windows.Forms among the imports supplies a Timer type, so this is the
        /// WinForms timer; its Tick runs on the UI thread and may touch these controls directly.
        /// </summary>
        private Timer timer_toolBarButton;
        private ToolStripMenuItem toolStripMenuItem_openUsersManual;
        private ToolStripMenuItem toolStripMenuItem_filter;
        private ToolStripMenuItem toolStripMenuItem_columnSort;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem toolStripMenuItem_graphViewTop;
        private ToolStripMenuItem toolStripMenuItem_recentFolders;
        private ToolStripMenuItem toolStripMenuItem_selectLoggingData;
        private ToolStripMenuItem toolStripMenuItem_saveGraphSetting;
        private ToolStripMenuItem toolStripMenuItem_graphSettingList;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem_graphProperty;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItem_adjustScale;
        private ToolStripMenuItem toolStripMenuItem_widenGraph;
        private ToolStripMenuItem toolStripMenuItem_narrowGraph;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem_tool;
        private ToolStripMenuItem toolStripMenuItem_runHSDLUtil;
        private ToolStripMenuItem toolStripMenuItem_runHSDCUtil;
        private ToolStripButton toolStripButton_clearGraph;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripButton_cursorLabel;
        private ToolStripButton toolStripButton_filter;
        private ToolStripMenuItem toolStripMenuItem_onlineTop;
        private ToolStripMenuItem toolStripMenuItem_open;
        private ToolStripMenuItem toolStripMenuItem_realtimeMonitor;
        private ToolStripMenuItem toolStripMenuItem_downloadLoggingFile;
        private ToolStripMenuItem toolStripMenuItem_beginMonitor;
        private ToolStripMenuItem toolStripMenuItem_pauseMonitor;
        private ToolStripMenuItem toolStripMenuItem_endMonitor;
        private ToolStripMenuItem toolStripMenuItem_clearGraph;
        private ToolStripMenuItem toolStripMenuItem_editUpperLowerBound;
        private ToolStripMenuItem toolStripMenuItem_adjustTimeScale;
        private ToolStripMenuItem toolStripMenuItem_expansion;
        private ToolStripMenuItem toolStripMenuItem_reduction;
        private ToolStripMenuItem toolStripMenuItem_boldLine;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem_openLoggingFile;
        private ToolStripMenuItem toolStripMenuItem_recentUnitFolder;
        private ToolStripSeparator toolStripSeparator13;
        /// <summary>
        /// Declared with the custom ToolStripFavoriteMenuItem type from the FavoriteMenu namespace
        /// instead of a plain ToolStripMenuItem, as are the recent-window entries further down.
        /// </summary>
        private ToolStripFavoriteMenuItem toolStripMenuItem_workspace;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem_windowTop;
        private ToolStripButton toolStripButton_downloadLoggingFile;
        private ToolStripButton toolStripButton_openLoggingFile;
        private ToolStripButton toolStripButton_realtimeMonitor;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripButton toolStripButton_autoAdjustUpperLowerByDisplayTerm;
        private ToolStripButton toolStripButton_autoAdjustUpperLowerByAllTerm;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem toolStripMenuItem_importExport;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem_restartMonitor;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripButton toolStripButton_restartMonitor;
        private ToolStripFavoriteMenuItem toolStripMenuItem_recentRealtimeTrendWindow;
        private ToolStripFavoriteMenuItem toolStripMenuItem_recentHistoricalTrendWindow;
        private ToolStripFavoriteMenuItem toolStripMenuItem_recentRealtimeEventWindow;
        private ToolStripFavoriteMenuItem toolStripMenuItem_recentHistoricalEventWindow;
        private ToolStripMenuItem toolStripMenuItem_eventNoSort;
        private ToolStripMenuItem toolStripMenuItem_eventNameSort;
        private ToolStripMenuItem toolStripMenuItem_statusSort;
        private ToolStripMenuItem toolStripMenuItem_commentSort;
        private ToolStripMenuItem toolStripMenuItem_dataSort;
        private ToolStripMenuItem toolStripMenuItem_dateTimeSort;
        private ToolStripMenuItem toolStripMenuItem_runLCPUUtil;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem toolStripMenuItem_graphSetLanguage;
        private ToolStripMenuItem toolStripMenuItem_graphJapanse;
        private ToolStripMenuItem toolStripMenuItem_graphSimplifiedChinese;
        private ToolStripMenuItem toolStripMenuItem_graphEnglish;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem toolStripMenuItem_eventSetLanguage;
        private ToolStripMenuItem toolStripMenuItem_eventJapanse;
        private ToolStripMenuItem toolStripMenuItem_eventSimplifiedChinese;
        private ToolStripMenuItem toolStripMenuItem_eventEnglish;
        private ToolStripMenuItem toolStripMenuItem_graphTraditionalChinese;
        private ToolStripMenuItem toolStripMenuItem_graphKorean;
        private ToolStripMenuItem toolStripMenuItem_graphUnicode8;
        private ToolStripMenuItem toolStripMenuItem_eventTraditionalChinese;
        private ToolStripMenuItem toolStripMenuItem_eventKorean;
        private ToolStripMenuItem toolStripMenuItem_eventUnicode8;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripButton toolStripButton_showPreviousGraph;
        private ToolStripButton toolStripButton_showNextGraph;
        private ToolStripMenuItem toolStripMenuItem_cascade;
        private ToolStripMenuItem toolStripMenuItem_date;
        private ToolStripMenuItem toolStripMenuItem_initializeGraphSetting;
        private ToolStripMenuItem toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection;
        private ToolStripMenuItem toolStripMenuItem_datetime;
        private ToolStripMenuItem toolStripMenuItem_adjustGraphPosition;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem toolStripMenuItem_moveLeftGraph;
        private ToolStripMenuItem toolStripMenuItem_moveRightGraph;
        private ToolStripMenuItem toolStripMenuItem_moveQuantity;
        private ToolStripMenuItem toolStripMenuItem_1ms;
        private ToolStripMenuItem toolStripMenuItem_5ms;
        private ToolStripMenuItem toolStripMenuItem_10ms;
        private ToolStripMenuItem toolStripMenuItem_100ms;
        private ToolStripMenuItem toolStripMenuItem_1s;
        private ToolStripMenuItem toolStripMenuItem_5s;
        private ToolStripMenuItem toolStripMenuItem_10s;
        private ToolStripMenuItem toolStripMenuItem_30s;
        private ToolStripMenuItem toolStripMenuItem_1m;
        private ToolStripMenuItem toolStripMenuItem_5m;
        private ToolStripMenuItem toolStripMenuItem_10m;
        private ToolStripMenuItem toolStripMenuItem_30m;
        private ToolStripMenuItem toolStripMenuItem_1h;
        private ToolStripMenuItem toolStripMenuItem_2h;
        private ToolStripMenuItem toolStripMenuItem_4h;
        private ToolStripMenuItem toolStripMenuItem_12h;
        private ToolStripMenuItem toolStripMenuItem_moveUpGraph;
        private ToolStripMenuItem toolStripMenuItem_moveDownGraph;
        private ToolStripMenuItem toolStripMenuItem_changePlotFomat;
        private ToolStripButton toolStripButton_moveLeft;
        private ToolStripButton toolStripButton_moveRight;
        private ToolStripComboBox toolStripComboBox_moveQuantity;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem toolStripMenuItem_8h;
        private ToolStripComboBox toolStripComboBox_changePlotFormat;
        private ToolStripMenuItem toolStripMenuItem_equalIntervalPlot;
        private ToolStripMenuItem toolStripMenuItem_timeIntervalPlot;
        private ToolStripMenuItem toolStripMenuItem_2ms;
        private ToolStripMenuItem toolStripMenuItem_200ms;
        private ToolStripMenuItem toolStripMenuItem_500ms;
        private ToolStripMenuItem toolStripMenuItem_2s;
        private ToolStripMenuItem toolStripMenuItem_2m;
        private ToolStripMenuItem toolStripMenuItem_20ms;
        private ToolStripMenuItem toolStripMenuItem_50ms;
        private ToolStripMenuItem toolStripMenuItem_runNZ2DLUtil;
        private ToolStripMenuItem toolStripMenuItem_saveUnicodeTxtFile;
        private ToolStripButton toolStripButton_saveUnicodeTxtFile;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem toolStripMenuItem_setRealTimeMonitorInfo;
        private ToolStripFavoriteMenuItem toolStripMenuItem_recentRealtimeMonitorWindow;
        private ToolStripMenuItem toolStripMenuItem_adjustFontSize;
        private ToolStripMenuItem toolStripMenuItem_ExpansionFontSize;
        private ToolStripMenuItem toolStripMenuItem_ReductionFontSize;
        private ToolStripMenuItem toolStripMenuItem_grid;
        private ToolStripMenuItem toolStripMenuItem_verticalGrid;
        private ToolStripMenuItem toolStripMenuItem_horizontalGrid;
        private ToolStripMenuItem toolStripMenuItem_bulkEditUpperLowerBound;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripMenuItem toolStripMenuItem_option;
        /// <summary>
        /// Declared with the ToolStripMenuItemToolTipEx type rather than ToolStripMenuItem; its
        /// Checked state is the value that IsDrawOpenGL returns.
        /// </summary>
        private ToolStripMenuItemToolTipEx toolStripMenuItem_drawOpenGL;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripMenuItem toolStripMenuItem_switchDisplayLanguage;
        private ToolStripSeparator toolStripSeparator39;
        private ToolStripMenuItem toolStripMenuItem_FileConverter;
        private ToolStripMenuItem toolStripMenuItem_runRDLUtil;
        private ToolStripMenuItem toolStripMenuItem_recentGraphViewSetting;

        /// <summary>
        /// Gives the window's normal (restored) rectangle rather than its current bounds, so it
        /// still holds the restored size and position while the form is minimized or maximized.
        /// Callers get a value in screen placement terms through the Win32 conversion below.
        /// </summary>
        protected Rectangle NormalBounds
        {
            get
            {
                // A fresh WINDOWPLACEMENT is used on each read, so no result from an earlier call
                // carries over.
                var windowPlacement = new Win32.WINDOWPLACEMENT();
                // GetWindowPlacement expects the structure's length field to be set to the
                // structure's size before the call, so this assignment must come first.
                windowPlacement.Length = Marshal.SizeOf(windowPlacement);
                // Reading Handle forces the native window to be created if it does not yet exist,
                // so this getter can create the window as a side effect.
                try { Win32.GetWindowPlacement(Handle, ref windowPlacement); }
                catch (TypeLoadException) { return RestoreBounds; } // no user32 on Mono (DllNotFound or EntryPointNotFound)
                // NormalPosition is a Win32 rectangle given by its edges; RectCoverter turns it
                // into a System.Drawing.Rectangle, which is given by position and size.
                return Win32.RectCoverter.ToRectangle(windowPlacement.NormalPosition);
            }
        }

        /// <summary>
        /// OpenGLでの描画にするか
        /// </summary>
        public bool IsDrawOpenGL
        {
            // Reads the menu item's check state on each call instead of keeping a cached copy, so
            // the result always matches what the menu currently shows.
            get { return toolStripMenuItem_drawOpenGL.Checked; } 
        }

        #region サフィックス、拡張子
        // ユニットリストのファイル名末尾
        private string _FavoriteFilePath = string.Empty;
        #endregion

        /// <summary>
        /// Plain pass-through to splashWindow with no validation, so null is accepted and is stored
        /// as is.
        /// </summary>
        public OpeningForm SplashWindow
        {
            get { return splashWindow; }
            set { splashWindow = value; }
        }

        /// <summary>
        /// Pass-through to previousUnit; it returns null until something assigns a unit, because
        /// the field starts as null.
        /// </summary>
        public LoggerUnitInfo PreviousUnit
        {
            get { return previousUnit; }
            set { previousUnit = value; }
        }

        // タスクバー用のアプリケーションIDを設定する
        [DllImport("shell32.dll")]
        public static extern int SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        /// <summary>
        /// メインフレーム FormClosingイベント
        /// 閉じるときは、次の起動からの引数をこのフォームに渡さない
        /// </summary>
        private void MainFrame_Closing(object sender, FormClosingEventArgs e)
        {
            // Another FormClosing handler may already have set Cancel. In that case the form stays
            // open, so it must keep its subscription and go on receiving start-service events.
            if (!e.Cancel)
            {
                // Removing with a newly built delegate works because delegate equality compares
                // the target and the method. The removal also drops the singleton's reference to
                // this form, so events raised later are no longer routed to a closed frame.
                StartServiceCtrl.GetInstance().StartServiceEvent -= new StartServiceHandler(StartServiceEventHandler);
            }
        }

        /// <summary>
        /// GXW3/GPPW3から起動されたとき、GXW3の接続先情報をViewerの接続先情報にする。
        /// 接続先情報を得られなければ、サポート外の接続設定として起動後に知らせる。
        /// </summary>
        private void SetCnctInfoToGXW3CnctInfo()
        {
            // Reading and writing both sit inside one try, so a failure in either step takes the
            // same path.
            try
            {
                // Joins each element returned by GetConctInfo with a colon and writes the result
                // as the connection info. For example, the parts "A" and "B" would be stored as
                // "A:B".
                RegistryAccessor.SetCnctInfoToGXW3ConctInfo(string.Join(":", RegistryAccessor.GetConctInfo()));
            }
            catch (Exception)
            {
                // The flag starts true in its field initializer, so only a failure here turns it
                // false. The exception is swallowed and construction goes on, which leaves the
                // flag as the only record that copying failed.
                GXW3SupportCnctSettingFlg = false;
            }
        }

        public MainFrame()
        {
            // The copy runs only for the GPPW3 launcher kind, and it runs before
            // InitializeComponent, so it must not touch any control field.
            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3)
            {
                SetCnctInfoToGXW3CnctInfo();
            }

            // The ID is set before InitializeComponent creates any window, which lets the windows
            // created afterwards pick up the process-wide ID.
            try
            {
                // The returned HRESULT is not checked, and every exception is swallowed by the
                // empty catch. If the call is unavailable, startup simply continues without an
                // explicit ID.
                SetCurrentProcessExplicitAppUserModelID("GLViewer");
            }
            catch (Exception)
            {
            }

            // Assigns every designer control field. Each statement after this one depends on those
            // controls existing, so moving any of them above this call would hit null references.
            InitializeComponent();

            // Gives the controller its back reference to the frame only once the controls exist,
            // so the controller never sees a half-built form.
            mainframeController.MainFrame = this;

            // The same StartServiceCtrl instance is returned here and in MainFrame_Closing, which
            // is what lets the unsubscribe there match the subscribe below.
            StartServiceCtrl startService = StartServiceCtrl.GetInstance();
            // SetControl hands the form to the singleton before the event handler is attached.
            startService.SetControl(this);
            // This subscription is undone only in MainFrame_Closing, and only when the close is
            // not cancelled.
            startService.StartServiceEvent += new StartServiceHandler(StartServiceEventHandler);

            // The title comes from Define.VIEWER_TITLE, replacing whatever text the designer set
            // in InitializeComponent.
            this.Text = Define.VIEWER_TITLE;

            // The menus are initialized first, then the toolbar, then the application folder. All
            // three run after InitializeComponent, because they work on the control fields.
            InitializeMenu();
            InitializeToolbar();
            InitializeApplicationFolder();

            // The Save As submenu gets its own Opening handler. Because Opening takes a
            // CancelEventHandler, that handler can set Cancel to stop the dropdown from being
            // shown.
            toolStripMenuItem_saveAs.DropDown.Opening += new CancelEventHandler(toolStripMenuItem_saveAs_DropDown_Opening);
            // MainFrame_Closing is attached here rather than in the designer, so it is registered
            // only once the StartServiceCtrl subscription it removes is in place.
            this.FormClosing += new FormClosingEventHandler(MainFrame_Closing);

            // Restores the previous encoding from a stored code page number. Encoding.GetEncoding
            // throws for a code page number it does not recognize, and no try surrounds this line,
            // so such a value would make the constructor throw.
            EncodingUtil.PreviousEncoding = Encoding.GetEncoding(RegistryAccessor.GetPreviousCodePage());
        }
    }
}
