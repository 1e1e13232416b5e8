namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Codes telling apart the places where the library raises an error.
	/// </summary>
	internal static class LibErrorInfo {
		/// <summary>
		/// Unique code of the place numbered n in the library.
		/// </summary>
		public static ushort UNIQUE_CODE(int n) {
			return (ushort)n;
		}
	}
}
