/*
 * Downloads one or more files from a logger unit or a CPU, either saving each to a local path or
 * keeping its bytes in memory. Download shows a modeless progress window and fetches the files one
 * by one through GetUnitFile or GetCpuFile, depending on which client the constructor stored. It
 * stops at the first error or cancel. It then closes the window, raises DownloadCompleted with the
 * files fetched so far, and returns whether all succeeded. The canceled flag is shared by the
 * loop, the Cancel button and the CPU completion callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using LOGGING_OBJECT = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ユニットやCPUのファイルを受信します。受信中は進捗ウィンドウ（キャンセル可）を表示し、
    /// 受信が終わると（成否を含めて）DownloadCompleted で結果を通知してから戻ります。
    /// 受信に失敗したファイルは、そのユニット（CPU）のメッセージを表示します。
    /// </summary>
    public class FileDownloader : IDisposable
    {
        public delegate void DownloadCompletedEventHandler(object sender, FileDownloadEventArgs e);
        public event DownloadCompletedEventHandler DownloadCompleted;

        private readonly MainFrame mainFrame;
        /// <summary>
        /// Each constructor sets only one of unitClient and lcpuClient; Download tests lcpuClient
        /// to pick the path.
        /// </summary>
        private readonly UnitClient unitClient;
        private readonly LCPUClient lcpuClient;
        private readonly LoggerUnitInfo loggerUnitInfo;
        private Form progressForm;
        private ProgressBar progressBar;
        private Label progressLabel;
        /// <summary>
        /// Reset at the start of each Download, and set by CancelDownload or by a canceled CPU
        /// transfer.
        /// </summary>
        private bool canceled;

        /// <summary>ロガーユニット（UnitClient_nz、UnitClientRDL を含む）から受信します。</summary>
        public FileDownloader(MainFrame mainFrame, UnitClient client)
        {
            this.mainFrame = mainFrame;
            this.unitClient = client;
            this.loggerUnitInfo = client.LoggerUnitInfo;
        }

        /// <summary>CPU から受信します。</summary>
        public FileDownloader(MainFrame mainFrame, LCPUClient client)
        {
            this.mainFrame = mainFrame;
            this.lcpuClient = client;
            this.loggerUnitInfo = client.LoggerUnitInfo;
        }

        /// <summary>
        /// ファイルを受信し、その内容を通知します（ファイルには保存しません）。
        /// </summary>
        public bool Download(string sourceFileName)
        {
            // A null destination list makes every file come back as bytes in the completion event.
            return Download(new string[] { sourceFileName }, null);
        }

        /// <summary>
        /// ファイルを順に受信し、それぞれの保存先に保存します。保存先が null の場合は内容を通知します。
        /// </summary>
        /// <returns>すべて受信できたか</returns>
        public bool Download(string[] sourceFileNames, string[] destinationFileNames)
        {
            List<FileDownloadInfo> fileDownloadInfos = new List<FileDownloadInfo>();
            string errorMessage = null;
            canceled = false;
            ShowProgress();
            try
            {
                // The loop ends after the last file, on cancel, or after the first failure; later
                // files are not attempted.
                for (int i = 0; i < sourceFileNames.Length && !canceled && errorMessage == null; i++)
                {
                    string destination = destinationFileNames == null ? null : destinationFileNames[i];
                    progressLabel.Text = string.Format("{0} ({1}/{2})", sourceFileNames[i], i + 1, sourceFileNames.Length);
                    progressBar.Value = 0;
                    // DoEvents lets the progress window repaint and handle a Cancel click before
                    // the next blocking transfer call.
                    Application.DoEvents();
                    byte[] data = lcpuClient != null ? GetCpuFile(sourceFileNames[i], destination, ref errorMessage)
                        : GetUnitFile(sourceFileNames[i], destination, ref errorMessage);
                    // A file is recorded only when it finished without error and before any
                    // cancel, so on cancel the last file is left out.
                    if (errorMessage == null && !canceled)
                    {
                        fileDownloadInfos.Add(destination == null ? new FileDownloadInfo(sourceFileNames[i], data)
                            : new FileDownloadInfo(sourceFileNames[i], destination));
                    }
                }
            }
            finally
            {
                // The window is disposed even if a transfer throws. In that case the exception
                // propagates and no event is raised.
                progressForm.Dispose();
                progressForm = null;
            }
            // A cancel counts as failure, though errorMessage stays null in that case.
            bool result = errorMessage == null && !canceled;
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, new FileDownloadEventArgs(result, errorMessage, loggerUnitInfo, fileDownloadInfos.ToArray()));
            }
            return result;
        }

        private byte[] GetUnitFile(string sourceFileName, string destinationFileName, ref string errorMessage)
        {
            try
            {
                // With no destination the bytes are returned. Otherwise the client writes the file
                // and null is returned.
                if (destinationFileName == null)
                {
                    return unitClient.GetFile(sourceFileName);
                }
                unitClient.GetFile(destinationFileName, sourceFileName);
                return null;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                // The message helper is chosen by the unit kind, with the progress window as its
                // owner.
                switch (loggerUnitInfo.SelectObject)
                {
                    case LOGGING_OBJECT.NZ2DL_UNIT:
                        UnitClientMessage_nz.ShowGetFileMessage(progressForm, ex, loggerUnitInfo, sourceFileName);
                        break;
                    case LOGGING_OBJECT.RDL:
                        UnitClientMessageRDL.ShowGetFileMessage(progressForm, ex, loggerUnitInfo, sourceFileName);
                        break;
                    case LOGGING_OBJECT.HSDC_UNIT:
                        HSDCUnitClientMessage.ShowGetFileMessage(progressForm, ex, loggerUnitInfo, sourceFileName);
                        break;
                    default:
                        UnitClientMessage.ShowGetFileMessage(progressForm, ex, loggerUnitInfo, sourceFileName);
                        break;
                }
                return null;
            }
        }

        /// <summary>
        /// CPU の受信は GetFile の中で完了が通知されます（エラーのメッセージはクライアントが表示します）。
        /// </summary>
        private byte[] GetCpuFile(string sourceFileName, string destinationFileName, ref string errorMessage)
        {
            byte[] result = null;
            // Starts as an error, so a GetFile that returns without raising the completion event
            // counts as failed.
            bool isError = true;
            LCPUClient.GetFileCompletedEventHandler completed = (s, error, isCanceled, ex, size, data) =>
            {
                isError = error;
                // The |= keeps a cancel that the button has already requested.
                canceled |= isCanceled;
                result = data;
            };
            LCPUClient.GetFileProgressChangedEventHandler progressChanged = (s, current, total) =>
                progressBar.Value = total > 0 ? (int)Math.Min(100, current * 100 / total) : 0;
            lcpuClient.GetFileCompleted += completed;
            lcpuClient.GetFileProgressChanged += progressChanged;
            try
            {
                lcpuClient.GetFile(destinationFileName ?? string.Empty, sourceFileName);
            }
            finally
            {
                // The handlers are removed after every file so they do not pile up on the shared
                // client across calls.
                lcpuClient.GetFileCompleted -= completed;
                lcpuClient.GetFileProgressChanged -= progressChanged;
            }
            if (isError && !canceled)
            {
                // A canceled transfer produces no error message, only the canceled flag.
                errorMessage = string.Format(Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, sourceFileName);
            }
            return result;
        }

        private void ShowProgress()
        {
            progressForm = new Form { Text = Resources.VIEWER_DOWNLOAD, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(400, 110) };
            progressLabel = new Label { Text = Resources.VIEWER_DOWNLOAD_TOTAL_DESCRIPTION, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(376, 20) };
            progressBar = new ProgressBar { Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(376, 20) };
            Button cancelButton = new Button { Text = "Cancel", Location = new System.Drawing.Point(313, 72) };
            cancelButton.Click += (s, e) => CancelDownload();
            progressForm.Controls.AddRange(new Control[] { progressLabel, progressBar, cancelButton });
            // Shown modeless with the main frame as owner, so Download keeps running while it is
            // visible. It has no close box, only Cancel.
            progressForm.Show(mainFrame);
        }

        /// <summary>
        /// 受信を中止します。
        /// </summary>
        public void CancelDownload()
        {
            // For a unit client this only stops the loop before the next file. A CPU transfer is
            // also told to stop through CancelFlag.
            canceled = true;
            if (lcpuClient != null)
            {
                lcpuClient.CancelFlag = true;
            }
        }

        /// <summary>
        /// 受信中の進捗ウィンドウを前面に出します。
        /// </summary>
        public void BringToFrontForProgress()
        {
            if (progressForm != null)
            {
                progressForm.BringToFront();
            }
        }

        public void Dispose()
        {
            if (progressForm != null)
            {
                progressForm.Dispose();
                progressForm = null;
            }
            // With the subscribers dropped, a later Download raises no completion event.
            DownloadCompleted = null;
        }
    }
}
