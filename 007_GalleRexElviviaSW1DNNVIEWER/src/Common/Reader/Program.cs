/*
 * Loads a recorded file, either from a local path or by downloading it from a connected unit, and
 * turns its bytes into an object through a caller-supplied HistFileAccessor while a modal marquee
 * progress dialog is shown. ObjectReader.FromFile does any unit download first, on the calling
 * thread, through DownLoadStream. It then starts a background worker whose completed handler reads
 * a local file on one helper thread, parses the bytes on another, and hides the dialog so that
 * ShowDialog returns. ReadingThreadArgs carries data between these steps: each helper stores the
 * bytes, the parsed object or the exception it caught there instead of throwing, and the UI-side
 * code rethrows that exception. Waits on helper threads poll every 100 ms while pumping Windows
 * messages, so the dialog's cancel button and a form-closed handler can set flags that end the
 * wait with OperationCanceledException.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
    using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

    /// <summary>
    /// 対象記録フォルダよりファイルを読み込みます。
    /// </summary>
    public class ObjectReader
    {
        /// <summary>
        /// 読み込み中断フラグ
        /// </summary>
        private bool _IsCancel;

        /// <summary>
        /// ビジーフラグ
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// 読み込みスレッド
        /// </summary>
        private System.Threading.Thread _ReadingThread;

        /// <summary>
        /// Set by ObjectReader_FormClosed and cleared at the start of each FromFile. FromFile,
        /// DoReadLocalFile and the unit-download branch check it after each read stage and throw
        /// OperationCanceledException when it is set.
        /// </summary>
        private bool _IsClosing;

        /// <summary>
        /// Created once per reader and reused by every FromFile call. The completed handler does
        /// all the real reading, so one reader should run only one FromFile at a time; IsBusy
        /// reports whether a call is in progress.
        /// </summary>
        private CulturedBGWorker backgroundWoker_read;

        /// <summary>
        /// Copied into each DownLoadStream that ReadUnitFile creates, which passes it on to the
        /// serial CPU client.
        /// </summary>
        private bool _NotDispErrorFlag;

        /// <summary>
        /// 読み込み中断かのフラグを取得します
        /// </summary>
        public bool IsCancel
        {
            get { return this._IsCancel; }
            private set { this._IsCancel = value; }
        }

        /// <summary>
        /// ビジー中かのフラグを取得します
        /// </summary>
        public bool IsBusy
        {
            get { return this._IsBusy; }
            private set { this._IsBusy = value; }
        }

        /// <summary>
        /// フォームクローズ中かのフラグを取得/設定します
        /// </summary>
        public bool IsClosing
        {
            get { return this._IsClosing; }
            set { this._IsClosing = value; }
        }

        /// <summary>
        /// 読み込みスレッドを取得/設定します
        /// </summary>
        private System.Threading.Thread ReadingThread
        {
            get { return this._ReadingThread; }
            set { this._ReadingThread = value; }
        }

        /// <summary>
        /// Must be set before FromFile to affect the unit download; DownLoadStream keeps its own
        /// copy and clears that copy after one download request.
        /// </summary>
        public bool bNotDispErrorFlag
        {
            get { return _NotDispErrorFlag; }
            set { _NotDispErrorFlag = value; }
        }

        /// <summary>
        /// この<see cref="ObjectReader"/>の新しいインスタンスを初期化します。
        /// </summary>
        public ObjectReader()
        {
            // backgroundWorker
            this.backgroundWoker_read = new CulturedBGWorker();
            // DoWork only hands the argument back; the reading happens in the RunWorkerCompleted
            // handler, which also hides the progress dialog and so ends its modal ShowDialog.
            this.backgroundWoker_read.DoWork += new DoWorkEventHandler(this.backgroundWoker_read_DoWork);
            this.backgroundWoker_read.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWoker_read_RunWorkerCompleted);
        }

        /// <summary>
        /// 読み込み中にフォームを閉じる時に発生
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">発生したイベントに関するデータを格納しているオブジェクト。 </param>
        public void ObjectReader_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Callers attach this to a form's FormClosed event. The flag does not stop a helper
            // thread; the read stages only check it and throw OperationCanceledException when they
            // see it.
            this.IsClosing = true;
        }

        /// <summary>
        /// 指定ファイルの読込をキャンセル
        /// </summary>
        /// <remarks>
        /// フォームのClickCancelイベント時に読込を中断する
        /// </remarks>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">発生したイベントに関するデータを格納しているオブジェクト。 </param>
        private void progress_ClickCancel(object sender, EventArgs e)
        {
            // Hooked to the progress dialog's ClickCancel in FromFile. The flag is seen by the
            // Join(100) polling loops, whose DoEvents calls let this click be handled while a
            // helper thread runs.
            this.IsCancel = true;
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">発生したイベントに関するデータを格納しているオブジェクト。 </param>
        private void backgroundWoker_read_DoWork(object sender, DoWorkEventArgs e)
        {
            // Passes the three-slot array from FromFile on unchanged, so the completed handler
            // writes any error into slot 2 of the array that FromFile still holds and checks after
            // ShowDialog returns.
            e.Result = e.Argument;

        }

        /// <summary>
        /// スレッド終了
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">発生したイベントに関するデータを格納しているオブジェクト。 </param>
        private void backgroundWoker_read_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Slot 0 is the progress dialog, slot 1 the ReadingThreadArgs, and slot 2 is left null
            // unless a read stage throws.
            Object[] thread_result = e.Result as Object[];
            MarqueeProgressForm progForm = thread_result[0] as MarqueeProgressForm;
            ReadingThreadArgs args = thread_result[1] as ReadingThreadArgs;
            // For a unit file the bytes were already downloaded by ReadUnitFile before the worker
            // started, so only the parse step runs. For a local file, the bytes are read first and
            // then parsed.
            try
            {
                // A file on a non-local server already has its bytes in args.Data from ReadUnitFile;
                // only the parse step remains.
                if (!LocationOfFile.IsLocal(args.File.ServerAddress))
                {
                    //ユニットからファイルリード
                    this.DoReadUnitFile(args);
                }
                else
                {
                    //指定ファイルの読込
                    this.DoReadLocalFile(args);
                }
            }
            catch (Exception ex)
            {
                // The exception is stored rather than rethrown, so FromFile can rethrow it on its
                // own stack once ShowDialog returns.
                thread_result[2] = ex;
            }
            finally
            {
                // Hiding the modal dialog makes its ShowDialog call in FromFile return. The
                // finally block makes sure this happens after success, a stored error or a cancel.
                progForm.Hide();
            }
        }

        /// <summary>
        /// 開始
        /// </summary>
        /// <param name="args">ファイルリードスレッドに渡す外部インスタンス</param>
        private void DoReadLocalFile(ReadingThreadArgs args)
        {//指定ファイルの読込
            // Blocks until the helper thread has put the file bytes, or the error it caught, into
            // args.
            this.ReadLocalFile(args);
            // ReadLocalFileImplement never throws. A missing file or directory arrives here as
            // ReadFileNotFoundException; any other failure arrives as FailreToObjectException.
            if (args.ThreadException != null)
            {
                throw args.ThreadException;
            }

            // A close of the owner form during the byte read ends the call here, before parsing
            // starts.
            if (this.IsClosing)
            {
                throw new OperationCanceledException();
            }

            // Parsing runs on a separate thread so the UI thread can keep pumping messages in the
            // Join loop below. The result or error is left in args.UsersObject or
            // args.ThreadException.
            this.ReadingThread = new System.Threading.Thread(new ParameterizedThreadStart(this.ReadObjectImplement));

            //親スレッドのカルチャー情報を子スレッドに引き渡す
            this.ReadingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // Without the culture copy above, the helper thread would not run with the caller's UI
            // culture, which affects culture-dependent formatting and any localized text produced
            // on that thread.
            this.ReadingThread.Start(args);

            //スレッド終了まで時間待ち
            while (!this.ReadingThread.Join(100))
            {
                // Join(100) waits at most 100 ms per pass. For example, a 1.5 s parse gives about
                // 15 passes, each pumping messages so that the dialog repaints and a cancel click
                // can set IsCancel.
                System.Windows.Forms.Application.DoEvents();//WindowsフォームのGUI処理を優先
                if (this.IsCancel)
                {
                    // This ends only the wait and unwinds to RunWorkerCompleted, which stores the
                    // exception. Nothing here stops the helper thread.
                    throw new OperationCanceledException();
                }
            }
        }

        /// <summary>
        /// ユニットファイルの読込を開始
        /// </summary>
        /// <param name="args">ファイルリードスレッドに渡す外部インスタンス</param>
        private void DoReadUnitFile(ReadingThreadArgs args)
        {
            // The unit branch has no byte-read stage, since args.Data was filled by ReadUnitFile
            // before the worker started, and it has no IsClosing check before parsing.
            this.ReadingThread = new System.Threading.Thread(new ParameterizedThreadStart(this.ReadObjectImplement));
            //親スレッドのカルチャー情報を子スレッドに引き渡す
            this.ReadingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.ReadingThread.Start(args);
            //スレッド終了まで時間待ち
            while (!this.ReadingThread.Join(100))
            {
                System.Windows.Forms.Application.DoEvents();//WindowsフォームのGUI処理を優先
                if (this.IsCancel)
                {
                    // Thrown into RunWorkerCompleted, stored in slot 2, and rethrown by FromFile.
                    throw new OperationCanceledException();
                }
            }
        }

        /// <summary>
        /// デリゲートによる非同期読込時に渡すデリゲートのハンドラ
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">発生したイベントに関するデータを格納しているオブジェクト。 </param>
        private delegate void BeginReadingEventHandler(object sender, EventArgs e);

        /// <summary>
        /// ファイルから読み込む (非同期)
        /// </summary>
        /// <param name="readingFile">取得先ファイル</param>
        /// <param name="ownerForm">転送を所有者のフォーム</param>
        /// <param name="fileAccessor">ファイルアクセスインスタンス</param>
        /// <param name="enableCancel">キャンセル有効フラグ</param>
        /// <returns>読込を終えて、ファイルから取生成されたインスタンス</returns>
        /// <exception cref="ReadFileNotFoundException">ファイルが見つからない例外</exception>
        public object FromFile(LocationOfFile readingFile, Control ownerForm, HistFileAccessor fileAccessor
            , bool enableCancel)
        {
            // IsBusy stays true until the finally block below, whatever the outcome. The closing
            // and cancel flags are cleared so that a cancel or close from an earlier call does not
            // end this read.
            this.IsBusy = true;
            this.IsClosing = false;
            this.IsCancel = false;

            // The dialog is created here and disposed in the finally block. Its ClickCancel is the
            // only path that sets IsCancel.
            MarqueeProgressForm progForm = new MarqueeProgressForm(false, 0, 0);
            progForm.CancelEnabled = enableCancel;
            // When enableCancel is false, the dialog's cancel button is presumably disabled, so
            // IsCancel can only remain false.
            progForm.ClickCancel += new EventHandler(this.progress_ClickCancel);
            ReadingThreadArgs args;
            Object[] thread_result;

            try
            {
                progForm.Text = Resources.VIEWER_FILE_READING_DLG_TEXT;
                progForm.Description = Resources.VIEWER_FILE_READING_DLG_DESCRIPTION;

                // One args instance is shared by every stage of this call: download, byte read,
                // parse and error reporting.
                args = new ReadingThreadArgs(readingFile);
                args.FileAccessor = fileAccessor;
                args.OwnerForm = ownerForm;

                // A unit download runs synchronously on the calling thread before the dialog is
                // shown. DownLoadStream pumps messages itself while it waits for the downloader.
                if (!LocationOfFile.IsLocal(readingFile.ServerAddress))
                {
                    //指定ユニットファイルの読込
                    this.ReadUnitFile(args);
                    // ReadUnitFile passes exceptions on as caught, so callers may receive
                    // CancelDownloadException, ReadFileNotFoundException, a connection exception
                    // or LCPUClient.DzException here.
                    if (args.ThreadException != null)
                    {
                        throw args.ThreadException;
                    }

                    // A close of the owner form during the download stops the call before any
                    // parsing.
                    if (this.IsClosing)
                    {
                        throw new OperationCanceledException();
                    }
                }
                // Slot 2 is left empty; RunWorkerCompleted writes an exception there if a read
                // stage throws.
                thread_result = new Object[3];
                thread_result[0] = progForm;
                thread_result[1] = args;
                //非同期にデリゲートを実行する
                backgroundWoker_read.RunWorkerAsync(thread_result);
                // Blocks modally until RunWorkerCompleted hides the dialog, which happens only
                // after the read and parse stages have finished or thrown.
                progForm.ShowDialog(ownerForm);
                // A cancel from the polling loops arrives here as OperationCanceledException, and
                // other failures arrive as the exception a stage rethrew from
                // args.ThreadException.
                if (thread_result[2] != null)
                {
                    Exception ex = thread_result[2] as Exception;
                    throw ex;
                }

                // Catches a parse error stored by ReadObjectImplement when the parse thread
                // finished before a cancel or close was detected.
                if (args.ThreadException != null)
                {
                    throw args.ThreadException;
                }

                // A close that happened during the dialog still ends the call, even when parsing
                // succeeded.
                if (this.IsClosing)
                {
                    throw new OperationCanceledException();
                }

                // Null when the accessor's IsMatch rejected the data, because ReadObjectImplement
                // then returns without setting UsersObject.
                return args.UsersObject;
            }
            finally
            {
                this.IsBusy = false;
                // Dropping the thread reference here leaves ReadingThread null between calls. The
                // thread itself is not stopped.
                this.ReadingThread = null;

                progForm.Hide();
                // Runs on every path, including exceptions thrown before RunWorkerAsync, so the
                // dialog never outlives the call.
                progForm.Dispose();
            }
        }

        /// <summary>
        /// ファイルから読み込む (非同期)
        /// </summary>
        /// <param name="readingFile">読込先ファイル</param>
        /// <param name="ownerForm">メッセージボックス表示のために所有者のフォーム</param>
        /// <param name="fileAccessor">ファイルアクセスインスタンス</param>
        /// <returns>読込を終えて、ファイルから生成されたインスタンス</returns>
        public object FromFile(LocationOfFile readingFile, Control ownerForm, HistFileAccessor fileAccessor)
        {
            // Cancellation is off in this overload, so only a close of the owner form can end the
            // read early.
            return this.FromFile(readingFile, ownerForm, fileAccessor, false);
        }

        /// <summary>
        /// 指定ファイルからインスタンスを作成する (非同期)
        /// </summary>
        /// <param name="readingFile">読込先ファイル</param>
        /// <param name="ownerForm">メッセージボックス表示ための所有者のフォーム</param>
        /// <returns>読込を終えて、ファイルから生成されたインスタンス</returns>
        public object FromFile(LocationOfFile readingFile, Form ownerForm)
        {
            // Passes a null file accessor, which is handed to the parse stage as
            // args.FileAccessor.
            return this.FromFile(readingFile, ownerForm, null);
        }

        /// <summary>
        /// ファイルからデータを読込む
        /// </summary>
        /// <param name="readingFile">読込先ファイル</param>
        /// <returns>読込を終えて、ファイルから生成されたインスタンス</returns>
        public object FromFile(LocationOfFile readingFile)
        {
            // No owner form: the progress dialog is shown without an owner, and DownLoadStream's
            // owner-disposed check never triggers.
            return this.FromFile(readingFile, null, null);
        }

        /// <summary>
        /// ファイルを読込開始する
        /// </summary>
        /// <param name="args">指定ファイルリードスレッドに渡す外部インスタンス</param>
        private void ReadLocalFile(ReadingThreadArgs args)
        {
            // Reads the file bytes on a helper thread so that the UI thread can go on pumping
            // messages while it waits.
            this.ReadingThread = new System.Threading.Thread(new ParameterizedThreadStart(this.ReadLocalFileImplement));

            //親スレッドのカルチャー情報を子スレッドに引き渡す
            this.ReadingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.ReadingThread.Start(args);

            //スレッド終了まで時間待ち
            while (!this.ReadingThread.Join(100))
            {
                // Same 100 ms poll and message pumping as the other waits, so a cancel click is
                // noticed within about one pass.
                System.Windows.Forms.Application.DoEvents();//WindowsフォームのGUI処理を優先
                if (this.IsCancel)
                {
                    // The byte-read thread keeps running after this throw, but its result is no
                    // longer used by this call.
                    throw new OperationCanceledException();
                }
            }
        }

        /// <summary>
        /// 指定ファイルの読出し
        /// </summary>
        /// <param name="argumentObject">指定ファイルリードスレッドに渡す外部インスタンス。型は<see cref="ReadingThreadArgs"/>固定</param>
        private void ReadLocalFileImplement(Object argumentObject)
        {
            //メッセージボックス画面遅延回避
            System.Threading.Thread.Sleep(1000);

            // A wrong argument type leaves args untouched, so the caller sees no data and no
            // exception.
            ReadingThreadArgs args = argumentObject as ReadingThreadArgs;
            if (args == null)
            {
                return;
            }
            try
            {
                // FileShare.ReadWrite lets the read open a file that another process still has
                // open for writing.
                using (System.IO.FileStream fStream = new System.IO.FileStream(args.File.Path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    using (System.IO.BinaryReader reader = new System.IO.BinaryReader(fStream))
                    {
                        // The whole file is read in one call, so args.Data holds exactly
                        // fStream.Length bytes; an empty file gives an empty array.
                        args.Data = reader.ReadBytes((int)fStream.Length);
                    }
                }
            }
            //未検査の例外を外部に投げないよう内部ですべて吸収する
            catch (System.IO.FileNotFoundException)
            {
                // Both not-found cases become the same exception type, so callers need only one
                // catch for a missing file, whether the file or its folder is absent.
                args.ThreadException = new ReadFileNotFoundException();
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                args.ThreadException = new ReadFileNotFoundException();
            }
            catch (System.Exception ex)
            {
                // Every other failure, such as access denied or an I/O error, is wrapped; the
                // original is available through InnerExceptionObj.
                args.ThreadException = new FailreToObjectException(ex);
            }
        }

        /// <summary>
        /// ユニットからファイルを取得する
        /// </summary>
        /// <param name="args">ユニットファイルリードスレッドに渡す外部インスタンス</param>
        private void ReadUnitFile(ReadingThreadArgs args)
        {
            // ユニットからファイルのダウンロード
            try
            {
                // DownLoadStream works on a clone of args.File, so the download does not see later
                // changes to the caller's file object.
                DownLoadStream dls = new DownLoadStream(args.OwnerForm, args.File);
                // Forwards the reader's error-display flag for this one download.
                dls.bNotDispErrorFlag = bNotDispErrorFlag;
                // Blocks until the downloader reports completion; on success the bytes become the
                // input to the parse stage.
                args.Data = dls.DownLoad();

            }
            catch (System.Exception ex)
            {
                // Stored unwrapped, unlike in the local path, so cancel and not-found from the
                // unit keep their own exception types.
                args.ThreadException = ex;
            }
        }

        /// <summary>
        /// 対話的読込開始スレッド核
        /// </summary>
        /// <param name="argumentObject">このスレッド終了後に外部に返却する処理結果</param>
        private void ReadObjectImplement(Object argumentObject)
        {
            // If the argument is not a ReadingThreadArgs, args is null, the if below is skipped,
            // and no result or error is stored.
            ReadingThreadArgs args = argumentObject as ReadingThreadArgs;
            try
            {
                // 読み込んだデータがフォーマットに一致しない場合には、
                // インスタンスの生成を行わずにメソッドを終了する。
                // 一致する場合には、インスタンスを生成する
                if (args != null)
                {
                    // A format mismatch is not an error: UsersObject stays null and
                    // ThreadException stays unset, so FromFile returns null.
                    if (!args.FileAccessor.IsMatch(args.Data))
                    {
                        return;
                    }
                    // Conversion runs only after IsMatch has accepted the same bytes.
                    args.UsersObject = args.FileAccessor.ToObject(args.Data);
                }
            }
            //未検査の例外を外部に投げないよう内部ですべて吸収する
            catch (Exception ex)
            {
                // Any exception from IsMatch or ToObject is wrapped the same way, so FromFile
                // rethrows FailreToObjectException for any parse failure.
                FailreToObjectException error = new FailreToObjectException(ex);
                args.ThreadException = error;
            }
        }
    }

    #region 読込クラス専用の例外クラス

    /// <summary>
    /// 読み込み先のファイルが見つからない場合にスローされるシステム例外
    /// </summary>
    public class ReadFileNotFoundException : ApplicationException
    {
        /// <summary>
        /// ReadFileNotFoundException クラスのインスタンスを初期化する
        /// </summary>
        public ReadFileNotFoundException()
        {
        }
    }

    /// <summary>
    /// ユニットからのファイル転送のキャンセルで呼び出させる例外（転送が成功の場合はメッセージなしの正常終了）
    /// </summary>
    public class CancelDownloadException : ApplicationException
    {
        /// <summary>
        /// CancelDownloadException クラスのインスタンスを初期化する
        /// </summary>
        public CancelDownloadException()
        {
        }
    }

    /// <summary>
    /// 指定ファイルからのインスタンスの生成に失敗した場合にスローされるシステム例外
    /// </summary>
    public class FailreToObjectException : ApplicationException
    {
        /// <summary>
        /// インスタンス化するときに入力したExceptionオブジェクトを取得する
        /// </summary>
        private Exception innerExceptionObj;
        
        /// <summary>
        /// インスタンス化するときに入力したExceptionオブジェクトを取得する
        /// </summary>
        /// <returns>インスタンス化するときに入力したExceptionオブジェクト</returns>
        public Exception InnerExceptionObj
        {
            get { return this.innerExceptionObj; }
        }

        /// <summary>
        /// FailreToObjectException クラスのインスタンスを初期化する
        /// </summary>
        /// <param name="innerException">インスタンス化するときに入力したExceptionオブジェクト</param>
        public FailreToObjectException(Exception innerException)
        {
            // The base parameterless constructor is used, so the standard InnerException property
            // stays null; the wrapped exception is available only through InnerExceptionObj.
            this.innerExceptionObj = innerException;
        }
    }

    /// <summary>
    /// 指定ファイルにデータが存在しない場合にスローされるシステム例外
    /// </summary>
    public class DataEmptyException : ApplicationException
    {
        /// <summary>
        /// DataEmptyException クラスのインスタンスを初期化する
        /// </summary>
        public DataEmptyException()
        {
        }
    }

    #endregion 読込クラス専用の例外クラス

    #region 受け渡し専用の引数クラス

    /// <summary>
    /// 読込時にスレッド処理とインスタンスのやり取りをする
    /// </summary>
    public class ReadingThreadArgs
    {
        #region メンバー

        /// <summary>
        /// 読込先ファイル
        /// </summary>
        private readonly LocationOfFile _ReadingFile;

        /// <summary>
        /// 読込先データ
        /// </summary>
        private byte[] _ReadingData;

        /// <summary>
        /// ハンドル先のユーザを生成するオブジェクト
        /// </summary>
        private Object _UsersObject;

        /// <summary>
        /// ファイルアクセスインスタンス
        /// </summary>
        private HistFileAccessor _HistFileAccessor;

        /// <summary>
        /// 呼出し先で生じた例外
        /// </summary>
        private Exception _Exception;

        /// <summary>
        /// 読込ダイアログの所有オブジェクト
        /// </summary>
        private Control _OwnerForm;

        #endregion メンバー

        #region プロパティ

        /// <summary>
        /// 対象ファイルクラスを取得する
        /// </summary>
        /// <returns>対象ファイルクラス</returns>
        public LocationOfFile File
        {
            get { return this._ReadingFile; }
        }

        /// <summary>
        /// 読込データを取得/設定する
        /// </summary>
        /// <returns>読込データ</returns>
        public Byte[] Data
        {
            // Written by ReadLocalFileImplement or ReadUnitFile, then read by ReadObjectImplement
            // on another thread; the Join wait between the two stages orders the write before the
            // read.
            get { return this._ReadingData; }
            set { this._ReadingData = value; }
        }

        /// <summary>
        /// 生成されたインスタンスを取得/設定する
        /// </summary>
        /// <returns>生成されたインスタンス</returns>
        public Object UsersObject
        {
            // Left null unless the accessor accepts the data and ToObject returns.
            get { return this._UsersObject; }
            set { this._UsersObject = value; }
        }

        /// <summary>
        /// ファイルアクセスインスタンスを取得/設定する
        /// </summary>
        /// <returns>ファイルアクセスインスタンス</returns>
        public HistFileAccessor FileAccessor
        {
            // Used only by the parse stage, which calls IsMatch and then ToObject on it.
            get { return this._HistFileAccessor; }
            set { this._HistFileAccessor = value; }
        }

        /// <summary>
        /// 呼出し先で生じた例外を取得/設定する
        /// </summary>
        /// <returns>呼出し先で生じた例外</returns>
        public Exception ThreadException
        {
            // Helper threads record failures here instead of throwing, and UI-side code rethrows
            // the value after each stage.
            get { return this._Exception; }
            set { this._Exception = value; }
        }

        /// <summary>
        /// 読込ダイアログの所有オブジェクトを取得/設定する
        /// </summary>
        /// <returns>読込ダイアログの所有オブジェクト</returns>
        public Control OwnerForm
        {
            // Passed to DownLoadStream, which cancels its download when this control has been
            // disposed.
            get { return this._OwnerForm; }
            set { this._OwnerForm = value; }
        }

        #endregion プロパティ

        /// <summary>
        /// 指定ファイルクラスを読込元とする<see cref="ReadingThreadArgs"/>クラスのインスタンスを初期化する
        /// </summary>
        /// <param name="readingFile">読み込み元としての<see cref="LocationOfFile"/>クラスのインスタンス</param>
        public ReadingThreadArgs(LocationOfFile readingFile)
        {
            // The file location is fixed for the life of the args; every other member is filled in
            // as the stages run.
            this._ReadingFile = readingFile;
        }
    }
    #endregion 受け渡し専用の引数クラス

    #region 読込進捗報告用イベント引数クラス

    /// <summary>
    /// 読込進捗報告用のイベント引数クラスを取得するクラスです
    /// </summary>
    public class ReadingProcessEventArgs : EventArgs
    {

        /// <summary>
        /// 読込データサイズ
        /// </summary>
        private int _Length;

        /// <summary>
        /// 読込データ位置
        /// </summary>
        private int _Position;

        /// <summary>
        /// 読込サイズ(単位:バイト)を取得/設定します。
        /// </summary>
        public int Length
        {
            // Size in bytes of the data being read.
            get { return this._Length; }
            set { this._Length = value; }
        }

        /// <summary>
        /// 現在までに読込んだ位置(単位:バイト)を取得/設定します
        /// </summary>
        /// <remarks>
        /// <para>ファイル先頭からの位置(オフセット値)</para>
        /// <para>ストリームで言うところの<see cref="Stream.Position"/>に当たる</para>
        /// </remarks>
        public int Position
        {
            // Byte offset from the start of the file reached so far, so Position divided by Length
            // gives the fraction read; for example, 512 of 2048 bytes is 25%.
            get { return this._Position; }
            set { this._Position = value; }
        }
    }
    #endregion 読込進捗報告用イベント引数クラス

    /// <summary>
    /// Downloads one file from a logger unit and returns its bytes, blocking the caller while
    /// pumping messages until the downloader raises its completion event.
    /// </summary>
    public class DownLoadStream
    {
        #region メンバ

        private readonly Control _OwnerForm;
        private readonly LocationOfFile _FileLocation;
        /// <summary>
        /// Set only by download_DownloadCompleted. It ends the polling loop in DownLoad and is
        /// never reset, so each instance serves a single download.
        /// </summary>
        private bool _IsComplete;
        private bool _IsSuccess;
        /// <summary>
        /// True only when the downloader reports failure with no error message, which DownLoad
        /// treats as a cancellation rather than a missing file.
        /// </summary>
        private bool _IsCancel;
        private Byte[] _DownLoadData;
        private bool _NotDispErrorFlag;
        #endregion メンバ

        #region プロパティ

        /// <summary>
        /// 呼出し元フォームを取得する
        /// </summary>
        /// <returns>呼出し元フォーム</returns>
        public Control Owner
        {
            get { return this._OwnerForm; }
        }

        /// <summary>
        /// 対象ファイルクラスを取得する
        /// </summary>
        /// <returns>対象ファイルクラス</returns>
        public LocationOfFile File
        {
            get { return this._FileLocation; }
        }

        /// <summary>
        /// 完了フラグを取得する
        /// </summary>
        /// <returns>完了フラグ</returns>
        public bool IsComplate
        {
            // Read through this property in every polling loop of DownLoad.
            get { return this._IsComplete; }
            private set { this._IsComplete = value; }
        }

        /// <summary>
        /// 成功フラグを取得する
        /// </summary>
        /// <returns>成功フラグ</returns>
        public bool IsSuccess
        {
            get { return this._IsSuccess; }
            private set { this._IsSuccess = value; }
        }

        /// <summary>
        /// 中断フラグを取得する
        /// </summary>
        /// <returns>中断フラグ</returns>
        public bool IsCancel
        {
            get { return this._IsCancel; }
            private set { this._IsCancel = value; }
        }

        /// <summary>
        /// ダウンロードデータを取得する
        /// </summary>
        /// <returns>ダウンロードデータ</returns>
        public Byte[] Data
        {
            // Null until a successful completion; after a failure or cancel it stays null, and
            // DownLoad throws instead of returning it.
            get { return this._DownLoadData; }
            private set { this._DownLoadData = value; }
        }
        /// <summary>
        /// Copied to the serial CPU client before its download request, then cleared, so it applies
        /// to one request only.
        /// </summary>
        public bool bNotDispErrorFlag
        {
            get { return _NotDispErrorFlag; }
            set { _NotDispErrorFlag = value; }
        }

        #endregion プロパティ

        public DownLoadStream(Control ownerForm, LocationOfFile fileLocation)
        {
            this._OwnerForm = ownerForm;
            // Later changes to the caller's LocationOfFile do not affect the connection settings
            // used for this download.
            this._FileLocation = fileLocation.Clone() as LocationOfFile;

        }

        /// <summary>
        /// Returns the downloaded bytes or throws. ReadFileNotFoundException means a reported
        /// failure, CancelDownloadException a cancel, and other exceptions come from connecting to
        /// the unit.
        /// </summary>
        public Byte[] DownLoad()
        {
            // Copies the connection settings from the file location; the same info object is saved
            // as the previous unit once a connection succeeds.
            LoggerUnitInfo LoggerUnitInfo = new LoggerUnitInfo();
            LoggerUnitInfo.ConnectionType = File.ConnectionType;
            LoggerUnitInfo.IPAddress = File.ServerAddress;
            LoggerUnitInfo.DzConnectData = File.DzConnectData;
            LoggerUnitInfo.DzConnectString = File.ConnectString;
            LoggerUnitInfo.ConnectCommonData = File.ConnectCommonData;
            LoggerUnitInfo.SelectObject = File.SelectObject;

            // ANY and IP_ADDRESS, the two NZ2DL types and the two RDL types each use their own
            // network client class. Any other value goes to the serial CPU path, which chooses its
            // client from SelectObject.
            switch (LoggerUnitInfo.ConnectionType)
            {
                // The three network branches follow the same sequence: connect, record the unit,
                // start the download, poll the completion flag, then map failure to an exception.
                case Define.UNIT_CONNECTION_TYPE.ANY:
                case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                    //ネットワーク経由でユニット接続
                    using (UnitClient client = new UnitClient(LoggerUnitInfo))
                    {

                        //Connect
                        try
                        {
                            // A false return sets the application's access-restricted flag and
                            // throws, and the catch below receives that same exception.
                            if (client.Connect().Equals(false))
                            {
                                string msg1 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                Program.ThisApplication.bAccessRestricFlg = true;
                                throw new Exception(msg1);
                            }
                            else
                            {
                                // Recorded only after a successful connect: the unit becomes the
                                // application's previous unit and is saved through ConnectDataUtil
                                // and RegistryAccessor.
                                Program.ThisApplication.PreviousUnit = LoggerUnitInfo;

                                ConnectDataUtil.SetRegPreviousUnit(LoggerUnitInfo);
                                RegistryAccessor.SetConnectCommonDataPreviousUnit(LoggerUnitInfo.ConnectCommonData);
                            }
                        }
                        catch (Exception ex)
                        { //Connect時の処理
                            // Trace: Connect returns false, the flag is set true, and this catch
                            // sees the flag, skips the message box and throws with an empty
                            // message that wraps the access-failed exception. If Connect itself
                            // throws while the flag is false, the connect message is shown and the
                            // access-failed text is used.
                            string msg2 = "";
                            if (Program.ThisApplication.bAccessRestricFlg == false)
                            {
                                UnitClientMessage.ShowConnectMessage(Program.ThisApplication, ex, LoggerUnitInfo);
                                msg2 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                // Only type ANY gets the firewall line. For example, ANY gives the
                                // access-failed text, a newline, then the firewall text, while
                                // IP_ADDRESS gives the access-failed text alone.
                                if (client.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.ANY)
                                {
                                    msg2 = msg2 + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                                }
                            }
                            // The original exception stays available as InnerException; nothing
                            // here clears the access-restricted flag.
                            throw new Exception(msg2, ex);
                        }



                        // The handler is attached before Download is called, so a completion
                        // raised during the call still sets IsComplate.
                        using (FileDownloader downloader = new FileDownloader(Program.ThisApplication, client))
                        {
                            downloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(download_DownloadCompleted);
                            GalleRex.HsDataLoggerUnit.UnitFileInfo unitFileInfoStub = new GalleRex.HsDataLoggerUnit.UnitFileInfo(File.FileName, 0L, DateTime.Now, 0);
                            //ファイルのダウンロード依頼
                            downloader.Download(File.Path);

                            //完了フラグが立つか、親フォームが閉じられるまでループ
                            Boolean isCanceled = false;
                            // Every 100 ms the loop sleeps, checks the owner and pumps messages.
                            // It ends only when download_DownloadCompleted sets IsComplate, so a
                            // downloader that never raises completion keeps it running.
                            while (IsComplate.Equals(false))
                            {
                                System.Threading.Thread.Sleep(100);
                                // isCanceled makes sure CancelDownload is called at most once
                                // after the owner is disposed; completion is still awaited
                                // afterwards.
                                if (this.Owner != null && this.Owner.IsDisposed && !isCanceled)
                                {
                                    downloader.CancelDownload();
                                    isCanceled = true;
                                }
                                // Pumping messages keeps the UI responsive and lets the completion
                                // event be handled if it is delivered through the message queue.
                                System.Windows.Forms.Application.DoEvents();
                            }

                            // A failure that carries an error message is reported as a missing
                            // file.
                            if (IsSuccess.Equals(false) && !this.IsCancel)
                            {
                                //中止でない場合
                                throw new ReadFileNotFoundException();
                            }

                            // A failure with no error message, which the completion handler flags
                            // as a cancel, becomes CancelDownloadException.
                            if (IsSuccess.Equals(false))
                            {
                                if (this.IsCancel.Equals(true))
                                {
                                    throw new CancelDownloadException();
                                }
                            }
                        }
                    }
                    // On success Data holds the first downloaded file's bytes and is returned
                    // after the switch.
                    break;


                // Same sequence as the first branch, using the NZ2DL client and message classes.
                case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                    //ネットワーク経由でユニット接続
                    using (UnitClient_nz client = new UnitClient_nz(LoggerUnitInfo))
                    {
                        //Connect
                        try
                        {
                            if (client.Connect().Equals(false))
                            {
                                string msg1 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                Program.ThisApplication.bAccessRestricFlg = true;
                                throw new Exception(msg1);
                            }
                            else
                            {
                                Program.ThisApplication.PreviousUnit = LoggerUnitInfo;

                                ConnectDataUtil.SetRegPreviousUnit(LoggerUnitInfo);
                                RegistryAccessor.SetConnectCommonDataPreviousUnit(LoggerUnitInfo.ConnectCommonData);
                            }
                        }
                        catch (Exception ex)
                        {
                            //Connect時の処理
                            string msg2 = "";
                            if (Program.ThisApplication.bAccessRestricFlg == false)
                            {
                                UnitClientMessage_nz.ShowConnectMessage(Program.ThisApplication, ex, LoggerUnitInfo);
                                msg2 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                // In this branch the firewall line is added only for
                                // NZ2DL_ETHER_DIRECT.
                                if (client.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT)
                                {
                                    msg2 = msg2 + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                                }
                            }
                            throw new Exception(msg2, ex);
                        }

                        using (FileDownloader downloader = new FileDownloader(Program.ThisApplication, client))
                        {
                            downloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(download_DownloadCompleted);
                            GalleRex.NZ2DL.UnitMngClient.UnitFileInfo unitFileInfoStub = new GalleRex.NZ2DL.UnitMngClient.UnitFileInfo(File.FileName, 0L, DateTime.Now, 0);
                            //ファイルのダウンロード依頼
                            downloader.Download(File.Path);

                            //完了フラグが立つか、親フォームが閉じられるまでループ
                            Boolean isCanceled = false;
                            while (IsComplate.Equals(false))
                            {
                                System.Threading.Thread.Sleep(100);
                                // Same one-time cancel when the owner control has been disposed.
                                if (this.Owner != null && this.Owner.IsDisposed && !isCanceled)
                                {
                                    downloader.CancelDownload();
                                    isCanceled = true;
                                }
                                System.Windows.Forms.Application.DoEvents();
                            }

                            // Failure with an error message is reported as a missing file, and
                            // failure without one as a cancel.
                            if ((IsSuccess.Equals(false)) && (!this.IsCancel))
                            {
                                //中止でない場合
                                throw new ReadFileNotFoundException();
                            }

                            if (IsSuccess.Equals(false))
                            {
                                if (this.IsCancel.Equals(true))
                                {
                                    throw new CancelDownloadException();
                                }
                            }
                        }
                    }
                    break;

                // Same sequence again, with the RDL client and message classes.
                case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                    //ネットワーク経由でユニット接続
                    using (UnitClientRDL client = new UnitClientRDL(LoggerUnitInfo))
                    {

                        //Connect
                        try
                        {
                            if (client.Connect().Equals(false))
                            {
                                string msg1 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                Program.ThisApplication.bAccessRestricFlg = true;
                                throw new Exception(msg1);
                            }
                            else
                            {
                                Program.ThisApplication.PreviousUnit = LoggerUnitInfo;

                                ConnectDataUtil.SetRegPreviousUnit(LoggerUnitInfo);
                                RegistryAccessor.SetConnectCommonDataPreviousUnit(LoggerUnitInfo.ConnectCommonData);
                            }
                        }
                        catch (Exception ex)
                        {
                            //Connect時の処理
                            string msg2 = "";
                            if (Program.ThisApplication.bAccessRestricFlg == false)
                            {
                                UnitClientMessageRDL.ShowConnectMessage(Program.ThisApplication, ex, LoggerUnitInfo);
                                msg2 = Resources.VIEWER_MSG_UNIT_ACCESS_FAILED;
                                // In this branch only RDL_ETHER_DIRECT gets the firewall line.
                                if (client.LoggerUnitInfo.ConnectionType == Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT)
                                {
                                    msg2 = msg2 + "\n" + Resources.VIEWER_NETWORK_ERR_MSG_FIREWALL;
                                }
                            }
                            throw new Exception(msg2, ex);
                        }

                        using (FileDownloader downloader = new FileDownloader(Program.ThisApplication, client))
                        {
                            downloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(download_DownloadCompleted);
                            GalleRex.RD81DL96.UnitMngClient.UnitFileInfo unitFileInfoStub = new GalleRex.RD81DL96.UnitMngClient.UnitFileInfo(File.FileName, 0L, DateTime.Now, 0);
                            //ファイルのダウンロード依頼
                            downloader.Download(File.Path);

                            //完了フラグが立つか、親フォームが閉じられるまでループ
                            Boolean isCanceled = false;
                            while (IsComplate.Equals(false))
                            {
                                System.Threading.Thread.Sleep(100);
                                if (this.Owner != null && this.Owner.IsDisposed && !isCanceled)
                                {
                                    downloader.CancelDownload();
                                    isCanceled = true;
                                }
                                System.Windows.Forms.Application.DoEvents();
                            }

                            if (IsSuccess.Equals(false) && !this.IsCancel)
                            {
                                //中止でない場合
                                throw new ReadFileNotFoundException();
                            }

                            if (IsSuccess.Equals(false))
                            {
                                if (this.IsCancel.Equals(true))
                                {
                                    throw new CancelDownloadException();
                                }
                            }
                        }
                    }
                    break;
                // Serial connection: the client class comes from SelectObject rather than from the
                // connection type.
                default:
                    {
                        //QCPU QnACPU ACPU CPUのシリアル通信接続
                        LCPUClient client = null;

                        // QCPU, LCPU, RCPU and FX5CPU each map to their own client, all held
                        // through an LCPUClient variable; any other value leaves client null.
                        switch (LoggerUnitInfo.SelectObject)
                        {
                            case Define.LOGGING_OBJECT.QCPU:
                                client = new QCPUClient(Program.ThisApplication, LoggerUnitInfo);
                                break;
                            case Define.LOGGING_OBJECT.LCPU:
                                client = new LCPUClient(Program.ThisApplication, LoggerUnitInfo);
                                break;
                            case Define.LOGGING_OBJECT.RCPU:
                                client = new RCPUClient(Program.ThisApplication, LoggerUnitInfo);
                                break;
                            case Define.LOGGING_OBJECT.FX5CPU:
                                client = new FX5CPUClient(Program.ThisApplication, LoggerUnitInfo);
                                break;
                        }

                        try
                        {
                            //Connect
                            try
                            {
                                // A false return becomes DzException NOT_CONNECT, which the first
                                // catch below rethrows to the caller.
                                if (client.Connect().Equals(false))
                                {
                                    throw new LCPUClient.DzException(LCPUClient.DzException.CAUSE_TYPE.NOT_CONNECT);
                                }
                                //接続成功した場合
                                Program.ThisApplication.PreviousUnit = LoggerUnitInfo;

                                ConnectDataUtil.SetRegPreviousUnit(LoggerUnitInfo);

                                RegistryAccessor.SetConnectCommonDataPreviousUnit(LoggerUnitInfo.ConnectCommonData);
                            }
                            catch (LCPUClient.DzException err)
                            {
                                // Only DzException leaves this block; any other exception from
                                // Connect or from recording the unit is discarded, and the
                                // download is still attempted.
                                throw err;
                            }
                            catch (Exception)
                            {
                            }

                            using (FileDownloader downloader = new FileDownloader(Program.ThisApplication, client))
                            {
                                downloader.DownloadCompleted += new FileDownloader.DownloadCompletedEventHandler(download_DownloadCompleted);
                                GalleRex.HsDataLoggerUnit.UnitFileInfo unitFileInfoStub = new GalleRex.HsDataLoggerUnit.UnitFileInfo(File.FileName, 0L, DateTime.Now, 0);

                                // Hands this instance's error-display flag to the client for the
                                // coming download request.
                                if (bNotDispErrorFlag == true)
                                {
                                    client.bNotDispErrorFlag = true;
                                }
                                else
                                {
                                    client.bNotDispErrorFlag = false;
                                }
                                //ファイルのダウンロード依頼
                                downloader.Download(File.Path);
                                // Cleared right after the request, so later downloads through this
                                // instance use the default.
                                bNotDispErrorFlag = false;

                                //完了フラグが立つか、親フォームが閉じられるまでループ
                                Boolean isCanceled = false;
                                // Same 100 ms polling and one-time cancel on a disposed owner as
                                // in the network branches.
                                while (IsComplate.Equals(false))
                                {
                                    System.Threading.Thread.Sleep(100);
                                    if (this.Owner != null && this.Owner.IsDisposed && !isCanceled)
                                    {
                                        downloader.CancelDownload();
                                        isCanceled = true;
                                    }
                                    System.Windows.Forms.Application.DoEvents();
                                }

                                // Same mapping: failure with an error message means not found, and
                                // failure without one means cancel.
                                if (IsSuccess.Equals(false) && !this.IsCancel)
                                {
                                    //中止でない場合
                                    throw new ReadFileNotFoundException();
                                }

                                if (IsSuccess.Equals(false))
                                {
                                    if (this.IsCancel.Equals(true))
                                    {
                                        throw new CancelDownloadException();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            //RCPUのときは接続設定を戻す。
                            if (LoggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
                            {
                                // Runs in the finally block, so the RCPU connection settings are
                                // rolled back after success, a connect error or a failed download.
                                // A new client instance built from the same info is used for this.
                                RCPUClient rCpuClient = new RCPUClient(Program.ThisApplication, LoggerUnitInfo);
                                rCpuClient.RollBackConnectSetting();
                            }
                        }
                    }
                    break;
            }
            // Reached only when every branch completed without throwing, which for the download
            // paths means the completion handler reported success.
            return Data;
        }

        /// <summary>
        /// ファイルダウンロード完了できに呼び出す
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント引数</param>
        private void download_DownloadCompleted(object sender, FileDownloadEventArgs e)
        {
            // Each of the three outcomes sets both flags and Data, so DownLoad sees a consistent
            // state whenever IsComplate becomes true.
            if (e.Result.Equals(true))
            {
                //ファイルが存在する場合
                IsSuccess = true;
                IsCancel = false;
                // Only the first entry of FileDownloadInfos is used, matching the single path
                // passed to Download.
                Data = e.FileDownloadInfos[0].FileData;
            }
            else if (e.ErrorMessage == null)
            {
                // A failure without an error message is treated as a cancellation, which DownLoad
                // turns into CancelDownloadException.
                IsSuccess = false;
                IsCancel = true;
                Data = null;
            }
            else
            {
                // A failure with an error message is treated as a missing file, which DownLoad
                // turns into ReadFileNotFoundException.
                IsSuccess = false;
                IsCancel = false;
                Data = null;
            }
            //完了処理
            IsComplate = true;
        }
    }
}
