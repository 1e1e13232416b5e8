// Stand-in for the native DZ client library's list of real-time monitor device records: a count and,
// 4 bytes in, the pointer to the 8-byte records (device number, type, type size, 2 bytes of format).
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct DevBackupList
{
	public int Count;
	public IntPtr Records;
}
