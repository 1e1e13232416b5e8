using System;
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia
{
	/// <summary>
	/// One project of the DZ client library: the client made for a CPU type and memory card, and its
	/// object ID. CDZClientlib fills it in CreateProject; Dispose releases what is left.
	/// </summary>
	public class CDZProject : IDisposable
	{
		public unsafe CDZClient* m_lpdzClient;
		public unsafe CDZClient* m_lpCabClient;
		public unsafe STOBJECTID* m_lpstProjectID;

		public unsafe CDZProject()
		{
			this.m_lpdzClient = null;
			this.m_lpCabClient = null;
			this.m_lpstProjectID = null;
		}

		public unsafe void Dispose()
		{
			if (this.m_lpdzClient != null)
			{
				Module1.DeleteClient(this.m_lpdzClient, false);
				this.m_lpdzClient = null;
			}
			if (this.m_lpCabClient != null)
			{
				Module1.DeleteClient(this.m_lpCabClient, false);
				this.m_lpCabClient = null;
			}
			if (this.m_lpstProjectID != null)
			{
				Marshal.FreeHGlobal((IntPtr)this.m_lpstProjectID);
				this.m_lpstProjectID = null;
			}
		}
	}
}
