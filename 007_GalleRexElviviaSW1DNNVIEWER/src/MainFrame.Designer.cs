namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_recentWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_recentHistoricalTrendWindow = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.toolStripMenuItem_recentRealtimeTrendWindow = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.toolStripMenuItem_recentHistoricalEventWindow = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.toolStripMenuItem_recentRealtimeEventWindow = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.toolStripMenuItem_recentRealtimeMonitorWindow = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.menuStrip_mainframe = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_recentFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_saveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_saveCsvFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_saveUnicodeTxtFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_saveImageFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_print = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_importExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_view = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_toolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_standard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_online = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_event = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_window = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_showNavigate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_switchDisplayLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphOperationTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphAlignment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphSuperimpose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_jumpCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_autoUpperLowerBound = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_byDisplayTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_byAllTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_editUpperLowerBound = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_bulkEditUpperLowerBound = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_adjustScale = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_widenGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_narrowGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_adjustGraphPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_moveUpGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_moveDownGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_moveLeftGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_moveRightGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_moveQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_2ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_5ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_10ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_20ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_50ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_100ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_200ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_500ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_2s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_5s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_10s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_30s = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1m = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_2m = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_5m = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_10m = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_30m = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1h = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_2h = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_4h = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_8h = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_12h = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_adjustFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ExpansionFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ReductionFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_adjustTimeScale = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_expansion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_reduction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_showPreviousGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_showNextGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphViewTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_multipleCursor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_cursorLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_boldLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_loggingDataName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_grid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_verticalGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_horizontalGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_changePlotFomat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_equalIntervalPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_timeIntervalPlot = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_timeLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_time = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_date = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_datetime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_index = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphSetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphSimplifiedChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphTraditionalChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphJapanse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphKorean = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphUnicode8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_graphLegends = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_allChecked = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_allUnchecked = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_selectLoggingData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_saveGraphSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_graphSettingList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_recentGraphViewSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_initializeGraphSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_graphProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_filter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_columnSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_dateTimeSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventNoSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventNameSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_statusSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_commentSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_dataSort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_eventSetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventSimplifiedChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventTraditionalChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventJapanse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventKorean = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eventUnicode8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_showPreviousEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_showNextEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_eventProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_onlineTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_openLoggingFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_realtimeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_recentUnitFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_downloadLoggingFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_beginMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_endMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_pauseMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_restartMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_clearGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_tool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_runLCPUUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_runRDLUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_runHSDLUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_runHSDCUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_runNZ2DLUtil = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_setRealTimeMonitorInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_FileConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_option = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_drawOpenGL = new GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.ToolStripMenuItemToolTipEx();
            this.toolStripMenuItem_windowTop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_workspace = new GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem();
            this.toolStripSeparator_windowList = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_titleVertically = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_titleHorizontally = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_cascade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_closeAllWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_openUsersManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_connectDRAREVOweb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_about = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPanel_top = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip_window = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_titleVertically = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_titleHorizontally = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_cascade = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_standard = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_open = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_saveCsv = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_saveUnicodeTxtFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_saveImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_print = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_event = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_filter = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_graphView = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_multipleCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_graphLegends = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_allCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_allUncheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_cursorLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox_changePlotFormat = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip_graphOperation = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_alignment = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_superimpose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_jumpCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_autoAdjustUpperLowerByDisplayTerm = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_autoAdjustUpperLowerByAllTerm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_widen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_narrow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_moveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_moveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_moveLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_moveRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox_moveQuantity = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_timeReduction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_timeExpansion = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_showPreviousGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_showNextGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_online = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_openLoggingFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_realtimeMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_downloadLoggingFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_beginMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_endMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_pauseMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_restartMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_clearGraph = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanel_right = new System.Windows.Forms.ToolStripPanel();
            this.toolStripPanel_left = new System.Windows.Forms.ToolStripPanel();
            this.toolStripPanel_bottom = new System.Windows.Forms.ToolStripPanel();
            this.timer_toolBarButton = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip_mainframe.SuspendLayout();
            this.toolStripPanel_top.SuspendLayout();
            this.toolStrip_window.SuspendLayout();
            this.toolStrip_standard.SuspendLayout();
            this.toolStrip_event.SuspendLayout();
            this.toolStrip_graphView.SuspendLayout();
            this.toolStrip_graphOperation.SuspendLayout();
            this.toolStrip_online.SuspendLayout();
            this.SuspendLayout();

            // 
            // toolStripMenuItem_recentWindows
            // 
            resources.ApplyResources(toolStripMenuItem_recentWindows, "toolStripMenuItem_recentWindows");
            toolStripMenuItem_recentWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_recentHistoricalTrendWindow,
				this.toolStripMenuItem_recentRealtimeTrendWindow,
				this.toolStripMenuItem_recentHistoricalEventWindow,
				this.toolStripMenuItem_recentRealtimeEventWindow,
				this.toolStripMenuItem_recentRealtimeMonitorWindow});
            toolStripMenuItem_recentWindows.Name = "toolStripMenuItem_recentWindows";
            toolStripMenuItem_recentWindows.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_recentWindows_DropDownOpening);
            // 
            // toolStripMenuItem_recentHistoricalTrendWindow
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentHistoricalTrendWindow, "toolStripMenuItem_recentHistoricalTrendWindow");
            this.toolStripMenuItem_recentHistoricalTrendWindow.EnableAdd = true;
            this.toolStripMenuItem_recentHistoricalTrendWindow.EnableExport = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.EnableImport = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.EnableToFolderMenu = true;
            this.toolStripMenuItem_recentHistoricalTrendWindow.FavoriteContextMenu = null;
            this.toolStripMenuItem_recentHistoricalTrendWindow.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_recentHistoricalTrendWindow.FileExtension = "lnk";
            this.toolStripMenuItem_recentHistoricalTrendWindow.IsDispAdd = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.IsDispExport = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.IsDispImport = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.IsDispToFolderMenu = false;
            this.toolStripMenuItem_recentHistoricalTrendWindow.IsShowDropDown = true;
            this.toolStripMenuItem_recentHistoricalTrendWindow.MaxDepth = 0;
            this.toolStripMenuItem_recentHistoricalTrendWindow.MaxFolders = 0;
            this.toolStripMenuItem_recentHistoricalTrendWindow.MaxRegister = 9;
            this.toolStripMenuItem_recentHistoricalTrendWindow.MaxRegisterAtFolder = 9;
            this.toolStripMenuItem_recentHistoricalTrendWindow.Name = "toolStripMenuItem_recentHistoricalTrendWindow";
            this.toolStripMenuItem_recentHistoricalTrendWindow.RootFolder = "C:\\Documents and Settings\\Administrator\\Favorites";
            this.toolStripMenuItem_recentHistoricalTrendWindow.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            this.toolStripMenuItem_recentHistoricalTrendWindow.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_recentWindow_ClickFavoriteItem);
            // 
            // toolStripMenuItem_recentRealtimeTrendWindow
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentRealtimeTrendWindow, "toolStripMenuItem_recentRealtimeTrendWindow");
            this.toolStripMenuItem_recentRealtimeTrendWindow.EnableAdd = true;
            this.toolStripMenuItem_recentRealtimeTrendWindow.EnableToFolderMenu = true;
            this.toolStripMenuItem_recentRealtimeTrendWindow.EnableExport = false;

            this.toolStripMenuItem_recentRealtimeTrendWindow.EnableImport = false;
            this.toolStripMenuItem_recentRealtimeTrendWindow.FavoriteContextMenu = null;
            this.toolStripMenuItem_recentRealtimeTrendWindow.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_recentRealtimeTrendWindow.FileExtension = "lnk";
            this.toolStripMenuItem_recentRealtimeTrendWindow.IsDispAdd = false;
            this.toolStripMenuItem_recentRealtimeTrendWindow.IsDispExport = false;
            this.toolStripMenuItem_recentRealtimeTrendWindow.IsDispImport = false;
            this.toolStripMenuItem_recentRealtimeTrendWindow.IsDispToFolderMenu = false;
            this.toolStripMenuItem_recentRealtimeTrendWindow.IsShowDropDown = true;
            this.toolStripMenuItem_recentRealtimeTrendWindow.MaxDepth = 0;
            this.toolStripMenuItem_recentRealtimeTrendWindow.MaxFolders = 0;
            this.toolStripMenuItem_recentRealtimeTrendWindow.MaxRegister = 9;
            this.toolStripMenuItem_recentRealtimeTrendWindow.MaxRegisterAtFolder = 9;
            this.toolStripMenuItem_recentRealtimeTrendWindow.Name = "toolStripMenuItem_recentRealtimeTrendWindow";
            this.toolStripMenuItem_recentRealtimeTrendWindow.RootFolder = "C:\\Documents and Settings\\Administrator\\Favorites";
            this.toolStripMenuItem_recentRealtimeTrendWindow.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            this.toolStripMenuItem_recentRealtimeTrendWindow.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_recentWindow_ClickFavoriteItem);
            // 
            // toolStripMenuItem_recentHistoricalEventWindow
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentHistoricalEventWindow, "toolStripMenuItem_recentHistoricalEventWindow");
            this.toolStripMenuItem_recentHistoricalEventWindow.EnableAdd = true;
            this.toolStripMenuItem_recentHistoricalEventWindow.EnableExport = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.EnableImport = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.EnableToFolderMenu = true;
            this.toolStripMenuItem_recentHistoricalEventWindow.FavoriteContextMenu = null;
            this.toolStripMenuItem_recentHistoricalEventWindow.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_recentHistoricalEventWindow.FileExtension = "lnk";
            this.toolStripMenuItem_recentHistoricalEventWindow.IsDispAdd = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.IsDispExport = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.IsDispImport = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.IsDispToFolderMenu = false;
            this.toolStripMenuItem_recentHistoricalEventWindow.IsShowDropDown = true;
            this.toolStripMenuItem_recentHistoricalEventWindow.MaxDepth = 0;
            this.toolStripMenuItem_recentHistoricalEventWindow.MaxFolders = 0;
            this.toolStripMenuItem_recentHistoricalEventWindow.MaxRegister = 9;
            this.toolStripMenuItem_recentHistoricalEventWindow.MaxRegisterAtFolder = 9;
            this.toolStripMenuItem_recentHistoricalEventWindow.Name = "toolStripMenuItem_recentHistoricalEventWindow";
            this.toolStripMenuItem_recentHistoricalEventWindow.RootFolder = "C:\\Documents and Settings\\Administrator\\Favorites";
            this.toolStripMenuItem_recentHistoricalEventWindow.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            this.toolStripMenuItem_recentHistoricalEventWindow.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_recentWindow_ClickFavoriteItem);
            // 
            // toolStripMenuItem_recentRealtimeEventWindow
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentRealtimeEventWindow, "toolStripMenuItem_recentRealtimeEventWindow");
            this.toolStripMenuItem_recentRealtimeEventWindow.EnableAdd = true;
            this.toolStripMenuItem_recentRealtimeEventWindow.EnableExport = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.EnableImport = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.EnableToFolderMenu = true;
            this.toolStripMenuItem_recentRealtimeEventWindow.FavoriteContextMenu = null;
            this.toolStripMenuItem_recentRealtimeEventWindow.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_recentRealtimeEventWindow.FileExtension = "lnk";
            this.toolStripMenuItem_recentRealtimeEventWindow.IsDispAdd = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.IsDispExport = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.IsDispImport = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.IsDispToFolderMenu = false;
            this.toolStripMenuItem_recentRealtimeEventWindow.IsShowDropDown = true;
            this.toolStripMenuItem_recentRealtimeEventWindow.MaxDepth = 0;
            this.toolStripMenuItem_recentRealtimeEventWindow.MaxFolders = 0;
            this.toolStripMenuItem_recentRealtimeEventWindow.MaxRegister = 9;
            this.toolStripMenuItem_recentRealtimeEventWindow.MaxRegisterAtFolder = 9;
            this.toolStripMenuItem_recentRealtimeEventWindow.Name = "toolStripMenuItem_recentRealtimeEventWindow";
            this.toolStripMenuItem_recentRealtimeEventWindow.RootFolder = "C:\\Documents and Settings\\Administrator\\Favorites";
            this.toolStripMenuItem_recentRealtimeEventWindow.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            this.toolStripMenuItem_recentRealtimeEventWindow.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_recentWindow_ClickFavoriteItem);
            // 
            // toolStripMenuItem_recentRealtimeMonitorWindow
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentRealtimeMonitorWindow, "toolStripMenuItem_recentRealtimeMonitorWindow");
            this.toolStripMenuItem_recentRealtimeMonitorWindow.EnableAdd = true;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.EnableExport = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.EnableImport = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.EnableToFolderMenu = true;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.FavoriteContextMenu = null;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.FileExtension = "lnk";
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsDispAdd = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsDispExport = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsDispImport = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsDispToFolderMenu = false;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsShowDropDown = true;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.MaxDepth = 0;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.MaxFolders = 0;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.MaxRegister = 1;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.MaxRegisterAtFolder = 1;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.Name = "toolStripMenuItem_recentRealtimeMonitorWindow";
            this.toolStripMenuItem_recentRealtimeMonitorWindow.RootFolder = "C:\\Documents and Settings\\Administrator\\Favorites";
            this.toolStripMenuItem_recentRealtimeMonitorWindow.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Recent;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_recentWindow_ClickFavoriteItem);
            // 
            // menuStrip_mainframe
            // 
            resources.ApplyResources(this.menuStrip_mainframe, "menuStrip_mainframe");
            this.menuStrip_mainframe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_File,
				this.toolStripMenuItem_view,
				this.toolStripMenuItem_graphOperationTop,
				this.toolStripMenuItem_graphViewTop,
				this.toolStripMenuItem_eventTop,
				this.toolStripMenuItem_onlineTop,
				this.toolStripMenuItem_tool,
				this.toolStripMenuItem_windowTop,
				this.toolStripMenuItem_help});
            this.menuStrip_mainframe.MdiWindowListItem = this.toolStripMenuItem_windowTop;
            this.menuStrip_mainframe.Name = "menuStrip_mainframe";
            // 
            // toolStripMenuItem_File
            // 
            resources.ApplyResources(this.toolStripMenuItem_File, "toolStripMenuItem_File");
            this.toolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_open,
				this.toolStripMenuItem_recentFolders,
				this.toolStripSeparator1,
				this.toolStripMenuItem_close,
				this.toolStripSeparator2,
				this.toolStripMenuItem_saveAs,
				this.toolStripMenuItem_print,
				this.toolStripSeparator3,
				this.toolStripMenuItem_importExport,
				this.toolStripMenuItem1,
				this.toolStripMenuItem_exit});
            this.toolStripMenuItem_File.Name = "toolStripMenuItem_File";
            this.toolStripMenuItem_File.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_File_DropDownOpening);
            // 
            // toolStripMenuItem_open
            // 
            resources.ApplyResources(this.toolStripMenuItem_open, "toolStripMenuItem_open");
            this.toolStripMenuItem_open.Name = "toolStripMenuItem_open";
            this.toolStripMenuItem_open.Click += new System.EventHandler(this.toolStripMenuItem_open_Click);
            // 
            // toolStripMenuItem_recentFolders
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentFolders, "toolStripMenuItem_recentFolders");
            this.toolStripMenuItem_recentFolders.Name = "toolStripMenuItem_recentFolders";
            this.toolStripMenuItem_recentFolders.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_recentFolders_DropDownOpening);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_close
            // 
            resources.ApplyResources(this.toolStripMenuItem_close, "toolStripMenuItem_close");
            this.toolStripMenuItem_close.Name = "toolStripMenuItem_close";
            this.toolStripMenuItem_close.Click += new System.EventHandler(this.toolStripMenuItem_close_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_saveAs
            // 
            resources.ApplyResources(this.toolStripMenuItem_saveAs, "toolStripMenuItem_saveAs");
            this.toolStripMenuItem_saveAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_saveCsvFile,
				this.toolStripMenuItem_saveUnicodeTxtFile,
				this.toolStripMenuItem_saveImageFile});
            this.toolStripMenuItem_saveAs.Name = "toolStripMenuItem_saveAs";
            // 
            // toolStripMenuItem_saveCsvFile
            // 
            resources.ApplyResources(this.toolStripMenuItem_saveCsvFile, "toolStripMenuItem_saveCsvFile");
            this.toolStripMenuItem_saveCsvFile.Name = "toolStripMenuItem_saveCsvFile";
            this.toolStripMenuItem_saveCsvFile.Click += new System.EventHandler(this.toolStripMenuItem_saveCsvFile_Click);
            // 
            // toolStripMenuItem_saveUnicodeTxtFile
            // 
            resources.ApplyResources(this.toolStripMenuItem_saveUnicodeTxtFile, "toolStripMenuItem_saveUnicodeTxtFile");
            this.toolStripMenuItem_saveUnicodeTxtFile.Name = "toolStripMenuItem_saveUnicodeTxtFile";
            this.toolStripMenuItem_saveUnicodeTxtFile.Click += new System.EventHandler(this.toolStripMenuItem_saveUnicodeTxtFile_Click);
            // 
            // toolStripMenuItem_saveImageFile
            // 
            resources.ApplyResources(this.toolStripMenuItem_saveImageFile, "toolStripMenuItem_saveImageFile");
            this.toolStripMenuItem_saveImageFile.Name = "toolStripMenuItem_saveImageFile";
            this.toolStripMenuItem_saveImageFile.Click += new System.EventHandler(this.toolStripMenuItem_saveImageFile_Click);
            // 
            // toolStripMenuItem_print
            // 
            resources.ApplyResources(this.toolStripMenuItem_print, "toolStripMenuItem_print");
            this.toolStripMenuItem_print.Name = "toolStripMenuItem_print";
            this.toolStripMenuItem_print.Click += new System.EventHandler(this.toolStripMenuItem_print_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem_importExport
            // 
            resources.ApplyResources(this.toolStripMenuItem_importExport, "toolStripMenuItem_importExport");
            this.toolStripMenuItem_importExport.Name = "toolStripMenuItem_importExport";
            this.toolStripMenuItem_importExport.Click += new System.EventHandler(this.toolStripMenuItem_importExport_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // toolStripMenuItem_exit
            // 
            resources.ApplyResources(this.toolStripMenuItem_exit, "toolStripMenuItem_exit");
            this.toolStripMenuItem_exit.Name = "toolStripMenuItem_exit";
            this.toolStripMenuItem_exit.Click += new System.EventHandler(this.toolStripMenuItem_exit_Click);
            // 
            // toolStripMenuItem_view
            // 
            resources.ApplyResources(this.toolStripMenuItem_view, "toolStripMenuItem_view");
            this.toolStripMenuItem_view.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_toolbar,
				this.toolStripMenuItem_showNavigate,
				this.toolStripSeparator38,
				this.toolStripMenuItem_switchDisplayLanguage});
            this.toolStripMenuItem_view.Name = "toolStripMenuItem_view";
            this.toolStripMenuItem_view.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_view_DropDownOpening);
            // 
            // toolStripMenuItem_toolbar
            // 
            resources.ApplyResources(this.toolStripMenuItem_toolbar, "toolStripMenuItem_toolbar");
            this.toolStripMenuItem_toolbar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_standard,
				this.toolStripMenuItem_online,
				this.toolStripMenuItem_graphOperation,
				this.toolStripMenuItem_graphView,
				this.toolStripMenuItem_event,
				this.toolStripMenuItem_window});
            this.toolStripMenuItem_toolbar.Name = "toolStripMenuItem_toolbar";
            // 
            // toolStripMenuItem_standard
            // 
            resources.ApplyResources(this.toolStripMenuItem_standard, "toolStripMenuItem_standard");
            this.toolStripMenuItem_standard.Checked = true;
            this.toolStripMenuItem_standard.CheckOnClick = true;
            this.toolStripMenuItem_standard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_standard.Name = "toolStripMenuItem_standard";
            this.toolStripMenuItem_standard.Click += new System.EventHandler(this.toolStripMenuItem_standard_Click);
            // 
            // toolStripMenuItem_online
            // 
            resources.ApplyResources(this.toolStripMenuItem_online, "toolStripMenuItem_online");
            this.toolStripMenuItem_online.Checked = true;
            this.toolStripMenuItem_online.CheckOnClick = true;
            this.toolStripMenuItem_online.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_online.Name = "toolStripMenuItem_online";
            this.toolStripMenuItem_online.Click += new System.EventHandler(this.toolStripMenuItem_online_Click);
            // 
            // toolStripMenuItem_graphOperation
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphOperation, "toolStripMenuItem_graphOperation");
            this.toolStripMenuItem_graphOperation.Checked = true;
            this.toolStripMenuItem_graphOperation.CheckOnClick = true;
            this.toolStripMenuItem_graphOperation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_graphOperation.Name = "toolStripMenuItem_graphOperation";
            this.toolStripMenuItem_graphOperation.Click += new System.EventHandler(this.toolStripMenuItem_graphOperation_Click);
            // 
            // toolStripMenuItem_graphView
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphView, "toolStripMenuItem_graphView");
            this.toolStripMenuItem_graphView.Checked = true;
            this.toolStripMenuItem_graphView.CheckOnClick = true;
            this.toolStripMenuItem_graphView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_graphView.Name = "toolStripMenuItem_graphView";
            this.toolStripMenuItem_graphView.Click += new System.EventHandler(this.toolStripMenuItem_graphView_Click);
            // 
            // toolStripMenuItem_event
            // 
            resources.ApplyResources(this.toolStripMenuItem_event, "toolStripMenuItem_event");
            this.toolStripMenuItem_event.Checked = true;
            this.toolStripMenuItem_event.CheckOnClick = true;
            this.toolStripMenuItem_event.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_event.Name = "toolStripMenuItem_event";
            this.toolStripMenuItem_event.Click += new System.EventHandler(this.toolStripMenuItem_event_Click);
            // 
            // toolStripMenuItem_window
            // 
            resources.ApplyResources(this.toolStripMenuItem_window, "toolStripMenuItem_window");
            this.toolStripMenuItem_window.Checked = true;
            this.toolStripMenuItem_window.CheckOnClick = true;
            this.toolStripMenuItem_window.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_window.Name = "toolStripMenuItem_window";
            this.toolStripMenuItem_window.Click += new System.EventHandler(this.toolStripMenuItem_window_Click);
            // 
            // toolStripMenuItem_showNavigate
            // 
            resources.ApplyResources(this.toolStripMenuItem_showNavigate, "toolStripMenuItem_showNavigate");
            this.toolStripMenuItem_showNavigate.Name = "toolStripMenuItem_showNavigate";
            this.toolStripMenuItem_showNavigate.Click += new System.EventHandler(this.toolStripMenuItem_showNavigate_Click);
            // 
            // toolStripSeparator38
            // 
            resources.ApplyResources(this.toolStripSeparator38, "toolStripSeparator38");
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            // 
            // toolStripMenuItem_switchDisplayLanguage
            // 
            resources.ApplyResources(this.toolStripMenuItem_switchDisplayLanguage, "toolStripMenuItem_switchDisplayLanguage");
            this.toolStripMenuItem_switchDisplayLanguage.Name = "toolStripMenuItem_switchDisplayLanguage";
            this.toolStripMenuItem_switchDisplayLanguage.Click += new System.EventHandler(this.toolStripMenuItem_switchDisplayLanguage_Click);
            // 
            // toolStripMenuItem_graphOperationTop
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphOperationTop, "toolStripMenuItem_graphOperationTop");
            this.toolStripMenuItem_graphOperationTop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_graphAlignment,
				this.toolStripMenuItem_graphSuperimpose,
				this.toolStripSeparator10,
				this.toolStripMenuItem_jumpCursor,
				this.toolStripSeparator5,
				this.toolStripMenuItem_autoUpperLowerBound,
				this.toolStripMenuItem_editUpperLowerBound,
				this.toolStripMenuItem_bulkEditUpperLowerBound,
				this.toolStripMenuItem_adjustScale,
				this.toolStripMenuItem_adjustGraphPosition,
				this.toolStripMenuItem_adjustFontSize,
				this.toolStripMenuItem_adjustTimeScale,
				this.toolStripSeparator9,
				this.toolStripMenuItem_showPreviousGraph,
				this.toolStripMenuItem_showNextGraph});
            this.toolStripMenuItem_graphOperationTop.Name = "toolStripMenuItem_graphOperationTop";
            this.toolStripMenuItem_graphOperationTop.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_graphOperationTop_DropDownOpening);
            // 
            // toolStripMenuItem_graphAlignment
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphAlignment, "toolStripMenuItem_graphAlignment");
            this.toolStripMenuItem_graphAlignment.Name = "toolStripMenuItem_graphAlignment";
            this.toolStripMenuItem_graphAlignment.Click += new System.EventHandler(this.toolStripMenuItem_graphAlignment_Click);
            // 
            // toolStripMenuItem_graphSuperimpose
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphSuperimpose, "toolStripMenuItem_graphSuperimpose");
            this.toolStripMenuItem_graphSuperimpose.Name = "toolStripMenuItem_graphSuperimpose";
            this.toolStripMenuItem_graphSuperimpose.Click += new System.EventHandler(this.toolStripMenuItem_graphSuperimpose_Click);
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // toolStripMenuItem_jumpCursor
            // 
            resources.ApplyResources(this.toolStripMenuItem_jumpCursor, "toolStripMenuItem_jumpCursor");
            this.toolStripMenuItem_jumpCursor.Name = "toolStripMenuItem_jumpCursor";
            this.toolStripMenuItem_jumpCursor.Click += new System.EventHandler(this.toolStripMenuItem_jumpCursor_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripMenuItem_autoUpperLowerBound
            // 
            resources.ApplyResources(this.toolStripMenuItem_autoUpperLowerBound, "toolStripMenuItem_autoUpperLowerBound");
            this.toolStripMenuItem_autoUpperLowerBound.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_byDisplayTerm,
				this.toolStripMenuItem_byAllTerm});
            this.toolStripMenuItem_autoUpperLowerBound.Name = "toolStripMenuItem_autoUpperLowerBound";
            // 
            // toolStripMenuItem_byDisplayTerm
            // 
            resources.ApplyResources(this.toolStripMenuItem_byDisplayTerm, "toolStripMenuItem_byDisplayTerm");
            this.toolStripMenuItem_byDisplayTerm.Name = "toolStripMenuItem_byDisplayTerm";
            this.toolStripMenuItem_byDisplayTerm.Click += new System.EventHandler(this.toolStripMenuItem_byDisplayTerm_Click);
            // 
            // toolStripMenuItem_byAllTerm
            // 
            resources.ApplyResources(this.toolStripMenuItem_byAllTerm, "toolStripMenuItem_byAllTerm");
            this.toolStripMenuItem_byAllTerm.Name = "toolStripMenuItem_byAllTerm";
            this.toolStripMenuItem_byAllTerm.Click += new System.EventHandler(this.toolStripMenuItem_byAllTerm_Click);
            // 
            // toolStripMenuItem_editUpperLowerBound
            // 
            resources.ApplyResources(this.toolStripMenuItem_editUpperLowerBound, "toolStripMenuItem_editUpperLowerBound");
            this.toolStripMenuItem_editUpperLowerBound.Name = "toolStripMenuItem_editUpperLowerBound";
            this.toolStripMenuItem_editUpperLowerBound.Click += new System.EventHandler(this.toolStripMenuItem_editUpperLowerBound_Click);
            // 
            // toolStripMenuItem_bulkEditUpperLowerBound
            // 
            resources.ApplyResources(this.toolStripMenuItem_bulkEditUpperLowerBound, "toolStripMenuItem_bulkEditUpperLowerBound");
            this.toolStripMenuItem_bulkEditUpperLowerBound.Name = "toolStripMenuItem_bulkEditUpperLowerBound";
            this.toolStripMenuItem_bulkEditUpperLowerBound.Click += new System.EventHandler(this.toolStripMenuItem_bulkEditUpperLowerBound_Click);
            // 
            // toolStripMenuItem_adjustScale
            // 
            resources.ApplyResources(this.toolStripMenuItem_adjustScale, "toolStripMenuItem_adjustScale");
            this.toolStripMenuItem_adjustScale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_widenGraph,
				this.toolStripMenuItem_narrowGraph});
            this.toolStripMenuItem_adjustScale.Name = "toolStripMenuItem_adjustScale";
            // 
            // toolStripMenuItem_widenGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_widenGraph, "toolStripMenuItem_widenGraph");
            this.toolStripMenuItem_widenGraph.Name = "toolStripMenuItem_widenGraph";
            this.toolStripMenuItem_widenGraph.Click += new System.EventHandler(this.toolStripMenuItem_widenGraph_Click);
            // 
            // toolStripMenuItem_narrowGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_narrowGraph, "toolStripMenuItem_narrowGraph");
            this.toolStripMenuItem_narrowGraph.Name = "toolStripMenuItem_narrowGraph";
            this.toolStripMenuItem_narrowGraph.Click += new System.EventHandler(this.toolStripMenuItem_narrowGraph_Click);
            // 
            // toolStripMenuItem_adjustGraphPosition
            // 
            resources.ApplyResources(this.toolStripMenuItem_adjustGraphPosition, "toolStripMenuItem_adjustGraphPosition");
            this.toolStripMenuItem_adjustGraphPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_moveUpGraph,
				this.toolStripMenuItem_moveDownGraph,
				this.toolStripSeparator17,
				this.toolStripMenuItem_moveLeftGraph,
				this.toolStripMenuItem_moveRightGraph,
				this.toolStripMenuItem_moveQuantity});
            this.toolStripMenuItem_adjustGraphPosition.Name = "toolStripMenuItem_adjustGraphPosition";
            // 
            // toolStripMenuItem_moveUpGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_moveUpGraph, "toolStripMenuItem_moveUpGraph");
            this.toolStripMenuItem_moveUpGraph.Name = "toolStripMenuItem_moveUpGraph";
            this.toolStripMenuItem_moveUpGraph.Click += new System.EventHandler(this.toolStripMenuItem_moveUpGraph_Click);
            // 
            // toolStripMenuItem_moveDownGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_moveDownGraph, "toolStripMenuItem_moveDownGraph");
            this.toolStripMenuItem_moveDownGraph.Name = "toolStripMenuItem_moveDownGraph";
            this.toolStripMenuItem_moveDownGraph.Click += new System.EventHandler(this.toolStripMenuItem_moveDownGraph_Click);
            // 
            // toolStripSeparator17
            // 
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolStripMenuItem_moveLeftGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_moveLeftGraph, "toolStripMenuItem_moveLeftGraph");
            this.toolStripMenuItem_moveLeftGraph.Name = "toolStripMenuItem_moveLeftGraph";
            this.toolStripMenuItem_moveLeftGraph.Click += new System.EventHandler(this.toolStripMenuItem_moveLeftGraph_Click);
            // 
            // toolStripMenuItem_moveRightGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_moveRightGraph, "toolStripMenuItem_moveRightGraph");
            this.toolStripMenuItem_moveRightGraph.Name = "toolStripMenuItem_moveRightGraph";
            this.toolStripMenuItem_moveRightGraph.Click += new System.EventHandler(this.toolStripMenuItem_moveRightGraph_Click);
            // 
            // toolStripMenuItem_moveQuantity
            // 
            resources.ApplyResources(this.toolStripMenuItem_moveQuantity, "toolStripMenuItem_moveQuantity");
            this.toolStripMenuItem_moveQuantity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_1ms,
				this.toolStripMenuItem_2ms,
				this.toolStripMenuItem_5ms,
				this.toolStripMenuItem_10ms,
				this.toolStripMenuItem_20ms,
				this.toolStripMenuItem_50ms,
				this.toolStripMenuItem_100ms,
				this.toolStripMenuItem_200ms,
				this.toolStripMenuItem_500ms,
				this.toolStripMenuItem_1s,
				this.toolStripMenuItem_2s,
				this.toolStripMenuItem_5s,
				this.toolStripMenuItem_10s,
				this.toolStripMenuItem_30s,
				this.toolStripMenuItem_1m,
				this.toolStripMenuItem_2m,
				this.toolStripMenuItem_5m,
				this.toolStripMenuItem_10m,
				this.toolStripMenuItem_30m,
				this.toolStripMenuItem_1h,
				this.toolStripMenuItem_2h,
				this.toolStripMenuItem_4h,
				this.toolStripMenuItem_8h,
				this.toolStripMenuItem_12h});
            this.toolStripMenuItem_moveQuantity.Name = "toolStripMenuItem_moveQuantity";
            // 
            // toolStripMenuItem_1ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_1ms, "toolStripMenuItem_1ms");
            this.toolStripMenuItem_1ms.Name = "toolStripMenuItem_1ms";
            this.toolStripMenuItem_1ms.Click += new System.EventHandler(this.toolStripMenuItem_1ms_Click);
            // 
            // toolStripMenuItem_2ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_2ms, "toolStripMenuItem_2ms");
            this.toolStripMenuItem_2ms.Name = "toolStripMenuItem_2ms";
            this.toolStripMenuItem_2ms.Click += new System.EventHandler(this.toolStripMenuItem_2ms_Click);
            // 
            // toolStripMenuItem_5ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_5ms, "toolStripMenuItem_5ms");
            this.toolStripMenuItem_5ms.Name = "toolStripMenuItem_5ms";
            this.toolStripMenuItem_5ms.Click += new System.EventHandler(this.toolStripMenuItem_5ms_Click);
            // 
            // toolStripMenuItem_10ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_10ms, "toolStripMenuItem_10ms");
            this.toolStripMenuItem_10ms.Name = "toolStripMenuItem_10ms";
            this.toolStripMenuItem_10ms.Click += new System.EventHandler(this.toolStripMenuItem_10ms_Click);
            // 
            // toolStripMenuItem_20ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_20ms, "toolStripMenuItem_20ms");
            this.toolStripMenuItem_20ms.Name = "toolStripMenuItem_20ms";
            this.toolStripMenuItem_20ms.Click += new System.EventHandler(this.toolStripMenuItem_20ms_Click);
            // 
            // toolStripMenuItem_50ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_50ms, "toolStripMenuItem_50ms");
            this.toolStripMenuItem_50ms.Name = "toolStripMenuItem_50ms";
            this.toolStripMenuItem_50ms.Click += new System.EventHandler(this.toolStripMenuItem_50ms_Click);
            // 
            // toolStripMenuItem_100ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_100ms, "toolStripMenuItem_100ms");
            this.toolStripMenuItem_100ms.Name = "toolStripMenuItem_100ms";
            this.toolStripMenuItem_100ms.Click += new System.EventHandler(this.toolStripMenuItem_100ms_Click);
            // 
            // toolStripMenuItem_200ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_200ms, "toolStripMenuItem_200ms");
            this.toolStripMenuItem_200ms.Name = "toolStripMenuItem_200ms";
            this.toolStripMenuItem_200ms.Click += new System.EventHandler(this.toolStripMenuItem_200ms_Click);
            // 
            // toolStripMenuItem_500ms
            // 
            resources.ApplyResources(this.toolStripMenuItem_500ms, "toolStripMenuItem_500ms");
            this.toolStripMenuItem_500ms.Name = "toolStripMenuItem_500ms";
            this.toolStripMenuItem_500ms.Click += new System.EventHandler(this.toolStripMenuItem_500ms_Click);
            // 
            // toolStripMenuItem_1s
            // 
            resources.ApplyResources(this.toolStripMenuItem_1s, "toolStripMenuItem_1s");
            this.toolStripMenuItem_1s.Name = "toolStripMenuItem_1s";
            this.toolStripMenuItem_1s.Click += new System.EventHandler(this.toolStripMenuItem_1s_Click);
            // 
            // toolStripMenuItem_2s
            // 
            resources.ApplyResources(this.toolStripMenuItem_2s, "toolStripMenuItem_2s");
            this.toolStripMenuItem_2s.Name = "toolStripMenuItem_2s";
            this.toolStripMenuItem_2s.Click += new System.EventHandler(this.toolStripMenuItem_2s_Click);
            // 
            // toolStripMenuItem_5s
            // 
            resources.ApplyResources(this.toolStripMenuItem_5s, "toolStripMenuItem_5s");
            this.toolStripMenuItem_5s.Name = "toolStripMenuItem_5s";
            this.toolStripMenuItem_5s.Click += new System.EventHandler(this.toolStripMenuItem_5s_Click);
            // 
            // toolStripMenuItem_10s
            // 
            resources.ApplyResources(this.toolStripMenuItem_10s, "toolStripMenuItem_10s");
            this.toolStripMenuItem_10s.Name = "toolStripMenuItem_10s";
            this.toolStripMenuItem_10s.Click += new System.EventHandler(this.toolStripMenuItem_10s_Click);
            // 
            // toolStripMenuItem_30s
            // 
            resources.ApplyResources(this.toolStripMenuItem_30s, "toolStripMenuItem_30s");
            this.toolStripMenuItem_30s.Name = "toolStripMenuItem_30s";
            this.toolStripMenuItem_30s.Click += new System.EventHandler(this.toolStripMenuItem_30s_Click);
            // 
            // toolStripMenuItem_1m
            // 
            resources.ApplyResources(this.toolStripMenuItem_1m, "toolStripMenuItem_1m");
            this.toolStripMenuItem_1m.Name = "toolStripMenuItem_1m";
            this.toolStripMenuItem_1m.Click += new System.EventHandler(this.toolStripMenuItem_1m_Click);
            // 
            // toolStripMenuItem_2m
            // 
            resources.ApplyResources(this.toolStripMenuItem_2m, "toolStripMenuItem_2m");
            this.toolStripMenuItem_2m.Name = "toolStripMenuItem_2m";
            this.toolStripMenuItem_2m.Click += new System.EventHandler(this.toolStripMenuItem_2m_Click);
            // 
            // toolStripMenuItem_5m
            // 
            resources.ApplyResources(this.toolStripMenuItem_5m, "toolStripMenuItem_5m");
            this.toolStripMenuItem_5m.Name = "toolStripMenuItem_5m";
            this.toolStripMenuItem_5m.Click += new System.EventHandler(this.toolStripMenuItem_5m_Click);
            // 
            // toolStripMenuItem_10m
            // 
            resources.ApplyResources(this.toolStripMenuItem_10m, "toolStripMenuItem_10m");
            this.toolStripMenuItem_10m.Name = "toolStripMenuItem_10m";
            this.toolStripMenuItem_10m.Click += new System.EventHandler(this.toolStripMenuItem_10m_Click);
            // 
            // toolStripMenuItem_30m
            // 
            resources.ApplyResources(this.toolStripMenuItem_30m, "toolStripMenuItem_30m");
            this.toolStripMenuItem_30m.Name = "toolStripMenuItem_30m";
            this.toolStripMenuItem_30m.Click += new System.EventHandler(this.toolStripMenuItem_30m_Click);
            // 
            // toolStripMenuItem_1h
            // 
            resources.ApplyResources(this.toolStripMenuItem_1h, "toolStripMenuItem_1h");
            this.toolStripMenuItem_1h.Name = "toolStripMenuItem_1h";
            this.toolStripMenuItem_1h.Click += new System.EventHandler(this.toolStripMenuItem_1h_Click);
            // 
            // toolStripMenuItem_2h
            // 
            resources.ApplyResources(this.toolStripMenuItem_2h, "toolStripMenuItem_2h");
            this.toolStripMenuItem_2h.Name = "toolStripMenuItem_2h";
            this.toolStripMenuItem_2h.Click += new System.EventHandler(this.toolStripMenuItem_2h_Click);
            // 
            // toolStripMenuItem_4h
            // 
            resources.ApplyResources(this.toolStripMenuItem_4h, "toolStripMenuItem_4h");
            this.toolStripMenuItem_4h.Name = "toolStripMenuItem_4h";
            this.toolStripMenuItem_4h.Click += new System.EventHandler(this.toolStripMenuItem_4h_Click);
            // 
            // toolStripMenuItem_8h
            // 
            resources.ApplyResources(this.toolStripMenuItem_8h, "toolStripMenuItem_8h");
            this.toolStripMenuItem_8h.Name = "toolStripMenuItem_8h";
            this.toolStripMenuItem_8h.Click += new System.EventHandler(this.toolStripMenuItem_8h_Click);
            // 
            // toolStripMenuItem_12h
            // 
            resources.ApplyResources(this.toolStripMenuItem_12h, "toolStripMenuItem_12h");
            this.toolStripMenuItem_12h.Name = "toolStripMenuItem_12h";
            this.toolStripMenuItem_12h.Click += new System.EventHandler(this.toolStripMenuItem_12h_Click);
            // 
            // toolStripMenuItem_adjustFontSize
            // 
            resources.ApplyResources(this.toolStripMenuItem_adjustFontSize, "toolStripMenuItem_adjustFontSize");
            this.toolStripMenuItem_adjustFontSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_ExpansionFontSize,
				this.toolStripMenuItem_ReductionFontSize});
            this.toolStripMenuItem_adjustFontSize.Name = "toolStripMenuItem_adjustFontSize";
            // 
            // toolStripMenuItem_ExpansionFontSize
            // 
            resources.ApplyResources(this.toolStripMenuItem_ExpansionFontSize, "toolStripMenuItem_ExpansionFontSize");
            this.toolStripMenuItem_ExpansionFontSize.Name = "toolStripMenuItem_ExpansionFontSize";
            this.toolStripMenuItem_ExpansionFontSize.Click += new System.EventHandler(this.toolStripMenuItem_ExpansionFontSize_Click);
            // 
            // toolStripMenuItem_ReductionFontSize
            // 
            resources.ApplyResources(this.toolStripMenuItem_ReductionFontSize, "toolStripMenuItem_ReductionFontSize");
            this.toolStripMenuItem_ReductionFontSize.Name = "toolStripMenuItem_ReductionFontSize";
            this.toolStripMenuItem_ReductionFontSize.Click += new System.EventHandler(this.toolStripMenuItem_ReductionFontSize_Click);
            // 
            // toolStripMenuItem_adjustTimeScale
            // 
            resources.ApplyResources(this.toolStripMenuItem_adjustTimeScale, "toolStripMenuItem_adjustTimeScale");
            this.toolStripMenuItem_adjustTimeScale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_expansion,
				this.toolStripMenuItem_reduction});
            this.toolStripMenuItem_adjustTimeScale.Name = "toolStripMenuItem_adjustTimeScale";
            // 
            // toolStripMenuItem_expansion
            // 
            resources.ApplyResources(this.toolStripMenuItem_expansion, "toolStripMenuItem_expansion");
            this.toolStripMenuItem_expansion.Name = "toolStripMenuItem_expansion";
            this.toolStripMenuItem_expansion.Click += new System.EventHandler(this.toolStripMenuItem_expansion_Click);
            // 
            // toolStripMenuItem_reduction
            // 
            resources.ApplyResources(this.toolStripMenuItem_reduction, "toolStripMenuItem_reduction");
            this.toolStripMenuItem_reduction.Name = "toolStripMenuItem_reduction";
            this.toolStripMenuItem_reduction.Click += new System.EventHandler(this.toolStripMenuItem_reduction_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripMenuItem_showPreviousGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_showPreviousGraph, "toolStripMenuItem_showPreviousGraph");
            this.toolStripMenuItem_showPreviousGraph.Name = "toolStripMenuItem_showPreviousGraph";
            this.toolStripMenuItem_showPreviousGraph.Click += new System.EventHandler(this.toolStripMenuItem_showPreviousGraph_Click);
            // 
            // toolStripMenuItem_showNextGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_showNextGraph, "toolStripMenuItem_showNextGraph");
            this.toolStripMenuItem_showNextGraph.Name = "toolStripMenuItem_showNextGraph";
            this.toolStripMenuItem_showNextGraph.Click += new System.EventHandler(this.toolStripMenuItem_showNextGraph_Click);
            // 
            // toolStripMenuItem_graphViewTop
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphViewTop, "toolStripMenuItem_graphViewTop");
            this.toolStripMenuItem_graphViewTop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_multipleCursor,
				this.toolStripMenuItem_cursorLabel,
				this.toolStripMenuItem_graphHighlight,
				this.toolStripMenuItem_boldLine,
				this.toolStripMenuItem_loggingDataName,
				this.toolStripMenuItem_grid,
				this.toolStripMenuItem_changePlotFomat,
				this.toolStripMenuItem_timeLabel,
				this.toolStripMenuItem_graphSetLanguage,
				this.toolStripSeparator6,
				this.toolStripMenuItem_graphLegends,
				this.toolStripMenuItem_allChecked,
				this.toolStripMenuItem_allUnchecked,
				this.toolStripMenuItem_selectLoggingData,
				this.toolStripSeparator7,
				this.toolStripMenuItem_saveGraphSetting,
				this.toolStripMenuItem_graphSettingList,
				this.toolStripMenuItem_recentGraphViewSetting,
				this.toolStripSeparator8,
				this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection,
				this.toolStripSeparator29,
				this.toolStripMenuItem_initializeGraphSetting,
				this.toolStripSeparator15,
				this.toolStripMenuItem_graphProperty});
            this.toolStripMenuItem_graphViewTop.Name = "toolStripMenuItem_graphViewTop";
            this.toolStripMenuItem_graphViewTop.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_graphViewTop_DropDownOpening);
            // 
            // toolStripMenuItem_multipleCursor
            // 
            resources.ApplyResources(this.toolStripMenuItem_multipleCursor, "toolStripMenuItem_multipleCursor");
            this.toolStripMenuItem_multipleCursor.Name = "toolStripMenuItem_multipleCursor";
            this.toolStripMenuItem_multipleCursor.Click += new System.EventHandler(this.toolStripMenuItem_multipleCursor_Click);
            // 
            // toolStripMenuItem_cursorLabel
            // 
            resources.ApplyResources(this.toolStripMenuItem_cursorLabel, "toolStripMenuItem_cursorLabel");
            this.toolStripMenuItem_cursorLabel.Name = "toolStripMenuItem_cursorLabel";
            this.toolStripMenuItem_cursorLabel.Click += new System.EventHandler(this.toolStripMenuItem_cursorLabel_Click);
            // 
            // toolStripMenuItem_graphHighlight
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphHighlight, "toolStripMenuItem_graphHighlight");
            this.toolStripMenuItem_graphHighlight.Name = "toolStripMenuItem_graphHighlight";
            this.toolStripMenuItem_graphHighlight.Click += new System.EventHandler(this.toolStripMenuItem_graphHighlight_Click);
            // 
            // toolStripMenuItem_boldLine
            // 
            resources.ApplyResources(this.toolStripMenuItem_boldLine, "toolStripMenuItem_boldLine");
            this.toolStripMenuItem_boldLine.Name = "toolStripMenuItem_boldLine";
            this.toolStripMenuItem_boldLine.Click += new System.EventHandler(this.toolStripMenuItem_boldLine_Click);
            // 
            // toolStripMenuItem_loggingDataName
            // 
            resources.ApplyResources(this.toolStripMenuItem_loggingDataName, "toolStripMenuItem_loggingDataName");
            this.toolStripMenuItem_loggingDataName.Name = "toolStripMenuItem_loggingDataName";
            this.toolStripMenuItem_loggingDataName.Click += new System.EventHandler(this.toolStripMenuItem_loggingDataName_Click);
            // 
            // toolStripMenuItem_grid
            // 
            resources.ApplyResources(this.toolStripMenuItem_grid, "toolStripMenuItem_grid");
            this.toolStripMenuItem_grid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_verticalGrid,
				this.toolStripMenuItem_horizontalGrid});
            this.toolStripMenuItem_grid.Name = "toolStripMenuItem_grid";
            // 
            // toolStripMenuItem_verticalGrid
            // 
            resources.ApplyResources(this.toolStripMenuItem_verticalGrid, "toolStripMenuItem_verticalGrid");
            this.toolStripMenuItem_verticalGrid.Name = "toolStripMenuItem_verticalGrid";
            this.toolStripMenuItem_verticalGrid.Click += new System.EventHandler(this.toolStripMenuItem_verticalGrid_Click);
            // 
            // toolStripMenuItem_horizontalGrid
            // 
            resources.ApplyResources(this.toolStripMenuItem_horizontalGrid, "toolStripMenuItem_horizontalGrid");
            this.toolStripMenuItem_horizontalGrid.Name = "toolStripMenuItem_horizontalGrid";
            this.toolStripMenuItem_horizontalGrid.Click += new System.EventHandler(this.toolStripMenuItem_horizontalGrid_Click);
            // 
            // toolStripMenuItem_changePlotFomat
            // 
            resources.ApplyResources(this.toolStripMenuItem_changePlotFomat, "toolStripMenuItem_changePlotFomat");
            this.toolStripMenuItem_changePlotFomat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_equalIntervalPlot,
				this.toolStripMenuItem_timeIntervalPlot});
            this.toolStripMenuItem_changePlotFomat.Name = "toolStripMenuItem_changePlotFomat";
            // 
            // toolStripMenuItem_equalIntervalPlot
            // 
            resources.ApplyResources(this.toolStripMenuItem_equalIntervalPlot, "toolStripMenuItem_equalIntervalPlot");
            this.toolStripMenuItem_equalIntervalPlot.Name = "toolStripMenuItem_equalIntervalPlot";
            this.toolStripMenuItem_equalIntervalPlot.Click += new System.EventHandler(this.toolStripMenuItem_equalIntervalPlot_Click);
            // 
            // toolStripMenuItem_timeIntervalPlot
            // 
            resources.ApplyResources(this.toolStripMenuItem_timeIntervalPlot, "toolStripMenuItem_timeIntervalPlot");
            this.toolStripMenuItem_timeIntervalPlot.Name = "toolStripMenuItem_timeIntervalPlot";
            this.toolStripMenuItem_timeIntervalPlot.Click += new System.EventHandler(this.toolStripMenuItem_timeIntervalPlot_Click);
            // 
            // toolStripMenuItem_timeLabel
            // 
            resources.ApplyResources(this.toolStripMenuItem_timeLabel, "toolStripMenuItem_timeLabel");
            this.toolStripMenuItem_timeLabel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_time,
				this.toolStripMenuItem_date,
				this.toolStripMenuItem_datetime,
				this.toolStripMenuItem_index});
            this.toolStripMenuItem_timeLabel.Name = "toolStripMenuItem_timeLabel";
            // 
            // toolStripMenuItem_time
            // 
            resources.ApplyResources(this.toolStripMenuItem_time, "toolStripMenuItem_time");
            this.toolStripMenuItem_time.Name = "toolStripMenuItem_time";
            this.toolStripMenuItem_time.Click += new System.EventHandler(this.toolStripMenuItem_timeLabel_Click);
            // 
            // toolStripMenuItem_date
            // 
            resources.ApplyResources(this.toolStripMenuItem_date, "toolStripMenuItem_date");
            this.toolStripMenuItem_date.Name = "toolStripMenuItem_date";
            this.toolStripMenuItem_date.Click += new System.EventHandler(this.toolStripMenuItem_timeLabel_Click);
            // 
            // toolStripMenuItem_datetime
            // 
            resources.ApplyResources(this.toolStripMenuItem_datetime, "toolStripMenuItem_datetime");
            this.toolStripMenuItem_datetime.Name = "toolStripMenuItem_datetime";
            this.toolStripMenuItem_datetime.Click += new System.EventHandler(this.toolStripMenuItem_timeLabel_Click);
            // 
            // toolStripMenuItem_index
            // 
            resources.ApplyResources(this.toolStripMenuItem_index, "toolStripMenuItem_index");
            this.toolStripMenuItem_index.CheckOnClick = true;
            this.toolStripMenuItem_index.Name = "toolStripMenuItem_index";
            this.toolStripMenuItem_index.Click += new System.EventHandler(this.toolStripMenuItem_timeLabel_Click);
            // 
            // toolStripMenuItem_graphSetLanguage
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphSetLanguage, "toolStripMenuItem_graphSetLanguage");
            this.toolStripMenuItem_graphSetLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_graphSimplifiedChinese,
				this.toolStripMenuItem_graphTraditionalChinese,
				this.toolStripMenuItem_graphEnglish,
				this.toolStripMenuItem_graphJapanse,
				this.toolStripMenuItem_graphKorean,
				this.toolStripMenuItem_graphUnicode8});
            this.toolStripMenuItem_graphSetLanguage.Name = "toolStripMenuItem_graphSetLanguage";
            this.toolStripMenuItem_graphSetLanguage.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_SetLanguage_DropDownOpening);
            // 
            // toolStripMenuItem_graphSimplifiedChinese
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphSimplifiedChinese, "toolStripMenuItem_graphSimplifiedChinese");
            this.toolStripMenuItem_graphSimplifiedChinese.Name = "toolStripMenuItem_graphSimplifiedChinese";
            this.toolStripMenuItem_graphSimplifiedChinese.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_graphTraditionalChinese
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphTraditionalChinese, "toolStripMenuItem_graphTraditionalChinese");
            this.toolStripMenuItem_graphTraditionalChinese.Name = "toolStripMenuItem_graphTraditionalChinese";
            this.toolStripMenuItem_graphTraditionalChinese.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_graphEnglish
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphEnglish, "toolStripMenuItem_graphEnglish");
            this.toolStripMenuItem_graphEnglish.Name = "toolStripMenuItem_graphEnglish";
            this.toolStripMenuItem_graphEnglish.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_graphJapanse
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphJapanse, "toolStripMenuItem_graphJapanse");
            this.toolStripMenuItem_graphJapanse.Name = "toolStripMenuItem_graphJapanse";
            this.toolStripMenuItem_graphJapanse.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_graphKorean
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphKorean, "toolStripMenuItem_graphKorean");
            this.toolStripMenuItem_graphKorean.Name = "toolStripMenuItem_graphKorean";
            this.toolStripMenuItem_graphKorean.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_graphUnicode8
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphUnicode8, "toolStripMenuItem_graphUnicode8");
            this.toolStripMenuItem_graphUnicode8.Name = "toolStripMenuItem_graphUnicode8";
            this.toolStripMenuItem_graphUnicode8.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripMenuItem_graphLegends
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphLegends, "toolStripMenuItem_graphLegends");
            this.toolStripMenuItem_graphLegends.Name = "toolStripMenuItem_graphLegends";
            this.toolStripMenuItem_graphLegends.Click += new System.EventHandler(this.toolStripMenuItem_graphLegends_Click);
            // 
            // toolStripMenuItem_allChecked
            // 
            resources.ApplyResources(this.toolStripMenuItem_allChecked, "toolStripMenuItem_allChecked");
            this.toolStripMenuItem_allChecked.Name = "toolStripMenuItem_allChecked";
            this.toolStripMenuItem_allChecked.Click += new System.EventHandler(this.toolStripMenuItem_allChecked_Click);
            // 
            // toolStripMenuItem_allUnchecked
            // 
            resources.ApplyResources(this.toolStripMenuItem_allUnchecked, "toolStripMenuItem_allUnchecked");
            this.toolStripMenuItem_allUnchecked.Name = "toolStripMenuItem_allUnchecked";
            this.toolStripMenuItem_allUnchecked.Click += new System.EventHandler(this.toolStripMenuItem_allUnchecked_Click);
            // 
            // toolStripMenuItem_selectLoggingData
            // 
            resources.ApplyResources(this.toolStripMenuItem_selectLoggingData, "toolStripMenuItem_selectLoggingData");
            this.toolStripMenuItem_selectLoggingData.Name = "toolStripMenuItem_selectLoggingData";
            this.toolStripMenuItem_selectLoggingData.Click += new System.EventHandler(this.toolStripMenuItem_selectLoggingData_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripMenuItem_saveGraphSetting
            // 
            resources.ApplyResources(this.toolStripMenuItem_saveGraphSetting, "toolStripMenuItem_saveGraphSetting");
            this.toolStripMenuItem_saveGraphSetting.Name = "toolStripMenuItem_saveGraphSetting";
            this.toolStripMenuItem_saveGraphSetting.Click += new System.EventHandler(this.toolStripMenuItem_saveGraphSetting_Click);
            // 
            // toolStripMenuItem_graphSettingList
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphSettingList, "toolStripMenuItem_graphSettingList");
            this.toolStripMenuItem_graphSettingList.Name = "toolStripMenuItem_graphSettingList";
            this.toolStripMenuItem_graphSettingList.Click += new System.EventHandler(this.toolStripMenuItem_graphSettingList_Click);
            // 
            // toolStripMenuItem_recentGraphViewSetting
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentGraphViewSetting, "toolStripMenuItem_recentGraphViewSetting");
            this.toolStripMenuItem_recentGraphViewSetting.Name = "toolStripMenuItem_recentGraphViewSetting";
            this.toolStripMenuItem_recentGraphViewSetting.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_recentGraphViewSettingList_DropDownOpening);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection
            // 
            resources.ApplyResources(this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection, "toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection");
            this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection.Name = "toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection";
            this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection.Click += new System.EventHandler(this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection_Click);
            // 
            // toolStripSeparator29
            // 
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            // 
            // toolStripMenuItem_initializeGraphSetting
            // 
            resources.ApplyResources(this.toolStripMenuItem_initializeGraphSetting, "toolStripMenuItem_initializeGraphSetting");
            this.toolStripMenuItem_initializeGraphSetting.Name = "toolStripMenuItem_initializeGraphSetting";
            this.toolStripMenuItem_initializeGraphSetting.Click += new System.EventHandler(this.toolStripMenuItem_initializeGraphSetting_Click);
            // 
            // toolStripSeparator15
            // 
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripMenuItem_graphProperty
            // 
            resources.ApplyResources(this.toolStripMenuItem_graphProperty, "toolStripMenuItem_graphProperty");
            this.toolStripMenuItem_graphProperty.Name = "toolStripMenuItem_graphProperty";
            this.toolStripMenuItem_graphProperty.Click += new System.EventHandler(this.toolStripMenuItem_graphProperty_Click);
            // 
            // toolStripMenuItem_eventTop
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventTop, "toolStripMenuItem_eventTop");
            this.toolStripMenuItem_eventTop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_filter,
				this.toolStripMenuItem_columnSort,
				this.toolStripSeparator30,
				this.toolStripMenuItem_eventSetLanguage,
				this.toolStripSeparator16,
				this.toolStripMenuItem_showPreviousEvent,
				this.toolStripMenuItem_showNextEvent,
				this.toolStripSeparator18,
				this.toolStripMenuItem_eventProperty});
            this.toolStripMenuItem_eventTop.Name = "toolStripMenuItem_eventTop";
            this.toolStripMenuItem_eventTop.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_eventTop_DropDownOpening);
            // 
            // toolStripMenuItem_filter
            // 
            resources.ApplyResources(this.toolStripMenuItem_filter, "toolStripMenuItem_filter");
            this.toolStripMenuItem_filter.Name = "toolStripMenuItem_filter";
            this.toolStripMenuItem_filter.Click += new System.EventHandler(this.toolStripMenuItem_filter_Click);
            // 
            // toolStripMenuItem_columnSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_columnSort, "toolStripMenuItem_columnSort");
            this.toolStripMenuItem_columnSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_dateTimeSort,
				this.toolStripMenuItem_eventNoSort,
				this.toolStripMenuItem_eventNameSort,
				this.toolStripMenuItem_statusSort,
				this.toolStripMenuItem_commentSort,
				this.toolStripMenuItem_dataSort});
            this.toolStripMenuItem_columnSort.Name = "toolStripMenuItem_columnSort";
            this.toolStripMenuItem_columnSort.Tag = "logtime";
            // 
            // toolStripMenuItem_dateTimeSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_dateTimeSort, "toolStripMenuItem_dateTimeSort");
            this.toolStripMenuItem_dateTimeSort.Name = "toolStripMenuItem_dateTimeSort";
            this.toolStripMenuItem_dateTimeSort.Tag = "logtime";
            this.toolStripMenuItem_dateTimeSort.Click += new System.EventHandler(this.toolStripMenuItem_datetimeSort_Click);
            // 
            // toolStripMenuItem_eventNoSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventNoSort, "toolStripMenuItem_eventNoSort");
            this.toolStripMenuItem_eventNoSort.Name = "toolStripMenuItem_eventNoSort";
            this.toolStripMenuItem_eventNoSort.Tag = "eventnum";
            this.toolStripMenuItem_eventNoSort.Click += new System.EventHandler(this.toolStripMenuItem_eventNoSort_Click);
            // 
            // toolStripMenuItem_eventNameSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventNameSort, "toolStripMenuItem_eventNameSort");
            this.toolStripMenuItem_eventNameSort.Name = "toolStripMenuItem_eventNameSort";
            this.toolStripMenuItem_eventNameSort.Tag = "eventname";
            this.toolStripMenuItem_eventNameSort.Click += new System.EventHandler(this.toolStripMenuItem_eventNameSort_Click);
            // 
            // toolStripMenuItem_statusSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_statusSort, "toolStripMenuItem_statusSort");
            this.toolStripMenuItem_statusSort.Name = "toolStripMenuItem_statusSort";
            this.toolStripMenuItem_statusSort.Tag = "status";
            this.toolStripMenuItem_statusSort.Click += new System.EventHandler(this.toolStripMenuItem_statusSort_Click);
            // 
            // toolStripMenuItem_commentSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_commentSort, "toolStripMenuItem_commentSort");
            this.toolStripMenuItem_commentSort.Name = "toolStripMenuItem_commentSort";
            this.toolStripMenuItem_commentSort.Tag = "comment";
            this.toolStripMenuItem_commentSort.Click += new System.EventHandler(this.toolStripMenuItem_commentSort_Click);
            // 
            // toolStripMenuItem_dataSort
            // 
            resources.ApplyResources(this.toolStripMenuItem_dataSort, "toolStripMenuItem_dataSort");
            this.toolStripMenuItem_dataSort.Name = "toolStripMenuItem_dataSort";
            this.toolStripMenuItem_dataSort.Tag = "logdata";
            this.toolStripMenuItem_dataSort.Click += new System.EventHandler(this.toolStripMenuItem_dataSort_Click);
            // 
            // toolStripSeparator30
            // 
            resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            // 
            // toolStripMenuItem_eventSetLanguage
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventSetLanguage, "toolStripMenuItem_eventSetLanguage");
            this.toolStripMenuItem_eventSetLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_eventSimplifiedChinese,
				this.toolStripMenuItem_eventTraditionalChinese,
				this.toolStripMenuItem_eventEnglish,
				this.toolStripMenuItem_eventJapanse,
				this.toolStripMenuItem_eventKorean,
				this.toolStripMenuItem_eventUnicode8});
            this.toolStripMenuItem_eventSetLanguage.Name = "toolStripMenuItem_eventSetLanguage";
            this.toolStripMenuItem_eventSetLanguage.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_SetLanguage_DropDownOpening);
            // 
            // toolStripMenuItem_eventSimplifiedChinese
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventSimplifiedChinese, "toolStripMenuItem_eventSimplifiedChinese");
            this.toolStripMenuItem_eventSimplifiedChinese.Name = "toolStripMenuItem_eventSimplifiedChinese";
            this.toolStripMenuItem_eventSimplifiedChinese.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_eventTraditionalChinese
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventTraditionalChinese, "toolStripMenuItem_eventTraditionalChinese");
            this.toolStripMenuItem_eventTraditionalChinese.Name = "toolStripMenuItem_eventTraditionalChinese";
            this.toolStripMenuItem_eventTraditionalChinese.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_eventEnglish
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventEnglish, "toolStripMenuItem_eventEnglish");
            this.toolStripMenuItem_eventEnglish.Name = "toolStripMenuItem_eventEnglish";
            this.toolStripMenuItem_eventEnglish.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_eventJapanse
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventJapanse, "toolStripMenuItem_eventJapanse");
            this.toolStripMenuItem_eventJapanse.Name = "toolStripMenuItem_eventJapanse";
            this.toolStripMenuItem_eventJapanse.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_eventKorean
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventKorean, "toolStripMenuItem_eventKorean");
            this.toolStripMenuItem_eventKorean.Name = "toolStripMenuItem_eventKorean";
            this.toolStripMenuItem_eventKorean.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripMenuItem_eventUnicode8
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventUnicode8, "toolStripMenuItem_eventUnicode8");
            this.toolStripMenuItem_eventUnicode8.Name = "toolStripMenuItem_eventUnicode8";
            this.toolStripMenuItem_eventUnicode8.Click += new System.EventHandler(this.toolStripMenuItem_selectLanguage_Click);
            // 
            // toolStripSeparator16
            // 
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // toolStripMenuItem_showPreviousEvent
            // 
            resources.ApplyResources(this.toolStripMenuItem_showPreviousEvent, "toolStripMenuItem_showPreviousEvent");
            this.toolStripMenuItem_showPreviousEvent.Name = "toolStripMenuItem_showPreviousEvent";
            this.toolStripMenuItem_showPreviousEvent.Click += new System.EventHandler(this.toolStripMenuItem_showPreviousEvent_Click);
            // 
            // toolStripMenuItem_showNextEvent
            // 
            resources.ApplyResources(this.toolStripMenuItem_showNextEvent, "toolStripMenuItem_showNextEvent");
            this.toolStripMenuItem_showNextEvent.Name = "toolStripMenuItem_showNextEvent";
            this.toolStripMenuItem_showNextEvent.Click += new System.EventHandler(this.toolStripMenuItem_showNextEvent_Click);
            // 
            // toolStripSeparator18
            // 
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // toolStripMenuItem_eventProperty
            // 
            resources.ApplyResources(this.toolStripMenuItem_eventProperty, "toolStripMenuItem_eventProperty");
            this.toolStripMenuItem_eventProperty.Name = "toolStripMenuItem_eventProperty";
            this.toolStripMenuItem_eventProperty.Click += new System.EventHandler(this.toolStripMenuItem_eventProperty_Click);
            // 
            // toolStripMenuItem_onlineTop
            // 
            resources.ApplyResources(this.toolStripMenuItem_onlineTop, "toolStripMenuItem_onlineTop");
            this.toolStripMenuItem_onlineTop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_openLoggingFile,
				this.toolStripMenuItem_realtimeMonitor,
				this.toolStripMenuItem_recentUnitFolder,
				this.toolStripSeparator4,
				this.toolStripMenuItem_downloadLoggingFile,
				this.toolStripSeparator13,
				this.toolStripMenuItem_beginMonitor,
				this.toolStripMenuItem_endMonitor,
				this.toolStripSeparator12,
				this.toolStripMenuItem_pauseMonitor,
				this.toolStripMenuItem_restartMonitor,
				this.toolStripMenuItem_clearGraph});
            this.toolStripMenuItem_onlineTop.Name = "toolStripMenuItem_onlineTop";
            this.toolStripMenuItem_onlineTop.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_onlineTop_DropDownOpening);
            // 
            // toolStripMenuItem_openLoggingFile
            // 
            resources.ApplyResources(this.toolStripMenuItem_openLoggingFile, "toolStripMenuItem_openLoggingFile");
            this.toolStripMenuItem_openLoggingFile.Name = "toolStripMenuItem_openLoggingFile";
            this.toolStripMenuItem_openLoggingFile.Click += new System.EventHandler(this.toolStripMenuItem_openLoggingFile_Click);
            // 
            // toolStripMenuItem_realtimeMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItem_realtimeMonitor, "toolStripMenuItem_realtimeMonitor");
            this.toolStripMenuItem_realtimeMonitor.Name = "toolStripMenuItem_realtimeMonitor";
            this.toolStripMenuItem_realtimeMonitor.Click += new System.EventHandler(this.toolStripMenuItem_realtimeMonitor_Click);
            // 
            // toolStripMenuItem_recentUnitFolder
            // 
            resources.ApplyResources(this.toolStripMenuItem_recentUnitFolder, "toolStripMenuItem_recentUnitFolder");
            this.toolStripMenuItem_recentUnitFolder.Name = "toolStripMenuItem_recentUnitFolder";
            this.toolStripMenuItem_recentUnitFolder.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_recentUnitFolder_DropDownOpening);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripMenuItem_downloadLoggingFile
            // 
            resources.ApplyResources(this.toolStripMenuItem_downloadLoggingFile, "toolStripMenuItem_downloadLoggingFile");
            this.toolStripMenuItem_downloadLoggingFile.Name = "toolStripMenuItem_downloadLoggingFile";
            this.toolStripMenuItem_downloadLoggingFile.Click += new System.EventHandler(this.toolStripMenuItem_downloadLoggingFile_Click);
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolStripMenuItem_beginMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItem_beginMonitor, "toolStripMenuItem_beginMonitor");
            this.toolStripMenuItem_beginMonitor.Name = "toolStripMenuItem_beginMonitor";
            this.toolStripMenuItem_beginMonitor.Click += new System.EventHandler(this.toolStripMenuItem_beginMonitor_Click);
            // 
            // toolStripMenuItem_endMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItem_endMonitor, "toolStripMenuItem_endMonitor");
            this.toolStripMenuItem_endMonitor.Name = "toolStripMenuItem_endMonitor";
            this.toolStripMenuItem_endMonitor.Click += new System.EventHandler(this.toolStripMenuItem_endMonitor_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolStripMenuItem_pauseMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItem_pauseMonitor, "toolStripMenuItem_pauseMonitor");
            this.toolStripMenuItem_pauseMonitor.Name = "toolStripMenuItem_pauseMonitor";
            this.toolStripMenuItem_pauseMonitor.Click += new System.EventHandler(this.toolStripMenuItem_pauseMonitor_Click);
            // 
            // toolStripMenuItem_restartMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItem_restartMonitor, "toolStripMenuItem_restartMonitor");
            this.toolStripMenuItem_restartMonitor.Name = "toolStripMenuItem_restartMonitor";
            this.toolStripMenuItem_restartMonitor.Click += new System.EventHandler(this.toolStripMenuItem_restartMonitor_Click);
            // 
            // toolStripMenuItem_clearGraph
            // 
            resources.ApplyResources(this.toolStripMenuItem_clearGraph, "toolStripMenuItem_clearGraph");
            this.toolStripMenuItem_clearGraph.Name = "toolStripMenuItem_clearGraph";
            this.toolStripMenuItem_clearGraph.Click += new System.EventHandler(this.toolStripMenuItem_clearGraph_Click);
            // 
            // toolStripMenuItem_tool
            // 
            resources.ApplyResources(this.toolStripMenuItem_tool, "toolStripMenuItem_tool");
            this.toolStripMenuItem_tool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_runLCPUUtil,
				this.toolStripMenuItem_runRDLUtil,
				this.toolStripMenuItem_runHSDLUtil,
				this.toolStripMenuItem_runHSDCUtil,
				this.toolStripMenuItem_runNZ2DLUtil,
				this.toolStripSeparator36,
				this.toolStripMenuItem_setRealTimeMonitorInfo,
				this.toolStripSeparator39,
				this.toolStripMenuItem_FileConverter,
				this.toolStripSeparator37,
				this.toolStripMenuItem_option});
            this.toolStripMenuItem_tool.Name = "toolStripMenuItem_tool";
            this.toolStripMenuItem_tool.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_tool_DropDownOpening);
            // 
            // toolStripMenuItem_runLCPUUtil
            // 
            resources.ApplyResources(this.toolStripMenuItem_runLCPUUtil, "toolStripMenuItem_runLCPUUtil");
            this.toolStripMenuItem_runLCPUUtil.Name = "toolStripMenuItem_runLCPUUtil";
            this.toolStripMenuItem_runLCPUUtil.Click += new System.EventHandler(this.toolStripMenuItem_runLCPUUtil_Click);
            // 
            // toolStripMenuItem_runRDLUtil
            // 
            resources.ApplyResources(this.toolStripMenuItem_runRDLUtil, "toolStripMenuItem_runRDLUtil");
            this.toolStripMenuItem_runRDLUtil.Name = "toolStripMenuItem_runRDLUtil";
            this.toolStripMenuItem_runRDLUtil.Click += new System.EventHandler(this.toolStripMenuItem_runRDLUtil_Click);
            // 
            // toolStripMenuItem_runHSDLUtil
            // 
            resources.ApplyResources(this.toolStripMenuItem_runHSDLUtil, "toolStripMenuItem_runHSDLUtil");
            this.toolStripMenuItem_runHSDLUtil.Name = "toolStripMenuItem_runHSDLUtil";
            this.toolStripMenuItem_runHSDLUtil.Click += new System.EventHandler(this.toolStripMenuItem_runHSDLUtil_Click);
            // 
            // toolStripMenuItem_runHSDCUtil
            // 
            resources.ApplyResources(this.toolStripMenuItem_runHSDCUtil, "toolStripMenuItem_runHSDCUtil");
            this.toolStripMenuItem_runHSDCUtil.Name = "toolStripMenuItem_runHSDCUtil";
            this.toolStripMenuItem_runHSDCUtil.Click += new System.EventHandler(this.toolStripMenuItem_runHSDCUtil_Click);
            // 
            // toolStripMenuItem_runNZ2DLUtil
            // 
            resources.ApplyResources(this.toolStripMenuItem_runNZ2DLUtil, "toolStripMenuItem_runNZ2DLUtil");
            this.toolStripMenuItem_runNZ2DLUtil.Name = "toolStripMenuItem_runNZ2DLUtil";
            this.toolStripMenuItem_runNZ2DLUtil.Click += new System.EventHandler(this.toolStripMenuItem_runNZ2DLUtil_Click);
            // 
            // toolStripSeparator36
            // 
            resources.ApplyResources(this.toolStripSeparator36, "toolStripSeparator36");
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            // 
            // toolStripMenuItem_setRealTimeMonitorInfo
            // 
            resources.ApplyResources(this.toolStripMenuItem_setRealTimeMonitorInfo, "toolStripMenuItem_setRealTimeMonitorInfo");
            this.toolStripMenuItem_setRealTimeMonitorInfo.Name = "toolStripMenuItem_setRealTimeMonitorInfo";
            this.toolStripMenuItem_setRealTimeMonitorInfo.Click += new System.EventHandler(this.toolStripMenuItem_setRealTimeMonitorInfo_Click);
            // 
            // toolStripSeparator39
            // 
            resources.ApplyResources(this.toolStripSeparator39, "toolStripSeparator39");
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            // 
            // toolStripMenuItem_FileConverter
            // 
            resources.ApplyResources(this.toolStripMenuItem_FileConverter, "toolStripMenuItem_FileConverter");
            this.toolStripMenuItem_FileConverter.Name = "toolStripMenuItem_FileConverter";
            this.toolStripMenuItem_FileConverter.Click += new System.EventHandler(this.toolStripMenuItem_FileConverter_Click);
            // 
            // toolStripSeparator37
            // 
            resources.ApplyResources(this.toolStripSeparator37, "toolStripSeparator37");
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            // 
            // toolStripMenuItem_option
            // 
            resources.ApplyResources(this.toolStripMenuItem_option, "toolStripMenuItem_option");
            this.toolStripMenuItem_option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_drawOpenGL});
            this.toolStripMenuItem_option.Name = "toolStripMenuItem_option";
            // 
            // toolStripMenuItem_drawOpenGL
            // 
            resources.ApplyResources(this.toolStripMenuItem_drawOpenGL, "toolStripMenuItem_drawOpenGL");

            this.toolStripMenuItem_drawOpenGL.AutoPopDelay = 10000;
            this.toolStripMenuItem_drawOpenGL.Name = "toolStripMenuItem_drawOpenGL";
            this.toolStripMenuItem_drawOpenGL.Click += new System.EventHandler(this.toolStripMenuItem_drawOpenGL_Click);
            // 
            // toolStripMenuItem_windowTop
            // 
            resources.ApplyResources(this.toolStripMenuItem_windowTop, "toolStripMenuItem_windowTop");
            this.toolStripMenuItem_windowTop.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_workspace,
				toolStripMenuItem_recentWindows,
				this.toolStripSeparator_windowList,
				this.toolStripMenuItem_titleVertically,
				this.toolStripMenuItem_titleHorizontally,
				this.toolStripMenuItem_cascade,
				this.toolStripSeparator14,
				this.toolStripMenuItem_closeAllWindows});
            this.toolStripMenuItem_windowTop.Name = "toolStripMenuItem_windowTop";
            // 
            // toolStripMenuItem_workspace
            // 
            resources.ApplyResources(this.toolStripMenuItem_workspace, "toolStripMenuItem_workspace");
            this.toolStripMenuItem_workspace.EnableAdd = false;
            this.toolStripMenuItem_workspace.EnableExport = false;
            this.toolStripMenuItem_workspace.EnableImport = false;
            this.toolStripMenuItem_workspace.EnableToFolderMenu = false;
            this.toolStripMenuItem_workspace.FavoriteContextMenu = null;
            this.toolStripMenuItem_workspace.FavoriteNameInputDialog = null;
            this.toolStripMenuItem_workspace.FileExtension = "lnk";
            this.toolStripMenuItem_workspace.IsDispAdd = true;
            this.toolStripMenuItem_workspace.IsDispExport = false;
            this.toolStripMenuItem_workspace.IsDispImport = false;
            this.toolStripMenuItem_workspace.IsDispToFolderMenu = false;
            this.toolStripMenuItem_workspace.IsShowDropDown = true;
            this.toolStripMenuItem_workspace.MaxDepth = 2;
            this.toolStripMenuItem_workspace.MaxFolders = 50;
            this.toolStripMenuItem_workspace.MaxRegister = 50;
            this.toolStripMenuItem_workspace.MaxRegisterAtFolder = 50;
            this.toolStripMenuItem_workspace.Name = "toolStripMenuItem_workspace";
            this.toolStripMenuItem_workspace.RootFolder = Properties.Resources.VIEWER_CONDITION_SPECIFICATION;
            this.toolStripMenuItem_workspace.ToopType = GalleRex.Elvivia.FavoriteMenu.ToolStripFavoriteMenuItem.FavoriteToolType.Workspace;
            this.toolStripMenuItem_workspace.CreateNewFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.CreateNewFavoriteItemEventHandler(this.toolStripMenuItem_workspace_CreateNewFavoriteItem);
            this.toolStripMenuItem_workspace.PrevCreateNewFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.PrevCreateNewFavoriteItemEventHandler(this.toolStripMenuItem_workspace_PrevCreateNewFavoriteItem);
            this.toolStripMenuItem_workspace.ClickFavoriteItem += new GalleRex.Elvivia.FavoriteMenu.ClickFavoriteItemEventHandler(this.toolStripMenuItem_workspace_ClickFavoriteItem);
            // 
            // toolStripSeparator_windowList
            // 
            resources.ApplyResources(this.toolStripSeparator_windowList, "toolStripSeparator_windowList");
            this.toolStripSeparator_windowList.Name = "toolStripSeparator_windowList";
            // 
            // toolStripMenuItem_titleVertically
            // 
            resources.ApplyResources(this.toolStripMenuItem_titleVertically, "toolStripMenuItem_titleVertically");
            this.toolStripMenuItem_titleVertically.Name = "toolStripMenuItem_titleVertically";
            this.toolStripMenuItem_titleVertically.Click += new System.EventHandler(this.toolStripMenuItem_titleVertically_Click);
            // 
            // toolStripMenuItem_titleHorizontally
            // 
            resources.ApplyResources(this.toolStripMenuItem_titleHorizontally, "toolStripMenuItem_titleHorizontally");
            this.toolStripMenuItem_titleHorizontally.Name = "toolStripMenuItem_titleHorizontally";
            this.toolStripMenuItem_titleHorizontally.Click += new System.EventHandler(this.toolStripMenuItem_titleHorizontally_Click);
            // 
            // toolStripMenuItem_cascade
            // 
            resources.ApplyResources(this.toolStripMenuItem_cascade, "toolStripMenuItem_cascade");
            this.toolStripMenuItem_cascade.Name = "toolStripMenuItem_cascade";
            this.toolStripMenuItem_cascade.Click += new System.EventHandler(this.toolStripMenuItem_cascade_Click);
            // 
            // toolStripSeparator14
            // 
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripMenuItem_closeAllWindows
            // 
            resources.ApplyResources(this.toolStripMenuItem_closeAllWindows, "toolStripMenuItem_closeAllWindows");
            this.toolStripMenuItem_closeAllWindows.Name = "toolStripMenuItem_closeAllWindows";
            this.toolStripMenuItem_closeAllWindows.Click += new System.EventHandler(this.toolStripMenuItem_closeAllWindows_Click);
            // 
            // toolStripMenuItem_help
            // 
            resources.ApplyResources(this.toolStripMenuItem_help, "toolStripMenuItem_help");
            this.toolStripMenuItem_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_openUsersManual,
				this.toolStripMenuItem_connectDRAREVOweb,
				this.toolStripMenuItem_about});
            this.toolStripMenuItem_help.Name = "toolStripMenuItem_help";
            // 
            // toolStripMenuItem_openUsersManual
            // 
            resources.ApplyResources(this.toolStripMenuItem_openUsersManual, "toolStripMenuItem_openUsersManual");
            this.toolStripMenuItem_openUsersManual.Name = "toolStripMenuItem_openUsersManual";
            this.toolStripMenuItem_openUsersManual.Click += new System.EventHandler(this.toolStripMenuItem_openUsersManual_Click);
            // 
            // toolStripMenuItem_connectDRAREVOweb
            // 
            resources.ApplyResources(this.toolStripMenuItem_connectDRAREVOweb, "toolStripMenuItem_connectDRAREVOweb");
            this.toolStripMenuItem_connectDRAREVOweb.Name = "toolStripMenuItem_connectDRAREVOweb";
            this.toolStripMenuItem_connectDRAREVOweb.Click += new System.EventHandler(this.toolStripMenuItem_connectDRAREVOweb_Click);
            // 
            // toolStripMenuItem_about
            // 
            resources.ApplyResources(this.toolStripMenuItem_about, "toolStripMenuItem_about");
            this.toolStripMenuItem_about.Name = "toolStripMenuItem_about";
            this.toolStripMenuItem_about.Click += new System.EventHandler(this.toolStripMenuItem_about_Click);
            // 
            // toolStripPanel_top
            // 
            resources.ApplyResources(this.toolStripPanel_top, "toolStripPanel_top");
            this.toolStripPanel_top.Controls.Add(this.toolStrip_event);
            this.toolStripPanel_top.Controls.Add(this.toolStrip_window);
            this.toolStripPanel_top.Controls.Add(this.toolStrip_standard);
            this.toolStripPanel_top.Controls.Add(this.toolStrip_graphOperation);
            this.toolStripPanel_top.Controls.Add(this.toolStrip_graphView);
            this.toolStripPanel_top.Controls.Add(this.toolStrip_online);
            this.toolStripPanel_top.Name = "toolStripPanel_top";
            this.toolStripPanel_top.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_top.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // toolStrip_window
            // 
            resources.ApplyResources(this.toolStrip_window, "toolStrip_window");
            this.toolStrip_window.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_titleVertically,
				this.toolStripButton_titleHorizontally,
				this.toolStripButton_cascade});
            this.toolStrip_window.Name = "toolStrip_window";
            // 
            // toolStripButton_titleVertically
            // 
            this.toolStripButton_titleVertically.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_titleVertically, "toolStripButton_titleVertically");
            this.toolStripButton_titleVertically.Name = "toolStripButton_titleVertically";
            this.toolStripButton_titleVertically.Click += new System.EventHandler(this.toolStripMenuItem_titleVertically_Click);
            // 
            // toolStripButton_titleHorizontally
            // 
            this.toolStripButton_titleHorizontally.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_titleHorizontally, "toolStripButton_titleHorizontally");
            this.toolStripButton_titleHorizontally.Name = "toolStripButton_titleHorizontally";
            this.toolStripButton_titleHorizontally.Click += new System.EventHandler(this.toolStripMenuItem_titleHorizontally_Click);
            // 
            // toolStripButton_cascade
            // 
            this.toolStripButton_cascade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_cascade, "toolStripButton_cascade");
            this.toolStripButton_cascade.Name = "toolStripButton_cascade";
            this.toolStripButton_cascade.Click += new System.EventHandler(this.toolStripMenuItem_cascade_Click);
            // 
            // toolStrip_standard
            // 
            resources.ApplyResources(this.toolStrip_standard, "toolStrip_standard");
            this.toolStrip_standard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_open,
				this.toolStripSeparator19,
				this.toolStripButton_saveCsv,
				this.toolStripButton_saveUnicodeTxtFile,
				this.toolStripButton_saveImage,
				this.toolStripButton_print});
            this.toolStrip_standard.Name = "toolStrip_standard";
            // 
            // toolStripButton_open
            // 
            this.toolStripButton_open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_open, "toolStripButton_open");
            this.toolStripButton_open.Name = "toolStripButton_open";
            this.toolStripButton_open.Click += new System.EventHandler(this.toolStripMenuItem_open_Click);
            // 
            // toolStripSeparator19
            // 
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // toolStripButton_saveCsv
            // 
            this.toolStripButton_saveCsv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_saveCsv, "toolStripButton_saveCsv");
            this.toolStripButton_saveCsv.Name = "toolStripButton_saveCsv";
            this.toolStripButton_saveCsv.Click += new System.EventHandler(this.toolStripMenuItem_saveCsvFile_Click);
            // 
            // toolStripButton_saveUnicodeTxtFile
            // 
            this.toolStripButton_saveUnicodeTxtFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_saveUnicodeTxtFile, "toolStripButton_saveUnicodeTxtFile");
            this.toolStripButton_saveUnicodeTxtFile.Name = "toolStripButton_saveUnicodeTxtFile";
            this.toolStripButton_saveUnicodeTxtFile.Click += new System.EventHandler(this.toolStripMenuItem_saveUnicodeTxtFile_Click);
            // 
            // toolStripButton_saveImage
            // 
            this.toolStripButton_saveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_saveImage, "toolStripButton_saveImage");
            this.toolStripButton_saveImage.Name = "toolStripButton_saveImage";
            this.toolStripButton_saveImage.Click += new System.EventHandler(this.toolStripMenuItem_saveImageFile_Click);
            // 
            // toolStripButton_print
            // 
            this.toolStripButton_print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_print, "toolStripButton_print");
            this.toolStripButton_print.Name = "toolStripButton_print";
            this.toolStripButton_print.Click += new System.EventHandler(this.toolStripMenuItem_print_Click);
            // 
            // toolStrip_event
            // 
            resources.ApplyResources(this.toolStrip_event, "toolStrip_event");
            this.toolStrip_event.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_filter});
            this.toolStrip_event.Name = "toolStrip_event";
            // 
            // toolStripButton_filter
            // 
            this.toolStripButton_filter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_filter, "toolStripButton_filter");
            this.toolStripButton_filter.Name = "toolStripButton_filter";
            this.toolStripButton_filter.Click += new System.EventHandler(this.toolStripMenuItem_filter_Click);
            // 
            // toolStrip_graphView
            // 
            resources.ApplyResources(this.toolStrip_graphView, "toolStrip_graphView");
            this.toolStrip_graphView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_multipleCursor,
				this.toolStripSeparator21,
				this.toolStripButton_graphLegends,
				this.toolStripSeparator22,
				this.toolStripButton_allCheck,
				this.toolStripButton_allUncheck,
				this.toolStripSeparator11,
				this.toolStripButton_cursorLabel,
				this.toolStripSeparator28,
				this.toolStripComboBox_changePlotFormat});
            this.toolStrip_graphView.Name = "toolStrip_graphView";
            // 
            // toolStripButton_multipleCursor
            // 
            this.toolStripButton_multipleCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_multipleCursor, "toolStripButton_multipleCursor");
            this.toolStripButton_multipleCursor.Name = "toolStripButton_multipleCursor";
            this.toolStripButton_multipleCursor.Click += new System.EventHandler(this.toolStripMenuItem_multipleCursor_Click);
            // 
            // toolStripSeparator21
            // 
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // toolStripButton_graphLegends
            // 
            this.toolStripButton_graphLegends.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_graphLegends, "toolStripButton_graphLegends");
            this.toolStripButton_graphLegends.Name = "toolStripButton_graphLegends";
            this.toolStripButton_graphLegends.Click += new System.EventHandler(this.toolStripMenuItem_graphLegends_Click);
            // 
            // toolStripSeparator22
            // 
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            // 
            // toolStripButton_allCheck
            // 
            this.toolStripButton_allCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_allCheck, "toolStripButton_allCheck");
            this.toolStripButton_allCheck.Name = "toolStripButton_allCheck";
            this.toolStripButton_allCheck.Click += new System.EventHandler(this.toolStripMenuItem_allChecked_Click);
            // 
            // toolStripButton_allUncheck
            // 
            this.toolStripButton_allUncheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_allUncheck, "toolStripButton_allUncheck");
            this.toolStripButton_allUncheck.Name = "toolStripButton_allUncheck";
            this.toolStripButton_allUncheck.Click += new System.EventHandler(this.toolStripMenuItem_allUnchecked_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripButton_cursorLabel
            // 
            this.toolStripButton_cursorLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_cursorLabel, "toolStripButton_cursorLabel");
            this.toolStripButton_cursorLabel.Name = "toolStripButton_cursorLabel";
            this.toolStripButton_cursorLabel.Click += new System.EventHandler(this.toolStripMenuItem_cursorLabel_Click);
            // 
            // toolStripSeparator28
            // 
            resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            // 
            // toolStripComboBox_changePlotFormat
            // 
            this.toolStripComboBox_changePlotFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBox_changePlotFormat, "toolStripComboBox_changePlotFormat");
            this.toolStripComboBox_changePlotFormat.Name = "toolStripComboBox_changePlotFormat";
            this.toolStripComboBox_changePlotFormat.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripComboBox_changePlotFormat.DropDownClosed += new System.EventHandler(this.toolStripComboBox_changePlotFormat_DropDownClosed);
            this.toolStripComboBox_changePlotFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBox_changePlotFormat_KeyDown);
            // 
            // toolStrip_graphOperation
            // 
            resources.ApplyResources(this.toolStrip_graphOperation, "toolStrip_graphOperation");
            this.toolStrip_graphOperation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_alignment,
				this.toolStripButton_superimpose,
				this.toolStripSeparator24,
				this.toolStripButton_jumpCursor,
				this.toolStripSeparator25,
				this.toolStripButton_autoAdjustUpperLowerByDisplayTerm,
				this.toolStripButton_autoAdjustUpperLowerByAllTerm,
				this.toolStripSeparator23,
				this.toolStripButton_widen,
				this.toolStripButton_narrow,
				this.toolStripSeparator34,
				this.toolStripButton_moveUp,
				this.toolStripButton_moveDown,
				this.toolStripSeparator33,
				this.toolStripButton_moveLeft,
				this.toolStripButton_moveRight,
				this.toolStripComboBox_moveQuantity,
				this.toolStripSeparator26,
				this.toolStripButton_timeReduction,
				this.toolStripButton_timeExpansion,
				this.toolStripSeparator32,
				this.toolStripButton_showPreviousGraph,
				this.toolStripButton_showNextGraph});
            this.toolStrip_graphOperation.Name = "toolStrip_graphOperation";
            // 
            // toolStripButton_alignment
            // 
            this.toolStripButton_alignment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_alignment, "toolStripButton_alignment");
            this.toolStripButton_alignment.Name = "toolStripButton_alignment";
            this.toolStripButton_alignment.Click += new System.EventHandler(this.toolStripMenuItem_graphAlignment_Click);
            // 
            // toolStripButton_superimpose
            // 
            this.toolStripButton_superimpose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_superimpose, "toolStripButton_superimpose");
            this.toolStripButton_superimpose.Name = "toolStripButton_superimpose";
            this.toolStripButton_superimpose.Click += new System.EventHandler(this.toolStripMenuItem_graphSuperimpose_Click);
            // 
            // toolStripSeparator24
            // 
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            // 
            // toolStripButton_jumpCursor
            // 
            this.toolStripButton_jumpCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_jumpCursor, "toolStripButton_jumpCursor");
            this.toolStripButton_jumpCursor.Name = "toolStripButton_jumpCursor";
            this.toolStripButton_jumpCursor.Click += new System.EventHandler(this.toolStripMenuItem_jumpCursor_Click);
            // 
            // toolStripSeparator25
            // 
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            // 
            // toolStripButton_autoAdjustUpperLowerByDisplayTerm
            // 
            this.toolStripButton_autoAdjustUpperLowerByDisplayTerm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_autoAdjustUpperLowerByDisplayTerm, "toolStripButton_autoAdjustUpperLowerByDisplayTerm");
            this.toolStripButton_autoAdjustUpperLowerByDisplayTerm.Name = "toolStripButton_autoAdjustUpperLowerByDisplayTerm";
            this.toolStripButton_autoAdjustUpperLowerByDisplayTerm.Click += new System.EventHandler(this.toolStripMenuItem_byDisplayTerm_Click);
            // 
            // toolStripButton_autoAdjustUpperLowerByAllTerm
            // 
            this.toolStripButton_autoAdjustUpperLowerByAllTerm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_autoAdjustUpperLowerByAllTerm, "toolStripButton_autoAdjustUpperLowerByAllTerm");
            this.toolStripButton_autoAdjustUpperLowerByAllTerm.Name = "toolStripButton_autoAdjustUpperLowerByAllTerm";
            this.toolStripButton_autoAdjustUpperLowerByAllTerm.Click += new System.EventHandler(this.toolStripMenuItem_byAllTerm_Click);
            // 
            // toolStripSeparator23
            // 
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            // 
            // toolStripButton_widen
            // 
            this.toolStripButton_widen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_widen, "toolStripButton_widen");
            this.toolStripButton_widen.Name = "toolStripButton_widen";
            this.toolStripButton_widen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_widen_MouseDown);
            this.toolStripButton_widen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_widen_MouseUp);
            this.toolStripButton_widen.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripButton_narrow
            // 
            this.toolStripButton_narrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_narrow, "toolStripButton_narrow");
            this.toolStripButton_narrow.Name = "toolStripButton_narrow";
            this.toolStripButton_narrow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_narrow_MouseDown);
            this.toolStripButton_narrow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_narrow_MouseUp);
            this.toolStripButton_narrow.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripSeparator34
            // 
            resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            // 
            // toolStripButton_moveUp
            // 
            this.toolStripButton_moveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_moveUp, "toolStripButton_moveUp");
            this.toolStripButton_moveUp.Name = "toolStripButton_moveUp";
            this.toolStripButton_moveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveUp_MouseDown);
            this.toolStripButton_moveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveUp_MouseUp);
            this.toolStripButton_moveUp.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripButton_moveDown
            // 
            this.toolStripButton_moveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_moveDown, "toolStripButton_moveDown");
            this.toolStripButton_moveDown.Name = "toolStripButton_moveDown";
            this.toolStripButton_moveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveDown_MouseDown);
            this.toolStripButton_moveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveDown_MouseUp);
            this.toolStripButton_moveDown.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripSeparator33
            // 
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            // 
            // toolStripButton_moveLeft
            // 
            this.toolStripButton_moveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_moveLeft, "toolStripButton_moveLeft");
            this.toolStripButton_moveLeft.Name = "toolStripButton_moveLeft";
            this.toolStripButton_moveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveLeft_MouseDown);
            this.toolStripButton_moveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveLeft_MouseUp);
            this.toolStripButton_moveLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripButton_moveRight
            // 
            this.toolStripButton_moveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_moveRight, "toolStripButton_moveRight");
            this.toolStripButton_moveRight.Name = "toolStripButton_moveRight";
            this.toolStripButton_moveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveRight_MouseDown);
            this.toolStripButton_moveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_moveRight_MouseUp);
            this.toolStripButton_moveRight.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButton_for_autoMoveButton_Paint);
            // 
            // toolStripComboBox_moveQuantity
            // 
            this.toolStripComboBox_moveQuantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBox_moveQuantity, "toolStripComboBox_moveQuantity");
            this.toolStripComboBox_moveQuantity.Name = "toolStripComboBox_moveQuantity";
            this.toolStripComboBox_moveQuantity.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.toolStripComboBox_moveQuantity.DropDownClosed += new System.EventHandler(this.toolStripComboBox_moveQuantity_DropDownClosed);
            this.toolStripComboBox_moveQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBox_moveQuantity_KeyDown);
            // 
            // toolStripSeparator26
            // 
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            // 
            // toolStripButton_timeReduction
            // 
            this.toolStripButton_timeReduction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_timeReduction, "toolStripButton_timeReduction");
            this.toolStripButton_timeReduction.Name = "toolStripButton_timeReduction";
            this.toolStripButton_timeReduction.Click += new System.EventHandler(this.toolStripMenuItem_reduction_Click);
            // 
            // toolStripButton_timeExpansion
            // 
            this.toolStripButton_timeExpansion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_timeExpansion, "toolStripButton_timeExpansion");
            this.toolStripButton_timeExpansion.Name = "toolStripButton_timeExpansion";
            this.toolStripButton_timeExpansion.Click += new System.EventHandler(this.toolStripMenuItem_expansion_Click);
            // 
            // toolStripSeparator32
            // 
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            // 
            // toolStripButton_showPreviousGraph
            // 
            this.toolStripButton_showPreviousGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_showPreviousGraph, "toolStripButton_showPreviousGraph");
            this.toolStripButton_showPreviousGraph.Name = "toolStripButton_showPreviousGraph";
            this.toolStripButton_showPreviousGraph.Click += new System.EventHandler(this.toolStripMenuItem_showPreviousGraph_Click);
            // 
            // toolStripButton_showNextGraph
            // 
            this.toolStripButton_showNextGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_showNextGraph, "toolStripButton_showNextGraph");
            this.toolStripButton_showNextGraph.Name = "toolStripButton_showNextGraph";
            this.toolStripButton_showNextGraph.Click += new System.EventHandler(this.toolStripMenuItem_showNextGraph_Click);
            // 
            // toolStrip_online
            // 
            resources.ApplyResources(this.toolStrip_online, "toolStrip_online");
            this.toolStrip_online.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_openLoggingFile,
				this.toolStripButton_realtimeMonitor,
				this.toolStripSeparator20,
				this.toolStripButton_downloadLoggingFile,
				this.toolStripSeparator31,
				this.toolStripButton_beginMonitor,
				this.toolStripButton_endMonitor,
				this.toolStripSeparator27,
				this.toolStripButton_pauseMonitor,
				this.toolStripButton_restartMonitor,
				this.toolStripButton_clearGraph});
            this.toolStrip_online.Name = "toolStrip_online";
            // 
            // toolStripButton_openLoggingFile
            // 
            this.toolStripButton_openLoggingFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_openLoggingFile, "toolStripButton_openLoggingFile");
            this.toolStripButton_openLoggingFile.Name = "toolStripButton_openLoggingFile";
            this.toolStripButton_openLoggingFile.Click += new System.EventHandler(this.toolStripMenuItem_openLoggingFile_Click);
            // 
            // toolStripButton_realtimeMonitor
            // 
            this.toolStripButton_realtimeMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_realtimeMonitor, "toolStripButton_realtimeMonitor");
            this.toolStripButton_realtimeMonitor.Name = "toolStripButton_realtimeMonitor";
            this.toolStripButton_realtimeMonitor.Click += new System.EventHandler(this.toolStripMenuItem_realtimeMonitor_Click);
            // 
            // toolStripSeparator20
            // 
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // toolStripButton_downloadLoggingFile
            // 
            this.toolStripButton_downloadLoggingFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_downloadLoggingFile, "toolStripButton_downloadLoggingFile");
            this.toolStripButton_downloadLoggingFile.Name = "toolStripButton_downloadLoggingFile";
            this.toolStripButton_downloadLoggingFile.Click += new System.EventHandler(this.toolStripMenuItem_downloadLoggingFile_Click);
            // 
            // toolStripSeparator31
            // 
            resources.ApplyResources(this.toolStripSeparator31, "toolStripSeparator31");
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            // 
            // toolStripButton_beginMonitor
            // 
            this.toolStripButton_beginMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_beginMonitor, "toolStripButton_beginMonitor");
            this.toolStripButton_beginMonitor.Name = "toolStripButton_beginMonitor";
            this.toolStripButton_beginMonitor.Click += new System.EventHandler(this.toolStripMenuItem_beginMonitor_Click);
            // 
            // toolStripButton_endMonitor
            // 
            this.toolStripButton_endMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_endMonitor, "toolStripButton_endMonitor");
            this.toolStripButton_endMonitor.Name = "toolStripButton_endMonitor";
            this.toolStripButton_endMonitor.Click += new System.EventHandler(this.toolStripMenuItem_endMonitor_Click);
            // 
            // toolStripSeparator27
            // 
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            // 
            // toolStripButton_pauseMonitor
            // 
            this.toolStripButton_pauseMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_pauseMonitor, "toolStripButton_pauseMonitor");
            this.toolStripButton_pauseMonitor.Name = "toolStripButton_pauseMonitor";
            this.toolStripButton_pauseMonitor.Click += new System.EventHandler(this.toolStripMenuItem_pauseMonitor_Click);
            // 
            // toolStripButton_restartMonitor
            // 
            this.toolStripButton_restartMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_restartMonitor, "toolStripButton_restartMonitor");
            this.toolStripButton_restartMonitor.Name = "toolStripButton_restartMonitor";
            this.toolStripButton_restartMonitor.Click += new System.EventHandler(this.toolStripMenuItem_restartMonitor_Click);
            // 
            // toolStripButton_clearGraph
            // 
            this.toolStripButton_clearGraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_clearGraph, "toolStripButton_clearGraph");
            this.toolStripButton_clearGraph.Name = "toolStripButton_clearGraph";
            this.toolStripButton_clearGraph.Click += new System.EventHandler(this.toolStripMenuItem_clearGraph_Click);
            // 
            // toolStripPanel_right
            // 
            resources.ApplyResources(this.toolStripPanel_right, "toolStripPanel_right");
            this.toolStripPanel_right.Name = "toolStripPanel_right";
            this.toolStripPanel_right.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.toolStripPanel_right.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // toolStripPanel_left
            // 
            resources.ApplyResources(this.toolStripPanel_left, "toolStripPanel_left");
            this.toolStripPanel_left.Name = "toolStripPanel_left";
            this.toolStripPanel_left.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.toolStripPanel_left.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // toolStripPanel_bottom
            // 
            resources.ApplyResources(this.toolStripPanel_bottom, "toolStripPanel_bottom");
            this.toolStripPanel_bottom.Name = "toolStripPanel_bottom";
            this.toolStripPanel_bottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_bottom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // timer_toolBarButton
            // 
            this.timer_toolBarButton.Tick += new System.EventHandler(this.timer_toolBarButton_Tick);
            // 
            // toolStripSeparator35
            // 
            resources.ApplyResources(this.toolStripSeparator35, "toolStripSeparator35");
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            // 
            // MainFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolStripPanel_bottom);
            this.Controls.Add(this.toolStripPanel_left);
            this.Controls.Add(this.toolStripPanel_right);
            this.Controls.Add(this.toolStripPanel_top);
            this.Controls.Add(this.menuStrip_mainframe);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip_mainframe;
            this.Name = "MainFrame";
            this.Deactivate += new System.EventHandler(this.MainFrame_Deactivate);
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainFrame_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainFrame_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainFrame_DragEnter);
            this.menuStrip_mainframe.ResumeLayout(false);
            this.menuStrip_mainframe.PerformLayout();
            this.toolStripPanel_top.ResumeLayout(false);
            this.toolStripPanel_top.PerformLayout();
            this.toolStrip_window.ResumeLayout(false);
            this.toolStrip_window.PerformLayout();
            this.toolStrip_standard.ResumeLayout(false);
            this.toolStrip_standard.PerformLayout();
            this.toolStrip_event.ResumeLayout(false);
            this.toolStrip_event.PerformLayout();
            this.toolStrip_graphView.ResumeLayout(false);
            this.toolStrip_graphView.PerformLayout();
            this.toolStrip_graphOperation.ResumeLayout(false);
            this.toolStrip_graphOperation.PerformLayout();
            this.toolStrip_online.ResumeLayout(false);
            this.toolStrip_online.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
