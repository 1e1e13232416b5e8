// Stand-in for the native ES objects' real-time monitor trigger settings (32 bytes, written by offset).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 32)]
public struct _STWREALTIMEMON_TRGLOG_SET
{
	[FieldOffset(0)] public byte ucTrgType;
	[FieldOffset(1)] public int lMonitorPoints;
}
