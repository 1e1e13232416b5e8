namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>
    /// トレンドウィンドウ基底クラスです。Windows フォーム デザイナで
    /// 生成されたコード
    /// </summary>
    public partial class AbsTrendWindow : GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsTrendWindow));
            BaseExtensions.MenuItemStatus menuItemStatus1 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus2 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus3 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus4 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus5 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus6 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus7 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus8 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus9 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus10 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus11 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus12 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus13 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus14 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus15 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus16 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus17 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus18 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus19 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus20 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus21 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus22 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus23 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus24 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus25 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus26 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus27 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus28 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus29 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus30 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus31 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus32 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus33 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus34 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus35 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus36 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus37 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus38 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus39 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus40 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus41 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus42 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus43 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus44 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus45 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus46 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus47 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus48 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus49 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus50 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus51 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus52 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus53 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus54 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus55 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus56 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus57 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus58 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus59 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus60 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus61 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus62 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus63 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus64 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus65 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus66 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus67 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus68 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus69 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus70 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus71 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus72 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus73 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus74 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus75 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus76 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus77 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus78 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus79 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus80 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus81 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus82 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus83 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus84 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus85 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus86 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus87 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus88 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus89 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus90 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus91 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus92 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus93 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus94 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus95 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus96 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus97 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus98 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus99 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus100 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus101 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus102 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus103 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus104 = new BaseExtensions.MenuItemStatus();
            BaseExtensions.MenuItemStatus menuItemStatus105 = new BaseExtensions.MenuItemStatus();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.label_unitInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_onlineStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_cursorValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_cursorTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel_left = new System.Windows.Forms.Panel();
            this.c1FlexGrid_loggingListForTimeInterval = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.CustomFlexGrid();
            this.contextMenuStrip_graphArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_realTimeMonitorSetting = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_graphAlignment = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_graphSuperimpose = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_jumpCursor = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_multipleCursor = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_moveRedCursorHere = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_moveBlueCursorHere = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_moveOneShotCursorHere = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_cursorLabel = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_autoUpperLowerBound = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_byDisplayTerm = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_byAllTerm = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_editUpperLowerBound = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_bulkEditUpperLowerBound = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_graphLegends = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_allChecked2 = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripMenuItem_allUnchecked2 = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_graphProperty2 = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemNoThankyouLR();
            this.c1FlexGrid_loggingList = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.CustomFlexGrid();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel_right = new System.Windows.Forms.Panel();
            this.panel_rightTop = new System.Windows.Forms.Panel();
            this.panel_graphArea = new System.Windows.Forms.Panel();
            this.textBox_lower = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.UpperLowerBoundTextBox();
            this.textBox_upper = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.UpperLowerBoundTextBox();
            this.graphArea = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GraphDisplayArea();
            this.graphAreaForTimeInterval = new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GraphDisplayAreaForTimeInterval();
            this.panel_hScrollbar = new System.Windows.Forms.Panel();
            this.hScrollBar_graph = new HScrollBarAndButton();
            this.panel_rightBottom = new System.Windows.Forms.Panel();
            this.panel_multiInfo = new System.Windows.Forms.Panel();
            this.textBox_x2Time = new System.Windows.Forms.TextBox();
            this.textBox_timeDiff = new System.Windows.Forms.TextBox();
            this.textBox_y2Value = new System.Windows.Forms.TextBox();
            this.textBox_valueDiff = new System.Windows.Forms.TextBox();
            this.label_timeBlue = new System.Windows.Forms.Label();
            this.label_timeDiff = new System.Windows.Forms.Label();
            this.label_valueBlue = new System.Windows.Forms.Label();
            this.label_valueDiff = new System.Windows.Forms.Label();
            this.timer_moveCursor = new System.Windows.Forms.Timer(this.components);
            this.statusStrip.SuspendLayout();
            this.panel_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_loggingListForTimeInterval)).BeginInit();
            this.contextMenuStrip_graphArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_loggingList)).BeginInit();
            this.panel_right.SuspendLayout();
            this.panel_rightTop.SuspendLayout();
            this.panel_graphArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphAreaForTimeInterval)).BeginInit();
            this.panel_hScrollbar.SuspendLayout();
            this.panel_rightBottom.SuspendLayout();
            this.panel_multiInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleDescription = null;
            this.statusStrip.AccessibleName = null;
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackgroundImage = null;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label_unitInfo,
            this.label_onlineStatus,
            this.label_cursorValue,
            this.label_cursorTime});
            this.statusStrip.Name = "statusStrip";
            // 
            // label_unitInfo
            // 
            this.label_unitInfo.AccessibleDescription = null;
            this.label_unitInfo.AccessibleName = null;
            resources.ApplyResources(this.label_unitInfo, "label_unitInfo");
            this.label_unitInfo.BackgroundImage = null;
            this.label_unitInfo.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.label_unitInfo.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.label_unitInfo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_unitInfo.Name = "label_unitInfo";
            this.label_unitInfo.Spring = true;
            // 
            // label_onlineStatus
            // 
            this.label_onlineStatus.AccessibleDescription = null;
            this.label_onlineStatus.AccessibleName = null;
            resources.ApplyResources(this.label_onlineStatus, "label_onlineStatus");
            this.label_onlineStatus.BackgroundImage = null;
            this.label_onlineStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.label_onlineStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.label_onlineStatus.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_onlineStatus.Name = "label_onlineStatus";
            // 
            // label_cursorValue
            // 
            this.label_cursorValue.AccessibleDescription = null;
            this.label_cursorValue.AccessibleName = null;
            resources.ApplyResources(this.label_cursorValue, "label_cursorValue");
            this.label_cursorValue.BackgroundImage = null;
            this.label_cursorValue.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.label_cursorValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.label_cursorValue.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_cursorValue.Name = "label_cursorValue";
            // 
            // label_cursorTime
            // 
            this.label_cursorTime.AccessibleDescription = null;
            this.label_cursorTime.AccessibleName = null;
            resources.ApplyResources(this.label_cursorTime, "label_cursorTime");
            this.label_cursorTime.BackgroundImage = null;
            this.label_cursorTime.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.label_cursorTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.label_cursorTime.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label_cursorTime.Name = "label_cursorTime";
            // 
            // panel_left
            // 
            this.panel_left.AccessibleDescription = null;
            this.panel_left.AccessibleName = null;
            resources.ApplyResources(this.panel_left, "panel_left");
            this.panel_left.BackgroundImage = null;
            this.panel_left.Controls.Add(this.c1FlexGrid_loggingListForTimeInterval);
            this.panel_left.Controls.Add(this.c1FlexGrid_loggingList);
            this.panel_left.Font = null;
            this.panel_left.Name = "panel_left";
            // 
            // c1FlexGrid_loggingListForTimeInterval
            // 
            this.c1FlexGrid_loggingListForTimeInterval.AccessibleDescription = null;
            this.c1FlexGrid_loggingListForTimeInterval.AccessibleName = null;
            this.c1FlexGrid_loggingListForTimeInterval.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid_loggingListForTimeInterval.AllowEditing = false;
            this.c1FlexGrid_loggingListForTimeInterval.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid_loggingListForTimeInterval, "c1FlexGrid_loggingListForTimeInterval");
            this.c1FlexGrid_loggingListForTimeInterval.BackgroundImage = null;
            this.c1FlexGrid_loggingListForTimeInterval.ContextMenuStrip = this.contextMenuStrip_graphArea;
            this.c1FlexGrid_loggingListForTimeInterval.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.c1FlexGrid_loggingListForTimeInterval.ExtendLastCol = true;
            this.c1FlexGrid_loggingListForTimeInterval.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.c1FlexGrid_loggingListForTimeInterval.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FlexGrid_loggingListForTimeInterval.Name = "c1FlexGrid_loggingListForTimeInterval";
            this.c1FlexGrid_loggingListForTimeInterval.Rows.Count = 2;
            this.c1FlexGrid_loggingListForTimeInterval.Rows.DefaultSize = 16;
            this.c1FlexGrid_loggingListForTimeInterval.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid_loggingListForTimeInterval.ShowHeaderToolTip = true;
            this.c1FlexGrid_loggingListForTimeInterval.ShowToolTip = true;
            this.c1FlexGrid_loggingListForTimeInterval.StyleInfo = resources.GetString("c1FlexGrid_loggingListForTimeInterval.StyleInfo");
            this.c1FlexGrid_loggingListForTimeInterval.Tree.Column = 1;
            this.c1FlexGrid_loggingListForTimeInterval.Click += new System.EventHandler(this.c1FlexGrid_loggingListForTimeInterval_Click);
            this.c1FlexGrid_loggingListForTimeInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1FlexGrid_loggingListForTimeInterval_KeyDown);
            this.c1FlexGrid_loggingListForTimeInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid_loggingListForTimeInterval_MouseDown);
            this.c1FlexGrid_loggingListForTimeInterval.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.c1FlexGrid_loggingListForTimeInterval_OwnerDrawCell);
            this.c1FlexGrid_loggingListForTimeInterval.SelChange += new System.EventHandler(this.c1FlexGrid_loggingListForTimeInterval_SelChange);
            this.c1FlexGrid_loggingListForTimeInterval.DoubleClick += new System.EventHandler(this.c1FlexGrid_loggingListForTimeInterval_DoubleClick);
            this.c1FlexGrid_loggingListForTimeInterval.BeforeMouseMove += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.CustomFlexGridWithTurnToolTip.BeforeMouseMoveEventHandler(this.c1FlexGrid_loggingListForTimeInterval_BeforeMouseMove);
            // 
            // contextMenuStrip_graphArea
            // 
            this.contextMenuStrip_graphArea.AccessibleDescription = null;
            this.contextMenuStrip_graphArea.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip_graphArea, "contextMenuStrip_graphArea");
            this.contextMenuStrip_graphArea.BackgroundImage = null;
            this.contextMenuStrip_graphArea.Font = null;
            this.contextMenuStrip_graphArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_realTimeMonitorSetting,
            this.toolStripSeparator1,
            this.toolStripMenuItem_graphAlignment,
            this.toolStripMenuItem_graphSuperimpose,
            this.toolStripSeparator2,
            this.toolStripMenuItem_jumpCursor,
            this.toolStripMenuItem_multipleCursor,
            this.toolStripMenuItem_moveRedCursorHere,
            this.toolStripMenuItem_moveBlueCursorHere,
            this.toolStripMenuItem_moveOneShotCursorHere,
            this.toolStripMenuItem_cursorLabel,
            this.toolStripSeparator3,
            this.toolStripMenuItem_autoUpperLowerBound,
            this.toolStripMenuItem_editUpperLowerBound,
            this.toolStripMenuItem_bulkEditUpperLowerBound,
            this.toolStripSeparator4,
            this.toolStripMenuItem_graphLegends,
            this.toolStripMenuItem_allChecked2,
            this.toolStripMenuItem_allUnchecked2,
            this.toolStripSeparator5,
            this.toolStripMenuItem_graphProperty2});
            this.contextMenuStrip_graphArea.Name = "contextMenuStrip_graphArea";
            this.contextMenuStrip_graphArea.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_graphArea_Opening);
            // 
            // toolStripMenuItem_realTimeMonitorSetting
            // 
            this.toolStripMenuItem_realTimeMonitorSetting.AccessibleDescription = null;
            this.toolStripMenuItem_realTimeMonitorSetting.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_realTimeMonitorSetting, "toolStripMenuItem_realTimeMonitorSetting");
            this.toolStripMenuItem_realTimeMonitorSetting.BackgroundImage = null;
            this.toolStripMenuItem_realTimeMonitorSetting.Name = "toolStripMenuItem_realTimeMonitorSetting";
            this.toolStripMenuItem_realTimeMonitorSetting.ShortcutKeyDisplayString = null;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_graphAlignment
            // 
            this.toolStripMenuItem_graphAlignment.AccessibleDescription = null;
            this.toolStripMenuItem_graphAlignment.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_graphAlignment, "toolStripMenuItem_graphAlignment");
            this.toolStripMenuItem_graphAlignment.BackgroundImage = null;
            this.toolStripMenuItem_graphAlignment.Name = "toolStripMenuItem_graphAlignment";
            this.toolStripMenuItem_graphAlignment.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_graphAlignment.Click += new System.EventHandler(this.OnAlignGraph);
            // 
            // toolStripMenuItem_graphSuperimpose
            // 
            this.toolStripMenuItem_graphSuperimpose.AccessibleDescription = null;
            this.toolStripMenuItem_graphSuperimpose.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_graphSuperimpose, "toolStripMenuItem_graphSuperimpose");
            this.toolStripMenuItem_graphSuperimpose.BackgroundImage = null;
            this.toolStripMenuItem_graphSuperimpose.Name = "toolStripMenuItem_graphSuperimpose";
            this.toolStripMenuItem_graphSuperimpose.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_graphSuperimpose.Click += new System.EventHandler(this.OnOverlapGraph);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_jumpCursor
            // 
            this.toolStripMenuItem_jumpCursor.AccessibleDescription = null;
            this.toolStripMenuItem_jumpCursor.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_jumpCursor, "toolStripMenuItem_jumpCursor");
            this.toolStripMenuItem_jumpCursor.BackgroundImage = null;
            this.toolStripMenuItem_jumpCursor.Name = "toolStripMenuItem_jumpCursor";
            this.toolStripMenuItem_jumpCursor.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_jumpCursor.Click += new System.EventHandler(this.OnJumpCursor);
            // 
            // toolStripMenuItem_multipleCursor
            // 
            this.toolStripMenuItem_multipleCursor.AccessibleDescription = null;
            this.toolStripMenuItem_multipleCursor.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_multipleCursor, "toolStripMenuItem_multipleCursor");
            this.toolStripMenuItem_multipleCursor.BackgroundImage = null;
            this.toolStripMenuItem_multipleCursor.Name = "toolStripMenuItem_multipleCursor";
            this.toolStripMenuItem_multipleCursor.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_multipleCursor.Click += new System.EventHandler(this.OnMultiCursor);
            // 
            // toolStripMenuItem_moveRedCursorHere
            // 
            this.toolStripMenuItem_moveRedCursorHere.AccessibleDescription = null;
            this.toolStripMenuItem_moveRedCursorHere.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_moveRedCursorHere, "toolStripMenuItem_moveRedCursorHere");
            this.toolStripMenuItem_moveRedCursorHere.BackgroundImage = null;
            this.toolStripMenuItem_moveRedCursorHere.Name = "toolStripMenuItem_moveRedCursorHere";
            this.toolStripMenuItem_moveRedCursorHere.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_moveRedCursorHere.Click += new System.EventHandler(this.OnMoveCursor);
            // 
            // toolStripMenuItem_moveBlueCursorHere
            // 
            this.toolStripMenuItem_moveBlueCursorHere.AccessibleDescription = null;
            this.toolStripMenuItem_moveBlueCursorHere.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_moveBlueCursorHere, "toolStripMenuItem_moveBlueCursorHere");
            this.toolStripMenuItem_moveBlueCursorHere.BackgroundImage = null;
            this.toolStripMenuItem_moveBlueCursorHere.Name = "toolStripMenuItem_moveBlueCursorHere";
            this.toolStripMenuItem_moveBlueCursorHere.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_moveBlueCursorHere.Click += new System.EventHandler(this.OnMoveMultiCursor);
            // 
            // toolStripMenuItem_moveOneShotCursorHere
            // 
            this.toolStripMenuItem_moveOneShotCursorHere.AccessibleDescription = null;
            this.toolStripMenuItem_moveOneShotCursorHere.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_moveOneShotCursorHere, "toolStripMenuItem_moveOneShotCursorHere");
            this.toolStripMenuItem_moveOneShotCursorHere.BackgroundImage = null;
            this.toolStripMenuItem_moveOneShotCursorHere.Name = "toolStripMenuItem_moveOneShotCursorHere";
            this.toolStripMenuItem_moveOneShotCursorHere.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_moveOneShotCursorHere.Click += new System.EventHandler(this.OnMoveOneShotCursor);
            // 
            // toolStripMenuItem_cursorLabel
            // 
            this.toolStripMenuItem_cursorLabel.AccessibleDescription = null;
            this.toolStripMenuItem_cursorLabel.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_cursorLabel, "toolStripMenuItem_cursorLabel");
            this.toolStripMenuItem_cursorLabel.BackgroundImage = null;
            this.toolStripMenuItem_cursorLabel.Name = "toolStripMenuItem_cursorLabel";
            this.toolStripMenuItem_cursorLabel.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_cursorLabel.Click += new System.EventHandler(this.OnCursorLabel);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AccessibleDescription = null;
            this.toolStripSeparator3.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem_autoUpperLowerBound
            // 
            this.toolStripMenuItem_autoUpperLowerBound.AccessibleDescription = null;
            this.toolStripMenuItem_autoUpperLowerBound.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_autoUpperLowerBound, "toolStripMenuItem_autoUpperLowerBound");
            this.toolStripMenuItem_autoUpperLowerBound.BackgroundImage = null;
            this.toolStripMenuItem_autoUpperLowerBound.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_byDisplayTerm,
            this.toolStripMenuItem_byAllTerm});
            this.toolStripMenuItem_autoUpperLowerBound.Name = "toolStripMenuItem_autoUpperLowerBound";
            this.toolStripMenuItem_autoUpperLowerBound.ShortcutKeyDisplayString = null;
            // 
            // toolStripMenuItem_byDisplayTerm
            // 
            this.toolStripMenuItem_byDisplayTerm.AccessibleDescription = null;
            this.toolStripMenuItem_byDisplayTerm.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_byDisplayTerm, "toolStripMenuItem_byDisplayTerm");
            this.toolStripMenuItem_byDisplayTerm.BackgroundImage = null;
            this.toolStripMenuItem_byDisplayTerm.Name = "toolStripMenuItem_byDisplayTerm";
            this.toolStripMenuItem_byDisplayTerm.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_byDisplayTerm.Click += new System.EventHandler(this.OnAutoUpperLowerBoundByDisplayTerm);
            // 
            // toolStripMenuItem_byAllTerm
            // 
            this.toolStripMenuItem_byAllTerm.AccessibleDescription = null;
            this.toolStripMenuItem_byAllTerm.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_byAllTerm, "toolStripMenuItem_byAllTerm");
            this.toolStripMenuItem_byAllTerm.BackgroundImage = null;
            this.toolStripMenuItem_byAllTerm.Name = "toolStripMenuItem_byAllTerm";
            this.toolStripMenuItem_byAllTerm.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_byAllTerm.Click += new System.EventHandler(this.OnAutoUpperLowerBoundByStoreTerm);
            // 
            // toolStripMenuItem_editUpperLowerBound
            // 
            this.toolStripMenuItem_editUpperLowerBound.AccessibleDescription = null;
            this.toolStripMenuItem_editUpperLowerBound.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_editUpperLowerBound, "toolStripMenuItem_editUpperLowerBound");
            this.toolStripMenuItem_editUpperLowerBound.BackgroundImage = null;
            this.toolStripMenuItem_editUpperLowerBound.Name = "toolStripMenuItem_editUpperLowerBound";
            this.toolStripMenuItem_editUpperLowerBound.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_editUpperLowerBound.Click += new System.EventHandler(this.OnEditUpperLowerBound);
            // 
            // toolStripMenuItem_bulkEditUpperLowerBound
            // 
            this.toolStripMenuItem_bulkEditUpperLowerBound.AccessibleDescription = null;
            this.toolStripMenuItem_bulkEditUpperLowerBound.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_bulkEditUpperLowerBound, "toolStripMenuItem_bulkEditUpperLowerBound");
            this.toolStripMenuItem_bulkEditUpperLowerBound.BackgroundImage = null;
            this.toolStripMenuItem_bulkEditUpperLowerBound.Name = "toolStripMenuItem_bulkEditUpperLowerBound";
            this.toolStripMenuItem_bulkEditUpperLowerBound.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_bulkEditUpperLowerBound.Click += new System.EventHandler(this.OnBulkEditUpperLowerBound);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AccessibleDescription = null;
            this.toolStripSeparator4.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripMenuItem_graphLegends
            // 
            this.toolStripMenuItem_graphLegends.AccessibleDescription = null;
            this.toolStripMenuItem_graphLegends.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_graphLegends, "toolStripMenuItem_graphLegends");
            this.toolStripMenuItem_graphLegends.BackgroundImage = null;
            this.toolStripMenuItem_graphLegends.Name = "toolStripMenuItem_graphLegends";
            this.toolStripMenuItem_graphLegends.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_graphLegends.Click += new System.EventHandler(this.OnGraphLegends);
            // 
            // toolStripMenuItem_allChecked2
            // 
            this.toolStripMenuItem_allChecked2.AccessibleDescription = null;
            this.toolStripMenuItem_allChecked2.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_allChecked2, "toolStripMenuItem_allChecked2");
            this.toolStripMenuItem_allChecked2.BackgroundImage = null;
            this.toolStripMenuItem_allChecked2.Name = "toolStripMenuItem_allChecked2";
            this.toolStripMenuItem_allChecked2.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_allChecked2.Click += new System.EventHandler(this.OnGraphAllVisible);
            // 
            // toolStripMenuItem_allUnchecked2
            // 
            this.toolStripMenuItem_allUnchecked2.AccessibleDescription = null;
            this.toolStripMenuItem_allUnchecked2.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_allUnchecked2, "toolStripMenuItem_allUnchecked2");
            this.toolStripMenuItem_allUnchecked2.BackgroundImage = null;
            this.toolStripMenuItem_allUnchecked2.Name = "toolStripMenuItem_allUnchecked2";
            this.toolStripMenuItem_allUnchecked2.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_allUnchecked2.Click += new System.EventHandler(this.OnGraphAllUnvisible);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripMenuItem_graphProperty2
            // 
            this.toolStripMenuItem_graphProperty2.AccessibleDescription = null;
            this.toolStripMenuItem_graphProperty2.AccessibleName = null;
            resources.ApplyResources(this.toolStripMenuItem_graphProperty2, "toolStripMenuItem_graphProperty2");
            this.toolStripMenuItem_graphProperty2.BackgroundImage = null;
            this.toolStripMenuItem_graphProperty2.Name = "toolStripMenuItem_graphProperty2";
            this.toolStripMenuItem_graphProperty2.ShortcutKeyDisplayString = null;
            this.toolStripMenuItem_graphProperty2.Click += new System.EventHandler(this.OnChangeGraphProperty);
            // 
            // c1FlexGrid_loggingList
            // 
            this.c1FlexGrid_loggingList.AccessibleDescription = null;
            this.c1FlexGrid_loggingList.AccessibleName = null;
            this.c1FlexGrid_loggingList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid_loggingList.AllowEditing = false;
            this.c1FlexGrid_loggingList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid_loggingList, "c1FlexGrid_loggingList");
            this.c1FlexGrid_loggingList.BackgroundImage = null;
            this.c1FlexGrid_loggingList.ContextMenuStrip = this.contextMenuStrip_graphArea;
            this.c1FlexGrid_loggingList.ExtendLastCol = true;
            this.c1FlexGrid_loggingList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.c1FlexGrid_loggingList.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FlexGrid_loggingList.Name = "c1FlexGrid_loggingList";
            this.c1FlexGrid_loggingList.Rows.Count = 32;
            this.c1FlexGrid_loggingList.Rows.DefaultSize = 16;
            this.c1FlexGrid_loggingList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid_loggingList.ShowCellLabels = true;
            this.c1FlexGrid_loggingList.ShowHeaderToolTip = true;
            this.c1FlexGrid_loggingList.ShowToolTip = true;
            this.c1FlexGrid_loggingList.StyleInfo = resources.GetString("c1FlexGrid_loggingList.StyleInfo");
            this.c1FlexGrid_loggingList.Click += new System.EventHandler(this.c1FlexGrid_loggingList_Click);
            this.c1FlexGrid_loggingList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1FlexGrid_loggingList_KeyDown);
            this.c1FlexGrid_loggingList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid_loggingList_MouseDown);
            this.c1FlexGrid_loggingList.SelChange += new System.EventHandler(this.c1FlexGrid_loggingList_SelChange);
            this.c1FlexGrid_loggingList.DoubleClick += new System.EventHandler(this.c1FlexGrid_loggingList_DoubleClick);
            this.c1FlexGrid_loggingList.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid_loggingList_CellChanged);
            // 
            // splitter
            // 
            this.splitter.AccessibleDescription = null;
            this.splitter.AccessibleName = null;
            resources.ApplyResources(this.splitter, "splitter");
            this.splitter.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.splitter.BackgroundImage = null;
            this.splitter.Font = null;
            this.splitter.Name = "splitter";
            this.splitter.TabStop = false;
            // 
            // panel_right
            // 
            this.panel_right.AccessibleDescription = null;
            this.panel_right.AccessibleName = null;
            resources.ApplyResources(this.panel_right, "panel_right");
            this.panel_right.BackgroundImage = null;
            this.panel_right.Controls.Add(this.panel_rightTop);
            this.panel_right.Controls.Add(this.panel_rightBottom);
            this.panel_right.Font = null;
            this.panel_right.Name = "panel_right";
            // 
            // panel_rightTop
            // 
            this.panel_rightTop.AccessibleDescription = null;
            this.panel_rightTop.AccessibleName = null;
            resources.ApplyResources(this.panel_rightTop, "panel_rightTop");
            this.panel_rightTop.BackgroundImage = null;
            this.panel_rightTop.Controls.Add(this.panel_graphArea);
            this.panel_rightTop.Controls.Add(this.panel_hScrollbar);
            this.panel_rightTop.Font = null;
            this.panel_rightTop.Name = "panel_rightTop";
            // 
            // panel_graphArea
            // 
            this.panel_graphArea.AccessibleDescription = null;
            this.panel_graphArea.AccessibleName = null;
            resources.ApplyResources(this.panel_graphArea, "panel_graphArea");
            this.panel_graphArea.BackgroundImage = null;
            this.panel_graphArea.Controls.Add(this.textBox_lower);
            this.panel_graphArea.Controls.Add(this.textBox_upper);
            this.panel_graphArea.Controls.Add(this.graphArea);
            this.panel_graphArea.Controls.Add(this.graphAreaForTimeInterval);
            this.panel_graphArea.Font = null;
            this.panel_graphArea.Name = "panel_graphArea";
            // 
            // textBox_lower
            // 
            this.textBox_lower.AccessibleDescription = null;
            this.textBox_lower.AccessibleName = null;
            resources.ApplyResources(this.textBox_lower, "textBox_lower");
            this.textBox_lower.BackgroundImage = null;
            this.textBox_lower.Name = "textBox_lower";
            this.textBox_lower.TextChanged += new System.EventHandler(this.textBox_upperLower_TextChanged);
            this.textBox_lower.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_upperlower_KeyDown);
            // 
            // textBox_upper
            // 
            this.textBox_upper.AccessibleDescription = null;
            this.textBox_upper.AccessibleName = null;
            resources.ApplyResources(this.textBox_upper, "textBox_upper");
            this.textBox_upper.BackgroundImage = null;
            this.textBox_upper.Name = "textBox_upper";
            this.textBox_upper.TextChanged += new System.EventHandler(this.textBox_upperLower_TextChanged);
            this.textBox_upper.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_upperlower_KeyDown);
            // 
            // graphArea
            // 
            this.graphArea.AccessibleDescription = null;
            this.graphArea.AccessibleName = null;
            resources.ApplyResources(this.graphArea, "graphArea");
            this.graphArea.BackColor = System.Drawing.Color.Black;
            this.graphArea.BackgroundImage = null;
            this.graphArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphArea.BottomOffset = 40;
            this.graphArea.ContextMenuStrip = this.contextMenuStrip_graphArea;
            this.graphArea.Font = null;
            this.graphArea.ImageLocation = null;
            this.graphArea.LabelFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.graphArea.LeftOffset = 100;
            this.graphArea.Name = "graphArea";
            this.graphArea.RightOffset = 40;
            this.graphArea.TabStop = false;
            this.graphArea.TopOffset = 25;
            this.graphArea.DoubleClick += new System.EventHandler(this.graphArea_DoubleClick);
            this.graphArea.MouseLeave += new System.EventHandler(this.graphArea_MouseLeave);
            this.graphArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphArea_MouseMove);
            this.graphArea.Click += new System.EventHandler(this.graphArea_Click);
            this.graphArea.Resize += new System.EventHandler(this.graphArea_Resize);
            this.graphArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphArea_MouseDown);
            this.graphArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.graphArea_MouseUp);
            // 
            // graphAreaForTimeInterval
            // 
            this.graphAreaForTimeInterval.AccessibleDescription = null;
            this.graphAreaForTimeInterval.AccessibleName = null;
            resources.ApplyResources(this.graphAreaForTimeInterval, "graphAreaForTimeInterval");
            this.graphAreaForTimeInterval.BackColor = System.Drawing.Color.Black;
            this.graphAreaForTimeInterval.BackgroundImage = null;
            this.graphAreaForTimeInterval.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphAreaForTimeInterval.BottomOffset = 40;
            this.graphAreaForTimeInterval.ContextMenuStrip = this.contextMenuStrip_graphArea;
            this.graphAreaForTimeInterval.Font = null;
            this.graphAreaForTimeInterval.ImageLocation = null;
            this.graphAreaForTimeInterval.LabelFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphAreaForTimeInterval.LeftOffset = 100;
            this.graphAreaForTimeInterval.Name = "graphAreaForTimeInterval";
            this.graphAreaForTimeInterval.RightOffset = 40;
            this.graphAreaForTimeInterval.TabStop = false;
            this.graphAreaForTimeInterval.TopOffset = 25;
            this.graphAreaForTimeInterval.DoubleClick += new System.EventHandler(this.graphAreaForTimeInterval_DoubleClick);
            this.graphAreaForTimeInterval.MouseLeave += new System.EventHandler(this.graphAreaForTimeInterval_MouseLeave);
            this.graphAreaForTimeInterval.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphAreaForTimeInterval_MouseMove);
            this.graphAreaForTimeInterval.Click += new System.EventHandler(this.graphAreaForTimeInterval_Click);
            this.graphAreaForTimeInterval.Resize += new System.EventHandler(this.graphAreaForTimeInterval_Resize);
            this.graphAreaForTimeInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphAreaForTimeInterval_MouseDown);
            this.graphAreaForTimeInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.graphAreaForTimeInterval_MouseUp);
            // 
            // panel_hScrollbar
            // 
            this.panel_hScrollbar.AccessibleDescription = null;
            this.panel_hScrollbar.AccessibleName = null;
            resources.ApplyResources(this.panel_hScrollbar, "panel_hScrollbar");
            this.panel_hScrollbar.BackgroundImage = null;
            this.panel_hScrollbar.Controls.Add(this.hScrollBar_graph);
            this.panel_hScrollbar.Font = null;
            this.panel_hScrollbar.Name = "panel_hScrollbar";
            // 
            // hScrollBar_graph
            // 
            this.hScrollBar_graph.AccessibleDescription = null;
            this.hScrollBar_graph.AccessibleName = null;
            resources.ApplyResources(this.hScrollBar_graph, "hScrollBar_graph");
            this.hScrollBar_graph.BackgroundImage = null;
            this.hScrollBar_graph.Font = null;
            this.hScrollBar_graph.Name = "hScrollBar_graph";
            this.hScrollBar_graph.TabStop = false;
            // 
            // panel_rightBottom
            // 
            this.panel_rightBottom.AccessibleDescription = null;
            this.panel_rightBottom.AccessibleName = null;
            resources.ApplyResources(this.panel_rightBottom, "panel_rightBottom");
            this.panel_rightBottom.BackgroundImage = null;
            this.panel_rightBottom.Controls.Add(this.panel_multiInfo);
            this.panel_rightBottom.Font = null;
            this.panel_rightBottom.Name = "panel_rightBottom";
            // 
            // panel_multiInfo
            // 
            this.panel_multiInfo.AccessibleDescription = null;
            this.panel_multiInfo.AccessibleName = null;
            resources.ApplyResources(this.panel_multiInfo, "panel_multiInfo");
            this.panel_multiInfo.BackgroundImage = null;
            this.panel_multiInfo.Controls.Add(this.textBox_x2Time);
            this.panel_multiInfo.Controls.Add(this.textBox_timeDiff);
            this.panel_multiInfo.Controls.Add(this.textBox_y2Value);
            this.panel_multiInfo.Controls.Add(this.textBox_valueDiff);
            this.panel_multiInfo.Controls.Add(this.label_timeBlue);
            this.panel_multiInfo.Controls.Add(this.label_timeDiff);
            this.panel_multiInfo.Controls.Add(this.label_valueBlue);
            this.panel_multiInfo.Controls.Add(this.label_valueDiff);
            this.panel_multiInfo.Font = null;
            this.panel_multiInfo.Name = "panel_multiInfo";
            // 
            // textBox_x2Time
            // 
            this.textBox_x2Time.AccessibleDescription = null;
            this.textBox_x2Time.AccessibleName = null;
            resources.ApplyResources(this.textBox_x2Time, "textBox_x2Time");
            this.textBox_x2Time.BackgroundImage = null;
            this.textBox_x2Time.Name = "textBox_x2Time";
            this.textBox_x2Time.ReadOnly = true;
            this.textBox_x2Time.TabStop = false;
            // 
            // textBox_timeDiff
            // 
            this.textBox_timeDiff.AccessibleDescription = null;
            this.textBox_timeDiff.AccessibleName = null;
            resources.ApplyResources(this.textBox_timeDiff, "textBox_timeDiff");
            this.textBox_timeDiff.BackgroundImage = null;
            this.textBox_timeDiff.Name = "textBox_timeDiff";
            this.textBox_timeDiff.ReadOnly = true;
            this.textBox_timeDiff.TabStop = false;
            // 
            // textBox_y2Value
            // 
            this.textBox_y2Value.AccessibleDescription = null;
            this.textBox_y2Value.AccessibleName = null;
            resources.ApplyResources(this.textBox_y2Value, "textBox_y2Value");
            this.textBox_y2Value.BackgroundImage = null;
            this.textBox_y2Value.Name = "textBox_y2Value";
            this.textBox_y2Value.ReadOnly = true;
            this.textBox_y2Value.TabStop = false;
            // 
            // textBox_valueDiff
            // 
            this.textBox_valueDiff.AccessibleDescription = null;
            this.textBox_valueDiff.AccessibleName = null;
            resources.ApplyResources(this.textBox_valueDiff, "textBox_valueDiff");
            this.textBox_valueDiff.BackgroundImage = null;
            this.textBox_valueDiff.Name = "textBox_valueDiff";
            this.textBox_valueDiff.ReadOnly = true;
            this.textBox_valueDiff.TabStop = false;
            // 
            // label_timeBlue
            // 
            this.label_timeBlue.AccessibleDescription = null;
            this.label_timeBlue.AccessibleName = null;
            resources.ApplyResources(this.label_timeBlue, "label_timeBlue");
            this.label_timeBlue.Name = "label_timeBlue";
            // 
            // label_timeDiff
            // 
            this.label_timeDiff.AccessibleDescription = null;
            this.label_timeDiff.AccessibleName = null;
            resources.ApplyResources(this.label_timeDiff, "label_timeDiff");
            this.label_timeDiff.Name = "label_timeDiff";
            // 
            // label_valueBlue
            // 
            this.label_valueBlue.AccessibleDescription = null;
            this.label_valueBlue.AccessibleName = null;
            resources.ApplyResources(this.label_valueBlue, "label_valueBlue");
            this.label_valueBlue.Name = "label_valueBlue";
            // 
            // label_valueDiff
            // 
            this.label_valueDiff.AccessibleDescription = null;
            this.label_valueDiff.AccessibleName = null;
            resources.ApplyResources(this.label_valueDiff, "label_valueDiff");
            this.label_valueDiff.Name = "label_valueDiff";
            // 
            // timer_moveCursor
            // 
            this.timer_moveCursor.Tick += new System.EventHandler(this.timer_moveCursor_Tick);
            // 
            // AbsTrendWindow
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel_right);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.panel_left);
            this.Controls.Add(this.statusStrip);
            menuItemStatus1.Checked = false;
            menuItemStatus1.Enable = false;
            menuItemStatus1.SelectedIndex = -1;
            menuItemStatus1.Visible = false;
            this.EventCommentSortMenuItemStatus = menuItemStatus1;
            menuItemStatus2.Checked = false;
            menuItemStatus2.Enable = false;
            menuItemStatus2.SelectedIndex = -1;
            menuItemStatus2.Visible = false;
            this.EventDataSortMenuItemStatus = menuItemStatus2;
            menuItemStatus3.Checked = false;
            menuItemStatus3.Enable = false;
            menuItemStatus3.SelectedIndex = -1;
            menuItemStatus3.Visible = false;
            this.EventDatetimeSortMenuItemStatus = menuItemStatus3;
            menuItemStatus4.Checked = false;
            menuItemStatus4.Enable = false;
            menuItemStatus4.SelectedIndex = -1;
            menuItemStatus4.Visible = false;
            this.EventFilterMenuItemStatus = menuItemStatus4;
            menuItemStatus5.Checked = false;
            menuItemStatus5.Enable = false;
            menuItemStatus5.SelectedIndex = -1;
            menuItemStatus5.Visible = false;
            this.EventMenuItemStatus = menuItemStatus5;
            menuItemStatus6.Checked = false;
            menuItemStatus6.Enable = false;
            menuItemStatus6.SelectedIndex = -1;
            menuItemStatus6.Visible = false;
            this.EventNameSortMenuItemStatus = menuItemStatus6;
            menuItemStatus7.Checked = false;
            menuItemStatus7.Enable = false;
            menuItemStatus7.SelectedIndex = -1;
            menuItemStatus7.Visible = false;
            this.EventNoSortMenuItemStatus = menuItemStatus7;
            menuItemStatus8.Checked = false;
            menuItemStatus8.Enable = false;
            menuItemStatus8.SelectedIndex = -1;
            menuItemStatus8.Visible = false;
            this.EventPropertyMenuItemStatus = menuItemStatus8;
            menuItemStatus9.Checked = false;
            menuItemStatus9.Enable = false;
            menuItemStatus9.SelectedIndex = -1;
            menuItemStatus9.Visible = false;
            this.EventShowNextEventMenuItemStatus = menuItemStatus9;
            menuItemStatus10.Checked = false;
            menuItemStatus10.Enable = false;
            menuItemStatus10.SelectedIndex = -1;
            menuItemStatus10.Visible = false;
            this.EventShowPreviousEventMenuItemStatus = menuItemStatus10;
            menuItemStatus11.Checked = false;
            menuItemStatus11.Enable = false;
            menuItemStatus11.SelectedIndex = -1;
            menuItemStatus11.Visible = false;
            this.EventSortMenuItemStatus = menuItemStatus11;
            menuItemStatus12.Checked = false;
            menuItemStatus12.Enable = false;
            menuItemStatus12.SelectedIndex = -1;
            menuItemStatus12.Visible = false;
            this.EventStatusSortMenuItemStatus = menuItemStatus12;
            menuItemStatus13.Checked = false;
            menuItemStatus13.Enable = false;
            menuItemStatus13.SelectedIndex = -1;
            menuItemStatus13.Visible = true;
            this.FileSaveCsvFileMenuItemStatus = menuItemStatus13;
            menuItemStatus14.Checked = false;
            menuItemStatus14.Enable = true;
            menuItemStatus14.SelectedIndex = -1;
            menuItemStatus14.Visible = true;
            this.FileSaveUnicodeTxtFileMenuItemStatus = menuItemStatus14;
            menuItemStatus15.Checked = false;
            menuItemStatus15.Enable = true;
            menuItemStatus15.SelectedIndex = -1;
            menuItemStatus15.Visible = true;
            this.GraphViewMenuItemStatus = menuItemStatus15;
            this.KeyPreview = true;
            this.Name = "AbsTrendWindow";
            menuItemStatus16.Checked = false;
            menuItemStatus16.Enable = true;
            menuItemStatus16.SelectedIndex = -1;
            menuItemStatus16.Visible = true;
            this.OnlineBeginMonitorMenuItemStatus = menuItemStatus16;
            menuItemStatus17.Checked = false;
            menuItemStatus17.Enable = true;
            menuItemStatus17.SelectedIndex = -1;
            menuItemStatus17.Visible = true;
            this.OnlineClearGraphMenuItemStatus = menuItemStatus17;
            menuItemStatus18.Checked = false;
            menuItemStatus18.Enable = true;
            menuItemStatus18.SelectedIndex = -1;
            menuItemStatus18.Visible = true;
            this.OnlineEndMonitorMenuItemStatus = menuItemStatus18;
            menuItemStatus19.Checked = false;
            menuItemStatus19.Enable = true;
            menuItemStatus19.SelectedIndex = -1;
            menuItemStatus19.Visible = true;
            this.OnlineMenuItemStatus = menuItemStatus19;
            menuItemStatus20.Checked = false;
            menuItemStatus20.Enable = true;
            menuItemStatus20.SelectedIndex = -1;
            menuItemStatus20.Visible = true;
            this.OnlinePauseMonitorMenuItemStatus = menuItemStatus20;
            menuItemStatus21.Checked = false;
            menuItemStatus21.Enable = true;
            menuItemStatus21.SelectedIndex = -1;
            menuItemStatus21.Visible = true;
            this.OnlineRestartMonitorMenuItemStatus = menuItemStatus21;
            menuItemStatus22.Checked = false;
            menuItemStatus22.Enable = false;
            menuItemStatus22.SelectedIndex = -1;
            menuItemStatus22.Visible = true;
            this.ToolRealTimeMonitorSettingMenuItemStatus = menuItemStatus22;
            menuItemStatus23.Checked = false;
            menuItemStatus23.Enable = true;
            menuItemStatus23.SelectedIndex = -1;
            menuItemStatus23.Visible = true;
            this.ToolStripMenuItem_recentGraphViewSettingList = menuItemStatus23;
            menuItemStatus24.Checked = false;
            menuItemStatus24.Enable = true;
            menuItemStatus24.SelectedIndex = 6;
            menuItemStatus24.Visible = true;
            this.Trend_100ms_MenuItemStatus = menuItemStatus24;
            menuItemStatus25.Checked = false;
            menuItemStatus25.Enable = true;
            menuItemStatus25.SelectedIndex = 17;
            menuItemStatus25.Visible = true;
            this.Trend_10m_MenuItemStatus = menuItemStatus25;
            menuItemStatus26.Checked = false;
            menuItemStatus26.Enable = true;
            menuItemStatus26.SelectedIndex = 3;
            menuItemStatus26.Visible = true;
            this.Trend_10ms_MenuItemStatus = menuItemStatus26;
            menuItemStatus27.Checked = false;
            menuItemStatus27.Enable = true;
            menuItemStatus27.SelectedIndex = 12;
            menuItemStatus27.Visible = true;
            this.Trend_10s_MenuItemStatus = menuItemStatus27;
            menuItemStatus28.Checked = false;
            menuItemStatus28.Enable = true;
            menuItemStatus28.SelectedIndex = 23;
            menuItemStatus28.Visible = true;
            this.Trend_12h_MenuItemStatus = menuItemStatus28;
            menuItemStatus29.Checked = false;
            menuItemStatus29.Enable = true;
            menuItemStatus29.SelectedIndex = 19;
            menuItemStatus29.Visible = true;
            this.Trend_1h_MenuItemStatus = menuItemStatus29;
            menuItemStatus30.Checked = false;
            menuItemStatus30.Enable = true;
            menuItemStatus30.SelectedIndex = 14;
            menuItemStatus30.Visible = true;
            this.Trend_1m_MenuItemStatus = menuItemStatus30;
            menuItemStatus31.Checked = false;
            menuItemStatus31.Enable = true;
            menuItemStatus31.SelectedIndex = 0;
            menuItemStatus31.Visible = true;
            this.Trend_1ms_MenuItemStatus = menuItemStatus31;
            menuItemStatus32.Checked = false;
            menuItemStatus32.Enable = true;
            menuItemStatus32.SelectedIndex = 9;
            menuItemStatus32.Visible = true;
            this.Trend_1s_MenuItemStatus = menuItemStatus32;
            menuItemStatus33.Checked = false;
            menuItemStatus33.Enable = true;
            menuItemStatus33.SelectedIndex = 7;
            menuItemStatus33.Visible = true;
            this.Trend_200ms_MenuItemStatus = menuItemStatus33;
            menuItemStatus34.Checked = false;
            menuItemStatus34.Enable = true;
            menuItemStatus34.SelectedIndex = 4;
            menuItemStatus34.Visible = true;
            this.Trend_20ms_MenuItemStatus = menuItemStatus34;
            menuItemStatus35.Checked = false;
            menuItemStatus35.Enable = true;
            menuItemStatus35.SelectedIndex = 20;
            menuItemStatus35.Visible = true;
            this.Trend_2h_MenuItemStatus = menuItemStatus35;
            menuItemStatus36.Checked = false;
            menuItemStatus36.Enable = true;
            menuItemStatus36.SelectedIndex = 15;
            menuItemStatus36.Visible = true;
            this.Trend_2m_MenuItemStatus = menuItemStatus36;
            menuItemStatus37.Checked = false;
            menuItemStatus37.Enable = true;
            menuItemStatus37.SelectedIndex = 1;
            menuItemStatus37.Visible = true;
            this.Trend_2ms_MenuItemStatus = menuItemStatus37;
            menuItemStatus38.Checked = false;
            menuItemStatus38.Enable = true;
            menuItemStatus38.SelectedIndex = 10;
            menuItemStatus38.Visible = true;
            this.Trend_2s_MenuItemStatus = menuItemStatus38;
            menuItemStatus39.Checked = false;
            menuItemStatus39.Enable = true;
            menuItemStatus39.SelectedIndex = 18;
            menuItemStatus39.Visible = true;
            this.Trend_30m_MenuItemStatus = menuItemStatus39;
            menuItemStatus40.Checked = false;
            menuItemStatus40.Enable = true;
            menuItemStatus40.SelectedIndex = 13;
            menuItemStatus40.Visible = true;
            this.Trend_30s_MenuItemStatus = menuItemStatus40;
            menuItemStatus41.Checked = false;
            menuItemStatus41.Enable = true;
            menuItemStatus41.SelectedIndex = 21;
            menuItemStatus41.Visible = true;
            this.Trend_4h_MenuItemStatus = menuItemStatus41;
            menuItemStatus42.Checked = false;
            menuItemStatus42.Enable = true;
            menuItemStatus42.SelectedIndex = 8;
            menuItemStatus42.Visible = true;
            this.Trend_500ms_MenuItemStatus = menuItemStatus42;
            menuItemStatus43.Checked = false;
            menuItemStatus43.Enable = true;
            menuItemStatus43.SelectedIndex = 5;
            menuItemStatus43.Visible = true;
            this.Trend_50ms_MenuItemStatus = menuItemStatus43;
            menuItemStatus44.Checked = false;
            menuItemStatus44.Enable = true;
            menuItemStatus44.SelectedIndex = 16;
            menuItemStatus44.Visible = true;
            this.Trend_5m_MenuItemStatus = menuItemStatus44;
            menuItemStatus45.Checked = false;
            menuItemStatus45.Enable = true;
            menuItemStatus45.SelectedIndex = 2;
            menuItemStatus45.Visible = true;
            this.Trend_5ms_MenuItemStatus = menuItemStatus45;
            menuItemStatus46.Checked = false;
            menuItemStatus46.Enable = true;
            menuItemStatus46.SelectedIndex = 11;
            menuItemStatus46.Visible = true;
            this.Trend_5s_MenuItemStatus = menuItemStatus46;
            menuItemStatus47.Checked = false;
            menuItemStatus47.Enable = true;
            menuItemStatus47.SelectedIndex = 22;
            menuItemStatus47.Visible = true;
            this.Trend_8h_MenuItemStatus = menuItemStatus47;
            menuItemStatus48.Checked = false;
            menuItemStatus48.Enable = true;
            menuItemStatus48.SelectedIndex = -1;
            menuItemStatus48.Visible = true;
            this.TrendAdjustFontSizeMenuItemStatus = menuItemStatus48;
            menuItemStatus49.Checked = false;
            menuItemStatus49.Enable = true;
            menuItemStatus49.SelectedIndex = -1;
            menuItemStatus49.Visible = true;
            this.TrendAdjustGraphPositionMenuItemStatus = menuItemStatus49;
            menuItemStatus50.Checked = false;
            menuItemStatus50.Enable = true;
            menuItemStatus50.SelectedIndex = -1;
            menuItemStatus50.Visible = true;
            this.TrendAdjustScaleMenuItemStatus = menuItemStatus50;
            menuItemStatus51.Checked = false;
            menuItemStatus51.Enable = true;
            menuItemStatus51.SelectedIndex = -1;
            menuItemStatus51.Visible = true;
            this.TrendAdjustTimeScaleMenuItemStatus = menuItemStatus51;
            menuItemStatus52.Checked = false;
            menuItemStatus52.Enable = true;
            menuItemStatus52.SelectedIndex = -1;
            menuItemStatus52.Visible = true;
            this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus = menuItemStatus52;
            menuItemStatus53.Checked = false;
            menuItemStatus53.Enable = true;
            menuItemStatus53.SelectedIndex = -1;
            menuItemStatus53.Visible = true;
            this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus = menuItemStatus53;
            menuItemStatus54.Checked = false;
            menuItemStatus54.Enable = true;
            menuItemStatus54.SelectedIndex = -1;
            menuItemStatus54.Visible = true;
            this.TrendAutoUpperLowerBoundMenuItemStatus = menuItemStatus54;
            menuItemStatus55.Checked = false;
            menuItemStatus55.Enable = true;
            menuItemStatus55.SelectedIndex = -1;
            menuItemStatus55.Visible = true;
            this.TrendBulkEditUpperLowerBoundMenuItemStatus = menuItemStatus55;
            menuItemStatus56.Checked = false;
            menuItemStatus56.Enable = true;
            menuItemStatus56.SelectedIndex = -1;
            menuItemStatus56.Visible = true;
            this.TrendChangeTimeRangeExpansionMenuItemStatus = menuItemStatus56;
            menuItemStatus57.Checked = false;
            menuItemStatus57.Enable = true;
            menuItemStatus57.SelectedIndex = -1;
            menuItemStatus57.Visible = true;
            this.TrendChangeTimeRangeReductionMenuItemStatus = menuItemStatus57;
            menuItemStatus58.Checked = false;
            menuItemStatus58.Enable = true;
            menuItemStatus58.SelectedIndex = -1;
            menuItemStatus58.Visible = true;
            this.TrendEditUpperLowerBoundMenuItemStatus = menuItemStatus58;
            menuItemStatus59.Checked = false;
            menuItemStatus59.Enable = true;
            menuItemStatus59.SelectedIndex = -1;
            menuItemStatus59.Visible = true;
            this.TrendFontSizeExpansionMenuItemStatus = menuItemStatus59;
            menuItemStatus60.Checked = false;
            menuItemStatus60.Enable = true;
            menuItemStatus60.SelectedIndex = -1;
            menuItemStatus60.Visible = true;
            this.TrendFontSizeReductionMenuItemStatus = menuItemStatus60;
            menuItemStatus61.Checked = false;
            menuItemStatus61.Enable = true;
            menuItemStatus61.SelectedIndex = -1;
            menuItemStatus61.Visible = true;
            this.TrendGraphAlignmentMenuItemStatus = menuItemStatus61;
            menuItemStatus62.Checked = false;
            menuItemStatus62.Enable = true;
            menuItemStatus62.SelectedIndex = -1;
            menuItemStatus62.Visible = true;
            this.TrendGraphSuperimposeMenuItemStatus = menuItemStatus62;
            menuItemStatus63.Checked = false;
            menuItemStatus63.Enable = true;
            menuItemStatus63.SelectedIndex = -1;
            menuItemStatus63.Visible = true;
            this.TrendJumpCursorMenuItemStatus = menuItemStatus63;
            menuItemStatus64.Checked = false;
            menuItemStatus64.Enable = true;
            menuItemStatus64.SelectedIndex = -1;
            menuItemStatus64.Visible = true;
            this.TrendMenuItemStatus = menuItemStatus64;
            menuItemStatus65.Checked = false;
            menuItemStatus65.Enable = true;
            menuItemStatus65.SelectedIndex = -1;
            menuItemStatus65.Visible = true;
            this.TrendMoveDownGraphMenuItemStatus = menuItemStatus65;
            menuItemStatus66.Checked = false;
            menuItemStatus66.Enable = false;
            menuItemStatus66.SelectedIndex = -1;
            menuItemStatus66.Visible = true;
            this.TrendMoveLeftGraphMenuItemStatus = menuItemStatus66;
            menuItemStatus67.Checked = false;
            menuItemStatus67.Enable = false;
            menuItemStatus67.SelectedIndex = -1;
            menuItemStatus67.Visible = true;
            this.TrendMoveQuantityMenuItemStatus = menuItemStatus67;
            menuItemStatus68.Checked = false;
            menuItemStatus68.Enable = false;
            menuItemStatus68.SelectedIndex = -1;
            menuItemStatus68.Visible = true;
            this.TrendMoveRightGraphMenuItemStatus = menuItemStatus68;
            menuItemStatus69.Checked = false;
            menuItemStatus69.Enable = true;
            menuItemStatus69.SelectedIndex = -1;
            menuItemStatus69.Visible = true;
            this.TrendMoveUpGraphMenuItemStatus = menuItemStatus69;
            menuItemStatus70.Checked = false;
            menuItemStatus70.Enable = true;
            menuItemStatus70.SelectedIndex = -1;
            menuItemStatus70.Visible = true;
            this.TrendNarrowGraphMenuItemStatus = menuItemStatus70;
            menuItemStatus71.Checked = false;
            menuItemStatus71.Enable = true;
            menuItemStatus71.SelectedIndex = -1;
            menuItemStatus71.Visible = true;
            this.TrendShowNextGraphMenuItemStatus = menuItemStatus71;
            menuItemStatus72.Checked = false;
            menuItemStatus72.Enable = true;
            menuItemStatus72.SelectedIndex = -1;
            menuItemStatus72.Visible = true;
            this.TrendShowPreviousGraphMenuItemStatus = menuItemStatus72;
            menuItemStatus73.Checked = false;
            menuItemStatus73.Enable = true;
            menuItemStatus73.SelectedIndex = -1;
            menuItemStatus73.Visible = true;
            this.TrendWidenGraphMenuItemStatus = menuItemStatus73;
            menuItemStatus74.Checked = false;
            menuItemStatus74.Enable = true;
            menuItemStatus74.SelectedIndex = -1;
            menuItemStatus74.Visible = true;
            this.ViewAllCheckedMenuItemStatus = menuItemStatus74;
            menuItemStatus75.Checked = false;
            menuItemStatus75.Enable = true;
            menuItemStatus75.SelectedIndex = -1;
            menuItemStatus75.Visible = true;
            this.ViewAllUncheckedMenuItemStatus = menuItemStatus75;
            menuItemStatus76.Checked = false;
            menuItemStatus76.Enable = true;
            menuItemStatus76.SelectedIndex = -1;
            menuItemStatus76.Visible = true;
            this.ViewBoldLineMenuItemStatus = menuItemStatus76;
            menuItemStatus77.Checked = false;
            menuItemStatus77.Enable = true;
            menuItemStatus77.SelectedIndex = -1;
            menuItemStatus77.Visible = true;
            this.ViewChangePlotFormatMenuItemStatus = menuItemStatus77;
            menuItemStatus78.Checked = false;
            menuItemStatus78.Enable = true;
            menuItemStatus78.SelectedIndex = -1;
            menuItemStatus78.Visible = true;
            this.ViewCursorLabelMenuItemStatus = menuItemStatus78;
            menuItemStatus79.Checked = true;
            menuItemStatus79.Enable = true;
            menuItemStatus79.SelectedIndex = -1;
            menuItemStatus79.Visible = true;
            this.ViewEqualIntervalPlotMenuItemStatus = menuItemStatus79;
            menuItemStatus80.Checked = true;
            menuItemStatus80.Enable = true;
            menuItemStatus80.SelectedIndex = -1;
            menuItemStatus80.Visible = true;
            this.ViewGraphLegendsMenuItemStatus = menuItemStatus80;
            menuItemStatus81.Checked = false;
            menuItemStatus81.Enable = true;
            menuItemStatus81.SelectedIndex = -1;
            menuItemStatus81.Visible = true;
            this.ViewGraphSettingListMenuItemStatus = menuItemStatus81;
            menuItemStatus82.Checked = false;
            menuItemStatus82.Enable = true;
            menuItemStatus82.SelectedIndex = -1;
            menuItemStatus82.Visible = true;
            this.ViewGridMenuItemStatus = menuItemStatus82;
            menuItemStatus83.Checked = true;
            menuItemStatus83.Enable = true;
            menuItemStatus83.SelectedIndex = -1;
            menuItemStatus83.Visible = true;
            this.ViewHighlightMenuItemStatus = menuItemStatus83;
            menuItemStatus84.Checked = true;
            menuItemStatus84.Enable = true;
            menuItemStatus84.SelectedIndex = -1;
            menuItemStatus84.Visible = true;
            this.ViewHorizontalGridMenuItemStatus = menuItemStatus84;
            menuItemStatus85.Checked = false;
            menuItemStatus85.Enable = true;
            menuItemStatus85.SelectedIndex = -1;
            menuItemStatus85.Visible = true;
            this.ViewInitializeGraphSettingMenuItemStatus = menuItemStatus85;
            menuItemStatus86.Checked = true;
            menuItemStatus86.Enable = true;
            menuItemStatus86.SelectedIndex = -1;
            menuItemStatus86.Visible = true;
            this.ViewLoggingDataNameMenuItemStatus = menuItemStatus86;
            menuItemStatus87.Checked = false;
            menuItemStatus87.Enable = true;
            menuItemStatus87.SelectedIndex = -1;
            menuItemStatus87.Visible = true;
            this.ViewMultipleCursorMenuItemStatus = menuItemStatus87;
            menuItemStatus88.Checked = false;
            menuItemStatus88.Enable = true;
            menuItemStatus88.SelectedIndex = -1;
            menuItemStatus88.Visible = true;
            this.ViewPropertyMenuItemStatus = menuItemStatus88;
            menuItemStatus89.Checked = false;
            menuItemStatus89.Enable = true;
            menuItemStatus89.SelectedIndex = -1;
            menuItemStatus89.Visible = true;
            this.ViewSaveGraphSettingMenuItemStatus = menuItemStatus89;
            menuItemStatus90.Checked = true;
            menuItemStatus90.Enable = true;
            menuItemStatus90.SelectedIndex = -1;
            menuItemStatus90.Visible = true;
            this.ViewSelectLanguageEnglishMenuItemStatus = menuItemStatus90;
            menuItemStatus91.Checked = false;
            menuItemStatus91.Enable = true;
            menuItemStatus91.SelectedIndex = -1;
            menuItemStatus91.Visible = true;
            this.ViewSelectLanguageJapaneseMenuItemStatus = menuItemStatus91;
            menuItemStatus92.Checked = false;
            menuItemStatus92.Enable = true;
            menuItemStatus92.SelectedIndex = -1;
            menuItemStatus92.Visible = true;
            this.ViewSelectLanguageKoreanMenuItemStatus = menuItemStatus92;
            menuItemStatus93.Checked = false;
            menuItemStatus93.Enable = true;
            menuItemStatus93.SelectedIndex = -1;
            menuItemStatus93.Visible = true;
            this.ViewSelectLanguageMenuItemStatus = menuItemStatus93;
            menuItemStatus94.Checked = false;
            menuItemStatus94.Enable = true;
            menuItemStatus94.SelectedIndex = -1;
            menuItemStatus94.Visible = true;
            this.ViewSelectLanguageSimplifiedChineseMenuItemStatus = menuItemStatus94;
            menuItemStatus95.Checked = false;
            menuItemStatus95.Enable = true;
            menuItemStatus95.SelectedIndex = -1;
            menuItemStatus95.Visible = true;
            this.ViewSelectLanguageTraditionalChineseMenuItemStatus = menuItemStatus95;
            menuItemStatus96.Checked = false;
            menuItemStatus96.Enable = true;
            menuItemStatus96.SelectedIndex = -1;
            menuItemStatus96.Visible = true;
            this.ViewSelectLanguageUnicode8MenuItemStatus = menuItemStatus96;
            menuItemStatus97.Checked = false;
            menuItemStatus97.Enable = true;
            menuItemStatus97.SelectedIndex = -1;
            menuItemStatus97.Visible = true;
            this.ViewSelectLogginDataMenuItemStatus = menuItemStatus97;
            menuItemStatus98.Checked = false;
            menuItemStatus98.Enable = true;
            menuItemStatus98.SelectedIndex = -1;
            menuItemStatus98.Visible = true;
            this.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus = menuItemStatus98;
            menuItemStatus99.Checked = false;
            menuItemStatus99.Enable = true;
            menuItemStatus99.SelectedIndex = -1;
            menuItemStatus99.Visible = true;
            this.ViewTimeIntervalPlotMenuItemStatus = menuItemStatus99;
            menuItemStatus100.Checked = false;
            menuItemStatus100.Enable = true;
            menuItemStatus100.SelectedIndex = -1;
            menuItemStatus100.Visible = true;
            this.ViewTimeLabelDateMenuItemStatus = menuItemStatus100;
            menuItemStatus101.Checked = false;
            menuItemStatus101.Enable = true;
            menuItemStatus101.SelectedIndex = -1;
            menuItemStatus101.Visible = true;
            this.ViewTimeLabelDatetimeMenuItemStatus = menuItemStatus101;
            menuItemStatus102.Checked = false;
            menuItemStatus102.Enable = true;
            menuItemStatus102.SelectedIndex = -1;
            menuItemStatus102.Visible = true;
            this.ViewTimeLabelIndexMenuItemStatus = menuItemStatus102;
            menuItemStatus103.Checked = false;
            menuItemStatus103.Enable = true;
            menuItemStatus103.SelectedIndex = -1;
            menuItemStatus103.Visible = true;
            this.ViewTimeLabelMenuItemStatus = menuItemStatus103;
            menuItemStatus104.Checked = true;
            menuItemStatus104.Enable = true;
            menuItemStatus104.SelectedIndex = -1;
            menuItemStatus104.Visible = true;
            this.ViewTimeLabelTimeMenuItemStatus = menuItemStatus104;
            menuItemStatus105.Checked = true;
            menuItemStatus105.Enable = true;
            menuItemStatus105.SelectedIndex = -1;
            menuItemStatus105.Visible = true;
            this.ViewVerticalGridMenuItemStatus = menuItemStatus105;
            this.OnPrintUsersDocument += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.PrintEventHandler(this.AbsTrendWindow_OnPrintUsersDocument);
            this.OnEndMonitor += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.EndMonitorEvnetHandler(this.AbsTrendWindow_OnEndMonitor);
            this.OnBeginMonitor += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.BeginMonitorEventHandler(this.AbsTrendWindow_OnBeginMonitor);
            this.OnRestartMonitor += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.RestartMonitorEventHandler(this.AbsTrendWindow_OnRestartMonitor);
            this.OnPauseMonitor += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.PauseMonitorEventHandler(this.AbsTrendWindow_OnPauseMonitor);
            this.Resize += new System.EventHandler(this.AbsTrendWindow_Resize);
            this.OnReflectGraphAreaColors += new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ReflectGraphAreaColorsHandler(this.AbsTrendWindow_OnReflectGraphAreaColors);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AbsTrendWindow_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AbsTrendWindow_KeyDown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel_left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_loggingListForTimeInterval)).EndInit();
            this.contextMenuStrip_graphArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid_loggingList)).EndInit();
            this.panel_right.ResumeLayout(false);
            this.panel_rightTop.ResumeLayout(false);
            this.panel_graphArea.ResumeLayout(false);
            this.panel_graphArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphAreaForTimeInterval)).EndInit();
            this.panel_hScrollbar.ResumeLayout(false);
            this.panel_rightBottom.ResumeLayout(false);
            this.panel_multiInfo.ResumeLayout(false);
            this.panel_multiInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
