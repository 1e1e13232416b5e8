// Stand-in for the native ES objects' CPU clock time (BCD fields).
public struct _STWCPUTIME
{
	public ushort wYear;
	public ushort wMonth;
	public ushort wDayOfWeek;
	public ushort wDay;
	public ushort wHour;
	public ushort wMinute;
	public ushort wSecond;
	public ushort wMilliseconds;
}
