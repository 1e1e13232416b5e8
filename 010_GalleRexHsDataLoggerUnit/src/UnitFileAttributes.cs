using System;

namespace GalleRex.HsDataLoggerUnit
{
	/// <summary>
	/// Attributes of a file on a unit or a CPU's memory card (UnitFileInfo.Attributes).
	/// </summary>
	[Flags]
	public enum UnitFileAttributes
	{
		None = 0x00,
		ReadOnlyFile = 0x01,
		HiddenFile = 0x02,
		SystemFile = 0x04,
		DirectoryFile = 0x10,
		Directory = DirectoryFile,
		ArchiveFile = 0x20
	}
}
