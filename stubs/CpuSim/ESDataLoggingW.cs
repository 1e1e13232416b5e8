// Stand-in for the native ES object ESDataLoggingW (the logging-file transfer from the memory card); its state is the connection's SimSession.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct ESDataLoggingW
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
