namespace GalleRex.HsDataLoggerUnit
{
	/// <summary>
	/// ユニット探索のエラーコード (the codes of part 012's UnitLookupClientError)
	/// </summary>
	public enum UnitLookupClientError
	{
		COMMUNICATION_ERROR = 0x66,
	}
}
