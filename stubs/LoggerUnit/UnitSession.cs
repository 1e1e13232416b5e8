// Stand-in for a logger unit: one host connection (see Program.cs for the requests it answers).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LoggerUnit
{
    internal class UnitSession
    {
        private const byte LOGIN = 1, REQUEST = 2, RESPONSE = 3, CONTINUE = 4, PROGRESS = 5, ABORT = 6,
            KEEPALIVE = 7, CLOSE = 8, DSTRB = 9, DSTRB_OPEN = 11;
        private const int PARM_SIZE = 16384;
        // unit response codes of the file service
        private const ushort BAD_REQUEST = 0x3E9, IO_ERROR = 0x3EC, BAD_PATH = 0x3EF, NOT_FOUND = 0x3F0,
            NOT_FILE = 0x3F2, NOT_DIR = 0x3F3, EXISTS = 0x3F4, READ_ONLY = 0x3F5;

        private readonly string Root;
        private readonly Socket Sock;
        private readonly int Id;
        private volatile Socket DstrbSock;
        private Thread Distributor;
        private volatile bool Distributing;

        private class Packet
        {
            public byte Type;
            public bool Last;
            public ushort Code;
            public byte[] Data;
        }

        private class UnitError : Exception
        {
            public ushort Code;
            public UnitError(ushort code) { Code = code; }
        }

        public UnitSession(string root, Socket sock, int id)
        {
            Root = root;
            Sock = sock;
            Id = id;
        }

        public void Run()
        {
            try
            {
                Serve();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("session {0}: {1}", Id, e.Message);
            }
        }

        private void Serve()
        {
            Packet p = Read(Sock);
            if (p.Type == DSTRB_OPEN)
            {
                // the host's second connection, for distributed data of the session it names
                UnitSession main;
                lock (Program.Sessions)
                    Program.Sessions.TryGetValue(BitConverter.ToInt32(p.Data, 0), out main);
                Send(Sock, DSTRB_OPEN, main == null ? (ushort)1 : (ushort)0, null);
                if (main == null)
                    Sock.Close();
                else
                    main.DstrbSock = Sock;
                return;
            }
            try
            {
                Sock.ReceiveTimeout = 30000;   // keep-alives come every 3 s
                // known before the login answer, so the host's second connection finds it
                lock (Program.Sessions)
                    Program.Sessions[Id] = this;
                if (p.Type != LOGIN || !Login(p))
                    return;
                while ((p = Read(Sock)).Type != CLOSE)
                {
                    if (p.Type == ABORT)
                        Send(Sock, ABORT, 0, null);
                    else if (p.Type == REQUEST)
                        Request(p);
                }
                Send(Sock, CLOSE, 0, null);
            }
            finally
            {
                Distributing = false;
                lock (Program.Sessions)
                    Program.Sessions.Remove(Id);
                Sock.Close();
                if (DstrbSock != null)
                    DstrbSock.Close();
            }
        }

        private bool Login(Packet p)
        {
            BinaryReader r = Reader(p.Data);
            string user = r.ReadString(), password = r.ReadString();
            ushort code = 0;
            string users = Path.Combine(Path.Combine(Root, "_unit"), "users.txt");
            if (File.Exists(users))
            {
                code = 103;   // INVALID_USER
                foreach (string line in File.ReadAllLines(users))
                    if (line.StartsWith(user + ":"))
                        code = line == user + ":" + password ? (ushort)0 : (ushort)104;   // INVALID_PASSWORD
            }
            MemoryStream ms = new MemoryStream();
            new BinaryWriter(ms).Write(Id);
            new BinaryWriter(ms).Write(PARM_SIZE);
            Send(Sock, LOGIN, code, ms.ToArray());
            return code == 0;
        }

        private void Request(Packet p)
        {
            try
            {
                if (p.Code < 60000)
                {
                    UserRequest(p);
                    return;
                }
                BinaryReader r = Reader(p.Data);
                string root = r.ReadBoolean() ? Path.Combine(Root, "_Config") : Root;
                switch (p.Code)
                {
                    case 60001: PutFile(p, r, root); break;
                    case 60002: GetFile(Resolve(root, r.ReadString())); break;
                    case 60003: GetFileList(Resolve(root, r.ReadString())); break;
                    case 60004: MakeDir(Resolve(root, r.ReadString())); break;
                    case 60005: Delete(root, Resolve(root, r.ReadString())); break;
                    case 60006: Rename(root, Resolve(root, r.ReadString()), r.ReadString()); break;
                    case 60007: GetAttributes(Resolve(root, r.ReadString())); break;
                    case 60008:
                        int attributes = r.ReadInt32();
                        SetAttributes(Resolve(root, r.ReadString()), attributes);
                        break;
                    case 60009: GetDiskSpace(Resolve(root, r.ReadString())); break;
                    default: throw new UnitError(BAD_REQUEST);
                }
            }
            catch (UnitError e)
            {
                Answer(e.Code, new byte[8]);
            }
            catch (EndOfStreamException)
            {
                Answer(BAD_REQUEST, new byte[8]);
            }
            catch (IOException)
            {
                Answer(IO_ERROR, new byte[8]);
            }
            catch (UnauthorizedAccessException)
            {
                Answer(0x3F1, new byte[8]);
            }
        }

        // ---- file service -------------------------------------------------------------------

        /// <summary>Unit path ("/CF/LOG/a.csv", '/' or '\' separated) to a path under root.</summary>
        private static string Resolve(string root, string unitPath)
        {
            string path = root;
            foreach (string part in unitPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == ".." || part == "." || part.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    throw new UnitError(BAD_PATH);
                path = Path.Combine(path, part);
            }
            return path;
        }

        private void PutFile(Packet first, BinaryReader r, string root)
        {
            bool force = r.ReadBoolean();
            r.ReadInt64();
            string path = Resolve(root, r.ReadString());
            if (Directory.Exists(path))
                throw new UnitError(NOT_FILE);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                throw new UnitError(NOT_FOUND);
            if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
            {
                if (!force)
                    throw new UnitError(READ_ONLY);
                File.SetAttributes(path, FileAttributes.Normal);
            }
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                for (Packet p = first; !p.Last; )
                {
                    Send(Sock, CONTINUE, 0, null);
                    p = Read(Sock);
                    if (p.Type == ABORT)
                    {
                        fs.Close();
                        File.Delete(path);
                        Send(Sock, ABORT, 0, null);
                        return;
                    }
                    fs.Write(p.Data, 0, p.Data.Length);
                }
            }
            Answer(0, null);
        }

        private void GetFile(string path)
        {
            if (Directory.Exists(path))
                throw new UnitError(NOT_FILE);
            if (!File.Exists(path))
                throw new UnitError(NOT_FOUND);
            using (FileStream fs = File.OpenRead(path))
            {
                byte[] buf = new byte[PARM_SIZE];
                BitConverter.GetBytes(fs.Length).CopyTo(buf, 0);
                int size = 8 + fs.Read(buf, 8, PARM_SIZE - 8);
                for (; ; )
                {
                    bool last = fs.Position >= fs.Length;
                    Send(Sock, RESPONSE, 0, buf, size, last);
                    if (last || Aborted())
                        return;
                    size = fs.Read(buf, 0, PARM_SIZE);
                }
            }
        }

        private void GetFileList(string dir)
        {
            if (File.Exists(dir))
                throw new UnitError(NOT_DIR);
            if (!Directory.Exists(dir))
                throw new UnitError(NOT_FOUND);
            string[] entries = Directory.GetFileSystemEntries(dir);
            Array.Sort(entries, StringComparer.Ordinal);
            int i = 0;
            do
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
                w.Write(0);
                int count = 0;
                for (; i < entries.Length && ms.Length < PARM_SIZE - 600; i++, count++)
                {
                    FileSystemInfo info = Directory.Exists(entries[i]) ? (FileSystemInfo)new DirectoryInfo(entries[i]) : new FileInfo(entries[i]);
                    w.Write(info.Name);
                    w.Write(info is FileInfo ? ((FileInfo)info).Length : 0L);
                    w.Write(info.LastWriteTime.ToBinary());
                    w.Write(Attributes(info.FullName));
                }
                w.Seek(0, SeekOrigin.Begin);
                w.Write(count);
                bool last = i >= entries.Length;
                Send(Sock, RESPONSE, 0, ms.ToArray(), (int)ms.Length, last);
                if (!last && Aborted())
                    return;
            } while (i < entries.Length);
        }

        /// <summary>READONLY 0x01, DIRECTORY 0x08, ARCHIVE 0x10 as part 012's UnitFileAttributes.</summary>
        private static int Attributes(string path)
        {
            if (Directory.Exists(path))
                return 0x08;
            return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0 ? 0x11 : 0x10;
        }

        private void MakeDir(string dir)
        {
            if (Directory.Exists(dir) || File.Exists(dir))
                throw new UnitError(EXISTS);
            if (!Directory.Exists(Path.GetDirectoryName(dir)))
                throw new UnitError(NOT_FOUND);
            Directory.CreateDirectory(dir);
            Answer(0, null);
        }

        private void Delete(string root, string path)
        {
            if (path == root)
                throw new UnitError(BAD_PATH);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            else if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
                for (int i = 0; i < files.Length; i++)
                {
                    File.Delete(files[i]);
                    Send(Sock, PROGRESS, 0, Concat(BitConverter.GetBytes(i + 1), BitConverter.GetBytes(files.Length)));
                }
                Directory.Delete(path, true);
            }
            else
            {
                throw new UnitError(NOT_FOUND);
            }
            Answer(0, null);
        }

        private void Rename(string root, string path, string newName)
        {
            string target = newName.IndexOfAny(new[] { '/', '\\' }) >= 0 ? Resolve(root, newName) : Resolve(Path.GetDirectoryName(path), newName);
            if (!File.Exists(path) && !Directory.Exists(path))
                throw new UnitError(NOT_FOUND);
            if (File.Exists(target) || Directory.Exists(target))
                throw new UnitError(EXISTS);
            if (File.Exists(path))
                File.Move(path, target);
            else
                Directory.Move(path, target);
            Answer(0, null);
        }

        private void GetAttributes(string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
                throw new UnitError(NOT_FOUND);
            long length = File.Exists(path) ? new FileInfo(path).Length : 0;
            Answer(0, Concat(BitConverter.GetBytes(Attributes(path)), BitConverter.GetBytes(length)));
        }

        private void SetAttributes(string path, int attributes)
        {
            if (!File.Exists(path))
                throw new UnitError(Directory.Exists(path) ? NOT_FILE : NOT_FOUND);
            File.SetAttributes(path, (attributes & 0x01) != 0 ? FileAttributes.ReadOnly : FileAttributes.Normal);
            Answer(0, null);
        }

        private void GetDiskSpace(string path)
        {
            if (!Directory.Exists(path))
                throw new UnitError(NOT_FOUND);
            DriveInfo drive = new DriveInfo(path);
            Answer(0, Concat(BitConverter.GetBytes(drive.TotalSize), BitConverter.GetBytes(drive.AvailableFreeSpace)));
        }

        // ---- user requests ------------------------------------------------------------------

        private void UserRequest(Packet p)
        {
            string[] names = { null, "name.txt", "logging.txt", "event.txt", "datalist_{0}.txt", "labels.txt" };
            int no = p.Data.Length >= 4 ? BitConverter.ToInt32(p.Data, 0) : 0;
            if (p.Code == 11)
            {
                Distributing = false;
                Answer(0, null);
                return;
            }
            string name = p.Code == 10 ? "distribute_{0}.bin" : p.Code < names.Length ? names[p.Code] : null;
            if (name == null || (name.Contains("{0}") && p.Data.Length < 4) || (p.Code == 10 && p.Data.Length < 8))
            {
                Answer(2, null);
                return;
            }
            string path = Path.Combine(Path.Combine(Root, "_unit"), string.Format(name, no));
            if (!File.Exists(path))
            {
                Answer(1, null);
                return;
            }
            if (p.Code == 10)
            {
                int interval = Math.Max(10, BitConverter.ToInt32(p.Data, 4));
                Distributing = false;
                if (Distributor != null)
                    Distributor.Join();
                Distributing = true;
                Distributor = new Thread(() => Distribute(path, interval)) { IsBackground = true };
                Distributor.Start();
                Answer(0, null);
                return;
            }
            Answer(0, File.ReadAllBytes(path));
        }

        private void Distribute(string path, int interval)
        {
            try
            {
                BinaryReader r = Reader(File.ReadAllBytes(path));
                while (Distributing && DstrbSock != null)
                {
                    if (r.BaseStream.Position >= r.BaseStream.Length)
                        r.BaseStream.Position = 0;
                    byte[] record = r.ReadBytes(r.ReadInt32());
                    Send(DstrbSock, DSTRB, 0, record);
                    Thread.Sleep(interval);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("distribution {0}: {1}", Id, e.Message);
            }
        }

        // ---- packets ------------------------------------------------------------------------

        /// <summary>True when the host asked, between response packets, to stop (answered).</summary>
        private bool Aborted()
        {
            if (Sock.Available == 0)
                return false;
            Packet p = ReadAny(Sock);
            if (p.Type == ABORT)
                Send(Sock, ABORT, 0, null);
            return p.Type == ABORT;
        }

        private void Answer(ushort code, byte[] data)
        {
            Send(Sock, RESPONSE, code, data);
        }

        private static void Send(Socket sock, byte type, ushort code, byte[] data)
        {
            Send(sock, type, code, data, data == null ? 0 : data.Length, true);
        }

        private static void Send(Socket sock, byte type, ushort code, byte[] data, int size, bool last)
        {
            byte[] pkt = new byte[8 + size];
            pkt[0] = type;
            pkt[1] = last ? (byte)1 : (byte)0;
            BitConverter.GetBytes(code).CopyTo(pkt, 2);
            BitConverter.GetBytes(size).CopyTo(pkt, 4);
            if (size > 0)
                Array.Copy(data, 0, pkt, 8, size);
            lock (sock)
                sock.Send(pkt);
        }

        /// <summary>Next packet other than a keep-alive.</summary>
        private static Packet Read(Socket sock)
        {
            Packet p;
            while ((p = ReadAny(sock)).Type == KEEPALIVE)
            {
            }
            return p;
        }

        private static Packet ReadAny(Socket sock)
        {
            byte[] head = ReadFull(sock, 8);
            return new Packet { Type = head[0], Last = (head[1] & 1) != 0, Code = BitConverter.ToUInt16(head, 2), Data = ReadFull(sock, BitConverter.ToInt32(head, 4)) };
        }

        private static byte[] ReadFull(Socket sock, int size)
        {
            byte[] buf = new byte[size];
            for (int ofs = 0, n; ofs < size; ofs += n)
                if ((n = sock.Receive(buf, ofs, size - ofs, SocketFlags.None)) == 0)
                    throw new EndOfStreamException("host closed the connection");
            return buf;
        }

        private static BinaryReader Reader(byte[] data)
        {
            return new BinaryReader(new MemoryStream(data), Encoding.UTF8);
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            a.CopyTo(c, 0);
            b.CopyTo(c, a.Length);
            return c;
        }
    }
}
