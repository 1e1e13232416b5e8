/*
 * Shows event records in a C1FlexGrid bound to a DataTable's default view, with a filter row,
 * column sorting, display code-page switching, per-status text colours, file export, printing and
 * a recovery XML snapshot. Raw events stay in eventData as byte arrays, and each table row carries
 * a hidden index back into that list, so changing the code page re-decodes every row without
 * reloading. Sorting and filtering act on table.DefaultView, which also drives the status counts,
 * the exported rows and the printed rows. The constructor hides every inherited menu status first,
 * then recreates only the ones this window handles and wires them to local actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BaseExtensions;
using C1.Win.C1FlexGrid;
using C1FlexExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// イベント一覧ウィンドウの基底クラス（一覧・フィルタ・ソート・文字コード・保存・印刷）
    /// </summary>
    public class AbsEventWindow : AbsMonitorWindow
    {
        /// <summary>イベント色の数（状態0～4の文字色）</summary>
        public const int EVENT_COLOR_COUNT = 5;
        /// <summary>
        /// Fallback colours for status 0 to 4, used index by index when the registry read of a
        /// colour throws.
        /// </summary>
        private static readonly Color[] defaultColors = { Color.Black, Color.Red, Color.Blue, Color.Green, Color.Purple };

        protected C1FlexGrid flexGrid = new C1FlexGrid();
        protected FilterRow filterRow;
        protected DataTable table = new DataTable();
        private readonly DataColumnDefine columnDefine = new DataColumnDefine();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        /// <summary>読み込んだイベント（文字コード切替で表示し直すためバイト列のまま持つ）</summary>
        protected List<DataColumnInfo> eventData = new List<DataColumnInfo>();
        /// <summary>
        /// Colours currently applied; handed to the style form as its starting values.
        /// </summary>
        private Color[] eventColors = new Color[EVENT_COLOR_COUNT];
        /// <summary>
        /// Starts at Define.externalEncoding; change it through CurrentCodePage so the table is
        /// re-decoded.
        /// </summary>
        private int currentCodePage = Define.externalEncoding;
        /// <summary>
        /// Set by SetSelectedRow; when not null it is saved in place of the grid's current row.
        /// </summary>
        private string selectedRow;

        /// <summary>UTF-16で記録されたデータ（文字コードを切り替えない）</summary>
        protected bool IsUnicodeData { get; set; }

        /// <summary>ファイルのコメント（Unicodeテキスト保存時に書き出す）</summary>
        protected string Comment { get; set; }

        /// <summary>モジュール情報（CSV保存時のヘッダーを決める）</summary>
        protected ModuleInfo Module { get; set; }

        public AbsEventWindow()
        {
            foreach (DataColumnEx col in columnDefine.DataColumns)
            {
                table.Columns.Add(col);
            }
            // The index column is added last, which is why grid column Count - 1 is the one hidden
            // below.
            table.Columns.Add("index", typeof(int));
            flexGrid.Dock = DockStyle.Fill;
            flexGrid.Cols.Fixed = 0;
            // One fixed row; the code treats row Rows.Fixed - 1, here row 0, as the filter row
            // when editing, saving and restoring filter text.
            flexGrid.Rows.Fixed = 1;
            flexGrid.SelectionMode = SelectionModeEnum.Row;
            flexGrid.DataSource = table.DefaultView;
            flexGrid.Cols[table.Columns.Count - 1].Visible = false;
            filterRow = new FilterRow(flexGrid);
            filterRow.Visible = false;
            filterRow.OnBeforeEditFilter += filterRow_OnBeforeEditFilter;
            filterRow.OnBeginFilter += delegate { statusLabel.Text = Resources.NOW_FILTERING_DATA; };
            filterRow.OnEndFilter += delegate { UpdateStatus(); };
            // Grid column i matches columnDefine.DataColumns[i] because the columns were added in
            // that order; only AutoFilter columns are editable, and the others get a greyed copy
            // of the Filter style.
            for (int i = 0; i < columnDefine.DataColumns.Length; i++)
            {
                DataColumnEx col = columnDefine.DataColumns[i];
                flexGrid.Cols[i].AllowEditing = col.AutoFilter;
                flexGrid.Cols[i].Width = col.DataType == typeof(DateTime) ? 180 : 120;
                CellStyle style = flexGrid.Styles.Add(col.AutoFilterStyleName, flexGrid.Styles["Filter"]);
                if (!col.AutoFilter)
                {
                    style.BackColor = SystemColors.Control;
                }
                flexGrid.SetCellStyle(flexGrid.Rows.Fixed - 1, i, style);
            }
            flexGrid.BeforeEdit += flexGrid_BeforeEdit;
            flexGrid.OwnerDrawCell += flexGrid_OwnerDrawCell;

            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(statusLabel);
            Controls.Add(flexGrid);
            Controls.Add(statusStrip);
            Size = new Size(800, 400);

            // このウィンドウに無いメニュー項目（グラフ・オンライン等）は表示しない・使えない状態にする
            foreach (System.Reflection.PropertyInfo property in typeof(AbsMonitorWindow).GetProperties())
            {
                if (property.PropertyType == typeof(MenuItemStatus))
                {
                    property.SetValue(this, new MenuItemStatus { Enable = false, Visible = false, SelectedIndex = -1 }, null);
                }
            }
            // These assignments must come after the reflection loop, which would otherwise
            // overwrite them with disabled, hidden statuses.
            EventMenuItemStatus = new MenuItemStatus();
            EventFilterMenuItemStatus = NewStatus(delegate { FilterVisible = !FilterVisible; });
            EventSortMenuItemStatus = new MenuItemStatus();
            EventDatetimeSortMenuItemStatus = NewSortStatus();
            EventNoSortMenuItemStatus = NewSortStatus();
            EventNameSortMenuItemStatus = NewSortStatus();
            EventStatusSortMenuItemStatus = NewSortStatus();
            EventCommentSortMenuItemStatus = NewSortStatus();
            EventDataSortMenuItemStatus = NewSortStatus();
            EventPropertyMenuItemStatus = NewStatus(delegate { ShowStyleForm(); });
            FileSaveCsvFileMenuItemStatus = NewStatus(delegate { SaveFile(false); });
            FileSaveUnicodeTxtFileMenuItemStatus = NewStatus(delegate { SaveFile(true); });
            ViewSelectLanguageMenuItemStatus = new MenuItemStatus();
            // The numbers are Windows code pages; CurrentCodePage compares against the same values
            // to set the check marks, so both places must change together.
            ViewSelectLanguageJapaneseMenuItemStatus = NewLanguageStatus(932);
            ViewSelectLanguageSimplifiedChineseMenuItemStatus = NewLanguageStatus(CodePage.SIMPLIFIED_CHINESE_CODEPAGE);
            ViewSelectLanguageEnglishMenuItemStatus = NewLanguageStatus(1252);
            ViewSelectLanguageKoreanMenuItemStatus = NewLanguageStatus(949);
            ViewSelectLanguageTraditionalChineseMenuItemStatus = NewLanguageStatus(950);
            ViewSelectLanguageUnicode8MenuItemStatus = NewLanguageStatus(65001);
            // Printing requested through the base window is routed to this class's own preview.
            OnPrintUsersDocument += AbsEventWindow_OnPrintUsersDocument;

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Resources.CONTEXT_MENU_FILTER, null, delegate { EventFilterMenuItemStatus.Call(null); });
            ToolStripMenuItem sortMenu = new ToolStripMenuItem(Resources.CONTEXT_MENU_SORT);
            string[] sortTexts = { Resources.SORT_MENU_LOGTIME, Resources.SORT_MENU_EVENTNUM, Resources.SORT_MENU_EVENTNAME,
                                     Resources.SORT_MENU_STATUS, Resources.SORT_MENU_COMMENT, Resources.SORT_MENU_LOGDATA };
            // The six sort texts map by position to the first six data columns; name is declared
            // inside the loop so each menu item captures its own column.
            for (int i = 0; i < sortTexts.Length; i++)
            {
                string name = columnDefine.DataColumns[i].ColumnName;
                sortMenu.DropDownItems.Add(sortTexts[i], null, delegate { Sort(name); });
            }
            menu.Items.Add(sortMenu);
            menu.Items.Add(Resources.CONTEXT_MENU_PROPERTY, null, delegate { EventPropertyMenuItemStatus.Call(null); });
            flexGrid.ContextMenuStrip = menu;

            // Styles must exist before the first paint; ApplyStyle creates EventColor0 to
            // EventColor4 when they are missing.
            ApplyStyle(ReadEventColors(), ReadShowColumns());
            UpdateStatus();
        }

        private MenuItemStatus NewStatus(CallMenuItemEventHandler handler)
        {
            MenuItemStatus status = new MenuItemStatus();
            status.OnCallMenuItem += handler;
            return status;
        }

        private MenuItemStatus NewSortStatus()
        {
            // メニュー項目のTagに列名が入っている
            return NewStatus(delegate(object sender, CallMenuItemEventArgs e) { Sort(e.UserObject as string); });
        }

        private MenuItemStatus NewLanguageStatus(int codePage)
        {
            return NewStatus(delegate { CurrentCodePage = codePage; });
        }

        /// <summary>
        /// 表示に使う文字コード。変更すると一覧を表示し直す。
        /// </summary>
        public int CurrentCodePage
        {
            get { return currentCodePage; }
            set
            {
                currentCodePage = value;
                ViewSelectLanguageJapaneseMenuItemStatus.Checked = value == 932;
                ViewSelectLanguageSimplifiedChineseMenuItemStatus.Checked = value == CodePage.SIMPLIFIED_CHINESE_CODEPAGE;
                ViewSelectLanguageEnglishMenuItemStatus.Checked = value == 1252;
                ViewSelectLanguageKoreanMenuItemStatus.Checked = value == 949;
                ViewSelectLanguageTraditionalChineseMenuItemStatus.Checked = value == 950;
                ViewSelectLanguageUnicode8MenuItemStatus.Checked = value == 65001;
                // Decode ignores the code page for UTF-16 data, so the language menu is disabled
                // for it.
                ViewSelectLanguageMenuItemStatus.Enable = !IsUnicodeData;
                // Runs even when the value did not change, re-decoding every row from eventData.
                RefreshTable();
            }
        }

        /// <summary>フィルタ行の表示状態</summary>
        public bool FilterVisible
        {
            get { return filterRow.Visible; }
            set
            {
                filterRow.Visible = value;
                EventFilterMenuItemStatus.Checked = value;
                ChangeMenuItemStatus();
            }
        }

        /// <summary>
        /// イベントを一覧の末尾に加える
        /// </summary>
        protected void AddData(IEnumerable<DataColumnInfo> data)
        {
            // start marks the first new item, so only the added events become rows, each tagged
            // with its own eventData index.
            int start = eventData.Count;
            eventData.AddRange(data);
            // BeginLoadData and EndLoadData suspend notifications, index maintenance and
            // constraints during the bulk add.
            table.BeginLoadData();
            for (int i = start; i < eventData.Count; i++)
            {
                table.Rows.Add(ToRow(i));
            }
            table.EndLoadData();
            UpdateStatus();
        }

        /// <summary>一覧を空にする</summary>
        protected void ClearData()
        {
            eventData.Clear();
            table.Rows.Clear();
            UpdateStatus();
        }

        private object[] ToRow(int index)
        {
            DataColumnInfo info = eventData[index];
            // 読めなかった時刻（ファイル読込で未設定のまま）は空にして、一覧に「--/--/----」と出す
            object logTime = info.DataColumnLogTime == default(DateTime) ? (object)DBNull.Value : info.DataColumnLogTime;
            // The value order must match the table's columns, with the columnDefine columns first
            // and the index column last, which RefreshTable reads back.
            return new object[] { logTime, info.DataColumnEventNum, Decode(info.DataColumnEventName),
                info.DataColumnStaus, Decode(info.DataColumnComment), Decode(info.DataColumnReadData), info.DataColumnTemp, index };
        }

        private string Decode(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            // Trailing NUL characters are cut so zero-padded fields show only their text: bytes
            // for "ABC" followed by two zero bytes decode to "ABC".
            Encoding enc = IsUnicodeData ? Encoding.Unicode : Encoding.GetEncoding(CurrentCodePage);
            return enc.GetString(bytes).TrimEnd('\0');
        }

        /// <summary>現在の文字コードで全行の文字列を作り直す</summary>
        private void RefreshTable()
        {
            table.BeginLoadData();
            foreach (DataRow row in table.Rows)
            {
                // The hidden index survives sorting and filtering, so each row is rebuilt from its
                // own event even when the view order differs from eventData.
                row.ItemArray = ToRow((int)row["index"]);
            }
            table.EndLoadData();
        }

        /// <summary>
        /// 列で並べ替える。同じ列をもう一度選ぶと降順になる。
        /// </summary>
        public void Sort(string columnName)
        {
            // Null or empty names, such as a menu item without a column tag, do nothing.
            if (string.IsNullOrEmpty(columnName))
            {
                return;
            }
            // Only an exact "name ASC" sort toggles to descending: "eventnum ASC" becomes
            // "eventnum DESC", while "eventnum DESC" or any other column gives ascending.
            string sort = columnName + (table.DefaultView.Sort == columnName + " ASC" ? " DESC" : " ASC");
            SetSortString(sort);
        }

        /// <summary>並び順の文字列（DataView.Sort）を設定する</summary>
        public void SetSortString(string sort)
        {
            statusLabel.Text = Resources.NOW_SORTING_DATA;
            Cursor = Cursors.WaitCursor;
            // Setting DataView.Sort re-sorts at once, so the wait cursor covers the whole sort.
            table.DefaultView.Sort = sort;
            Cursor = Cursors.Default;
            // The first word is the column name; an empty sort string clears every sort check
            // mark.
            string sortColumn = sort.Split(' ')[0];
            EventDatetimeSortMenuItemStatus.Checked = sortColumn == "logtime";
            EventNoSortMenuItemStatus.Checked = sortColumn == "eventnum";
            EventNameSortMenuItemStatus.Checked = sortColumn == "eventname";
            EventStatusSortMenuItemStatus.Checked = sortColumn == "status";
            EventCommentSortMenuItemStatus.Checked = sortColumn == "comment";
            EventDataSortMenuItemStatus.Checked = sortColumn == "logdata";
            UpdateStatus();
            ChangeMenuItemStatus();
        }

        /// <summary>列のフィルタ文字列を設定する</summary>
        public void SetFilterString(string columnName, string filter)
        {
            int col = table.Columns.IndexOf(columnName);
            // Unknown names give -1 and non-string columns are skipped, so only text filters are
            // set.
            if (0 <= col && table.Columns[col].DataType == typeof(string))
            {
                flexGrid[flexGrid.Rows.Fixed - 1, col] = filter;
                filterRow.Visible = filterRow.Visible;
            }
        }

        /// <summary>フィルタ行の表示状態を文字列（"True"/"False"）で設定する</summary>
        public void SetFilterVisibleString(string visible)
        {
            // Convert.ToBoolean accepts "True" and "False" in any case, returns false for null and
            // throws FormatException for other text.
            FilterVisible = Convert.ToBoolean(visible);
        }

        /// <summary>
        /// 復元された選択行（先頭行を特定する一時的な値で、グリッドにもスクロールにも影響しない）
        /// </summary>
        public void SetSelectedRow(string row)
        {
            selectedRow = row;
        }

        private void UpdateStatus()
        {
            // Shows the number of rows that pass the filter next to the total number of rows in
            // the table.
            statusLabel.Text = StatusText + string.Format(Resources.DATA_COUNTER_FORMAT, Text, table.DefaultView.Count, table.Rows.Count);
        }

        /// <summary>ステータスバーに表示する状態</summary>
        protected virtual string StatusText
        {
            get { return Resources.OfflineStatus; }
        }

        private void filterRow_OnBeforeEditFilter(object sender, FilterRow.FilterEventArgs e)
        {
            // A filter edit started while filtering is still running is refused with a message.
            if (filterRow.IsBusy)
            {
                MessageUtil.ShowInformationMessage(this, Resources.MESSAGE_FILTER_IS_BUSY);
                e.IsCancel = true;
            }
        }

        private void flexGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            // 編集できるのはフィルタ行だけ
            e.Cancel = e.Row != flexGrid.Rows.Fixed - 1;
        }

        private void flexGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Fixed rows keep their own styles.
            if (e.Row < flexGrid.Rows.Fixed)
            {
                return;
            }
            int status;
            // A status cell that is not a number leaves status at 0, and values outside 0 to 4
            // also fall back to EventColor0, so "3" uses EventColor3 and "7" uses EventColor0.
            int.TryParse(flexGrid[e.Row, table.Columns.IndexOf("status")] as string, out status);
            CellStyle style = flexGrid.Styles["EventColor" + (0 <= status && status < EVENT_COLOR_COUNT ? status : 0)];
            if (style != null)
            {
                e.Style = style;
            }
        }

        #region イベント色・表示列

        private static Color[] ReadEventColors()
        {
            Color[] colors = new Color[EVENT_COLOR_COUNT];
            for (int i = 0; i < colors.Length; i++)
            {
                try
                {
                    // A failed read for one colour uses that index's default without affecting the
                    // others.
                    colors[i] = RegistoryAccessor.GetEventColor(i);
                }
                catch
                {
                    colors[i] = defaultColors[i];
                }
            }
            return colors;
        }

        private bool[] ReadShowColumns()
        {
            bool[] show = new bool[columnDefine.DataColumns.Length];
            for (int i = 0; i < show.Length; i++)
            {
                try
                {
                    show[i] = RegistoryAccessor.GetColumnShowParam(i);
                }
                catch
                {
                    // Columns whose visibility cannot be read are shown.
                    show[i] = true;
                }
            }
            return show;
        }

        private void ApplyStyle(Color[] colors, bool[] showColumns)
        {
            eventColors = colors;
            for (int i = 0; i < colors.Length; i++)
            {
                // Reuses an existing EventColor style or creates one from Normal, so both the
                // first call from the constructor and later calls from the style form work.
                CellStyle style = flexGrid.Styles["EventColor" + i] ?? flexGrid.Styles.Add("EventColor" + i, flexGrid.Styles.Normal);
                style.ForeColor = colors[i];
            }
            for (int i = 0; i < showColumns.Length; i++)
            {
                // showColumns covers only the data columns, so the hidden index column is never
                // made visible here.
                flexGrid.Cols[i].Visible = showColumns[i];
            }
            // Repaints so owner drawing picks up the new colours.
            flexGrid.Invalidate();
        }

        /// <summary>イベントのプロパティ（色・表示列）を表示する</summary>
        private void ShowStyleForm()
        {
            string[] captions = new string[columnDefine.DataColumns.Length];
            bool[] show = new bool[captions.Length];
            for (int i = 0; i < captions.Length; i++)
            {
                captions[i] = columnDefine.DataColumns[i].Caption;
                show[i] = flexGrid.Cols[i].Visible;
            }
            // OnApply stores colours and column visibility in the registry before applying them,
            // so windows created later read the same settings.
            using (EventStyleForm form = new EventStyleForm(eventColors, captions, show))
            {
                form.OnApply += delegate(object sender, EventStyleForm.ApplyEventArgs e)
                {
                    for (int i = 0; i < e.Colors.Length; i++)
                    {
                        RegistoryAccessor.SetEventColor(i, e.Colors[i]);
                    }
                    for (int i = 0; i < e.ShowColumns.Length; i++)
                    {
                        RegistoryAccessor.SetColumnShowParam(i, e.ShowColumns[i]);
                    }
                    ApplyStyle(e.Colors, e.ShowColumns);
                };
                form.ShowDialog(this);
            }
        }

        #endregion

        #region 復元

        /// <summary>
        /// お気に入り・最近使ったウィンドウに保存する書式（event要素：位置・選択行・並び順・フィルタ）
        /// </summary>
        public override XmlDocument GetRecoveryFormat()
        {
            // Builds one event element: the codepage attribute, the subclass attributes, then the
            // position, grid, sort, cols and filter children.
            XmlDocument document = new XmlDocument();
            XmlElement eventNode = document.CreateElement("event");
            document.AppendChild(eventNode);
            eventNode.SetAttribute("codepage", CurrentCodePage.ToString());
            WriteRecoveryFormat(eventNode);
            // When minimized or maximized, RestoreBounds gives the normal-state rectangle, so the
            // saved size is that of the normal window.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            XmlElement position = AppendElement(eventNode, "position");
            position.SetAttribute("x", bounds.X.ToString());
            position.SetAttribute("y", bounds.Y.ToString());
            position.SetAttribute("width", bounds.Width.ToString());
            position.SetAttribute("height", bounds.Height.ToString());
            // A row set by SetSelectedRow takes precedence over the grid's current row.
            AppendElement(eventNode, "grid").SetAttribute("selected", selectedRow ?? flexGrid.Row.ToString());
            AppendElement(eventNode, "sort").SetAttribute("value", table.DefaultView.Sort);
            XmlElement cols = AppendElement(eventNode, "cols");
            // Filter texts are written as Base64 of their bytes in Define.internalEncoding, so
            // reading them back needs the same encoding.
            Common.Xml.Base64Util base64 = new Common.Xml.Base64Util(Define.internalEncoding);
            for (int i = 0; i < columnDefine.DataColumns.Length; i++)
            {
                string filter = flexGrid[flexGrid.Rows.Fixed - 1, i] as string;
                // Only columns with a non-empty filter produce a col element.
                if (!string.IsNullOrEmpty(filter))
                {
                    XmlElement col = AppendElement(cols, "col");
                    col.SetAttribute("name", columnDefine.DataColumns[i].ColumnName);
                    col.SetAttribute("filter", base64.Encode(filter));
                }
            }
            AppendElement(eventNode, "filter").SetAttribute("visible", FilterVisible.ToString());
            return document;
        }

        /// <summary>ウィンドウの種類ごとの属性・ファイルの場所を書き込む</summary>
        protected virtual void WriteRecoveryFormat(XmlElement eventNode)
        {
        }

        protected static XmlElement AppendElement(XmlNode parent, string name)
        {
            // The parent must belong to a document; an XmlDocument has a null OwnerDocument, so
            // pass an element.
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }

        #endregion

        #region 保存・印刷

        /// <summary>表示中の行の文字列（表示順、列はファイルの順）</summary>
        private IEnumerable<string[]> ShownRows(string dateTimeFormat)
        {
            // Walks DefaultView, so only rows that pass the filter are written, in the current
            // sort order.
            foreach (DataRowView row in table.DefaultView)
            {
                // 時刻の無い行は、トレンドの保存と同じく数字を「*」にして書く（開き直すと再び読めない時刻になる）
                string logTime = row["logtime"] is DateTime ? ((DateTime)row["logtime"]).ToString(dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture)
                    : System.Text.RegularExpressions.Regex.Replace(dateTimeFormat, "[a-zA-Z]", "*");
                yield return new string[] { logTime, row["eventnum"] as string,
                    row["eventname"] as string, row["status"] as string, row["comment"] as string, row["logdata"] as string };
            }
        }

        /// <summary>
        /// 表示中のイベントをCSVファイル、またはUnicodeテキストファイルに保存する
        /// </summary>
        protected void SaveFile(bool isUnicode)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = isUnicode ? Properties.Resources.VIEWER_TXT_FILE_FILTER : Properties.Resources.VIEWER_CSV_FILE_FILTER;
                // Cancelling the dialog writes nothing.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                WriteFile(dialog.FileName, isUnicode);
            }
        }

        /// <summary>表示中のイベントをイベントファイルの形式で書き出す</summary>
        public void WriteFile(string path, bool isUnicode)
        {
            // Text export is UTF-16; CSV uses the display code page, or Define.externalEncoding
            // when the source data is UTF-16 and the display code page does not apply.
            Encoding enc = isUnicode ? Encoding.Unicode : Encoding.GetEncoding(IsUnicodeData ? Define.externalEncoding : CurrentCodePage);
            using (StreamWriter writer = new StreamWriter(path, false, enc))
            {
                if (isUnicode)
                {
                    // The comment line is written only for Unicode text and only when Comment is
                    // non-empty, and the first header line differs to match.
                    bool hasComment = !string.IsNullOrEmpty(Comment);
                    writer.WriteLine(hasComment ? Definition.DefaultLineFileHeaderCommentRDLUnicode : Definition.DefaultLineFileHeaderRDLUnicode);
                    if (hasComment)
                    {
                        writer.WriteLine(Comment);
                    }
                    writer.WriteLine(Definition.DefualtLineDataFormatUnicode);
                    writer.WriteLine(Definition.DefaultLineDataHeaderUnicode);
                    foreach (string[] row in ShownRows(Definition.DefaultDateTimeFormatUnicode))
                    {
                        writer.WriteLine(string.Join("\t", row));
                    }
                }
                else
                {
                    // A null Module falls through to the default CSV header; RDL and NZ2DL modules
                    // get their own headers.
                    string type = Module == null ? string.Empty : Module.Type;
                    writer.WriteLine(type == ModuleInfoManagement.TYPE_RDL ? Definition.DefaultLineFileHeaderRDL
                        : type == ModuleInfoManagement.TYPE_NZ2DL ? Definition.DefaultLineFileHeader_nz : Definition.DefaultLineFileHeader);
                    writer.WriteLine(Definition.DefualtLineDataFormat);
                    writer.WriteLine(Definition.DefaultLineDataHeader);
                    foreach (string[] row in ShownRows(Definition.DefaultDateTimeFormat))
                    {
                        writer.WriteLine(string.Join(",", row));
                    }
                }
            }
        }

        /// <summary>
        /// 印刷：表示中の列と行を印刷プレビューに出す（プレビューから印刷する）
        /// </summary>
        private void AbsEventWindow_OnPrintUsersDocument(object sender, UsersPrintEventArgs e)
        {
            // Cancels the base print handling and shows a preview of this window's own document
            // instead.
            e.IsCancel = true;
            using (PrintDocument document = CreatePrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.ShowDialog(this);
            }
        }

        /// <summary>表示中の列と行を表にして印刷する文書</summary>
        public PrintDocument CreatePrintDocument()
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = Text;
            int next = 0;
            // next is reset on each BeginPrint, so printing again from the preview starts from the
            // top row.
            document.BeginPrint += delegate { next = flexGrid.Rows.Fixed - 1; };
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                Font font = flexGrid.Font;
                float y = e.MarginBounds.Top;
                int lineHeight = font.Height + 2;
                e.Graphics.DrawString(Text, font, Brushes.Black, e.MarginBounds.Left, y);
                y += lineHeight * 2;
                // 1行目はヘッダー、以降はデータ行（フィルタ行は印刷しない）
                for (int r = next; r < flexGrid.Rows.Count; r++, next++)
                {
                    // A row that does not fit leaves next pointing at it, so the next page starts
                    // with that row; the for header advances r and next together after each
                    // printed row.
                    if (y + lineHeight > e.MarginBounds.Bottom)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    // The last fixed row is printed from row 0; data rows come from the grid, so
                    // they follow the current filter and sort.
                    int row = r == flexGrid.Rows.Fixed - 1 ? 0 : r;
                    float x = e.MarginBounds.Left;
                    for (int c = 0; c < columnDefine.DataColumns.Length; c++)
                    {
                        // Hidden columns are skipped and take no width.
                        if (!flexGrid.Cols[c].Visible)
                        {
                            continue;
                        }
                        object value = flexGrid[row, c];
                        // Dates print with milliseconds, an empty cell in a DateTime column prints
                        // the invalid-date text, and anything else uses the grid's display text.
                        string text = value is DateTime ? Common.DateUtil.MakeDateTimeStringWithMillisecond((DateTime)value)
                            : value == null && flexGrid.Cols[c].DataType == typeof(DateTime) ? Common.DateUtil.InvalidDateTimeStringWithMillisecond : flexGrid.GetDataDisplay(row, c);
                        RectangleF rc = new RectangleF(x, y, flexGrid.Cols[c].Width, lineHeight);
                        e.Graphics.DrawString(text, font, Brushes.Black, rc);
                        x += flexGrid.Cols[c].Width;
                    }
                    y += lineHeight;
                }
                // Reaching the last row ends the print job.
                e.HasMorePages = false;
            };
            return document;
        }

        #endregion
    }
}
