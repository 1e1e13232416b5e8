namespace GalleRex.Elvivia
{
	/// <summary>
	/// CPU type a project is made for (CDZClientlib.LCpuType, QCpuType).
	/// </summary>
	public enum PLC_TYPE : uint
	{
		QCPU = 3,
		LCPU = 9
	}
}
