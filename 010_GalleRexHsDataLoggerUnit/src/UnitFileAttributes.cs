using System;

namespace GalleRex.HsDataLoggerUnit
{
	/// <summary>
	/// ファイル属性 (the values of the file attribute byte of the unit and the CPUs)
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
		ArchiveFile = 0x20,
	}
}
