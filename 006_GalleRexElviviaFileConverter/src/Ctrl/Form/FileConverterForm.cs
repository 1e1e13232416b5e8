/*
 * Keeps a list of files to convert, shows it in a flex grid where each entry takes two rows, and
 * runs the conversion on a BackgroundWorker behind a modal progress form. The entries live in
 * cnvList, keyed by file info with the model type as value. Adding by dialog or drop, deleting,
 * pasting, clearing, editing a cell and finishing a conversion each update cnvList first.
 * ConvertListSort then rebuilds its order and RedrawGrid rewrites every list row from it, so the
 * grid mostly mirrors the dictionary. Before converting, CheckConsistency validates paths and
 * duplicates, while the CSV and Unicode format settings are edited in separate dialogs and kept in
 * the registry through AppUtil.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;



using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Msg;
using GalleRex.Elvivia.FileConverter.Util;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
    /// <summary>
    /// MainFormクラスです。
    /// </summary>
    public partial class FileConverterForm : CustomForm
    {
        #region クラス定数定義
        /// <summary>
        /// ヘッダー行
        /// </summary>
        private const int GridHeaderRow = 0;
        /// <summary>
        /// 凡例開始行
        /// </summary>
        private const int GridMergeStartRow = 1;
        /// <summary>
        /// 凡例終了行
        /// </summary>
        private const int GridMergeEndRow = 2;
        /// <summary>
        /// 番号列
        /// </summary>
        private const int GridNumberCol = 0;
        /// <summary>
        /// 入力ファイル列
        /// </summary>
        private const int GridInputFileCol = 1;
        /// <summary>
        /// 出力ファイル列
        /// </summary>
        private const int GridOutputFileCol = 2;
        /// <summary>
        /// フォーマット変換リスト表示可能最大数
        /// </summary>
        public const int GridListMaxCount = 512;
        #endregion
        #region クラスフィールド定義
        /// <summary>
        /// グリッドロックフラグ
        /// </summary>
        private bool isGridLocked;
        /// <summary>
        /// 進行状況表示フォーム
        /// </summary>
        private CustomProgressForm progressForm;
        /// <summary>
        /// Set by CustomFormClosing: true once the user confirms the exit message, false when the
        /// close is cancelled; read and written through CloseFlg.
        /// </summary>
        private bool closeFlg;
        /// <summary>
        /// applicationExitFlg
        /// </summary>
        public bool CloseFlg
        {
            get { return closeFlg; }
            set { closeFlg = value; }
        }
        #endregion
        #region 履歴ファイル保存用フィールド
        /// <summary>
        /// 変換リスト情報（保存用）
        /// </summary>
        private Dictionary<ConvertFileInfo, App.ConvertModelType> cnvList = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
        #endregion
        /// <summary>
        /// ファイルパステキストボックス
        /// </summary>
        private CustomFilePathTextBox filePathTextBox = new CustomFilePathTextBox();
        /// <summary>
        /// 変換処理結果情報
        /// </summary>
        private ConvertResultInfo resultInfo = new ConvertResultInfo();


        /// <summary>
        /// ファイルパス入力用コードページ
        /// </summary>
        private int codepage_filePath = Encoding.Unicode.CodePage;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FileConverterForm()
        {
            // Any exception during set-up, including from InitializeComponent or the registry
            // load, is caught and shown as a start-up memory error; the constructor does not
            // rethrow.
            try
            {
                this.InitializeComponent();

                this.Initialize();

                // The input column gets half the width left after the number column, and the
                // designer's ExtendLastCol stretches the output column over the rest. For example,
                // a client width of 800 with a 60-pixel number column gives (800 - 60) / 2 = 370.
                int halfWidth =
                    (this.cnvGrid.ClientSize.Width - this.cnvGrid.Cols[GridNumberCol].Width)
                    / 2;
                this.cnvGrid.Cols[GridInputFileCol].Width = halfWidth;

                this.IsNotCancelConfirm = true;

                // The output-path editor's length limit reuses GridListMaxCount, so it is 512;
                // SetPasteData measures pasted text against this same MaxLength.
                this.filePathTextBox.MaxLength = GridListMaxCount;
                // Output cells are edited through filePathTextBox, the same instance whose
                // CheckKey, CheckValue and Normalize checks are applied to pasted and typed paths.
                this.cnvGrid.Cols[GridOutputFileCol].Editor = this.filePathTextBox;
                this.cnvGrid.Cols[GridOutputFileCol].DataType = typeof(string);
                List<int> cnvColList = new List<int>();
                cnvColList.Add(GridInputFileCol);
                cnvColList.Add(GridOutputFileCol);
                this.cnvGrid.SetExtentColList(cnvColList);
                // Disabled cells are drawn grey; RedrawGrid disables every list cell except each
                // entry's output-path cell.
                this.cnvGrid.DisabledCellStyle.BackColor = Color.LightGray;

                // Merges the number column over each pair of rows (1-2, 3-4, up to 511-512), so
                // one entry shows a single number; stepping by two over 512 rows adds 256 ranges.
                C1.Win.C1FlexGrid.CellRange range = new C1.Win.C1FlexGrid.CellRange();
                for (int i = 0; i < GridListMaxCount; i = i + 2)
                {
                    range = this.cnvGrid.GetCellRange(
                        GridMergeStartRow + i,
                        GridNumberCol,
                        GridMergeEndRow + i,
                        GridNumberCol
                    );
                    this.cnvGrid.MergedRanges.Add(range);
                }

                // Reads the stored settings once at start-up; the format buttons later reload and
                // save one format each with LoadRegistry and SaveRegistry.
                AppUtil.LoadAllRegistry();
            }
            catch
            {
                new AppStartMemoryError().ShowMessageBox(this);
            }
        }
        #endregion
        #region グリッド制御処理メソッド
        /// <summary>
        /// グリッドの番号テキストを取得します。
        /// </summary>
        /// <param name="index">番号を含む入力ファイルの行インデックス</param>
        /// <returns>番号テキスト</returns>
        private static string GetGridNumberText(int index)
        {
            // Integer division maps each pair of rows to one number: row 1 gives 1 / 2 + 1 = 1,
            // shown as "001", and row 3 gives "002". Row 2 also yields "002", but it lies inside
            // the merged range of rows 1-2. CheckConsistency formats its entry numbers with the
            // same d3 pattern, so its messages match the grid.
            return string.Format(CultureInfo.InvariantCulture, "{0:d3}", index / 2 + 1);
        }
        #endregion
        #region イベント処理メソッド
        #region フォーム処理メソッド
        /// <summary>
        /// ロード処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // 親Formに対して中央に配置
            this.CenterToParent();

            // Header captions come from resources and are written into the fixed header row.
            this.cnvGrid[GridHeaderRow, GridNumberCol] = Properties.Resources.CnvListGridNumberColText;
            this.cnvGrid[GridHeaderRow, GridInputFileCol] = Properties.Resources.CnvListGridInputFileColText;
            this.cnvGrid[GridHeaderRow, GridOutputFileCol] = Properties.Resources.CnvListGridOutputFileColText;
            // Fixed rows plus 512 list rows give room for 256 two-row entries.
            this.cnvGrid.Rows.Count = this.cnvGrid.Rows.Fixed + GridListMaxCount;

            // The first redraw writes the row numbers and leaves every list cell empty and
            // disabled until entries are added.
            this.RedrawGrid();
        }

        /// <summary>
        /// フォーム終了前処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void CustomFormClosing(object sender, FormClosingEventArgs e)
        {
            // The wait cursor is restored in finally whichever way the method leaves. Any answer
            // other than OK cancels the close and clears closeFlg, so CloseFlg tells callers
            // whether the form really closes.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DialogResult dialogResult = new AppExitConfirm().ShowMessageBox(this);
                if (dialogResult != DialogResult.OK)
                {
                    e.Cancel = true;
                    closeFlg = false;
                    return;
                }
                closeFlg = true;
            }
            finally
            {
                this.Cursor = oldCursor;
            }

        }
        #endregion
        #region 追加ボタンイベント処理メソッド
        /// <summary>
        /// 追加ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void addButton_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in finally on every exit, including the early returns
            // when the dialog is cancelled or AddFiles reports an error.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<string> filePathList = new List<string>();
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // Several files can be picked in one go; all of them go into filePathList.
                    openFileDialog.Multiselect = true;
                    openFileDialog.Filter = Properties.Resources.FileDialogFilterText;
                    openFileDialog.DefaultExt = "BIN";
                    openFileDialog.FileName = string.Empty;
                    DialogResult dialogResult = openFileDialog.ShowDialog();
                    if (dialogResult != DialogResult.OK)
                    {
                        return;
                    }
                    string[] openfilePathArray = openFileDialog.FileNames;
                    filePathList.AddRange(new List<string>(openfilePathArray));
                }
                // Processes pending window messages so the area the dialog covered repaints before
                // the files are added.
                Application.DoEvents();
                // Paths reach AddFiles in sorted order; the display order is set afterwards by
                // ConvertListSort.
                filePathList.Sort();
                if (true)
                {
                    bool isMaxChanged;
                    if (true)
                    {
                        // AddFiles updates cnvList in place; on error its message is shown and the
                        // grid is not redrawn, and isMaxChanged only adds an information message.
                        AppResult appResult = ConvertUtil.AddFiles(this.cnvList, filePathList, out isMaxChanged);
                        if (appResult.IsError)
                        {
                            appResult.ShowMessageBox(this);
                            return;
                        }
                        if (isMaxChanged)
                        {
                            new FileCnvAddInformation().ShowMessageBox(this);
                        }
                        // Marks the form changed, re-orders cnvList by model and input path, and
                        // rebuilds the grid from it.
                        this._isChanged = true;
                        ConvertListSort(cnvList);
                        this.RedrawGrid();
                    }
                }
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }
        #endregion
        #region 削除ボタンイベント処理メソッド
        /// <summary>
        /// 削除ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            AppResult appResult = this.DeleteSetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
        }
        #endregion
        #region フォーマット設定ボタンイベント処理メソッド
        /// <summary>
        /// フォーマット設定（CSV形式）ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_csv_Click(object sender, EventArgs e)
        {
            // The registry is re-read first so the dialog starts from the stored CSV settings. The
            // dialog edits a clone, so cancelling leaves the shared settings untouched; only OK
            // replaces them and writes them back.
            using (OutputFormatForm dlg = new OutputFormatForm(ConvertFileType.CSV))
            {
                AppUtil.LoadRegistry(ConvertFileType.CSV);
                dlg.FormatInfo = AppManager.Instance.ConvertFormat.FormatInfo_CSV.Clone() as OutputFormatInfo;

                DialogResult dialogResult = dlg.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }
                // The dialog's object becomes the shared CSV setting that later conversions pass
                // to the worker.
                AppManager.Instance.ConvertFormat.FormatInfo_CSV = dlg.FormatInfo;

                AppUtil.SaveRegistry(ConvertFileType.CSV);
            }
        }

        /// <summary>
        /// フォーマット設定（UNICODE形式）ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btn_Unicode_Click(object sender, EventArgs e)
        {
            // Same flow as the CSV button for the Unicode format: reload, edit a clone, and on OK
            // store and save.
            using (OutputFormatFormUnicode dlg = new OutputFormatFormUnicode(ConvertFileType.UNICODE))
            {
                AppUtil.LoadRegistry(ConvertFileType.UNICODE);
                dlg.FormatInfo = AppManager.Instance.ConvertFormat.FormatInfo_UNICODE.Clone() as OutputFormatInfo;

                DialogResult dialogResult = dlg.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }
                AppManager.Instance.ConvertFormat.FormatInfo_UNICODE = dlg.FormatInfo;

                AppUtil.SaveRegistry(ConvertFileType.UNICODE);
            }
        }
        #endregion
        #region OKボタンイベント処理メソッド
        /// <summary>
        /// OKボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Conversion needs at least one entry. After that CheckConsistency must pass and a
                // confirmation is shown, and only then does the worker run.
                if (this.cnvList.Count == 0)
                {
                    new FileCnvConvertDataRequiredError().ShowMessageBox(this);
                    return;
                }
                bool isCanceled = false;
                // CheckConsistency reports problems through the returned result; isCanceled is
                // only checked afterwards as a second way to stop.
                AppResult appResult = this.CheckConsistency(ref isCanceled);
                if (appResult.IsError)
                {
                    appResult.ShowMessageBox(this);
                    return;
                }
                if (isCanceled)
                {
                    return;
                }
                // isExistedFile returns true as soon as any entry's output file exists, which
                // selects the overwrite wording of the confirmation.
                bool isOverwriteFile = this.isExistedFile();
                DialogResult dialogResult;
                if (isOverwriteFile)
                {
                    dialogResult = new FileCnvConvertOverwriteConfirm().ShowMessageBox(this);
                }
                else
                {
                    dialogResult = new FileCnvConvertConfirm().ShowMessageBox(this);
                }
                // Only Cancel stops here; any other answer goes on to the conversion.
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }

                if (true)
                {
                    // The conversion runs on a BackgroundWorker while a modal progress form is
                    // shown. The worker is started from the form's Shown event so the form exists
                    // before the first progress report. The form's cancel button only requests
                    // cancellation, and backgroundWorker_RunWorkerCompleted closes the form, which
                    // lets ShowDialog return here.
                    using (BackgroundWorker worker = new BackgroundWorker())
                    {
                        ConvertInstractionInfo convertInstractionInfo = new ConvertInstractionInfo();
                        // The worker gets cnvList together with the current CSV and Unicode format
                        // settings from AppManager.
                        convertInstractionInfo.CnvFileInfoList = this.cnvList;
                        convertInstractionInfo.FormatInfo_CSV = AppManager.Instance.ConvertFormat.FormatInfo_CSV;
                        convertInstractionInfo.FormatInfo_UNICODE = AppManager.Instance.ConvertFormat.FormatInfo_UNICODE;
                        // Cancellation and progress reporting must be enabled, or CancelAsync and
                        // ReportProgress on this worker would throw.
                        worker.WorkerSupportsCancellation = true;
                        worker.WorkerReportsProgress = true;
                        worker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                        worker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                        this.progressForm = new CustomProgressForm();
                        this.progressForm.Message = Properties.Resources.ProgressFormConversionText;
                        this.progressForm.CancelClick += delegate(object sender1, EventArgs e1)
                        {
                            worker.CancelAsync();
                        };
                        this.progressForm.Shown += delegate(object sender1, EventArgs e1)
                        {
                            worker.RunWorkerAsync(convertInstractionInfo);
                        };
                        // ShowDialog blocks until RunWorkerCompleted closes the form; afterwards
                        // progressForm is cleared so the progress handler ignores any later
                        // report.
                        this.progressForm.ShowDialog(this);
                        this.progressForm.Dispose();
                        this.progressForm = null;
                    }
                }
                // resultInfo was set by RunWorkerCompleted. A cancelled run reports how many files
                // were converted. Otherwise an error result, or any entry still left in the
                // returned list, is reported as a conversion failure.
                if (this.resultInfo.IsCanceled)
                {
                    new FileCnvCancelInformation(this.resultInfo.ConvertCount).ShowMessageBox(this);
                }
                else if (this.resultInfo.Result.IsError || this.resultInfo.CnvFileInfoList.Count > 0)
                {
                    new FileCnvConvertFileError().ShowMessageBox(this);
                }
                else
                {
                    new FileCnvCompleteInformation().ShowMessageBox(this);
                }
                // The returned list replaces cnvList, is re-sorted and redrawn, and the first list
                // row is selected. The changed flag is cleared after a failure or a cancellation
                // as well.
                cnvList = this.resultInfo.CnvFileInfoList;
                ConvertListSort(cnvList);
                RedrawGrid();
                cnvGrid.Select(this.cnvGrid.Rows.Fixed, GridInputFileCol);
                this._isChanged = false;
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }
        /// <summary>
        /// 閉じるボタンクリック。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
        #region コンテキストメニューイベント処理メソッド
        /// <summary>
        /// コンテキストメニュー-開く時処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The items are enabled anew on each opening: copy always, paste only when the
            // clipboard text can be read without error, and delete only when grid rows are
            // selected.
            this.contextMenuCopySetting.Enabled = IsCopySetting();
            this.contextMenuPasteSetting.Enabled = IsPasteSetting();
            this.contextMenuDelete.Enabled = IsDeleteSetting();
        }
        /// <summary>
        /// コンテキストメニュー-コピー情報設定ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuCopySetting_Click(object sender, EventArgs e)
        {
            AppResult appResult = this.CopySetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
        }
        /// <summary>
        /// コンテキストメニュー-貼り付け情報設定ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuPasteSetting_Click(object sender, EventArgs e)
        {
            AppResult appResult = this.PasteSetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
        }
        /// <summary>
        /// コンテキストメニュー-削除情報設定ボタンクリックイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void contextMenuDelete_Click(object sender, EventArgs e)
        {
            // Same body as deleteButton_Click, so the menu and the button share DeleteSetting's
            // checks and confirmation.
            AppResult appResult = this.DeleteSetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
        }
        #endregion
        #region グリッド制御処理メソッド
        /// <summary>
        /// グリッドを再描画します。
        /// </summary>
        private void RedrawGrid()
        {
            // Redraw is switched off and isGridLocked set so the cell writes below neither repaint
            // one by one nor reach cnvGrid_CellChanged as user edits. Both old values are restored
            // in finally, so a call made while already locked leaves the lock in place.
            bool oldRedraw = this.cnvGrid.Redraw;
            bool oldLocked = this.isGridLocked;
            this.cnvGrid.Redraw = false;
            this.isGridLocked = true;
            try
            {
                // Every list row is first blanked and disabled, so rows of removed entries keep no
                // old text.
                for (int i = 0; i < GridListMaxCount; i++)
                {
                    int rowIndex = i + this.cnvGrid.Rows.Fixed;
                    this.cnvGrid[rowIndex, GridNumberCol] = GetGridNumberText(rowIndex);
                    this.cnvGrid[rowIndex, GridInputFileCol] = string.Empty;
                    this.cnvGrid[rowIndex, GridOutputFileCol] = string.Empty;
                    this.cnvGrid.SetCellEnabled(rowIndex, GridInputFileCol, false);
                    this.cnvGrid.SetCellEnabled(rowIndex, GridOutputFileCol, false);
                }
                // Each entry fills two rows: the first holds model name and file type, the second
                // the input and output paths. count steps by two, so with one fixed row entry n
                // starts at row 2n - 1. Only the output-path cell is enabled for editing.
                int count = 0;
                foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
                {
                    int rowIndex = count + this.cnvGrid.Rows.Fixed;

                    this.cnvGrid[rowIndex, GridNumberCol] = GetGridNumberText(rowIndex);
                    this.cnvGrid[rowIndex, GridInputFileCol] = ConvertInfoUtil.GetModelNameTextFromConvertModelType(cnvList[convertFileInfo]);
                    this.cnvGrid[rowIndex + 1, GridInputFileCol] = convertFileInfo.BinFilePath;
                    this.cnvGrid[rowIndex, GridOutputFileCol] = ConvertInfoUtil.GetFileTypeTextFromConvertFileType(convertFileInfo.ConvertFileType);
                    this.cnvGrid[rowIndex + 1, GridOutputFileCol] = convertFileInfo.ConvertFilePath;
                    this.cnvGrid.SetCellEnabled(rowIndex, GridInputFileCol, false);
                    this.cnvGrid.SetCellEnabled(rowIndex + 1, GridInputFileCol, false);
                    this.cnvGrid.SetCellEnabled(rowIndex, GridOutputFileCol, false);
                    this.cnvGrid.SetCellEnabled(rowIndex + 1, GridOutputFileCol, true);
                    count = count + 2;
                }
            }
            finally
            {
                // Row heights are recalculated and the old Redraw and lock values restored even if
                // a write throws.
                this.cnvGrid.ResizeRowHeight();
                this.cnvGrid.Redraw = oldRedraw;
                this.isGridLocked = oldLocked;
            }
        }
        #endregion
        #region 整合性およびデータ検査処理メソッド

        /// <summary>
        /// 入力された情報をチェックします。
        /// </summary>
        /// <param name="isCanceled">キャンセルフラグ</param>
        /// <returns>チェック結果</returns>
        protected override AppResult CheckConsistency(ref bool isCanceled)
        {
            // The first pass walks cnvList in display order and tracks each entry's first row, so
            // a failure selects the path row of the offending entry. The input file must exist,
            // and the output path must be non-empty and rooted, with an existing directory.
            int count = 0;
            foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
            {
                int rowIndex = this.cnvGrid.Rows.Fixed + count;

                string binFilePath = convertFileInfo.BinFilePath;
                bool isExist = File.Exists(binFilePath);
                if (!isExist)
                {
                    this.cnvGrid.Select(rowIndex + 1, GridInputFileCol);
                    return new AppResult(new FileCnvConvertInputFileCheckError());
                }
                string outputFilePath = convertFileInfo.ConvertFilePath;
                if (string.IsNullOrEmpty(outputFilePath))
                {
                    this.cnvGrid.Select(rowIndex + 1, GridOutputFileCol);
                    return new AppResult(new DataRequiredError(Properties.Resources.CnvListGridOutputFileColText));
                }
                // Path.IsPathRooted and Path.GetDirectoryName can throw ArgumentException for
                // paths with invalid characters; that is reported as the same output-path error.
                try
                {
                    bool isFullpathName = Path.IsPathRooted(outputFilePath);
                    if (!isFullpathName)
                    {
                        this.cnvGrid.Select(rowIndex + 1, GridOutputFileCol);
                        return new AppResult(new FileCnvConvertOutputFileCheckError());
                    }
                    // GetDirectoryName returns null for a root such as "C:\", and
                    // Directory.Exists(null) is false, so such a path fails here too.
                    bool isDirExist = Directory.Exists(Path.GetDirectoryName(outputFilePath));
                    if (!isDirExist)
                    {
                        this.cnvGrid.Select(rowIndex + 1, GridOutputFileCol);
                        return new AppResult(new FileCnvConvertOutputFileCheckError());
                    }
                }
                catch (ArgumentException)
                {
                    this.cnvGrid.Select(rowIndex + 1, GridOutputFileCol);
                    return new AppResult(new FileCnvConvertOutputFileCheckError());
                }
                count = count + 2;
            }

            // The second pass compares every pair of output paths, ordinal and case-insensitive,
            // extension included. count1 and count2 are one-based positions in cnvList: they skip
            // comparing an entry with itself and serve as the numbers in the message. For entries
            // 2 and 5 sharing a path, the first hit is count1 = 2, count2 = 5, giving "002" and
            // "005".
            int count1 = 0;
            foreach (ConvertFileInfo convertFileInfo_1 in cnvList.Keys)
            {
                count1++;

                int count2 = 0;
                foreach (ConvertFileInfo convertFileInfo_2 in cnvList.Keys)
                {
                    count2++;

                    if (count1 == count2)
                    {
                        continue;
                    }

                    string outputFilePath1 = convertFileInfo_1.ConvertFilePath;
                    string outputFilePath2 = convertFileInfo_2.ConvertFilePath;

                    bool same = string.Compare(outputFilePath1, outputFilePath2, StringComparison.OrdinalIgnoreCase) == 0;
                    if (same)
                    {
                        // rowIndex is the first row of entry count1: for count1 = 2 and one fixed
                        // row it is 1 + (2 - 1) * 2 = 3.
                        int rowIndex = this.cnvGrid.Rows.Fixed + (count1 - 1) * 2;
                        // The path row of entry count1 is selected: with one header row, entry 1
                        // fills rows 1-2 and its path is on row 2.
                        this.cnvGrid.Select(rowIndex + 1, GridOutputFileCol);
                        string formatCount1 = string.Format(CultureInfo.InvariantCulture, "{0:d3}", count1);
                        return new AppResult(new FileCnvConvertCheckDuplicateError(formatCount1, string.Format(CultureInfo.InvariantCulture, "{0:d3}", count2)));
                    }
                }
            }
            return new AppResult();
        }

        /// <summary>
        /// 変換ディクショナリをソートします。
        /// </summary>
        private void ConvertListSort(Dictionary<ConvertFileInfo, App.ConvertModelType> list)
        {
            // An empty list is left as it is. Entries are split into per-model dictionaries before
            // cnvList is cleared, which matters because every caller passes cnvList itself:
            // clearing first would lose all entries.
            if (list.Count > 0)
            {
                List<App.ConvertModelType> modelNameList = CreateModelNameList();
                Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_1 = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
                Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_2 = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
                Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_3 = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
                Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_4 = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
                Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_5 = new Dictionary<ConvertFileInfo, App.ConvertModelType>();
                // The last two sublists are passed in swapped order. CreateModelList puts RCPU
                // entries into its fourth argument and FX5CPU into its fifth, so here RCPU lands
                // in sortlist_5 and FX5CPU in sortlist_4.
                CreateModelList(list, modelNameList, ref sortlist_1, ref sortlist_2, ref sortlist_3, ref sortlist_5, ref sortlist_4);
                this.cnvList.Clear();
                // SortBinFilePath appends to this.cnvList, so the call order sets the display
                // order: RCPU, FX5CPU, RDL, HSDL, NZ2DL, each group sorted by input path. An entry
                // of any other model type is put into no sublist and is not added back after the
                // clear.
                SortBinFilePath(sortlist_5);
                SortBinFilePath(sortlist_4);
                SortBinFilePath(sortlist_1);
                SortBinFilePath(sortlist_2);
                SortBinFilePath(sortlist_3);
            }
        }

        /// <summary>
        /// 機種リストで分類
        /// </summary>
        private void CreateModelList(Dictionary<ConvertFileInfo, App.ConvertModelType> list, List<App.ConvertModelType> modelNameList, ref Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_1, ref Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_2, ref Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_3, ref Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_4, ref Dictionary<ConvertFileInfo, App.ConvertModelType> sortlist_5)
        {
            // Each entry is compared against the model list and added to the sublist for its
            // model; the five models are distinct, so an entry goes into at most one sublist.
            foreach (ConvertFileInfo convertFileInfo in list.Keys)
            {
                foreach (ConvertModelType k in modelNameList)
                {
                    if (list[convertFileInfo] == k)
                    {
                        switch (k)
                        {
                            case App.ConvertModelType.RDL:
                                sortlist_1.Add(convertFileInfo, k);
                                break;
                            case App.ConvertModelType.HSDL:
                                sortlist_2.Add(convertFileInfo, k);
                                break;
                            case App.ConvertModelType.NZ2DL:
                                sortlist_3.Add(convertFileInfo, k);
                                break;
                            case App.ConvertModelType.RCPU:
                                sortlist_4.Add(convertFileInfo, k);
                                break;
                            case App.ConvertModelType.FX5CPU:
                                sortlist_5.Add(convertFileInfo, k);
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 機種種別ソート入力値作成
        /// </summary>
        private List<ConvertModelType> CreateModelNameList()
        {
            // These are the only models CreateModelList sorts; an entry whose model is not listed
            // here matches nothing.
            return new List<App.ConvertModelType>() { App.ConvertModelType.RCPU, App.ConvertModelType.FX5CPU, App.ConvertModelType.RDL, App.ConvertModelType.HSDL, App.ConvertModelType.NZ2DL };
        }

        /// <summary>
        /// 元ファイルパスでソートする
        /// </summary>
        private void SortBinFilePath(Dictionary<ConvertFileInfo, App.ConvertModelType> list)
        {
            // Collects the distinct input paths and sorts them with the default, culture-sensitive
            // string comparison. The entries for each path are then appended to this.cnvList in
            // that order, and entries sharing one input path stay together in the sublist's order.
            // For input paths B, A, B the result is A, then both B entries.
            if(list.Count > 0)
            {
                List<string> sortlist = new List<string>();
                foreach(ConvertFileInfo convertFileInfo in list.Keys)
                {
                    if (!sortlist.Contains(convertFileInfo.BinFilePath))
                    {
                        sortlist.Add(convertFileInfo.BinFilePath);
                    }
                }
                sortlist.Sort();
                foreach(string binPath in sortlist)
                {
                    foreach(ConvertFileInfo convertFileInfo_2 in list.Keys)
                    {
                        if(convertFileInfo_2.BinFilePath == binPath)
                        {
                            cnvList.Add(convertFileInfo_2, list[convertFileInfo_2]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 上書き確認メッセージ表示確認を行う
        /// </summary>
        private bool isExistedFile()
        {
            // File.Exists returns false for a null or empty path, so an entry without an output
            // path does not trigger the overwrite prompt.
            foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
            {
                bool isExist = File.Exists(convertFileInfo.ConvertFilePath);
                if (isExist)
                {
                    return isExist;
                }
            }
            return false;
        }
        #endregion
        #region バックグラウンド処理メソッド
        /// <summary>
        /// バックグラウンドワーカークラスDoWorkイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and does not touch the form. It only builds a
            // ConvertResultInfo and returns it through e.Result, which RunWorkerCompleted then
            // reads on the thread that started the worker.
            BackgroundWorker worker = sender as BackgroundWorker;
            ConvertInstractionInfo convertInstractionInfo = e.Argument as ConvertInstractionInfo;
            ConvertResultInfo convertResultInfo = new ConvertResultInfo();
            try
            {
                int progressVal = 0;
                // ConvertFiles gets the worker so it can report progress and see cancellation;
                // progressVal comes back as the count stored in ConvertCount and shown in the
                // cancel message.
                AppResult result = ConvertUtil.ConvertFiles(
                    convertInstractionInfo,
                    worker,
                    ref progressVal);
                convertResultInfo.Result = result;
                convertResultInfo.CnvFileInfoList = convertInstractionInfo.CnvFileInfoList;
                // CancellationPending is read after ConvertFiles returns, so a cancel requested
                // near the end still marks the result as cancelled.
                convertResultInfo.IsCanceled = worker.CancellationPending;
                convertResultInfo.ConvertCount = progressVal;
                e.Result = convertResultInfo;
            }
            catch (Exception)
            {
                // Any exception becomes a conversion-error result, and e.Result is still set so
                // the completed handler gets a ConvertResultInfo; IsCanceled and ConvertCount are
                // not set on this path.
                convertResultInfo.Result = new AppResult(new FileCnvConvertFileError());
                convertResultInfo.CnvFileInfoList = convertInstractionInfo.CnvFileInfoList;
                e.Result = convertResultInfo;
            }
        }

        /// <summary>
        /// バックグラウンドワーカークラスRunWorkerCompletedイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If the cast or reading e.Result throws, finally still closes the progress form,
                // so the modal ShowDialog in okButton_Click returns.
                this.resultInfo = (ConvertResultInfo)e.Result;
            }
            finally
            {
                if (this.progressForm != null)
                {
                    this.progressForm.Close();
                }
            }
        }

        /// <summary>
        /// バックグラウンドワーカークラスProgressChangedイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // progressForm is null outside a conversion, so such reports are ignored. UserState
            // must be a List<string> with at least three items, which fill the placeholders of the
            // progress message.
            if (this.progressForm != null)
            {
                this.progressForm.ProgressBarValue = e.ProgressPercentage;
                List<string> dispMsg = new List<string>();
                dispMsg = (List<string>)e.UserState;
                this.progressForm.Message = string.Format(Properties.Resources.ProgressFormConversionText, dispMsg[0], dispMsg[1], dispMsg[2]);
            }
        }

        #endregion
        #region グリッドＤ＆Ｄ処理メソッド
        /// <summary>
        /// グリッドドラッグ＆ドロップイベント(ドラッグイン)処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cnvGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted and shown as a copy; anything else gets no drop effect.
            bool isDroppedFile = e.Data.GetDataPresent(DataFormats.FileDrop);
            if (isDroppedFile)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// グリッドドラッグ＆ドロップイベント(ドロップ完了)処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cnvGrid_DragDrop(object sender, DragEventArgs e)
        {
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                bool isDroppedFile = e.Data.GetDataPresent(DataFormats.FileDrop, false);
                if (!isDroppedFile)
                {
                    return;
                }
                // Activates the form and focuses the grid before processing the dropped files.
                this.Select();
                this.cnvGrid.Select();
                // Dropped paths go through the same sort, AddFiles, re-sort and redraw steps as
                // the Add button, without the DoEvents call.
                string[] droppedfilePathArray = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                List<string> filePathList = new List<string>();
                filePathList.AddRange(new List<string>(droppedfilePathArray));
                filePathList.Sort();
                bool isMaxChanged;
                AppResult appResult = ConvertUtil.AddFiles(this.cnvList, filePathList, out isMaxChanged);
                if (appResult.IsError)
                {
                    appResult.ShowMessageBox(this);
                    return;
                }
                if (isMaxChanged)
                {
                    new FileCnvAddInformation().ShowMessageBox(this);
                }
                this._isChanged = true;
                ConvertListSort(cnvList);
                RedrawGrid();
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }
        #endregion
        #region グリッドイベント処理メソッド
        /// <summary>
        /// グリッドCellChangedイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cnvGrid_CellChanged(object sender, RowColEventArgs e)
        {
            // Cell writes before the form has loaded, or while RedrawGrid holds isGridLocked, are
            // not user edits and are ignored; without the lock every redraw would run this handler
            // again.
            if (!IsLoaded)
            {
                return;
            }
            if (this.isGridLocked)
            {
                return;
            }
            int row = e.Row;
            int col = e.Col;

            // Fixed header rows give a negative index and are skipped.
            int rowIndex = row - this.cnvGrid.Rows.Fixed;
            if (rowIndex < 0)
            {
                return;
            }

            // Only the output column of a path row is handled. With one fixed row these are the
            // even rows (2, 4, ...), while odd rows hold model name and file type.
            if (col == GridOutputFileCol
                && row % 2 != 1)
            {
                // The path row's input cell holds the entry's input path, which finds the entry's
                // model; with no match the model stays Other. The model gives the file type and so
                // the extension that Normalize applies to the typed text.
                string path = (string)this.cnvGrid[row, GridInputFileCol];
                ConvertModelType modelType = ConvertModelType.Other;
                foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
                {
                    if (convertFileInfo.BinFilePath == path)
                    {
                        modelType = cnvList[convertFileInfo];
                        break;
                    }
                }
                ConvertFileType convertFileType = ConvertInfoUtil.GetConvertFileTypeFromModelType(modelType);
                string extention = ConvertInfoUtil.GetFileExtensionFromConvertFileType(convertFileType);

                this.cnvGrid[row, GridOutputFileCol] = this.filePathTextBox.Normalize(
                    (string)this.cnvGrid[row, GridOutputFileCol],
                    extention
                );
                // The normalized text is stored only while the cell is enabled; a disabled cell
                // stores an empty path. Every entry with this input path receives it, and
                // RedrawGrid then rewrites the grid from cnvList.
                string outputFileWithoutExt = string.Empty;
                bool isEnabled = this.cnvGrid.GetCellEnabled(row, GridOutputFileCol);
                if (isEnabled)
                {
                    outputFileWithoutExt
                        = (string)(this.cnvGrid[row, GridOutputFileCol] ?? string.Empty);
                }
                foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
                {
                    if (convertFileInfo.BinFilePath == (string)this.cnvGrid[row, GridInputFileCol])
                    {
                        convertFileInfo.ConvertFilePath = outputFileWithoutExt;
                    }
                }
                this._isChanged = true;
                this.RedrawGrid();
            }
        }
        #endregion
        /// <summary>
        /// グリッドキーダウンイベント処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cnvGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the selection, Ctrl+C copies and Ctrl+V pastes. Modifiers must equal
            // Control exactly, so Ctrl+Shift+C does nothing here.
            if (e.KeyCode == Keys.Delete)
            {
                // 削除キー押下
                AppResult appResult = this.ClearSetting();
                if (appResult.IsError)
                {
                    appResult.ShowMessageBox(this);
                    return;
                }
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
            {
                // コピーキー押下
                AppResult appResult = this.CopySetting();
                if (appResult.IsError)
                {
                    appResult.ShowMessageBox(this);
                    return;
                }
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
            {
                // 貼り付けキー押下
                AppResult appResult = this.PasteSetting();
                if (appResult.IsError)
                {
                    appResult.ShowMessageBox(this);
                    return;
                }
            }
        }
        #region public処理メソッド
        /// <summary>
        /// クリア情報設定が可能かを取得します。
        /// </summary>
        /// <returns>クリア情報設定が可能の場合真、不可の場合偽</returns>
        public static bool IsClearSetting()
        {
            // Clear and copy are always allowed; only paste and delete depend on the current
            // state.
            return true;
        }
        /// <summary>
        /// 削除情報設定が可能かを取得します。
        /// </summary>
        /// <returns>削除情報設定が可能の場合真、不可の場合偽</returns>
        public bool IsDeleteSetting()
        {
            // Delete is allowed as soon as any row is selected; DeleteSetting later checks whether
            // those rows hold entries.
            List<int> rows = this.cnvGrid.SelectedRowList;
            return rows.Count > 0;
        }
        /// <summary>
        /// コピー情報設定が可能かを取得します。
        /// </summary>
        /// <returns>コピー情報設定が可能の場合真、不可の場合偽</returns>

        public static bool IsCopySetting()
        {
            return true;
        }
        /// <summary>
        /// 貼り付け情報設定が可能かを取得します。
        /// </summary>
        /// <returns>貼り付け情報設定が可能の場合真、不可の場合偽</returns>
        public static bool IsPasteSetting()
        {
            // Paste is allowed when the clipboard text can be read into a text array. The parsed
            // data is discarded here, and PasteSetting reads the clipboard again.
            string[][] textArray;
            AppResult appResult = AppUtil.GetTextFromClipboard(out textArray);
            return !appResult.IsError;
        }

        /// <summary>
        /// クリア情報設定を行います。
        /// </summary>
        /// <returns>クリア結果</returns>
        public AppResult ClearSetting()
        {
            // Reads the selected cells as text to see whether any enabled cell in the selection
            // has content. RedrawGrid enables only output-path cells, so the selection must
            // include a filled output path, or a data-required error is returned.
            if (!IsClearSetting())
            {
                return new AppResult();
            }
            // textArray is indexed like selRowList and selColList because GetCopyData builds it
            // from the same SelectionInfo.
            string[][] textArray = this.GetCopyData();
            bool haveData = false;
            FlexGridSelectionInfo selectionInfo = this.cnvGrid.SelectionInfo;
            List<int> selRowList = selectionInfo.SelRowList;
            List<int> selColList = selectionInfo.SelColList;
            for (int i = 0; i < selRowList.Count; i++)
            {
                for (int j = 0; j < selColList.Count; j++)
                {
                    int row = selRowList[i];
                    int col = selColList[j];
                    bool enable = this.cnvGrid.GetCellEnabled(row, col);
                    bool haveText = !string.IsNullOrEmpty(textArray[i][j]);
                    if (enable && haveText)
                    {
                        haveData = true;
                    }
                }
            }
            if (!haveData)
            {
                return new AppResult(new FileCnvClearDataRequiredError());
            }
            // After confirmation, an array sized to the selection is written through SetPasteData,
            // so clearing passes through the same checks and duplicate-name handling as pasting.
            // The grid is redrawn before any error is examined, and on a PasteError the failing
            // cell is selected.
            DialogResult msgResult = new FileCnvClearConfirm().ShowMessageBox(this);
            if (msgResult == DialogResult.Cancel)
            {
                return new AppResult();
            }
            string[][] clearArray = AppUtil.GetClearTextArray(selRowList.Count, selColList.Count);
            AppResult result = this.SetPasteData(clearArray, ref this._isChanged);
            this.RedrawGrid();
            if (result.IsError)
            {
                PasteError pasteError = result.Error as PasteError;
                if (pasteError != null)
                {
                    this.cnvGrid.Select(pasteError.Row, pasteError.Col);
                }
                return result;
            }
            return new AppResult();
        }

        /// <summary>
        /// 削除情報設定を行います。
        /// </summary>
        /// <returns>削除結果</returns>
        public AppResult DeleteSetting()
        {
            // Each selected row is mapped to its entry's path row: an odd row (model and type)
            // moves down one, and an even row already is the path row. Selecting rows 3 and 4
            // therefore maps both to row 4. Only distinct, non-empty input paths are collected, so
            // blank rows add nothing and an entry is deleted once.
            bool isEnabled = this.IsDeleteSetting();
            if (!isEnabled)
            {
                return new AppResult();
            }
            bool haveData = false;
            List<int> selRowList = this.cnvGrid.SelectedRowList;
            List<string> binPathList = new List<string>();
            foreach (int row in selRowList)
            {
                int pathRow = 0;
                if (row % 2 == 1)
                {
                    pathRow = row + 1;
                }
                else
                {
                    pathRow = row;
                }

                string path = (string)this.cnvGrid[pathRow, GridInputFileCol];
                if (!string.IsNullOrEmpty(path) && !binPathList.Contains(path))
                {
                    binPathList.Add((string)this.cnvGrid[pathRow, GridInputFileCol]);
                    haveData = true;
                }
            }
            if (!haveData)
            {
                return new AppResult(new FileCnvDeleteDataRequiredError());
            }
            Dictionary<ConvertFileInfo, App.ConvertModelType> tempList;
            if (true)
            {
                // Nothing changes if the user cancels. Otherwise every entry whose input path
                // matches is removed, iterating over a copy so that cnvList can be changed inside
                // the loop.
                DialogResult msgResult = new FileCnvDeleteConfirm().ShowMessageBox(this);
                if (msgResult == DialogResult.Cancel)
                {
                    return new AppResult();
                }
                this._isChanged = true;
                foreach (string binPath in binPathList)
                {
                    tempList = new Dictionary<ConvertFileInfo, App.ConvertModelType>(cnvList);
                    foreach (ConvertFileInfo convertFileInfo in tempList.Keys)
                    {
                        if(convertFileInfo.BinFilePath == binPath)
                        {
                            cnvList.Remove(convertFileInfo);
                        }
                    }
                }
                // Re-sorting and redrawing move the remaining entries up into the freed rows.
                ConvertListSort(this.cnvList);
                RedrawGrid();
                return new AppResult();
            }
        }

        /// <summary>
        /// コピー情報設定を行います。
        /// </summary>
        /// <returns>コピー結果</returns>
        public AppResult CopySetting()
        {
            // The cursor is reset to Default in finally, not to the cursor in use before the call.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                bool isEnabled = IsCopySetting();
                if (!isEnabled)
                {
                    return new AppResult();
                }
                // The selected cells become a text array that is written to the clipboard; only
                // the two file columns contribute text.
                string[][] textArray = this.GetCopyData();
                AppUtil.SetTextToClipboard(textArray);
                return new AppResult();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 貼り付け情報設定を行います。
        /// </summary>
        /// <returns>貼り付け結果</returns>
        public AppResult PasteSetting()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The clipboard is parsed twice, once by IsPasteSetting and once below; the second
                // result is the one pasted.
                bool isEnabled = IsPasteSetting();
                if (!isEnabled)
                {
                    return new AppResult();
                }
                string[][] textArray;
                AppResult appResult = AppUtil.GetTextFromClipboard(out textArray);
                if (appResult.IsError)
                {
                    return appResult;
                }

                // SetPasteData may already have changed entries before it fails, so the grid is
                // redrawn before the error is examined; a PasteError carries the cell to select.
                appResult = this.SetPasteData(textArray, ref this._isChanged);
                this.RedrawGrid();
                if (appResult.IsError)
                {
                    PasteError pasteError = appResult.Error as PasteError;
                    if (pasteError != null)
                    {
                        this.cnvGrid.Select(pasteError.Row, pasteError.Col);
                    }
                    return appResult;
                }
                return new AppResult();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region グリッド制御処理メソッド
        /// <summary>
        /// コピーデータを取得します。
        /// </summary>
        /// <returns>コピーデータ配列</returns>
        private string[][] GetCopyData()
        {
            // Builds one string array per selected row with one slot per selected column.
            // Number-column cells give an empty string, and file-column cells give their value
            // cast to string.
            FlexGridSelectionInfo selInfo = this.cnvGrid.SelectionInfo;
            List<int> selRow = selInfo.SelRowList;
            List<int> selCol = selInfo.SelColList;
            string[][] textArray = new string[selRow.Count][];
            for (int i = 0; i < selRow.Count; i++)
            {
                int row = selRow[i];
                textArray[i] = new string[selCol.Count];
                for (int j = 0; j < selCol.Count; j++)
                {
                    int col = selCol[j];
                    // 入出力ファイル
                    textArray[i][j] = string.Empty;
                    if (col == GridInputFileCol || col == GridOutputFileCol)
                    {
                        textArray[i][j] = (string)this.cnvGrid[row, col];
                    }
                }
            }
            return textArray;
        }

        /// <summary>
        /// 貼り付けデータを設定します。
        /// </summary>
        /// <param name="textArray">貼り付けデータ配列</param>
        /// <param name="isDataChanged">データが変更されたかを返す</param>
        /// <returns>貼り付け結果</returns>
        private AppResult SetPasteData(string[][] textArray, ref bool isDataChanged)
        {
            // Clipboard cells are mapped onto the paste target rows and columns by position, and
            // anything beyond them is dropped. A 3 x 2 clipboard pasted onto 2 rows and 1 column
            // uses only the top-left 2 x 1 cells.
            FlexGridSelectionInfo selInfo = this.cnvGrid.SelectionInfo;
            List<int> pasteRow = selInfo.PasteRowList;
            List<int> pasteCol = selInfo.PasteColList;
            for (int i = 0; i < textArray.Length; i++)
            {
                if (i >= pasteRow.Count)
                {
                    break;
                }
                int row = pasteRow[i];
                int rowIndex = row - this.cnvGrid.Rows.Fixed;
                for (int j = 0; j < textArray[i].Length; j++)
                {
                    if (j >= pasteCol.Count)
                    {
                        break;
                    }
                    int col = pasteCol[j];
                    string text = textArray[i][j];
                    // A pasted cell applies only to an entry whose input path matches the row's
                    // input cell, and only on the output column of a path row; all other cells are
                    // ignored. Pasting an empty text over an empty path is skipped as well.
                    foreach (ConvertFileInfo convertFileInfo in cnvList.Keys)
                    {
                        if (convertFileInfo.BinFilePath == (string)this.cnvGrid[row, GridInputFileCol] 
                            && col == GridOutputFileCol
                            && row % 2 != 1)
                        {
                            // 出力ファイル
                            if (!string.IsNullOrEmpty(convertFileInfo.ConvertFilePath) || !string.IsNullOrEmpty(text))
                            {
                                // Checks run in this order: key check, length in the file-path
                                // code page against MaxLength, then value check. The first failure
                                // returns an error naming the row and column, and changes already
                                // made to earlier cells remain.
                                AppResult appResultFilePath1 = this.filePathTextBox.CheckKey(text);
                                if (appResultFilePath1.IsError)
                                {
                                    return new AppResult(new PasteTextKeyCheckError(row, col, Properties.Resources.CnvListGridOutputFileColText));
                                }
                                int maxLength = this.filePathTextBox.MaxLength;
                                if (this.filePathTextBox.GetTextLength(text, this.codepage_filePath) > maxLength)
                                {
                                    // The limit shown to the user is half of MaxLength: 512 / 2 =
                                    // 256.
                                    return new AppResult(new PasteTextMaxLengthError(row, col, Properties.Resources.CnvListGridOutputFileColText, maxLength / 2));
                                }
                                AppResult appResultFilePath2 = this.filePathTextBox.CheckValue(text);
                                if (appResultFilePath2.IsError)
                                {
                                    return new AppResult(new PasteFilePathTextCheckValueError(row, col, Properties.Resources.CnvListGridOutputFileColText));
                                }
                                // The other entries' output paths, without extensions, form the
                                // set the new name must not repeat.
                                List<string> convertFilePathlist = new List<string>();
                                foreach (ConvertFileInfo convertFileInfo2 in cnvList.Keys)
                                {
                                    if (convertFileInfo2 != convertFileInfo)
                                    {
                                        convertFilePathlist.Add(ConvertUtil.GetRemovedExtentionText(convertFileInfo2.ConvertFilePath, ConvertInfoUtil.GetFileExtensionFromConvertFileType(convertFileInfo2.ConvertFileType)));
                                    }
                                }
                                string extention = ConvertInfoUtil.GetFileExtensionFromConvertFileType(convertFileInfo.ConvertFileType);
                                int extLength = this.filePathTextBox.GetTextLength(extention, this.codepage_filePath);
                                // The pasted text, also without its extension, is given a name
                                // that avoids that set within the length left once the extension's
                                // length is taken off MaxLength. Normalize is then applied with
                                // this entry's extension.
                                text = AppUtil.GetFilePathNotDuplicateName(convertFilePathlist, ConvertUtil.GetRemovedExtentionText(text, extention), maxLength - extLength, 256);

                                text = this.filePathTextBox.Normalize(text, extention);
                                convertFileInfo.ConvertFilePath = text;
                                // isDataChanged is the form's _isChanged passed by reference, so a
                                // successful cell marks the form changed even when a later cell
                                // fails.
                                isDataChanged = true;
                            }
                        }
                    }
                    
                }
            }
            return new AppResult();
        }
        #endregion
        /// <summary>
        /// キー処理メソッド
        /// </summary>
        /// <param name="msg">送られたメッセージ</param>
        /// <param name="keyData">処理するキー</param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter while the grid has focus, no cell editor is open and no button is focused acts
            // as the Add button. Escape with no editor open acts as the Close button. Returning
            // true stops further handling of the key; while an editor is open both keys return
            // false and reach the editor.
            switch (keyData)
            {
                case Keys.Enter:
                    if (this.cnvGrid.Editor == null
                        && !this.addButton.Focused
                        && !this.deleteButton.Focused
                        && !this.btn_csv.Focused
                        && !this.btn_Unicode.Focused
                        && !this.closeButton.Focused
                        && this.cnvGrid.Focused)
                    {
                        this.addButton.PerformClick();
                        return true;
                    }
                    return false;
                case Keys.Escape:
                    if (this.cnvGrid.Editor == null)
                    {
                        this.closeButton.PerformClick();
                        return true;
                    }
                    return false;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion

        #region 本体処理メソッド

        /// <summary>
        /// フォーム再描画時処理。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void FileConverterForm_Paint(object sender, PaintEventArgs e)
        {
            // When focus is on a button, the Add button's default look is removed; otherwise it is
            // shown. This matches ProcessCmdKey, where Enter on the grid clicks Add.
            if (ActiveControl is Button)
            {
                addButton.NotifyDefault(false);
            }
            else
            {
                addButton.NotifyDefault(true);
            }
        }
        #endregion
    }
}
