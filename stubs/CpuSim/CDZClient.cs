// Stand-in for a native DZ client: one connection to the simulated CPU (its state is a SimSession).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct CDZClient
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
