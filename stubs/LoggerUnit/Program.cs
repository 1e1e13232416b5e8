// Stand-in for a logger unit (a device reached over TCP by part 012's UnitManageClient).
// Start: mono LoggerUnit.exe FOLDER [PORT]   (PORT: the argument, else the setting LOGGER_UNIT_PORT
// in the environment, else 49900). It listens on 127.0.0.1 and serves FOLDER as the unit's files.
//
// Packets and file service parameters are those of part 012 (BaseCommunicator.cs, FilePacket.cs).
// Login: FOLDER/_unit/users.txt holds "user:password" lines; without that file any login is taken.
// "Ethernet direct" lookup: a UDP datagram "LOOKUP" to PORT is answered with 127.0.0.1 and PORT.
// User requests (response code 0: done, 1: the file is missing, 2: bad request), from FOLDER/_unit:
//   1 unit name            -> name.txt
//   2 logging settings     -> logging.txt
//   3 event settings       -> event.txt
//   4 int32 setting no     -> datalist_<no>.txt (logging data list of a setting)
//   5 label names          -> labels.txt
//   10 int32 setting no, int32 interval ms: begin distributing distribute_<no>.bin, a sequence of
//      records (int32 size, bytes): one record per interval on the distribution connection, from
//      the start again after the last one
//   11 end distributing
// Each answer is one RESPONSE packet holding the file's bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LoggerUnit
{
    public static class Program
    {
        internal static readonly Dictionary<int, UnitSession> Sessions = new Dictionary<int, UnitSession>();
        private static int LastId;

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: LoggerUnit.exe FOLDER [PORT]");
                return 2;
            }
            string setting = Environment.GetEnvironmentVariable("LOGGER_UNIT_PORT");
            int port = args.Length > 1 ? int.Parse(args[1]) : setting != null ? int.Parse(setting) : 49900;
            string root = Path.GetFullPath(args[0]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() => AnswerLookups(port)) { IsBackground = true }.Start();
            Console.WriteLine("logger unit on 127.0.0.1:{0} serving {1}", port, root);
            for (; ; )
            {
                Socket sock = listener.AcceptSocket();
                int id = Interlocked.Increment(ref LastId);
                new Thread(() => new UnitSession(root, sock, id).Run()) { IsBackground = true }.Start();
            }
        }

        private static void AnswerLookups(int port)
        {
            try
            {
                UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, port));
                MemoryStream ms = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
                w.Write(IPAddress.Loopback.ToString());
                w.Write(port);
                byte[] answer = ms.ToArray();
                for (; ; )
                {
                    IPEndPoint from = null;
                    if (Encoding.ASCII.GetString(udp.Receive(ref from)) == "LOOKUP")
                        udp.Send(answer, answer.Length, from);
                }
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("no lookup answers: " + e.Message);
            }
        }
    }
}
