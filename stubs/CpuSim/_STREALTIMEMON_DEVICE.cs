// Stand-in for the native DZ client library's real-time monitor device list: the count, the block of
// NUL-terminated device names and the device records (DevBackupList).
using System;

public struct _STREALTIMEMON_DEVICE
{
	public ushort wCount;
	public IntPtr lpBuff;
	public IntPtr lpDevFileNameSet;
}
