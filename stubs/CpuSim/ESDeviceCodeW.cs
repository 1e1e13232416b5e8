// Stand-in for the native ES object ESDeviceCodeW (device-name <-> device-code conversion); its state is the connection's SimSession.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct ESDeviceCodeW
{
	public int Handle;

	public SimSession Session
	{
		get { return SimCpu.Get<SimSession>(Handle); }
	}
}
