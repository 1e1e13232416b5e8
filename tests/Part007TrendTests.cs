/*
 * Builds logging files by hand, binary in two header layouts, CSV and UTF-16 tab-separated text,
 * reads them with the historical trend readers, and drives the trend window, plot managers,
 * writers, searchers, print area and view-setting classes on the result. The static constructor
 * sets process-wide state before any test: module info, a main frame in Program.ThisApplication
 * and the default encodings. Read is the common entry, checking that a reader accepts the bytes
 * and rebuilding plot indexes from the group setting; Window opens the 60-record CSV from Csv in a
 * window, and Tsv gives eight records with Valve on at records 3 to 5. Private fields and methods
 * are reached by reflection, and drawing is checked by counting pixels in bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007's historical trend window: hand-made logging files opened, shown, searched, saved
    // and re-styled through the window's own code.
    public class Part007TrendTests
    {
        /// <summary>
        /// Runs once before the class's first test; all it sets is static, so it also holds for any
        /// test class run after it in the same process.
        /// </summary>
        static Part007TrendTests()
        {
            Activator.CreateInstance(typeof(Part007Tests)); // loads the shipped ModuleInfo
            // the windows report to the main frame, as in the program
            typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").SetValue(null, new GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame());
            // Code page 1252 as the default, so text without a byte order mark is decoded as on an
            // English system; the previous encoding is set to the same value.
            EncodingUtil.DefaultEncoding = Encoding.GetEncoding(1252);
            EncodingUtil.PreviousEncoding = EncodingUtil.DefaultEncoding;
        }

        // A binary file of the given family: ID, version, type, unit, [data start, record size],
        // flags (date, microseconds, index), signals Pressure SHORT, Speed FLOAT, Door BIT, padding,
        // then five records of which every second is 500000 microseconds after the second.
        static byte[] Binary(string id, byte type, string unit, int padding)
        {
            // The signal table and the records go to separate streams first, because the header
            // written later needs the table's byte length to give the data start.
            MemoryStream head = new MemoryStream(), body = new MemoryStream();
            BinaryWriter h = new BinaryWriter(head), b = new BinaryWriter(body);
            // Each entry is two codes, written unchanged into the table, and the signal's name;
            // their order sets the signal positions, so Speed is signal 1.
            object[][] signals = { new object[] { (ushort)2, (ushort)1, "Pressure" }, new object[] { (ushort)4, (ushort)3, "Speed" }, new object[] { (ushort)1, (ushort)0, "Door" } };
            foreach (object[] s in signals)
            {
                // Type 3 writes names as UTF-16 and any other type as ASCII; the length prefix is
                // 6 plus the name's bytes, e.g. 11 for Speed in ASCII and 16 in UTF-16.
                byte[] name = (type == 3 ? Encoding.Unicode : Encoding.ASCII).GetBytes((string)s[2]);
                h.Write((ushort)(6 + name.Length)); h.Write((ushort)s[0]); h.Write((ushort)s[1]); h.Write(name);
            }
            for (int i = 0; i < 5; i++)
            {
                // Per record: a zero byte, seconds as the base plus i / 2, microseconds 500000 for
                // odd i and 0 for even, then index i + 1; so record 1 is half a second after
                // record 0 and record 2 opens the next second.
                b.Write((byte)0); b.Write((uint)(1704189600 + i / 2)); b.Write((uint)(500000 * (i % 2))); b.Write((uint)(i + 1));
                // Then Pressure i * 10 as a short, Speed i * 1.5 as a float, Door i % 2 as a byte
                // and one zero pad byte, 21 bytes in all as the header states; record 2's Speed is
                // 3.0.
                b.Write((short)(i * 10)); b.Write(i * 1.5f); b.Write((byte)(i % 2)); b.Write((byte)0);
            }
            MemoryStream file = new MemoryStream();
            BinaryWriter f = new BinaryWriter(file);
            // The fixed part is 22 bytes: the 4-character ID, version 1, the type byte and the
            // unit name padded with zero bytes to 16.
            f.Write(Encoding.ASCII.GetBytes(id)); f.Write((byte)1); f.Write(type); f.Write(Encoding.ASCII.GetBytes(unit.PadRight(16, '\0')));
            // Data start = 22 fixed bytes + the four fields of this line (4 + 4 + 2 + 2) + the
            // signal table + padding, so it points past the padding to the first record; the
            // record size goes out as a 4-byte int, then flags 7 and the signal count 3.
            f.Write((uint)(22 + 4 + 4 + 2 + 2 + head.Length + padding)); f.Write(1 + 12 + 2 + 4 + 1 + 1); f.Write((ushort)7); f.Write((ushort)3);
            // The padding lies between the table and the records, so a reader that began right
            // after the table would take the zero bytes for record data.
            f.Write(head.ToArray()); f.Write(new byte[padding]); f.Write(body.ToArray());
            return file.ToArray();
        }

        static GraphInfo Read(HistFileAccessor reader, byte[] data)
        {
            // Fails the test at once if the reader does not recognise the bytes, before ToObject
            // is tried.
            Assert.True(reader.IsMatch(data));
            GraphInfo info = (GraphInfo)reader.ToObject(data);
            // as the window does when it takes the group (SetGroupSetting)
            info.PlotInfo.PlotInfoBase.RestructIndexes(info.Setting, true);
            return info;
        }

        // 60 records at 100 ms of Pump (bit), Level (short), Temp (float),
        // Valve (bit) and Count (long), opened in a trend window as Open does (no base setting).
        static HistoricalTrendWindow Window()
        {
            string path = Csv();
            LoggingCsvReader reader = new LoggingCsvReader();
            reader.IsApplyBaseSetting = false;
            // The window is built from args carrying the file's path and from the GraphInfo
            // already read from that same file.
            return (HistoricalTrendWindow)new LoggingFileAccessor().CreateWindow(new HistFileAccessor.HistoricalWindowArgs(path), Read(reader, File.ReadAllBytes(path)));
        }

        static string Csv()
        {
            // Three header rows: the marker line, each column's type and format, and the column
            // names.
            StringBuilder s = new StringBuilder("[LOGGING],1,2,3,4\r\nDATETIME[YYYY/MM/DD hh:mm:ss.sss],INDEX,BIT[ON;OFF],SHORT[DEC.0],FLOAT[DEC.2],BIT[ON;OFF],LONG[DEC.0]\r\nTIME,INDEX,Pump,Level,Temp,Valve,Count\r\n");
            for (int i = 0; i < 60; i++)
            {
                // Record i sits at second i / 10 and tenth i % 10, so i = 31 is 10:00:03.100; Pump
                // is ON for 0 to 9, 20 to 29 and 40 to 49, Level is i * 3, Temp runs 20.5 to 26.5
                // and repeats, Valve is OFF for 0 to 6 and then flips every 7 records, and Count
                // is 1000 + 25 * i.
                s.AppendFormat("2024/01/02 10:00:{0:00}.{1}00,{2},{3},{4},{5}.5,{6},{7}\r\n", i / 10, i % 10, i + 1, i / 10 % 2 == 0 ? "ON" : "OFF", i * 3, 20 + i % 7, i / 7 % 2 == 0 ? "OFF" : "ON", 1000 + i * 25);
            }
            // A new Guid per call gives each call its own file; the add-file tests need two
            // different paths, since the window refuses the same file twice.
            string path = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid() + ".csv");
            File.WriteAllText(path, s.ToString());
            return path;
        }

        static string Tsv()
        {
            // Tab separated, with a module name in the marker line and the two signals Flow and
            // Valve.
            StringBuilder s = new StringBuilder("[LOGGING]\tRD81DL96_1\t2\t3\t4\r\nDATETIME[YYYY/MM/DD hh:mm:ss.sss]\tINDEX\tSHORT[DEC.0]\tBIT[ON;OFF]\r\nTIME\tINDEX\tFlow\tValve\r\n");
            for (int i = 0; i < 8; i++)
            {
                // Record i is at 10:00:0i with index i + 1, Flow i * 5 and Valve ON only for i =
                // 3, 4 and 5, so Valve rises at 10:00:03 and Flow peaks at 35 on the last record.
                s.AppendFormat("2024/01/02 10:00:{0:00}.000\t{1}\t{2}\t{3}\r\n", i, i + 1, i * 5, i >= 3 && i < 6 ? "ON" : "OFF");
            }
            // The text itself is returned; each caller encodes it as UTF-16.
            return s.ToString();
        }

        [Fact]
        public void BinaryFileIsReadFromItsDataStartWithMicrosecondTimes()
        {
            // Family LOGG, type 1, with 16 padding bytes before the first record.
            GraphInfo info = Read(new LoggingBinaryReader(), Binary("LOGG", 1, "QD81DL96", 16));
            Assert.Equal(5, info.PlotInfo.AllDataLength);
            // Position 1 is the second record: index 2 and 500000 microseconds past its second.
            Assert.Equal(2u, info.PlotInfo.GetAllPeriodSignalInfoByIndex(1).Index);
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0, 500), info.PlotInfo.GetAllPeriodSignalInfoByIndex(1).DateTime);
            // Position 2, value 1 is Speed of record 2: 2 * 1.5 = 3.0.
            Assert.Equal(3.0, info.PlotInfo.GetAllPeriodSignalInfoByIndex(2).GetValueReal(1));
        }

        [Fact]
        public void BinaryFileOfTheDataLoggerModuleIsRecognised()
        {
            // Family LGRD with type 3, so the names are UTF-16, and no padding.
            GraphInfo info = Read(new LoggingBinaryReader(), Binary("LGRD", 3, "RD81DL96", 0));
            Assert.Equal("RDL", ((LoggingConfig)info.Setting.Config).ModuleInfo.Type);
            // Signal 1 keeps its place in the table order Binary writes.
            Assert.Equal("Speed", info.Setting[1].Config.Name);
        }

        [Fact]
        public void CpuBinarySignalTakesItsTypeFromTheOutputType()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            // A different layout: the LGRC ID, version 1, type 4, a 16-byte zero unit name and a
            // ushort.
            w.Write(Encoding.ASCII.GetBytes("LGRC")); w.Write((byte)1); w.Write((byte)4); w.Write(new byte[16]); w.Write((ushort)1);
            byte[] name = Encoding.Unicode.GetBytes("Temp");
            w.Write((ushort)1);
            // The signal entry is six ushorts and then the UTF-16 name, the last ushort being the
            // name's byte count, 8 for Temp.
            w.Write((ushort)0); w.Write((ushort)5); w.Write((ushort)1); w.Write((ushort)0); w.Write((ushort)4); w.Write((ushort)name.Length); w.Write(name);
            for (int i = 0; i < 3; i++)
            {
                // Three records of a zero int, six time bytes ending in i, a ushort, the float
                // 20.5 + i and a closing ushort; record 2 holds 22.5.
                w.Write(0); w.Write(new byte[] { 24, 1, 2, 10, 0, (byte)i }); w.Write((ushort)0); w.Write(20.5f + i); w.Write((ushort)0);
            }
            GraphInfo info = Read(new LoggingBinaryReader(), m.ToArray());
            // The signal is typed FLOAT, matching the 4-byte values stored in the records.
            Assert.Equal(Define.DATA_TYPE.FLOAT, info.Setting[0].Config.DataType);
            Assert.Equal(22.5, info.PlotInfo.GetAllPeriodSignalInfoByIndex(2).GetValueReal(0));
        }

        [Fact]
        public void UnicodeTextFileOpensInATrendWindowAndIsSavedBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid() + ".txt");
            // Encoding.Unicode makes WriteAllText start the file with the UTF-16 byte order mark.
            File.WriteAllText(path, Tsv(), Encoding.Unicode);
            GraphInfo info = Read(new LoggingTsvReader(), File.ReadAllBytes(path));
            using (HistoricalTrendWindow window = (HistoricalTrendWindow)new LoggingFileAccessor().CreateWindow(new HistFileAccessor.HistoricalWindowArgs(path), info))
            {
                // The window title carries the file's name.
                Assert.Contains(Path.GetFileName(path), window.Text);
                // Both of the file's signals, Flow and Valve, are shown.
                Assert.Equal(2, window.groupSetting.ShowSignalCount);
            }
            LoggingTsvWriter writer = new LoggingTsvWriter();
            // The writer gets its input by reflection: groupSetting is set to the read setting and
            // graphPlotInfoManager to the plot data.
            foreach (string field in new[] { "groupSetting", "graphPlotInfoManager" })
            {
                typeof(LoggingTsvWriter).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(writer, field == "groupSetting" ? (object)info.Setting : info.PlotInfo);
            }
            string saved = path + ".saved.txt";
            // WriteTsvFile is private and returns whether the save succeeded.
            Assert.True((bool)typeof(LoggingTsvWriter).GetMethod("WriteTsvFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[] { saved }));
            GraphInfo again = Read(new LoggingTsvReader(), File.ReadAllBytes(saved));
            // Read back, all eight records are there and record 7's Flow is 7 * 5 = 35.
            Assert.Equal(8, again.PlotInfo.AllDataLength);
            Assert.Equal(35.0, again.PlotInfo.GetAllPeriodSignalInfoByIndex(7).GetValueReal(0));
        }

        [Fact]
        public void PrintedGraphWithTheDefaultReversedColoursIsDrawn()
        {
            // The bytes come from memory; trend.txt is only the path carried in the args.
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            using (HistoricalTrendWindow window = (HistoricalTrendWindow)new LoggingFileAccessor().CreateWindow(new HistFileAccessor.HistoricalWindowArgs("trend.txt"), info))
            using (Bitmap bmp = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The window's private graphArea is what the print area is built on.
                AbstractGraphArea area = (AbstractGraphArea)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.Trend.AbsTrendWindow).GetField("graphArea", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // As PrintController.PrintGraph draws the page's graph while PrintPage has "Reverse colours" (the print form's default) on.
                DrawUtil.SetReverseColor(true);
                try
                {
                    using (GraphPrintArea print = new GraphPrintArea(area, g))
                    {
                        // The canvas takes the bitmap's 600 by 400 size before the graph is drawn
                        // into g.
                        print.SetCanvasSize(600, 400);
                        print.UpdateGraph(window.groupSetting, info.PlotInfo);
                    }
                }
                finally
                {
                    // The reversed-colour flag is set on DrawUtil, not on the print area, so
                    // finally turns it off again even if drawing throws, keeping it from later
                    // drawing.
                    DrawUtil.SetReverseColor(false);
                }
                // The first signal's line is drawn in its reversed colour.
                int line = ~info.Setting[0].LineColorNum & 0xFFFFFF, lined = 0;
                // The expected colour above inverts each RGB byte of the line colour, e.g.
                // 0x123456 becomes 0xEDCBA9; alpha is masked off each pixel before comparing.
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        lined += (bmp.GetPixel(x, y).ToArgb() & 0xFFFFFF) == line ? 1 : 0;
                // Over 100 matching pixels on the 600 by 400 bitmap count as the line being drawn.
                Assert.True(lined > 100, "line pixels: " + lined);
            }
        }

        [Fact]
        public void Utf8CsvFileIsSavedWithItsMarkAndOpensAgain()
        {
            // One SHORT signal, Level, with values 10 and 20 a second apart.
            string text = "[LOGGING],1,2,3,4\r\nDATETIME[YYYY/MM/DD hh:mm:ss.000],INDEX,SHORT[DEC.0]\r\nTIME,INDEX,Level\r\n2024/01/02 10:00:00.000,1,10\r\n2024/01/02 10:00:01.000,2,20\r\n";
            // The bytes start with the UTF-8 byte order mark EF BB BF.
            GraphInfo info = Read(new LoggingCsvReader(), new byte[] { 0xEF, 0xBB, 0xBF }.Concat(Encoding.ASCII.GetBytes(text)).ToArray());
            // The CSV writer's type is looked up by swapping Tsv for Csv in the TSV writer's full
            // name.
            Type type = typeof(LoggingTsvWriter).Assembly.GetType(typeof(LoggingTsvWriter).FullName.Replace("Tsv", "Csv"));
            // true lets CreateInstance use a non-public constructor.
            object writer = Activator.CreateInstance(type, true);
            type.GetField("groupSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(writer, info.Setting);
            type.GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(writer, info.PlotInfo);
            string saved = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid() + ".csv");
            // WriteCsvFile is private, reached by reflection, and must report success.
            Assert.True((bool)type.GetMethod("WriteCsvFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[] { saved }));
            // The saved file is read again by the CSV reader and still holds both records.
            Assert.Equal(2, Read(new LoggingCsvReader(), File.ReadAllBytes(saved)).PlotInfo.AllDataLength);
        }

        [Fact]
        public void UnicodeTextSaveKeepsTheColumnsOfARecordWithoutATime()
        {
            // Removing the time text of the 4 s record leaves it with an empty time cell and the
            // rest of its cells.
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv().Replace("2024/01/02 10:00:04.000", "")));
            LoggingTsvWriter writer = new LoggingTsvWriter();
            typeof(LoggingTsvWriter).GetField("groupSetting", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(writer, info.Setting);
            typeof(LoggingTsvWriter).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(writer, info.PlotInfo);
            string saved = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid() + ".txt");
            Assert.True((bool)typeof(LoggingTsvWriter).GetMethod("WriteTsvFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(writer, new object[] { saved }));
            // the record without a time has as many cells as the record before it
            string[] lines = File.ReadAllLines(saved, Encoding.Unicode);
            // The saved line beginning **** is taken as the record without a time; the line before
            // it is the record at 3 s.
            int blank = Array.FindIndex(lines, l => l.StartsWith("****"));
            // Equal cell counts show the timeless record was not written short.
            Assert.Equal(lines[blank - 1].Split('\t').Length, lines[blank].Split('\t').Length);
        }

        [Fact]
        public void TimeDifferenceOfCycleDataTakesItsMicrosecondsFromTheDifference()
        {
            // records 100 us apart by their INTERVAL, the first at 300 us past a millisecond
            StringBuilder s = new StringBuilder("[LOGGING],1,2,3,4\r\nDATETIME[YYYY/MM/DD hh:mm:ss.ssssss],INDEX,INTERVAL,SHORT[DEC.0]\r\nTIME,INDEX,INTERVAL,Level\r\n");
            for (int i = 0; i < 5; i++)
            {
                // Times are 300, 400, 500, 600 and 700 microseconds past 10:00:00, each with
                // INTERVAL 100 and Level i * 10.
                s.AppendFormat("2024/01/02 10:00:00.{0:000000},{1},100,{2}\r\n", 300 + i * 100, i + 1, i * 10);
            }
            string path = Path.Combine(Path.GetTempPath(), "trend-" + Guid.NewGuid() + ".csv");
            File.WriteAllText(path, s.ToString());
            LoggingCsvReader reader = new LoggingCsvReader();
            reader.IsApplyBaseSetting = false;
            using (HistoricalTrendWindow window = (HistoricalTrendWindow)new LoggingFileAccessor().CreateWindow(new HistFileAccessor.HistoricalWindowArgs(path), Read(reader, File.ReadAllBytes(path))))
            {
                // the time label, the red cursor on the first record, the blue one on the fourth, Multiple Cursors on
                window.ViewTimeLabelTimeMenuItemStatus.Call(null);
                // graphPlotInfoManager is a private field of the window's base class.
                GraphPlotInfoManager plot = (GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                plot.SetCursorPos(0);
                // Red cursor on record 0 at 300 us, blue on record 3 at 600 us.
                plot.SetMultiCursorPos(3);
                window.ViewMultipleCursorMenuItemStatus.Call(null);
                // Red minus blue is 300 - 600 = -300 us: the sign and whole milliseconds first,
                // then the 300 microseconds after the comma.
                Assert.Equal("-00:00:00.000,300", ((TextBox)typeof(AbsTrendWindow).GetField("textBox_timeDiff", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Text);
            }
        }

        [Fact]
        public void JumpCursorFindsTheNextRisingEdgeOfABitSignal()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            JumpCursorForm.JumpCursorInfoByValue jump = new JumpCursorForm.JumpCursorInfoByValue();
            jump.Direction = JumpCursorForm.JumpDirection.Next;
            jump.Type = JumpCursorForm.SearchType.Up;
            // Shown signal 1 is Valve, after Flow.
            jump.FocusShowIndex = 1;
            jump.FocusSignalDataType = Define.DATA_TYPE.BIT;
            // From position 0 the next rising edge is at position 3, where Valve first turns ON.
            Assert.Equal(3, info.PlotInfo.GetJumpPosition(0, jump));
        }

        [Fact]
        public void SavedViewSettingIsAppliedToTheSameSignals()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            // Two values that differ from a fresh read, so the checks below can tell they were
            // carried over.
            info.Setting[0].UpperLimit = 77;
            info.Setting[0].LineColorNum = 0x123456;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ViewSettings/>");
            // WriteTrend stores the setting in the in-memory document and must report success.
            Assert.True(new ViewSettingWriter(doc).WriteTrend(info.Setting));
            // A fresh read of the same text has the same signals but default values.
            GraphInfo fresh = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            bool conflicting;
            Assert.True(new ViewSettingReader(doc).ReadTrend(fresh.Setting, out conflicting));
            // The document's signals match the fresh setting's, so no conflict is reported.
            Assert.False(conflicting);
            Assert.Equal(77, fresh.Setting[0].UpperLimit);
            Assert.Equal(0x123456, fresh.Setting[0].LineColorNum);
        }

        [Fact]
        public void RecentViewSettingShowsItsPathBelowTheViewSettingFolder()
        {
            RecentViewSettingController recent = new RecentViewSettingController(new GalleRex.Elvivia.SW1DNN_VIEWER.MainFrameController());
            // A file in a Line folder below the view-setting root.
            recent.SaveRecentViewSetting(Path.Combine(ViewSettingDefine.GetRootFolderPath(), "Line", "a.xml"));
            System.Windows.Forms.ToolStripMenuItem menu = new System.Windows.Forms.ToolStripMenuItem();
            recent.LoadMenu(menu);
            // Below the root, the tooltip shows the path relative to it.
            Assert.Equal(Path.Combine("Line", "a.xml"), menu.DropDownItems[0].ToolTipText);
        }

        [Fact]
        public void RecentViewSettingOutsideTheViewSettingFolderShowsItsWholePath()
        {
            RecentViewSettingController recent = new RecentViewSettingController(new GalleRex.Elvivia.SW1DNN_VIEWER.MainFrameController());
            string path = Path.Combine(Path.GetTempPath(), "a.xml");
            recent.SaveRecentViewSetting(path);
            System.Windows.Forms.ToolStripMenuItem menu = new System.Windows.Forms.ToolStripMenuItem();
            recent.LoadMenu(menu);
            // Outside the root, the tooltip holds the whole path unchanged.
            Assert.Equal(path, menu.DropDownItems[0].ToolTipText);
        }

        [Fact]
        public void TimeIntervalPlotReachesTheEndOfItsShownPeriod()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            // The time-interval plot manager is converted from the equal-interval plot data and
            // the group setting.
            GraphPlotInfoManagerForTimeInterval ti = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(info.PlotInfo, info.Setting);
            // The shown period is made 3 s longer at its end.
            ti.MaxDispDateTime = ti.MaxDispDateTime.AddSeconds(3);
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Flow's points are computed with a small bitmap's Graphics; only the one returned
                // line and its last point's X, within 10 of 800, are checked.
                List<GraphLine> lines = ti.GetPointsList(g, info.Setting[0], 1000, 500, 400, 50, 100);
                Assert.Single(lines);
                Assert.InRange(lines[0][lines[0].Count - 1].X, 790f, 810f);
            }
        }

        [Fact]
        public void JumpCursorFindsTheNextRisingEdgeOfABitSignalInTheTimeIntervalPlot()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            GraphPlotInfoManagerForTimeInterval ti = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(info.PlotInfo, info.Setting);
            JumpCursorForm.JumpCursorInfoByValue jump = new JumpCursorForm.JumpCursorInfoByValue();
            jump.Direction = JumpCursorForm.JumpDirection.Next;
            jump.Type = JumpCursorForm.SearchType.Up;
            // as OnJumpCursorBySearchValueForTimeInterval: Valve (signal 2) from AllSignals, from the red cursor at the first record
            SignalSetting valve = (SignalSetting)info.Setting.AllSignals[1];
            // Valve, at AllSignals[1], first turns ON at 10:00:03, which is where the jump lands.
            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 3), new LoggingDataSearcherForTimeInterval(ti).GetJumpPositionDateTimeByValue(jump, valve, valve));
        }

        [Fact]
        public void BackwardJumpFromACursorBetweenSamplesStaysBeforeTheCursor()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            GraphPlotInfoManagerForTimeInterval ti = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(info.PlotInfo, info.Setting);
            // half way between the records at 6 s (Flow 30) and 7 s (Flow 35)
            DateTime cursor = new DateTime(2024, 1, 2, 10, 0, 6, 500);
            ti.CursorPositionTime = cursor;
            // Flow is the first of AllSignals.
            SignalSetting flow = (SignalSetting)info.Setting.AllSignals[0];
            // Both searches go backward with the condition Equal 35 and differ only in search
            // type.
            Func<JumpCursorForm.SearchType, DateTime> jump = type =>
            {
                JumpCursorForm.JumpCursorInfoByValue value = new JumpCursorForm.JumpCursorInfoByValue();
                value.Direction = JumpCursorForm.JumpDirection.Pre;
                value.Type = type;
                value.LeftSymbol = JumpCursorForm.ConditionSymbol.Equal;
                // 35 is Flow at 7 s (7 * 5), which is also Flow's maximum, so both searches aim at
                // the record just after the cursor.
                value.LeftValue = "35";
                return new LoggingDataSearcherForTimeInterval(ti).GetJumpPositionDateTimeByValue(value, flow, flow);
            };
            // the maximum and the condition's value lie only after the cursor: the cursor stays
            Assert.Equal(cursor, jump(JumpCursorForm.SearchType.Max));
            Assert.Equal(cursor, jump(JumpCursorForm.SearchType.Condition));
        }

        [Fact]
        public void JumpByIndexFindsARecordBeforeTheRangeWasRead()
        {
            GraphInfo info = Read(new LoggingTsvReader(), Encoding.Unicode.GetBytes(Tsv()));
            // Tsv's INDEX is the position plus 1, so index 5 is found at position 4 going forward
            // from 0.
            Assert.Equal(4, info.PlotInfo.GetJumpPositionNext(0, 5));
            // Going back from position 7, index 2 is found at position 1.
            Assert.Equal(1, info.PlotInfo.GetJumpPositionPrev(7, 2));
        }

        [Fact]
        public void ShowNextAndPreviousGraphMoveThePageOfTheTimeAxis()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // Twelve expansions of the time range, after which the scroll bar must have room
                // for two more pages past its value.
                for (int i = 0; i < 12; i++)
                {
                    window.TrendChangeTimeRangeExpansionMenuItemStatus.Call(null);
                }
                // The scroll bar inside the window's private hScrollBar_graph control.
                ScrollBar bar = ((HScrollBarAndButton)typeof(AbsTrendWindow).GetField("hScrollBar_graph", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).hScrollBar;
                int shown = bar.Value;
                Assert.True(shown + bar.LargeChange * 2 < bar.Maximum);
                // a page on, the page's last sample first, and back
                window.TrendShowNextGraphMenuItemStatus.Call(null);
                // Next moves by LargeChange - 1, so the old page's last sample opens the new page;
                // e.g. value 10 with LargeChange 8 goes to 17.
                Assert.Equal(shown + bar.LargeChange - 1, bar.Value);
                window.TrendShowPreviousGraphMenuItemStatus.Call(null);
                // Previous moves back by the same step, to the starting value.
                Assert.Equal(shown, bar.Value);
            }
        }

        [Fact]
        public void AppliedViewSettingReachesTheWindowsGroupSetting()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // Bold off is written to the view setting, then bold is turned on, so applying the
                // file has to change it back.
                window.groupSetting.UserSetting.IsBoldLine = false;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<ViewSettings/>");
                Assert.True(new ViewSettingWriter(doc).WriteTrend(window.groupSetting));
                string file = Path.Combine(Path.GetTempPath(), "SupThin-" + Guid.NewGuid());
                // Saved to a temp file so Apply can read it through a FileInfo.
                doc.Save(file);
                window.groupSetting.UserSetting.IsBoldLine = true;
                // as the setting list's Apply button, on the group setting the window gave it
                using (ViewSettingListForm form = new ViewSettingListForm(window.groupSetting))
                {
                    // Apply is private and takes the applier and the file; it must return true.
                    Assert.True((bool)typeof(ViewSettingListForm).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new ViewSettingApply(), new FileInfo(file) }));
                    // The window then takes over the applied setting, told whether the graph must
                    // be cleared.
                    window.ReflectAllViewSetting(form.IsNeedClearGraph);
                }
                Assert.False(window.groupSetting.UserSetting.IsBoldLine);
                // The Bold Line menu check follows the setting.
                Assert.False(window.ViewBoldLineMenuItemStatus.Checked);
            }
        }

        [Fact]
        public void SelectLoggingDataTicksOnlyTheShownSignals()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // Count is found by its text among the children of the first root node of the
                // dialog's first tree view.
                Func<Form, TreeNode> count = form => form.Controls.OfType<TreeView>().First().Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Count");
                bool? ticked = null;
                Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null), form =>
                {
                    // The first dialog unticks Count and is accepted.
                    count(form).Checked = false;
                    ((Button)form.AcceptButton).PerformClick();
                });
                // Five signals less Count leaves four shown.
                Assert.Equal(4, window.groupSetting.ShowSignalCount);
                Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null), form =>
                {
                    // Opened again, Count's tick is read and the dialog cancelled.
                    ticked = count(form).Checked;
                    ((Button)form.CancelButton).PerformClick();
                });
                Assert.False(ticked);
            }
        }

        [Fact]
        public void SelectLoggingDataRefusesAChoiceThatShowsNoSignal()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // Unticking the root node and accepting brings a message box; once it is closed,
                // the dialog is cancelled.
                List<string> messages = Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null), form =>
                {
                    form.Controls.OfType<TreeView>().First().Nodes[0].Checked = false;
                    ((Button)form.AcceptButton).PerformClick();
                }, box => box.Close(), form => ((Button)form.CancelButton).PerformClick());
                // Only the refusal message appears, and all five signals stay shown.
                Assert.Equal(new[] { "Select the logging data to show." }, messages);
                Assert.Equal(5, window.groupSetting.ShowSignalCount);
            }
        }

        [Fact]
        public void SignalsAfterAHiddenOneShowTheirOwnValuesAtTheCursor()
        {
            using (HistoricalTrendWindow window = Window())
            {
                ((GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).SetCursorPos(30);
                // With the red cursor at position 30, Temp is hidden through the dialog.
                Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null), form =>
                {
                    form.Controls.OfType<TreeView>().First().Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Temp").Checked = false;
                    ((Button)form.AcceptButton).PerformClick();
                });
                // the legend's rows Valve and Count, name and value at the cursor (record 31 of the file)
                C1.Win.C1FlexGrid.C1FlexGrid legend = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsTrendWindow).GetField("c1FlexGrid_loggingList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Rows 3 and 4 are Valve and Count; at i = 30 Valve is OFF, shown as 0, and Count
                // is 1000 + 30 * 25 = 1750, the values of their own columns in that record.
                Assert.Equal(new object[] { "Valve", "0", "Count", "1750" }, new[] { legend[3, 4], legend[3, 5], legend[4, 4], legend[4, 5] });
            }
        }

        [Fact]
        public void TimeIntervalGraphTakesNoMouseMoveOnceTheEqualIntervalPlotIsBack()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // joined to the main frame as the program shows its windows
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));
                // Switches to the time-interval plot, showing its graph and list.
                window.ViewTimeIntervalPlotMenuItemStatus.Call(null);
                // on this first showing the file row (row 1) is drawn on the list's back colour, the graph's, not on white
                C1.Win.C1FlexGrid.C1FlexGrid list = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsTrendWindow).GetField("c1FlexGrid_loggingListForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // The displayed style of the cell at row 1, column 1 is compared with the list's
                // back colour by ARGB.
                Assert.Equal(list.BackColor.ToArgb(), list.GetCellStyleDisplay(1, 1).BackColor.ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), list.BackColor.ToArgb());
                // Back to the equal-interval plot; the time-interval graph and list are now
                // hidden.
                window.ViewEqualIntervalPlotMenuItemStatus.Call(null);
                // the mouse move Mono still hands the hidden time-interval graph, as its message loop does
                Control area = (Control)typeof(AbsTrendWindow).GetField("graphAreaForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // 0x0200 with lParam packing y into the high 16 bits and x into the low ones, here
                // the point (200, 200).
                Message move = Message.Create(area.Handle, 0x0200, IntPtr.Zero, (IntPtr)(200 << 16 | 200));
                // WndProc is protected on Control, so it is invoked by reflection; the test passes
                // if the hidden area handles the message without throwing.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(area, new object[] { move });
                // and the hidden time-interval list, twice over a signal's name cell, as after the toolbar box's drop-down
                Rectangle cell = list.GetCellRect(2, 1, false);
                // The same move is sent twice, 20 in from the cell's left and 2 down from its top.
                for (int i = 0; i < 2; i++)
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { Message.Create(list.Handle, 0x0200, IntPtr.Zero, (IntPtr)((cell.Y + 2) << 16 | (cell.X + 20))) });
            }
        }

        [Fact]
        public void TimeIntervalGraphDrawsTheBlueCursorWhileMultipleCursorsIsOn()
        {
            using (HistoricalTrendWindow window = Window())
            {
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));
                // With the time-interval plot on, drawing goes to graphAreaForTimeInterval.
                window.ViewTimeIntervalPlotMenuItemStatus.Call(null);
                // Cursor 2 at 10:00:03, as Move Blue Cursor Here puts it, then Multiple Cursors on
                GraphInfo info = ((Dictionary<string, GraphInfo>)typeof(AbsTrendWindow).GetField("graphInfoMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Values.First();
                // PlotInfoForTI of the window's only graph holds the time-interval cursors.
                GraphPlotInfoManagerForTimeInterval ti = info.PlotInfoForTI;
                ti.MultiCursorPositionTime = new DateTime(2024, 1, 2, 10, 0, 3);
                window.ViewMultipleCursorMenuItemStatus.Call(null);
                AbstractGraphArea area = (AbstractGraphArea)typeof(AbsTrendWindow).GetField("graphAreaForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // The area's private graphImageBmp holds the drawn graph.
                Bitmap bmp = (Bitmap)typeof(GraphDisplayAreaForTimeInterval).GetField("graphImageBmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(area);
                // x = LeftOffset + the cursor's fraction of the shown period times the canvas
                // width; e.g. 3 s into a 10 s period on a 500-pixel canvas gives LeftOffset + 150.
                int x = (int)Math.Round(area.LeftOffset + (ti.MultiCursorPositionTime - ti.MinDispDateTime).Ticks * (double)area.GetGraphDrawCanvasWidth() / (ti.MaxDispDateTime - ti.MinDispDateTime).Ticks);
                // The expected colour is the cursor's colour number turned into a foreground
                // colour, compared in full ARGB.
                int blue = DrawUtil.RgbToColor(info.Setting.MultiCursorColorNum, DrawUtil.ColorGroup.ForeColor).ToArgb(), drawn = 0;
                // Columns x - 1 to x + 1 allow for the rounding of x.
                for (int y = 0; y < bmp.Height; y++)
                    for (int dx = -1; dx <= 1; dx++)
                        drawn += bmp.GetPixel(x + dx, y).ToArgb() == blue ? 1 : 0;
                // Blue on more than half the canvas height counts as the cursor's line.
                Assert.True(drawn > area.GetGraphDrawCanvasHeight() / 2, "blue pixels at Cursor 2: " + drawn);
            }
        }

        [Fact]
        public void FileAddedToTheTimeIntervalPlotTakesBoundsFromItsData()
        {
            using (HistoricalTrendWindow window = Window())
            {
                // A second file, same content, new path.
                string added = Csv();
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));
                window.ViewTimeIntervalPlotMenuItemStatus.Call(null);
                // Select Logging Data > Add File..., the file's name in the file dialog; the same again is refused, the box closed; OK
                Action<Form> addFile = form => form.Controls.OfType<Button>().First(b => b.Text == "Add File...").PerformClick();
                Action<Form> pick = dialog => { dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = added; ((Button)dialog.AcceptButton).PerformClick(); };
                List<string> messages = Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null),
                    addFile, pick, addFile, pick, box => box.Close(),
                    form => ((Button)form.AcceptButton).PerformClick());
                // The single message is the refusal of the second, identical file.
                Assert.Equal(new[] { "The same file is already shown in this window." }, messages);
                // graphInfoMap is keyed by file path, so the added file's setting is looked up by
                // it.
                GroupSetting setting = ((Dictionary<string, GraphInfo>)typeof(AbsTrendWindow).GetField("graphInfoMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window))[added].Setting;
                // the file's Level runs from 0 to 177, not the short's full range
                SignalSetting level = setting.AllSignals.Cast<SignalSetting>().First(ss => ss.Config.Name == "Level");
                // i * 3 at i = 59 gives the upper limit 177.
                Assert.Equal(new[] { 177.0, 0.0 }, new[] { level.UpperLimit, level.LowerLimit });
            }
        }

        [Fact]
        public void FileAddedToTheTimeIntervalPlotWhileHighlightIsOffIsDrawnWithoutIt()
        {
            using (HistoricalTrendWindow window = Window())
            {
                string added = Csv();
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));
                window.ViewTimeIntervalPlotMenuItemStatus.Call(null);
                // The highlight menu command is run once before the file is added.
                window.ViewHighlightMenuItemStatus.Call(null);
                Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null),
                    form => form.Controls.OfType<Button>().First(b => b.Text == "Add File...").PerformClick(),
                    dialog => { dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = added; ((Button)dialog.AcceptButton).PerformClick(); },
                    form => ((Button)form.AcceptButton).PerformClick());
                // the added file's Temp row selected, as a click on it does
                GroupSetting gs = ((Dictionary<string, GraphInfo>)typeof(AbsTrendWindow).GetField("graphInfoMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window))[added].Setting;
                C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsTrendWindow).GetField("c1FlexGrid_loggingListForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Temp's position among the added file's shown signals.
                int temp = Enumerable.Range(0, gs.ShowSignalCount).First(i => gs[i].Config.Name == "Temp");
                // Column 3 holds the file path on a file's row; Temp's row follows that row at 1 +
                // its position.
                grid.Row = Enumerable.Range(1, grid.Rows.Count - 1).First(r => added == grid[r, 3].ToString()) + 1 + temp;
                // pixels of Temp's line colour where the highlight box would fill its name's place
                AbstractGraphArea area = (AbstractGraphArea)typeof(AbsTrendWindow).GetField("graphAreaForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Bitmap bmp = (Bitmap)typeof(GraphDisplayAreaForTimeInterval).GetField("graphImageBmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(area);
                // Top of the name's label: the signal's canvas top less the margin under the name
                // and one font height.
                int top = (int)area.GetSignalCanvasTop(gs[temp]) - Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN - area.LabelFont.Height;
                int color = DrawUtil.RgbToColor(gs[temp].LineColorNum, DrawUtil.ColorGroup.ForeColor).ToArgb(), drawn = 0;
                // Scans the label's rows one pixel in from top and bottom, across 17 columns from
                // LeftOffset + 3 to LeftOffset + 19.
                for (int y = top + 1; y < top + area.LabelFont.Height - 1; y++)
                    for (int x = area.LeftOffset + 3; x < area.LeftOffset + 20; x++)
                        drawn += bmp.GetPixel(x, y).ToArgb() == color ? 1 : 0;
                // Under a quarter of the scanned pixels, 17 * (height - 2) / 4, may be Temp's
                // colour, so no filled highlight box was drawn there.
                Assert.True(drawn < 17 * (area.LabelFont.Height - 2) / 4, "Temp-coloured pixels at its name: " + drawn);
            }
        }

        [Fact]
        public void TimeIntervalGraphDropsItsVerticalGridWhenVerticalGridIsTurnedOff()
        {
            using (HistoricalTrendWindow window = Window())
            {
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));
                window.ViewTimeIntervalPlotMenuItemStatus.Call(null);
                // The only graph's group setting gives the grid count and colour.
                GroupSetting gs = ((Dictionary<string, GraphInfo>)typeof(AbsTrendWindow).GetField("graphInfoMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Values.First().Setting;
                AbstractGraphArea area = (AbstractGraphArea)typeof(AbsTrendWindow).GetField("graphAreaForTimeInterval", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // grid-coloured pixels on the first vertical grid line
                Func<int> gridPixels = () =>
                {
                    // The bitmap is fetched inside the lambda, so each call reads the image as it
                    // is at that moment.
                    Bitmap bmp = (Bitmap)typeof(GraphDisplayAreaForTimeInterval).GetField("graphImageBmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(area);
                    // The first vertical line is at the canvas width divided by the grid count,
                    // Math.Max keeping a count of 0 from dividing by zero; e.g. 500 pixels and 10
                    // grids give LeftOffset + 50.
                    int x = (int)Math.Round(area.LeftOffset + area.GetGraphDrawCanvasWidth() / Math.Max(1, gs.VerticalGrids));
                    int grid = DrawUtil.RgbToColor(gs.GridColorNum, DrawUtil.ColorGroup.ForeColor).ToArgb(), drawn = 0;
                    // Rows from just below the top offset to the canvas bottom, three columns
                    // around x.
                    for (int y = area.TopOffset + 1; y < area.TopOffset + area.GetGraphDrawCanvasHeight(); y++)
                        for (int dx = -1; dx <= 1; dx++)
                            drawn += bmp.GetPixel(x + dx, y).ToArgb() == grid ? 1 : 0;
                    return drawn;
                };
                // Counted with the grid on, before the menu command.
                int before = gridPixels();
                window.ViewVerticalGridMenuItemStatus.Call(null);
                // More than a quarter of the canvas height shows the line was there to begin with.
                Assert.True(before > area.GetGraphDrawCanvasHeight() / 4, "grid pixels with the grid on: " + before);
                // None remain once the vertical grid is off.
                Assert.Equal(0, gridPixels());
            }
        }
    }
}
