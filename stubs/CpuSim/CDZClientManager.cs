// Stand-in for the native DZ client library's client manager (the platform the clients are made on).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct CDZClientManager
{
	public int Terminated;
}
