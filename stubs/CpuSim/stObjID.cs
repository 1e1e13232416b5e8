// Stand-in for the native DZ client library's project object ID (48 bytes): the PLC type and card type
// a project was made for.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct stObjID
{
	public uint PlcType;
	public uint CardType;
}
