/*
 * Exercises the historical event window from file bytes to screen, print and saved state. Each
 * test writes a small event file into its own temp folder. Open hands the bytes to the first of
 * the CSV, TSV and binary accessors whose IsMatch accepts them. The window's private data table
 * and grid are then read through reflection. The static constructor sets the default encoding and
 * fills the module list once, before any test opens a file. Column reads the table's DefaultView,
 * so it follows the window's current sort and filter, while Table(window).Rows keeps file order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007's historical event window, fed as the file accessors feed it when a file is opened.
    public class Part007EventTests
    {
        /// <summary>
        /// Three events stored out of order (numbers 2, 1, 3 at seconds 05, 01, 03), so file order,
        /// time order and number order all differ. The last event has an empty VALUES field. Later
        /// tests edit the first line's fields to vary the header.
        /// </summary>
        const string CsvText = "[EVENT],1,2,3,4\r\n" +
            "DATETIME[YYYY/MM/DD hh:mm:ss,us],SHORT[DEC.0],STRING[64],SHORT[DEC.0],STRING[64],STRING[4623]\r\n" +
            "TIME,usec,NUMBER,EVENT,STATUS,COMMENT,VALUES\r\n" +
            "2024/01/02 10:00:05,000123,2,Pump stop,0,Line A,D0=5\r\n" +
            "2024/01/02 10:00:01,500000,1,Pump start,1,Line B,D0=7\r\n" +
            "2024/01/02 10:00:03,000000,3,Alarm,2,Line A,\r\n";

        /// <summary>
        /// The static constructor runs once for the class, although xUnit creates a new instance
        /// for every test. If it throws, every test here fails with a type initialisation error.
        /// </summary>
        static Part007EventTests()
        {
            // As Program.Main: the default encoding and the module list (read here from the test's
            // folder: ModuleInfoManagement.Load reads the program's folder).
            EncodingUtil.DefaultEncoding = Encoding.GetEncoding(932);
            // Entries are appended straight into the private static list, so anything already in
            // it stays and is not replaced.
            System.Collections.IList list = (System.Collections.IList)typeof(ModuleInfoManagement)
                .GetField("histricalList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            // The ModuleInfo folder with the en-US file must sit beside the test assembly, or Load
            // throws here.
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModuleInfo", "ModuleInfo_en-US.xml"));
            // Each node with the historical node name becomes one ModuleInfo entry.
            foreach (System.Xml.XmlNode node in document.DocumentElement.SelectNodes(ModuleInfoManagement.NODENAME_HISTRICAL))
            {
                list.Add(new ModuleInfo(node));
            }
        }

        static string TempFile(string name, byte[] data)
        {
            // A random folder per call keeps same-named files such as EV.csv from different tests
            // apart. Tests also use that folder to hold sibling files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        // Opens the file as MainFrameController does: the accessor that matches reads it and its window lists it.
        static HistoricalEventWindow Open(string path)
        {
            // The accessor is chosen from the file's content, not its extension. Accessors are
            // tried in the order CSV, TSV, binary, and the first match wins.
            byte[] data = File.ReadAllBytes(path);
            foreach (AbsFileAccessor accessor in new AbsFileAccessor[] { new CsvFileAccessor(), new TsvFileAccessor(), new BinaryFileAccessor() })
            {
                if (accessor.IsMatch(data))
                {
                    // The arguments carry the path, which the recovery XML later reports back as
                    // the location.
                    HistFileAccessor.HistoricalWindowArgs args = new HistFileAccessor.HistoricalWindowArgs(path);
                    // ToObject parses the bytes and CreateWindow builds the window from the
                    // result. The cast throws if the accessor builds another window type.
                    return (HistoricalEventWindow)accessor.CreateWindow(args, accessor.ToObject(data));
                }
            }
            // Null means no accessor claimed the data, as NonEventFileIsRefused expects.
            return null;
        }

        static System.Data.DataTable Table(HistoricalEventWindow window)
        {
            // The private field is looked up on the base type AbsEventWindow, because reflection
            // on the derived type does not return the base class's private fields.
            return (System.Data.DataTable)typeof(AbsEventWindow).GetField("table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
        }

        static List<string> Column(HistoricalEventWindow window, string name)
        {
            List<string> values = new List<string>();
            // DefaultView applies the table's current Sort and RowFilter, so both the order and
            // the count of values follow the window's state.
            foreach (System.Data.DataRowView row in Table(window).DefaultView)
            {
                // The as cast gives null for a DBNull or a non-string cell instead of throwing.
                values.Add(row[name] as string);
            }
            return values;
        }

        // A QD81DL96 file (Shift_JIS text, a signed value), or an RD81DL96 one (UTF-16 text, a
        // string value).
        static byte[] BinaryFile(bool rdl = false)
        {
            // BinaryWriter writes little-endian: an int takes 4 bytes, a ushort 2.
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            Encoding sjis = Encoding.GetEncoding(932);
            // Only the record texts change encoding with the variant. The magic tag and model name
            // are always written through Shift_JIS.
            Encoding text = rdl ? Encoding.Unicode : sjis;
            w.Write(sjis.GetBytes(rdl ? "EVRD" : "EVNT"));
            w.Write((byte)1);
            w.Write((byte)(rdl ? 3 : 1));
            // The model name is followed by eight NUL bytes of padding.
            w.Write(sjis.GetBytes((rdl ? "RD81DL96" : "QD81DL96") + "\0\0\0\0\0\0\0\0"));
            w.Write(0);
            w.Write((ushort)(0x8000 | 0x10 | 0x8 | 0x2));
            w.Write((ushort)1);
            // The length counts two bytes more than the name's own text. For D0 that is 4 in
            // Shift_JIS and 6 in UTF-16.
            w.Write((ushort)(2 + text.GetByteCount("D0")));
            w.Write(text.GetBytes("D0"));
            string[] names = { "Pump start", "Pump stop" };
            // Two records are written. Loop index i gives the event number i + 1, the status i and
            // the comment "L" + i.
            for (int i = 0; i < names.Length; i++)
            {
                w.Write((byte)0);
                w.Write(0);
                // The seconds value rises by one per record, and the fraction field after it is
                // the same for both.
                w.Write(1704189600 + i);
                w.Write(500000000);
                w.Write((ushort)(i + 1));
                w.Write((ushort)i);
                // Every text field is a ushort byte count followed by its bytes. "Pump start"
                // therefore counts 10 in Shift_JIS and 20 in UTF-16.
                w.Write((ushort)text.GetByteCount(names[i]));
                w.Write(text.GetBytes(names[i]));
                w.Write((ushort)text.GetByteCount("L" + i));
                w.Write(text.GetBytes("L" + i));
                w.Write((ushort)1);
                w.Write((ushort)1);
                w.Write((ushort)0x0001);
                // The Shift_JIS variant stores the short -5 as two bytes with type code 1. The
                // UTF-16 variant stores "OK" as four bytes with type code 5.
                byte[] value = rdl ? text.GetBytes("OK") : BitConverter.GetBytes((short)-5);
                w.Write((ushort)value.Length);
                w.Write((ushort)(rdl ? 5 : 1));
                w.Write(value);
                // A single zero byte ends each record.
                w.Write((byte)0);
            }
            return stream.ToArray();
        }

        [Fact]
        public void OpenCsvListsEvents()
        {
            HistoricalEventWindow window = Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(CsvText)));
            // Without a sort, rows stay in file order, which is not time order.
            Assert.Equal(new[] { "Pump stop", "Pump start", "Alarm" }, Column(window, "eventname"));
            // Event number 1 is shown zero-padded to three digits.
            Assert.Equal("001", Column(window, "eventnum")[1]);
            // Rows[1] is Pump start: its usec field of 500000 becomes 500 milliseconds on the
            // time.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 1, 500), Table(window).Rows[1]["logtime"]);
        }

        [Fact]
        public void OpenUnicodeTextListsEvents()
        {
            // Commas become tabs, the first header field gets a model-prefixed value, and one name
            // becomes Japanese to show that UTF-16 text is decoded.
            string text = CsvText.Replace(',', '\t').Replace("[EVENT]\t1", "[EVENT]\tRD81DL96_1").Replace("Pump stop", "ポンプ停止");
            // The text is prefixed with the UTF-16 little-endian byte-order mark.
            HistoricalEventWindow window = Open(TempFile("EV.txt", Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(text)).ToArray()));
            Assert.Equal(new[] { "ポンプ停止", "Pump start", "Alarm" }, Column(window, "eventname"));
            // UTF-16 data keeps its characters whatever character set is chosen.
            window.CurrentCodePage = 1252;
            // The result differs from CharacterSetRedecodesNames, where the Shift_JIS bytes of a
            // CSV file change with the code page.
            Assert.Equal("ポンプ停止", Column(window, "eventname")[0]);
        }

        [Fact]
        public void OpenBinaryListsEvents()
        {
            HistoricalEventWindow window = Open(TempFile("EV.bin", BinaryFile()));
            // Binary records keep the order in which they were written.
            Assert.Equal(new[] { "Pump start", "Pump stop" }, Column(window, "eventname"));
            // Log data is shown as name=value. The stored short comes back signed, as -5.
            Assert.Equal(new[] { "D0=-5", "D0=-5" }, Column(window, "logdata"));
            // Rows[1] is the second record, written one second after the first.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 1, 500), Table(window).Rows[1]["logtime"]);
            // An RD81DL96 file holds its text, string values too, as UTF-16.
            window = Open(TempFile("EV.bin", BinaryFile(true)));
            Assert.Equal(new[] { "Pump start", "Pump stop" }, Column(window, "eventname"));
            Assert.Equal(new[] { "D0=OK", "D0=OK" }, Column(window, "logdata"));
        }

        [Fact]
        public void HeaderWithoutColumnNameLineUsesDefaultNames()
        {
            // The header names the format line but leaves the column-name line empty.
            string csv = CsvText.Replace("[EVENT],1,2,3,4", "[EVENT],1,2,,4");
            // With the column-name field blank, the table still gets its default column names, so
            // eventname can be read.
            Assert.Equal(new[] { "Pump stop", "Pump start", "Alarm" }, Column(Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(csv))), "eventname"));
            string text = csv.Replace(',', '\t').Replace("[EVENT]\t1", "[EVENT]\tRD81DL96_1");
            // The same header is checked in the tab-separated UTF-16 form.
            Assert.Equal(new[] { "Pump stop", "Pump start", "Alarm" }, Column(Open(TempFile("EV.txt", Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(text)).ToArray())), "eventname"));
        }

        [Fact]
        public void NextAndPreviousEventFile()
        {
            // The unit's folder layout: EVENT/<folder number>/<prefix><8-digit file number>.
            string dir = Path.Combine(Path.GetDirectoryName(TempFile("x", new byte[0])), "EVENT", "00000001");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EV00000001.csv"), CsvText);
            // The second file differs from the first only in its third event name, so row 2 shows
            // which file is loaded.
            File.WriteAllText(Path.Combine(dir, "EV00000002.csv"), CsvText.Replace("Alarm", "Second"));
            HistoricalEventWindow window = Open(Path.Combine(dir, "EV00000001.csv"));
            // The next-file item reloads the same window from EV00000002.csv in that folder.
            window.EventShowNextEventMenuItemStatus.Call(null);
            Assert.Equal("Second", Column(window, "eventname")[2]);
            // The previous-file item goes back to EV00000001.csv, and the original name returns.
            window.EventShowPreviousEventMenuItemStatus.Call(null);
            Assert.Equal("Alarm", Column(window, "eventname")[2]);
        }

        [Fact]
        public void NonEventFileIsRefused()
        {
            // The LOGGING tag is not an event header, so no accessor accepts the file.
            Assert.Null(Open(TempFile("x.csv", Encoding.ASCII.GetBytes("[LOGGING],1,2,3,4\r\nTIME,a\r\n"))));
        }

        [Fact]
        public void SortsToggleAndFilterNarrows()
        {
            HistoricalEventWindow window = Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(CsvText)));
            // An ascending time sort orders seconds 01, 03, 05, which gives Pump start, Alarm,
            // Pump stop.
            window.EventDatetimeSortMenuItemStatus.Call("logtime");
            Assert.Equal(new[] { "Pump start", "Alarm", "Pump stop" }, Column(window, "eventname"));
            Assert.True(window.EventDatetimeSortMenuItemStatus.Checked);
            // Choosing the number sort twice turns it from ascending to descending. Only one sort
            // item stays checked, so the time sort is cleared.
            window.EventNoSortMenuItemStatus.Call("eventnum");
            window.EventNoSortMenuItemStatus.Call("eventnum");
            Assert.Equal(new[] { "003", "002", "001" }, Column(window, "eventnum"));
            Assert.False(window.EventDatetimeSortMenuItemStatus.Checked);

            // The filter row is shown before a filter string is set. Calling the same item again
            // hides it.
            window.EventFilterMenuItemStatus.Call(null);
            // "Line A" matches Alarm (003) and Pump stop (002), which keep the descending number
            // order set above.
            window.SetFilterString("comment", "Line A");
            Assert.Equal(new[] { "Alarm", "Pump stop" }, Column(window, "eventname"));
            // Hiding the filter row shows every event again.
            window.EventFilterMenuItemStatus.Call(null);
            // All three rows are counted again once the filter is gone.
            Assert.Equal(3, Table(window).DefaultView.Count);
        }

        [Fact]
        public void CharacterSetRedecodesNames()
        {
            // The Shift_JIS bytes of a Japanese name are spliced into ASCII text in place of a '#'
            // marker, so how the name is shown depends on the chosen code page.
            byte[] name = Encoding.GetEncoding(932).GetBytes("ポンプ");
            List<byte> data = new List<byte>(Encoding.ASCII.GetBytes(CsvText.Replace("Alarm", "#")));
            // CsvText holds no other '#', so IndexOf finds the one left by the replaced Alarm.
            int at = data.IndexOf((byte)'#');
            data.RemoveAt(at);
            data.InsertRange(at, name);
            HistoricalEventWindow window = Open(TempFile("EV.csv", data.ToArray()));
            // Choosing Japanese decodes the raw bytes as code page 932 and gives back the name.
            window.ViewSelectLanguageJapaneseMenuItemStatus.Call(null);
            Assert.Equal("ポンプ", Column(window, "eventname")[2]);
            window.ViewSelectLanguageEnglishMenuItemStatus.Call(null);
            // Choosing English decodes the same bytes as code page 1252. The expected text is
            // built from those bytes rather than written out.
            Assert.Equal(Encoding.GetEncoding(1252).GetString(name), Column(window, "eventname")[2]);
            Assert.True(window.ViewSelectLanguageEnglishMenuItemStatus.Checked);
        }

        [Fact]
        public void SavedFilesOpenAgain()
        {
            // The source is a binary file, so each save converts it to a text format.
            HistoricalEventWindow window = Open(TempFile("EV.bin", BinaryFile()));
            string dir = Path.GetDirectoryName(TempFile("x", new byte[0]));
            // false saves CSV and true saves Unicode text. Each saved file is reopened through
            // content detection.
            foreach (bool unicode in new[] { false, true })
            {
                string path = Path.Combine(dir, unicode ? "out.txt" : "out.csv");
                window.WriteFile(path, unicode);
                HistoricalEventWindow again = Open(path);
                Assert.Equal(Column(window, "eventname"), Column(again, "eventname"));
                Assert.Equal(Column(window, "comment"), Column(again, "comment"));
                // The times must match after the round trip, including their millisecond part.
                Assert.Equal(Table(window).Rows[1]["logtime"], Table(again).Rows[1]["logtime"]);
            }
        }

        [Fact]
        public void InvalidTimeIsShownAsDashesAndSavedAsInvalidAgain()
        {
            // A fourth event is added whose month and day cannot form a date.
            string text = CsvText + "2025/13/45 08:06:10,000000,4,Bad time,0,Line C,\r\n";
            HistoricalEventWindow window = Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(text)));
            // The first pass (null path) checks the window as opened. The second pass saves,
            // reopens, and checks that the bad time reads back as invalid again.
            foreach (string path in new[] { null, Path.Combine(Path.GetDirectoryName(TempFile("x", new byte[0])), "out.csv") })
            {
                if (path != null)
                {
                    window.WriteFile(path, false);
                    window = Open(path);
                }
                // The grid draws its cells through the filter row, as on screen.
                C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsEventWindow)
                    .GetField("flexGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
                Dictionary<string, string> shown = new Dictionary<string, string>();
                // The handler records the text drawn in column 0 for each data row, keyed by the
                // event name in column 2. Fixed header rows are skipped.
                grid.OwnerDrawCell += (sender, e) =>
                {
                    if (e.Col == 0 && e.Row >= grid.Rows.Fixed)
                        shown[(string)grid[e.Row, 2]] = e.Text;
                };
                // DrawToBitmap paints the grid without showing it, which raises OwnerDrawCell for
                // the visible cells.
                using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                }
                // An invalid time is drawn as DateUtil's placeholder string, not as a date.
                Assert.Equal(C1FlexExtensions.DateUtil.InvalidDateTimeStringWithMillisecond, shown["Bad time"]);
                // A valid time is drawn in DateUtil's format with milliseconds.
                Assert.Equal(C1FlexExtensions.DateUtil.MakeDateTimeStringWithMillisecond(new DateTime(2024, 1, 2, 10, 0, 3)), shown["Alarm"]);
            }
        }

        [Fact]
        public void PrintPageDrawsTheList()
        {
            HistoricalEventWindow window = Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(CsvText)));
            PrintDocument document = window.CreatePrintDocument();
            // No printer is installed here: the page is drawn on a bitmap as the preview draws it.
            using (Bitmap bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The margin bounds sit 50 pixels inside a 850 by 1100 page, and no page settings
                // are passed.
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // OnBeginPrint is called first, as a print controller would, so the document can
                // set up its state before the page is drawn.
                typeof(PrintDocument).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
                typeof(PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { e });
                // Three events fit on one page.
                Assert.False(e.HasMorePages);
                // The header line is drawn below the title line.
                int top = 50 + 2 * (window.Font.Height + 2), inked = 0;
                // Non-white pixels are counted in a 250-pixel-wide strip of that line. Any ink at
                // all passes.
                for (int y = top; y < top + window.Font.Height; y++)
                    for (int x = 50; x < 300; x++)
                        inked += bmp.GetPixel(x, y).ToArgb() == Color.White.ToArgb() ? 0 : 1;
                Assert.True(inked > 0);
            }
        }

        [Fact]
        public void PropertiesApplyColorsAndColumns()
        {
            // The form gets two colours, three column names (the last empty) and three visibility
            // flags.
            using (EventStyleForm form = new EventStyleForm(new[] { Color.Black, Color.Red }, new[] { "A", "B", "" }, new[] { true, false, true }))
            {
                EventStyleForm.ApplyEventArgs applied = null;
                form.OnApply += (s, e) => applied = e;
                // The form is shown because Button.PerformClick does nothing on a control that
                // cannot be selected.
                form.Show();
                ((Button)form.AcceptButton).PerformClick();
                // The flags come back unchanged, and the second colour is still red.
                Assert.Equal(new[] { true, false, true }, applied.ShowColumns);
                Assert.Equal(Color.Red.ToArgb(), applied.Colors[1].ToArgb());
            }
        }

        [Fact]
        public void RecoveryFormatKeepsSortAndFilter()
        {
            string path = TempFile("EV.csv", Encoding.ASCII.GetBytes(CsvText));
            HistoricalEventWindow window = Open(path);
            // Sort and filter are set directly, so no menu or filter row is involved.
            window.SetSortString("status DESC");
            window.SetFilterString("eventname", "Pump");
            System.Xml.XmlElement node = window.GetRecoveryFormat().DocumentElement;
            // The format attribute names the accessor kind that read the file.
            Assert.Equal("Csv", node.GetAttribute("format"));
            // The location path is the one passed in the window arguments when the file was
            // opened.
            Assert.Equal(path, ((System.Xml.XmlElement)node.SelectSingleNode("locations/location")).GetAttribute("path"));
            Assert.Equal("status DESC", ((System.Xml.XmlElement)node.SelectSingleNode("sort")).GetAttribute("value"));
            // A filter is recorded as a col element named after its column.
            Assert.Equal("eventname", ((System.Xml.XmlElement)node.SelectSingleNode("cols/col")).GetAttribute("name"));
        }

        [Fact]
        public void WorkspaceFavoriteKeepsTheWindowsBesideOneThatCannotBeRecovered()
        {
            using (MainFrame frame = new MainFrame())
            {
                // Reading Handle creates the frame's window so that MDI children can be attached.
                Assert.NotEqual(IntPtr.Zero, frame.Handle);
                // A trend window with no file opts out of recovery.
                new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.HistoricalTrendWindow { MdiParent = frame };
                // Only the event window has a file, so it is the one window that can be recovered.
                Open(TempFile("EV.csv", Encoding.ASCII.GetBytes(CsvText))).MdiParent = frame;
                string path = TempFile("w.fav", new byte[0]);
                // The private menu handler is called directly with a target path, as the favorites
                // menu would call it.
                typeof(MainFrame).GetMethod("toolStripMenuItem_workspace_CreateNewFavoriteItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frame, new object[] { null, new GalleRex.Elvivia.FavoriteMenu.CreateNewFavoriteItemEventArgs(path) });
                System.Xml.XmlDocument favorite = new System.Xml.XmlDocument();
                favorite.Load(path);
                // The event window is saved even though the trend window beside it is left out.
                Assert.Equal(1, favorite.SelectNodes("/favorite/monitors/monitor").Count);
            }
        }

        [Fact]
        public void LargeUnicodeTextEndingInLineFeedByteIsRead()
        {
            // Over 64 KB with no line break after the 64 KB mark and a last character whose high
            // byte is 0x0A: the code-page sample scan reaches the end of the data.
            string text = CsvText.Replace(',', '\t').Replace("[EVENT]\t1", "[EVENT]\tRD81DL96_1").TrimEnd('\r', '\n');
            // 70000 characters take 140000 bytes in UTF-16, well past 64 KB. U+0A41 is stored as
            // 41 0A, so the data ends on byte 0x0A. No byte-order mark is written.
            text += new string('x', 70000) + "\u0a41";
            // The accessor is used directly, so IsMatch is not consulted.
            object result = new TsvFileAccessor().ToObject(Encoding.Unicode.GetBytes(text));
            // The long run of x characters joins the last event's line, so there are still three
            // events.
            Assert.Equal(3, ((HistoricalEventArgs)result).Data.Count);
        }
    }
}
