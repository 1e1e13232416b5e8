/*
 * Base form for trend graph windows. The constructor builds the designer controls and then
 * connects everything else to this form's handlers: two graph drawing areas (one for
 * equal-interval plots, one for time-interval plots), the file, view, trend and tool menu
 * statuses, and the horizontal scroll bar with its two buttons. The fields hold state shared
 * across the partial class, such as the plot manager, the per-graph maps, the selection control
 * and the current plot format. Teardown happens in two stages: OnClosing releases the plot
 * information and the logging-data selection control, and the Disposed handler later releases the
 * graph info map. Deactivation closes or hides transient UI, namely the context menu, the
 * selection dialog and the upper/lower bound editor, before returning focus to the active graph
 * area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseExtensions;
using C1.Win.C1FlexGrid;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using System.Diagnostics.CodeAnalysis;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>
    /// トレンドグラフ画面の基底クラス
    /// </summary>
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region Constant
        /// <summary>
        /// START_ROW_INDEX
        /// </summary>
        private const int START_ROW_INDEX = 1;
        #endregion

        #region Variables
        /// <summary>
        /// Passed to SetTrendWindowStatusBar each time the unit-info status label repaints, so it
        /// must hold the current group before that label is first drawn.
        /// </summary>
        public GroupSetting groupSetting;

        /// <summary>
        /// Starts as STOPPING and is exposed read-only through MonitorMode; only this class and its
        /// subclasses can assign it.
        /// </summary>
        protected MONITOR_MODE monitorMode = MONITOR_MODE.STOPPING;
        /// <summary>
        /// OnClosing releases this manager and sets it to null, so any code that can run after the
        /// window closes must check it for null first.
        /// </summary>
        protected GraphPlotInfoManager graphPlotInfoManager;
        protected bool isNeedAlignGraph = true;
        private bool graphUpdateOK;
        private bool graphBottonDown;
        /// <summary>
        /// 再描画時に使用("波形ハイライト"で使う)
        /// </summary>
        private int prevGraphCursorMove = -1;

        /// <summary>
        /// マルチカーソルの距離を保存する値
        /// </summary>
        protected int multiCursorDistance = -1000000;
        /// <summary>
        /// These lists are created when the field is initialized, so they already exist before the
        /// constructor body runs and stay non-null unless reassigned.
        /// </summary>
        protected Common.TrendUtil.ViewRateList viewRateList = new Common.TrendUtil.ViewRateList();
        protected Common.TrendUtil.FontSizeList fontSizeList = new Common.TrendUtil.FontSizeList();
        private ControlVisibleStatus controlVisibleStatus = new ControlVisibleStatus();
        private LoggingDataSelectMenuItemStatus loggingDataSelectMenuItemStatus = new LoggingDataSelectMenuItemStatus();
        private Point graphAreaCursorPos;
        private Point graphAreaCursorPrePos;

        private bool isDragWideNarrowUp;
        private bool isDragWideNarrowDw;
        private bool upperLowerChangeLocked;
        private bool isSelectSignalArea;
        private bool isDoubleCursorMove;

        /// <summary>
        /// Keyed by a string. The Disposed handler calls DisposeGraphInfoMap, so these entries
        /// outlive OnClosing and are released only when the form is disposed.
        /// </summary>
        protected Dictionary<String, GraphInfo> graphInfoMap = new Dictionary<String, GraphInfo>();
        protected Dictionary<String, GraphInfo> noSelectedGraphInfoMap = new Dictionary<string, GraphInfo>();

        /// <summary>
        /// 表示ファイル名の順番リスト
        /// </summary>
        private List<string> fileNameOrderList = new List<string>();

        /// <summary>
        /// OnDeactivate forwards deactivation to the selection control only when this flag is set
        /// and that control still exists.
        /// </summary>
        private bool isLoggingDataSelecting;
        /// <summary>
        /// Created by CreateLoggingDataSelectControl in the constructor, then disposed and set to
        /// null in OnClosing; every use must handle the null that remains after closing.
        /// </summary>
        private LoggingDataSelectControl loggingDataSelectControl_select;
        /// <summary>
        /// Begins with the whole DateTime range, from MinValue to MaxValue, as its bounds.
        /// </summary>
        protected Common.TrendUtil.ViewRateListForTimeInterval viewRateListForTimeInterval =
            new Common.TrendUtil.ViewRateListForTimeInterval(DateTime.MinValue, DateTime.MaxValue);

        /// <summary>
        /// Starts as a zero-length span.
        /// </summary>
        protected TimeSpan moveQuantity = new TimeSpan(0);
        /// <summary>
        /// Starts as EndScroll, the ScrollEventType value that marks the end of a scroll operation.
        /// </summary>
        protected ScrollEventType currentScrollEventType = ScrollEventType.EndScroll;

        /// <summary>
        /// Key:ファイル名
        /// Value:列の色
        /// </summary>
        protected Dictionary<string, int> fileRowColorMap = new Dictionary<string, int>();
        /// <summary>
        /// マウスの直前の座標
        /// </summary>
        protected Point mousePrePos = new Point();
        private TimeSpan beforeThumbTruckLongestSpan = new TimeSpan(0);

        /// <summary>
        /// ジャンプカーソルの値タブ設定
        /// </summary>
        [SuppressMessage("Microsoft.Reliability",
            "CA2213:DisposableFieldsShouldBeDisposed",
            Justification = "設計通り.")]
        private JumpCursorForm.JumpCursorInfoByValue valueTabSetting;

        /// <summary>
        /// 初期処理中かどうかのフラグ
        /// </summary>
        public bool isViewGraphSettingInitializing = false;

        private MarqueeProgressForm progressForm;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip;
        private Panel panel_right;
        private Panel panel_rightTop;
        private Panel panel_graphArea;
        protected CustomFlexGrid c1FlexGrid_loggingList;
        private Panel panel_hScrollbar;
        /// <summary>
        /// グラフ表示描画領域
        /// </summary>
        protected Common.GraphDisplayArea graphArea;
        /// <summary>
        /// A composite control: the inner hScrollBar raises ValueChanged and Scroll, and the
        /// leftButton and rightButton get tooltips and focus forwarding in the constructor.
        /// </summary>
        protected HScrollBarAndButton hScrollBar_graph;
        protected Panel panel_rightBottom;
        private Panel panel_multiInfo;
        protected Common.UpperLowerBoundTextBox textBox_lower;
        /// <summary>
        /// The Visible state of the upper box is what OnDeactivate and the Deactivate handler test
        /// to decide whether the bound editor is open, and then hide it.
        /// </summary>
        protected Common.UpperLowerBoundTextBox textBox_upper;
        private ToolStripStatusLabel label_unitInfo;
        private ToolStripStatusLabel label_cursorValue;
        private ToolStripStatusLabel label_cursorTime;
        private Label label_timeDiff;
        private Label label_valueBlue;
        private Label label_valueDiff;
        private TextBox textBox_valueDiff;
        private Label label_timeBlue;
        private TextBox textBox_x2Time;
        private TextBox textBox_timeDiff;
        private TextBox textBox_y2Value;

        #region ContextMenuStrip_graphArea
        /// <summary>
        /// When this menu is visible during OnDeactivate it is closed, and in that same pass the
        /// selection control is not notified.
        /// </summary>
        private ContextMenuStrip contextMenuStrip_graphArea;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_cursorLabel;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_multipleCursor;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_graphAlignment;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_graphSuperimpose;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_jumpCursor;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_autoUpperLowerBound;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_byDisplayTerm;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_byAllTerm;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_graphProperty2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        #endregion

        private System.Windows.Forms.Timer timer_moveCursor;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_editUpperLowerBound;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_moveRedCursorHere;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_moveBlueCursorHere;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_graphLegends;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_allChecked2;
        private ToolStripMenuItemNoThankyouLR toolStripMenuItem_allUnchecked2;
        private ToolStripSeparator toolStripSeparator5;
        protected ToolStripStatusLabel label_onlineStatus;
        protected CustomFlexGrid c1FlexGrid_loggingListForTimeInterval;
        /// <summary>
        /// Graph DisplayArea For Time Interval
        /// </summary>
        private Common.GraphDisplayAreaForTimeInterval graphAreaForTimeInterval;
        protected ToolStripMenuItemNoThankyouLR toolStripMenuItem_realTimeMonitorSetting;
        private ToolStripSeparator toolStripSeparator1;
        protected Panel panel_left;
        /// <summary>Splitter</summary>
        private Splitter splitter;
        private ToolStripMenuItem toolStripMenuItem_bulkEditUpperLowerBound;
        private ToolStripMenuItem toolStripMenuItem_moveOneShotCursorHere;

        /// <summary>
        /// Selects which graph area OnDeactivate focuses: EqualInterval focuses graphArea and
        /// TimeInterval focuses graphAreaForTimeInterval. Any other value moves no focus.
        /// </summary>
        public Common.Definition.GraphPlotFormat graphPlotFormat;
        protected Common.Definition.DisplayFileCount displayFileCount;

        #endregion

        #region Properties

        /// <summary>
        /// モニタモード
        /// </summary>
        public MONITOR_MODE MonitorMode
        {
            get
            {
                return this.monitorMode;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AbsTrendWindow()
        {
            // Must run first, because every later statement dereferences controls created here.
            // The DesignMode return that follows keeps the designer from wiring any runtime
            // handlers.
            InitializeComponent();
            if (this.DesignMode)
            {
                return;
            }

            // グラフ描画領域の最小サイズ
            this.graphArea.MinimumSize = new System.Drawing.Size(125, 76);
            // Both areas share the same minimum size of 125 by 76 pixels, so neither can shrink
            // below it when the layout changes.
            this.graphAreaForTimeInterval.MinimumSize = new System.Drawing.Size(125, 76);

            // Subscribed on the form itself, so wheel input reaching the form goes to
            // AbsTrendWindow_MouseWheel.
            this.MouseWheel += this.AbsTrendWindow_MouseWheel;

            // グラフ描画領域からの問い合わせ処理を登録
            this.graphArea.BoldLineChecker += this.IsBoldLine;
            this.graphArea.HightrightChecker += this.IsHightright;
            this.graphArea.GetFocusLineIndexOfSignalSetting += this.GetFocusLineIndexOfSignalSetting;
            this.graphArea.GetForcusLineIndexOfGraphPlotInfo += this.GetForcusLineIndexOfGraphPlotInfo;
            this.graphArea.ShowMultiCursorChecker += this.IsShowMultiCursor;
            this.graphArea.ShowSignalNameChecker += this.IsShowLoggingDataName;
            this.graphArea.ShowCursorLabelChecker += this.IsShowCursorLabel;
            this.graphArea.ShowVerticalGrid += this.IsShowVerticalGrid;
            this.graphArea.ShowHorizontalGrid += this.IsShowHorizontalGrid;
            // The time-interval area registers five callbacks: multi-cursor, cursor label, signal
            // name and both grid checks. The equal-interval area above registers nine, including
            // bold-line, highlight and the two focus-line-index queries.
            this.graphAreaForTimeInterval.ShowMultiCursorChecker += this.IsShowMultiCursor;
            this.graphAreaForTimeInterval.ShowCursorLabelChecker += this.IsShowCursorLabel;
            this.graphAreaForTimeInterval.ShowSignalNameChecker += this.IsShowLoggingDataName;
            this.graphAreaForTimeInterval.ShowVerticalGrid += this.IsShowVerticalGrid;
            this.graphAreaForTimeInterval.ShowHorizontalGrid += this.IsShowHorizontalGrid;

            // ファイルメニュー
            this.FileSaveCsvFileMenuItemStatus.OnCallMenuItem += this.FileSaveCsvFileMenuItemStatus_OnCallMenuItem;
            // Every subscription in this constructor happens once per form instance. Adding the
            // same handler again anywhere else would make it run twice for each menu call.
            this.FileSaveUnicodeTxtFileMenuItemStatus.OnCallMenuItem += this.FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItem;

            // 表示メニュー
            this.ViewLoggingDataNameMenuItemStatus.OnCallMenuItem += this.ViewLoggingDataNameMenuItemStatus_OnCallMenuItem;
            this.ViewCursorLabelMenuItemStatus.OnCallMenuItem += this.ViewCursorLabelMenuItemStatus_OnCallMenuItem;
            this.ViewTimeLabelTimeMenuItemStatus.OnCallMenuItem += this.ViewTimeLabelTimeMenuItemStatus_OnCallMenuItem;
            this.ViewTimeLabelDatetimeMenuItemStatus.OnCallMenuItem += this.ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItem;
            this.ViewTimeLabelDateMenuItemStatus.OnCallMenuItem += this.ViewTimeLabelDateMenuItemStatus_OnCallMenuItem;
            this.ViewTimeLabelIndexMenuItemStatus.OnCallMenuItem += this.ViewTimeLabelIndexMenuItemStatus_OnCallMenuItem;
            this.ViewMultipleCursorMenuItemStatus.OnCallMenuItem += this.ViewMultipleCursorMenuItemStatus_OnCallMenuItem;
            this.ViewHighlightMenuItemStatus.OnCallMenuItem += this.ViewHighlightMenuItemStatus_OnCallMenuItem;
            this.ViewBoldLineMenuItemStatus.OnCallMenuItem += this.ViewBoldLineMenuItemStatus_OnCallMenuItem;
            this.ViewGraphLegendsMenuItemStatus.OnCallMenuItem += this.ViewGraphLegendsMenuItemStatus_OnCallMenuItem;
            this.ViewAllCheckedMenuItemStatus.OnCallMenuItem += this.ViewAllCheckedMenuItemStatus_OnCallMenuItem;
            this.ViewAllUncheckedMenuItemStatus.OnCallMenuItem += this.ViewAllUncheckedMenuItemStatus_OnCallMenuItem;
            this.ViewPropertyMenuItemStatus.OnCallMenuItem += this.ViewPropertyMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLogginDataMenuItemStatus.OnCallMenuItem += this.ViewSelectLogginDataMenuItemStatus_OnCallMenuItem;
            this.ViewSaveGraphSettingMenuItemStatus.OnCallMenuItem += this.ViewSaveGraphSettingMenuItemStatus_OnCallMenuItem;
            this.ViewGraphSettingListMenuItemStatus.OnCallMenuItem += this.ViewGraphSettingListMenuItemStatus_OnCallMenuItem;
            this.ViewInitializeGraphSettingMenuItemStatus.OnCallMenuItem += this.ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItem;
            this.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus.OnCallMenuItem += this.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItem;
            this.ViewEqualIntervalPlotMenuItemStatus.OnCallMenuItem += this.ViewEqualIntervalPlotMenuItemStatus_OnCallMenuItem;
            this.ViewTimeIntervalPlotMenuItemStatus.OnCallMenuItem += this.ViewTimeIntervalPlotMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageJapaneseMenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageSimplifiedChineseMenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageEnglishMenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageKoreanMenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageTraditionalChineseMenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItem;
            this.ViewSelectLanguageUnicode8MenuItemStatus.OnCallMenuItem += this.ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItem;
            this.ViewHorizontalGridMenuItemStatus.OnCallMenuItem += this.ViewHorizontalGridMenuItemStatus_OnCallMenuItem;
            this.ViewVerticalGridMenuItemStatus.OnCallMenuItem += this.ViewVerticalGridMenuItemStatus_OnCallMenuItem;

            // トレンドメニュー
            this.TrendMoveUpGraphMenuItemStatus.OnCallMenuItem += this.TrendMoveUpGraphMenuItemStatus_OnCallMenuItem;
            this.TrendMoveDownGraphMenuItemStatus.OnCallMenuItem += this.TrendMoveDownGraphMenuItemStatus_OnCallMenuItem;
            this.TrendWidenGraphMenuItemStatus.OnCallMenuItem += this.TrendWidenGraphMenuItemStatus_OnCallMenuItem;
            this.TrendNarrowGraphMenuItemStatus.OnCallMenuItem += this.TrendNarrowGraphMenuItemStatus_OnCallMenuItem;
            this.TrendGraphAlignmentMenuItemStatus.OnCallMenuItem += this.TrendGraphAlignmentMenuItemStatus_OnCallMenuItem;
            this.TrendGraphSuperimposeMenuItemStatus.OnCallMenuItem += this.TrendGraphSuperimposeMenuItemStatus_OnCallMenuItem;
            this.TrendChangeTimeRangeExpansionMenuItemStatus.OnCallMenuItem += this.TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItem;
            this.TrendChangeTimeRangeReductionMenuItemStatus.OnCallMenuItem += this.TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItem;
            this.TrendJumpCursorMenuItemStatus.OnCallMenuItem += this.TrendJumpCursorMenuItemStatus_OnCallMenuItem;
            // The two auto-bound items break the *_OnCallMenuItem naming: the all-term item is
            // bound to OnAutoUpperLowerBoundByStoreTerm.
            this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.OnCallMenuItem += this.OnAutoUpperLowerBoundByDisplayTerm;
            this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.OnCallMenuItem += this.OnAutoUpperLowerBoundByStoreTerm;
            this.TrendEditUpperLowerBoundMenuItemStatus.OnCallMenuItem += this.TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItem;
            this.OnlineClearGraphMenuItemStatus.OnCallMenuItem += this.OnlineClearGraphMenuItemStatus_OnCallMenuItem;
            this.TrendMoveLeftGraphMenuItemStatus.OnCallMenuItem += this.TrendMoveLeftGraphMenuItemStatus_OnCallMenuItem;
            this.TrendMoveRightGraphMenuItemStatus.OnCallMenuItem += this.TrendMoveRightGraphMenuItemStatus_OnCallMenuItem;
            this.TrendShowPreviousGraphMenuItemStatus.OnCallMenuItem += this.TrendShowPreviousGraphMenuItemStatus_OnCallMenuItem;
            this.TrendShowNextGraphMenuItemStatus.OnCallMenuItem += this.TrendShowNextGraphMenuItemStatus_OnCallMenuItem;

            // 表示時間幅
            this.Trend_1ms_MenuItemStatus.OnCallMenuItem += this.Trend_1ms_MenuItemStatus_OnCallMenuItem;
            // Each of the 24 fixed display time widths, from 1 ms up to 12 h, has its own
            // dedicated handler, so adding a width means adding both a menu status and a handler.
            this.Trend_2ms_MenuItemStatus.OnCallMenuItem += this.Trend_2ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_5ms_MenuItemStatus.OnCallMenuItem += this.Trend_5ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_10ms_MenuItemStatus.OnCallMenuItem += this.Trend_10ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_20ms_MenuItemStatus.OnCallMenuItem += this.Trend_20ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_50ms_MenuItemStatus.OnCallMenuItem += this.Trend_50ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_100ms_MenuItemStatus.OnCallMenuItem += this.Trend_100ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_200ms_MenuItemStatus.OnCallMenuItem += this.Trend_200ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_500ms_MenuItemStatus.OnCallMenuItem += this.Trend_500ms_MenuItemStatus_OnCallMenuItem;
            this.Trend_1s_MenuItemStatus.OnCallMenuItem += this.Trend_1s_MenuItemStatus_OnCallMenuItem;
            this.Trend_2s_MenuItemStatus.OnCallMenuItem += this.Trend_2s_MenuItemStatus_OnCallMenuItem;
            this.Trend_5s_MenuItemStatus.OnCallMenuItem += this.Trend_5s_MenuItemStatus_OnCallMenuItem;
            this.Trend_10s_MenuItemStatus.OnCallMenuItem += this.Trend_10s_MenuItemStatus_OnCallMenuItem;
            this.Trend_30s_MenuItemStatus.OnCallMenuItem += this.Trend_30s_MenuItemStatus_OnCallMenuItem;
            this.Trend_1m_MenuItemStatus.OnCallMenuItem += this.Trend_1m_MenuItemStatus_OnCallMenuItem;
            this.Trend_2m_MenuItemStatus.OnCallMenuItem += this.Trend_2m_MenuItemStatus_OnCallMenuItem;
            this.Trend_5m_MenuItemStatus.OnCallMenuItem += this.Trend_5m_MenuItemStatus_OnCallMenuItem;
            this.Trend_10m_MenuItemStatus.OnCallMenuItem += this.Trend_10m_MenuItemStatus_OnCallMenuItem;
            this.Trend_30m_MenuItemStatus.OnCallMenuItem += this.Trend_30m_MenuItemStatus_OnCallMenuItem;
            this.Trend_1h_MenuItemStatus.OnCallMenuItem += this.Trend_1h_MenuItemStatus_OnCallMenuItem;
            this.Trend_2h_MenuItemStatus.OnCallMenuItem += this.Trend_2h_MenuItemStatus_OnCallMenuItem;
            this.Trend_4h_MenuItemStatus.OnCallMenuItem += this.Trend_4h_MenuItemStatus_OnCallMenuItem;
            this.Trend_8h_MenuItemStatus.OnCallMenuItem += this.Trend_8h_MenuItemStatus_OnCallMenuItem;
            this.Trend_12h_MenuItemStatus.OnCallMenuItem += this.Trend_12h_MenuItemStatus_OnCallMenuItem;

            // フォントサイズ、上下限一括編集、リアルタイムモニタ設定
            this.TrendFontSizeExpansionMenuItemStatus.OnCallMenuItem += this.TrendFontSizeExpansionMenuItemStatus_OnCallMenuItem;
            this.TrendFontSizeReductionMenuItemStatus.OnCallMenuItem += this.TrendFontSizeReductionMenuItemStatus_OnCallMenuItem;
            this.TrendBulkEditUpperLowerBoundMenuItemStatus.OnCallMenuItem += this.TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItem;
            this.ToolRealTimeMonitorSettingMenuItemStatus.OnCallMenuItem += this.ToolRealTimeMonitorSettingMenuItemStatus_OnCallMenuItem;

            // Creates the control that OnClosing later disposes and that OnDeactivate notifies
            // while a selection is in progress.
            this.CreateLoggingDataSelectControl();

            this.Deactivate += this.AbsTrendWindow_Deactivate;
            this.Shown += this.AbsTrendWindow_Shown;
            // AbsTrendWindow_Resize is attached to this label's Paint event rather than to the
            // form's Resize event, so the status bar is rebuilt from groupSetting every time the
            // label repaints.
            this.label_unitInfo.Paint += this.AbsTrendWindow_Resize;

            // ラベルフォントは画面のフォントを使用
            this.graphArea.LabelFont = this.Font;
            // Both graph areas receive the form's own Font object as their label font.
            this.graphAreaForTimeInterval.LabelFont = this.Font;

            // 横スクロールバー
            this.hScrollBar_graph.hScrollBar.ValueChanged += this.hScrollBar_graph_ValueChanged;
            // Both subscriptions are on the inner scroll bar: ValueChanged reports the new
            // position and Scroll reports the ScrollEventType of each step.
            this.hScrollBar_graph.hScrollBar.Scroll += this.hScrollBar_graph_Scroll;

            // Created with components as its container, so the tooltip is disposed together with
            // the designer components.
            ToolTip toolTip = new ToolTip(this.components);
            toolTip.SetToolTip((Control)this.hScrollBar_graph.leftButton, Resources.VIEWER_MSG_SHOW_PREVIOUS_GRAPH);
            toolTip.SetToolTip((Control)this.hScrollBar_graph.rightButton, Resources.VIEWER_MSG_SHOW_NEXT_GRAPH);
            // Focus arriving at either button is passed on through hScrollBar_graph_GotFocus, so
            // the buttons do not keep keyboard focus.
            this.hScrollBar_graph.leftButton.GotFocus += this.hScrollBar_graph_GotFocus;
            this.hScrollBar_graph.rightButton.GotFocus += this.hScrollBar_graph_GotFocus;

            // Runs after disposal; this is the second teardown stage, after OnClosing.
            this.Disposed += this.AbsTrendWindow_Disposed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// イベントハンドラ:スクロールボタンのフォーカス取得時は次のコントロールへフォーカスを移す。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">着火したイベント</param>
        private void hScrollBar_graph_GotFocus(object sender, EventArgs e)
        {
            // ProcessTabKey(true) selects the next control in tab order, which moves focus off the
            // scroll button that just received it.
            this.ProcessTabKey(true);
        }

        /// <summary>
        /// 画面クローズ時にプロット情報と信号選択画面を解放する
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            ((Control)Program.ThisApplication).Cursor = Cursors.WaitCursor;

            // The null checks and the null assignments afterwards let a second OnClosing skip both
            // releases.
            if (this.graphPlotInfoManager != null)
            {
                this.graphPlotInfoManager.DisposePlotInfo();
                this.graphPlotInfoManager = null;
            }

            if (this.loggingDataSelectControl_select != null)
            {
                this.loggingDataSelectControl_select.Dispose();
                this.loggingDataSelectControl_select = null;
            }

            ((Control)Program.ThisApplication).Cursor = Cursors.Default;

            // The releases above happen before base.OnClosing, so they stay released even if
            // e.Cancel is set afterwards and the window remains open with both fields null.
            base.OnClosing(e);
        }

        /// <summary>
        /// Virtual, so subclasses can extend it; an override that does not call this base version
        /// skips DisposeGraphInfoMap.
        /// </summary>
        protected virtual void AbsTrendWindow_Disposed(object sender, EventArgs e)
        {
            this.DisposeGraphInfoMap();
        }

        /// <summary>
        /// OnDeactivate
        /// </summary>
        public override void OnDeactivate()
        {
            // コンテキストメニュー表示時はメニューを閉じてから処理を抜ける
            if (contextMenuStrip_graphArea != null && contextMenuStrip_graphArea.Visible)
            {
                // Because the next branch is an else-if, a deactivation that closes this menu does
                // not also forward OnDeactivate to the selection control.
                contextMenuStrip_graphArea.Close();
            }
            else if (this.isLoggingDataSelecting && this.loggingDataSelectControl_select != null)
            {
                // 信号選択画面もフォーカスが外れたらダイアログを閉じる。
                this.loggingDataSelectControl_select.OnDeactivate();
            }

            // 上下限値テキストボックスが表示されている時は非表示にする。
            if (this.textBox_upper.Visible)
            {
                // Passing false hides the bound editor; the upper box's visibility stands for the
                // pair.
                this.UpperLowerTextBoxVisibleChange(false, true);
            }
            // Focus goes back to a graph area only while legends are hidden; when legends are
            // shown, focus is left where it is.
            if (!this.ViewGraphLegendsMenuItemStatus.Checked)
            {
                if (this.graphPlotFormat == GraphPlotFormat.EqualInterval)
                {
                    this.graphArea.Focus();
                }
                else if (this.graphPlotFormat == GraphPlotFormat.TimeInterval)
                {
                    this.graphAreaForTimeInterval.Focus();
                }
            }

        }
        /// <summary>
        /// イベントハンドラ:リサイズ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">着火したイベント</param>
        private void AbsTrendWindow_Resize(Object sender, EventArgs e)
        {
            // ステータスバーを更新
            this.SetTrendWindowStatusBar(groupSetting);
        }

        /// <summary>
        /// イベントハンドラ:フォーカス喪失
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">着火したイベント</param>
        private void AbsTrendWindow_Deactivate(Object sender, EventArgs e)
        {
            // 上下限値テキストボックスが表示されている時は非表示にする。
            if (this.textBox_upper.Visible)
            {
                // The same hide step as in OnDeactivate, here bound to the form's Deactivate
                // event, so it can run from either path.
                this.UpperLowerTextBoxVisibleChange(false, true);
            }
        }

        #endregion
    }
}
