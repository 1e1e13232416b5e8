using System;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Error raised while looking for a unit.
	/// </summary>
	public class UnitLookupClientException : Exception {
		/// <summary>error code</summary>
		public UnitLookupClientError ErrorCode { get; private set; }

		public UnitLookupClientException(string message, UnitLookupClientError errorCode, Exception innerException)
			: base(message, innerException) {
			this.ErrorCode = errorCode;
		}
	}
}
