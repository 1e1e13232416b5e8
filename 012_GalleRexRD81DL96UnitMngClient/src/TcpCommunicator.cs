using System;
using System.Net;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Communicator for a unit given by its IP address.
	/// </summary>
	internal class TcpCommunicator : BaseCommunicator {
		private IPEndPoint UnitEndPoint;

		public TcpCommunicator(IPAddress ipAddr, int port) {
			this.UnitEndPoint = new IPEndPoint(ipAddr, port);
		}

		protected override EndPoint GetUnitEndPoint(int timeout, bool cancelCheck) {
			return this.UnitEndPoint;
		}
	}
}
