/*
 * Pairs a source binary path with its conversion output path and ConvertFileType, and bases
 * equality, ordering and hashing on the binary path alone, compared ordinally and ignoring case.
 * Equals, the operators and the static Compare all reduce to CompareTo. So entries for "a.bin" and
 * "A.BIN" count as the same file whatever their output path or type.
 */
using System;

using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info {
	/// <summary>
	/// ファイルコンバート用ファイル情報の比較用クラス
	/// </summary>
	public class ConvertFileInfo : IComparable<ConvertFileInfo> {
		private ConvertFileType _convertFileType;

		private string _binFilePath = string.Empty;

		private string _convertFilePath = string.Empty;

		public ConvertFileInfo (string binFilePath, string convertFilePath, ConvertFileType convertFileType) {
			this._binFilePath = binFilePath;
			this._convertFilePath = convertFilePath;
			this._convertFileType = convertFileType;
		}

		/// <summary>
		/// Setting this path changes equality and the hash code, so it should not be changed while
		/// the object is held in a hashed collection.
		/// </summary>
		public string BinFilePath {
			set { _binFilePath = value; }
			get { return _binFilePath; }
		}

		public string ConvertFilePath {
			set { _convertFilePath = value; }
			get { return _convertFilePath; }
		}

		public ConvertFileType ConvertFileType {
			set { _convertFileType = value; }
			get { return _convertFileType; }
		}

		/// <summary>
		///  CompareTo
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(ConvertFileInfo other) {
			return string.Compare (_binFilePath,other.BinFilePath, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals (object obj) {
			ConvertFileInfo other = obj as ConvertFileInfo;

			if (object.ReferenceEquals (other, null)) { return false; }

			return (this.CompareTo (other) == 0);
		}

		public override int GetHashCode () {
			// Hashing the upper-cased first character gives equal hashes to paths that differ only
			// in case, e.g. "x.bin" and "X.dat" both hash to 88; a null or empty path hashes to 0.
			if (string.IsNullOrEmpty (_binFilePath)) { return 0; }
			char[] stringId = _binFilePath.ToUpperInvariant ().ToCharArray ();
			return stringId[0];
		}

		public static bool operator == (ConvertFileInfo left, ConvertFileInfo right) {
			// Two nulls are equal, and a null left side is unequal to any non-null right side;
			// otherwise Equals decides.
			return object.ReferenceEquals (left, null) ? object.ReferenceEquals (right, null) : left.Equals (right);
		}

		public static bool operator != (ConvertFileInfo left, ConvertFileInfo right) {
			return !(left == right);
		}

		public static bool operator < (ConvertFileInfo left, ConvertFileInfo right) {
			return (Compare (left, right) < 0);
		}

		public static bool operator > (ConvertFileInfo left, ConvertFileInfo right) {
			return (Compare (left, right) > 0);
		}

		public static int Compare (ConvertFileInfo left, ConvertFileInfo right) {
			// The same reference, including two nulls, gives 0, and a null left side sorts before
			// everything else.
			if (object.ReferenceEquals (left, right)) { return 0; }

			if (object.ReferenceEquals (left, null)) { return -1; }

			return left.CompareTo (right);
		}

	}
}
