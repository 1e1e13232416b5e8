// Stand-in for the native ES objects' real-time monitor settings: a packed layout written by offset
// (device count at 29, device-name list at 31, device records at 35, trigger settings from 39). Its
// string and record slots are 32 bits wide, so they hold the native library's 32-bit handles.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 71)]
public struct _STWREALTIMEMON_INFO
{
	[FieldOffset(27)] public ushort wLength;
	[FieldOffset(29)] public ushort wDeviceCount;
	[FieldOffset(31)] public int hszDeviceList;
	[FieldOffset(35)] public int hstDevSetting;
	[FieldOffset(39)] public _STWREALTIMEMON_TRGLOG_SET stTrgLog;
}
