using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Talks to the unit over two TCP connections: one for requests and responses, one on which
	/// the unit distributes data and status changes. Every packet is an 8-byte header (byte type,
	/// byte flags (bit 0: last packet), uint16 code, int32 data size, little-endian) and the data.
	///   LOGIN     host: user, password (strings as in FilePacket); unit: code 0 or an
	///             UnitManageClientError code, data int32 session id, int32 parameter buffer size
	///   DSTRB_OPEN host, on the second connection: int32 session id; unit: code 0
	///   REQUEST   host: code = request code (0-59999 user requests, 60001-60009 file service);
	///             a request of several packets has the last flag on its last packet only
	///   CONTINUE  unit: ready for the next packet of a request
	///   PROGRESS  unit: int32 current, int32 total, before the response
	///   RESPONSE  unit: code = response code (0: normal), last flag on the last packet
	///   ABORT     host: stop the request or response in progress; the unit answers ABORT
	///   KEEPALIVE host, every 3 s, no answer; CLOSE host, the unit answers CLOSE and closes
	///   DSTRB     unit, second connection: distributed data; STATUS: uint16 status, int32 option
	/// </summary>
	internal abstract class BaseCommunicator {
		public const byte PKT_LOGIN = 1, PKT_REQUEST = 2, PKT_RESPONSE = 3, PKT_CONTINUE = 4, PKT_PROGRESS = 5, PKT_ABORT = 6,
			PKT_KEEPALIVE = 7, PKT_CLOSE = 8, PKT_DSTRB = 9, PKT_STATUS = 10, PKT_DSTRB_OPEN = 11;
		public const byte FLAG_LAST = 1;

		/// <summary>progress of the request in progress, raised from PROGRESS packets</summary>
		public UnitExecRequestProgressChangedEventHandler ProgressChanged;

		private Socket MainSock;
		private Socket DstrbSock;
		private readonly object SendMutex = new object();
		private int ParmBufSize;
		private volatile bool CancelStatus;

		private class Packet {
			public byte Type;
			public bool Last;
			public ushort Code;
			public byte[] Data;
		}

		/// <summary>
		/// Address of the unit to connect to.
		/// </summary>
		protected abstract EndPoint GetUnitEndPoint(int timeout, bool cancelCheck);

		public void Connect(string userName, string password, int timeout, bool cancelCheck) {
			DateTime limit = Limit(timeout);
			EndPoint ep = this.GetUnitEndPoint(timeout, cancelCheck);
			this.MainSock = this.Open(ep, limit, cancelCheck);
			try {
				MemoryStream ms = new MemoryStream();
				BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
				w.Write(userName);
				w.Write(password);
				this.Send(this.MainSock, PKT_LOGIN, true, 0, ms.ToArray(), (int)ms.Length);
				Packet p = this.ReadUntil(this.MainSock, PKT_LOGIN, limit, cancelCheck);
				if (p.Code != 0)
					throw Error((UnitManageClientError)p.Code, 201, null);
				BinaryReader r = new BinaryReader(new MemoryStream(p.Data));
				int session = r.ReadInt32();
				this.ParmBufSize = r.ReadInt32();

				this.DstrbSock = this.Open(ep, limit, cancelCheck);
				this.Send(this.DstrbSock, PKT_DSTRB_OPEN, true, 0, BitConverter.GetBytes(session), 4);
				if (this.ReadUntil(this.DstrbSock, PKT_DSTRB_OPEN, limit, cancelCheck).Code != 0)
					throw Error(UnitManageClientError.CONNECT_UNIT_ERROR, 202, null);
			} catch (EndOfStreamException e) {
				this.CloseAll();
				throw Error(UnitManageClientError.INVALID_RESPONSE, 203, e);
			} catch (Exception) {
				this.CloseAll();
				throw;
			}
		}

		public void Disconnect(int timeout) {
			try {
				this.Send(this.MainSock, PKT_CLOSE, true, 0, null, 0);
				this.ReadUntil(this.MainSock, PKT_CLOSE, Limit(timeout > 0 ? timeout : 5000), false);
			} finally {
				this.CloseAll();
			}
		}

		public void DstrbDisconnect(int timeout) {
			Close(this.DstrbSock);
		}

		public int GetParmBufSize() {
			return this.ParmBufSize;
		}

		public void SetCancelStatus(bool cancel) {
			this.CancelStatus = cancel;
		}

		/// <summary>
		/// Sends the first packet of a request and receives the unit's answer to it.
		/// </summary>
		/// <returns>true when the unit answered with a response (the request is complete), false when
		/// it asks for the next packet</returns>
		public bool ExecUserDefRequest(ushort requestCode, byte[] requestBuffer, int requestSize, bool lastFlg, out ushort responseCode,
			byte[] responseBuffer, out int responseSize, out bool isLastRsp, int timeout, bool cancelCheck, object sender) {
			this.Send(this.MainSock, PKT_REQUEST, lastFlg, requestCode, requestBuffer, requestSize);
			return this.RecvAnswer(lastFlg, out responseCode, responseBuffer, out responseSize, out isLastRsp, timeout, cancelCheck, sender);
		}

		/// <summary>
		/// Sends the next packet of a request; answers as ExecUserDefRequest.
		/// </summary>
		public bool SendNextUserDefRequest(ushort requestCode, byte[] requestBuffer, int requestSize, bool lastFlg, out ushort responseCode,
			byte[] responseBuffer, out int responseSize, out bool isLastRsp, int timeout, bool cancelCheck, object sender) {
			return this.ExecUserDefRequest(requestCode, requestBuffer, requestSize, lastFlg, out responseCode, responseBuffer, out responseSize, out isLastRsp, timeout, cancelCheck, sender);
		}

		/// <summary>
		/// Receives the next packet of a response of several packets.
		/// </summary>
		public void RecvNextUserDefResponse(out ushort responseCode, byte[] responseBuffer, out int responseSize, out bool isLastRsp, int timeout, bool cancelCheck) {
			this.RecvAnswer(true, out responseCode, responseBuffer, out responseSize, out isLastRsp, timeout, cancelCheck, null);
		}

		public void AbortSendUserDefRequest(int timeout, bool cancelCheck) {
			this.Abort(Limit(timeout), cancelCheck);
		}

		public void AbortRecvUserDefResponse(int timeout, bool cancelCheck) {
			this.Abort(Limit(timeout), cancelCheck);
		}

		/// <summary>
		/// Waits for the next packet on the distribution connection.
		/// </summary>
		/// <returns>the data or status received; null for any other packet</returns>
		public DistributeData DstrbRecvPacket() {
			Packet p = this.ReadPacket(this.DstrbSock, DateTime.MaxValue, false);
			if (p.Type == PKT_DSTRB)
				return new DistributeData(p.Data);
			if (p.Type == PKT_STATUS && p.Data.Length >= 6)
				return new DistributeData(BitConverter.ToUInt16(p.Data, 0), BitConverter.ToInt32(p.Data, 2));
			return null;
		}

		/// <summary>
		/// Tells the unit that the host is still there. Failures are left to the next request.
		/// </summary>
		public void KeepAliveRoutine() {
			try {
				this.Send(this.MainSock, PKT_KEEPALIVE, true, 0, null, 0);
			} catch (Exception) {
			}
		}

		private bool RecvAnswer(bool lastFlg, out ushort responseCode, byte[] responseBuffer, out int responseSize, out bool isLastRsp, int timeout, bool cancelCheck, object sender) {
			DateTime limit = Limit(timeout);
			responseCode = 0;
			responseSize = 0;
			isLastRsp = true;
			for (; ; ) {
				Packet p;
				try {
					p = this.ReadPacket(this.MainSock, limit, cancelCheck);
				} catch (CanceledException) {
					// The unit is told to stop, so the next request finds the connection idle.
					try {
						this.Abort(Limit(10000), false);
					} catch (Exception) {
					}
					throw;
				}
				if (p.Type == PKT_PROGRESS && p.Data.Length >= 8) {
					UnitExecRequestProgressChangedEventHandler handler = this.ProgressChanged;
					if (handler != null)
						handler(sender, BitConverter.ToInt32(p.Data, 0), BitConverter.ToInt32(p.Data, 4));
				} else if (p.Type == PKT_CONTINUE && !lastFlg) {
					return false;
				} else if (p.Type == PKT_RESPONSE) {
					if (p.Data.Length > (responseBuffer == null ? 0 : responseBuffer.Length))
						throw Error(UnitManageClientError.INVALID_RESPONSE, 204, null);
					if (p.Data.Length > 0)
						Array.Copy(p.Data, responseBuffer, p.Data.Length);
					responseCode = p.Code;
					responseSize = p.Data.Length;
					isLastRsp = p.Last;
					return true;
				}
			}
		}

		private void Abort(DateTime limit, bool cancelCheck) {
			this.Send(this.MainSock, PKT_ABORT, true, 0, null, 0);
			this.ReadUntil(this.MainSock, PKT_ABORT, limit, cancelCheck);
		}

		private Packet ReadUntil(Socket sock, byte type, DateTime limit, bool cancelCheck) {
			for (; ; ) {
				Packet p = this.ReadPacket(sock, limit, cancelCheck);
				if (p.Type == type)
					return p;
			}
		}

		private Packet ReadPacket(Socket sock, DateTime limit, bool cancelCheck) {
			byte[] head = new byte[8];
			// A cancel is taken only between packets, so that the connection stays in step.
			this.ReadFull(sock, head, limit, cancelCheck);
			int size = BitConverter.ToInt32(head, 4);
			if (size < 0)
				throw Error(UnitManageClientError.INVALID_RESPONSE, 205, null);
			Packet p = new Packet();
			p.Type = head[0];
			p.Last = (head[1] & FLAG_LAST) != 0;
			p.Code = BitConverter.ToUInt16(head, 2);
			p.Data = new byte[size];
			this.ReadFull(sock, p.Data, limit, false);
			return p;
		}

		private void ReadFull(Socket sock, byte[] buf, DateTime limit, bool cancelCheck) {
			int ofs = 0;
			try {
				while (ofs < buf.Length) {
					if (cancelCheck && ofs == 0 && this.CancelStatus)
						throw new CanceledException();
					if (DateTime.Now > limit)
						throw Error(UnitManageClientError.TIMEOUT, 206, null);
					if (!sock.Poll(100000, SelectMode.SelectRead))
						continue;
					int n = sock.Receive(buf, ofs, buf.Length - ofs, SocketFlags.None);
					if (n == 0)
						throw Error(UnitManageClientError.DISCONNECTED, 207, null);
					ofs += n;
				}
			} catch (SocketException e) {
				throw Error(UnitManageClientError.IO_ERROR, 208, e);
			} catch (ObjectDisposedException e) {
				throw Error(UnitManageClientError.DISCONNECTED, 209, e);
			}
		}

		private void Send(Socket sock, byte type, bool last, ushort code, byte[] data, int size) {
			byte[] pkt = new byte[8 + size];
			pkt[0] = type;
			pkt[1] = last ? FLAG_LAST : (byte)0;
			BitConverter.GetBytes(code).CopyTo(pkt, 2);
			BitConverter.GetBytes(size).CopyTo(pkt, 4);
			if (size > 0)
				Array.Copy(data, 0, pkt, 8, size);
			try {
				lock (this.SendMutex) {
					sock.Send(pkt);
				}
			} catch (SocketException e) {
				throw Error(UnitManageClientError.IO_ERROR, 210, e);
			} catch (ObjectDisposedException e) {
				throw Error(UnitManageClientError.DISCONNECTED, 211, e);
			}
		}

		private Socket Open(EndPoint ep, DateTime limit, bool cancelCheck) {
			Socket sock = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try {
				IAsyncResult ar = sock.BeginConnect(ep, null, null);
				this.Wait(ar.AsyncWaitHandle, limit, cancelCheck, 212);
				sock.EndConnect(ar);
				sock.NoDelay = true;
				return sock;
			} catch (SocketException e) {
				Close(sock);
				// A refused connection is reported as DISCONNECTED, which Connect shows as refused.
				throw Error(e.SocketErrorCode == SocketError.ConnectionRefused ? UnitManageClientError.DISCONNECTED : UnitManageClientError.IO_ERROR, 213, e);
			} catch (Exception) {
				Close(sock);
				throw;
			}
		}

		/// <summary>
		/// Waits for the handle until the limit, checking the cancel status every 100 ms.
		/// </summary>
		protected void Wait(WaitHandle handle, DateTime limit, bool cancelCheck, int place) {
			while (!handle.WaitOne(100, false)) {
				if (cancelCheck && this.CancelStatus)
					throw new CanceledException();
				if (DateTime.Now > limit)
					throw Error(UnitManageClientError.TIMEOUT, place, null);
			}
		}

		private void CloseAll() {
			Close(this.MainSock);
			Close(this.DstrbSock);
		}

		private static void Close(Socket sock) {
			if (sock != null)
				sock.Close();
		}

		/// <summary>
		/// Time at which a wait of timeout milliseconds ends; 0 or less waits without end.
		/// </summary>
		protected static DateTime Limit(int timeout) {
			return timeout > 0 ? DateTime.Now.AddMilliseconds(timeout) : DateTime.MaxValue;
		}

		protected static UnitManageClientException Error(UnitManageClientError code, int place, Exception e) {
			return new UnitManageClientException(null, code, (ushort)1, LibErrorInfo.UNIQUE_CODE(place), e);
		}
	}
}
