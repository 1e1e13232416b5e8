using System;

namespace GalleRex.RD81DL96.UnitMngClient {
	/// <summary>
	/// Raised by the communicator when an asynchronous operation was canceled (SetCancelStatus).
	/// </summary>
	internal class CanceledException : Exception {
	}
}
