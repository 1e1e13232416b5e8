/*
 * Win32 imports that grant foreground-window permission and look up a process's terminal session.
 */
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.StartServices
{
	public static class win32api
	{
		public const int ASFW_ANY = -1;
		[DllImport("User32.dll", EntryPoint = "AllowSetForegroundWindow")]
		public static extern bool AllowSetForegroundWindow(int pid);

		/// <summary>
		/// StartServiceUtil's WTS constructor uses the session id so each user session gets its own
		/// IPC port name.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "ProcessIdToSessionId")]
		public static extern bool ProcessIdToSessionId(int procId, out int sessionId);
	}
}
