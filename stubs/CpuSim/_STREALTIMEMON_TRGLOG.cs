// Stand-in for the native DZ client library's real-time monitor trigger settings.
public struct _STREALTIMEMON_TRGLOG
{
	public byte ucTrgLogType;
	public int dwTrgPoints;
	public _STREALTIMEMON_CONDITION lpcon;
}
