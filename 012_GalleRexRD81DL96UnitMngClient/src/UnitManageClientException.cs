using System;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Error raised by UnitManageClient: the error code, the place it was raised (unique code), and a
	/// message that the client may replace by one specific to the operation (SetMessage).
	/// </summary>
	public class UnitManageClientException : Exception {
		private string PropMessage;

		/// <summary>error code</summary>
		public UnitManageClientError ErrorCode { get; private set; }

		/// <summary>error level given by the raiser (1: error of the library)</summary>
		public ushort ErrorLevel { get; private set; }

		/// <summary>code of the place the error was raised (LibErrorInfo.UNIQUE_CODE)</summary>
		public ushort UniqueCode { get; private set; }

		public UnitManageClientException(string message, UnitManageClientError errorCode, ushort errorLevel, ushort uniqueCode, Exception innerException)
			: base(message, innerException) {
			this.PropMessage = message;
			this.ErrorCode = errorCode;
			this.ErrorLevel = errorLevel;
			this.UniqueCode = uniqueCode;
		}

		public UnitManageClientException(string message, UnitManageClientError errorCode, ushort errorLevel, ushort uniqueCode)
			: this(message, errorCode, errorLevel, uniqueCode, null) {
		}

		public UnitManageClientException(UnitManageClientError errorCode, ushort errorLevel, ushort uniqueCode)
			: this(null, errorCode, errorLevel, uniqueCode, null) {
		}

		/// <summary>
		/// The message set last; without one, the error code's name.
		/// </summary>
		public override string Message {
			get {
				return this.PropMessage ?? this.ErrorCode.ToString();
			}
		}

		/// <summary>
		/// Replaces the message, keeping the error code.
		/// </summary>
		public void SetMessage(string message) {
			this.PropMessage = message;
		}
	}
}
