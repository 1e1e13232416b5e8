// Stand-in for the native DZ client library's real-time monitor settings.
using System;

public struct _STREALTIMEMON_INFO
{
	public byte ucTypeFlag;
	public byte ucStepFlag;
	public IntPtr lpszMESFileName;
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
	public ushort wBufferSize;
	public _STREALTIMEMON_DEVICE lpMonInfo;
	public _STREALTIMEMON_TRGLOG lpQueConInfo;
}
