/*
 * Runs UnitManageClient end to end against LoggerUnit.Program, which is started in-process on a
 * loopback port and serves a temporary folder as the unit's file system. For each test, the
 * constructor builds unit and host folders with sample files, finds a free port, starts the server
 * on a background thread and connects with retries, and Dispose closes the client and deletes both
 * folders. The tests compare what the client returns or writes with the real files on disk. They
 * also check unit error codes, async completion events, distributed data and cancellation.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GalleRex.RD81DL96.UnitMngClient;
using Xunit;

namespace GLViewer.Tests
{
    /// <summary>
    /// Part 012's UnitManageClient against the logger-unit stand-in on 127.0.0.1.
    /// </summary>
    public class Part012Tests : IDisposable
    {
        /// <summary>
        /// Unit paths resolve under this root, so "/CF/UP/b.bin" is checked on disk as
        /// unitDir\CF\UP\b.bin.
        /// </summary>
        readonly string unitDir = Path.Combine(Path.GetTempPath(), "unit" + Guid.NewGuid().ToString("N"));
        readonly string hostDir = Path.Combine(Path.GetTempPath(), "host" + Guid.NewGuid().ToString("N"));
        readonly int port;
        readonly UnitManageClient client;

        public Part012Tests()
        {
            Directory.CreateDirectory(Path.Combine(unitDir, "CF", "LOG"));
            Directory.CreateDirectory(Path.Combine(unitDir, "_unit"));
            Directory.CreateDirectory(hostDir);
            // These eight bytes are the lengths expected by GetFile and GetFileAttributes later.
            File.WriteAllText(Path.Combine(unitDir, "CF", "LOG", "a.csv"), "t,v\n1,2\n");
            // The 40000 bytes follow the pattern i mod 256, because the byte cast wraps, so a
            // byte-for-byte comparison catches misplaced data.
            File.WriteAllBytes(Path.Combine(unitDir, "CF", "LOG", "b.bin"), Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray());
            // The _unit folder supplies the answer to user request 1 and the credentials that
            // Connect checks.
            File.WriteAllText(Path.Combine(unitDir, "_unit", "name.txt"), "RD81DL96");
            File.WriteAllText(Path.Combine(unitDir, "_unit", "users.txt"), "user:pass\n");
            // Binding to port 0 makes the OS pick a free port; the listener is stopped so the
            // server can bind that number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A background thread does not keep the test process alive after the tests finish.
            new Thread(() => LoggerUnit.Program.Main(new[] { unitDir, port.ToString() })) { IsBackground = true }.Start();
            client = Connect("user", "pass");
        }

        UnitManageClient Connect(string user, string password)
        {
            // Only DISCONNECTED is retried, up to 51 attempts in all (i from 0 to 50), 100 ms
            // apart. Any other error, or a 51st failure, propagates to the caller.
            for (int i = 0; ; i++)
            {
                // Each attempt uses a fresh client instead of reusing one whose connect failed.
                var c = new UnitManageClient(UnitConnectType.IP_ADDRESS, IPAddress.Loopback) { Port = port, ConnectTimeout = 5000, Timeout = 5000 };
                try
                {
                    c.Connect(user, password);
                    return c;
                }
                catch (UnitManageClientException e) when (e.ErrorCode == UnitManageClientError.DISCONNECTED && i < 50)
                {
                    Thread.Sleep(100);   // the stand-in is still starting
                }
            }
        }

        public void Dispose()
        {
            // The client is closed before its folders are removed.
            client.Dispose();
            Directory.Delete(unitDir, true);
            Directory.Delete(hostDir, true);
        }

        [Fact]
        public void ListsGetsAndPutsFiles()
        {
            // Names come back in the order a.csv, b.bin, so list[1] is the 40000-byte file.
            var list = client.GetFileList("/CF/LOG", false);
            Assert.Equal(new[] { "a.csv", "b.bin" }, list.Select(f => f.Name).ToArray());
            Assert.Equal(40000, list[1].Length);

            string a = Path.Combine(hostDir, "a.csv"), b = Path.Combine(hostDir, "b.bin");
            // The host-path overload of GetFile returns the byte count it wrote.
            Assert.Equal(8, client.GetFile(a, "/CF/LOG/a.csv", false));
            Assert.Equal(40000, client.GetFile(b, "/CF/LOG/b.bin", false));
            Assert.Equal(File.ReadAllBytes(Path.Combine(unitDir, "CF", "LOG", "b.bin")), File.ReadAllBytes(b));
            // Without a host path, GetFile returns the contents themselves.
            Assert.Equal("t,v\n1,2\n", Encoding.ASCII.GetString(client.GetFile("/CF/LOG/a.csv", false)));

            client.MakeDir("/CF/UP", false);
            // PutFile accepts either a host file path or a buffer with an explicit length, and
            // returns the bytes sent.
            Assert.Equal(40000, client.PutFile("/CF/UP/b.bin", b, false, false));
            Assert.Equal(3, client.PutFile("/CF/UP/c.txt", new byte[] { 1, 2, 3 }, 3, false, false));
            Assert.Equal(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(unitDir, "CF", "UP", "b.bin")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(unitDir, "CF", "UP", "c.txt")));
        }

        [Fact]
        public void MissingFileRaisesTheUnitsError()
        {
            var e = Assert.Throws<UnitManageClientException>(() => client.GetFile(Path.Combine(hostDir, "x"), "/CF/LOG/none.csv", false));
            Assert.Equal(UnitManageClientError.UNIT_FILE_NOT_FOUND, e.ErrorCode);
            // A failed download must not leave an empty host file behind.
            Assert.False(File.Exists(Path.Combine(hostDir, "x")));
            e = Assert.Throws<UnitManageClientException>(() => client.GetFileList("/CF/NONE", false));
            Assert.Equal(UnitManageClientError.UNIT_FILE_NOT_FOUND, e.ErrorCode);
            // the connection stays usable after an error
            Assert.Equal(2, client.GetFileList("/CF/LOG", false).Length);
        }

        [Fact]
        public void RenamesDeletesAndReadsAttributesAndDiskSpace()
        {
            // The new name is a bare file name, and the file stays in the same folder.
            client.RenameFile("/CF/LOG/a.csv", "c.csv", false);
            client.GetFileAttributes("/CF/LOG/c.csv", false, out UnitFileAttributes attributes, out long length);
            Assert.Equal(8, length);
            // The attributes are flags, so the DIRECTORY bit is masked out on its own.
            Assert.Equal(0, (int)(attributes & UnitFileAttributes.DIRECTORY));

            client.SetFileAttributes("/CF/LOG/c.csv", UnitFileAttributes.READONLY, false);
            // With the fourth argument false, writing over a READONLY file fails; with true, the
            // same put succeeds.
            var e = Assert.Throws<UnitManageClientException>(() => client.PutFile("/CF/LOG/c.csv", new byte[1], 1, false, false));
            Assert.Equal(UnitManageClientError.UNIT_READONLY_FILE, e.ErrorCode);
            Assert.Equal(1, client.PutFile("/CF/LOG/c.csv", new byte[1], 1, true, false));

            // Deleting a non-empty folder removes it together with its contents.
            client.DeleteFile("/CF/LOG", false);
            Assert.False(Directory.Exists(Path.Combine(unitDir, "CF", "LOG")));
            client.GetDiskSpace("/", out long total, out long free, false);
            Assert.True(total >= free && free > 0);
        }

        [Fact]
        public void AsynchronousCallsReportThroughTheirEvents()
        {
            // One AutoResetEvent is reused, and each Set releases exactly one WaitOne. Both
            // handlers below stay subscribed for the rest of the test.
            var done = new AutoResetEvent(false);
            UnitFileInfo[] list = null;
            client.GetFileListCompleted += (s, err, canceled, ex, files) => { list = files; done.Set(); };
            client.GetFileListAsync("/CF/LOG", false);
            Assert.True(done.WaitOne(5000));
            Assert.Equal(2, list.Length);

            UnitManageClientException error = null;
            // error stays null on success and picks up the exception from the second, failing
            // call.
            client.GetFileCompleted += (s, err, canceled, ex, size, data) => { error = ex; done.Set(); };
            client.GetFileAsync(Path.Combine(hostDir, "b.bin"), "/CF/LOG/b.bin", false);
            Assert.True(done.WaitOne(5000));
            Assert.Null(error);
            Assert.Equal(40000, new FileInfo(Path.Combine(hostDir, "b.bin")).Length);
            client.GetFileAsync(Path.Combine(hostDir, "x"), "/CF/LOG/none", false);
            Assert.True(done.WaitOne(5000));
            Assert.Equal(UnitManageClientError.UNIT_FILE_NOT_FOUND, error.ErrorCode);
        }

        [Fact]
        public void UserRequestAndLoginAreServedFromTheUnitsFolder()
        {
            byte[] rsp = new byte[256];
            // Request 1 returns 0 and writes the unit's name into rsp, with size giving its
            // length. Request 2 returns 1.
            Assert.Equal(0, client.ExecRequest(1, null, 0, rsp, out int size));
            Assert.Equal("RD81DL96", Encoding.UTF8.GetString(rsp, 0, size));
            Assert.Equal(1, client.ExecRequest(2, null, 0, rsp, out size));

            // INVALID_PASSWORD is not retried by Connect, so it surfaces at once.
            var e = Assert.Throws<UnitManageClientException>(() => Connect("user", "wrong"));
            Assert.Equal(UnitManageClientError.INVALID_PASSWORD, e.ErrorCode);
        }

        [Fact]
        public void DistributedDataArrivesUntilEnded()
        {
            // The file holds length-prefixed records (a little-endian int32 count, then that many
            // bytes), giving [1,2] and [9]. The 3 in the name matches the first int32 of req.
            using (var w = new BinaryWriter(File.Create(Path.Combine(unitDir, "_unit", "distribute_3.bin"))))
            {
                w.Write(2); w.Write(new byte[] { 1, 2 });
                w.Write(1); w.Write(new byte[] { 9 });
            }
            var received = new System.Collections.Concurrent.BlockingCollection<byte[]>();
            client.DistributeDataReceived += data => received.Add(data);
            byte[] req = new byte[8], rsp = new byte[16];
            BitConverter.GetBytes(3).CopyTo(req, 0);
            BitConverter.GetBytes(20).CopyTo(req, 4);
            Assert.Equal(0, client.ExecRequest(10, req, 8, rsp, out int size));
            // Three messages arrive, and the third equals the first, so the records repeat from
            // the start until request 11 ends the distribution.
            Assert.True(received.TryTake(out byte[] first, 5000));
            Assert.True(received.TryTake(out byte[] second, 5000));
            Assert.True(received.TryTake(out byte[] third, 5000));
            Assert.Equal(new byte[] { 1, 2 }, first);
            Assert.Equal(new byte[] { 9 }, second);
            Assert.Equal(first, third);
            Assert.Equal(0, client.ExecRequest(11, null, 0, rsp, out size));
        }

        [Fact]
        public void CanceledGetFileLeavesTheConnectionUsable()
        {
            // 50,000,000 zero bytes keep the download running long enough to raise progress
            // events; the first of them cancels it.
            File.WriteAllBytes(Path.Combine(unitDir, "big.bin"), new byte[50000000]);
            var done = new AutoResetEvent(false);
            bool canceled = false;
            client.GetFileCompleted += (s, err, c, ex, size, data) => { canceled = c; done.Set(); };
            client.GetFileProgressChanged += (s, cur, total) => client.CancelAsync();
            client.GetFileAsync(Path.Combine(hostDir, "big.bin"), "/big.bin", false);
            Assert.True(done.WaitOne(10000));
            Assert.True(canceled);
            // A synchronous call right after the cancel shows that the protocol stream is back in
            // step.
            Assert.Equal(2, client.GetFileList("/CF/LOG", false).Length);
        }

        [Fact]
        public void DisconnectWhileConnectingToASilentUnitCancelsTheConnect()
        {
            // This listener accepts the TCP connection but never sends anything, so ConnectAsync
            // stays waiting for the login reply.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            var c = new UnitManageClient(UnitConnectType.IP_ADDRESS, IPAddress.Loopback) { Port = ((IPEndPoint)silent.LocalEndpoint).Port };
            var done = new AutoResetEvent(false);
            bool canceled = false;
            c.ConnectCompleted += (s, err, cancel, ex) => { canceled = cancel; done.Set(); };
            c.ConnectAsync("user", "pass", null);
            using (Socket unit = silent.AcceptSocket())   // the unit never answers the login
            {
                c.Disconnect();   // cancels the connect; nothing is connected, so nothing is left to close
                Assert.True(done.WaitOne(5000));
            }
            silent.Stop();
            // The completion event must report the connect as canceled, not as a failure.
            Assert.True(canceled);
        }
    }
}
