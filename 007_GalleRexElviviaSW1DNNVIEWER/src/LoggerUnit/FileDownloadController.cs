/*
 * Runs the file-receive flow, which copies files from a logger unit or from a CPU's memory card to
 * the local disk. The public DownloadFile overloads refuse CPU targets while real-time monitoring
 * plays. They then route to SelectLoggerUnit or SelectLCPU, which connect a client, keep it in a
 * field and show a modal browse form. That form calls back LookupFile*, DownloadFile* and
 * GetInstallableMemoryCardType, and those callbacks read the client field, so the client must be
 * connected before the form opens; it is disposed after the form closes. Each download picks a
 * local destination and starts a FileDownloader, and DownloadCompleted disposes it and re-raises
 * FileDownloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.HsDataLoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// フォルダ参照画面を制御する補助クラスです。
    /// </summary>
    public class FileDownloadController
    {
        /// <summary>
        /// Handler type for FileDownloaded. DownloadCompleted invokes it with this controller as
        /// sender and with the event args received from the finished downloader.
        /// </summary>
        public delegate void FileDownloadedEventHandler(object sender, FileDownloadEventArgs e);
        /// <summary>
        /// Private multicast delegate behind the explicit event below. It stays null until the
        /// first handler is added, which is why DownloadCompleted checks it before invoking.
        /// </summary>
        private FileDownloadedEventHandler fileDownloadedEventListeners;
        public event FileDownloadedEventHandler FileDownloaded
        {
            // The accessors only combine into and remove from the private delegate, so subscribers
            // are called in the order they were added.
            add { this.fileDownloadedEventListeners += value; }
            remove { this.fileDownloadedEventListeners -= value; }
        }
        /// <summary>
        /// Both dialogs are static. The first constructor call creates them and every later
        /// instance shares them, so the folder or file name last chosen carries over to later
        /// controllers in the same process.
        /// </summary>
        private static SaveFileDialog saveFileDialog;
        private static FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Owner window for the browse forms and the connection setting form. It is also passed to
        /// the CPU clients and to every FileDownloader.
        /// </summary>
        private MainFrame mainFrame;
        /// <summary>
        /// SelectLoggerUnit or SelectLCPU creates and connects one of these clients, and the
        /// browse-form callbacks then read it. During a browse session only the client that matches
        /// CurrentUnitInfo.SelectObject is in use. After the session the field still refers to the
        /// disposed client.
        /// </summary>
        private UnitClient unitClient;
        private UnitClient_nz unitClient_nz;
        private UnitClientRDL unitClientRDL;
        private LCPUClient lcpuClient;
        /// <summary>
        /// Downloader for the transfer in progress. Each download callback replaces it, and
        /// DownloadCompleted sets it back to null, so a non-null value means a transfer has not yet
        /// reported completion.
        /// </summary>
        private FileDownloader fileDownloader;

        /// <summary>
        /// Unit being worked on. Besides routing, the real-time-monitoring checks, the card-type
        /// lookup and the choice of error messages all read this field, so it must be set before
        /// the parameterless DownloadFile is called.
        /// </summary>
        private LoggerUnitInfo currentUnitInfo;
        /// <summary>
        /// 現在扱っている<see cref="LoggerUnitInfo"/>を取得、設定します。
        /// </summary>
        public LoggerUnitInfo CurrentUnitInfo
        {
            get
            {
                return currentUnitInfo;
            }
            set
            {
                this.currentUnitInfo = value;
            }
        }

        /// <summary>
        /// Device directory the browse form opens at. The caller supplies it, and the Select
        /// methods rewrite it with CorrectDirPath for the card type. An empty value leaves the
        /// form's own default address in place.
        /// </summary>
        private string initialDirName = string.Empty;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="mainFrame"><see cref="MainFrame"/>オブジェクト。</param>
        public FileDownloadController(MainFrame mainFrame)
        {
            // Each dialog is created only while its static field is still null. Later
            // constructions reuse it with whatever folder or file name the previous session left
            // behind.
            if (saveFileDialog == null)
            {
                saveFileDialog = new SaveFileDialog();
                // RestoreDirectory keeps the process's current directory unchanged after the
                // dialog closes. The documents folder is only the first starting point, until a
                // path saved in the registry replaces it.
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFileDialog.RestoreDirectory = true;
            }
            if (folderBrowserDialog == null)
            {
                folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = Resources.VIEWER_FOLDER_BROWSER_DIALOG_DESCRIPTION;
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            this.mainFrame = mainFrame;
        }
        /// <summary>
        /// Entry point for when the unit and the start directory are already known. It skips the
        /// connection setting form. Unit kinds go straight to SelectLoggerUnit with the application
        /// window as owner. CPU kinds go to SelectLCPU with ConnectDlg false, which connects
        /// directly instead of opening the client's connection dialog. Returns false when
        /// monitoring blocks the request or the selection fails.
        /// </summary>
        public bool DownloadFile(LoggerUnitInfo loggerUnitInfo, string dirName)
        {
            #region 戻り値
            bool returnVal = true;
            #endregion

            #region 処理
            //「ファイル」メニュー → 「ファイル受信」が実行された場合の処理
            #region RTM実行中の場合
            //FX5UCPU は RTM非対応
            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.LCPU
                || loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.QCPU
                || loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU
                || loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.FX5CPU)
            {
                // Only the four CPU kinds are blocked while real-time monitoring plays. Logger
                // unit kinds go on to connect even during monitoring.
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string strRTMMessage = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, strRTMMessage);
                    return false;
                }
            }
            #endregion

            // Both fields must be set before the Select methods run, because the browse-form
            // callbacks and GetInstallableMemoryCardType read the fields rather than the argument.
            this.initialDirName = dirName;
            this.currentUnitInfo = loggerUnitInfo;


            // Logger, NZ2DL and RDL units are handled by SelectLoggerUnit, and any other kind is
            // treated as a CPU. The application window is passed as owner, so SelectLoggerUnit
            // does not hide it; it hides the owner only when that is a ConnectionSettingForm.
            if (this.currentUnitInfo.isLoggerUnit() || this.currentUnitInfo.isNZ2DLUnit() ||
                this.currentUnitInfo.isRDLUnit())
            {
                //「ファイル受信」が選択された時のために呼び出し
                //「オブジェクト表示」から呼び出し
                returnVal = SelectLoggerUnit(Program.ThisApplication, loggerUnitInfo);
            }
            else
            {
                // ConnectDlg false makes SelectLCPU call Connect on the client with the given unit
                // rather than asking the user for connection settings.
                returnVal = SelectLCPU(Program.ThisApplication, loggerUnitInfo, false);
            }
            return returnVal;
            #endregion
        }

        /// <summary>
        /// 接続設定を開始します。
        /// </summary>
        /// <param name="dirName">選択するフォルダ<see cref="dirName"/>を設定時に指定するディレクトリ。</param>
        /// <returns>処理に成功すると、<see langword="true" />を返します。そうでない場合は、<see langword="false" />を返します。</returns>
        public bool DownloadFile(string dirName)
        {
            // Only the start directory is replaced. The unit comes from CurrentUnitInfo as set by
            // an earlier call, so that property must not be null here.
            initialDirName = dirName;
            return DownloadFile();
        }

        /// <summary>
        /// 接続設定を開始します。
        /// </summary>
        /// <returns>処理に成功すると、<c>true</c>を返します。そうでない場合は、<c>false</c>を返します。</returns>
        public bool DownloadFile()
        {
            #region 戻り値
            // Menu-driven path. The unit kind comes from CurrentUnitInfo, but the concrete
            // connection is chosen in a dialog rather than taken as given.
            bool returnVal = true;
            #endregion

            #region 処理
            //「ファイル」メニュー → 「ファイル操作」 → 「ファイル受信」が実行された場合の処理
            #region RTM実行中の場合
            //FX5UCPU は RTM非対応
            if (currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.LCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.QCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.FX5CPU)
            {
                // Same monitoring gate as the other overload, evaluated against the stored
                // CurrentUnitInfo instead of an argument.
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string strRTMMessage = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, strRTMMessage);
                    return false;
                }
            }
            #endregion

            if (this.currentUnitInfo.isLoggerUnit() || this.currentUnitInfo.isNZ2DLUnit() ||
                this.currentUnitInfo.isRDLUnit())
            {
                // The connection setting form calls SelectLoggerUnit itself, with the unit the
                // user picks and with the form as owner, so that method can hide the form before
                // the browse form opens. The result reflects only whether the form closed with OK,
                // not whether any file was downloaded.
                using (ConnectionSettingForm connectionSettingForm
                    = new ConnectionSettingForm
                        (new ConnectionSettingForm.LoggerUnitSelectDelegate(SelectLoggerUnit),
                        ConnectionSettingForm.CONNECTION_TYPE.FILE_DOWNLOAD))
                {
                    DialogResult dialogResult = connectionSettingForm.ShowDialog(this.mainFrame);
                    returnVal = (dialogResult == DialogResult.OK);
                }
            }
            else
            {
                // ConnectDlg true makes SelectLCPU open the client's own connection dialog and
                // take over the unit information that dialog returns.
                returnVal = SelectLCPU(this.mainFrame, this.CurrentUnitInfo, true);
            }

            //進捗ダイアログを前面に持ってくる
            if (fileDownloader != null)
            {
                // DownloadCompleted clears fileDownloader, so this runs only while a transfer
                // started from the browse form is still unfinished after the dialogs closed, and
                // it brings that transfer's progress window to the front.
                fileDownloader.BringToFrontForProgress();
            }
            return returnVal;
            #endregion
        }


        /// <summary>
        /// Connects to a unit of kind UNIT, NZ2DL_UNIT or RDL, checks that the unit answering is
        /// the expected model by the name it reports, and shows the matching browse form over the
        /// main frame. The three branches follow the same steps with different client, message and
        /// form types. Returns false on a failed connection or a name mismatch. Otherwise it
        /// returns true, even when the browse form closes without a download.
        /// </summary>
        private bool SelectLoggerUnit(Control owner, LoggerUnitInfo loggerUnitInfo)
        {
            #region 処理
            // Stored again because the connection setting form also calls this method, with the
            // unit the user picked, which can differ from the unit set earlier.
            this.currentUnitInfo = loggerUnitInfo;

            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.UNIT)
            {
                #region ユニット

                // Kept in the field, not a local, because LookupFile and the private DownloadFile
                // read unitClient while the browse form is open.
                this.unitClient = new UnitClient(loggerUnitInfo);
                try
                {
                    bool result;
                    try
                    {
                        // A false result returns without a message, while an exception becomes a
                        // user message. In both cases the finally block below still disposes the
                        // client.
                        result = this.unitClient.Connect();
                        if (!result)
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        UnitClientMessage.ShowConnectMessage(owner, ex, loggerUnitInfo);
                        return false;
                    }

                    //接続したものが「QD81DL96」かどうか
                    string strUnitName = string.Empty;
                    try
                    {
                        // A failure to read the name becomes the placeholder "Unknown", which
                        // fails the comparison below, so it ends in the same mismatch message as a
                        // wrong unit.
                        strUnitName = this.unitClient.GetUnitName();
                    }
                    catch
                    {
                        strUnitName = "Unknown";    // dummy
                    }
                    // Exact, case-sensitive comparison. A unit that reports any other name is
                    // rejected before any file access.
                    if (strUnitName != "QD81DL96")
                    {//メッセージ「選択したユニットとは違うユニットからの返答です。」出力
                        MessageBoxEx.Show(owner,
                           Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                              Define.VIEWER_TITLE,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk);

                        return false;
                    }

                    // Both values are reset on the caller's LoggerUnitInfo object, so the change
                    // is still visible to the caller after this method returns.
                    loggerUnitInfo.DzConnectData = new CDZCnctData();  //ダイアログ接続用接続情報作成
                    loggerUnitInfo.DzConnectString = string.Empty;     //GetDZClientUnitを呼び出せるようにするため

                    Define.MEMORY_CARD_TYPE cardType = Define.MEMORY_CARD_TYPE.CF;
                    // cardType starts at CF only so the variable is definitely assigned.
                    // GetInstallableMemoryCardType overwrites it with CF for logger and NZ2DL
                    // units, and the start directory is corrected for that card.
                    if (GetInstallableMemoryCardType(out cardType))
                    {
                        initialDirName = UnitClientMessage.CorrectDirPath(initialDirName, cardType);
                    }

                    // When the connection setting form is the owner, it is hidden and the main
                    // frame is activated. The browse form, owned by the main frame, then appears
                    // without the setting form in front of it.
                    if (owner is ConnectionSettingForm)
                    {
                        //「ファイル受信」が選択された時のために呼び出し
                        //「オブジェクト表示」から呼び出し
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    // The browse form drives the session through three callbacks: LookupFile lists
                    // a directory, the private DownloadFile overload receives the selected files,
                    // and GetInstallableMemoryCardType reports the card kind. The first two use
                    // the connected unitClient field.
                    using (FileBrowseForm fileBroseForm = new FileBrowseForm(
                        new FileBrowseForm.OpenFileDelegate(this.DownloadFile),
                        new FileBrowseForm.LookupFileDelegate(this.LookupFile),
                        new FileBrowseForm.GetInstallableMemoryCardTypeDelegate(this.GetInstallableMemoryCardType),
                        loggerUnitInfo.SelectObject
                        ))
                    {
                        fileBroseForm.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);

                        // With multi-select the download callback can receive several files, and
                        // it then asks for one destination folder instead of showing a save dialog
                        // per file.
                        fileBroseForm.MultiSelect = true;

                        if (!string.IsNullOrEmpty(initialDirName))
                        {
                            fileBroseForm.Address = initialDirName;
                        }


                        //FileBrowseFormShowDialog前に、一部のUIを書き換える
                        fileBroseForm.OpenButtonText = Resources.VIEWER_DOWNLOAD_BUTTON;
                        // The dialog result is ignored. The previous-unit settings below are
                        // written whenever the form closes, whether or not anything was
                        // downloaded.
                        fileBroseForm.ShowDialog(mainFrame);
                        #region バージョン1.70.0新機能 回線毎保存：ファイル受信
                        //接続方法切替え回線毎保存のため、このタイミングでMainFormのプロパティに保存
                        Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                        // The same unit is recorded on the application object and in the registry,
                        // followed by its common connection data, so the next session can start
                        // from this connection.
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                        #endregion
                        #region バージョン1.70.0新機能 回線毎保存：異常系
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        #endregion


                        // Disconnect runs only on the normal path after the form closes. The early
                        // returns above skip it and rely on Dispose in the finally block.
                        this.unitClient.Disconnect();

                    }
                }
                finally
                {
                    // Dispose runs on every exit from the try, including the early returns for a
                    // failed connection and a name mismatch.
                    if (this.unitClient != null)
                    {
                        this.unitClient.Dispose();
                    }
                }
                #endregion
            }
            // This is a separate if rather than else-if, so after the UNIT branch the NZ2DL and
            // RDL tests are still evaluated. Both are false for UNIT, and control reaches the
            // final return true.
            if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
            {
                #region NZ2DL_UNIT
                // Same sequence as the UNIT branch, using the NZ2DL client, the NZ2DL message
                // helper and a different expected unit name.
                this.unitClient_nz = new UnitClient_nz(loggerUnitInfo);
                try
                {
                    bool result;
                    try
                    {
                        result = this.unitClient_nz.Connect();
                        if (!result)
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Connection exceptions are worded by the NZ2DL message helper, so the
                        // text matches this unit kind.
                        UnitClientMessage_nz.ShowConnectMessage(owner, ex, loggerUnitInfo);
                        return false;
                    }

                    //接続したものが「NZ2DL」かどうか
                    string strUnitName = string.Empty;
                    try
                    {
                        strUnitName = this.unitClient_nz.GetUnitName();
                    }
                    catch
                    {
                        strUnitName = "Unknown";    // dummy
                    }
                    if (strUnitName != "NZ2DL")
                    {//メッセージ「選択したユニットとは違うユニットからの返答です。」出力
                        MessageBoxEx.Show(owner,
                           Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                              Define.VIEWER_TITLE,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk);

                        return false;
                    }

                    loggerUnitInfo.DzConnectData = new CDZCnctData();  //ダイアログ接続用接続情報作成
                    loggerUnitInfo.DzConnectString = string.Empty;     //GetDZClientUnitを呼び出せるようにするため

                    Define.MEMORY_CARD_TYPE cardType = Define.MEMORY_CARD_TYPE.CF;
                    // GetInstallableMemoryCardType reports CF for NZ2DL units as well, so the
                    // directory is corrected with the NZ2DL helper for a CF card.
                    if (GetInstallableMemoryCardType(out cardType))
                    {
                        initialDirName = UnitClientMessage_nz.CorrectDirPath(initialDirName, cardType);
                    }

                    if (owner is ConnectionSettingForm)
                    {
                        //「ファイル受信」が選択された時のために呼び出し
                        //「オブジェクト表示」から呼び出し
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    // The NZ2DL browse form takes the _nz callbacks, which use unitClient_nz and
                    // the NZ2DL file info type instead of the UNIT ones.
                    using (FileBrowseForm_nz fileBroseForm = new FileBrowseForm_nz(
                        new FileBrowseForm_nz.OpenFileDelegate_nz(this.DownloadFile_nz),
                        new FileBrowseForm_nz.LookupFileDelegate_nz(this.LookupFile_nz),
                        new FileBrowseForm_nz.GetInstallableMemoryCardTypeDelegate(this.GetInstallableMemoryCardType),
                        loggerUnitInfo.SelectObject
                        ))
                    {
                        fileBroseForm.Destination = UnitClientMessage_nz.GetDestinationStringMenuDisplay(loggerUnitInfo);

                        fileBroseForm.MultiSelect = true;

                        if (!string.IsNullOrEmpty(initialDirName))
                        {
                            fileBroseForm.Address = initialDirName;
                        }


                        //FileBrowseFormShowDialog前に、一部のUIを書き換える
                        fileBroseForm.OpenButtonText = Resources.VIEWER_DOWNLOAD_BUTTON;
                        fileBroseForm.ShowDialog(mainFrame);
                        #region バージョン1.70.0新機能 回線毎保存：ファイル受信
                        //接続方法切替え回線毎保存のため、このタイミングでMainFormのプロパティに保存
                        Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                        #endregion
                        #region バージョン1.70.0新機能 回線毎保存：異常系
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        #endregion

                        // As in the UNIT branch, this runs only after the browse form closes
                        // normally, and the finally block disposes the client on every exit.
                        this.unitClient_nz.Disconnect();

                    }
                }
                finally
                {
                    if (this.unitClient_nz != null)
                    {
                        this.unitClient_nz.Dispose();
                    }
                }
                #endregion
            }

            else if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RDL)
            {
                #region R449DL_UNIT

                // RDL branch, the same sequence using the RDL client, message helper and browse
                // form.
                this.unitClientRDL = new UnitClientRDL(loggerUnitInfo);
                try
                {
                    bool result;
                    try
                    {
                        result = this.unitClientRDL.Connect();
                        if (!result)
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        UnitClientMessageRDL.ShowConnectMessage(owner, ex, loggerUnitInfo);
                        return false;
                    }

                    //接続したものが「RD81DL96」かどうか
                    string strUnitName = string.Empty;
                    try
                    {
                        strUnitName = this.unitClientRDL.GetUnitName();
                    }
                    catch
                    {
                        strUnitName = "Unknown";    // dummy
                    }
                    if (strUnitName != "RD81DL96")
                    {//メッセージ「選択したユニットとは違うユニットからの返答です。」出力
                        MessageBoxEx.Show(owner,
                           Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT,
                              Define.VIEWER_TITLE,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk);

                        return false;
                    }

                    loggerUnitInfo.DzConnectData = new CDZCnctData();  //ダイアログ接続用接続情報作成
                    loggerUnitInfo.DzConnectString = string.Empty;     //GetDZClientUnitを呼び出せるようにするため

                    Define.MEMORY_CARD_TYPE cardType = Define.MEMORY_CARD_TYPE.CF;
                    if (GetInstallableMemoryCardType(out cardType))
                    {
                        // For units where isRDLUnit is true, GetInstallableMemoryCardType reports
                        // SD, so the start directory is corrected for an SD card here.
                        initialDirName = UnitClientMessageRDL.CorrectDirPath(initialDirName, cardType);
                    }

                    if (owner is ConnectionSettingForm)
                    {
                        //「ファイル受信」が選択された時のために呼び出し
                        //「オブジェクト表示」から呼び出し
                        mainFrame.Activate();
                        owner.Visible = false;
                    }

                    // The RDL browse form is wired to the RDL callbacks, which work through
                    // unitClientRDL.
                    using (FileBrowseFormRDL fileBroseForm = new FileBrowseFormRDL(
                        new FileBrowseFormRDL.OpenFileDelegateRDL(this.DownloadFileRDL),
                        new FileBrowseFormRDL.LookupFileDelegateRDL(this.LookupFileRDL),
                        new FileBrowseFormRDL.GetInstallableMemoryCardTypeDelegate(this.GetInstallableMemoryCardType),
                        loggerUnitInfo.SelectObject
                        ))
                    {
                        fileBroseForm.Destination = UnitClientMessageRDL.GetDestinationStringMenuDisplay(loggerUnitInfo);

                        fileBroseForm.MultiSelect = true;

                        if (!string.IsNullOrEmpty(initialDirName))
                        {
                            fileBroseForm.Address = initialDirName;
                        }


                        //FileBrowseFormShowDialog前に、一部のUIを書き換える
                        fileBroseForm.OpenButtonText = Resources.VIEWER_DOWNLOAD_BUTTON;
                        fileBroseForm.ShowDialog(mainFrame);
                        #region バージョン1.70.0新機能 回線毎保存：ファイル受信
                        //接続方法切替え回線毎保存のため、このタイミングでMainFormのプロパティに保存
                        Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                        ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                        #endregion
                        #region バージョン1.70.0新機能 回線毎保存：異常系
                        RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                        #endregion

                        this.unitClientRDL.Disconnect();
                    }
                }
                finally
                {
                    if (this.unitClientRDL != null)
                    {
                        this.unitClientRDL.Dispose();
                    }
                }
                #endregion
            }
            // Reached after any branch finishes its browse session. It is also reached when
            // SelectObject is none of the three kinds, in which case nothing was connected.
            return true;
            #endregion
        }

        /// <summary>
        /// Connects to a CPU and shows its file browse form. The client type follows SelectObject,
        /// and ConnectDlg chooses between the client's connection dialog and a direct connect.
        /// Failures inside the try throw ApplicationException, which the bare catch turns into
        /// false. The finally block rolls back RCPU connection settings, records the previous unit
        /// and disposes the client on every exit, success included.
        /// </summary>
        private bool SelectLCPU(Control owner, LoggerUnitInfo loggerUnitInfo, bool ConnectDlg)
        {
            #region 戻り値
            bool returnVal = true;
            #endregion

            #region 処理
            try
            {
                // The client goes into lcpuClient because the browse-form callbacks and
                // GetInstallableMemoryCardType read that field. For any other SelectObject the
                // field is set to null and the method throws, ending in false with no message.
                switch (loggerUnitInfo.SelectObject)
                {
                    case Define.LOGGING_OBJECT.QCPU:
                        lcpuClient = new QCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case Define.LOGGING_OBJECT.LCPU:
                        lcpuClient = new LCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case Define.LOGGING_OBJECT.RCPU:
                        lcpuClient = new RCPUClient(mainFrame, loggerUnitInfo);
                        break;
                    case Define.LOGGING_OBJECT.FX5CPU:
                        lcpuClient = new FX5CPUClient(mainFrame, loggerUnitInfo);
                        break;
                    default:
                        lcpuClient = null;
                        throw new ApplicationException();
                }

                if (ConnectDlg)
                {
                    //GX LogViewerサービスにアクセスで「GX LogViewerの接続設定」ダイアログ対処関数の呼び出し
                    returnVal = lcpuClient.OpenConnectDlg();
                    if (!returnVal)
                    {
                        throw new ApplicationException();
                    }
                    // The unit information is replaced by the client's, so the browse form
                    // destination and the registry writes below use the connection chosen in the
                    // dialog rather than the one passed in. The finally block also sees this
                    // replaced object.
                    loggerUnitInfo = lcpuClient.LoggerUnitInfo;
                }
                else
                {
                    //CPUにアクセスする場合は「LCPUと接続」ダイアログ対処関数の呼び出し
                    returnVal = lcpuClient.Connect();
                    if (!returnVal)
                    {
                        return false;
                    }
                }

                // On this path the start directory is corrected every time, using the card type
                // the client reports, cast to the viewer's card-type enum.
                initialDirName
                    = UnitClientMessage.CorrectDirPath(initialDirName,
                        (Define.MEMORY_CARD_TYPE)lcpuClient.InstallableMemoryCardType);

                switch (loggerUnitInfo.SelectObject)
                {
                    case Define.LOGGING_OBJECT.LCPU:
                    case Define.LOGGING_OBJECT.QCPU:
                    case Define.LOGGING_OBJECT.FX5CPU:

                        // For these CPU kinds a memory card must be present. A failed check, or a
                        // card that is not ready, ends in false with no browse form; the second
                        // case first shows an information message.
                        bool ready = false;
                        returnVal = lcpuClient.CheckMemCardInstall(CDZClientlib.extendRom, out ready);
                        if (!returnVal)
                        {
                            throw new ApplicationException();
                        }
                        if (!ready)
                        {
                            //未装着を表すエラーメッセージを出力して上位に抜けます。(FileBrowseFormRCPU直下までCF/SDカードの装着表示は行わない)
                            MessageUtil.ShowInformationMessage(Program.ThisApplication, Resources.VIEWER_MSG_UNIT_DEVICE_NOT_READY);
                            throw new ApplicationException();
                        }

                        // Same browse form type as the UNIT path. Its LookupFile and DownloadFile
                        // callbacks use lcpuClient because SelectObject is not UNIT.
                        using (FileBrowseForm fileBrowseForm = new FileBrowseForm(
                            new FileBrowseForm.OpenFileDelegate(this.DownloadFile),
                            new FileBrowseForm.LookupFileDelegate(this.LookupFile),
                            new FileBrowseForm.GetInstallableMemoryCardTypeDelegate(this.GetInstallableMemoryCardType),
                            loggerUnitInfo.SelectObject
                            ))
                        {
                            fileBrowseForm.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                            fileBrowseForm.MultiSelect = true;

                            if (!string.IsNullOrEmpty(initialDirName))
                            {
                                fileBrowseForm.Address = initialDirName;
                            }
                            fileBrowseForm.OpenButtonText = Resources.VIEWER_DOWNLOAD_BUTTON;
                            //「ファイル受信」が選択された時のために呼び出し
                            //「オブジェクト表示」から呼び出し
                            fileBrowseForm.ShowDialog(mainFrame);
                        }
                        break;
                    case Define.LOGGING_OBJECT.RCPU:
                        //ファイル受信は標準ROMから
                        Define.PLCDriveNo plcDriveNo
                            = Define.PLCDriveNo.eCARD_ROM_FLASH;
                        //SDメモリーカードの装着有無の確認
                        bool isReady = false;
                        // The RCPU browse form starts on the card drive when an SD card is
                        // present. If the check succeeds but finds no card, it starts on the
                        // standard ROM and tells the user. If the check itself fails, the method
                        // returns false before any form opens.
                        if (IsInstalledSDMemoryCard(out isReady))
                        {
                            //SDメモリーカード未装着時は標準ROMから受信
                            if (!isReady)
                            {
                                plcDriveNo = Define.PLCDriveNo.eSTANDARD_ROM;
                                //メッセージ「SDカードが接続されていません。標準ROMからファイル受信します。」出力
                                MessageUtil.ShowInformationMessage(Program.ThisApplication, Resources.VIEWER_MSG_NOT_INSTALLED_SD_MEMORY_CARD);
                            }
                        }
                        else
                        {
                            return false;
                        }

                        // The RCPU browse form also takes IsInstalledSDMemoryCard and the starting
                        // drive. Its callbacks receive a drive number and copy it into the client
                        // before listing or downloading.
                        using (FileBrowseFormRCPU fileBrowseFormRCPU = new FileBrowseFormRCPU(
                            new FileBrowseFormRCPU.OpenFileDelegate(this.DownloadFileRCPU),
                            new FileBrowseFormRCPU.LookupFileDelegate(this.LookupFileRCPU),
                            new FileBrowseFormRCPU.GetInstallableMemoryCardTypeDelegate(this.GetInstallableMemoryCardType),
                            new FileBrowseFormRCPU.IsInstalledSDMemoryCardDelegate(this.IsInstalledSDMemoryCard),
                            plcDriveNo
                            ))
                        {
                                fileBrowseFormRCPU.Destination = UnitClientMessage.GetDestinationStringMenuDisplay(loggerUnitInfo);
                                fileBrowseFormRCPU.MultiSelect = true;

                                if (!string.IsNullOrEmpty(initialDirName))
                                {
                                    fileBrowseFormRCPU.Address = initialDirName;
                                }
                                fileBrowseFormRCPU.OpenButtonText = Resources.VIEWER_DOWNLOAD_BUTTON;
                                //「ファイル受信」が選択された時のために呼び出し
                                //「オブジェクト表示」から呼び出し
                                fileBrowseFormRCPU.ShowDialog(mainFrame);
                        }
                        break;
                }
                #region バージョン1.70.0新機能 回線毎保存：ファイル受信
                //接続方法切替え回線毎保存のため、このタイミングでMainFormのプロパティに保存
                Program.ThisApplication.PreviousUnit = loggerUnitInfo;
                // Reached only when the browse form closed normally. The finally block writes the
                // previous unit again on every exit.
                ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
                #endregion
                #region バージョン1.70.0新機能 回線毎保存：異常系
                RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);
                #endregion
            }
            catch
            {
                // The bare catch swallows every failure in the try, including the deliberate
                // ApplicationExceptions above and anything thrown while the browse form was open,
                // and reports it only as false.
                returnVal = false;
            }
            finally
            {
            #region バージョン1.70.0新機能 回線毎保存
            //回線毎保存で接続タイプを切り替えたら、小垣にある格納値をロールバックする
                if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
                {
                    //回線毎保存で接続タイプを切り替えたら、小垣にある格納値をロールバックする処理（RCPU）
                    RCPUClient tmpLcpuClient = new RCPUClient(mainFrame, loggerUnitInfo);
                    // For RCPU units a temporary client is created only to roll back the stored
                    // connection settings. This runs after success as well as failure, and when
                    // ConnectDlg was true loggerUnitInfo here is the replaced object.
                    tmpLcpuClient.RollBackConnectSetting();
                }
            // Runs on every exit, so even a failed attempt becomes the remembered previous unit.
            handleLoggerRegPreviousUnit(loggerUnitInfo);
            #endregion
                if (this.lcpuClient != null)
                {
                    // Disposes the CPU client on every exit. When the default case threw, the
                    // field is null and this is skipped.
                    this.lcpuClient.Dispose();
                }

            };
            return returnVal;
            #endregion
        }

        /// <summary>
        /// Static helper called from the finally block of SelectLCPU. It only forwards the unit to
        /// the registry helper.
        /// </summary>
        private static void handleLoggerRegPreviousUnit(LoggerUnitInfo loggerUnitInfo)
        {
            ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
        }

        /// <summary>
        /// Download callback that the browse form invokes with the device directory and the
        /// selected files. It picks local destinations, starts one FileDownloader over the client
        /// for the current unit, and returns whatever Download reports.
        /// </summary>
        private bool DownloadFile(Control owner, string dirName, UnitFileInfo[] fileInfos)
        {
            #region 「ファイル操作」→「ファイル受信」が実行された場合の処理
            //「ファイル操作」で「Unit」→「ファイル受信」実行 ○

            #region RTM実行中の場合
            //FX5UCPU は RTM非対応
            if (currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.LCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.QCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU
                || currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.FX5CPU)
            {
                // Checked again when the download starts, so monitoring that began after the
                // browse form opened still blocks the transfer.
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string strRTMMessage = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, strRTMMessage);
                    return false;
                }
            }
            #endregion

            //戻り値
            bool returnVal = true;

            //ファイル受信先フォルダの選択
            string[] destinationFileNames = new string[fileInfos.Length];

            // Two or more files go to one chosen folder and keep their device names. A single file
            // gets a save dialog where it can be renamed. An empty selection returns false without
            // opening any dialog.
            if (fileInfos.Length >= 2)
            {
                if (!SelectDestination(owner, fileInfos, destinationFileNames))
                {
                    return false;
                }
            }
            else if (fileInfos.Length == 1)
            {
                if (!SelectDestination(owner, fileInfos[0], ref destinationFileNames[0]))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }


            // UNIT downloads use unitClient. Every other kind that reaches this callback uses
            // lcpuClient, which SelectLCPU set for the CPU kinds.
            if (CurrentUnitInfo.SelectObject == Define.LOGGING_OBJECT.UNIT)
            {
                fileDownloader = new FileDownloader(mainFrame, unitClient);
            }
            else
            {
                fileDownloader = new FileDownloader(mainFrame, lcpuClient);
            }
            // Subscribing DownloadCompleted lets this controller dispose the downloader and raise
            // FileDownloaded once the transfer finishes.
            fileDownloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(this.DownloadCompleted);
            List<string> fileNames = new List<string>();
            foreach (UnitFileInfo fileInfo in fileInfos)
            {
                // Source paths are joined with a forward slash and matched by index with
                // destinationFileNames; for example, directory "/LOG" and file "A.CSV" give
                // "/LOG/A.CSV".
                fileNames.Add(dirName + "/" + fileInfo.Name);
            }
            returnVal = fileDownloader.Download(fileNames.ToArray(), destinationFileNames);

            return returnVal;
            #endregion
        }
        /// <summary>
        /// RCPU version of the download callback. The browse form also passes the number of the
        /// drive it is showing.
        /// </summary>
        private bool DownloadFileRCPU(Control owner, string dirName, UnitFileInfo[] fileInfos, int driveNo)
        {
            #region 「ファイル操作」→「ファイル受信」が実行された場合の処理
            //「ファイル操作」で「RCPU」→「ファイル受信」実行 ○
            #region RTM実行中の場合
            if (currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
            {
                // Only RCPU is checked here, because this callback is wired only to the RCPU
                // browse form.
                if (Program.ThisApplication.IsRealTimeMonitorPlaying())
                {
                    string strRTMMessage = Resources.VIEWER_MSG_COULD_NOT_EXECUTE_BY_RTM;
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, strRTMMessage);
                    return false;
                }
            }
            #endregion

            //戻り値
            bool returnVal = true;

            //ファイル受信先フォルダの選択
            string[] destinationFileNames = new string[fileInfos.Length];

            if (fileInfos.Length >= 2)
            {
                if (!SelectDestination(owner, fileInfos, destinationFileNames))
                {
                    return false;
                }
            }
            else if (fileInfos.Length == 1)
            {
                if (!SelectDestination(owner, fileInfos[0], ref destinationFileNames[0]))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The drive number is written to the client before the downloader is built. The
            // transfer therefore reads from the drive the browse form was showing, not the one
            // left by an earlier listing.
            if (currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
            {
                (lcpuClient as RCPUClient).DriveNo = driveNo;
            }
            // Uses lcpuClient, since in this class only SelectLCPU's RCPU case wires up this
            // callback.
            fileDownloader = new FileDownloader(mainFrame, lcpuClient);

            fileDownloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(this.DownloadCompleted);
            List<string> fileNames = new List<string>();
            foreach (UnitFileInfo fileInfo in fileInfos)
            {
                fileNames.Add(dirName + "/" + fileInfo.Name);
            }
            returnVal = fileDownloader.Download(fileNames.ToArray(), destinationFileNames);

            return returnVal;
            #endregion
        }

        private bool DownloadFile_nz(Control owner, string dirName, GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos)
        {
            #region 戻り値
            // NZ2DL download callback. Unlike the UNIT and CPU callbacks it has no monitoring
            // check, and it downloads through unitClient_nz.
            bool returnVal = true;
            #endregion

            #region 処理
            //ファイル受信先フォルダの選択
            string[] destinationFileNames = new string[fileInfos.Length];

            // Same destination rule as the UNIT callback: a folder for several files, a save
            // dialog for one, and false for none.
            if (fileInfos.Length >= 2)
            {
                if (!SelectDestination_nz(owner, fileInfos, destinationFileNames))
                {
                    return false;
                }
            }
            else if (fileInfos.Length == 1)
            {
                if (!SelectDestination_nz(owner, fileInfos[0], ref destinationFileNames[0]))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The NZ2DL client goes to the same FileDownloader type, and completion is reported
            // through the same handler.
            fileDownloader = new FileDownloader(mainFrame, unitClient_nz);
            fileDownloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(this.DownloadCompleted);
            List<string> fileNames = new List<string>();
            foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in fileInfos)
            {
                fileNames.Add(dirName + "/" + fileInfo.Name);
            }
            returnVal = fileDownloader.Download(fileNames.ToArray(), destinationFileNames);

            return returnVal;
            #endregion
        }
        private bool DownloadFileRDL(Control owner, string dirName, GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos)
        {
            #region 戻り値
            // RDL download callback, the same flow using unitClientRDL and the RDL destination
            // helpers.
            bool returnVal = true;
            #endregion

            #region 処理
            //ファイル受信先フォルダの選択
            string[] destinationFileNames = new string[fileInfos.Length];

            if (fileInfos.Length >= 2)
            {
                if (!SelectDestinationRDL(owner, fileInfos, destinationFileNames))
                {
                    return false;
                }
            }
            else if (fileInfos.Length == 1)
            {
                if (!SelectDestinationRDL(owner, fileInfos[0], ref destinationFileNames[0]))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The RDL client drives the transfer, and completion is forwarded through
            // DownloadCompleted as for the other kinds.
            fileDownloader = new FileDownloader(mainFrame, unitClientRDL);
            fileDownloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(this.DownloadCompleted);
            List<string> fileNames = new List<string>();
            foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in fileInfos)
            {
                fileNames.Add(dirName + "/" + fileInfo.Name);
            }
            returnVal = fileDownloader.Download(fileNames.ToArray(), destinationFileNames);

            return returnVal;
            #endregion
        }
        /// <summary>
        /// ファイル受信先のフォルダを選択します。
        /// </summary>
        /// <param name="owner">ダイアログを持つ親ウィンドウ。</param>
        /// <param name="fileInfos">拡張子を有するファイル情報。</param>
        /// <param name="destinationFileNames">ファイル受信先のフォルダ名。</param>
        /// <returns>処理に成功すると、<c>true</c>を返します。そうでない場合は、<c>false</c>を返します。</returns>
        private bool SelectDestination(Control owner, UnitFileInfo[] fileInfos, string[] destinationFileNames)
        {
            //フォルダ参照ダイアログ表示
            if (!Directory.Exists(folderBrowserDialog.SelectedPath))
            {
                // A remembered folder that no longer exists is replaced by the documents folder
                // before the dialog opens.
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // All device file names are checked before any dialog opens. A single name with
            // invalid characters or a reserved device name rejects the whole selection with false.
            foreach (UnitFileInfo fileInfo in fileInfos)
            {
                if (FileUtil.ContainsInvalidFileNameChars(fileInfo.Name))
                {
                    //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                    return false;
                }
                if (FileUtil.ContainsReservedName(fileInfo.Name))
                {
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                    return false;
                }
            }

            bool result = false;
            #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置をパスで保存（SelectDestinationで有効）
            string tmpPathDisp = "";
            // A path saved in the registry, when present, overrides the dialog's current folder.
            // It is read once before the loop, so later passes start from the user's last pick in
            // the static dialog.
            if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
            {
                folderBrowserDialog.SelectedPath = tmpPathDisp;
            }
            #endregion
            while (!result)
            {
                // Cancelling returns false. Every rejected pick below uses continue to reopen the
                // dialog instead of failing.
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    for (int fileIndex = 0; fileIndex < fileInfos.Length; fileIndex++)
                    {
                        // Each destination is the folder, a forward slash and the device name; for
                        // example, folder C:\Out and file A.CSV give C:\Out/A.CSV.
                        destinationFileNames[fileIndex] = folderBrowserDialog.SelectedPath + "/" + fileInfos[fileIndex].Name;
                    }
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    // The folder is saved to the registry before validation, so even a pick
                    // rejected below becomes the next starting folder.
                    RegistryAccessor.SetPreservedPathString(folderBrowserDialog.SelectedPath);
                    #endregion
                    bool isTooLong = false;
                    for (int fileIndex = 0; fileIndex < destinationFileNames.Length; fileIndex++)
                    {
                        if (FileUtil.IsPathTooLong(destinationFileNames[fileIndex]))
                        {
                            isTooLong = true;
                            break;
                        }
                    }
                    // A single destination over the length limit rejects the whole pick and
                    // reopens the dialog.
                    if (isTooLong)
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    bool isDirectory = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (Directory.Exists(destinationFileName))
                        {
                            isDirectory = true;
                            break;
                        }
                    }
                    // A destination that names an existing folder cannot be written as a file, so
                    // the pick is rejected and the dialog reopens.
                    if (isDirectory)
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FOLDER_EXISTS);
                        continue;
                    }

                    bool isExist = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (System.IO.File.Exists(destinationFileName))
                        {
                            isExist = true;
                            break;
                        }
                    }
                    // An existing file triggers one overwrite question for the whole batch. No is
                    // the default button and reopens the dialog, while Yes accepts every
                    // destination, including files that did not exist.
                    if (isExist)
                    {
                        DialogResult messageResult = MessageBoxEx.Show(owner,
                            Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FILE_EXISTS_OVERWRITES,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);
                        if (DialogResult.Yes != messageResult)
                        {
                            continue;
                        }
                    }
                }
                catch (Exception)
                {
                    //フォルダが長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    // Any exception while building or checking the paths is reported as a too-long
                    // path and also reopens the dialog.
                    continue;
                }

                result = true;
            }
            // Reached only after result was set to true, so this returns true exactly when a pick
            // has passed every check.
            return true;
        }

        /// <summary>
        /// NZ2DL version of the folder selection, with the same steps for the NZ2DL file info type.
        /// </summary>
        private bool SelectDestination_nz(Control owner, GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos, string[] destinationFileNames)
        {
            //フォルダ参照ダイアログ表示
            if (!Directory.Exists(folderBrowserDialog.SelectedPath))
            {
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            foreach (GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo in fileInfos)
            {
                if (FileUtil.ContainsInvalidFileNameChars(fileInfo.Name))
                {
                    //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                    return false;
                }
                if (FileUtil.ContainsReservedName(fileInfo.Name))
                {
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                    return false;
                }
            }

            bool result = false;
            #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置をパスで保存（SelectDestinationで有効）
            string tmpPathDisp = "";
            // The registry path is applied once before the loop here too, so later passes reopen
            // at the user's last pick.
            if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
            {
                folderBrowserDialog.SelectedPath = tmpPathDisp;
            }
            #endregion
            while (!result)
            {
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    for (int fileIndex = 0; fileIndex < fileInfos.Length; fileIndex++)
                    {
                        destinationFileNames[fileIndex] = folderBrowserDialog.SelectedPath + "/" + fileInfos[fileIndex].Name;
                    }
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    // Saved before validation, as in the UNIT version, so a rejected folder still
                    // becomes the next starting point.
                    RegistryAccessor.SetPreservedPathString(folderBrowserDialog.SelectedPath);
                    #endregion
                    bool isTooLong = false;
                    for (int fileIndex = 0; fileIndex < destinationFileNames.Length; fileIndex++)
                    {
                        if (FileUtil.IsPathTooLong(destinationFileNames[fileIndex]))
                        {
                            isTooLong = true;
                            break;
                        }
                    }
                    if (isTooLong)
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    bool isDirectory = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (Directory.Exists(destinationFileName))
                        {
                            isDirectory = true;
                            break;
                        }
                    }
                    if (isDirectory)
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FOLDER_EXISTS);
                        continue;
                    }

                    bool isExist = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (System.IO.File.Exists(destinationFileName))
                        {
                            isExist = true;
                            break;
                        }
                    }
                    // One Yes/No question covers every existing file, and answering No reopens the
                    // folder dialog.
                    if (isExist)
                    {
                        DialogResult messageResult = MessageBoxEx.Show(owner,
                            Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FILE_EXISTS_OVERWRITES,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);
                        if (DialogResult.Yes != messageResult)
                        {
                            continue;
                        }
                    }
                }
                catch (Exception)
                {
                    //フォルダが長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    continue;
                }

                result = true;
            }
            return true;
        }

        /// <summary>
        /// RDL version of the folder selection, with the same steps for the RDL file info type.
        /// </summary>
        private bool SelectDestinationRDL(Control owner, GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos, string[] destinationFileNames)
        {
            //フォルダ参照ダイアログ表示
            if (!Directory.Exists(folderBrowserDialog.SelectedPath))
            {
                folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            foreach (GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo in fileInfos)
            {
                if (FileUtil.ContainsInvalidFileNameChars(fileInfo.Name))
                {
                    //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                    return false;
                }
                if (FileUtil.ContainsReservedName(fileInfo.Name))
                {
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                    return false;
                }
            }

            bool result = false;
            #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置をパスで保存（SelectDestinationで有効）
            string tmpPathDisp = "";
            // A saved registry path, when present, replaces the starting folder before the first
            // dialog.
            if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
            {
                folderBrowserDialog.SelectedPath = tmpPathDisp;
            }
            #endregion
            while (!result)
            {
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    for (int fileIndex = 0; fileIndex < fileInfos.Length; fileIndex++)
                    {
                        destinationFileNames[fileIndex] = folderBrowserDialog.SelectedPath + "/" + fileInfos[fileIndex].Name;
                    }
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    // The folder is stored before the length, folder and overwrite checks below
                    // run.
                    RegistryAccessor.SetPreservedPathString(folderBrowserDialog.SelectedPath);
                    #endregion
                    bool isTooLong = false;
                    for (int fileIndex = 0; fileIndex < destinationFileNames.Length; fileIndex++)
                    {
                        if (FileUtil.IsPathTooLong(destinationFileNames[fileIndex]))
                        {
                            isTooLong = true;
                            break;
                        }
                    }
                    if (isTooLong)
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    bool isDirectory = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (Directory.Exists(destinationFileName))
                        {
                            isDirectory = true;
                            break;
                        }
                    }
                    if (isDirectory)
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FOLDER_EXISTS);
                        continue;
                    }

                    bool isExist = false;
                    foreach (string destinationFileName in destinationFileNames)
                    {
                        if (System.IO.File.Exists(destinationFileName))
                        {
                            isExist = true;
                            break;
                        }
                    }
                    // As in the other versions, a Yes answer accepts the whole batch and No
                    // reopens the dialog.
                    if (isExist)
                    {
                        DialogResult messageResult = MessageBoxEx.Show(owner,
                            Resources.VIEWER_MSG_INVAID_DOWNLOAD_PATH_ALREADY_FILE_EXISTS_OVERWRITES,
                            Define.VIEWER_TITLE,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);
                        if (DialogResult.Yes != messageResult)
                        {
                            continue;
                        }
                    }
                }
                catch (Exception)
                {
                    //フォルダが長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    continue;
                }

                result = true;
            }
            return true;
        }
        /// <summary>
        /// ファイル受信先のファイル名を選択します。
        /// </summary>
        /// <param name="owner">ダイアログを持つ親ウィンドウ。</param>
        /// <param name="fileInfo">拡張子を有するファイル情報。</param>
        /// <param name="destinationFileName">ファイル受信先のファイル名。</param>
        /// <returns>処理に成功すると、<c>true</c>を返します。そうでない場合は、<c>false</c>を返します。</returns>
        private bool SelectDestination(Control owner, UnitFileInfo fileInfo, ref string destinationFileName)
        {

            // A missing initial folder falls back to the documents folder. The registry path read
            // inside the loop can still override it.
            if (!Directory.Exists(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // The filter follows the device file's extension, compared in upper case. For example,
            // "data.csv" selects the CSV filter, and a name with no extension gives an empty
            // string and the all-files filter.
            string extension = Path.GetExtension(fileInfo.Name);
            switch (extension.ToUpper())
            {
                case ".CSV":
                    saveFileDialog.Filter = Resources.VIEWER_CSV_FILE_FILTER;
                    break;
                case ".BIN":
                    saveFileDialog.Filter = Resources.VIEWER_BIN_FILE_FILTER;
                    break;
                case ".TXT":
                    saveFileDialog.Filter = Resources.VIEWER_TXT_FILE_FILTER;
                    break;
                default:
                    saveFileDialog.Filter = Resources.VIEWER_ALL_FILE_FILTER;
                    break;
            }

            bool result = false;
            while (!result)
            {
                // The file name and the saved folder are applied again on every pass. After a
                // rejected pick the dialog reopens with the original device name, in the folder
                // saved by the previous pass.
                saveFileDialog.FileName = fileInfo.Name;
                #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置リスト形式で保存に戻す
                string tmpPathDisp = "";
                if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
                {
                    saveFileDialog.InitialDirectory = tmpPathDisp;
                }
                #endregion
                DialogResult dialogResult = saveFileDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    #region BUG016に対応。RCPUのときには接続設定が変更されていないかチェックをすること。

                    // For RCPU, a fresh client over a new LoggerUnitInfo checks whether the CPU
                    // selection settings have changed since the browse form opened. If they have,
                    // the browse form passed as owner is disposed and false is returned, so the
                    // browse session ends without a download.
                    if (Define.LOGGING_OBJECT.RCPU == currentUnitInfo.SelectObject)
                    {
                        LoggerUnitInfo tmpLoggerinfo = new LoggerUnitInfo();
                        tmpLoggerinfo.SelectObject = Define.LOGGING_OBJECT.RCPU;
                        RCPUClient tmpClient = new RCPUClient(Program.ThisApplication, tmpLoggerinfo);
                        if (tmpClient.IsChangedSelectCPUIONumber())
                        {
                            MessageUtil.ShowInformationMessage(owner, Resources.CHANGESELECTIO_FILEBROWSEOPERATE_ERRMSG);
                            //ファイル参照画面を抜ける！
                            //owner.Close();→mainFrame まで Dispose() される のを避ける。
                            //ファイル受信元のファイル参照画面を強制的に閉じる
                            owner.Dispose();
                            return false;
                        }
                    }
                    #endregion

                    // The chosen folder becomes both the next initial directory and the registry
                    // value before the name is validated.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    RegistryAccessor.SetPreservedPathString(saveFileDialog.InitialDirectory);
                    #endregion

                    destinationFileName = saveFileDialog.FileName;
                    string destinationExtension = Path.GetExtension(destinationFileName);
                    if (string.IsNullOrEmpty(destinationExtension))
                    {
                        // A name typed without an extension gets the device file's extension; for
                        // example, "C:\Out\log" for "A.CSV" becomes "C:\Out\log.CSV".
                        destinationFileName = destinationFileName + extension;
                    }
                    if (FileUtil.IsPathTooLong(destinationFileName))
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    // The name checks run on the final name, after any extension is added, and
                    // each failure reopens the dialog instead of returning false.
                    string fileName = Path.GetFileName(destinationFileName);
                    if (FileUtil.ContainsInvalidFileNameChars(fileName))
                    {
                        //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                        continue;
                    }
                    if (FileUtil.ContainsReservedName(fileName))
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                        continue;
                    }
                }
                catch (Exception)
                {
                    //ファイル名が長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    continue;
                }

                result = true;
            }
            // Returns true only through result, that is, after a name has passed every check.
            return true;
        }

        private bool SelectDestination_nz(Control owner, GalleRex.NZ2DL.UnitMngClient.UnitFileInfo fileInfo, ref string destinationFileName)
        {

            if (!Directory.Exists(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // This version has no TXT case, so a .txt device file gets the all-files filter.
            string extension = Path.GetExtension(fileInfo.Name);
            switch (extension.ToUpper())
            {
                case ".CSV":
                    saveFileDialog.Filter = Resources.VIEWER_CSV_FILE_FILTER;
                    break;
                case ".BIN":
                    saveFileDialog.Filter = Resources.VIEWER_BIN_FILE_FILTER;
                    break;
                default:
                    saveFileDialog.Filter = Resources.VIEWER_ALL_FILE_FILTER;
                    break;
            }

            bool result = false;
            while (!result)
            {
                // The device name and the registry folder are applied on every pass, as in the
                // UNIT version.
                saveFileDialog.FileName = fileInfo.Name;
                #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置リスト形式で保存に戻す
                string tmpPathDisp = "";
                if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
                {
                    saveFileDialog.InitialDirectory = tmpPathDisp;
                }
                #endregion
                DialogResult dialogResult = saveFileDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    // No RCPU settings check in this version. Otherwise the steps are the same as
                    // the UNIT single-file selection.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    RegistryAccessor.SetPreservedPathString(saveFileDialog.InitialDirectory);
                    #endregion

                    destinationFileName = saveFileDialog.FileName;
                    string destinationExtension = Path.GetExtension(destinationFileName);
                    if (string.IsNullOrEmpty(destinationExtension))
                    {
                        // The device file's extension is appended when the chosen name has none.
                        destinationFileName = destinationFileName + extension;
                    }
                    if (FileUtil.IsPathTooLong(destinationFileName))
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    string fileName = Path.GetFileName(destinationFileName);
                    if (FileUtil.ContainsInvalidFileNameChars(fileName))
                    {
                        //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                        continue;
                    }
                    if (FileUtil.ContainsReservedName(fileName))
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                        continue;
                    }
                }
                catch (Exception)
                {
                    //ファイル名が長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    continue;
                }

                result = true;
            }
            return true;
        }

        private bool SelectDestinationRDL(Control owner, GalleRex.RD81DL96.UnitMngClient.UnitFileInfo fileInfo, ref string destinationFileName)
        {

            if (!Directory.Exists(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            string extension = Path.GetExtension(fileInfo.Name);
            // This RDL version maps CSV, TXT and BIN to their filters, and any other extension to
            // all files.
            switch (extension.ToUpper())
            {
                case ".CSV":
                    saveFileDialog.Filter = Resources.VIEWER_CSV_FILE_FILTER;
                    break;
                case ".TXT":
                    saveFileDialog.Filter = Resources.VIEWER_TXT_FILE_FILTER;
                    break;
                case ".BIN":
                    saveFileDialog.Filter = Resources.VIEWER_BIN_FILE_FILTER;
                    break;
                default:
                    saveFileDialog.Filter = Resources.VIEWER_ALL_FILE_FILTER;
                    break;
            }

            bool result = false;
            while (!result)
            {
                saveFileDialog.FileName = fileInfo.Name;
                #region バージョン1.764.0対応:「ファイル受信」により受信するフォルダの初期表示位置リスト形式で保存に戻す
                string tmpPathDisp = "";
                if (RegistryAccessor.GetPreservedPathString(ref tmpPathDisp))
                {
                    saveFileDialog.InitialDirectory = tmpPathDisp;
                }
                #endregion
                DialogResult dialogResult = saveFileDialog.ShowDialog(owner);
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }

                try
                {
                    // Same order as the other versions: save the folder first, then build and
                    // check the final name.
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    #region バージョン1.70.0対応 回線毎保存：ファイル受信フォルダの初期表示位置
                    RegistryAccessor.SetPreservedPathString(saveFileDialog.InitialDirectory);
                    #endregion

                    destinationFileName = saveFileDialog.FileName;
                    string destinationExtension = Path.GetExtension(destinationFileName);
                    if (string.IsNullOrEmpty(destinationExtension))
                    {
                        // An extension-less name takes the device file's extension, as in the UNIT
                        // version.
                        destinationFileName = destinationFileName + extension;
                    }
                    if (FileUtil.IsPathTooLong(destinationFileName))
                    {
                        //パスが長すぎる場合のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                        continue;
                    }

                    string fileName = Path.GetFileName(destinationFileName);
                    if (FileUtil.ContainsInvalidFileNameChars(fileName))
                    {
                        //ファイル名がWindowsファイル名に使用可能な文字を含んでいない時のエラーを表示
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE);
                        continue;
                    }
                    if (FileUtil.ContainsReservedName(fileName))
                    {
                        MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME);
                        continue;
                    }
                }
                catch (Exception)
                {
                    //ファイル名が長すぎる場合のエラーを表示
                    MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_TOO_LONG_PATH);
                    continue;
                }

                result = true;
            }
            return true;
        }
        /// <summary>
        /// 指定されたディレクトリにあるファイル情報を取得します。
        /// </summary>
        /// <param name="owner">ダイアログを持つ親ウィンドウ。</param>
        /// <param name="dirName">ディレクトリ名。</param>
        /// <param name="error">ファイル一覧取得の結果。</param>
        /// <returns>ファイル情報の配列。</returns>
        private UnitFileInfo[] LookupFile(Control owner, string dirName, out bool error)
        {
            // Listing callback for the browse form. For UNIT the return value of GetFileList is
            // ignored and error stays false. For CPU kinds error takes GetFileList's return value,
            // with -1 as its last argument.
            UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                if (CurrentUnitInfo.SelectObject == Define.LOGGING_OBJECT.UNIT)
                {
                    unitClient.GetFileList(dirName, out fileInfos);
                }
                else
                {
                    error = lcpuClient.GetFileList(dirName, out fileInfos, -1);
                }
            }
            catch (Exception ex)
            {
                // For UNIT, the exception is rethrown wrapped in a user-facing message built for
                // the unit and directory, and a request timeout adds a reconnect hint on a new
                // line. The original exception is kept as InnerException.
                if (CurrentUnitInfo.SelectObject == Define.LOGGING_OBJECT.UNIT)
                {
                    string message = UnitClientMessage.GetGetFileListExceptionMessage(ex, unitClient.LoggerUnitInfo, dirName);
                    if (ex is UnitManageClientException)
                    {
                        UnitManageClientException umcEx = ex as UnitManageClientException;
                        if (UnitManageClientError.REQUEST_TIMEOUT == umcEx.ErrorCode)
                        {
                            message += "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }
                    throw new Exception(message, ex);
                }
                else
                {
                    // For CPU kinds the exception is rethrown with error reset to false.
                    error = false;
                    throw ex;
                }
            }
            return fileInfos;
        }
        private UnitFileInfo[] LookupFileRCPU(Control owner, string dirName, int driveNo, out bool error)
        {
            UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                // The drive from the RCPU browse form is written to the client before listing, so
                // the list shows the drive being displayed.
                if (currentUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
                {
                    (lcpuClient as RCPUClient).DriveNo = driveNo;
                }
                error = lcpuClient.GetFileList(dirName, out fileInfos, -1);
            }
            catch (Exception ex)
            {

                error = false;
                throw ex;
            }
            return fileInfos;
        }
        private GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] LookupFile_nz(Control owner, string dirName, out bool error)
        {
            GalleRex.NZ2DL.UnitMngClient.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                // Lists through unitClient_nz, and on failure the message helper is chosen by
                // SelectObject.
                unitClient_nz.GetFileList(dirName, out fileInfos);
            }
            catch (Exception ex)
            {
                if (CurrentUnitInfo.SelectObject == Define.LOGGING_OBJECT.UNIT)
                {
                    string message = UnitClientMessage.GetGetFileListExceptionMessage(ex, unitClient.LoggerUnitInfo, dirName);
                    if (ex is HsDataLoggerUnit.UnitManageClientException)
                    {
                        HsDataLoggerUnit.UnitManageClientException umcEx = ex as HsDataLoggerUnit.UnitManageClientException;
                        if (HsDataLoggerUnit.UnitManageClientError.REQUEST_TIMEOUT == umcEx.ErrorCode)
                        {
                            message += "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }
                    throw new Exception(message, ex);
                }
                else if (Define.LOGGING_OBJECT.NZ2DL_UNIT == CurrentUnitInfo.SelectObject)
                {
                    // For an NZ2DL unit the NZ2DL helper builds the text, and the NZ2DL timeout
                    // code adds the reconnect hint before the exception is rethrown wrapped.
                    string message = UnitClientMessage_nz.GetGetFileListExceptionMessage(ex, unitClient_nz.LoggerUnitInfo, dirName);
                    if (ex is GalleRex.NZ2DL.UnitMngClient.UnitManageClientException)
                    {
                        GalleRex.NZ2DL.UnitMngClient.UnitManageClientException umcEx = ex as GalleRex.NZ2DL.UnitMngClient.UnitManageClientException;
                        if (GalleRex.NZ2DL.UnitMngClient.UnitManageClientError.REQUEST_TIMEOUT == umcEx.ErrorCode)
                        {
                            message += "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }
                    throw new Exception(message, ex);
                }
                else
                {
                    // Any other kind rethrows the caught exception with error set to false.
                    error = false;
                    throw ex;
                }
            }
            return fileInfos;
        }
        private GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] LookupFileRDL(Control owner, string dirName, out bool error)
        {
            GalleRex.RD81DL96.UnitMngClient.UnitFileInfo[] fileInfos = null;
            error = false;
            try
            {
                // Lists through unitClientRDL, and only an RDL unit gets the RDL message wrapping.
                unitClientRDL.GetFileList(dirName, out fileInfos);
            }
            catch (Exception ex)
            {
                if(Define.LOGGING_OBJECT.RDL == CurrentUnitInfo.SelectObject) {
                    // The RDL helper builds the message, and an RDL request timeout adds the
                    // reconnect hint before the exception is rethrown wrapped.
                    string message = UnitClientMessageRDL.GetGetFileListExceptionMessage(ex, unitClientRDL.LoggerUnitInfo, dirName);
                    if (ex is GalleRex.RD81DL96.UnitMngClient.UnitManageClientException)
                    {
                        GalleRex.RD81DL96.UnitMngClient.UnitManageClientException umcEx = ex as GalleRex.RD81DL96.UnitMngClient.UnitManageClientException;
                        if (GalleRex.RD81DL96.UnitMngClient.UnitManageClientError.REQUEST_TIMEOUT == umcEx.ErrorCode)
                        {
                            message += "\n" + Resources.VIEWER_MSG_UNIT_ACCESS_FAILED_RECONNECT;
                        }
                    }
                    throw new Exception(message, ex);
                }
                else
                {
                    error = false;
                    throw ex;
                }
            }
            return fileInfos;
        }

        /// <summary>
        /// Logger and NZ2DL units report CF, and RDL units report SD, without contacting the
        /// device, and both return true. CPU kinds ask lcpuClient and pass its result through,
        /// casting the card type between the two enums. This method is passed to every browse form,
        /// and it is also used before a form opens to correct initialDirName.
        /// </summary>
        private bool GetInstallableMemoryCardType(out Define.MEMORY_CARD_TYPE memoryCardType)
        {
            bool returnVal = false;

            if (currentUnitInfo.isLoggerUnit() || currentUnitInfo.isNZ2DLUnit())
            {
                memoryCardType = Define.MEMORY_CARD_TYPE.CF;
                returnVal = true;
            }
            else if (currentUnitInfo.isRDLUnit())
            {
                memoryCardType = Define.MEMORY_CARD_TYPE.SD;
                returnVal = true;
            }
            else
            {
                AbstractDZClientManager.MemoryCardType m;
                // This branch needs lcpuClient, which SelectLCPU sets before it opens any browse
                // form.
                returnVal = lcpuClient.GetInstallableMemoryCardType(out m);
                memoryCardType = (Define.MEMORY_CARD_TYPE)m;
            }

            return returnVal;
        }
        /// <summary>
        /// Handler for FileDownloader.DownloadCompleted. The downloader is disposed and the field
        /// cleared before subscribers run, so a later parameterless DownloadFile does not bring a
        /// finished progress window forward. Subscribers receive this controller as sender,
        /// together with the downloader's event args.
        /// </summary>
        private void DownloadCompleted(object sender, FileDownloadEventArgs e)
        {
            if (fileDownloader != null)
            {
                fileDownloader.Dispose();
                fileDownloader = null;
            }
            if (this.fileDownloadedEventListeners != null)
            {
                fileDownloadedEventListeners(this, e);
            }
        }
        /// <summary>
        /// CPU上のSDメモリーカードの装着有無を取得
        /// </summary>
        /// <param name="isReady">装着有無</param>
        /// <returns>処理が正常終了すると、<c>true</c>を返します。そうでない場合は、<c>false</c>を返します。</returns>
        private bool IsInstalledSDMemoryCard(out bool isReady)
        {
            // isReady is set to false first so it has a value when the client is not an
            // RCPUClient. The && then skips the query and the method returns false, which
            // SelectLCPU treats as a failed check.
            isReady = false;
            return (lcpuClient is RCPUClient) && (lcpuClient as RCPUClient).IsInstalledSDMemoryCard(out isReady);
        }
    }
}
