// Stand-in for the native DZ client library's real-time monitor condition.
using System;

public struct _STREALTIMEMON_CONDITION
{
	public byte ucTypeFlag;
	public byte ucStepFlag;
	public IntPtr lpszMrsFName;
	public int reserve1;
	public int reserve2;
	public int reserve3;
	public uint dwSequenceStepNumber;
	public IntPtr lpszWordDevice;
	public ushort wWordType;
	public ushort wWordData;
	public IntPtr lpszBitDevice;
	public ushort wBitMode;
	public ushort wWordMode;
	public byte ucRadixType;
}
