/*
 * Holds one file's name, size, last write time and attributes as a read-only record. The
 * constructor sets all four values once, and the getter-only properties return them unchanged.
 */
using System;

namespace GalleRex.HsDataLoggerUnit
{
	/// <summary>
	/// ファイル情報icreatetime(作成時刻)、lastaccesstime(最終アクセス時刻)不使用
	/// </summary>
	public class UnitFileInfo
	{
		//ファイル名
		private string PropName;
		public string Name{
			get{
				return PropName;
			}
		}
		//ファイルサイズ
		private long PropLength;
		public long Length{
			get{
				return PropLength;
			}
		}
		//最終書き込み日時
        private DateTime PropLastWriteTime;
		public DateTime LastWriteTime{
			get{
				return PropLastWriteTime;
			}
		}
		//属性
		private UnitFileAttributes PropAttributes;
		public UnitFileAttributes Attributes{
			get{
				return PropAttributes;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UnitFileInfo(string name, long length, DateTime lastWriteTime, UnitFileAttributes attributes){
			// Arguments are stored as given with no checks, so a null name or a negative length is
			// returned unchanged.
			PropName = name;
			PropLength = length;
			PropLastWriteTime = lastWriteTime;
			PropAttributes = attributes;
		}

	}
}
