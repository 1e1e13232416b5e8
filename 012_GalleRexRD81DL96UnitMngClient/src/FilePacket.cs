using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Parameters of the built-in file service requests (60001-60009) and of their responses.
	/// Little-endian; a bool is one byte, a string is its UTF-8 length (7-bit encoded) and bytes.
	/// Every request starts with the flag isConfig (the unit's "_Config" folder is the root).
	///   60001 put file:   isConfig, writeForce, int64 size, path; file data follows in the next packets
	///   60002 get file:   isConfig, path -> int64 size, then the data (first packet from offset 8)
	///   60003 file list:  isConfig, folder -> per packet: int32 count, count x (name, int64 size,
	///                     int64 write time (DateTime.ToBinary), int32 attributes)
	///   60004 make dir:   isConfig, folder           60005 delete:  isConfig, path
	///   60006 rename:     isConfig, path, new name   60007 get attr: isConfig, path -> int32 attributes, int64 size
	///   60008 set attr:   isConfig, int32 attributes, path
	///   60009 disk space: isConfig, drive -> int64 total size, int64 free size
	/// </summary>
	internal static class FilePacket {
		private static int Make(byte[] buf, bool isConfig, Action<BinaryWriter> write) {
			MemoryStream ms = new MemoryStream(buf);
			BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
			w.Write(isConfig);
			write(w);
			w.Flush();
			return (int)ms.Position;
		}

		private static BinaryReader Reader(byte[] buf, int size) {
			return new BinaryReader(new MemoryStream(buf, 0, size, false), Encoding.UTF8);
		}

		public static int MakePutFileReqParm(byte[] buf, string path, long totalLen, bool writeForce, bool isConfig) {
			return Make(buf, isConfig, w => { w.Write(writeForce); w.Write(totalLen); w.Write(path); });
		}

		public static int MakeGetFileReqParm(byte[] buf, string path, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(path));
		}

		public static int MakeGetFileListReqParm(byte[] buf, string dirName, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(dirName));
		}

		public static int MakeMkDirReqParm(byte[] buf, string dirName, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(dirName));
		}

		public static int MakeDeleteFileReqParm(byte[] buf, string path, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(path));
		}

		public static int MakeRenameFileReqParm(byte[] buf, string path, string newName, bool isConfig) {
			return Make(buf, isConfig, w => { w.Write(path); w.Write(newName); });
		}

		public static int MakeGetFileAttrReqParm(byte[] buf, string path, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(path));
		}

		public static int MakeSetFileAttrReqParm(byte[] buf, string path, UnitFileAttributes attributes, bool isConfig) {
			return Make(buf, isConfig, w => { w.Write((int)attributes); w.Write(path); });
		}

		public static int MakeGetDiskSpcReqParm(byte[] buf, string drvName, bool isConfig) {
			return Make(buf, isConfig, w => w.Write(drvName));
		}

		public static void ParseGetFileRspParm(byte[] buf, int size, out long totalLen, out int dataOfs) {
			totalLen = Reader(buf, size).ReadInt64();
			dataOfs = sizeof(long);
		}

		public static void ParseGetFileListRspParm(byte[] buf, int size, List<UnitFileInfo> list) {
			BinaryReader r = Reader(buf, size);
			for (int n = r.ReadInt32(); n > 0; n--)
				list.Add(new UnitFileInfo(r.ReadString(), r.ReadInt64(), DateTime.FromBinary(r.ReadInt64()), (UnitFileAttributes)r.ReadInt32()));
		}

		public static void ParseGetFileAttrRspParm(byte[] buf, int size, out UnitFileAttributes attributes, out long length) {
			BinaryReader r = Reader(buf, size);
			attributes = (UnitFileAttributes)r.ReadInt32();
			length = r.ReadInt64();
		}

		public static void ParseGetDiskSpcRspParm(byte[] buf, int size, out long totalSize, out long freeSize) {
			BinaryReader r = Reader(buf, size);
			totalSize = r.ReadInt64();
			freeSize = r.ReadInt64();
		}
	}
}
