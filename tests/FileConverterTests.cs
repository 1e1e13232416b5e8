/*
 * Builds small logger and CPU binary files byte by byte, in a folder unique to each test instance.
 * The files are run through ConvertUtil.AddFiles and ConvertFiles as the converter form does, and
 * the CSV or tab-separated TXT lines written next to them are compared. Other tests round-trip
 * output format texts through their parsers, check that a cloned output format is independent, and
 * re-enable a CustomFlexGrid after shrinking it. xUnit makes one instance per test, so each test
 * gets its own folder, which Dispose deletes with its contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Util;
using Xunit;

namespace GLViewer.Tests
{
    public class FileConverterTests : IDisposable
    {
        /// <summary>
        /// "N" gives the GUID as 32 hex digits with no dashes, so folders of parallel or earlier
        /// runs never collide.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "conv" + Guid.NewGuid().ToString("N"));

        public FileConverterTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // The 22-byte header: id, version, type (1 data, 2 event), 16-byte model name.
        static void Header(BinaryWriter w, string id, byte version, byte type)
        {
            // Every id used here has 4 ASCII characters: 4 + 1 + 1 + 16 = 22 bytes.
            w.Write(Encoding.ASCII.GetBytes(id));
            w.Write(version);
            w.Write(type);
            w.Write(new byte[16]);
        }

        string Save(string name, MemoryStream m)
        {
            // The output is found by changing this name's extension, so every file needs a
            // distinct name.
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, m.ToArray());
            return path;
        }

        // Adds the files and converts them the way the converter form does.
        Dictionary<ConvertFileInfo, ConvertModelType> Convert(params string[] paths)
        {
            var cnvList = new Dictionary<ConvertFileInfo, ConvertModelType>();
            bool isRemoved;
            // AddFiles must accept every path; otherwise conversion would run on a smaller list.
            Assert.False(ConvertUtil.AddFiles(cnvList, new List<string>(paths), out isRemoved).IsError);
            var info = new ConvertInstractionInfo { CnvFileInfoList = cnvList };
            // ConvertFiles is called on this thread, not through RunWorkerAsync. The worker only
            // carries progress, and ReportProgress throws unless WorkerReportsProgress is set.
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            int count = 0;
            Assert.False(ConvertUtil.ConvertFiles(info, worker, ref count).IsError);
            // Converted files are expected to leave the list, so an empty result means all
            // converted; the wrong-id test shows a failed file staying.
            return info.CnvFileInfoList;
        }

        [Fact]
        public void LoggerDataFileConvertsToCsv()
        {
            var m = new MemoryStream();
            var w = new BinaryWriter(m);
            Header(w, "MDLB", 1, 1);
            w.Write(50u);                // size before the records: 22 + 12 + 2 columns of 8
            w.Write(15u);                // record size
            w.Write((ushort)0x000D);     // seconds, index, trigger
            w.Write((ushort)2);
            foreach (var c in new[] { new { n = "D0", size = 2, type = 1 }, new { n = "X0", size = 1, type = 0 } })
            {
                // Each column entry is 8 bytes: the entry size, the data size and the type as
                // three ushorts, then the 2-byte ASCII name. D0 is a 2-byte word of type 1, X0 a
                // 1-byte bit of type 0.
                w.Write((ushort)8); w.Write((ushort)c.size); w.Write((ushort)c.type); w.Write(Encoding.ASCII.GetBytes(c.n));
            }
            for (uint i = 1; i <= 2; i++)
            {
                // Record: 0xFF start, uint seconds, uint index, ushort trigger, short D0, byte X0,
                // 0xFE end; 1 + 4 + 4 + 2 + 2 + 1 + 1 = 15 bytes, the declared record size.
                w.Write((byte)0xFF); w.Write(86400u * i); w.Write(i); w.Write((ushort)i);
                w.Write((short)(-5 * i)); w.Write((byte)(i % 2)); w.Write((byte)0xFE);
            }
            string bin = Save("data.BIN", m);

            // For i = 1: 86400 s is 1970/01/02, D0 is -5, X0 is 1 and trigger 1 shows "*". For i =
            // 2: 1970/01/03, -10, 0 and trigger 2 shows "-".
            Assert.Empty(Convert(bin));
            Assert.Equal(new[] {
                "[LOGGING],1,2,3,4",
                "DATETIME[YYYY/MM/DD hh:mm:ss.s],INDEX,SHORT[DEC.0],BIT[1;0],TRIGGER[*;-]",
                "TIME,INDEX,D0,X0,Trigger",
                "1970/01/02 00:00:00.0,1,-5,1,*",
                "1970/01/03 00:00:00.0,2,-10,0,-" }, File.ReadAllLines(Path.ChangeExtension(bin, ".CSV")));
        }

        /// <summary>
        /// UTF-16 little-endian, two bytes per character: "Alarm" is 10 bytes and "D100" is 8.
        /// </summary>
        static byte[] U(string s) { return Encoding.Unicode.GetBytes(s); }

        [Fact]
        public void LoggerEventFileConvertsToUnicodeText()
        {
            var m = new MemoryStream();
            var w = new BinaryWriter(m);
            Header(w, "MRLB", 1, 2);
            w.Write(0u);                             // patched below
            w.Write((ushort)(0x0010 | 0x4000 | 0x8000)); // comment, event names, data names
            // One event name entry of 2 + 2 + 10 = 14 bytes: its size, event number 1 and "Alarm".
            w.Write((ushort)1); w.Write((ushort)(4 + 10)); w.Write((ushort)1); w.Write(U("Alarm"));
            // One data name entry of 2 + 8 = 10 bytes: its size and "D100".
            w.Write((ushort)1); w.Write((ushort)(2 + 8)); w.Write(U("D100"));
            // The offset where the records start, written back into the header's size field once
            // known.
            long before = m.Position;
            var records = new[] {
                new { no = (ushort)1, status = (ushort)1, comment = "c1", devices = true },
                new { no = (ushort)0, status = (ushort)0, comment = "", devices = false } };
            foreach (var r in records)
            {
                long start = m.Position;
                // The record size after the 0xFF start byte is patched once the record's end is
                // known; 60 seconds prints as 00:01:00.
                w.Write((byte)0xFF); w.Write(0u); w.Write(60u); w.Write(r.no); w.Write(r.status);
                w.Write((ushort)U(r.comment).Length); w.Write(U(r.comment));
                w.Write((ushort)(r.devices ? 2 : 0));
                if (r.devices)
                {
                    // The entry with 1 in its second field prints under the data name D100, and
                    // the one with 0x1000 as Count, with their last fields 42 and 7.
                    w.Write((ushort)8); w.Write((ushort)1); w.Write((ushort)2); w.Write((ushort)2); w.Write((ushort)42);
                    w.Write((ushort)8); w.Write((ushort)0x1000); w.Write((ushort)2); w.Write((ushort)2); w.Write((ushort)7);
                }
                w.Write((byte)0xFE);
                long end = m.Position;
                // Writes end - start over the placeholder, one byte after the start marker, then
                // moves back to the end.
                m.Position = start + 1; w.Write((uint)(end - start)); m.Position = end;
            }
            // Offset 22, right after the header, holds where the records begin.
            m.Position = 22; w.Write((uint)before);
            string bin = Save("event.BIN", m);

            Assert.Empty(Convert(bin));
            // Record 0 has no name entry and no devices, yet prints as "RD81DL96 Start" with empty
            // comment and values.
            Assert.Equal(new[] {
                "[EVENT]\tRD81DL96_1\t2\t3\t4",
                "DATETIME[YYYY/MM/DD hh:mm:ss.s]\tSHORT[DEC.0]\tSTRING[32]\tSHORT[DEC.0]\tSTRING[32]\tSTRING[16664]",
                "TIME\tNUMBER\tEVENT\tSTATUS\tCOMMENT\tVALUES",
                "1970/01/01 00:01:00.0\t1\tAlarm\t1\tc1\tD100=42;Count=7",
                "1970/01/01 00:01:00.0\t0\tRD81DL96 Start\t0\t\t" }, File.ReadAllLines(Path.ChangeExtension(bin, ".TXT")));
        }

        [Fact]
        public void FileWithWrongIdIsRefused()
        {
            var m = new MemoryStream();
            // A header alone, with an id no converter knows.
            Header(new BinaryWriter(m), "MXYZ", 1, 1);
            string bin = Save("wrong.BIN", m);

            var cnvList = new Dictionary<ConvertFileInfo, ConvertModelType>();
            bool isRemoved;
            ConvertUtil.AddFiles(cnvList, new List<string> { bin }, out isRemoved);
            // AddFiles reports the file as removed and keeps nothing.
            Assert.True(isRemoved);
            Assert.Empty(cnvList);

            // Given to the conversion anyway, it stays in the list as not converted.
            var info = new ConvertInstractionInfo();
            // Added straight to the list, bypassing the id check in AddFiles.
            info.CnvFileInfoList.Add(new ConvertFileInfo(bin, bin + ".TXT", ConvertFileType.UNICODE), ConvertModelType.Other);
            int count = 0;
            ConvertUtil.ConvertFiles(info, new BackgroundWorker { WorkerReportsProgress = true }, ref count);
            Assert.Single(info.CnvFileInfoList);
            // Conversion fails quietly: the entry remains and no output file is written.
            Assert.False(File.Exists(bin + ".TXT"));
        }

        // CPU data file: date and index, one word column D0.
        [Theory]
        [InlineData("MFCB", "[LOGGING]\tFX5CPU_1\t2\t3\t4")]
        [InlineData("MRCB", "[LOGGING]\tRCPU_1\t2\t3\t4\t5")]
        public void CpuDataFileHasTheDataTypeRowSecond(string id, string first)
        {
            var m = new MemoryStream();
            var w = new BinaryWriter(m);
            Header(w, id, 1, 1);
            w.Write((ushort)0x0021);
            w.Write((ushort)1);
            w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)1); w.Write((ushort)0);
            // 4 is the byte length of the UTF-16 name "D0".
            w.Write((ushort)2); w.Write((ushort)4); w.Write(U("D0"));
            // The six bytes 24, 1, 2, 3, 4, 5 come out as 2024/01/02 03:04:05.
            w.Write((ushort)0); w.Write((ushort)0); w.Write(new byte[] { 24, 1, 2, 3, 4, 5 }); w.Write((ushort)6);
            w.Write(1u); w.Write((short)10); w.Write((ushort)0);
            string bin = Save(id + ".BIN", m);

            // The ids differ only in the first line: FX5CPU_1 with four numbers, RCPU_1 with five.
            Assert.Empty(Convert(bin));
            string[] lines = File.ReadAllLines(Path.ChangeExtension(bin, ".TXT"));
            Assert.Equal(first, lines[0]);
            Assert.Equal("DATETIME[YYYY/MM/DD hh:mm:ss.s]\tINDEX\tSHORT[DEC.0]", lines[1]);
            Assert.Equal("TIME\tINDEX\tD0", lines[2]);
            // The last line is the single record: index 1, D0 value 10.
            Assert.Equal("2024/01/02 03:04:05.0\t1\t10", lines[lines.Length - 1]);
        }

        // The format texts the output format grid shows (and copies) read back as the same format when pasted.
        [Fact]
        public void OutputFormatTextsPasteBackAsTheSameFormat()
        {
            var bit = new OutputFormatBitInfo { OutputFormatBitType = OutputFormatBitType.Specify, BitOnText = "ON", BitOffText = "OFF" };
            OutputFormatBitInfo bitBack;
            Assert.False(ConvertUtil.CheckOutputFormatBitInfo(ConvertFormatInfoUtil.GetOutputFormatBitInfoText(bit), 1200, out bitBack).IsError);
            Assert.Equal(new[] { "ON", "OFF" }, new[] { bitBack.BitOnText, bitBack.BitOffText });

            foreach (var type in new[] { OutputFormatNumberType.Decimal, OutputFormatNumberType.Exponential, OutputFormatNumberType.Hexadecimal })
            {
                // Hexadecimal is given no digit count; the others get 12, so a digit count that is
                // parsed back wrong shows.
                var number = new OutputFormatNumberInfo { OutputFormatNumberType = type, NumberDigit = type == OutputFormatNumberType.Hexadecimal ? 0 : 12 };
                string text = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(number);
                OutputFormatNumberInfo back;
                Assert.False(ConvertUtil.CheckOutputFormatNumberInfo(text, DataType.Short, out back).IsError);
                // Both values are compared as text in one array, so a mismatch shows type and
                // digits together.
                Assert.Equal(new[] { type.ToString(), number.NumberDigit.ToString() }, new[] { back.OutputFormatNumberType.ToString(), back.NumberDigit.ToString() });
                // hexadecimal is refused for real numbers
                Assert.Equal(type == OutputFormatNumberType.Hexadecimal, ConvertUtil.CheckOutputFormatNumberInfo(text, DataType.Float, out back).IsError);
            }
        }

        // A digit count edited on a clone of the output format leaves the original as it was.
        [Fact]
        public void OutputFormatCloneKeepsItsOwnNumberSettings()
        {
            var original = new OutputFormatInfo();
            var copy = (OutputFormatInfo)original.Clone();
            // 6 is the default Float digit count; the clone must copy the per-type number
            // settings, not share them.
            copy.OutputFormatNumberInfoMap[DataType.Float].NumberDigit = 3;
            Assert.Equal(6, original.OutputFormatNumberInfoMap[DataType.Float].NumberDigit);
        }

        // Rows and columns taken away while the grid is disabled: enabling it again restores the cells that are left.
        [Fact]
        public void GridEnabledAgainAfterRowsAndColsRemoved()
        {
            using (var grid = new CustomFlexGrid())
            {
                // Three rows and three columns beyond the fixed ones, of which one each remains
                // after the shrink.
                grid.Rows.Count = grid.Rows.Fixed + 3;
                grid.Cols.Count = grid.Cols.Fixed + 3;
                grid[grid.Rows.Fixed, grid.Cols.Fixed] = "a";
                grid.Enabled = false;
                grid.Rows.Count = grid.Rows.Fixed + 1;
                grid.Cols.Count = grid.Cols.Fixed + 1;
                grid.Enabled = true;
                Assert.Equal("a", grid[grid.Rows.Fixed, grid.Cols.Fixed]);
            }
        }
    }
}
