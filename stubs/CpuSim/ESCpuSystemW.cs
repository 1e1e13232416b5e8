// Stand-in for the native ES object ESCpuSystemW (the CPU clock); its state is the connection's SimSession.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct ESCpuSystemW
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
