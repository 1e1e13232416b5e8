// Stand-in for the native ES object ESCommunicationW (the connection to the CPU); its state is the connection's SimSession.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct ESCommunicationW
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
