/*
 * Shows a folder listing from a unit or CPU memory card and passes the chosen files to a
 * caller-supplied open callback. Listing and opening go through the lookupFile and openFile
 * functions. The public constructor builds them from delegates, and subclasses replace them with
 * their own adapters. ShowFolder is the one place that fetches a listing, clamps the path to the
 * card root and commits the new address. It runs first when the form is shown, then on Up, when a
 * single folder is opened, and on subclass triggers. A successful open sets DialogResult to OK,
 * which closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ユニットやCPUのメモリカード上のファイルを一覧表示し、選んだファイルを開く（受信する）ダイアログです。
    /// 一覧の取得と受信は渡されたデリゲートが行います。フォルダはダブルクリックで開き、[上へ]で戻ります。
    /// 他のユニットのダイアログは一覧をこのクラスのファイル情報に置き換えて使います。
    /// </summary>
    public class FileBrowseForm : Form
    {
        public delegate bool OpenFileDelegate(Control owner, string dirName, UnitFileInfo[] fileInfos);
        public delegate UnitFileInfo[] LookupFileDelegate(Control owner, string dirName, out bool error);
        public delegate bool GetInstallableMemoryCardTypeDelegate(out Define.MEMORY_CARD_TYPE memoryCardType);

        /// <summary>一覧の取得（フォルダ名 → ファイル情報）</summary>
        protected Func<string, UnitFileInfo[]> lookupFile;
        /// <summary>選んだファイルを開く（フォルダ名, ファイル情報 → 成否）</summary>
        protected Func<string, UnitFileInfo[], bool> openFile;

        /// <summary>
        /// Called on every ShowFolder call to get the card type that decides the root path.
        /// </summary>
        private readonly GetInstallableMemoryCardTypeDelegate getInstallableMemoryCardType;
        private readonly Label destinationLabel = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(4) };
        private readonly TextBox addressTextBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Button upButton = new Button { Text = "Up", Dock = DockStyle.Right };
        private readonly ListView listView = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
        private readonly Button openButton = new Button { AutoSize = true };
        private readonly FileListViewColumnSorter sorter = new FileListViewColumnSorter();
        /// <summary>
        /// The folder currently listed. Only ShowFolder updates it after a successful lookup,
        /// though Address can preset it before the form is shown.
        /// </summary>
        private string address = string.Empty;

        public string Destination
        {
            get { return destinationLabel.Text; }
            set { destinationLabel.Text = value; }
        }

        /// <summary>表示するフォルダ（"/CF/LOGGING" など）</summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public bool MultiSelect
        {
            get { return listView.MultiSelect; }
            set { listView.MultiSelect = value; }
        }

        public string OpenButtonText
        {
            get { return openButton.Text; }
            set { openButton.Text = value; }
        }

        public FileBrowseForm(OpenFileDelegate openFile, LookupFileDelegate lookupFile,
            GetInstallableMemoryCardTypeDelegate getInstallableMemoryCardType, Define.LOGGING_OBJECT selectObject)
            : this(getInstallableMemoryCardType)
        {
            // The delegate's error flag is dropped; a null result alone tells ShowFolder to keep
            // the current folder.
            this.lookupFile = dirName => { bool error; return lookupFile(this, dirName, out error); };
            this.openFile = (dirName, fileInfos) => openFile(this, dirName, fileInfos);
        }

        /// <summary>
        /// Builds the controls without any file callbacks. A derived constructor must assign
        /// lookupFile and openFile before the form is shown, since OnShown lists the folder at
        /// once.
        /// </summary>
        protected FileBrowseForm(GetInstallableMemoryCardTypeDelegate getInstallableMemoryCardType)
        {
            this.getInstallableMemoryCardType = getInstallableMemoryCardType;
            Text = Resources.VIEWER_FILE_BROWSE_FORM_TITLE;
            Size = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            listView.Columns.Add("Name", 240);
            listView.Columns.Add("Size", 100, HorizontalAlignment.Right);
            listView.Columns.Add("Date Modified", 160);
            listView.ColumnClick += ListView_ColumnClick;
            listView.DoubleClick += (s, e) => OpenSelected();
            sorter.Order = SortOrder.Ascending;
            listView.ListViewItemSorter = sorter;
            // Cuts off the last segment, so "/CF/LOGGING" becomes "/CF". With no slash left the
            // path becomes "", and ShowFolder raises it back to the root.
            upButton.Click += (s, e) => ShowFolder(address.Substring(0, Math.Max(address.LastIndexOf('/'), 0)));
            openButton.Click += (s, e) => OpenSelected();
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            CancelButton = cancelButton;

            Panel addressPanel = new Panel { Dock = DockStyle.Top, Height = 26, Padding = new Padding(4, 2, 4, 2) };
            addressPanel.Controls.Add(addressTextBox);
            addressPanel.Controls.Add(upButton);
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(4) };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(openButton);
            Controls.Add(listView);
            Controls.Add(addressPanel);
            Controls.Add(destinationLabel);
            Controls.Add(buttons);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ShowFolder(address);
        }

        /// <summary>
        /// メモリカードのルート（"/CF" など）。それより上へは戻りません。
        /// </summary>
        private string GetRoot()
        {
            Define.MEMORY_CARD_TYPE memoryCardType;
            // The root is "/" plus the card type's enum name, or empty when no card type is
            // reported, in which case no path is clamped.
            return getInstallableMemoryCardType(out memoryCardType) ? "/" + memoryCardType : string.Empty;
        }

        protected void ShowFolder(string dirName)
        {
            string root = GetRoot();
            // Trailing slashes are removed so that "/CF/" and "/CF" compare alike. A path shorter
            // than the root is replaced by the root, judged by length alone.
            dirName = dirName.TrimEnd('/');
            if (dirName.Length < root.Length)
            {
                dirName = root;
            }
            UnitFileInfo[] fileInfos;
            Cursor = Cursors.WaitCursor;
            try
            {
                // A thrown exception shows its message, and a null result returns silently. In
                // both cases the address, text box and list keep the previous folder.
                fileInfos = lookupFile(dirName);
            }
            catch (Exception ex)
            {
                MessageUtil.ShowInformationMessage(this, ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (fileInfos == null)
            {
                return;
            }
            address = dirName;
            addressTextBox.Text = dirName;
            // Up is disabled at the root, for example at "/CF" when the root is "/CF".
            upButton.Enabled = dirName.Length > root.Length;
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (UnitFileInfo fileInfo in fileInfos)
            {
                // Folders show an empty Size cell. Tag keeps the file info so that OpenSelected
                // can read it back.
                bool isDirectory = (fileInfo.Attributes & UnitFileAttributes.Directory) != 0;
                ListViewItem item = new ListViewItem(new string[] {
                    fileInfo.Name, isDirectory ? string.Empty : fileInfo.Length.ToString("#,0"), fileInfo.LastWriteTime.ToString("G") });
                item.Tag = fileInfo;
                listView.Items.Add(item);
            }
            listView.EndUpdate();
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column again flips ascending to descending, and any other column
            // starts ascending. Order is computed before Column changes, so the comparison uses
            // the old column.
            sorter.Order = sorter.Column == e.Column && sorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            sorter.Column = e.Column;
            listView.Sort();
        }

        /// <summary>
        /// 選んだのがフォルダ1つならそのフォルダを開き、ファイルなら開く処理に渡します。成功すると閉じます。
        /// </summary>
        private void OpenSelected()
        {
            List<UnitFileInfo> fileInfos = new List<UnitFileInfo>();
            foreach (ListViewItem item in listView.SelectedItems)
            {
                fileInfos.Add((UnitFileInfo)item.Tag);
            }
            // A single selected folder is entered instead of opened. With several items selected,
            // folders are dropped and only files go to openFile.
            if (fileInfos.Count == 1 && (fileInfos[0].Attributes & UnitFileAttributes.Directory) != 0)
            {
                ShowFolder(address + "/" + fileInfos[0].Name);
                return;
            }
            fileInfos.RemoveAll(f => (f.Attributes & UnitFileAttributes.Directory) != 0);
            // Nothing happens when no files remain or openFile returns false, so the dialog stays
            // open.
            if (fileInfos.Count > 0 && openFile(address, fileInfos.ToArray()))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
