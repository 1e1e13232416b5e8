// Stand-in for one connection of the native DZ client library / ES objects to the simulated CPU
// (SimCpu): memory-card file access, remote password and the real-time monitor, scan by scan on the
// CPU's own clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class SimSession
{
	public uint PlcType;
	public uint CardType;
	public uint LastError;
	public ushort Drive;
	public string Password = "";
	/// <summary>The connection's unit type (direct or IP address), kept with the host.</summary>
	public int UnitType;
	public string Host = "";
	public int TimeOut = 5000;
	private byte[] file;
	private int filePos;
	private int progress;
	private bool monOpen;
	private int scan;
	private readonly List<SimMonDevice> devices = new List<SimMonDevice>();
	public DateTime MonStart;
	public byte[] Result = new byte[0];
	public int ResultScans;
	public int ResultScanSize;
	/// <summary>System devices 0x104…: state, error and move flags of this and the other system; a single
	/// (not redundant) CPU has its move flags at 0xFF.</summary>
	public ushort[] WorkDevice104 = { 0, 0, 0xFF, 0, 0, 0xFF };

	public bool Fail(uint code)
	{
		LastError = code;
		return false;
	}

	public bool WhoAreYou()
	{
		if (Host != "" && Host != "127.0.0.1" && Host != "localhost") return Fail(SimCpu.ErrNotConnected);
		if (SimCpu.Password != "" && Password != SimCpu.Password) return Fail(SimCpu.ErrPassword);
		return SimCpu.ModelFits(PlcType) || Fail(SimCpu.ErrCpuType);
	}

	public bool SetDrive(ushort drive)
	{
		Drive = drive;
		return (drive == 2 && Directory.Exists(SimCpu.CardFolder)) || Fail(SimCpu.ErrDrive);
	}

	/// <summary>Files of the card (drive 2) below dir, names relative to the card root with '/'.</summary>
	public FileSystemInfo[] List(string dir, bool recursive)
	{
		if (!WhoAreYou() || !SetDrive(Drive == 0 ? (ushort)2 : Drive)) return null;
		string path = Path.Combine(SimCpu.CardFolder, (dir ?? "").Trim('/'));
		if (!Directory.Exists(path)) { Fail(SimCpu.ErrNoFile); return null; }
		DirectoryInfo d = new DirectoryInfo(path);
		return recursive ? d.GetFiles("*", SearchOption.AllDirectories).OrderBy(f => f.FullName).ToArray<FileSystemInfo>()
			: d.GetFileSystemInfos().OrderBy(f => f.Name).ToArray();
	}

	public static string RelativeName(FileSystemInfo f)
	{
		return f.FullName.Substring(Path.GetFullPath(SimCpu.CardFolder).TrimEnd('/').Length).TrimStart('/');
	}

	public bool Open(string path)
	{
		if (!WhoAreYou()) return false;
		string full = Path.Combine(SimCpu.CardFolder, (path ?? "").Replace('\\', '/').TrimStart('/'));
		// An ATA card (3) has no folders: a name is that of any file in the card folder.
		if (!File.Exists(full) && CardType == 3 && Directory.Exists(SimCpu.CardFolder))
			full = Directory.GetFiles(SimCpu.CardFolder, Path.GetFileName(full), SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault() ?? full;
		if (!File.Exists(full)) return Fail(SimCpu.ErrNoFile);
		file = File.ReadAllBytes(full);
		filePos = 0;
		progress = 0;
		return true;
	}

	/// <summary>The transfer from the card advances by a half on each poll.</summary>
	public bool Progress(out int percent)
	{
		percent = progress = Math.Min(100, progress + 50);
		return file != null || Fail(SimCpu.ErrNotOpen);
	}

	public bool Size(out int size)
	{
		size = file == null ? 0 : file.Length;
		return file != null || Fail(SimCpu.ErrNotOpen);
	}

	public int Read(byte[] buffer, int offset, int size)
	{
		if (file == null) { Fail(SimCpu.ErrNotOpen); return -1; }
		int n = Math.Max(0, Math.Min(size, Math.Min(buffer.Length - offset, file.Length - filePos)));
		Array.Copy(file, filePos, buffer, offset, n);
		filePos += n;
		return n;
	}

	public bool Close()
	{
		bool open = file != null;
		file = null;
		return open || Fail(SimCpu.ErrNotOpen);
	}

	public bool MonOpen()
	{
		if (!WhoAreYou()) return false;
		monOpen = true;
		devices.Clear();
		return true;
	}

	/// <summary>Registers the devices to monitor; each gives its name, type (0 bit … 6 double) and byte size.</summary>
	public bool MonRegist(string[] names, ushort[] types, ushort[] sizes)
	{
		if (!monOpen) return Fail(SimCpu.ErrMonitor);
		devices.Clear();
		for (int i = 0; i < names.Length; i++)
		{
			SimDeviceName d = SimDeviceName.Parse(names[i], SimDeviceName.IsEs(PlcType));
			if (d == null) return Fail(SimCpu.ErrDevice);
			devices.Add(new SimMonDevice(d, types[i], sizes[i]));
		}
		scan = 0;
		MonStart = DateTime.Now;
		return devices.Count > 0 || Fail(SimCpu.ErrArgument);
	}

	/// <summary>The CPU scans on its own clock, one scan each ScanTime from the monitor's start.</summary>
	public static readonly TimeSpan ScanTime = TimeSpan.FromMilliseconds(10);

	/// <summary>Keeps in Result the device values, packed scan after scan, of the scans the CPU made since
	/// the last request: none when none, at most count (and as many as fit bufferSize), the first ones.</summary>
	public bool MonRun(int count, int bufferSize)
	{
		ResultScanSize = devices.Sum(d => d.Size);
		if (!monOpen || ResultScanSize == 0) return Fail(SimCpu.ErrMonitor);
		int made = (int)((DateTime.Now - MonStart).Ticks / ScanTime.Ticks);
		ResultScans = Math.Max(0, Math.Min(made - scan, Math.Min(count, bufferSize / ResultScanSize)));
		Result = new byte[ResultScans * ResultScanSize];
		int pos = 0;
		for (int s = scan; s < scan + ResultScans; s++)
		{
			foreach (SimMonDevice d in devices)
			{
				d.Write(s, Result, pos);
				pos += d.Size;
			}
		}
		scan = Math.Max(scan, made);
		return true;
	}

	public bool MonStop()
	{
		bool open = monOpen && devices.Count > 0;
		devices.Clear();
		return open || Fail(SimCpu.ErrMonitor);
	}

	public bool MonClose()
	{
		bool open = monOpen;
		monOpen = false;
		devices.Clear();
		return open || Fail(SimCpu.ErrMonitor);
	}
}
