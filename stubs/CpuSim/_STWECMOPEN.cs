// Stand-in for the native ES objects' connection settings (80 bytes, read by offset).
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 80)]
public struct _STWECMOPEN
{
	[FieldOffset(20)] public int lIONumber;
	[FieldOffset(24)] public int lMultiSetting;
	[FieldOffset(28)] public int lUnitType;
	[FieldOffset(36)] public int lProtocolType;
	[FieldOffset(40)] public int lPortNumber;
	[FieldOffset(44)] public int lBaudRate;
	[FieldOffset(64)] public IntPtr lpszHostAddress;
	[FieldOffset(72)] public int lTimeOut;
}
