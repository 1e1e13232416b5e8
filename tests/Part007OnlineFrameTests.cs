/*
 * Runs the file downloader and the main frame controller's recent-folder list against live
 * clients: a UnitClient connected to the logger unit server from Part007OnlineTests, and an
 * RCPUClient run with CPUSIM_MODEL and CPUSIM_CARD set for the test and restored afterwards.
 * Downloads are judged both by their return value and by the arguments of DownloadCompleted, and
 * the recent-folder tests check the menu text the controller builds from file locations.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GalleRex.Elvivia;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using Xunit;

namespace GLViewer.Tests
{
    /// <summary>
    /// Download and recent unit folders through the main frame's controller, against
    /// the logger-unit stand-in that Part007OnlineTests starts.
    /// </summary>
    public class Part007OnlineFrameTests
    {
        [Fact]
        public void FileDownloader_SavesTwoFilesOfTheUnitToAFolder()
        {
            // A new folder per run, so saved files cannot collide with those of another run.
            string folder = Path.Combine(Path.GetTempPath(), "dl" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            LoggerUnitInfo unit = Part007OnlineTests.Unit(LOGGING_OBJECT.LOGGER_UNIT, UNIT_CONNECTION_TYPE.IP_ADDRESS, "127.0.0.1");
            // Connected retries Connect until the unit server answers.
            using (UnitClient client = Part007OnlineTests.Connected(new UnitClient(unit)))
            using (FileDownloader downloader = new FileDownloader(null, client))
            {
                FileDownloadEventArgs done = null;
                downloader.DownloadCompleted += (s, e) => done = e;
                string[] saved = { Path.Combine(folder, "a.csv"), Path.Combine(folder, "b.csv") };
                // Unit paths and local destinations are paired by position, a.csv to the first
                // destination and b.csv to the second.
                Assert.True(downloader.Download(new[] { "/CF/LOG/a.csv", "/CF/LOG/b.csv" }, saved));
                Assert.True(done.Result);
                // The completed event lists one entry per file, in the order given, each with its
                // destination.
                Assert.Equal(saved, done.FileDownloadInfos.Select(i => i.DestinationFileName));
                // b.csv's content as written by StartUnit shows that the second pairing was not
                // swapped.
                Assert.Equal("t,v\n3,4\n5,6\n", File.ReadAllText(saved[1]));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FileDownloader_SavesAFileOfAnRcpuAndFailsWhereTheFolderIsGone()
        {
            string card = Path.Combine(Path.GetTempPath(), "rcpucard" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(card, "LOGGING"));
            File.WriteAllText(Path.Combine(card, "LOGGING", "00000001.CSV"), "a,b\n1,2\n");
            // The old values are kept so finally can restore them; setting a variable to null
            // removes it, which covers one that was not set before.
            string model = Environment.GetEnvironmentVariable("CPUSIM_MODEL"), oldCard = Environment.GetEnvironmentVariable("CPUSIM_CARD");
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "RCPU");
            Environment.SetEnvironmentVariable("CPUSIM_CARD", card);
            // Program.ThisApplication is a public static field reached by reflection, and it is
            // filled only when no earlier test has set it.
            System.Reflection.FieldInfo application = typeof(MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication");
            if (application.GetValue(null) == null)
                application.SetValue(null, new MainFrame());   // the client sets the main frame's cursor, as in the program
            LoggerUnitInfo cpu = new LoggerUnitInfo { SelectObject = LOGGING_OBJECT.RCPU, DzConnectData = new CDZCnctData { szHostAddress = "127.0.0.1", lTimeOut = 5000 } };
            try
            {
                using (RCPUClient client = new RCPUClient(null, cpu))
                using (FileDownloader downloader = new FileDownloader(null, client))
                {
                    FileDownloadEventArgs done = null;
                    downloader.DownloadCompleted += (s, e) => done = e;
                    // The RCPU client has to be connected before the downloader uses it.
                    Assert.True(client.Connect());
                    string saved = Path.Combine(card, "a.csv");
                    // The card's LOGGING/00000001.CSV is asked for as /SD/LOGGING/00000001.CSV.
                    Assert.True(downloader.Download(new[] { "/SD/LOGGING/00000001.CSV" }, new[] { saved }));
                    Assert.Equal("a,b\n1,2\n", File.ReadAllText(saved));
                    // A destination folder removed after it was chosen: the download fails, not the program.
                    Assert.False(downloader.Download(new[] { "/SD/LOGGING/00000001.CSV" }, new[] { Path.Combine(card, "GONE", "a.csv") }));
                    // done holds the second download's arguments, since the handler overwrites it
                    // on each completion.
                    Assert.False(done.Result);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CPUSIM_MODEL", model);
                Environment.SetEnvironmentVariable("CPUSIM_CARD", oldCard);
                Directory.Delete(card, true);
            }
        }

        [Fact]
        public void RecentUnitFolders_ShowTheAddressOfACpuReadBackWithItsConnectionData()
        {
            MainFrameController controller = new MainFrameController();
            // As the file select controller makes the location of a file opened from the LCPU over Ethernet.
            CDZCnctData data = new CDZCnctData { lUnitType = 44, szHostAddress = "127.0.0.1", lTimeOut = 5000 };
            // The location comes from HistoricalWindowArgs built with a unit path, the address,
            // the LCPU-over-IP connection type and the connection data above.
            controller.AddRecentFolder(new[] { new HistFileAccessor.HistoricalWindowArgs("/SD/LOGGING/LOG01/A.CSV", "127.0.0.1",
                UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS, data, null, "127.0.0.1").FileLocation });
            ToolStripMenuItem menu = new ToolStripMenuItem();
            controller.OpenRecentUnitFolder(menu);
            Assert.Equal("&1 LCPU(127.0.0.1):/LOGGING/LOG01", menu.DropDownItems[0].Text);
        }

        [Fact]
        public void RecentUnitFolders_ListTheFoldersOfFilesOpenedFromUnits()
        {
            MainFrameController controller = new MainFrameController();
            // Three files in two folders; /CF/LOG is used first and last.
            foreach (string path in new[] { "/CF/LOG/a.csv", "/CF/OLD/x.csv", "/CF/LOG/b.csv" })
            {
                // As HistoricalWindowArgs makes the location of a file read from a unit.
                LocationOfFile location = new LocationOfFile { Path = path, ServerAddress = IPAddress.Loopback, ConnectionType = UNIT_CONNECTION_TYPE.IP_ADDRESS,
                    SelectObject = LOGGING_OBJECT.LOGGER_UNIT, StorageMedium = LOGGING_STORAGE_MEDIUM.LOGGER_UNIT };
                controller.AddRecentFolder(new[] { location });
            }
            ToolStripMenuItem menu = new ToolStripMenuItem();
            // Traced: LOG, then OLD, then LOG again leaves LOG the most recent, so it is &1 and
            // OLD &2; Take(2) limits the check to those two entries.
            controller.OpenRecentUnitFolder(menu);
            // The folder used last comes first; a folder used again is not listed twice.
            Assert.Equal(new[] { "&1 High-Speed Data Logger Unit(127.0.0.1):/LOG", "&2 High-Speed Data Logger Unit(127.0.0.1):/OLD" },
                menu.DropDownItems.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
        }
    }
}
