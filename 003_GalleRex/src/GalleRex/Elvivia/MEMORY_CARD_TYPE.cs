namespace GalleRex.Elvivia
{
	/// <summary>
	/// Memory card a project reads (CDZClientlib.ATACard, SDCard).
	/// </summary>
	public enum MEMORY_CARD_TYPE : uint
	{
		ATA = 3,
		SD = 6
	}
}
