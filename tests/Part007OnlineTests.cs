/*
 * Starts the LoggerUnit program on a background thread over a temporary folder and tests the unit
 * clients against it at 127.0.0.1. StartUnit lays out a CF/LOG folder with two CSV files and a
 * subfolder, plus _unit/name.txt holding the unit name, and the static field runs it once. Unit
 * builds connection info for an address, and Connected retries Connect while the server is still
 * coming up. The tests list and fetch files, and check the error codes and the message for a wrong
 * address and a missing folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using Hs = GalleRex.HsDataLoggerUnit;
using Nz = GalleRex.NZ2DL.UnitMngClient;
using Xunit;

namespace GLViewer.Tests
{
    /// <summary>
    /// Part 007's unit clients (open and download logging files) against the
    /// logger-unit stand-in, which listens on the clients' default port 49900 of 127.0.0.1.
    /// </summary>
    public class Part007OnlineTests
    {
        /// <summary>
        /// A static readonly initializer, so StartUnit runs once per process however many tests or
        /// classes use this one.
        /// </summary>
        internal static readonly string unitDir = StartUnit();

        static string StartUnit()
        {
            string dir = Path.Combine(Path.GetTempPath(), "unit" + Guid.NewGuid().ToString("N"));
            // Creating CF/LOG/OLD also creates CF and CF/LOG; the unit lists /CF/LOG with the one
            // folder OLD and the two files written below.
            Directory.CreateDirectory(Path.Combine(dir, "CF", "LOG", "OLD"));
            Directory.CreateDirectory(Path.Combine(dir, "_unit"));
            File.WriteAllText(Path.Combine(dir, "CF", "LOG", "a.csv"), "t,v\n1,2\n");
            File.WriteAllText(Path.Combine(dir, "CF", "LOG", "b.csv"), "t,v\n3,4\n5,6\n");
            File.WriteAllText(Path.Combine(dir, "_unit", "name.txt"), "QD81DL96");
            // The server takes the folder and port 49900; a background thread does not keep the
            // test process alive after the tests end.
            new Thread(() => LoggerUnit.Program.Main(new[] { dir, "49900" })) { IsBackground = true }.Start();
            // Returns without waiting for the server to listen; Connected covers that gap.
            return dir;
        }

        internal static LoggerUnitInfo Unit(LOGGING_OBJECT selectObject, UNIT_CONNECTION_TYPE connectionType, string address)
        {
            // As ConnectionSettingForm makes it from the "Connection via Hub" choice.
            return new LoggerUnitInfo { SelectObject = selectObject, ConnectionType = connectionType, IPAddress = IPAddress.Parse(address) };
        }

        internal static T Connected<T>(T client) where T : UnitClient
        {
            // The loop has no bound of its own: for attempts i = 0 to 49 a connection exception is
            // caught and followed by a 100 ms sleep, about five seconds in all, and the failure at
            // i = 50 is no longer caught and propagates.
            for (int i = 0; ; i++)
            {
                try
                {
                    client.Connect();
                    return client;
                }
                catch (Hs.UnitManageClientException) when (i < 50)
                {
                    Thread.Sleep(100);   // the stand-in is still starting
                }
                catch (Nz.UnitManageClientException) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void UnitClient_ListsAndGetsTheLoggingFilesOfTheUnit()
        {
            using (UnitClient client = Connected(new UnitClient(Unit(LOGGING_OBJECT.LOGGER_UNIT, UNIT_CONNECTION_TYPE.IP_ADDRESS, "127.0.0.1"))))
            {
                // The name is the text StartUnit wrote to _unit/name.txt.
                Assert.Equal("QD81DL96", client.GetUnitName());
                Hs.UnitFileInfo[] files;
                client.GetFileList("/CF/LOG", out files);
                // The folder keeps part 010's directory flag (part 012 has another value for it).
                Assert.Equal(new[] { "OLD" }, files.Where(f => (f.Attributes & Hs.UnitFileAttributes.Directory) != 0).Select(f => f.Name));
                // Plain files are the entries with no attribute flags; they are sorted so the
                // check does not depend on listing order.
                Assert.Equal(new[] { "a.csv", "b.csv" }, files.Where(f => f.Attributes == Hs.UnitFileAttributes.None).Select(f => f.Name).OrderBy(n => n));
                // One GetFile overload returns the bytes, read here as ASCII; the other writes to
                // a local path.
                Assert.Equal("t,v\n1,2\n", System.Text.Encoding.ASCII.GetString(client.GetFile("/CF/LOG/a.csv")));
                string saved = Path.GetTempFileName();
                client.GetFile(saved, "/CF/LOG/b.csv");
                Assert.Equal("t,v\n3,4\n5,6\n", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void UnitClient_WrongAddressRaisesTheNoResponseErrorOfPart010()
        {
            using (UnitClient client = new UnitClient(Unit(LOGGING_OBJECT.LOGGER_UNIT, UNIT_CONNECTION_TYPE.IP_ADDRESS, "127.0.0.2")))
            {
                var e = Assert.Throws<Hs.UnitManageClientException>(() => client.Connect());
                // UnitClientMessage shows "<address> does not respond." for this code.
                Assert.Equal(Hs.UnitManageClientError.UNAVAILABLE_UNIT, e.ErrorCode);
            }
        }

        [Fact]
        public void UnitClient_MissingFolderGivesTheFolderNotFoundMessage()
        {
            LoggerUnitInfo unit = Unit(LOGGING_OBJECT.LOGGER_UNIT, UNIT_CONNECTION_TYPE.IP_ADDRESS, "127.0.0.1");
            using (UnitClient client = Connected(new UnitClient(unit)))
            {
                Hs.UnitFileInfo[] files;
                // GetFileList throws for the missing folder; the message helper then turns the
                // exception, unit and path into text.
                var e = Assert.Throws<Hs.UnitManageClientException>(() => client.GetFileList("/CF/NONE", out files));
                // The message names the unit type and address and drops the /CF prefix, so
                // /CF/NONE shows as /NONE.
                Assert.Equal("The folder High-Speed Data Logger Unit(127.0.0.1):/NONE was not found.",
                    UnitClientMessage.GetGetFileListExceptionMessage(e, unit, "/CF/NONE"));
            }
        }

        [Fact]
        public void UnitClient_nz_RaisesTheExceptionOfPart011()
        {
            // UnitClient_nz goes through the same retry helper, which also catches this client's
            // own exception type.
            using (UnitClient_nz client = Connected(new UnitClient_nz(Unit(LOGGING_OBJECT.NZ2DL_UNIT, UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS, "127.0.0.1"))))
            {
                Nz.UnitFileInfo[] files;
                var e = Assert.Throws<Nz.UnitManageClientException>(() => client.GetFileList("/CF/NONE", out files));
                Assert.Equal(Nz.UnitManageClientError.UNIT_FILE_NOT_FOUND, e.ErrorCode);
            }
        }
    }
}
