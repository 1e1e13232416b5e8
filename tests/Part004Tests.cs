using System;
using System.IO;
using System.Linq;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.SW1DNN_LLUTL.ManualViewer;
using Microsoft.Win32;
using Xunit;
using Esa = GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;

namespace GLViewer.Tests
{
    // Part 004's CDZClientlib2 over ESAdapter against the simulated CPU (stubs/CpuSim) as an RCPU.
    [Collection("CPU stand-in")]
    public class Part004Tests : IDisposable
    {
        /// <summary>
        /// A Guid-named folder under the temporary path, so no two test instances share a card.
        /// </summary>
        readonly string card = Path.Combine(Path.GetTempPath(), "rcpucard" + Guid.NewGuid().ToString("N"));
        readonly CDZClientlib2 lib;

        public Part004Tests()
        {
            Directory.CreateDirectory(Path.Combine(card, "LOGGING"));
            File.WriteAllText(Path.Combine(card, "LOGGING", "00000001.CSV"), "a,b\n1,2\n");
            File.WriteAllText(Path.Combine(card, "LOGGING", "00000002.CSV"), "c,d\n3,4\n5,6\n");
            // The simulated CPU serves this folder as its card. It reports the model given here,
            // which the second test changes after construction and which CheckPLCType then
            // reflects.
            Environment.SetEnvironmentVariable("CPUSIM_CARD", card);
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "RCPU");
            lib = new CDZClientlib2();
        }

        public void Dispose()
        {
            lib.Dispose();
            Directory.Delete(card, true);
        }

        [Fact]
        public void ListsAndReadsLoggingFiles()
        {
            Assert.Equal(CDZClientlibErr.DZCLILIB_SUCCESS, lib.CheckPLCType());
            Assert.Equal(CDZClientlibErr.DZCLILIB_SUCCESS, lib.SetDriveData(2));
            STFILELIST_LLUTIL[] root = new STFILELIST_LLUTIL[0], files = root;
            // length is a ref argument, so it is set to 65535 again before the second listing
            // rather than reusing what the first call left in it.
            int length = 65535;
            Assert.Equal(CDZClientlibErr.DZCLILIB_SUCCESS, lib.GetAllFileListForLFN("", ref root, ref length));
            // The card root holds only the LOGGING folder, and 0x10 is the FAT directory attribute
            // bit.
            Assert.Equal(0x10, root.Single().cAttribute);
            length = 65535;
            Assert.Equal(CDZClientlibErr.DZCLILIB_SUCCESS, lib.GetAllFileListForLFN("LOGGING", ref files, ref length));
            Assert.Equal(new[] { "00000001.CSV", "00000002.CSV" }, files.Select(f => f.szLongFileName));
            // wLastDay is a FAT date whose bits from 9 up count years from 1980. Shifting right by
            // 9 and adding 1980 gives the year, and the current year is expected because the files
            // were just written.
            Assert.Equal(DateTime.Now.Year, (files[1].wLastDay >> 9) + 1980);
            foreach (STFILELIST_LLUTIL file in files)
            {
                int progress = 0, size = 0, result = 0;
                Assert.Equal(0u, lib.DataLoggingOpen());
                Assert.Equal(0u, lib.DataLoggingRead("LOGGING/" + file.szLongFileName));
                // DataLoggingRead only starts the transfer: progress is polled until it reaches
                // 100, and only then are the size and data read.
                while (progress < 100)
                    Assert.Equal(0u, lib.DataLoggingGetProgress(ref progress));
                Assert.Equal(0u, lib.DataLoggingGetSize(ref size));
                byte[] data = new byte[size];
                Assert.Equal(0u, lib.DataLoggingGetData(ref result, ref size, data));
                Assert.Equal(0u, lib.DataLoggingClose());
                // The downloaded bytes must match the card file exactly.
                Assert.Equal(File.ReadAllBytes(Path.Combine(card, "LOGGING", file.szLongFileName)), data);
            }
        }

