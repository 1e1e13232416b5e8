/*
 * Exports selected subfolders of the application data folder into one archive file, as a two-page
 * wizard handler. Page 0 lists every subfolder, all checked, and page 1 takes the destination
 * path. NextMovable lets the user leave page 0 at once but finish only after entering a path.
 * DoImportExport requires at least one checked folder and a path that is not an existing folder.
 * It then adds each checked folder to a FolderCompresser rooted at the data folder, saves the
 * archive, and reports success or the exception message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu.Compressers;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.ImportExport
{
    /// <summary>
    /// 設定のエクスポート（アプリケーションデータフォルダ内の選ばれたフォルダ（お気に入り、表示設定など）を1ファイルに圧縮する）
    /// </summary>
    public class ViewSettingExporter : IImporterExporter
    {
        public event EventHandler NextMovalbeChanged;

        private readonly CheckedListBox checkedListBox_folder = new CheckedListBox();
        private readonly TextBox textBox_path = new TextBox();
        private readonly Control[] headers = {
            ImportExportForm.CreateHeader(Resources.VIEWER_EXPORT_VIEW_SETTING_HEADER_0_CAPTION, Resources.VIEWER_EXPORT_VIEW_SETTING_HEADER_0_DESCRIPTION),
            ImportExportForm.CreateHeader(Resources.VIEWER_EXPORT_VIEW_SETTING_HEADER_1_CAPTION, string.Empty) };
        private readonly Control[] bodies;
        /// <summary>
        /// Holds the page last fetched through GetBodyPage; NextMovable depends on it.
        /// </summary>
        private int pageIndex;

        public ViewSettingExporter()
        {
            bodies = new Control[] {
                ImportExportForm.CreateListBody(string.Empty, checkedListBox_folder),
                ImportExportForm.CreateFileBody(Resources.VIEWER_EXPORT_VIEW_SETTING_BODY_1_DESCRIPTION, textBox_path, new SaveFileDialog { Filter = Resources.VIEWER_ALL_FILE_FILTER }) };
            // Each text change notifies the wizard so that it reads NextMovable again.
            textBox_path.TextChanged += delegate { NextMovalbeChanged?.Invoke(this, EventArgs.Empty); };
        }

        public string Title { get { return Resources.VIEWER_EXPORT_VIEW_SETTING_TITLE; } }

        public string Description { get { return Resources.VIEWER_EXPORT_VIEW_SETTING_DESCRIPTION; } }

        public int PageSize { get { return bodies.Length; } }

        public bool NextMovable { get { return pageIndex == 0 || textBox_path.Text.Length > 0; } }

        public Control GetHeaderPage(int pageIndex)
        {
            return headers[pageIndex];
        }

        public Control GetBodyPage(int pageIndex)
        {
            // The handler learns which page is shown only from this call, so it records the index
            // before building the page.
            this.pageIndex = pageIndex;
            // 最初のページを表示するたびにフォルダの一覧を読み直す（すべて選択）
            if (pageIndex == 0)
            {
                checkedListBox_folder.Items.Clear();
                // If the data folder does not exist, the list stays empty and the export later
                // reports that nothing is selected.
                if (Directory.Exists(ImportExportForm.AppDataFolder))
                {
                    foreach (string folder in Directory.GetDirectories(ImportExportForm.AppDataFolder))
                    {
                        checkedListBox_folder.Items.Add(Path.GetFileName(folder), true);
                    }
                }
            }
            return bodies[pageIndex];
        }

        /// <summary>
        /// Nothing needs doing when the page changes; the list and the path keep their values.
        /// </summary>
        public void MoveBack(object sender, int pageIndex)
        {
        }

        public void MoveNext(object sender, int pageIndex)
        {
        }

        public void DoImportExport(object sender)
        {
            Control owner = sender as Control;
            string path = textBox_path.Text;
            if (checkedListBox_folder.CheckedItems.Count == 0)
            {
                MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_EXPORT_VIEW_SETTING_NOT_EXISTS);
                return;
            }
            if (Directory.Exists(path))
            {
                MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_EXPORT_PATH_ALREADY_FOLDER_EXISTS);
                return;
            }
            try
            {
                // The compresser is rooted at the data folder and given each checked folder as a
                // full path beneath it before writing the archive to path; the using block
                // disposes it even if Save throws.
                using (FolderCompresser compresser = new FolderCompresser(ImportExportForm.AppDataFolder))
                {
                    foreach (string folder in checkedListBox_folder.CheckedItems)
                    {
                        compresser.Add(Path.Combine(ImportExportForm.AppDataFolder, folder));
                    }
                    compresser.Save(path);
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown with its exception message, and the success message is
                // skipped.
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MSG_EXPORT_FAILURE_UNKNOWN_FMT, ex.Message));
                return;
            }
            MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_EXPORT_FINISH);
        }
    }
}
