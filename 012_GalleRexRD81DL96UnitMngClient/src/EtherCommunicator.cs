using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Communicator for a unit connected directly to the host's Ethernet: the unit is looked up by
	/// a UDP broadcast of "LOOKUP" to the port, and the first unit to answer (string address,
	/// int32 port, as in FilePacket) is connected to.
	/// </summary>
	internal class EtherCommunicator : BaseCommunicator {
		private int Port;
		private int LookupTimeout;

		public EtherCommunicator(int port, int lookupTimeout) {
			this.Port = port;
			this.LookupTimeout = lookupTimeout;
		}

		protected override EndPoint GetUnitEndPoint(int timeout, bool cancelCheck) {
			using (UdpClient udp = new UdpClient()) {
				udp.EnableBroadcast = true;
				byte[] req = Encoding.ASCII.GetBytes("LOOKUP");
				try {
					udp.Send(req, req.Length, new IPEndPoint(IPAddress.Broadcast, this.Port));
					IAsyncResult ar = udp.BeginReceive(null, null);
					try {
						this.Wait(ar.AsyncWaitHandle, Limit(this.LookupTimeout), cancelCheck, 220);
					} catch (UnitManageClientException e) {
						throw Error(UnitManageClientError.UNIT_NOT_FOUND, 221, e);
					}
					IPEndPoint from = null;
					BinaryReader r = new BinaryReader(new MemoryStream(udp.EndReceive(ar, ref from)), Encoding.UTF8);
					return new IPEndPoint(IPAddress.Parse(r.ReadString()), r.ReadInt32());
				} catch (SocketException e) {
					throw Error(UnitManageClientError.IO_ERROR, 222, e);
				} catch (IOException e) {
					throw Error(UnitManageClientError.INVALID_RESPONSE, 223, e);
				}
			}
		}
	}
}
