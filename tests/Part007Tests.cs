/*
 * Tests reading a logging CSV through LoggingCsvReader and checking connection arguments through
 * CnctESInfoChecker. The static constructor fills ModuleInfoManagement's private histricalList by
 * reflection, once, before any test in the class runs, using the ModuleInfo XML beside the test
 * assembly. Csv builds the same small file for each reading test, changing only the version in its
 * header.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007's foundations: a logging file read as MainFrameController.StartFileReading reads it,
    // with the ModuleInfo file shipped beside the program.
    public class Part007Tests
    {
        static Part007Tests()
        {
            // As Program.Main's ModuleInfoManagement.Load, from the test's folder (Load reads the
            // program's folder, which under the test runner is the runner's).
            System.Collections.IList list = (System.Collections.IList)typeof(ModuleInfoManagement)
                .GetField("histricalList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModuleInfo", "ModuleInfo_en-US.xml"));
            // Each node named NODENAME_HISTRICAL under the root becomes one ModuleInfo, appended
            // to the list without clearing it first.
            foreach (XmlNode node in document.DocumentElement.SelectNodes(ModuleInfoManagement.NODENAME_HISTRICAL))
            {
                list.Add(new ModuleInfo(node));
            }
        }

        /// <summary>
        /// Line one holds the logging marker and the version under test, line two the column types
        /// and line three the column names, followed by three data rows.
        /// </summary>
        static byte[] Csv(string version)
        {
            return Encoding.ASCII.GetBytes("[LOGGING]," + version + ",2,3,4\r\n" +
                "DATETIME[YYYY/MM/DD hh:mm:ss.000],INDEX,SHORT[DEC.0],FLOAT[DEC.2]\r\n" +
                "TIME,INDEX,Level,Flow\r\n" +
                "2024/01/02 10:00:00.000,1,10,1.5\r\n" +
                "2024/01/02 10:00:01.000,2,20,2.5\r\n" +
                "2024/01/02 10:00:02.000,3,30,3.5\r\n");
        }

        [Fact]
        public void CsvLoggingFileIsReadWithItsSignalsAndRows()
        {
            byte[] data = Csv("1");
            LoggingCsvReader reader = new LoggingCsvReader();
            Assert.True(reader.IsMatch(data));
            GraphInfo info = (GraphInfo)reader.ToObject(data);
            // Three data rows give three points. Of the four columns, only Level and Flow count as
            // signals, so TIME and INDEX are left out and Level comes first.
            Assert.Equal(3, info.PlotInfo.AllDataLength);
            Assert.Equal(2, info.Setting.AllSignalCount);
            Assert.Equal("Level", ((SignalSetting)info.Setting.AllSignals[0]).Config.Name);
            Assert.Equal("HSDL", ((LoggingConfig)info.Setting.Config).ModuleInfo.Type);
        }

        [Fact]
        public void ConnectionArgumentsOfAnFx5CpuOnItsSerialPortAreChecked()
        {
            // The Open arguments in argsOrder order, as hex text: FX5CPU (210) on COM1 at 9600 bps.
            string[] args = { "80", "0", "ff", "0", "0", "3ff", "210", "2000", "1", "4", "1", "2580", "8", "1", "0", "8",
                "255.255.255.255", "0", "10000", "0", "0", "00000000", "0", "0", "0", "3ff", "0", "0", "0", "0", "1", "1" };
            Assert.True(new CnctESInfoChecker().Check(args));
            // Changing only ProtocolType to "8" turns an accepted argument set into a rejected
            // one.
            args[(int)CnctESInfoChecker.argsOrder.ProtocolType] = "8";
            Assert.False(new CnctESInfoChecker().Check(args));
        }

        [Fact]
        public void CsvLoggingFileOfUnknownVersionIsRefused()
        {
            byte[] data = Csv("9");
            LoggingCsvReader reader = new LoggingCsvReader();
            // The version does not stop IsMatch from accepting the file. Only ToObject refuses
            // version 9, with this message.
            Assert.True(reader.IsMatch(data));
            NotSupportedException e = Assert.Throws<NotSupportedException>(() => reader.ToObject(data));
            Assert.Equal("The version of this logging file is not supported.", e.Message);
        }
    }
}
