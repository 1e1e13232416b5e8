/*
 * Coordinates the viewer's main MDI frame: it opens real-time monitor windows for logger units,
 * CPUs and the ECBS device, fetches log files from devices, and opens saved files through a
 * background parse step. Device-facing entry points first pass CanShowMdiWindow. They then show a
 * selection dialog or controller whose event handler (LoggingSettingSelected,
 * DataScienceFlowSettingSelected, LoggingFileSelected) builds the window or starts reading. The
 * shared realtimeWindow field carries a monitor window built in those handlers back to the opener
 * that shows it. File reads go through StartFileReading, which stores a FileReadingInfo in
 * fileInfos under a timestamp key, parses on a worker with the first matching HistFileAccessor,
 * and finishes in the completion handler, which shows the result window and records its folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Runtime;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime;
using GalleRex.Elvivia.FileConverter.Ctrl.Form;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// メインフレーム制御クラス
    /// </summary>
    public class MainFrameController
    {
        #region ●□ ファイルアクセサー
        /// <summary>
        /// Candidate parsers for a file's bytes, tried in this order by
        /// backgroundWorker_fileReading_DoWork. The first whose IsMatch accepts the data wins, so
        /// the Logging* readers are tested before the Csv/Binary/Tsv accessors, and each VersFuture
        /// accessor only after its plain counterpart. The same instances serve every read, so any
        /// state an accessor keeps, such as the FileToObjectInfo read by
        /// ShowFileToObjectErrorMessage, comes from the latest parse that used that instance.
        /// </summary>
        private ArrayList histFileAccessorList = new ArrayList() {
            new LoggingCsvReader(),
            new LoggingBinaryReader(),
            new LoggingTsvReader(),
            new CsvFileAccessor(),
            new CsvFileAccessorVersFuture(),
            new BinaryFileAccessor(),
            new BinaryFileAccessorVersFuture(),
            new TsvFileAccessor(),
        };
        #endregion

        #region ●□ 保存先フォルダ制御
        /// <summary>フォルダ制御クラスのリスト</summary>
        private SortedList<LOGGING_STORAGE_MEDIUM, RecentFolderController> recentFolderControllerList = new SortedList<LOGGING_STORAGE_MEDIUM, RecentFolderController>();

        /// <summary>PC保存用フォルダ制御クラス</summary>
        private RecentFolderController recentFolderController = null;

        /// <summary>ユニット保存用フォルダ制御クラス</summary>
        private RecentUnitFolderController recentUnitFolderController = null;
        #endregion

        #region ●□ 保存場所の表示設定
        /// <summary> 設定制御クラス </summary>
        private List<RecentFolderController> recentViewControllerList = new List<RecentFolderController>();
        #endregion

        #region ●□ ログ収集（ファイル選択）
        /// <summary>ログ収集ファイル選択制御クラスのリスト</summary>
        private List<LoggingFileSelectController> loggingFileSelectControllerList = new List<LoggingFileSelectController>();
        #endregion

        #region ●□ ファイルダウンロード
        /// <summary>ファイルダウンロード制御クラスのリスト</summary>
        private List<FileDownloadController> fileDownloadControllerList = new List<FileDownloadController>();
        #endregion

        #region ●□ ファイル読込
        /// <summary>ファイル読込情報（キー:ファイル読込時間 値:ファイル読込情報）</summary>
        private Hashtable fileInfos = new Hashtable();
        #endregion

        #region ●□ ウィンドウ表示
        /// <summary>メインフレーム</summary>
        private MainFrame mainFrame;

        /// <summary>メインフレーム</summary>
        public MainFrame MainFrame
        {
            // Set-only, and the only way the controller receives the frame. While it is null,
            // CanShowMdiWindow returns false, so every open method that checks it shows the
            // low-memory message and stops; this must therefore be set before any entry point is
            // used.
            set
            {
                mainFrame = value;
            }
        }

        /// <summary>ナビゲーション画面</summary>
        private NavigationForm navigationForm = null;

        /// <summary>FileConverter画面</summary>
        private FileConverterForm fileConverterForm = null;

        /// <summary>リアルタイム表示画面</summary>
        private AbsMonitorWindow realtimeWindow;
        #endregion

        #region ●□ コンストラクタ
        /// <summary>
        /// メインフレーム制御クラスのコンストラクタ
        /// </summary>
        public MainFrameController()
        {
            // Both folder-history controllers receive this controller; the unit one is accepted as
            // a RecentFolderController, which is what lets AddController store it in the same
            // sorted list as the PC one.
            recentFolderController     = new RecentFolderController(this);
            recentUnitFolderController = new RecentUnitFolderController(this);

            // Only PC and LOGGER_UNIT are registered here, and nothing else adds entries, so
            // GetController, which indexes the SortedList directly, throws KeyNotFoundException
            // for any other storage medium carried by a LocationOfFile.
            AddController(LOGGING_STORAGE_MEDIUM.PC, recentFolderController);
            AddController(LOGGING_STORAGE_MEDIUM.LOGGER_UNIT, recentUnitFolderController);

            // The view-setting history controller is kept outside recentFolderControllerList and
            // is reached only through OpenRecentGraphViewSettingList.
            recentViewSettingController = new RecentViewSettingController(this);
        }
        #endregion

        #region ●□ 保存場所の表示設定
        /// <summary>
        ///  保存場所の表示設定クラス
        /// </summary>
        private RecentViewSettingController recentViewSettingController;
        #endregion

        #region ●□ リアルタイムモニタ
        /// <summary>
        /// Opens a real-time monitor in two steps. The first switch resolves the target: it records
        /// a unit kind in the stored default, builds a bare LoggerUnitInfo for a CPU kind, or asks
        /// the user through the select dialog. The second switch opens the window for the resolved
        /// kind. Unit kinds go through a logging-setting dialog whose LoggingSettingSelected
        /// handler builds realtimeWindow; CPU kinds connect directly and build a
        /// RealTimeMonitorTrendWindow. Any cancel, failed check or unhandled kind returns without a
        /// window.
        /// </summary>
        public void OpenNewRealtimeWindow(LOGGING_SETTING_KIND loggingSettingKind, LOGGING_OBJECT selectObject)
        {
            // Checked before anything else, so no stored-default write or dialog happens when
            // memory is short; the check itself shows the message to the user.
            if (!CanShowMdiWindow(mainFrame)) return;
            // For the four unit kinds, a value fixed per kind is ORed into the stored default unit
            // type. OR only adds bits, so bits set by earlier calls stay in the stored value.
            int newUnitType = RegistryAccessor.GetDefaultUnitType();

            LoggerUnitInfo loggerUnitInfo = null;
            bool isUsePreviousTarget = false;
            switch (selectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 65536);
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 131072);
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 196608);
                    break;
                case LOGGING_OBJECT.RDL:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 262144);
                    break;
                case LOGGING_OBJECT.LCPU:
                    // For a CPU kind only the kind is known here. The bare info carries it into
                    // RealTimeMonitorController.Connect, and isUsePreviousTarget stays false so no
                    // earlier target is reused.
                    loggerUnitInfo = new LoggerUnitInfo();
                    loggerUnitInfo.SelectObject = LOGGING_OBJECT.LCPU;
                    isUsePreviousTarget = false;
                    break;
                case LOGGING_OBJECT.RCPU:
                    loggerUnitInfo = new LoggerUnitInfo();
                    loggerUnitInfo.SelectObject = LOGGING_OBJECT.RCPU;
                    isUsePreviousTarget = false;
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    loggerUnitInfo = new LoggerUnitInfo();
                    loggerUnitInfo.SelectObject = LOGGING_OBJECT.FX5CPU;
                    isUsePreviousTarget = false;
                    break;
                default:
                    // Any other kind, including QCPU and Unknown, asks the user. The returned info
                    // replaces selectObject so the second switch acts on the user's choice.
                    // Cancel, offline mode and an Unknown choice all end here, because the dialog
                    // helper returns null or an info whose kind is Unknown.
                    loggerUnitInfo = OpenLoggingObjectSelectForm(
                        out isUsePreviousTarget,
                        LoggingObjectSelectForm.OnlineRoute.RealTime);
                    if (loggerUnitInfo == null || LOGGING_OBJECT.Unknown == loggerUnitInfo.SelectObject)
                    {
                        return;
                    }
                    selectObject = loggerUnitInfo.SelectObject;
                    break;
            }

            switch (selectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                case LOGGING_OBJECT.HSDC_UNIT:
                case LOGGING_OBJECT.NZ2DL_UNIT:
                case LOGGING_OBJECT.RDL:
                    {
                        // The handler is attached before OpenLoggingSetting runs so that a
                        // selection made in the dialog reaches LoggingSettingSelected, which is
                        // where realtimeWindow is built for these unit kinds.
                        LoggingSettingSelectController loggingSettingSelectController = new LoggingSettingSelectController(mainFrame, loggingSettingKind);
                        loggingSettingSelectController.LoggingSettingSelected += new LoggingSettingSelectController.LoggingSettingSelectedEventHandler(LoggingSettingSelected);

                        bool result = loggingSettingSelectController.OpenLoggingSetting(loggingSettingKind);
                        if (!result)
                        {
                            return;
                        }

                        // The window shown is whatever LoggingSettingSelected left in
                        // realtimeWindow. That is null when the handler refused, for example after
                        // a read error or for a setting kind it does not build. A null from Show
                        // clears the field so it never points at a window that failed to show.
                        if (realtimeWindow != null)
                        {
                            AbsMonitorWindow window = AbsMonitorWindow.Show(realtimeWindow, mainFrame);
                            if (window == null)
                            {
                                realtimeWindow = null;
                            }
                        }
                    }
                    break;
                case LOGGING_OBJECT.LCPU:
                case LOGGING_OBJECT.RCPU:
                case LOGGING_OBJECT.FX5CPU:
                    { 
                        // Counts the frame's open RealTimeMonitorTrendWindow children. With
                        // REALTIMEMONITOR_WIN_MAX set to N, the call that would open window N+1
                        // finds openingCount equal to N and is refused with a message.
                        int openingCount = 0;
                        foreach (Form child in mainFrame.MdiChildren)
                        {
                            if (child is RealTimeMonitorTrendWindow)
                            {
                                openingCount++;
                            }
                        }

                        if (openingCount >= Define.REALTIMEMONITOR_WIN_MAX)
                        {
                            // 同時に起動がREALTIMEMONITOR_WIN_MAX数を超えているため処理を抜ける
                            MessageBoxEx.Show(
                                Program.ThisApplication,
                                Properties.Resources.VIEWER_MSG_INVALID_RTM_MULTI_WINDOW_OPEN,
                                Define.VIEWER_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            return;
                        }

                        // Connect runs before any window is built, so a failed or cancelled
                        // connection returns here with realtimeWindow unchanged and nothing
                        // opened.
                        RealTimeMonitorController realTimeMonitorController = new RealTimeMonitorController(mainFrame, loggerUnitInfo);
                        if (!realTimeMonitorController.Connect(loggerUnitInfo, isUsePreviousTarget)) return;

                        // Copies the connection details, including the Dz and common connection
                        // data, from the unit info into the location from which the trend window
                        // and its GroupSetting are built.
                        LocationOfFile location = new LocationOfFile();
                        location.SelectObject = loggerUnitInfo.SelectObject;
                        location.ConnectionType = loggerUnitInfo.ConnectionType;
                        location.ConnectString = loggerUnitInfo.DzConnectString;
                        location.DzConnectData = loggerUnitInfo.DzConnectData;
                        location.ServerAddress = loggerUnitInfo.IPAddress;
                        location.HostName = loggerUnitInfo.HostName;
                        location.ConnectCommonData = loggerUnitInfo.ConnectCommonData;
                        
                        // 値を設定する
                        realtimeWindow = GetRealTimeMonitorTrendWindow(location, new RealTimeMonitorSettingInfo(), new DisplayRealTimeData());

                        // GetRealTimeMonitorTrendWindow starts from empty settings objects and
                        // fills in only the per-CPU buffer size, so each window opened here begins
                        // from defaults. A null from the builder or from Show leaves
                        // realtimeWindow null.
                        AbsMonitorWindow window = AbsMonitorWindow.Show(realtimeWindow, mainFrame);
                        if (window == null)
                        {
                            realtimeWindow = null;
                        }
                    }
                    break;
                // QCPU can arrive here from the select dialog; it is accepted without opening
                // anything.
                case LOGGING_OBJECT.QCPU:
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region ●□ リアルタイムモニタ(EC)
        #region ●リアルタイムモニタ(EC)制御(オンライン)
        /// <summary>
        /// リアルタイムモニタ(EC)制御（オンライン）
        /// </summary>
        /// <param name="settingKind"></param>
        /// <param name="selectObject"></param>
        public void OpenNewRealtimeWindowEC(DATA_SCIENCE_SETTING_KIND settingKind, LOGGING_OBJECT selectObject)
        {
            // Opens an ECBS trend monitor; every other kind falls through the switch and does
            // nothing. The unit address is the fixed Define.ECBC_IPADDRESS, so no device selection
            // dialog is shown, only the data-science-flow setting dialog.
            if (!CanShowMdiWindow(mainFrame)) return;

            switch (selectObject)
            {
                case LOGGING_OBJECT.ECBS:
                    // System.Net.IPAddress throws ArgumentException unless this array holds 4 or
                    // 16 bytes.
                    byte[] ipAddress = Define.ECBC_IPADDRESS;

                    DataScienceFlowSettingSelectController dataScienceFlowSettingSelectController = new DataScienceFlowSettingSelectController(mainFrame);
                    // Wired before the dialog opens so the selection reaches
                    // DataScienceFlowSettingSelected, which stores the built window in
                    // realtimeWindow for the Show call below.
                    dataScienceFlowSettingSelectController.DataScienceFlowSettingSelected += new DataScienceFlowSettingSelectController.DataScienceFlowSettingSelectedEventHandler(DataScienceFlowSettingSelected);
                    LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                    loggerUnitInfo.SelectObject = LOGGING_OBJECT.ECBS;
                    loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS;
                    loggerUnitInfo.IPAddress = new System.Net.IPAddress(ipAddress);
                    
                    // ダイヤログを開く
                    bool result = dataScienceFlowSettingSelectController.OpenDataScienceFlowSettingSelectForm(settingKind, loggerUnitInfo);
                    if (!result)
                    {
                        return;
                    }
                    // realtimeWindow here is the one DataScienceFlowSettingSelected built; a null
                    // from Show clears the field.
                    AbsMonitorWindow window = AbsMonitorWindow.Show(realtimeWindow, mainFrame);
                    if (window == null)
                    {
                        realtimeWindow = null;
                    }
                    break;
            }
        }
        /// <summary>
        /// リアルタイムモニタ(EC)制御（オンライン）
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        /// <param name="settingInfo"></param>
        /// <param name="monitorType"></param>
        private void DataScienceFlowSettingSelected(LoggerUnitInfo loggerUnitInfo, DataScienceFlowSettingInfo settingInfo, DATA_SCIENCE_MONITOR_TYPE monitorType)
        {
            // Re-checks memory because this runs from the dialog's event, after the opener's own
            // check. The location gets address, connection type, setting number and kind. HostName
            // and LoggingSettingName stay unset, so messages formatted from them show empty text.
            if (!CanShowMdiWindow(mainFrame)) return;

            LocationOfFile location = new LocationOfFile();
            location.ServerAddress = loggerUnitInfo.IPAddress;
            location.ConnectionType = loggerUnitInfo.ConnectionType;
            location.LoggingSettingNo = settingInfo.No;
            location.SelectObject = loggerUnitInfo.SelectObject;

            // Cleared first so that, if GetRealTimeECTrendWindow throws, the field holds null
            // rather than a window from an earlier request.
            realtimeWindow = null;
            realtimeWindow = GetRealTimeECTrendWindow(location, settingInfo, monitorType);
        }
        #endregion

        #region ●リアルタイムモニタ制御(GX Works接続)
        /// <summary>
        /// リアルタイムモニタ制御(GX Works接続)
        /// </summary>
        /// <param name="selectObject"></param>
        /// <param name="isUsePreviousTarget"></param>
        public void OpenNewRealtimeWindowForGXWorks(LOGGING_OBJECT selectObject, bool isUsePreviousTarget)
        {
            // Opens a CPU real-time monitor using connection data fetched by
            // RealTimeMonitorController.GetConnectionData instead of the select dialog. The
            // controller is created without unit info, and the fetched info then goes to Connect.
            // QCPU, RDL and any other kind return without effect.
            if (!CanShowMdiWindow(mainFrame)) return;

            switch (selectObject)
            {

                case LOGGING_OBJECT.FX5CPU:
                case LOGGING_OBJECT.LCPU:
                case LOGGING_OBJECT.RCPU:
                    {
                        RealTimeMonitorController realTimeMonitorController = new RealTimeMonitorController(mainFrame, null);

                        LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                        loggerUnitInfo.SelectObject = selectObject;
                        // Passed by ref, so GetConnectionData may replace loggerUnitInfo. A false
                        // return means there is no connection data to use, and nothing is opened.
                        if (!(realTimeMonitorController.GetConnectionData(mainFrame, ref loggerUnitInfo, isUsePreviousTarget))) return;

                        if (!realTimeMonitorController.Connect(loggerUnitInfo, isUsePreviousTarget)) return;

                        LocationOfFile location = new LocationOfFile();
                        location.SelectObject = loggerUnitInfo.SelectObject;
                        location.ConnectionType = loggerUnitInfo.ConnectionType;
                        location.ConnectString = loggerUnitInfo.DzConnectString;
                        location.DzConnectData = loggerUnitInfo.DzConnectData;
                        location.ServerAddress = loggerUnitInfo.IPAddress;
                        location.HostName = loggerUnitInfo.HostName;
                        location.ConnectCommonData = loggerUnitInfo.ConnectCommonData;

                        // 値を設定する
                        realtimeWindow = GetRealTimeMonitorTrendWindow(location, new RealTimeMonitorSettingInfo(), new DisplayRealTimeData());

                        // Same build-and-show sequence as the CPU branch of OpenNewRealtimeWindow;
                        // this path does not count already open monitor windows first.
                        AbsMonitorWindow window = AbsMonitorWindow.Show(realtimeWindow, mainFrame);
                        if (window == null)
                        {
                            realtimeWindow = null;
                        }

                        break;
                    }
                case LOGGING_OBJECT.QCPU:
                case LOGGING_OBJECT.RDL:
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion

        #region ●□ オンライン取得設定
        /// <summary>
        /// ログ収集機器選択ダイアログを開き、ダウンロード元を決定します
        /// </summary>
        private LoggerUnitInfo OpenLoggingObjectSelectForm(out bool isUsePreviousTarget, LoggingObjectSelectForm.OnlineRoute onlineRoute)
        {
            // Returns null on cancel or in offline mode, and OpenNewRealtimeWindow treats null as
            // the signal to stop. The out flag is assigned on every path: false on cancel, the
            // dialog's PreviousTarget otherwise. The using block disposes the dialog only after
            // its CurrentUnitInfo has been read.
            using (var loggingObjectSelectForm = new LoggingObjectSelectForm(onlineRoute))
            {
                DialogResult dialogResult = loggingObjectSelectForm.ShowDialog(mainFrame);

                if (DialogResult.OK == dialogResult)
                {
                    LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
                    // 前回の選択状態を適用する
                    if (loggingObjectSelectForm.PreviousTarget)
                    {
                        loggerUnitInfo = loggingObjectSelectForm.CurrentUnitInfo;
                    }
                    else
                    {
                        loggerUnitInfo.SelectObject = loggingObjectSelectForm.CurrentUnitInfo.SelectObject;
                    }
                    isUsePreviousTarget = loggingObjectSelectForm.PreviousTarget;

                    // オフラインの場合
                    if (loggingObjectSelectForm.IsOfflineMode)
                    {
                        // Offline mode only edits monitor settings. RCPU and FX5CPU need
                        // DZClientManager2.getInstance() to return non-null, and both show the
                        // same RCPU message when it does not.
                        if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.RCPU &&
                            null == DZClientManager2.getInstance())
                        {
                            MessageUtil.ShowInformationMessage(
                                mainFrame,
                                Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RTM_SETTING_RCPU);
                            return null;
                        }
                        else if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.FX5CPU &&
                                 null == DZClientManager2.getInstance())
                        {
                            MessageUtil.ShowInformationMessage(
                                mainFrame,
                                Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RTM_SETTING_RCPU);
                            return null;
                        }

                        // The buffer size defaults to the chosen CPU's constant, and any other
                        // kind keeps 0. The settings form opens modally, and null is returned
                        // afterward so the caller opens no online monitor.
                        DisplayRealTimeData rtmDispData = new DisplayRealTimeData();
                        int bufferSize = 0;

                        if (LOGGING_OBJECT.LCPU == loggerUnitInfo.SelectObject)
                        {
                            bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_LCPU;
                        }
                        else if (LOGGING_OBJECT.RCPU == loggerUnitInfo.SelectObject)
                        {
                            bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_RCPU;
                        }
                        else if(LOGGING_OBJECT.FX5CPU == loggerUnitInfo.SelectObject)
                        {
                            bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_FX5CPU;
                        }

                        rtmDispData.MonitorConditionSetting.BufferSize = bufferSize;
                        RealTimeMonitorSettingController settingController = new RealTimeMonitorSettingController
                            (Program.ThisApplication, loggerUnitInfo.SelectObject, rtmDispData);
                        settingController.OpenRealTimeMonitorSettingFormModal(true);
                        return null;
                    }
                    return loggerUnitInfo;
                }
                else
                {
                    isUsePreviousTarget = false;
                    return null;
                }
            }
        }
        #endregion

        #region ●□ ログ収集（データ取得）
        /// <summary>
        /// リアルタイムモニタ設定「モニタ」ボタンを押下した際の操作処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="loggerUnitInfo">接続先ユニット情報</param>
        /// <param name="loggingSettingInfo">トレンド表示を開始した収集設定</param>
        private void LoggingSettingSelected(object sender, LoggerUnitInfo loggerUnitInfo, LoggingSettingInfo loggingSettingInfo)
        {
            // Builds the unit monitor window for the chosen setting and leaves it in
            // realtimeWindow for OpenNewRealtimeWindow to show; this handler does not show the
            // window itself.
            if (!CanShowMdiWindow(mainFrame)) return;

            LocationOfFile location = new LocationOfFile();
            location.ServerAddress = loggerUnitInfo.IPAddress;
            location.ConnectionType = loggerUnitInfo.ConnectionType;
            location.LoggingSettingNo = loggingSettingInfo.No;
            location.LoggingSettingName = loggingSettingInfo.Name;
            location.SelectObject = loggerUnitInfo.SelectObject;

            // Cleared before the kind check, so a setting kind other than TREND_SETTING or
            // EVENT_SETTING, or a builder that returns null, leaves no window to show.
            realtimeWindow = null;
            
            if (loggingSettingInfo.Kind == LOGGING_SETTING_KIND.TREND_SETTING)
            {
                realtimeWindow = GetRealTimeTrendWindow(location, loggingSettingInfo);
            }
            else if (loggingSettingInfo.Kind == LOGGING_SETTING_KIND.EVENT_SETTING)
            {
                realtimeWindow = GetRealTimeEventWindow(location);
            }
        }
        #endregion

        #region ●□ モニタ（リアルタイムイベントモニタ）
        private GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow GetRealTimeEventWindow(LocationOfFile location)
        {
            EventSettingReader eventSettingReader = new EventSettingReader();

            // A failed event-condition check returns null and no window is created; otherwise the
            // new window only receives the location.
            if (!eventSettingReader.CheckEventCondition(location, mainFrame)) return null;

            RealTimeEventWindow realTimeEventWindow = new RealTimeEventWindow();
            if (realTimeEventWindow != null)
            {
                realTimeEventWindow.File = location;
            }

            return realTimeEventWindow;
        }
        #endregion

        #region ●□ モニタ（リアルタイムトレンドモニタ）
        /// <summary>
        /// Builds a RealTimeTrendWindow for a unit logging setting. It reads the setting's group
        /// data through LoggingSettingReader and maps each failure result to null, with a message
        /// for the not-found, no-signal and version cases. For HSDC it then converts the timing
        /// fields, and finally wraps the GroupSetting in a GraphInfo passed to the window. Returns
        /// null on any failure.
        /// </summary>
        private GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow GetRealTimeTrendWindow(LocationOfFile location, LoggingSettingInfo loggingSettingInfo)
        {
            #region 接続先ユニット情報組立
            // This LoggerUnitInfo exists only to format the destination text in the messages
            // below.
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.HostName = location.HostName;
            loggerUnitInfo.IPAddress = location.ServerAddress;
            loggerUnitInfo.ConnectionType = location.ConnectionType;
            #endregion

            #region リアルタイムモニタ条件入手
            LoggingSettingReader reader = new LoggingSettingReader();
            GroupSetting groupSetting = null;

            // The read runs for every kind, but results are checked only for the four unit kinds
            // below. For any other kind, the window is built from whatever groupSetting the reader
            // returned.
            LoggingSettingReader.ReadResult result = reader.GetLoggingDataList(location, mainFrame, out groupSetting);
            if (location.SelectObject == LOGGING_OBJECT.LOGGER_UNIT)
            {
                switch (result)
                {
                    // These four results return null without showing a message here.
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.CancelAttestation:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND,
                            location.LoggingSettingName,
                            UnitClientMessage.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                            UnitClientMessage.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(mainFrame,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    default:
                        break;
                }
            }
            else if (location.SelectObject == LOGGING_OBJECT.HSDC_UNIT)
            {
                // The HSDC branch differs from LOGGER_UNIT in using the label-group message for a
                // missing setting and HSDCUnitClientMessage for the destination text.
                switch (result)
                {
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.CancelAttestation:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LABEL_GROUP_SETTING_NOT_FOUND,
                            location.LoggingSettingName,
                            HSDCUnitClientMessage.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                            HSDCUnitClientMessage.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(mainFrame,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    default:
                        break;
                }
            }
            else if (location.SelectObject == LOGGING_OBJECT.NZ2DL_UNIT)
            {
                switch (result)
                {
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.CancelAttestation:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND,
                            location.LoggingSettingName,
                            UnitClientMessage.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                            UnitClientMessage_nz.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(mainFrame,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    default:
                        break;
                }
            }
            else if (location.SelectObject == LOGGING_OBJECT.RDL)
            {
                // RDL formats its destination text with UnitClientMessageRDL; the results and
                // messages otherwise match the other unit kinds.
                switch (result)
                {
                    case LoggingSettingReader.ReadResult.ConnectError:
                    case LoggingSettingReader.ReadResult.CancelAttestation:
                    case LoggingSettingReader.ReadResult.GetLoggingFail:
                    case LoggingSettingReader.ReadResult.GetLoggingDataListFail:
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND,
                            location.LoggingSettingName,
                            UnitClientMessageRDL.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.LoggingDataNotFound:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                            UnitClientMessageRDL.GetDestinationString(loggerUnitInfo),
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.ShowSignalsNotFound:
                        MessageBoxEx.Show(mainFrame,
                            Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    case LoggingSettingReader.ReadResult.DisabledDisplayVersion:
                        MessageBoxEx.Show(mainFrame,
                            string.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                            location.LoggingSettingName),
                            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return null;
                    default:
                        break;
                }
            }
            #endregion
            #region HSDC 用グループ設定表示

            // For HSDC the decimal sampling cycle is split into a whole part and a nanosecond
            // part. With Millisecond type it is first divided by 1000: 1500 gives 1.5, so
            // SamplingCycle is 1 and SamplingCycleNano is 0.5 × 10^9 = 500000000. Otherwise 2.25
            // gives 2 and 250000000. DistributionCycle is multiplied by 1000.
            if (location.SelectObject == LOGGING_OBJECT.HSDC_UNIT)
            {
                // Any exception stops the whole build and returns null with no message. Examples
                // are an OverflowException from decimal.ToUInt32 on a negative or too-large value,
                // or a null groupSetting.
                try
                {
                    if (loggingSettingInfo.SamplingType == HSDC_SAMPLING_TYPE_ENUM.Millisecond)
                    {
                        groupSetting.Config.SamplingCycle = decimal.ToUInt32(Math.Truncate(loggingSettingInfo.SamplingCycle / 1000));
                        groupSetting.Config.SamplingCycleNano = decimal.ToUInt32((loggingSettingInfo.SamplingCycle / 1000 % 1) * 1000 * 1000 * 1000);
                    }
                    else
                    {
                        groupSetting.Config.SamplingCycle = decimal.ToUInt32(Math.Truncate(loggingSettingInfo.SamplingCycle));
                        groupSetting.Config.SamplingCycleNano = decimal.ToUInt32((loggingSettingInfo.SamplingCycle % 1) * 1000 * 1000 * 1000);
                    }

                    groupSetting.Config.DistributionType = loggingSettingInfo.DistributionType;
                    groupSetting.Config.DistributionCycle = loggingSettingInfo.DistributionCycle * 1000;
                    groupSetting.Config.RecordNumber = loggingSettingInfo.RecordNumber;
                }
                catch
                {
                    return null;
                }
            }
            #endregion
            #region リアルタイムモニタ条件設定
            // GraphInfo carries the group setting into the window; AddNext receives it together
            // with the location.
            GraphInfo graphInfo = new GraphInfo();
            graphInfo.Setting = groupSetting;
            
            RealTimeTrendWindow realTimeTrendWindow = new RealTimeTrendWindow();
            if (realTimeTrendWindow != null)
            {
                realTimeTrendWindow.AddNext(location, graphInfo);
            }
#endregion

            return realTimeTrendWindow;
        }
        #endregion

        #region ●□ モニタ（リアルタイムトレンドモニタ(EC)）
        /// <summary>
        /// リアルタイムトレンドモニタ(EC)画面を作成します
        /// </summary>
        /// <param name="location">接続先ユニットの情報</param>
        /// <param name="dataScienceFlowSettingInfo">データサイエンスフロー設定情報</param>
        /// <param name="monitorType">モニタ種別</param>
        /// <returns>作成した画面、作成できない場合null</returns>
        private AbsMonitorWindow GetRealTimeECTrendWindow(
            LocationOfFile location,
            DataScienceFlowSettingInfo dataScienceFlowSettingInfo,
            DATA_SCIENCE_MONITOR_TYPE monitorType)
        {
            #region 接続先ユニット情報組立
            // Built only for the destination text in messages; unlike the unit builder, it also
            // copies SelectObject.
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.HostName = location.HostName;
            loggerUnitInfo.IPAddress = location.ServerAddress;
            loggerUnitInfo.ConnectionType = location.ConnectionType;
            loggerUnitInfo.SelectObject = location.SelectObject;
            #endregion

            #region リアルタイムモニタ条件入手
            DataScienceFlowSettingReader reader = new DataScienceFlowSettingReader();
            GroupSetting groupSetting = null;

            // The read happens before the kind check, so for a location whose kind is not ECBS the
            // reader still runs and its result is discarded.
            DataScienceFlowSettingReader.ReadResult result = reader.GetDataScienceFlowDataList(
                location, mainFrame, dataScienceFlowSettingInfo.SettingType, monitorType, out groupSetting);

            if (location.SelectObject != LOGGING_OBJECT.ECBS)
            {
                return null;
            }

            // Same result mapping as the unit builder, with UnitClientMessageECBS supplying the
            // destination text.
            switch (result)
            {
                case DataScienceFlowSettingReader.ReadResult.ConnectError:
                case DataScienceFlowSettingReader.ReadResult.CancelAttestation:
                case DataScienceFlowSettingReader.ReadResult.GetDataScienceFlowSettingFail:
                case DataScienceFlowSettingReader.ReadResult.GetDataScienceFlowDataListFail:
                    return null;
                case DataScienceFlowSettingReader.ReadResult.DataScienceFlowSettingNotFound:
                    MessageBoxEx.Show(mainFrame,
                        string.Format(Properties.Resources.VIEWER_MSG_LOGGING_SETTING_NOT_FOUND,
                        location.LoggingSettingName,
                        UnitClientMessageECBS.GetDestinationString(loggerUnitInfo),
                        location.LoggingSettingName),
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                case DataScienceFlowSettingReader.ReadResult.DataScienceFlowDataNotFound:
                    MessageBoxEx.Show(mainFrame,
                        string.Format(Properties.Resources.VIEWER_MSG_LOGGING_DATA_NOT_FOUND,
                        UnitClientMessageECBS.GetDestinationString(loggerUnitInfo),
                        location.LoggingSettingName),
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                case DataScienceFlowSettingReader.ReadResult.ShowSignalsNotFound:
                    MessageBoxEx.Show(mainFrame,
                        Properties.Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                case DataScienceFlowSettingReader.ReadResult.DisabledDisplayVersion:
                    MessageBoxEx.Show(mainFrame,
                        string.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_LOGGING_SETTING_VERSION,
                        location.LoggingSettingName),
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                default:
                    break;
            }
            #endregion

            #region リアルタイムモニタ条件設定
            GraphInfo graphInfo = new GraphInfo();
            graphInfo.Setting = groupSetting;

            // The window receives the monitor type and the setting's type from the request before
            // AddNext hands it the location and graph.
            RealTimeTrendWindowEC realTimeTrendWindowEC = new RealTimeTrendWindowEC();
            realTimeTrendWindowEC.MonitorType = monitorType;
            realTimeTrendWindowEC.SettingType = dataScienceFlowSettingInfo.SettingType;
            realTimeTrendWindowEC.AddNext(location, graphInfo);
            #endregion

            return realTimeTrendWindowEC;
        }
        #endregion

        #region ●□ モニタ(リアルタイムモニタ接続)設定画面
        /// <summary>
        /// リアルタイムモニタ画面を表示します
        /// </summary>
        /// <param name="location">接続先ユニットの情報</param>
        /// <param name="realTimeMonitorSettingInfo"> リアルタイムモニタ設定情報</param>
        /// <param name="displayRealTimeData"> 表示用リアルタイムモニタ設定情報</param>
        /// <returns>作成した画面、作成できない場合null</returns>
        private AbsMonitorWindow GetRealTimeMonitorTrendWindow (
            LocationOfFile location,
            RealTimeMonitorSettingInfo realTimeMonitorSettingInfo,
            DisplayRealTimeData displayRealTimeData)
        {
            // Null settings give null. Only LCPU, RCPU and FX5CPU are built. Each picks its
            // real-time module info by name with index 0 and its default buffer size, and any
            // other kind returns null before a GroupSetting is made.
            if (realTimeMonitorSettingInfo == null) return null;
            
            GraphInfo graphInfo = new GraphInfo();

            #region リアルタイムモニタ条件入手
            ModuleInfo moduleInfo = null;
            int bufferSize = 0;
            switch (location.SelectObject)
            {
                case LOGGING_OBJECT.LCPU:
                    moduleInfo = ModuleInfoManagement.GetModuleInfoRealtime("LCPU", 0);
                    bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_LCPU;
                    break;
                case LOGGING_OBJECT.RCPU:
                    moduleInfo = ModuleInfoManagement.GetModuleInfoRealtime("RCPU", 0);
                    bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_RCPU;
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    moduleInfo = ModuleInfoManagement.GetModuleInfoRealtime("FX5CPU", 0);
                    bufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_FX5CPU;
                    break;
                default:
                    return null;
            }
            // DefaultデータをRealTimeMonitorSettingInfoに反映
            realTimeMonitorSettingInfo.MonitorConditionSetting.BufferSize = bufferSize;
            // The buffer size goes into both the settings copied into the group config below and
            // the display data handed to the window, so both start with the same value.
            displayRealTimeData.MonitorConditionSetting.BufferSize = bufferSize;

            ArrayList argsList = new ArrayList();
            GroupSetting setting = GroupSettingFactory.CreateInstance(argsList);

            setting = GroupSettingFactory.CreateInstance(argsList);

            // LoggingObject is set first because the encoding switch below branches on
            // setting.Config.LoggingObject.
            setting.Config.LoggingObject = location.SelectObject;

            #region リアルタイムモニタ条件組立
            // Connection fields are copied only when Config is a LoggingConfig; otherwise they
            // stay unset and the window is still built.
            LoggingConfig config = (setting.Config as LoggingConfig);
            if (config != null)
            {
                config.HostName = location.HostName;
                config.IPAddress = location.ServerAddress;
                config.ConnectionType = location.ConnectionType;
                config.ConnectString = location.ConnectString;
                config.ModuleInfo = moduleInfo;
            }
            #endregion

            #region CPUにあわせて設定
            // LCPU uses Encoding.Default's code page without UTF-16LE, while RCPU and FX5CPU apply
            // UTF-16LE with Encoding.Unicode's code page, 1200.
            switch (setting.Config.LoggingObject)
            {
                case LOGGING_OBJECT.LCPU:
                    setting.IsApplyUTF16LE = false;
                    setting.CurrentCodePage = Encoding.Default.CodePage;
                    break;
                case LOGGING_OBJECT.RCPU:
                case LOGGING_OBJECT.FX5CPU:
                    setting.IsApplyUTF16LE = true;
                    setting.CurrentCodePage = Encoding.Unicode.CodePage;
                    break;
                default:
                    return null;
            }
            #endregion

            // Setting is attached before UpdateShowSignals and Copy, since both reach it through
            // graphInfo.Setting. Copy is given the caller's settings, which now hold the buffer
            // size set above.
            graphInfo.Setting = setting;
            graphInfo.Setting.UpdateShowSignals();
            graphInfo.Setting.Config.RealTimeMonitorSettingInfo.Copy(realTimeMonitorSettingInfo);
            #endregion

            // The window is created with the CPU kind and the display data; AddNext then adds the
            // location and graph.
            RealTimeMonitorTrendWindow realTimeTrendWindow = new RealTimeMonitorTrendWindow(location.SelectObject, displayRealTimeData);
            if (realTimeTrendWindow != null)
            {
                realTimeTrendWindow.AddNext(location, graphInfo);
            }

            return realTimeTrendWindow;
        }
        #endregion

        #region ●□ ログ収集（ファイル選択）
        #region ●ファイル選択
        /// <summary>
        /// 機器のログファイルをオンラインで開きます
        /// </summary>
        /// <param name="selectObject"></param>
        public void OpenLoggingFile(LOGGING_OBJECT selectObject, string dirPath)
        {
            // There are two ways in. A caller-supplied dirPath skips the dialog and only records
            // the unit kind in the stored default. An empty dirPath shows the select dialog and
            // picks the device's root folder. Either way, selection runs through a
            // LoggingFileSelectController whose LoggingFileSelected event starts the file reading.
            if (!CanShowMdiWindow(mainFrame)) return;

            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.Unknown;
            bool isUsePreviousTarget = false;
            loggerUnitInfo.SelectObject = selectObject;

            if (!String.IsNullOrEmpty(dirPath))
            {
                // Same OR of a per-kind value into the stored default as in OpenNewRealtimeWindow;
                // CPU kinds and all others leave it unchanged.
                int newUnitType = RegistryAccessor.GetDefaultUnitType();
                switch (selectObject)
                {
                    case LOGGING_OBJECT.LOGGER_UNIT:
                        RegistryAccessor.SetDefaultUnitType(newUnitType | 65536);
                        break;
                    case LOGGING_OBJECT.HSDC_UNIT:
                        RegistryAccessor.SetDefaultUnitType(newUnitType | 131072);
                        break;
                    case LOGGING_OBJECT.NZ2DL_UNIT:
                        RegistryAccessor.SetDefaultUnitType(newUnitType | 196608);
                        break;
                    case LOGGING_OBJECT.RDL:
                        RegistryAccessor.SetDefaultUnitType(newUnitType | 262144);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // ログ収集機器選択フォーム表示
                using (LoggingObjectSelectForm loggingObjectSelectForm = new LoggingObjectSelectForm(LoggingObjectSelectForm.OnlineRoute.FileOpen))
                {
                    // On OK the dialog's unit info replaces the one built above, so the user's
                    // choice overrides selectObject.
                    DialogResult dialogResult = loggingObjectSelectForm.ShowDialog();

                    if (DialogResult.OK == dialogResult)
                    {
                        loggerUnitInfo = loggingObjectSelectForm.CurrentUnitInfo;
                        isUsePreviousTarget = loggingObjectSelectForm.PreviousTarget;
                    }
                    else
                    {
                        return;
                    }
                }

                // 機器ごとのログ格納ディレクトリパスを決定する
                switch (loggerUnitInfo.SelectObject)
                {
                    // Root folder per kind: for example, an RCPU choice gives "/SD" and
                    // LOGGER_UNIT gives "/CF". HSDC_UNIT, Unknown and any unlisted kind return
                    // without opening anything.
                    case LOGGING_OBJECT.LOGGER_UNIT:
                        dirPath = "/CF";
                        break;
                    case LOGGING_OBJECT.NZ2DL_UNIT:
                        dirPath = "/CF";
                        break;
                    case LOGGING_OBJECT.QCPU:
                        dirPath = "/ATA";
                        break;
                    case LOGGING_OBJECT.LCPU:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.RCPU:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.RDL:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.FX5CPU:
                        dirPath = "/SD";
                       break;
                    default:
                        return;
                }
            }

            // ファイル選択管理コントローラー
            LoggingFileSelectController loggingFileSelectController = new LoggingFileSelectController(mainFrame);
            // The controller stays in loggingFileSelectControllerList while OpenLoggingFile runs,
            // which is what IsDownloadProcessing reports. The event handler also removes it;
            // List.Remove on an absent item just returns false, so the second removal does
            // nothing.
            loggingFileSelectController.LoggingFileSelected += new LoggingFileSelectController.LoggingFileSelectedEventHandler(LoggingFileSelected);
            loggingFileSelectControllerList.Add(loggingFileSelectController);

            loggingFileSelectController.CurrentUnitInfo = loggerUnitInfo;

            try
            {
                // With a reused target, the controller gets the full unit info. Otherwise only the
                // path is passed, and the info is available through CurrentUnitInfo set above.
                if (isUsePreviousTarget)
                {
                    loggingFileSelectController.OpenLoggingFile(loggerUnitInfo, dirPath);
                }
                else
                {
                    loggingFileSelectController.OpenLoggingFile(dirPath);
                }
            }
            catch
            {
            }
            
            // Exceptions from the selection are swallowed, so execution reaches this removal
            // whatever happened inside the call.
            loggingFileSelectControllerList.Remove(loggingFileSelectController);
        }

        /// <summary>
        /// 機器のログファイルをオンラインで開きます
        /// </summary>
        /// <param name="loggerUnitInfo">接続先ユニットの情報</param>
        /// <param name="dirPath">ディレクトリパス</param>
        /// <returns>リアルタイムモニタからの起動許可（true:許可 false:不許可）</returns>
        public bool OpenLoggingFile(LoggerUnitInfo loggerUnitInfo, string dirPath)
        {
            // Overload for a unit info that is already known. Returns true when the memory check
            // fails, true for LOGGER_UNIT whatever the controller returned, the controller's
            // result for other kinds, and false if the call throws.
            if (!CanShowMdiWindow(mainFrame)) return true;
            // ファイル選択管理コントローラー
            LoggingFileSelectController loggingFileSelectController = new LoggingFileSelectController(mainFrame);
            loggingFileSelectController.LoggingFileSelected += new LoggingFileSelectController.LoggingFileSelectedEventHandler(LoggingFileSelected);
            loggingFileSelectControllerList.Add(loggingFileSelectController);

            // 返却用判定変数
            bool result = false;
            bool propareResult = false;
            try
            {
                result = loggingFileSelectController.OpenLoggingFile(loggerUnitInfo, dirPath);
                if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.LOGGER_UNIT)
                {
                    propareResult = true;
                }
                else
                {
                    propareResult = result;
                }
            }
            catch
            {
                result = false;
                propareResult = false;
            }

            loggingFileSelectControllerList.Remove(loggingFileSelectController);
            return propareResult;
        }

        /// <summary>
        /// ログ収集操作処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ファイル取得結果</param>
        private void LoggingFileSelected(object sender, FileDownloadEventArgs e)
        {
            // Runs when a selection finishes. The controller is dropped from the pending list
            // before the result is checked, so a failed selection also stops counting as in
            // progress.
            LoggingFileSelectController loggingFileSelectController = sender as LoggingFileSelectController;

            if (loggingFileSelectControllerList.Contains(loggingFileSelectController))
            {
                loggingFileSelectControllerList.Remove(loggingFileSelectController);
            }

            if (!e.Result) return;

            // Host text prefers the IP address string, then the host name; an info with both set
            // uses the IP. It is null when neither is present.
            string hostNameOfIp;
            if (e.LoggerUnitInfo.IPAddress != null)
            {
                hostNameOfIp = e.LoggerUnitInfo.IPAddress.ToString();
            }
            else if (!String.IsNullOrEmpty(e.LoggerUnitInfo.HostName))
            {
                hostNameOfIp = e.LoggerUnitInfo.HostName;
            }
            else
            {
                hostNameOfIp = null;
            }

            // Only the first downloaded file is used. Its bytes go into the condition, so the
            // worker parses them without reading from disk.
            HistoricalWindowArgs args = new HistoricalWindowArgs(
                    e.FileDownloadInfos[0].SourceFileName,
                    hostNameOfIp,
                    e.LoggerUnitInfo.ConnectionType,
                    e.LoggerUnitInfo.DzConnectData, e.LoggerUnitInfo.ConnectCommonData, e.LoggerUnitInfo.DzConnectString
                );

            FileReadingCondition condition = new FileReadingCondition(e.FileDownloadInfos[0].FileData, args);

            // 処理開始
            StartFileReading(condition);
        }
        #endregion
        #endregion

        #region ●□ 保存済みのログファイル（前回ファイル一覧から選択）
        /// <summary>
        /// 履歴ファイルを開く
        /// </summary>
        public void OpenLocalFile()
        {
            if (!CanShowMdiWindow(mainFrame)) return;

            // Falls back to the user's Personal folder when the stored path no longer exists, so
            // the dialog opens in an existing folder.
            string dirPath = RegistryAccessor.GetLocalLoggingOpenPath();
            if (!System.IO.Directory.Exists(dirPath))
            {
                dirPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            OpenLocalFile(dirPath);
         }

        /// <summary>
        /// ファイル選択ダイアログを表示し、選択したファイルの解析を開始します
        /// </summary>
        public bool OpenLocalFile(string dirPath)
        {
            // Returns false only for a missing folder; a failed memory check, a cancelled dialog
            // and a started open all return true. The chosen file's folder is stored before the
            // read starts, so it becomes the next default even if parsing fails.
            if (!CanShowMdiWindow(mainFrame)) return true;
            
            // 選択パスの確認
            if (!System.IO.Directory.Exists(dirPath))
            {
                return false;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.VIEWER_LOCAL_LOGGING_FILE_FILTER;
            dlg.InitialDirectory = dirPath;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() != DialogResult.OK) return true;

            RegistryAccessor.SetLocalLoggingOpenPath(Path.GetDirectoryName(dlg.FileName));

            OpenWindowFromLocalFile(dlg.FileName);

            return true;
        }

        /// <summary>
        /// 指定したファイルから解析を開始します
        /// </summary>
        public void OpenWindowFromLocalFile(string filePath)
        {
            // A null FileData tells the worker to read the file at the args' path itself.
            if (!CanShowMdiWindow(mainFrame)) return;
            
            HistoricalWindowArgs args = new HistoricalWindowArgs(filePath);
            FileReadingCondition condition = new FileReadingCondition(null, args);
    
            // 処理開始
            StartFileReading(condition);
        }
        #endregion

        #region ●□ ユニットのログファイル（解析用取り出し）
        /// <summary>
        /// ファイルをダウンロードします
        /// </summary>
        public void DownloadFile(LOGGING_OBJECT selectObject, string dirPath)
        {
            // Downloads device files for analysis; this path runs no memory check. The stored
            // default unit type is updated before the path check, so it also changes when the
            // dialog is shown next. LCPU, QCPU, RCPU and Unknown leave it unchanged.
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.Unknown;
            bool isUsePreviousTarget = false;
            loggerUnitInfo.SelectObject = selectObject;

            int newUnitType = RegistryAccessor.GetDefaultUnitType();

            switch (selectObject)
            {
                case LOGGING_OBJECT.LOGGER_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 65536);
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 131072);
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 196608);
                    break;
                case LOGGING_OBJECT.RDL:
                    RegistryAccessor.SetDefaultUnitType(newUnitType | 262144);
                    break;
                case LOGGING_OBJECT.LCPU:
                    
                    break;
                case LOGGING_OBJECT.QCPU:
                    break;
                case LOGGING_OBJECT.RCPU:
                    break;
                case LOGGING_OBJECT.Unknown:
                    break;
                default:
                    break;
            }

            // An empty dirPath means the user chooses the device. A supplied path skips the dialog
            // and keeps isUsePreviousTarget false, so the path-only DownloadFile call is used.
            if (String.IsNullOrEmpty(dirPath))
            {
                // ログ収集機器選択フォーム表示
                using (LoggingObjectSelectForm loggingObjectSelectForm = new LoggingObjectSelectForm(LoggingObjectSelectForm.OnlineRoute.FileDownload))
                {
                    DialogResult dialogResult = loggingObjectSelectForm.ShowDialog();

                    if (DialogResult.OK == dialogResult)
                    {
                        loggerUnitInfo = loggingObjectSelectForm.CurrentUnitInfo;
                        isUsePreviousTarget = loggingObjectSelectForm.PreviousTarget;
                    }
                    else
                    {
                        return;
                    }
                }

                // Same root folders as OpenLoggingFile; HSDC_UNIT and unlisted kinds end the
                // download without action.
                switch (loggerUnitInfo.SelectObject)
                {
                    case LOGGING_OBJECT.LOGGER_UNIT:
                        dirPath = "/CF";
                        break;
                    case LOGGING_OBJECT.NZ2DL_UNIT:
                        dirPath = "/CF";
                        break;
                    case LOGGING_OBJECT.QCPU:
                        dirPath = "/ATA";
                        break;
                    case LOGGING_OBJECT.LCPU:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.RCPU:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.RDL:
                        dirPath = "/SD";
                        break;
                    case LOGGING_OBJECT.FX5CPU:
                        dirPath = "/SD";
                        break;
                    default:
                        return;
                }
            }

            // ファイルダウンロード管理コントローラー
            FileDownloadController fileDownloadController = new FileDownloadController(mainFrame);
            // Listed in fileDownloadControllerList for IsDownloadProcessing; both FileDownloaded
            // and the removal after the try take it out again.
            fileDownloadController.FileDownloaded += new FileDownloadController.FileDownloadedEventHandler(FileDownloaded);
            fileDownloadControllerList.Add(fileDownloadController);

            fileDownloadController.CurrentUnitInfo = loggerUnitInfo;

            try
            {
                if (isUsePreviousTarget)
                {
                    fileDownloadController.DownloadFile(loggerUnitInfo, dirPath);
                }
                else
                {
                    fileDownloadController.DownloadFile(dirPath);
                }
            }
            catch
            {
            }

            fileDownloadControllerList.Remove(fileDownloadController);
        }

        /// <summary>
        /// ダウンロード処理へダウンロード完了通知する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ダウンロード結果</param>
        private void FileDownloaded(object sender, FileDownloadEventArgs e)
        {
            // Only takes the controller off the pending list; downloaded data is not opened here.
            FileDownloadController fileDownloadController = sender as FileDownloadController;
            if (fileDownloadControllerList.Contains(fileDownloadController))
            {
                fileDownloadControllerList.Remove(fileDownloadController);
            }
        }
        #endregion

        #region ●□ ファイル読込
        /// <summary>
        /// ファイル読込中かどうかを確認する
        /// </summary>
        /// <returns>true:ファイル読込中,false:未読込</returns>
        public bool IsFileReading()
        {
            // True while any StartFileReading entry is still in fileInfos; entries leave only in
            // the completion handler.
            if (fileInfos.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファイルの読込を開始する
        /// </summary>
        /// <param name="condition"></param>
        public void StartFileReading(FileReadingCondition condition)
        {
            // Each read gets its own worker and progress form in a FileReadingInfo keyed by the
            // current time. Hashtable.Add throws ArgumentException if an entry with the same key
            // already exists. The key goes to RunWorkerAsync so the worker and the completion
            // handler find the same entry.
            FileReadingInfo info = new FileReadingInfo(condition);
            object key = DateTime.Now;
            fileInfos.Add(key, info);
            info.BackgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_fileReading_DoWork);
            info.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_fileReading_RunWorkerCompleted);

            // The worker starts before the modal progress form opens; ShowDialog blocks this
            // method, and the completion handler later hides and releases the form.
            info.BackgroundWorker.RunWorkerAsync(key);

            info.ProgressForm.ShowDialog(mainFrame);
        }

        /// <summary>
        /// ファイル読込のバックグラウンド開始処理を行う
        /// </summary>
        private void backgroundWorker_fileReading_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It finds the entry by key, loads the bytes from disk when
            // none were supplied, picks the first matching accessor and parses. Failures are
            // stored in info.Result as exceptions rather than thrown. Putting the key in e.Result
            // is how the completion handler finds the entry.
            object key = e.Argument;
            if (fileInfos.ContainsKey(key))
            {
                FileReadingInfo info = fileInfos[key] as FileReadingInfo;
                byte[] data = info.Condition.FileData;

                // ファイルデータがなければ読み込む
                if (data == null)
                {
                    try
                    {
                        // パスが長すぎる場合、ファイル処理系メソッドが一部使用不可のため事前チェック
                        if (FileUtil.IsPathTooLong(info.Condition.Args.FileLocation.ExternalPath))
                        {
                            throw new ApplicationException(Properties.Resources.VIEWER_MSG_TOO_LONG_PATH);
                        }

                        // FileShare.ReadWrite lets the file be read while another process has it
                        // open for writing; the whole file is read into memory in one call.
                        using (FileStream str = new FileStream(
                            info.Condition.Args.FileLocation.Path,
                            FileMode.Open,
                            FileAccess.Read,
                            FileShare.ReadWrite
                        ))
                        {
                            using ( BinaryReader reader = new BinaryReader(str) )
                            {
                                data = reader.ReadBytes((Int32)str.Length);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Stored so the completion handler can show the message; the accessor
                        // search below still runs afterwards.
                        info.Result = ex;
                    }
                }

                // ファイルアクセサーの特定
                for (int i = 0; i < histFileAccessorList.Count; i++)
                {
                    // List order decides which accessor handles data that more than one could
                    // match.
                    HistFileAccessor accessor = histFileAccessorList[i] as HistFileAccessor;
                    if (accessor.IsMatch(data))
                    {
                        info.Acessor = accessor;
                        break;
                    }
                }

                // ファイル解析
                if (info.Acessor != null)
                {
                    // ToObject's return value becomes info.Result. When no accessor matched,
                    // Result keeps its earlier value, which is null unless the disk read failed.
                    try
                    {
                        info.Result = info.Acessor.ToObject(data);
                    }
                    catch (Exception ex)
                    {
                        info.Result = ex;
                    }
                }

                e.Result = key;
            }
        }

        /// <summary>
        /// ファイル読込の後処理を行う
        /// </summary>
        private void backgroundWorker_fileReading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the worker finishes, and checks info.Result in order.
            // NotSupportedException and ApplicationException show their own message text, and
            // OutOfMemoryException shows the memory message. Any other exception, and a null
            // result, show the broken-file message with the path. Anything else is treated as
            // parsed data. The key is removed from fileInfos whether or not the entry was found.
            FileReadingInfo info = fileInfos[e.Result] as FileReadingInfo;
            if (info != null)
            {
                mainFrame.Select();
                info.ProgressForm.Hide();

                if (info.Result is System.NotSupportedException)
                {
                    NotSupportedException exception = info.Result as NotSupportedException;
                    MessageBoxEx.Show(Program.ThisApplication,
                        exception.Message,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (info.Result is System.OutOfMemoryException)
                {
                    OutOfMemoryException exception = info.Result as OutOfMemoryException;
                    string outOfMemoryExceptionError = Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
                    MessageBoxEx.Show(Program.ThisApplication,
                        outOfMemoryExceptionError,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (info.Result is System.ApplicationException)
                {
                    // This branch also carries the too-long-path message that the worker throws
                    // before opening the file.
                    ApplicationException exception = info.Result as ApplicationException;
                    MessageBoxEx.Show(Program.ThisApplication,
                        exception.Message,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // 例外
                else if (info.Result is System.Exception)
                {
                    // Any other exception is reported as a broken file, naming the external path
                    // rather than the exception text.
                    string msg = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, info.Condition.Args.FileLocation.ExternalPath);
                    MessageBoxEx.Show(Program.ThisApplication,
                        msg,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // 例外無しで結果が戻ってきた場合は正常動作
                else if (info.Result != null)
                {
                    // 解析結果を使用して帳票を表示する 正常に開ければ履歴に追加する
                    AbsMonitorWindow form = AbsMonitorWindow.Show(info.Acessor.CreateWindow(info.Condition.Args, info.Result), mainFrame);
                    // The date-format warning check runs for these accessor types, and for types
                    // derived from them, whether or not the window was shown.
                    if (info.Acessor is CsvFileAccessor ||
                        info.Acessor is BinaryFileAccessor ||
                        info.Acessor is TsvFileAccessor ||
                        info.Acessor is LoggingCsvReader ||
                        info.Acessor is LoggingBinaryReader ||
                        info.Acessor is LoggingTsvReader)
                    {
                        ShowFileToObjectErrorMessage(info.Acessor);
                    }
                    if (form != null)
                    {
                        // GetController throws for a storage medium other than PC or LOGGER_UNIT.
                        GetController(info.Condition.Args.FileLocation.StorageMedium)
                            .AddRecentFolder(info.Condition.Args.FileLocation);
                    }
                }
                // そのほかのパターン
                else if (info.Result == null)
                {
                    // Reached when no accessor matched the data and the disk read did not fail.
                    string msg = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, info.Condition.Args.FileLocation.ExternalPath);
                    MessageBoxEx.Show(Program.ThisApplication,
                        msg,
                        Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Disposes the worker and the progress form; the key removal that follows lets
                // IsFileReading become false.
                info.Release();
            }
            fileInfos.Remove(e.Result);
        }

        /// <summary>
        /// 読込パターンを判定して、データの不整合があった場合、ＮＧダイアログを表示する
        /// </summary>
        private void ShowFileToObjectErrorMessage(HistFileAccessor accessor)
        {
            // 見落とし防止
            if (accessor == null || accessor.FileToObjectInfo == null)
            {
                return;
            }

            // 読込情報取得
            ObjectInfo info = accessor.FileToObjectInfo;
            // A message is produced only for CsvFileAccessor and LoggingCsvReader results,
            // including derived types; other accessors end with an empty message and nothing is
            // shown. Each of the two has its own resource strings for an insufficient date-time
            // format and for invalid date-times.
            string message = string.Empty;

            if (accessor is CsvFileAccessor)
            {
                // For CsvFileAccessor, the insufficient-format message gets both the invalid
                // date-time text and the format in use; the LoggingCsvReader version gets only the
                // format.
                if (info.Result == ObjectInfo.ResultKind.InsufficientDateTimeFormat)
                {
                    message = string.Format(
                        Properties.Resources.MessageInsufficientDateTimeFormat,
                        DateUtil.InvalidDateTimeStringWithMillisecond,
                        info.DateTimeFormat);
                }
                else if (info.Result == ObjectInfo.ResultKind.ContainInvalidDateTime)
                {
                    message = string.Format(
                        Properties.Resources.MessageContainInvalidDateTime,
                        DateUtil.InvalidDateTimeStringWithMillisecond);
                }
            }
            else if (accessor is LoggingCsvReader)
            {
                if (info.Result == ObjectInfo.ResultKind.InsufficientDateTimeFormat)
                {
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_INSUFFICIENT_DATETIME_FORMAT,
                        info.DateTimeFormat);
                }
                else if (info.Result == ObjectInfo.ResultKind.ContainInvalidDateTime)
                {
                    message = string.Format(
                        Properties.Resources.VIEWER_MSG_CONTAIN_INVALID_DATETIME,
                        DateUtil.InvalidDateTimeStringWithMillisecond);
                }
            }

            // 指定日付フォーマット違いの警告文がある場合は表示
            if (message != string.Empty)
            {
                MessageBoxEx.Show(Program.ThisApplication,
                    message,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// ファイル読込で利用するデータを保持するクラス
        /// </summary>
        public class FileReadingCondition
        {
            /// <summary>
            /// ファイルデータ
            /// </summary>
            private byte[] fileData;
            /// <summary>
            ///  コンストラクタ生成用引数
            /// </summary>
            private HistoricalWindowArgs args;

            /// <summary>
            /// ファイルデータ
            /// </summary>
            public byte[] FileData
            {
                get { return this.fileData; }
            }

            /// <summary>
            /// コンストラクタ生成用引数
            /// </summary>
            public HistoricalWindowArgs Args
            {
                get { return this.args; }
            }

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            /// <param name="fileData">ファイルデータ</param>
            /// <param name="args">記録設定情報</param>
            public FileReadingCondition(byte[] fileData, HistoricalWindowArgs args)
            {
                // A null fileData means the worker must read the file at Args.FileLocation.Path.
                // Non-null data, as from a device download, is parsed as it is.
                this.fileData = fileData;
                this.args = args;
            }
        }

        /// <summary>
        /// ファイル読込で利用するデータを保持するクラス
        /// </summary>
        public class FileReadingInfo
        {
            /// <summary>
            /// ファイル読込に使用する情報
            /// </summary>
            private FileReadingCondition condition;

            /// <summary>
            /// バックグラウンドワーカー
            /// </summary>
            private CulturedBGWorker backgroundWorker;
            /// <summary>
            ///  進捗バー
            /// </summary>
            private MarqueeProgressForm progressForm;
            /// <summary>
            /// ファイル読込に使用するアクセサー
            /// </summary>
            private HistFileAccessor accessor;
            /// <summary>
            /// ファイルオブジェクト
            /// </summary>
            private Object result;

            /// <summary>
            /// ファイル読込に使用する情報
            /// </summary>
            public FileReadingCondition Condition
            {
                get { return this.condition; }
                set { this.condition = value; }
            }

            /// <summary>
            /// バックグラウンドワーカー
            /// </summary>
            public CulturedBGWorker BackgroundWorker
            {
                get { return this.backgroundWorker; }
                set { this.backgroundWorker = value; }
            }

            /// <summary>
            ///  進捗バー
            /// </summary>
            public MarqueeProgressForm ProgressForm
            {
                get { return this.progressForm; }
                set { this.progressForm = value; }
            }

            /// <summary>
            /// ファイル読込に使用するアクセサー
            /// </summary>
            public HistFileAccessor Acessor
            {
                get { return this.accessor; }
                set { this.accessor = value; }
            }

            /// <summary>
            /// ファイルオブジェクト
            /// </summary>
            public Object Result
            {
                get { return this.result; }
                set { this.result = value; }
            }

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            /// <param name="condition">ファイル読込用条件</param>
            public FileReadingInfo(FileReadingCondition condition)
            {
                // One instance per read: it owns the worker and the progress form, and it collects
                // the accessor and result that the worker sets. The completion handler reads these
                // and then calls Release.
                this.condition = condition;

                // バックグラウンドワーカーと進捗状況画面作成
                this.backgroundWorker = new CulturedBGWorker();
                // No progress reports and no cancellation. The marquee form's cancel button is
                // disabled to match, so a read runs until the worker completes.
                backgroundWorker.WorkerReportsProgress = false;
                backgroundWorker.WorkerSupportsCancellation = false;

                this.progressForm = new MarqueeProgressForm(false, 0, 0);
                progressForm.Text = Properties.Resources.VIEWER_FILE_READING_DLG_TEXT;
                progressForm.CancelEnabled = false;
                progressForm.Description = Properties.Resources.VIEWER_FILE_READING_DLG_DESCRIPTION;
            }

            /// <summary>
            /// 解放処理
            /// </summary>
            public void Release()
            {
                // Each reference is nulled after disposing, so a second Release call does nothing.
                if (backgroundWorker != null)
                {
                    backgroundWorker.Dispose();
                    backgroundWorker = null;
                }

                if (progressForm != null)
                {
                    progressForm.Dispose();
                    progressForm = null;
                }
            }
        }
        #endregion

        #region ●□ ハンドラ
        /// <summary>
        /// ナビゲーションダイアログを表示する
        /// </summary>
        public void ShowNavigationDialog()
        {
            // The form is recreated once it has been closed and disposed. Each new instance gets
            // its events wired to this controller, with the device and event entries going to the
            // same OpenLoggingFile and OpenNewRealtimeWindow methods. It is shown modeless and
            // owned by the frame.
            if (navigationForm == null || navigationForm.IsDisposed)
            {
                navigationForm = null;
                navigationForm = new NavigationForm();
                navigationForm.Download += new NavigationForm.NavigationEventHandler(DownloadFile);
                navigationForm.LoggingDevice += new NavigationForm.NavigationLoggingEventHandler(OpenLoggingFile);
                navigationForm.LoggingEvent += new NavigationForm.NavigationLoggingEventHandler(OpenLoggingFile);
                navigationForm.NowDevice += new NavigationForm.NavigationNowEventHandler(OpenNewRealtimeWindow);
                navigationForm.NowEvent += new NavigationForm.NavigationNowEventHandler(OpenNewRealtimeWindow);
            }

            if (!navigationForm.Visible)
            {
                navigationForm.Show(mainFrame);
            }
        }

        /// <summary>
        /// ナビゲーションダイアログの表示状態を返す
        /// </summary>
        /// <returns>true:表示,false:非表示</returns>
        public bool NavigationDialogVisible
        {
            get
            {
                return (navigationForm != null && navigationForm.Visible);
            }
        }

        /// <summary>
        /// 表示言語を変更する
        /// </summary>
        public void ShowSwitchDisplayLanguageDialog()
        {
            // Shown modally and centred on the frame; the using block disposes the dialog when it
            // closes.
            using (SwitchDisplayLanguageForm dialog = new SwitchDisplayLanguageForm())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog(mainFrame);
            }
        }

        /// <summary>
        /// ElviviaFileConverter表示
        /// </summary>
        public void ShowFileConverterDialog()
        {
            // An existing, undisposed converter form is left as it is, not shown again or
            // activated; only a newly created one is shown. Any exception while creating or
            // showing it shows the cannot-execute message instead of propagating.
            try
            {
                if (fileConverterForm == null || fileConverterForm.IsDisposed)
                {
                    fileConverterForm = new FileConverterForm();

                    if (!fileConverterForm.Visible)
                    {
                        fileConverterForm.Show(mainFrame);
                    }
                }
            }
            catch
            {
                MessageBoxEx.Show(mainFrame, 
                    Properties.Resources.VIEWER_MSG_CANNOT_EXECUTE_FILECONVERTER,
                    Define.VIEWER_TITLE, 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// ElviviaFileConverter閉じる
        /// </summary>
        public void CloseFileConverterDialog()
        {
            // Close is called only when a form was created. The reference is kept, so
            // ShowFileConverterDialog tests IsDisposed to decide whether to create a new one.
            if (fileConverterForm != null)
            {
                fileConverterForm.Close();
            }
        }

        /// <summary>
        /// ElviviaFileConverterダイアログの表示状態を返す
        /// </summary>
        /// <returns>true:表示,false:非表示</returns>
        public bool FileConverterDialogVisible
        {
            get
            {
                return (fileConverterForm != null && 
                    fileConverterForm.Visible);
            }
        }

        /// <summary>
        /// ElviviaFileConverterダイアログの閉じるフラグを返す
        /// </summary>
        public bool FileConverterCloseDialogFlg
        {
            get
            {
                // Reads CloseFlg from the converter form directly, so ShowFileConverterDialog must
                // have created the form first; with no form, this throws NullReferenceException.
                return fileConverterForm.CloseFlg;
            }
        }

        /// <summary>
        /// MELFANSwebに接続
        /// </summary>
        public void ConnectToMELFANSweb()
        {
            // URLを作成する
            string url = Properties.Resources.VIEWER_FASITE_URL;

            //URLにアクセスする
            System.Diagnostics.Process.Start("iexplore", url);
        }


        /// <summary>
        /// Mdiウィンドウを表示できるかどうか
        /// </summary>
        /// <param name="mainFrame">起動するElviviaSW1DNN_VIEWERのメインフレーム</param>
        /// <returns>true 表示可能, false:メモリ空き容量が足りず表示不可</returns>
        public static bool CanShowMdiWindow(Form mainFrame)
        {
            // Probes for about 50 MB. MemoryFailPoint checks that this much can be reserved; then
            // a 50 MB array is allocated and one byte per megabyte is written, 50 writes at
            // offsets 0, 1048576, … 51380224. Failure of either step gives false, and a runtime
            // without MemoryFailPoint gives true. A null frame skips the probe and also gives
            // false.
            bool canShow = false;
            if (mainFrame != null)
            {
                #region 条件を見て判断
                try
                {
                    int required = 50;
                    using (MemoryFailPoint memFailPoint = new MemoryFailPoint(required))
                    {
                        required *= 1024 * 1024;  // MBからバイトにする
                        byte[] bytes = new byte[required];
                        for (int i = 0; i < required; i += 1024 * 1024)
                        {
                            bytes[i] = 0xFF;
                        }
                    }
                    canShow = true;
                }
                catch (InsufficientMemoryException)
                {
                    canShow = false;
                }
                catch (OutOfMemoryException)
                {
                    canShow = false;
                }
                catch (NotImplementedException)
                {
                    canShow = true; // MemoryFailPoint is not implemented on Mono
                }
                #endregion
            }

            // The message is shown even when mainFrame is null, with no owner. The one-second
            // sleep then blocks the calling thread after the message is dismissed.
            if (!canShow)//引っかかった場合、メッセージ表示
            {
                MessageBoxEx.Show(
                    mainFrame,
                    Properties.Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                Thread.Sleep(1000);
            }

            return canShow;
        }
        #endregion

        #region ●□ ファイルダウンロードチェック処理
        /// <summary>
        /// ファイル選択・ダウンロード処理中かどうかを検証する
        /// </summary>
        /// <returns>true: 処理中, false: 処理なし</returns>
        public bool IsDownloadProcessing()
        {
            // Counts both pending file-selection and download controllers. Each is listed only
            // while its OpenLoggingFile or DownloadFile call runs, or until its completion event
            // removes it.
            return (loggingFileSelectControllerList.Count + fileDownloadControllerList.Count) > 0;
        }
        #endregion

        #region ●□ 保存先フォルダ選択
        /// <summary>
        /// PC上のファイルを開く場合に、履歴メニューが選択された場合
        /// </summary>
        public void OpenRecentFolder(ToolStripMenuItem menu)
        {
            // Each history menu is filled by its own controller: PC folders here, unit folders and
            // view settings in the two methods below.
            recentFolderController.LoadMenu(menu);
        }

        /// <summary>
        /// ユニット上のファイルを開く場合に、履歴メニューが選択された場合
        /// </summary>
        public void OpenRecentUnitFolder(ToolStripMenuItem menu)
        {
            recentUnitFolderController.LoadMenu(menu);
        }

        /// <summary>
        /// 保存場所の表示履歴メニューを開く
        /// </summary>
        /// <param name="menu">対象のメニュー</param>
        public void OpenRecentGraphViewSettingList(ToolStripMenuItem menu)
        {
            recentViewSettingController.LoadMenu(menu);
        }

        private void AddController(LOGGING_STORAGE_MEDIUM storageMedium, RecentFolderController controller)
        {
            // Indexer assignment replaces any controller already held for the medium, where
            // SortedList.Add would throw on a duplicate key.
            recentFolderControllerList[storageMedium] = controller;
        }

        private RecentFolderController GetController(LOGGING_STORAGE_MEDIUM storageMedium)
        {
            // The SortedList indexer throws KeyNotFoundException when no controller was registered
            // for the medium.
            return recentFolderControllerList[storageMedium];
        }

        public void AddRecentFolder(LocationOfFile[] locations)
        {
            // Only the first location is recorded, and only when the array is non-null and
            // non-empty and that location has a path; its storage medium picks the controller.
            if (locations == null) return;
            if (locations.Length < 1) return;
            if (String.IsNullOrEmpty(locations[0].Path)) return;

            GetController(locations[0].StorageMedium).AddRecentFolder(locations[0]);
        }
        #endregion
    }
}