        [Fact]
        public void AnotherCpuOrAWrongAddressIsRefusedWithItsMessage()
        {
            string message = null, host = null;
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "LCPU");
            Assert.Equal(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU, lib.CheckPLCType());

            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "RCPU");
            // The host name ends in .invalid, a top-level domain that never resolves, so the
            // following CheckPLCType fails with a communication error.
            Assert.Equal(0u, lib.SetCnctInfo(1, 2, "cpu.invalid", 1023, 3000, 2, 0, 5007, 0));
            uint error = lib.CheckPLCType();
            Assert.Equal(0u, lib.GetErrorMessageFromErrCode(error, ref message));
            Assert.StartsWith("Cannot communicate with the CPU", message);
            int unitType = 0, protocol = 0, io = 0, timeout = 0, multi = 0, port = 0, baud = 0;
            ushort retry = 0;
            Assert.Equal(0u, lib.GetCnctInfo(ref unitType, ref protocol, ref host, ref io, ref timeout, ref retry, ref multi, ref port, ref baud));
            // Multi-setting and baud rate are left out, and every other setting must read back as
            // given to SetCnctInfo.
            Assert.Equal(new object[] { 1, 2, "cpu.invalid", 1023, 3000, (ushort)2, 5007 }, new object[] { unitType, protocol, host, io, timeout, retry, port });
        }

        [Fact]
        public void ConvertsDeviceNamesAndRefusesAWrongOne()
        {
            EDeviceName2 device = new EDeviceName2();
            string name = null, message = null;
            Assert.Equal(0u, lib.ConvertToEDevCodeFromString("K4M16", device));
            // K4M16 gives device code 0x01 and number 16. For K4, the field in bits 6 to 9 of
            // wDevModInfo (mask 0x3C0) holds 3.
            Assert.Equal(new[] { 0x01, 16, 3 }, new[] { device.cDevCode, device.wDevNo, (device.wDevModInfo & 0x3C0) >> 6 });
            Assert.Equal(0u, lib.ConvertToStringFromEDevCode(device, ref name));
            Assert.Equal("K4M16", name);
            uint error = lib.ConvertToEDevCodeFromString("D1.G", device);
            Assert.NotEqual(0u, error);
            lib.GetErrorMessageFromErrCode(error, ref message);
            Assert.Equal("The device name is wrong.", message);
        }

        [Fact]
        public void RealTimeMonitorOfTwoDevices()
        {
            Esa.STWREALTIMEMON_INFO_ESA info = new Esa.STWREALTIMEMON_INFO_ESA();
            // The names are NUL-terminated in one string, with wDeviceCount matching them and the
            // setting records in the same order: a word device, then a bit device.
            info.hstRealTimeMonDevList.hszDeviceList = "D10\0M0\0";
            info.hstRealTimeMonDevList.wDeviceCount = 2;
            info.hstRealTimeMonDevList.hstDevSetting = new[] {
                new Esa.STREALTIMEMON_DEV_SET_ESA { wDeviceType = CDZClientlib2.RealTime_Mon_Dev_Word, wDeviceTypeSize = CDZClientlib2.RealTime_Mon_DevSize_Word },
                new Esa.STREALTIMEMON_DEV_SET_ESA { wDeviceNo = 1, wDeviceType = CDZClientlib2.RealTime_Mon_Dev_Bit, wDeviceTypeSize = CDZClientlib2.RealTime_Mon_DevSize_Bit } };
            Esa.STWCPUTIME_ESA start = new Esa.STWCPUTIME_ESA();
            Assert.True(lib.RealTimeMonOpen());
            Assert.True(lib.RealTimeMonRegistData(0, 0, 0, info, ref start));
            // The CPU time is BCD, so printing usYear in hex gives its decimal digits.
            Assert.Equal(DateTime.Now.Year, int.Parse(start.usYear.ToString("X")));
            System.Threading.Thread.Sleep(200);   // the CPU scans every 10 ms from the start
            // Six scans of a 2-byte word plus a 2-byte bit give a result device size of 4 and 6 ×
            // 4 = 24 bytes in all.
            Assert.True(lib.RealTimeMonRun(6));
            Esa.STREALTIMEMON_DATA_ESA result = new Esa.STREALTIMEMON_DATA_ESA();
            ushort size = 0;
            Assert.True(lib.RealTimeMonGetResult(ref size, ref result));
            Assert.Equal(new ushort[] { 6, 4, 24 }, new[] { result.wResultScanCount, result.wResultDeviceSize, size });
            byte[] data = result.ucRealTimeMonResultData;
            // Each 4-byte scan holds the word then the bit as int16. Scans 0, 1 and 5 must read
            // (10, 0), (11, 0) and (15, 1).
            Assert.Equal(new[] { 10, 0, 11, 0, 15, 1 }, new[] { 0, 1, 5 }.SelectMany(s => new int[] { BitConverter.ToInt16(data, s * 4), BitConverter.ToInt16(data, s * 4 + 2) }));
            Esa.STWCPUTIME_ESA end = new Esa.STWCPUTIME_ESA();
            Assert.True(lib.RealTimeMonStop(0, 0, 0, info, ref end));
            Assert.True(lib.RealTimeMonClose());
            // Once the monitor is closed, a forced stop must report failure.
            Assert.True(lib.RealTimeMonStopByForced(0, 0, 0, info, ref end) == false);
        }

        [Fact]
        public void ManualViewerStartsTheInstalledViewer()
        {
            ManualViewer viewer = new ManualViewer();
            string path = null;
            // With the key removed, GetFilePath must fail before the viewer is registered.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\ManualViewer", false);
            Assert.Equal(ManualViewer.False, viewer.GetFilePath(ref path));
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ManualViewer"))
                key.SetValue("Path", "/bin/true");
            try
            {
                Assert.Equal(ManualViewer.True, viewer.GetFilePath(ref path));
                Assert.Equal(ManualViewer.True, viewer.OpenEManual(path, IntPtr.Zero, "en-US", "MANUAL"));
            }
            finally
            {
                // Removed again in finally so the entry is not left in the current user's registry
                // when an assertion fails.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\ManualViewer", false);
            }
        }
    }
}
