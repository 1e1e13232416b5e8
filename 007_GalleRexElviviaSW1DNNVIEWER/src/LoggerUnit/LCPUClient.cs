/*
 * Wraps the application-wide DZClientManager instance for a logging CPU and its memory card.
 * Connecting goes through a settings dialog or the stored connect data, checks the CPU with
 * WhoAreYou and then rewrites the unit info from the connection type. Each later operation first
 * checks the connection. GetFileList filters the whole-drive listing down to one folder. GetFile
 * opens a file, polls progress while keeping the UI alive, then reads and closes the file,
 * reporting through GetFileProgressChanged and GetFileCompleted. Failures load the DZ error into
 * lastError, and ShowLastErrorMessage turns it into a message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.HsDataLoggerUnit;
using LOGGING_OBJECT = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// DZクライアント（DZClientManager）をラップするLCPU用のクライアントクラスです。
    /// QCPUClient、RCPUClient（FX5CPUClient）の基底クラスです。
    /// </summary>
    public partial class LCPUClient : IDisposable
    {
        /// <summary>
        /// DZクライアントの処理に失敗した箇所を表す例外です。
        /// </summary>
        public class DzException : Exception
        {
            /// <summary>
            /// GetFile uses NOT_CONNECT and DRIVE_NOT_READY to know that no file was opened and no
            /// Close is needed.
            /// </summary>
            public enum CAUSE_TYPE
            {
                NOT_CONNECT, DIRECTORY_NOT_READ, DRIVE_NOT_READY, FILE_NOT_OPEN, FILE_NOT_READ,
                FILE_NOT_CLOSE, FILE_PROCESS_ERROR, ABORT, OTHER
            }

            public CAUSE_TYPE Cause { get; private set; }

            public DzException(CAUSE_TYPE cause)
            {
                this.Cause = cause;
            }
        }

        public delegate void GetFileCompletedEventHandler(object sender, bool isError, bool isCanceled, Exception exception, long size, byte[] data);
        public delegate void GetFileProgressChangedEventHandler(object sender, long currentSize, long totalSize);

        /// <summary>ファイル受信の完了（GetFile の中から通知されます）</summary>
        public event GetFileCompletedEventHandler GetFileCompleted;
        /// <summary>ファイル受信の進捗</summary>
        public event GetFileProgressChangedEventHandler GetFileProgressChanged;

        /// <summary>直接接続・IPアドレス指定のユニットタイプ（QCPUClient の判定と同じ値）</summary>
        protected const int UNIT_TYPE_DIRECT = 19;
        /// <summary>
        /// Compared with the connect data's lUnitType to tell Ethernet from direct connection; any
        /// other value counts as direct.
        /// </summary>
        protected const int UNIT_TYPE_IP_ADDRESS = 44;

        /// <summary>
        /// The same manager instance is used by every client, so selectObject in the constructor
        /// changes the target for all of them.
        /// </summary>
        protected DZClientManager dz = DZClientManager.getInstance();
        protected MainFrame mainFrame;
        protected LoggerUnitInfo loggerUnitInfo;
        /// <summary>
        /// Reset to Success before operations and filled from the DZ client on failure paths.
        /// </summary>
        protected uint lastError;
        /// <summary>
        /// Starts as SD; GetInstallableMemoryCardType reports it once the CPU answers.
        /// </summary>
        protected AbstractDZClientManager.MemoryCardType installableMemoryCardType = AbstractDZClientManager.MemoryCardType.SD;

        /// <summary>次の1回のファイル処理エラーをメッセージ表示しない</summary>
        public bool bNotDispErrorFlag;

        /// <summary>受信の中断指示（受信ループが見て、中断後に戻します）</summary>
        public bool CancelFlag { get; set; }

        public LoggerUnitInfo LoggerUnitInfo
        {
            get { return loggerUnitInfo; }
        }

        public AbstractDZClientManager.MemoryCardType InstallableMemoryCardType
        {
            get { return installableMemoryCardType; }
        }

        /// <summary>
        /// Points the shared manager at the LCPU logging object.
        /// </summary>
        public LCPUClient(MainFrame mainFrame, LoggerUnitInfo loggerUnitInfo)
        {
            this.mainFrame = mainFrame;
            this.loggerUnitInfo = loggerUnitInfo;
            this.dz.selectObject(LOGGING_OBJECT.LCPU);
        }

        /// <summary>
        /// 接続設定ダイアログを表示し、設定した接続先に接続します。
        /// </summary>
        /// <returns>true:接続成功、false:キャンセルまたは接続失敗</returns>
        public virtual bool OpenConnectDlg()
        {
            // Uses the unit's stored connect data, or a new one, and passes it to GetCnctData
            // before reading its fields to seed the dialog.
            CDZCnctData data = loggerUnitInfo.DzConnectData ?? new CDZCnctData();
            dz.GetCnctData(data);
            bool ethernet = data.lUnitType == UNIT_TYPE_IP_ADDRESS;
            // The retry count is narrowed to ushort for the dialog.
            using (RCPUConnectionSettingForm form = new RCPUConnectionSettingForm(
                ethernet ? RCPUConnectionSettingForm.UNIT_TYPE_ETHERNET : RCPUConnectionSettingForm.UNIT_TYPE_USB,
                data.lProtocolType, data.szHostAddress, data.lIONumber, data.lTimeOut, (ushort)data.lRetryCount, data.lMultiSetting))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                // A canceled dialog returns false and leaves the unit info unchanged.
                if (form.ShowDialog(mainFrame) != DialogResult.OK)
                {
                    return false;
                }
                ethernet = form.UnitType == RCPUConnectionSettingForm.UNIT_TYPE_ETHERNET;
                // USB maps to the direct unit type with an empty host address; Ethernet keeps the
                // address from the dialog.
                data.lUnitType = ethernet ? UNIT_TYPE_IP_ADDRESS : UNIT_TYPE_DIRECT;
                data.szHostAddress = ethernet ? form.HostAddress : string.Empty;
                data.lTimeOut = form.Timeout;
                data.lRetryCount = form.RetryCount;
            }
            // Stored on the unit first, so Connect applies it through SetCnctData.
            loggerUnitInfo.DzConnectData = data;
            loggerUnitInfo.DzConnectString = data.szHostAddress;
            return Connect();
        }

        /// <summary>
        /// ユニット情報の接続データで接続します。
        /// </summary>
        public virtual bool Connect()
        {
            // Without stored data, the manager's current connection settings are used.
            if (loggerUnitInfo.DzConnectData != null)
            {
                dz.SetCnctData(loggerUnitInfo.DzConnectData);
            }
            // When the check fails the unit info is left uncorrected and false is returned.
            if (!NeoWhoAreYou())
            {
                return false;
            }
            correctUnitInfo(ref loggerUnitInfo);
            return true;
        }

        /// <summary>
        /// CPUとつながっているかを確認し、失敗した場合はエラーメッセージを表示します。
        /// </summary>
        public virtual bool NeoWhoAreYou()
        {
            // Cleared so that a stale error is not reported; ShowLastErrorMessage reloads it on
            // failure.
            lastError = CDZClientlib.Success;
            if (dz.WhoAreYou())
            {
                return true;
            }
            ShowLastErrorMessage();
            return false;
        }

        /// <summary>
        /// DZクライアントの最後のエラーをメッセージ表示します。
        /// </summary>
        protected void ShowLastErrorMessage()
        {
            string message = string.Empty;
            dz.GetLastError(ref lastError);
            // A message appears only for a real error whose text the DZ client can supply.
            if (CDZClientlib.Success != lastError && dz.GetErrorMessage(lastError, ref message))
            {
                MessageUtil.ShowInformationMessage(mainFrame, message);
            }
        }

        /// <summary>
        /// 接続設定に応じてユニット情報を補正します。
        /// </summary>
        protected virtual void correctUnitInfo(ref LoggerUnitInfo loggerUnitInfo)
        {
            // Needs DzConnectData to be set. The IP address and host name are cleared first, so
            // values from an earlier connection never remain.
            loggerUnitInfo.SelectObject = LOGGING_OBJECT.LCPU;
            System.Net.IPAddress ipAddress;
            loggerUnitInfo.IPAddress = null;
            loggerUnitInfo.HostName = string.Empty;
            if (loggerUnitInfo.DzConnectData.lUnitType != UNIT_TYPE_IP_ADDRESS)
            {
                loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.LCPU_DIRECT;
            }
            else
            {
                loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS;
                // A numeric address becomes IPAddress; any other text is kept as HostName.
                if (System.Net.IPAddress.TryParse(loggerUnitInfo.DzConnectData.szHostAddress, out ipAddress))
                {
                    loggerUnitInfo.IPAddress = ipAddress;
                }
                else
                {
                    loggerUnitInfo.HostName = loggerUnitInfo.DzConnectData.szHostAddress;
                }
            }
        }

        /// <summary>
        /// 接続先の情報を取得します。
        /// </summary>
        public virtual bool GetConnectionData(LOGGING_OBJECT selectObject, ref LoggerUnitInfo info)
        {
            // The passed unit info is changed only if the manager returns its connect data.
            CDZCnctData data = new CDZCnctData();
            if (!dz.GetCnctData(data))
            {
                return false;
            }
            info.SelectObject = selectObject;
            info.DzConnectData = data;
            correctUnitInfo(ref info);
            return true;
        }

        /// <summary>
        /// 指定ドライブにメモリカードが装着されているかを確認します。
        /// </summary>
        /// <returns>確認できたか</returns>
        public virtual bool CheckMemCardInstall(int driveNo, out bool ready)
        {
            ready = false;
            if (!NeoWhoAreYou())
            {
                return false;
            }
            // The return value only says the check could run; whether the drive is ready comes
            // back in ready.
            ready = dz.SetDriveData((ushort)driveNo);
            return true;
        }

        public virtual bool GetInstallableMemoryCardType(out AbstractDZClientManager.MemoryCardType memoryCardType)
        {
            bool ret = NeoWhoAreYou();
            // Reports UnKnown when the CPU does not answer.
            memoryCardType = ret ? installableMemoryCardType : AbstractDZClientManager.MemoryCardType.UnKnown;
            return ret;
        }

        /// <summary>
        /// メモリカードの指定フォルダ直下のファイルとフォルダの一覧を取得します。
        /// </summary>
        /// <param name="errorFilter">-1:エラーを例外で送出、1:フォルダ読込エラーを表示しない、その他:メッセージ表示</param>
        /// <returns>true:取得成功</returns>
        public virtual bool GetFileList(string dirName, out UnitFileInfo[] fileInfos, int errorFilter)
        {
            // Every false return leaves an empty array here.
            fileInfos = new UnitFileInfo[0];
            UnitFileInfo[] all = null;
            int count = 0;
            string errorMsg = string.Empty;
            lastError = CDZClientlib.Success;
            if (!NeoWhoAreYou())
            {
                return false;
            }
            // The drive part and the trailing and leading '/' are removed, so folder LOGGING gets
            // the prefix "LOGGING/" and the root gets an empty prefix that matches every entry.
            string dir = ReplaceDZPath(dirName, true).TrimStart('/');
            string prefix = dir.Length == 0 ? string.Empty : dir + "/";
            // The DZ client returns every file on the drive, each named by its path from the root.
            if (dz.GetAllPlcFileList(CDZClientlib.extendRom, ref all, ref count))
            {
                // 一覧はドライブの全ファイル（ルートからのパス）なので、指定フォルダ直下の分だけにする
                List<UnitFileInfo> list = new List<UnitFileInfo>();
                HashSet<string> folders = new HashSet<string>();
                foreach (UnitFileInfo info in all)
                {
                    // Case-insensitive; the trailing '/' in the prefix keeps LOGGING2 entries out
                    // of a LOGGING listing.
                    if (!info.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // With the prefix "LOGGING/", "LOGGING/a.csv" gives one part (a file) and
                    // "LOGGING/SUB/b.csv" gives two parts, making SUB a subfolder.
                    string[] names = info.Name.Substring(prefix.Length).Split('/');
                    if (names.Length == 1)
                    {
                        list.Add(new UnitFileInfo(names[0], info.Length, info.LastWriteTime, info.Attributes));
                    }
                    else if (folders.Add(names[0]))
                    {
                        // Each subfolder is listed once, with size 0 and the time of the first
                        // file found under it; duplicates are found by exact, case-sensitive name.
                        list.Add(new UnitFileInfo(names[0], 0, info.LastWriteTime, UnitFileAttributes.Directory));
                    }
                }
                // A non-root folder with no entries is treated as not found; an empty root still
                // succeeds.
                if (list.Count > 0 || prefix.Length == 0)
                {
                    fileInfos = list.ToArray();
                    return true;
                }
            }
            // Reached when the listing failed or the folder was empty; either way the DZ error is
            // loaded.
            dz.GetLastError(ref lastError);
            if (1 == errorFilter)
            {
                return false;
            }
            // Mode 1 has already returned silently. Mode -1 throws this text, and any other value
            // shows it.
            errorMsg = string.Format(Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, UnitClientMessage.GetDestinationPathString(loggerUnitInfo, dirName));
            if (-1 == errorFilter)
            {
                throw new Exception(errorMsg);
            }
            MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMsg);
            return false;
        }

        /// <summary>
        /// 指定したフルパスのファイルを受信します。結果は GetFileCompleted で通知します。
        /// </summary>
        /// <param name="dstFileName">保存先のフルパス（空の場合は保存せず、受信データだけを通知）</param>
        /// <param name="srcFileName">メモリカード上のフルパス</param>
        public virtual void GetFile(string dstFileName, string srcFileName)
        {
            byte[] data = null;
            int size = 0;
            int transCount = 0;
            int progress = 0;
            string path = ReplaceDZPath(srcFileName, false).TrimStart('/');
            try
            {
                lastError = CDZClientlib.Success;
                // Uses the plain DZ check rather than NeoWhoAreYou, so the message is shown once,
                // in the catch.
                if (!dz.WhoAreYou())
                {
                    throw new DzException(DzException.CAUSE_TYPE.NOT_CONNECT);
                }
                if (!dz.SetDriveData(CDZClientlib.extendRom))
                {
                    throw new DzException(DzException.CAUSE_TYPE.DRIVE_NOT_READY);
                }
                if (!dz.Open(ref size, CDZClientlib.modeRead, path, CDZClientlib.sysFilePcGroupGen, string.Empty, CDZClientlib.filePcGroupPc))
                {
                    throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_OPEN);
                }
                // Polls until the DZ client reports 100. Application.DoEvents lets the UI repaint
                // and set CancelFlag during the loop.
                do
                {
                    if (!dz.GetProgress(ref progress))
                    {
                        throw new DzException(DzException.CAUSE_TYPE.FILE_PROCESS_ERROR);
                    }
                    // Progress is reported as a percentage out of 100.
                    GetFileProgressChangedFunc(progress, 100);
                    Application.DoEvents();
                    if (CancelFlag)
                    {
                        throw new DzException(DzException.CAUSE_TYPE.ABORT);
                    }
                } while (100 > progress);
                // The size is read again after transfer; zero or less counts as a read failure.
                if (!dz.GetSize(ref size) || 0 >= size)
                {
                    throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_READ);
                }
                data = new byte[size];
                if (!dz.Read(ref data, size, ref transCount))
                {
                    throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_READ);
                }
                if (!dz.Close())
                {
                    throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_CLOSE);
                }
                // An empty destination skips saving, and the bytes are only passed to the
                // completion event.
                if (!string.IsNullOrEmpty(dstFileName))
                {
                    File.WriteAllBytes(dstFileName, data);
                }
                // Exceptions other than DzException, such as a failed file write, are not caught,
                // so no completion event is raised for them.
                GetFileCompletedFunc(false, false, null, size, data);
            }
            catch (DzException ex)
            {
                // A cancel is reported as canceled, not as an error, and CancelFlag is reset for
                // the next transfer.
                if (ex.Cause == DzException.CAUSE_TYPE.ABORT)
                {
                    CancelFlag = false;
                    GetFileCompletedFunc(false, true, null, 0, null);
                }
                else if (bNotDispErrorFlag)
                {
                    // The flag suppresses the message for one failure only.
                    bNotDispErrorFlag = false;
                    GetFileCompletedFunc(true, false, ex, 0, null);
                }
                else
                {
                    ShowLastErrorMessage();
                    GetFileCompletedFunc(true, false, ex, 0, null);
                }
                // Closes the file for every failure after the connection and drive checks,
                // including a cancel.
                if (ex.Cause != DzException.CAUSE_TYPE.NOT_CONNECT && ex.Cause != DzException.CAUSE_TYPE.DRIVE_NOT_READY)
                {
                    dz.Close();
                }
            }
        }

        /// <summary>
        /// 画面のパス（"/SD/LOGGING/a.csv" など）を、DZクライアントに渡すメモリカード内のパスにします。
        /// フォルダの場合は末尾の "/" を除きます（ルートは空になります）。
        /// </summary>
        protected string ReplaceDZPath(string path, bool isDirectory)
        {
            // Only folders lose the trailing '/'.
            string dzPath = UnitClientMessage.GetPathWithoutATAOrSD(path);
            return isDirectory ? dzPath.TrimEnd('/') : dzPath;
        }

        /// <summary>
        /// ファイル受信の完了を通知します。
        /// </summary>
        protected void GetFileCompletedFunc(bool isError, bool isCanceled, Exception exception, long size, byte[] data)
        {
            // Raised synchronously on the caller's thread, inside GetFile.
            if (GetFileCompleted != null)
            {
                GetFileCompleted(this, isError, isCanceled, exception, size, data);
            }
        }

        /// <summary>
        /// ファイル受信の進捗を通知します。
        /// </summary>
        protected void GetFileProgressChangedFunc(long currentSize, long totalSize)
        {
            if (GetFileProgressChanged != null)
            {
                GetFileProgressChanged(this, currentSize, totalSize);
            }
        }

        /// <summary>
        /// DZクライアント管理部はアプリケーションで共有するので、ここでは解放しません。
        /// </summary>
        public virtual void Dispose()
        {
            // Only the subscribers are dropped; the shared manager stays open for other clients.
            GetFileCompleted = null;
            GetFileProgressChanged = null;
        }
    }
}
