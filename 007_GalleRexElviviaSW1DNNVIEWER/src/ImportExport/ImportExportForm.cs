/*
 * Runs a wizard that first lists the available importers and exporters as radio buttons, then
 * steps through the pages of the chosen one and finally performs it. The form keeps the chosen
 * IImporterExporter in current and its page in pageIndex. ShowPage swaps that page's header and
 * body into two fixed panels. UpdateButtons derives the Back, Next and Finish state from current,
 * pageIndex and the handler's NextMovable, and runs again whenever a handler raises
 * NextMovalbeChanged. The static Create helpers build page controls that the handlers own and
 * reuse while the user moves back and forth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.ImportExport
{
    /// <summary>
    /// インポート・エクスポートのウィザード（機能を選び、その機能のページを進めて実行する）
    /// </summary>
    public class ImportExportForm : Form
    {
        /// <summary>
        /// The order here sets the order of the radio buttons, and the first entry starts checked.
        /// </summary>
        private readonly IImporterExporter[] importerExporters = { new ViewSettingImporter(), new ViewSettingExporter() };
        private readonly RadioButton[] radioButtons;
        private readonly Panel panel_header = new Panel { Dock = DockStyle.Top, Height = 56 };
        private readonly Panel panel_body = new Panel { Dock = DockStyle.Fill, Padding = new Padding(12) };
        private readonly Button button_back = new Button { Text = Resources.VIEWER_WIZARD_BACK };
        private readonly Button button_next = new Button { Text = Resources.VIEWER_WIZARD_NEXT };
        private readonly Control topHeader;
        private readonly Control topBody;

        /// <summary>
        /// 選択された機能（機能選択ページではnull）
        /// </summary>
        private IImporterExporter current;

        /// <summary>
        /// 選択された機能の表示中のページ
        /// </summary>
        private int pageIndex;

        /// <summary>
        /// インポート・エクスポートするフォルダ（アプリケーションデータフォルダ）
        /// </summary>
        internal static string AppDataFolder
        {
            // No separator is inserted, so the result is the local application data path followed
            // directly by Define.APP_DATA_FOLDER; the importer and exporter both work beneath it.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Define.APP_DATA_FOLDER; }
        }

        public ImportExportForm()
        {
            Text = Resources.VIEWER_IMPORT_EXPORT_TOP_CAPTION;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 340);
            Button button_cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel panel_button = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow, Cancel sits at the far right, and the buttons appear on
            // screen as Back, Next, Cancel.
            panel_button.Controls.AddRange(new Control[] { button_cancel, button_next, button_back });
            // panel_body comes first in the collection, so it is docked last and fills the space
            // that the header and button panels leave.
            Controls.AddRange(new Control[] { panel_body, panel_header, panel_button });
            CancelButton = button_cancel;
            button_back.Click += button_back_Click;
            button_next.Click += button_next_Click;

            topHeader = CreateHeader(Resources.VIEWER_IMPORT_EXPORT_TOP_CAPTION, Resources.VIEWER_IMPORT_EXPORT_TOP_DESCRIPTION);
            FlowLayoutPanel list = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown };
            radioButtons = new RadioButton[importerExporters.Length];
            for (int i = 0; i < importerExporters.Length; i++)
            {
                radioButtons[i] = new RadioButton { Text = importerExporters[i].Title, AutoSize = true, Checked = i == 0 };
                list.Controls.Add(radioButtons[i]);
                list.Controls.Add(new Label { Text = importerExporters[i].Description, AutoSize = true, Padding = new Padding(16, 0, 0, 8) });
                // A change from any handler re-runs UpdateButtons, which reads only current, so
                // events from a handler that is not active change nothing.
                importerExporters[i].NextMovalbeChanged += delegate { UpdateButtons(); };
            }
            topBody = list;
            // Starts on the selection page, because current is still null.
            ShowPage();
        }

        /// <summary>
        /// ウィザードヘッダー（見出しと説明）を作る
        /// </summary>
        internal static Control CreateHeader(string caption, string description)
        {
            Panel panel = new Panel { BackColor = SystemColors.Window };
            panel.Controls.Add(new Label { Text = description, Dock = DockStyle.Fill, Padding = new Padding(24, 0, 0, 0) });
            // The Fill description is added first and the Top caption second, so the caption docks
            // at the top and the description fills the area below it.
            panel.Controls.Add(new Label { Text = caption, Dock = DockStyle.Top, Padding = new Padding(8, 8, 0, 0), Height = 26, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) });
            return panel;
        }

        /// <summary>
        /// 説明とファイルパスの入力欄、参照ボタンのページを作る
        /// </summary>
        internal static Control CreateFileBody(string description, TextBox textBox, FileDialog dialog)
        {
            Panel panel = new Panel();
            Button button = new Button { Text = "...", Bounds = new Rectangle(412, 24, 40, 23) };
            textBox.SetBounds(0, 25, 406, 20);
            button.Click += delegate
            {
                // Writing the chosen path into the text box raises TextChanged, which the owning
                // handler forwards as NextMovalbeChanged to refresh Next.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = dialog.FileName;
                }
            };
            panel.Controls.AddRange(new Control[] { new Label { Text = description, AutoSize = true }, textBox, button });
            return panel;
        }

        /// <summary>
        /// 説明とフォルダ選択リストのページを作る
        /// </summary>
        internal static Control CreateListBody(string description, CheckedListBox listBox)
        {
            Panel panel = new Panel();
            listBox.Dock = DockStyle.Fill;
            listBox.CheckOnClick = true;
            panel.Controls.Add(listBox);
            panel.Controls.Add(new Label { Text = description, Dock = DockStyle.Top });
            return panel;
        }

        private void ShowPage()
        {
            // The selection page uses the shared topHeader and topBody. Otherwise the current
            // handler supplies the controls for pageIndex, and its GetBodyPage may refresh their
            // content as a side effect.
            Control header = current == null ? topHeader : current.GetHeaderPage(pageIndex);
            Control body = current == null ? topBody : current.GetBodyPage(pageIndex);
            header.Dock = body.Dock = DockStyle.Fill;
            panel_header.Controls.Clear();
            panel_body.Controls.Clear();
            panel_header.Controls.Add(header);
            panel_body.Controls.Add(body);
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            button_back.Enabled = current != null;
            button_next.Enabled = current == null || current.NextMovable;
            // Next reads Finish on the last page: with PageSize 2, pageIndex 1 shows Finish.
            button_next.Text = current != null && pageIndex == current.PageSize - 1 ? Resources.VIEWER_WIZARD_FINISH : Resources.VIEWER_WIZARD_NEXT;
        }

        private void button_back_Click(object sender, EventArgs e)
        {
            // The handler is told before the index changes. Going back from page 0 clears current
            // and returns to the selection page.
            current.MoveBack(this, pageIndex);
            if (pageIndex == 0)
            {
                current = null;
            }
            else
            {
                pageIndex--;
            }
            ShowPage();
        }

        private void button_next_Click(object sender, EventArgs e)
        {
            if (current == null)
            {
                // Picks the handler at the index of the checked radio button; the first one is
                // checked initially.
                current = importerExporters[Array.FindIndex(radioButtons, radioButton => radioButton.Checked)];
                pageIndex = 0;
            }
            else if (pageIndex < current.PageSize - 1)
            {
                // MoveNext runs before the index advances, so it sees the page being left; the
                // importer extracts its archive at this step.
                current.MoveNext(this, pageIndex);
                pageIndex++;
            }
            else
            {
                // The handler reports its own outcome through messages, and the wizard then closes
                // with OK.
                current.DoImportExport(this);
                DialogResult = DialogResult.OK;
                return;
            }
            ShowPage();
        }
    }
}
