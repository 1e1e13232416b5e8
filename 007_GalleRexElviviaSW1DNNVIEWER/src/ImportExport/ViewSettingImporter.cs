/*
 * Imports settings from an archive made by the exporter, in two wizard pages. Page 0 takes the
 * archive path. Leaving it extracts the archive into a new, randomly named temporary folder and
 * lists that folder's top-level folders, all checked. Finishing copies each checked folder over
 * the folder of the same name in the application data folder, then deletes the temporary folder.
 * extractFolder carries the location from MoveNext to DoImportExport, so MoveNext must run first.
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
    /// 設定のインポート（エクスポートしたファイルを展開し、選ばれたフォルダをアプリケーションデータフォルダに上書きする）
    /// </summary>
    public class ViewSettingImporter : IImporterExporter
    {
        public event EventHandler NextMovalbeChanged;

        private readonly TextBox textBox_path = new TextBox();
        private readonly CheckedListBox checkedListBox_folder = new CheckedListBox();
        private readonly Control[] headers = {
            ImportExportForm.CreateHeader(Resources.VIEWER_IMPORT_VIEW_SETTING_HEADER_0_CAPTION, Resources.VIEWER_IMPORT_VIEW_SETTING_HEADER_0_DESCRIPTION),
            ImportExportForm.CreateHeader(Resources.VIEWER_IMPORT_VIEW_SETTING_HEADER_1_CAPTION, string.Empty) };
        private readonly Control[] bodies;
        private int pageIndex;

        /// <summary>
        /// ファイルを展開した一時フォルダ
        /// </summary>
        private string extractFolder;

        public ViewSettingImporter()
        {
            bodies = new Control[] {
                ImportExportForm.CreateFileBody(string.Empty, textBox_path, new OpenFileDialog { Filter = Resources.VIEWER_ALL_FILE_FILTER }),
                ImportExportForm.CreateListBody(Resources.VIEWER_IMPORT_VIEW_SETTING_BODY_1_DESCRIPTION, checkedListBox_folder) };
            textBox_path.TextChanged += delegate { NextMovalbeChanged?.Invoke(this, EventArgs.Empty); };
        }

        public string Title { get { return Resources.VIEWER_IMPORT_VIEW_SETTING_TITLE; } }

        public string Description { get { return Resources.VIEWER_IMPORT_VIEW_SETTING_DESCRIPTION; } }

        public int PageSize { get { return bodies.Length; } }

        /// <summary>
        /// On page 0, Next needs a path. On page 1, Finish needs at least one listed folder, so a
        /// failed extraction, which leaves the list empty, keeps Finish disabled.
        /// </summary>
        public bool NextMovable { get { return pageIndex == 0 ? textBox_path.Text.Length > 0 : checkedListBox_folder.Items.Count > 0; } }

        public Control GetHeaderPage(int pageIndex)
        {
            return headers[pageIndex];
        }

        public Control GetBodyPage(int pageIndex)
        {
            this.pageIndex = pageIndex;
            return bodies[pageIndex];
        }

        public void MoveBack(object sender, int pageIndex)
        {
        }

        /// <summary>
        /// ファイルを一時フォルダに展開し、その中のフォルダを一覧にする（すべて選択）
        /// </summary>
        public void MoveNext(object sender, int pageIndex)
        {
            Control owner = sender as Control;
            checkedListBox_folder.Items.Clear();
            // GetRandomFileName gives a random name, so each extraction gets its own new folder
            // under the temp path.
            extractFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // The decompresser is given extractFolder as its root before it reads the archive
                // and decompresses.
                FolderDecompresser decompresser = new FolderDecompresser { RootPath = extractFolder };
                decompresser.Read(textBox_path.Text);
                decompresser.Decompress();
                foreach (string folder in Directory.GetDirectories(extractFolder))
                {
                    checkedListBox_folder.Items.Add(Path.GetFileName(folder), true);
                }
            }
            catch (FileNotFoundException)
            {
                // Errors are shown but not rethrown, so the wizard still moves to page 1, where
                // the empty list keeps Finish disabled.
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MSG_IMPORT_FAILURE_NOT_FOUND_FMT, textBox_path.Text));
            }
            catch (UnauthorizedAccessException)
            {
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MSG_IMPORT_FAILURE_UNAUTHORIZED_ACCESS_FMT, textBox_path.Text));
            }
            catch (Exception)
            {
                // Any other exception is reported as a broken file, naming the input path.
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MSG_FILE_IS_BROKEN, textBox_path.Text));
            }
        }

        public void DoImportExport(object sender)
        {
            Control owner = sender as Control;
            try
            {
                foreach (string folder in checkedListBox_folder.CheckedItems)
                {
                    // Only checked folders are copied, each into a folder of the same name in the
                    // data folder.
                    CopyFolder(Path.Combine(extractFolder, folder), Path.Combine(ImportExportForm.AppDataFolder, folder));
                }
                // The temporary folder is removed only after every copy has succeeded.
                Directory.Delete(extractFolder, true);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only access errors are caught here, and the message shows the exception text
                // rather than the path.
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MSG_IMPORT_FAILURE_UNAUTHORIZED_ACCESS_FMT, ex.Message));
                return;
            }
            MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_IMPORT_FINISH);
        }

        /// <summary>
        /// フォルダの中身を上書きでコピーする
        /// </summary>
        private static void CopyFolder(string source, string destination)
        {
            // CreateDirectory does nothing if the destination already exists, so contents merge:
            // files with the same name are replaced and the other files stay.
            Directory.CreateDirectory(destination);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                // Recurses so that nested folders are copied at every depth.
                CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)));
            }
        }
    }
}
