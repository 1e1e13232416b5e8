// Stand-in for the native ES object ESDeviceBlockW (device block reads); its state is the connection's SimSession.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct ESDeviceBlockW
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
