/*
 * Runs the flow for opening a logging file that is stored on a connected unit. For the four CPU
 * targets it first refuses to run while the real-time monitor is playing. It then connects by unit
 * kind, checks the name the unit reports and lists the start directory. Next it opens a modal
 * browse form whose callbacks list folders and download the one chosen file, all through the
 * client fields set just before the form opens. CurrentUnitInfo must be set before the
 * one-argument OpenLoggingFile is called. When a download finishes, DownloadCompleted disposes the
 * downloader and raises LoggingFileSelected with the downloader's arguments.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using LOGGING_OBJECT = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// Keeps one client per unit kind in fields. The browse forms call back into the private Lookup
    /// and Download methods, and those read the same fields. Each field must therefore stay
    /// assigned and connected for as long as the form that uses it is open.
    /// </summary>
    public class LoggingFileSelectController
    {
        #region event

        /// <summary>
        /// Signature of the event raised once a download has completed; the arguments are the ones
        /// the FileDownloader passed to DownloadCompleted.
        /// </summary>
        public delegate void LoggingFileSelectedEventHandler(object sender, FileDownloadEventArgs e);
        /// <summary>
        /// Raised only from DownloadCompleted, after the downloader has been disposed. It is not
        /// raised when the user closes the browse form without opening a file.
        /// </summary>
        public event LoggingFileSelectedEventHandler LoggingFileSelected;

        #endregion

        #region fields

        /// <summary>
        /// Used as the owner of the browse dialogs. In the logger-unit paths its PreviousUnit is
        /// set after the browse form closes.
        /// </summary>
        private MainFrame mainFrame;

        /// <summary>
        /// Created anew in each logger-unit browse and disposed by the using block there.
        /// DownloadFile and LookupFile reuse it while the form is open.
        /// </summary>
        private UnitClient unitClient;
        /// <summary>
        /// Same role as unitClient, but for NZ2DL units; DownloadFile_nz and LookupFile_nz read it.
        /// </summary>
        private UnitClient_nz unitClient_nz;
        /// <summary>
        /// Same role as unitClient, but for RDL units; DownloadFileRDL and LookupFileRDL read it.
        /// </summary>
        private UnitClientRDL unitClientRDL;
        /// <summary>
        /// Holds the CPU-target client, created as the subtype that matches the selected object.
        /// Download and lookup callbacks use it during ShowDialog, and the finally block of
        /// BrowseFileForLCPU disposes it afterwards.
        /// </summary>
        private LCPUClient lcpuClient;

        /// <summary>
        /// Non-null from the start of a download until DownloadCompleted clears it. OpenLoggingFile
        /// uses that to decide whether to bring a progress display to the front.
        /// </summary>
        private FileDownloader fileDownloader;
        /// <summary>
        /// Stays null until the CurrentUnitInfo setter or the two-argument OpenLoggingFile assigns
        /// it. The one-argument overload, GetInstallableMemoryCardType and the callbacks all read
        /// it without a null check.
        /// </summary>
        private LoggerUnitInfo currentUnitInfo = null;

        /// <summary>
        /// Start directory for browsing. SelectLoggerUnit rewrites its card prefix, and each
        /// logger-unit branch of BrowseFile may pass it through CorrectDirPath.
        /// </summary>
        private string initialDirName = string.Empty;

        #endregion

        #region properties

        /// <summary>
        /// Write-only. It lets the caller choose the target before calling OpenLoggingFile(string),
        /// which browses whatever unit is stored here.
        /// </summary>
        public LoggerUnitInfo CurrentUnitInfo
        {
            set { currentUnitInfo = value; }
        }
        
        #endregion

        #region constructor

        /// <summary>
        /// Only stores the main frame; no connection is made until an OpenLoggingFile call.
        /// </summary>
        public LoggingFileSelectController(MainFrame mainFrame)
        {
            this.mainFrame = mainFrame;
        }

        #endregion

        #region methods

        /// <summary>
        /// \LOGGING\配下のファイルを開く
        /// </summary>
        public bool OpenLoggingFile( string dirName )
        {
            //LCPUリアルタイムモニタ中は接続先の変更を行わない
            if (currentUnitInfo.SelectObject == LOGGING_OBJECT.LCPU ||
                 currentUnitInfo.SelectObject == LOGGING_OBJECT.QCPU ||
                 currentUnitInfo.SelectObject == LOGGING_OBJECT.RCPU ||
                 currentUnitInfo.SelectObject == LOGGING_OBJECT.FX5CPU)
            {
                // Applies only to the LCPU, QCPU, RCPU and FX5CPU targets. While the application's
                // real-time monitor is playing, it shows an information message and returns false
                // before anything else runs, so the target is not changed.
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string msg = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, msg);
                    return false;
                }
            }

            // Stored in the field and not passed along because SelectLoggerUnit and SelectLCPU
            // read initialDirName directly. This has to happen before either is called.
            initialDirName = dirName;

            // Logger, NZ2DL and RDL units go through SelectLoggerUnit; every other selected object
            // is treated as a CPU target.
            if (currentUnitInfo.isLoggerUnit() || currentUnitInfo.isNZ2DLUnit() || currentUnitInfo.isRDLUnit())
            {

                // With no known connection type, the connection setting dialog opens with
                // SelectLoggerUnit as its callback. Any result other than OK returns false and
                // skips the progress check below.
                if (UNIT_CONNECTION_TYPE.Unknown == currentUnitInfo.ConnectionType)
                {
                    using (ConnectionSettingForm form = new ConnectionSettingForm(
                        SelectLoggerUnit,
                        ConnectionSettingForm.CONNECTION_TYPE.FILE_OPEN))
                    {
                        DialogResult result = form.ShowDialog(mainFrame);
                        if (result != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // A known connection type goes straight to SelectLoggerUnit with the main
                    // frame as owner. Its result is returned directly, so the bring-to-front step
                    // below does not run on this path.
                    return SelectLoggerUnit(mainFrame, currentUnitInfo);
                }
            }
            else
            {
                // Passes ConnectDlg = true, so the CPU client's own connection dialog is shown
                // first. A cancelled dialog or any exception becomes false here.
                if (SelectLCPU(mainFrame, currentUnitInfo, true) == false)
                {
                    return false;
                }
            }

            // FileDownloader がプログレス表示中だったら前面に持ってくる
            if (fileDownloader != null)
            {
                // A download started from an earlier browse may still be in progress, because
                // fileDownloader is only cleared in DownloadCompleted. Its progress display is
                // brought to the front.
                fileDownloader.BringToFrontForProgress();
            }

            // Reached after the connection dialog returned OK or a CPU browse succeeded. Closing
            // the browse form without choosing a file still ends here with true.
            return true;
        }

        public bool OpenLoggingFile(LoggerUnitInfo loggerUnitInfo, string dirName)
        {

            // Same real-time monitor guard as the one-argument overload, but checked against the
            // unit passed in and not the stored one.
            if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.LCPU ||
                 loggerUnitInfo.SelectObject == LOGGING_OBJECT.QCPU ||
                 loggerUnitInfo.SelectObject == LOGGING_OBJECT.RCPU ||
                loggerUnitInfo.SelectObject == LOGGING_OBJECT.FX5CPU)
            {
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string msg = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, msg);
                    return false;
                }
            }
            // Overwritten by the branch below in every case.
            bool isBrowseFile = true;

            initialDirName = dirName;

            // Replaced before browsing so that GetInstallableMemoryCardType and the Lookup and
            // Download callbacks, which read currentUnitInfo, see the new unit.
            currentUnitInfo = loggerUnitInfo;

            if (currentUnitInfo.isLoggerUnit() || currentUnitInfo.isNZ2DLUnit() || currentUnitInfo.isRDLUnit())
            {
                // Calls BrowseFile directly. The /CF or /SD prefix is not rewritten, and nothing
                // is caught, so a failed connection, a name mismatch or a listing error reaches
                // the caller as an exception.
                isBrowseFile = BrowseFile(mainFrame, currentUnitInfo, initialDirName);
            }
            else
            {
                // ConnectDlg = false makes BrowseFileForLCPU call Connect with the stored settings
                // instead of opening the connection dialog. Its exceptions are also not caught
                // here.
                isBrowseFile = BrowseFileForLCPU(mainFrame, currentUnitInfo, initialDirName,false);
            }

            return isBrowseFile;
        }
     

        /// <summary>
        /// メニューからオファーインターフェイスユニットを選択したとき。
        /// </summary>
        private bool SelectLoggerUnit(Control owner, LoggerUnitInfo loggerUnitInfo)
        {
            // Overwritten by BrowseFile unless an exception sets it to false.
            bool isBrowseFile = true;

            // previousがロガー時はCFカードに変換する。
            switch (currentUnitInfo.SelectObject)
            {
                // The first switch still sees the previous unit, because currentUnitInfo is only
                // replaced after both switches. It strips the card prefix of the old kind, and
                // kinds not listed leave the path as it is. For example, if GetPathWithoutCF turns
                // "/CF/LOGGING" into "/LOGGING" and the new target is RDL, the second switch
                // yields "/SD/LOGGING".
                case LOGGING_OBJECT.LOGGER_UNIT:
                    initialDirName = UnitClientMessage.GetPathWithoutCF(initialDirName);
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    initialDirName = UnitClientMessage.GetPathWithoutCF(initialDirName);
                    break;
                case LOGGING_OBJECT.HSDC_UNIT:
                    initialDirName = UnitClientMessage.GetPathWithoutCF(initialDirName);
                    break;
                case LOGGING_OBJECT.RDL:
                    initialDirName = UnitClientMessage.GetPathWithoutSD(initialDirName);
                    break;
            }

            switch (loggerUnitInfo.SelectObject)
            {
                // The second switch adds the card prefix for the newly selected kind: "/CF" for
                // logger, NZ2DL and HSDC units, "/SD" for RDL. CPU kinds get no prefix.
                case LOGGING_OBJECT.LOGGER_UNIT:
                    initialDirName = "/CF" + initialDirName;
                    break;
                case LOGGING_OBJECT.NZ2DL_UNIT:
                    initialDirName = "/CF" + initialDirName;
                    break;

                case LOGGING_OBJECT.HSDC_UNIT:
                    initialDirName = "/CF" + initialDirName;
                    break;
                case LOGGING_OBJECT.RDL:
                    initialDirName = "/SD" + initialDirName;
                    break;
            }
            // Must come after both switches, because the first switch depends on the previous
            // unit's kind.
            currentUnitInfo = loggerUnitInfo;

            try
            {
                // Browses from the rewritten initialDirName. The owner may be the connection
                // setting dialog when this runs as its callback.
                isBrowseFile = BrowseFile(owner, currentUnitInfo, initialDirName);
            }
            catch
            {
                // Every exception from BrowseFile becomes false here. That includes the deliberate
                // throw after a unit-name mismatch, whose message has already been shown.
                isBrowseFile = false;
            }
            return isBrowseFile;
        }

        /// <summary>
        /// Turns every exception from the CPU browse into false. It reads the start directory from
        /// initialDirName, not from a parameter.
        /// </summary>
        private bool SelectLCPU(Control owner, LoggerUnitInfo loggerUnitInfo, bool ConnectDlg)
        {
            bool isBrowseFile = true;

            try
            {
                isBrowseFile = BrowseFileForLCPU(owner, loggerUnitInfo, initialDirName,ConnectDlg);
            }
            catch
            {
                isBrowseFile = false;
            }
            return isBrowseFile;
        }




        /// <summary>
        /// FileBrowseFormを開く。
        /// </summary>
        private bool BrowseFile(Control owner, LoggerUnitInfo loggerUnitInfo, string dirName)
        {

            // Each of the three branches follows the same order. It creates a client, connects,
            // checks the reported unit name and clears the stored connection data. It then lists
            // the start directory, hides the setting dialog, shows the browse form, records the
            // previous unit and disconnects. A selected object that matches no branch returns true
            // without connecting.
            if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.LOGGER_UNIT)
            {
                // Stored in the field, not just the local, because the LookupFile and DownloadFile
                // callbacks use this same connection while the form is open. The using block
                // disposes it when the branch ends.
                unitClient = new UnitClient(loggerUnitInfo);
                bool ret = false;
                string unitName = string.Empty;
                using (UnitClient client = unitClient)
                {
                    try
                    {

                        // A false return from Connect ends the method with false and shows no
                        // message here. An exception shows a connect message and is rethrown.
                        ret = unitClient.Connect();
                        if (ret == false)
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        // The message is shown here, so callers that catch the rethrown exception
                        // only need to turn it into false.
                        UnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo);
                        throw e;
                    }
                    unitName = string.Empty;

                    try
                    {
                        // If the name query fails, the name becomes "Unknown", which can never
                        // match and so goes down the mismatch path.
                        unitName = unitClient.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    // Only the exact name expected for this branch passes. Any other name shows
                    // the different-unit message and throws. SelectLoggerUnit turns that into
                    // false, while from the two-argument OpenLoggingFile it reaches the caller.
                    if (unitName != "QD81DL96")
                    {
                        MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        throw new Exception(); // 処理抜けのためだけにthrowする。
                    }

                    // Resets the connection data on the shared unit info before browsing. As a
                    // result, the registry write after the form closes stores a null
                    // ConnectCommonData for this path.
                    loggerUnitInfo.DzConnectData = new CDZCnctData();
                    loggerUnitInfo.DzConnectString = string.Empty;
                    loggerUnitInfo.ConnectCommonData = null;

                    HsDataLoggerUnit.UnitFileInfo[] fileInfos = null;
                    try
                    {
                        // The returned list is not used afterwards; the call confirms that the
                        // start directory can be listed before the form opens. On failure the
                        // listing message is shown, the client is disconnected and the exception
                        // is rethrown.
                        unitClient.GetFileList(dirName, out fileInfos);
                    }
                    catch (Exception e)
                    {
                        UnitClientMessage.ShowGetFileListMessage(owner, e, unitClient.LoggerUnitInfo, dirName);
                        unitClient.Disconnect();
                        throw e;
                    }

                    {
                        // For a logger unit, GetInstallableMemoryCardType reads currentUnitInfo
                        // and reports CF with true. Both callers have already set currentUnitInfo
                        // to this unit.
                        Define.MEMORY_CARD_TYPE memoryCardType = Define.MEMORY_CARD_TYPE.CF;

                        if (GetInstallableMemoryCardType(out memoryCardType) == true)
                        {
                            // The corrected path is stored in the field; the form below opens at
                            // the dirName parameter.
                            initialDirName = UnitClientMessage.CorrectDirPath(initialDirName, memoryCardType);
                        }
                    }

                    // 接続設定画面の上に、FileBrowseFormを出すとキーボードが受け付けられなくなるので、
                    // ConnectionSettingFormの上に、mainFrmeを出したあとでFileBrowseFormを出す
                    if (owner is ConnectionSettingForm)
                    {
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    // This form's list and download callbacks go through unitClient, because
                    // currentUnitInfo is a logger unit here.
                    using (FileBrowseForm form = new FileBrowseForm(
                            DownloadFile,
                            LookupFile,
                            GetInstallableMemoryCardType,
                            loggerUnitInfo.SelectObject))
                    {
                        form.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                        form.Address = dirName;
                        // Single selection matches DownloadFile, which rejects any selection that
                        // is not exactly one file.
                        form.MultiSelect = false;
                        form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                        // The dialog result is ignored. The previous unit is recorded in the main
                        // frame and the registry whether or not a file was opened.
                        form.ShowDialog(mainFrame);
                        mainFrame.PreviousUnit = loggerUnitInfo;
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);

                        //接続時の選択履歴を記憶しておく。
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        // Disconnects explicitly before the using block disposes the client.
                        unitClient.Disconnect();
                    }

                }
            }
            else if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.NZ2DL_UNIT)
            {
                // Same sequence as the logger-unit branch, using the NZ2DL client and message
                // types.
                unitClient_nz = new UnitClient_nz(loggerUnitInfo);
                bool ret = false;
                string unitName = string.Empty;
                using (UnitClient_nz client = unitClient_nz)
                {
                    try
                    {

                        ret = unitClient_nz.Connect();
                        if (ret == false)
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        UnitClientMessage_nz.ShowConnectMessage(owner, e, loggerUnitInfo);
                        throw e;
                    }
                    unitName = string.Empty;

                    try
                    {
                        unitName = unitClient_nz.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    // Each unit kind has its own expected name, and a mismatch is handled exactly
                    // as in the logger-unit branch.
                    if (unitName != "NZ2DL")
                    {
                        MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        throw new Exception(); // 処理抜けのためだけにthrowする。
                    }

                    loggerUnitInfo.DzConnectData = new CDZCnctData();
                    loggerUnitInfo.DzConnectString = string.Empty;
                    loggerUnitInfo.ConnectCommonData = null;

                    NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos = null;
                    try
                    {
                        unitClient_nz.GetFileList(dirName, out fileInfos);
                    }
                    catch (Exception e)
                    {
                        UnitClientMessage_nz.ShowGetFileListMessage(owner, e, unitClient_nz.LoggerUnitInfo, dirName);
                        unitClient_nz.Disconnect();
                        throw e;
                    }

                    {
                        Define.MEMORY_CARD_TYPE memoryCardType = Define.MEMORY_CARD_TYPE.CF;

                        if (GetInstallableMemoryCardType(out memoryCardType) == true)
                        {
                            // For NZ2DL, GetInstallableMemoryCardType reports CF.
                            initialDirName = UnitClientMessage_nz.CorrectDirPath(initialDirName, memoryCardType);
                        }
                    }

                    // 接続設定画面の上に、FileBrowseFormを出すとキーボードが受け付けられなくなるので、
                    // ConnectionSettingFormの上に、mainFrmeを出したあとでFileBrowseFormを出す
                    if (owner is ConnectionSettingForm)
                    {
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.NZ2DL_UNIT)
                    {
                        // Opens the NZ2DL browse form with the _nz callbacks, which use
                        // unitClient_nz.
                        using (FileBrowseForm_nz form = new FileBrowseForm_nz(
                            DownloadFile_nz,
                            LookupFile_nz,
                            GetInstallableMemoryCardType,
                            loggerUnitInfo.SelectObject))
                        {
                            form.Destination = UnitClientMessage_nz.GetDestinationStringMenuDisplay(loggerUnitInfo);
                            form.Address = dirName;
                            form.MultiSelect = false;
                            form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                            form.ShowDialog(mainFrame);
                            mainFrame.PreviousUnit = loggerUnitInfo;
                            ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);

                            //接続時の選択履歴を記憶しておく。
                            RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                            unitClient_nz.Disconnect();

                            // Returning from inside the nested using blocks still disposes both
                            // the form and the client.
                            return true;
                        }
                    }

                    using (FileBrowseForm form = new FileBrowseForm(
                        DownloadFile,
                        LookupFile,
                        GetInstallableMemoryCardType,
                        loggerUnitInfo.SelectObject))
                    {
                        form.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                        form.Address = dirName;
                        form.MultiSelect = false;
                        form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                        form.ShowDialog(mainFrame);
                        mainFrame.PreviousUnit = loggerUnitInfo;
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);

                        //接続時の選択履歴を記憶しておく。
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        unitClient.Disconnect();
                    }
                }
            }
            else if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.RDL)
            {
                // Same sequence once more, using the RDL client, message helper and browse form.
                unitClientRDL = new UnitClientRDL(loggerUnitInfo);
                bool ret = false;
                string unitName = string.Empty;
                using (UnitClientRDL client = unitClientRDL)
                {
                    try
                    {

                        ret = unitClientRDL.Connect();
                        if (ret == false)
                        {
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        UnitClientMessageRDL.ShowConnectMessage(owner, e, loggerUnitInfo);
                        throw e;
                    }
                    unitName = string.Empty;

                    try
                    {
                        unitName = unitClientRDL.GetUnitName();
                    }
                    catch
                    {
                        unitName = "Unknown";
                    }
                    if (unitName != "RD81DL96")
                    {
                        MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        throw new Exception(); // 処理抜けのためだけにthrowする。
                    }

                    loggerUnitInfo.DzConnectData = new CDZCnctData();
                    loggerUnitInfo.DzConnectString = string.Empty;
                    loggerUnitInfo.ConnectCommonData = null;

                    RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos = null;
                    try
                    {
                        unitClientRDL.GetFileList(dirName, out fileInfos);
                    }
                    catch (Exception e)
                    {
                        UnitClientMessageRDL.ShowGetFileListMessage(owner, e, unitClientRDL.LoggerUnitInfo, dirName);
                        unitClientRDL.Disconnect();
                        throw e;
                    }

                    {
                        Define.MEMORY_CARD_TYPE memoryCardType = Define.MEMORY_CARD_TYPE.CF;

                        if (GetInstallableMemoryCardType(out memoryCardType) == true)
                        {
                            // For RDL, GetInstallableMemoryCardType reports SD.
                            initialDirName = UnitClientMessageRDL.CorrectDirPath(initialDirName, memoryCardType);
                        }
                    }

                    // 接続設定画面の上に、FileBrowseFormを出すとキーボードが受け付けられなくなるので、
                    // ConnectionSettingFormの上に、mainFrmeを出したあとでFileBrowseFormを出す
                    if (owner is ConnectionSettingForm)
                    {
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    using (FileBrowseFormRDL form = new FileBrowseFormRDL(
                        DownloadFileRDL,
                        LookupFileRDL,
                        GetInstallableMemoryCardType,
                        loggerUnitInfo.SelectObject))
                    {
                        form.Destination = UnitClientMessageRDL.GetDestinationStringMenuDisplay(loggerUnitInfo);
                        form.Address = dirName;
                        form.MultiSelect = false;
                        form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                        form.ShowDialog(mainFrame);
                        mainFrame.PreviousUnit = loggerUnitInfo;
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);

                        //接続時の選択履歴を記憶しておく。
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        unitClientRDL.Disconnect();
                    }

                }
            }

            // Reached when the logger or RDL branch finishes, or at once when the selected object
            // matches none of the three branches.
            return true;

        }

        /// <summary>
        /// Creates the client subtype for the CPU kind, connects (through the dialog if ConnectDlg
        /// is true, otherwise directly) and corrects the path for its card type. It then checks the
        /// memory and shows the matching browse form. It returns false on a failed connection or SD
        /// check, and throws ApplicationException on the other failures. The finally block runs on
        /// every exit.
        /// </summary>
        private bool BrowseFileForLCPU(Control owner, LoggerUnitInfo loggerUnitInfo, string dirName, bool ConnectDlg)
        {
            bool ret = false;
            bool isReady = false;
            try
            {
                switch (loggerUnitInfo.SelectObject)
                {
                    case LOGGING_OBJECT.QCPU:
                        this.lcpuClient = new QCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case LOGGING_OBJECT.LCPU:
                        this.lcpuClient = new LCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case LOGGING_OBJECT.RCPU:
                        this.lcpuClient = new RCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case LOGGING_OBJECT.FX5CPU:
                        this.lcpuClient = new FX5CPUClient(mainFrame, loggerUnitInfo);
                        break;
                    default:
                        this.lcpuClient = null;
                        // An unsupported kind clears the field before throwing, so the finally
                        // block skips Dispose.
                        throw new ApplicationException();
                }


                // Either call returning false ends the method with false. The finally block still
                // disposes the client and, for RCPU, rolls back.
                if (ConnectDlg)
                {
                    ret = lcpuClient.OpenConnectDlg();
                    if (ret == false)
                    {
                        return false;
                    }
                }
                else
                {
                    ret = lcpuClient.Connect();
                    if (ret == false)
                    {
                        return false;
                    }
                }

                // Corrects the start directory for the card type the client reports; the cast
                // between the two enums goes by numeric value.
                dirName = UnitClientMessage.CorrectDirPath(dirName, (Define.MEMORY_CARD_TYPE)lcpuClient.InstallableMemoryCardType);
                // From here on, including in the finally block, the method uses the client's
                // LoggerUnitInfo, not the object that was passed in.
                loggerUnitInfo = lcpuClient.LoggerUnitInfo;
                switch (loggerUnitInfo.SelectObject)
                {
                    case LOGGING_OBJECT.LCPU:
                    case LOGGING_OBJECT.QCPU:
                    case LOGGING_OBJECT.FX5CPU:

                        // Only for LCPU, QCPU and FX5CPU. A failed check throws, and a card that
                        // is not ready shows a message and then throws. These exceptions are not
                        // caught here and reach SelectLCPU or the caller.
                        ret = lcpuClient.CheckMemCardInstall(CDZClientlib.extendRom, out isReady);
                        if (ret == false)
                        {

                            throw new ApplicationException();
                        }

                        if (isReady == false)
                        {

                            MessageUtil.ShowInformationMessage(mainFrame, Resources.VIEWER_MSG_UNIT_DEVICE_NOT_READY);
                            throw new ApplicationException();

                        }

                        // With a non-logger currentUnitInfo, the LookupFile and DownloadFile
                        // callbacks use lcpuClient.
                        using (FileBrowseForm form = new FileBrowseForm(
                            DownloadFile,
                            LookupFile,
                            GetInstallableMemoryCardType,
                            loggerUnitInfo.SelectObject))
                        {
                            form.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                            form.Address = dirName;
                            form.MultiSelect = false;
                            form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                            form.ShowDialog(mainFrame);
                        }
                        break;

                    case LOGGING_OBJECT.RCPU:
                        {
                            // Starts on the card drive. If the SD check succeeds but reports no
                            // card, it switches to the standard ROM and tells the user. If the
                            // check itself fails, the method returns false without showing a form.
                            Define.PLCDriveNo driveNo = Define.PLCDriveNo.eCARD_ROM_FLASH;

                            bool isInstalledSDCard;
                            if (IsInstalledSDMemoryCard(out isInstalledSDCard))
                            {
                                if (isInstalledSDCard == false)
                                {
                                    driveNo = Define.PLCDriveNo.eSTANDARD_ROM;
                                    MessageUtil.ShowInformationMessage(Program.ThisApplication, Resources.VIEWER_MSG_NOT_INSTALLED_SD_MEMORY_CARD);
                                }
                            }
                            else
                            {
                                return false;
                            }

                            // Unlike the other forms, the RCPU form gets the SD check as a
                            // callback and the starting drive number. Its callbacks pass a drive
                            // number back with each list or download.
                            using (FileBrowseFormRCPU form = new FileBrowseFormRCPU(
                                DownloadFileRCPU,
                                LookupFileRCPU,
                                GetInstallableMemoryCardType,
                                IsInstalledSDMemoryCard,
                                driveNo))
                            {
                                form.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                                form.Address = dirName;
                                form.MultiSelect = false;
                                form.OpenButtonText = Resources.VIEWER_OPEN_BUTTON;

                                form.ShowDialog(mainFrame);
                            }
                        }
                        break;
                }

                // Reached only when the form was shown without an exception or early return, and
                // only then is the previous unit saved.
                Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                //接続時の選択履歴を記憶しておく。
                RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
            }
            finally
            {
                // Runs on every exit, including exceptions and early returns. For RCPU it builds a
                // fresh client only to call RollBackConnectSetting.
                if (loggerUnitInfo.SelectObject == LOGGING_OBJECT.RCPU)
                {
                    RCPUClient rcpuClient = new RCPUClient(mainFrame, loggerUnitInfo);
                    rcpuClient.RollBackConnectSetting();
                }

                if (this.lcpuClient != null)
                {
                    // The null check covers the unsupported-kind path, where the field was cleared
                    // before the throw.
                    this.lcpuClient.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Decides by the kind of currentUnitInfo: CF for logger and NZ2DL units, SD for RDL, and
        /// otherwise the CPU client's answer cast to the local enum. Every browse form gets this
        /// method as a callback.
        /// </summary>
        private bool GetInstallableMemoryCardType(out Define.MEMORY_CARD_TYPE memoryCardType)
        {
            bool ret = false;
            if (currentUnitInfo.isLoggerUnit())
            {
                memoryCardType = Define.MEMORY_CARD_TYPE.CF;
                ret = true;
            }
            else if (currentUnitInfo.isNZ2DLUnit())
            {
                memoryCardType = Define.MEMORY_CARD_TYPE.CF;
                ret = true;
            }
            else if (currentUnitInfo.isRDLUnit())
            {
                memoryCardType = Define.MEMORY_CARD_TYPE.SD;
                ret = true;
            }
            else
            {
                AbstractDZClientManager.MemoryCardType type = new AbstractDZClientManager.MemoryCardType();
                // Needs lcpuClient to be assigned. That holds on the CPU paths, because
                // BrowseFileForLCPU creates the client before any form or correction calls this.
                ret = lcpuClient.GetInstallableMemoryCardType(out type);
                memoryCardType = (Define.MEMORY_CARD_TYPE)type;
            }

            return ret;

        }

        private bool DownloadFile(Control owner, string dirName, HsDataLoggerUnit.UnitFileInfo[] fileInfos)
        {
            // The form allows only one selection. Zero or several entries return false without a
            // message.
            if (fileInfos.Length != 1)
            {
                return false;
            }

            // ここではファイルの拡張子を見て、BIN, CSV、TXTファイル以外を除外しているだけである。
            // 結果をもって帰ってくるファイル内にBIN, CSVの拡張子をもつファイルが不正に入っている場合には、
            // PostDeviceConverter側でそのファイルを除外して結果を表示している。
            // そのため、ここで見ているのは、GXLogViewerのfilterファイルが指定するBIN, CSVのぶんについては、
            // GLViewer側でもファイルを拾って来ているかであることに注意。

            string extension = System.IO.Path.GetExtension(fileInfos[0].Name).ToUpper();
            // The extension is compared in upper case. For example, "data.csv" gives ".CSV" and
            // passes. "log.dat" shows the illegal-extension message and returns false. A name with
            // no extension gives an empty string and is rejected.
            switch (extension)
            {
                case ".CSV":
                case ".BIN":
                case ".TXT":
                    break;
                default:
                    MessageBoxEx.Show(owner, Resources.VIEWER_MSG_ILLEGAL_FILE_EXTENSION, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
            }

            // Logger units download through unitClient. Every other kind that reaches this
            // callback, namely the non-RCPU CPU targets, uses lcpuClient.
            if (currentUnitInfo.isLoggerUnit())
            {
                fileDownloader = new FileDownloader(this.mainFrame, unitClient);
            }
            else
            {
                fileDownloader = new FileDownloader(this.mainFrame, lcpuClient);
            }

            // Subscribing means completion disposes this downloader, clears the field and raises
            // LoggingFileSelected.
            fileDownloader.DownloadCompleted += this.DownloadCompleted;

            // Joins folder and name with "/"; for example "/CF/LOGGING" and "a.bin" become
            // "/CF/LOGGING/a.bin". The result of Download is returned to the form.
            bool isDownload = fileDownloader.Download( dirName + "/" + fileInfos[0].Name );

            return isDownload;
        }

        /// <summary>
        /// Same checks as DownloadFile, with one difference: the drive number chosen in the RCPU
        /// form is applied to the client before downloading.
        /// </summary>
        private bool DownloadFileRCPU(Control owner, string dirName, HsDataLoggerUnit.UnitFileInfo[] fileInfos, int driveNo)
        {
            if (fileInfos.Length != 1)
            {
                return false;
            }

            // ここではファイルの拡張子を見て、BIN, CSV、TXTファイル以外を除外しているだけである。
            // 結果をもって帰ってくるファイル内にBIN, CSVの拡張子をもつファイルが不正に入っている場合には、
            // PostDeviceConverter側でそのファイルを除外して結果を表示している。
            // そのため、ここで見ているのは、GXLogViewerのfilterファイルが指定するBIN, CSVのぶんについては、
            // GLViewer側でもファイルを拾って来ているかであることに注意。

            string extension = System.IO.Path.GetExtension(fileInfos[0].Name).ToUpper();
            switch (extension)
            {
                case ".CSV":
                case ".BIN":
                case ".TXT":
                    break;
                default:
                    MessageBoxEx.Show(owner, Resources.VIEWER_MSG_ILLEGAL_FILE_EXTENSION, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
            }

            // Sets DriveNo so the file is read from the drive the form is showing.
            if (currentUnitInfo.SelectObject == LOGGING_OBJECT.RCPU)
            {
                (this.lcpuClient as RCPUClient).DriveNo = driveNo;
            }

            // The RCPU path always downloads through lcpuClient.
            this.fileDownloader = new FileDownloader(this.mainFrame, this.lcpuClient);

            this.fileDownloader.DownloadCompleted += this.DownloadCompleted;

            bool isDownload = this.fileDownloader.Download(dirName + "/" + fileInfos[0].Name);

            return isDownload;
        }

        private bool DownloadFile_nz(Control owner, string dirName, NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos)
        {
            // Requires exactly one selected entry, as the other download callbacks do.
            if (fileInfos.Length != 1)
            {
                return false;
            }

            // ここではファイルの拡張子を見て、BIN, CSVファイル以外を除外しているだけである。
            // 結果をもって帰ってくるファイル内にBIN, CSVの拡張子をもつファイルが不正に入っている場合には、
            // PostDeviceConverter側でそのファイルを除外して結果を表示している。
            // そのため、ここで見ているのは、GXLogViewerのfilterファイルが指定するBIN, CSVのぶんについては、
            // GLViewer側でもファイルを拾って来ているかであることに注意。

            string extension = System.IO.Path.GetExtension(fileInfos[0].Name).ToUpper();
            // NZ2DL files pass only with .CSV or .BIN; unlike the other download callbacks, .TXT
            // is rejected here.
            switch (extension)
            {
                case ".CSV":
                case ".BIN":
                    break;
                default:
                    MessageBoxEx.Show(owner, Resources.VIEWER_MSG_ILLEGAL_FILE_EXTENSION, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
            }

            // Downloads over the connection opened in the NZ2DL branch of BrowseFile.
            fileDownloader = new FileDownloader(this.mainFrame, unitClient_nz);

            fileDownloader.DownloadCompleted += this.DownloadCompleted;

            bool isDownload = fileDownloader.Download(dirName + "/" + fileInfos[0].Name);

            return isDownload;
        }

        private bool DownloadFileRDL(Control owner, string dirName, RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos)
        {
            // Same single-file and extension rule as DownloadFile: .CSV, .BIN and .TXT pass.
            if (fileInfos.Length != 1)
            {
                return false;
            }

            // ここではファイルの拡張子を見て、BIN, CSV、TXTファイル以外を除外しているだけである。
            // 結果をもって帰ってくるファイル内にBIN, CSVの拡張子をもつファイルが不正に入っている場合には、
            // PostDeviceConverter側でそのファイルを除外して結果を表示している。
            // そのため、ここで見ているのは、GXLogViewerのfilterファイルが指定するBIN, CSVのぶんについては、
            // GLViewer側でもファイルを拾って来ているかであることに注意。

            string extension = System.IO.Path.GetExtension(fileInfos[0].Name).ToUpper();
            switch (extension)
            {
                case ".CSV":
                case ".BIN":
                case ".TXT":
                    break;
                default:
                    MessageBoxEx.Show(owner, Resources.VIEWER_MSG_ILLEGAL_FILE_EXTENSION, Define.VIEWER_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
            }

            // Downloads over the connection opened in the RDL branch of BrowseFile.
            fileDownloader = new FileDownloader(this.mainFrame, unitClientRDL);

            fileDownloader.DownloadCompleted += this.DownloadCompleted;

            bool isDownload = fileDownloader.Download(dirName + "/" + fileInfos[0].Name);

            return isDownload;
        }

        /// <summary>
        /// Lists a folder for the generic browse form. Logger units use unitClient and leave error
        /// false. Other kinds take error from lcpuClient.GetFileList, which is called with -1 as
        /// its last argument.
        /// </summary>
        private HsDataLoggerUnit.UnitFileInfo[] LookupFile(Control owner, string dirName, out bool error)
        {
            HsDataLoggerUnit.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                if (currentUnitInfo.isLoggerUnit())
                {
                    unitClient.GetFileList(dirName, out fileInfos);
                }
                else
                {
                    error = lcpuClient.GetFileList(dirName, out fileInfos, -1);
                }
            }
            catch (Exception e)
            {
                // For logger units the exception is wrapped in one carrying a ready-made message.
                // When the unit reports EWAITING_CONFIRM_COMMAND_RESP, a reconnect hint is
                // appended on a new line. Other kinds reset error and rethrow.
                if (currentUnitInfo.isLoggerUnit())
                {
                    string msg = UnitClientMessage.GetGetFileListExceptionMessage(e, unitClient.LoggerUnitInfo, dirName);
                    if (e is HsDataLoggerUnit.UnitManageClientException)
                    {
                        HsDataLoggerUnit.UnitManageClientException ue = e as HsDataLoggerUnit.UnitManageClientException;
                        if (HsDataLoggerUnit.UnitManageClientError.EWAITING_CONFIRM_COMMAND_RESP == ue.ErrorCode)
                        {
                            msg = msg + "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }

                    // The original exception is kept as the inner exception.
                    throw new Exception(msg, e);
                }
                else
                {
                    error = false;
                    throw e;
                }
            }

            return fileInfos;
        }

        /// <summary>
        /// Used by the RCPU form. DriveNo is set on every call, so switching drives in the form
        /// lists the drive that was asked for.
        /// </summary>
        private HsDataLoggerUnit.UnitFileInfo[] LookupFileRCPU(Control owner, string dirName, int driveNo, out bool error)
        {
            HsDataLoggerUnit.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                if (currentUnitInfo.SelectObject == LOGGING_OBJECT.RCPU)
                {
                    (this.lcpuClient as RCPUClient).DriveNo = driveNo;
                }

                error = this.lcpuClient.GetFileList(dirName, out fileInfos, -1);
            }
            catch (Exception e)
            {
                error = false;
                throw e;
            }

            return fileInfos;
        }

        /// <summary>
        /// If currentUnitInfo is not an NZ2DL unit, nothing is listed and null is returned.
        /// </summary>
        private NZ2DL.UnitMngClient.UnitFileInfo[] LookupFile_nz(Control owner, string dirName, out bool error)
        {
            NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                if (currentUnitInfo.isNZ2DLUnit())
                {
                    unitClient_nz.GetFileList(dirName, out fileInfos);
                }
            }
            catch (Exception e)
            {
                if (currentUnitInfo.isNZ2DLUnit())
                {
                    // The same wrapping as LookupFile, using the NZ2DL message helper and error
                    // code.
                    string msg = UnitClientMessage_nz.GetGetFileListExceptionMessage(e, unitClient_nz.LoggerUnitInfo, dirName);
                    if (e is NZ2DL.UnitMngClient.UnitManageClientException)
                    {
                        NZ2DL.UnitMngClient.UnitManageClientException ue = e as NZ2DL.UnitMngClient.UnitManageClientException;
                        if (NZ2DL.UnitMngClient.UnitManageClientError.EWAITING_CONFIRM_COMMAND_RESP == ue.ErrorCode)
                        {
                            msg = msg + "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }

                    throw new Exception(msg, e);
                }
                else
                {
                    error = false;
                    throw e;
                }
            }

            return fileInfos;
        }

        /// <summary>
        /// Lists through unitClientRDL in every case. Only the message wrapping depends on
        /// currentUnitInfo being an RDL unit; otherwise the exception is rethrown.
        /// </summary>
        private RD81DL96.UnitMngClient.UnitFileInfo[] LookupFileRDL(Control owner, string dirName, out bool error)
        {
            RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                unitClientRDL.GetFileList(dirName, out fileInfos);
            }
            catch (Exception e)
            {
                if (currentUnitInfo.isRDLUnit())
                {
                    // The same wrapping as LookupFile, using the RDL message helper and error
                    // code.
                    string msg = UnitClientMessageRDL.GetGetFileListExceptionMessage(e, unitClientRDL.LoggerUnitInfo, dirName);
                    if (e is RD81DL96.UnitMngClient.UnitManageClientException)
                    {
                        RD81DL96.UnitMngClient.UnitManageClientException ue = e as RD81DL96.UnitMngClient.UnitManageClientException;
                        if (RD81DL96.UnitMngClient.UnitManageClientError.EWAITING_CONFIRM_COMMAND_RESP == ue.ErrorCode)
                        {
                            msg = msg + "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }

                    throw new Exception(msg, e);
                }
                else
                {
                    error = false;
                    throw e;
                }
            }

            return fileInfos;
        }



        /// <summary>
        /// ファイルオープン終了
        /// </summary>
        private void DownloadCompleted(object sender, FileDownloadEventArgs e)
        {
            // Disposes and clears the downloader first, so a later OpenLoggingFile does not bring
            // a finished progress display forward. The event is then raised with the same
            // arguments.
            if (this.fileDownloader != null)
            {
                this.fileDownloader.Dispose();
                this.fileDownloader = null;
            }

            if (this.LoggingFileSelected != null)
            {
                this.LoggingFileSelected(this, e);
            }
        }

        /// <summary>
        /// [ファイル選択]ダイアログでのSDカードの存否をチェックし、
        /// [タイトル選択]ダイアログでのSDカードを対象にしたボタンの活性/非活性を制御する為に使用。
        /// </summary>
        private bool IsInstalledSDMemoryCard(out bool isReady)
        {
            // Sets isReady to false first so the out value is defined even when the client is not
            // an RCPU client. In that case the short-circuit returns false and never queries the
            // card.
            isReady = false;
            return this.lcpuClient is RCPUClient && (this.lcpuClient as RCPUClient).IsInstalledSDMemoryCard(out isReady);
        }

        #endregion
    }
}
