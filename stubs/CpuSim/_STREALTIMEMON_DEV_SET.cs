// Stand-in for the native ES objects' list of real-time monitor device records: the count and, 4 bytes
// in, the 32-bit handle of the 8-byte records (device number, type, type size, format, digits).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct _STREALTIMEMON_DEV_SET
{
	[FieldOffset(0)] public int Count;
	[FieldOffset(4)] public int Records;
}
