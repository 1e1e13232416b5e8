// Stand-in for the controller CPU that the native DZ client library and the native ES objects reach:
// a simulated CPU. Its model is the setting CPUSIM_MODEL (environment variable: LCPU, QCPU, QnUDVCPU,
// RCPU or FX5CPU; default LCPU), its memory card is the folder CPUSIM_CARD (default ~/CpuSimCard) and
// its remote password CPUSIM_PASSWORD (default none).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class SimCpu
{
	public const uint ErrNotConnected = 0x80A00101, ErrCpuType = 0x80A00102, ErrDrive = 0x80A00103,
		ErrNoFile = 0x80A00104, ErrNotOpen = 0x80A00105, ErrDevice = 0x80A00106, ErrMonitor = 0x80A00107,
		ErrPassword = 0x80A00108, ErrArgument = 0x80A00109;

	private static readonly Dictionary<int, object> handles = new Dictionary<int, object>();
	private static int nextHandle;

	public static string Model
	{
		get { return Environment.GetEnvironmentVariable("CPUSIM_MODEL") ?? "LCPU"; }
	}

	/// <summary>The CPU's remote password, the setting CPUSIM_PASSWORD (default none).</summary>
	public static string Password
	{
		get { return Environment.GetEnvironmentVariable("CPUSIM_PASSWORD") ?? ""; }
	}

	public static string CardFolder
	{
		get
		{
			return Environment.GetEnvironmentVariable("CPUSIM_CARD")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "CpuSimCard");
		}
	}

	/// <summary>PLC type numbers the library is asked for: 3 QCPU, 9 LCPU, 0x40 RCPU, 0x50 FX5CPU.</summary>
	public static bool ModelFits(uint plcType)
	{
		switch (plcType)
		{
			case 3: return Model == "QCPU" || Model == "QnUDVCPU";
			case 9: return Model == "LCPU";
			case 0x40: return Model == "RCPU";
			case 0x50: return Model == "FX5CPU";
		}
		return false;
	}

	/// <summary>The text of an error code, from DNavi.dat (hexadecimal code, tab, text) in the program folder.</summary>
	public static string Message(uint code)
	{
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DNavi.dat");
		string line = File.Exists(path) ? File.ReadAllLines(path).FirstOrDefault(l => l.StartsWith(code.ToString("X8") + "\t")) : null;
		return line == null ? null : line.Substring(9);
	}

	public static int Add(object o)
	{
		lock (handles)
		{
			handles[++nextHandle] = o;
			return nextHandle;
		}
	}

	public static T Get<T>(int handle) where T : class
	{
		lock (handles)
		{
			object o;
			return handles.TryGetValue(handle, out o) ? o as T : null;
		}
	}

	public static void Remove(int handle)
	{
		lock (handles)
		{
			handles.Remove(handle);
		}
	}
}
