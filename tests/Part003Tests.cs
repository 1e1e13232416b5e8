/*
 * Drives a client library against a simulated CPU whose model, memory card folder and remote
 * password are read from the CPUSIM_MODEL, CPUSIM_CARD and CPUSIM_PASSWORD environment variables.
 * xUnit builds a new instance for each test. Each test therefore gets its own temporary card,
 * holding a CSV and a 3000-byte binary file under LOGGING/LOG01, and a library attached with an
 * LCPU project on an SD card. Dispose closes the project, disposes the library and deletes the
 * folder. The tests list and read card files, check flat names on a QCPU ATA card, provoke error
 * messages, convert device names and run a real-time monitor session, setting the process-wide
 * model back to LCPU after changing it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using GalleRex.Elvivia;
using GalleRex.HsDataLoggerUnit;
using Xunit;

namespace GLViewer.Tests
{
    // Part 003's CDZClientlib against the simulated CPU (stubs/CpuSim): model and memory card from
    // the CPUSIM_MODEL / CPUSIM_CARD settings.
    [Collection("CPU stand-in")]
    public class Part003Tests : IDisposable
    {
        /// <summary>
        /// Supplies getProject from one CDZProject created with each Lib, so the fixture's library
        /// and the QCPU test's second library each keep a project of their own.
        /// </summary>
        class Lib : CDZClientlib
        {
            readonly CDZProject project = new CDZProject();
            protected override CDZProject getProject() { return project; }
        }

        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) makes the folder name unique per test
        /// instance, so no two tests share card contents.
        /// </summary>
        readonly string card = Path.Combine(Path.GetTempPath(), "cpucard" + Guid.NewGuid().ToString("N"));
        readonly Lib lib = new Lib();

        public Part003Tests()
        {
            // The folder tree is created first because WriteAllText and WriteAllBytes do not
            // create missing directories.
            Directory.CreateDirectory(Path.Combine(card, "LOGGING", "LOG01"));
            File.WriteAllText(Path.Combine(card, "LOGGING", "LOG01", "00000001.CSV"), "a,b\n1,2\n");
            // The byte cast wraps, so the 3000 bytes run 0..255 and repeat: i = 256 gives 0, and i
            // = 2999 gives 183 (2999 − 11 × 256).
            File.WriteAllBytes(Path.Combine(card, "LOGGING", "LOG01", "00000002.BIN"), Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());
            // Both variables are set before Attach and CreateProject run, and the asserts make
            // setup fail at once if either call does not return Success.
            Environment.SetEnvironmentVariable("CPUSIM_CARD", card);
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "LCPU");
            Assert.Equal(CDZClientlib.Success, lib.Attach());
            Assert.Equal(CDZClientlib.Success, lib.CreateProject((PLC_TYPE)CDZClientlib.LCpuType, (MEMORY_CARD_TYPE)CDZClientlib.SDCard));
        }

        /// <summary>
        /// The project is closed and the library disposed before the folder is deleted recursively,
        /// so the deletion comes after the library has finished with the card.
        /// </summary>
        public void Dispose()
        {
            lib.CloseProject();
            lib.Dispose();
            Directory.Delete(card, true);
        }

        [Fact]
        public void ListsAndReadsTheMemoryCardFiles()
        {
            // For each listed file the full read sequence runs: select the drive, open for
            // reading, poll progress to 100, ask the size, read that many bytes, close. The bytes
            // must equal the file on disk and the read count must equal the listed length.
            Assert.True(lib.WhoAreYou());
            UnitFileInfo[] files = new UnitFileInfo[0];
            int count = 0;
            Assert.True(lib.GetAllPlcFileList(CDZClientlib.extendRom, ref files, ref count));
            // Names come back relative to the card root with forward slashes, in this order, and
            // are later combined with the card folder as they are.
            Assert.Equal(new[] { "LOGGING/LOG01/00000001.CSV", "LOGGING/LOG01/00000002.BIN" }, files.Select(f => f.Name));
            foreach (UnitFileInfo file in files)
            {
                int size = 0, progress = 0, read = 0;
                Assert.True(lib.SetDriveData(CDZClientlib.extendRom));
                Assert.True(lib.Open(ref size, CDZClientlib.modeRead, file.Name, CDZClientlib.sysFilePcGroupGen, "", CDZClientlib.filePcGroupPc));
                // Every GetProgress call must succeed; the loop leaves once the reported value
                // reaches 100, and only then is the size taken.
                while (progress < 100)
                    Assert.True(lib.GetProgress(ref progress));
                Assert.True(lib.GetSize(ref size));
                byte[] data = new byte[size];
                Assert.True(lib.Read(ref data, size, ref read));
                Assert.True(lib.Close());
                Assert.Equal(File.ReadAllBytes(Path.Combine(card, file.Name)), data);
                // For the CSV "a,b\n1,2\n" the count is 8 bytes; for the binary file it is 3000.
                Assert.Equal(file.Length, read);
            }
        }

        /// <summary>
        /// A QCPU with an ATA card lists every file without folders, both the LOGGING/LOG01 files
        /// and the ROOT.CSV written here. The listed name, prefixed with "/ATA/" and passed through
        /// GetPathWithoutATA, must open the file. A second Lib is used because the fixture's
        /// library holds an LCPU project.
        /// </summary>
        [Fact]
        public void AQcpuAtaCardListsItsFilesByTheNamesTheDownloadAndOpenTake()
        {
            // Added only for this test; it lands in the card's root, beside the LOGGING folder.
            File.WriteAllText(Path.Combine(card, "ROOT.CSV"), "r\n");
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "QCPU");
            using (Lib qcpu = new Lib())
            {
                try
                {
                    Assert.Equal(CDZClientlib.Success, qcpu.Attach());
                    Assert.Equal(CDZClientlib.Success, qcpu.CreateProject((PLC_TYPE)CDZClientlib.QCpuType, (MEMORY_CARD_TYPE)CDZClientlib.ATACard));
                    UnitFileInfo[] files = new UnitFileInfo[0];
                    int count = 0, size = 0;
                    Assert.True(qcpu.GetAllPlcFileList(CDZClientlib.extendRom, ref files, ref count));
                    // The card has no folders: the files below LOGGING/LOG01 are named as those of its root.
                    Assert.Equal(new[] { "00000001.CSV", "00000002.BIN", "ROOT.CSV" }, files.Select(f => f.Name));
                    // Part 007's download (FileDownloadController.SelectDestination) refuses a name that is no file name.
                    Assert.DoesNotContain(files, f => GalleRex.Elvivia.SW1DNN_VIEWER.Common.FileUtil.ContainsInvalidFileNameChars(f.Name));
                    // Open, as QCPUClient.GetFile names the file of the card's root folder "/ATA".
                    string path = GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetPathWithoutATA("/ATA/" + files[0].Name).TrimStart('/');
                    // TrimStart('/') drops any leading slash from the helper's result, so Open
                    // gets a name without a leading separator.
                    Assert.True(qcpu.Open(ref size, CDZClientlib.modeRead, path, CDZClientlib.sysFilePcGroupGen, "", CDZClientlib.filePcGroupPc));
                    // 8 is the length of "a,b\n1,2\n", which shows the path reached 00000001.CSV.
                    Assert.Equal(8, size);
                    Assert.True(qcpu.Close());
                }
                finally
                {
                    // This runs even when an assert fails: the project is closed and the model
                    // reset to LCPU before using disposes qcpu, so the fixture's Dispose and later
                    // tests see an LCPU.
                    qcpu.CloseProject();
                    Environment.SetEnvironmentVariable("CPUSIM_MODEL", "LCPU");
                }
            }
        }

        [Fact]
        public void AMissingFileAnotherCpuModelOrNoPasswordGiveTheLibrarysErrors()
        {
            // Three failures are each read back through GetLastError and GetErrorMessage. The
            // first opens a missing file. The second calls WhoAreYou after the model variable
            // becomes QCPU under an LCPU project. The third calls WhoAreYou while the CPU expects
            // password "pw1", until SetRemotePassword supplies it.
            int size = 0;
            uint error = 0;
            string message = null;
            // Literal 0 and 1 are passed for the group arguments; the missing name is expected to
            // make Open return false.
            Assert.False(lib.Open(ref size, CDZClientlib.modeRead, "NOFILE.CSV", 0, "", 1));
            lib.GetLastError(ref error);
            Assert.True(lib.GetErrorMessage(error, ref message));
            Assert.Contains("does not exist", message);

            // The project was created for an LCPU in the constructor, so changing only the
            // variable makes the identification fail.
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "QCPU");
            Assert.False(lib.WhoAreYou());
            lib.GetLastError(ref error);
            lib.GetErrorMessage(error, ref message);
            Assert.Contains("CPU model differs", message);

            // The model is reset before the password case, so only the password can make WhoAreYou
            // fail.
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "LCPU");
            Environment.SetEnvironmentVariable("CPUSIM_PASSWORD", "pw1");
            try
            {
                Assert.False(lib.WhoAreYou());
                lib.GetLastError(ref error);
                lib.GetErrorMessage(error, ref message);
                Assert.Equal("The remote password does not match.", message);
                Assert.True(lib.SetRemotePassword("pw1"));
                Assert.True(lib.WhoAreYou());
            }
            finally
            {
                // Passing null removes the variable, so later tests see no password.
                Environment.SetEnvironmentVariable("CPUSIM_PASSWORD", null);
            }
        }

        [Fact]
        public void AWrongDeviceNameIsRefused()
        {
            // "X1F" converts to device code 0x9C and number 0x1F, that is 31, and converts back to
            // the same string. "QD100" is refused, and its return value itself, not GetLastError,
            // is passed to GetErrorMessage.
            EDeviceName device = new EDeviceName();
            string name = null, message = null;
            Assert.Equal(CDZClientlib.Success, lib.ConvertToEDevCodeFromString("X1F", device));
            Assert.Equal(0x9C, device.cDevCode);
            Assert.Equal(0x1F, device.wDevNo);
            Assert.Equal(CDZClientlib.Success, lib.ConvertToStringFromEDevCode(device, ref name));
            Assert.Equal("X1F", name);

            uint result = lib.ConvertToEDevCodeFromString("QD100", device);
            Assert.NotEqual(CDZClientlib.Success, result);
            Assert.True(lib.GetErrorMessage(result, ref message));
            Assert.Equal("The device name is wrong.", message);
        }

        /// <summary>
        /// Builds one monitor row from a device name, type and type size.
        /// </summary>
        static CDZRealTimeMonDevSet Device(string name, ushort type, ushort size)
        {
            return new CDZRealTimeMonDevSet { szDeviceName = name, wDeviceType = type, wDeviceTypeSize = size };
        }

        [Fact]
        public void RealTimeMonitorOfTwoDevices()
        {
            // Four rows are registered: D100 word, M0 bit, a blank row and D200 double word. The
            // offsets read below give the per-scan layout: D100 at byte 0, M0 at byte 2, D200 at
            // byte 4, so the blank row takes no bytes.
            CDZRealTimeMonInfo info = new CDZRealTimeMonInfo();
            info.lpRealTimeMonDevList.arylpRealTimeMonDevSet = new[] {
                Device("D100", CDZClientlib.RealTime_Mon_Dev_Word, CDZClientlib.RealTime_Mon_DevSize_Word),
                Device("M0", CDZClientlib.RealTime_Mon_Dev_Bit, CDZClientlib.RealTime_Mon_DevSize_Bit),
                Device("", CDZClientlib.RealTime_Mon_Dev_Word, CDZClientlib.RealTime_Mon_DevSize_Word), // a blank row: no device, D200 keeps its own record
                Device("D200", CDZClientlib.RealTime_Mon_Dev_Dword, CDZClientlib.RealTime_Mon_DevSize_DWord) };
            CDZRealTimeMonStartTime start = new CDZRealTimeMonStartTime();
            // Stopping before RealTimeMonOpen must fail.
            Assert.False(lib.RealTimeMonStop(0, 0, 0, info, ref start));

            Assert.True(lib.RealTimeMonOpen());
            Assert.True(lib.RealTimeMonRegistData(0, (byte)CDZClientlib.RealTime_Mon_Progression, (byte)CDZClientlib.RealTime_Mon_Scan_Run, info, ref start));
            // The year byte is printed as hexadecimal digits and parsed as decimal, so a byte 0x42
            // reads as 42 and is compared with the two-digit year.
            Assert.Equal(DateTime.Now.Year % 100, int.Parse(start.ucYear.ToString("X")));
            // 200 ms at one scan per 10 ms gives about 20 scans, enough for the 10 asked for next.
            System.Threading.Thread.Sleep(200);   // the CPU scans every 10 ms from the start
            Assert.True(lib.RealTimeMonRun(10));
            CDZRealTimeMonData result = new CDZRealTimeMonData();
            ushort size = 0;
            Assert.True(lib.RealTimeMonGetResult(ref size, ref result));
            Assert.Equal(10, result.wResultScanCount);
            // The returned size is the scan count times the bytes per scan, so 10 scans of S bytes
            // give 10 × S.
            Assert.Equal(result.wResultScanCount * result.wResultDeviceSize, size);
            byte[] data = result.arybRealTimeMonResultData;
            int scanSize = result.wResultDeviceSize;
            // D100 reads 100, 101 and 109 at scans 0, 1 and 9, one more per scan. M0 at offset 2
            // reads 0 at scan 4 and 1 at scan 5. D200 at offset 4 of scan 9 reads 300009.
            Assert.Equal(new[] { 100, 101, 109 }, new[] { 0, 1, 9 }.Select(s => (int)BitConverter.ToInt16(data, s * scanSize)));
            Assert.Equal(new[] { 0, 1 }, new[] { 4, 5 }.Select(s => (int)BitConverter.ToInt16(data, s * scanSize + 2)));
            Assert.Equal(300009, BitConverter.ToInt32(data, 9 * scanSize + 4));
            // With the monitor open, the same Stop call now succeeds, and Close ends the session.
            Assert.True(lib.RealTimeMonStop(0, 0, 0, info, ref start));
            Assert.True(lib.RealTimeMonClose());
        }

        [Fact]
        public void AGermanOrChineseUiCultureSendsTheNamesInItsAnsiCodePage()
        {
            CDZRealTimeMonInfo info = new CDZRealTimeMonInfo();
            info.lpRealTimeMonDevList.arylpRealTimeMonDevSet = new[] { Device("D100", CDZClientlib.RealTime_Mon_Dev_Word, CDZClientlib.RealTime_Mon_DevSize_Word) };
            // Thirteen German and Chinese culture names are tried in turn. After an open, register
            // and close with each as the thread's UI culture, GetCodePageByThreadCulture must
            // equal the culture's ANSICodePage, such as 1252 for de-DE. The name is put before
            // both values so a failing assert shows which culture broke.
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                foreach (string name in new[] { "de", "de-DE", "de-CH", "de-AT", "de-LU", "de-LI", "zh-TW", "zh-HK", "zh-MO", "zh-Hant", "zh-Hans", "zh-CN", "zh-SG" })
                {
                    CultureInfo culture = new CultureInfo(name);
                    Thread.CurrentThread.CurrentUICulture = culture;
                    CDZRealTimeMonStartTime start = new CDZRealTimeMonStartTime();
                    Assert.True(lib.RealTimeMonOpen());
                    Assert.True(lib.RealTimeMonRegistData(0, (byte)CDZClientlib.RealTime_Mon_Progression, (byte)CDZClientlib.RealTime_Mon_Scan_Run, info, ref start));
                    Assert.True(lib.RealTimeMonClose());
                    Assert.Equal(name + " " + culture.TextInfo.ANSICodePage, name + " " + lib.GetCodePageByThreadCulture());
                }
            }
            finally
            {
                // The former UI culture is restored so later code on this thread does not run
                // under the last culture tried.
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }
    }
}
