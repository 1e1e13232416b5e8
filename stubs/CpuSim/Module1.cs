// Stand-in for the native functions of the DZ client library and of the ES objects (memory, object
// IDs, handles, clients, device-record lists, real-time monitor registration, wide strings).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

public static unsafe class Module1
{
	/// <summary>Connection settings kept per PLC type, as the library keeps them in the registry.</summary>
	private static readonly Dictionary<uint, SimSession> saved = new Dictionary<uint, SimSession>();

	public static void CopyObjectId(void* target, stObjID* source)
	{
		Buffer.MemoryCopy(source, target, 48, 48);
	}

	public static void CopyNativeHandle(void* target, void* source)
	{
		*(int*)target = *(int*)source;
	}

	public static void ReleaseNativeHandle(void* handle)
	{
		SimCpu.Remove(*(int*)handle);
		*(int*)handle = 0;
	}

	public static void* DevBackupAt(DevBackupList* list, int index)
	{
		return (byte*)list->Records + 8 * index;
	}

	/// <summary>0 on failure. The QCPU type (3) answers 0x34 for a QnUDV model.</summary>
	public static int GetPlcSeriesExType(CDZClientManager* manager, int plcTypeId, int* seriesExType)
	{
		if (manager->Terminated != 0) return 0;
		*seriesExType = plcTypeId == 3 && SimCpu.Model == "QnUDVCPU" ? 0x34 : plcTypeId;
		return 1;
	}

	public static CDZClientManager* CreateClientManager()
	{
		CDZClientManager* manager = (CDZClientManager*)Marshal.AllocHGlobal(sizeof(CDZClientManager));
		manager->Terminated = 0;
		return manager;
	}

	public static uint TerminateClientManager(CDZClientManager* manager)
	{
		manager->Terminated = 1;
		return 0;
	}

	public static void DeleteClientManager(CDZClientManager* manager)
	{
		Marshal.FreeHGlobal((IntPtr)manager);
	}

	/// <summary>Null when the platform is terminated; loadSaved restores the kept connection settings.</summary>
	public static CDZClient* CreateClient(CDZClientManager* manager, uint plcType, uint cardType, bool loadSaved, stObjID* id)
	{
		if (manager == null || manager->Terminated != 0) return null;
		SimSession session = new SimSession { PlcType = plcType, CardType = cardType };
		SimSession old;
		if (loadSaved && saved.TryGetValue(plcType, out old))
		{
			session.UnitType = old.UnitType;
			session.Host = old.Host;
			session.TimeOut = old.TimeOut;
		}
		CDZClient* client = (CDZClient*)Marshal.AllocHGlobal(sizeof(CDZClient));
		client->Handle = SimCpu.Add(session);
		id->PlcType = plcType;
		id->CardType = cardType;
		return client;
	}

	public static void DeleteClient(CDZClient* client, bool save)
	{
		SimSession session = client->Session;
		if (save && session != null) saved[session.PlcType] = session;
		SimCpu.Remove(client->Handle);
		Marshal.FreeHGlobal((IntPtr)client);
	}

	public static DevBackupList* NewDevBackupList(int count)
	{
		DevBackupList* list = (DevBackupList*)Marshal.AllocHGlobal(sizeof(DevBackupList));
		list->Count = count;
		list->Records = Marshal.AllocHGlobal(Math.Max(1, count) * 8);
		return list;
	}

	public static void DeleteDevBackupList(DevBackupList* list)
	{
		Marshal.FreeHGlobal(list->Records);
		Marshal.FreeHGlobal((IntPtr)list);
	}

	/// <summary>Registers the devices of the settings (names block and records) with the client's CPU.</summary>
	public static bool RealTimeMonRegist(CDZClient* client, _STREALTIMEMON_INFO* info, out DateTime start)
	{
		SimSession session = client->Session;
		start = DateTime.MinValue;
		if (info->lpMonInfo.lpBuff == IntPtr.Zero) return session.Fail(SimCpu.ErrArgument);
		byte[] block = new byte[info->wBufferSize];
		Marshal.Copy(info->lpMonInfo.lpBuff, block, 0, block.Length);
		// The block holds one name a record, in the records' order; a blank name registers no device.
		string[] all = Encoding.Default.GetString(block).Split('\0');
		List<string> names = new List<string>();
		List<ushort> types = new List<ushort>(), sizes = new List<ushort>();
		for (int i = 0; i < Math.Min(all.Length, info->lpMonInfo.wCount); i++)
		{
			if (all[i].Length == 0) continue;
			ushort* record = (ushort*)((byte*)info->lpMonInfo.lpDevFileNameSet + 8 * i);
			names.Add(all[i]);
			types.Add(record[1]);
			sizes.Add(record[2]);
		}
		bool ok = session.MonRegist(names.ToArray(), types.ToArray(), sizes.ToArray());
		start = session.MonStart;
		return ok;
	}

	public static int lstrlenW(char* text)
	{
		int length = 0;
		while (text != null && text[length] != 0) length++;
		return length;
	}

	public static void* @new(uint size)
	{
		return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
	}

	public static void wcscpy_s(char* target, uint size, char* source)
	{
		uint i = 0;
		for (; i + 1 < size && source[i] != 0; i++) target[i] = source[i];
		target[i] = '\0';
	}

	public static void delete(void* memory)
	{
		Marshal.FreeHGlobal((IntPtr)memory);
	}

	/// <summary>A native wide string by its 32-bit handle.</summary>
	public static int NewWString(string text)
	{
		return SimCpu.Add(text ?? "");
	}

	public static string WString(int handle)
	{
		return SimCpu.Get<string>(handle);
	}

	/// <summary>Each ES object of a connection shares the connection's session.</summary>
	public static T* NewES<T>(int session) where T : unmanaged
	{
		T* es = (T*)Marshal.AllocHGlobal(sizeof(T));
		*(int*)es = session;
		return es;
	}

	public static _STREALTIMEMON_DEV_SET* NewDevSet(int count)
	{
		_STREALTIMEMON_DEV_SET* set = (_STREALTIMEMON_DEV_SET*)Marshal.AllocHGlobal(sizeof(_STREALTIMEMON_DEV_SET));
		set->Count = count;
		set->Records = SimCpu.Add(Marshal.AllocHGlobal(Math.Max(1, count) * 8));
		return set;
	}

	public static void DeleteDevSet(_STREALTIMEMON_DEV_SET* set)
	{
		Marshal.FreeHGlobal((IntPtr)SimCpu.Get<object>(set->Records));
		SimCpu.Remove(set->Records);
		Marshal.FreeHGlobal((IntPtr)set);
	}

	public static void* DevSetAt(_STREALTIMEMON_DEV_SET* set, ushort index)
	{
		return (byte*)(IntPtr)SimCpu.Get<object>(set->Records) + 8 * index;
	}

	/// <summary>Registers the devices of the ES settings (name list and records) with the CPU.</summary>
	public static bool TraceRegist(ESTraceW* trace, _STWREALTIMEMON_INFO* info, _STWCPUTIME* start)
	{
		SimSession session = trace->Session;
		string[] names = (WString(info->hszDeviceList) ?? "").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
		int count = Math.Min(names.Length, info->wDeviceCount);
		ushort[] types = new ushort[count], sizes = new ushort[count];
		byte* records = (byte*)(IntPtr)SimCpu.Get<object>(info->hstDevSetting);
		for (int i = 0; i < count && records != null; i++)
		{
			types[i] = *(ushort*)(records + 8 * i + 2);
			sizes[i] = *(ushort*)(records + 8 * i + 4);
		}
		Array.Resize(ref names, count);
		if (!session.MonRegist(names, types, sizes)) return false;
		CpuTime(session.MonStart, start);
		return true;
	}

	/// <summary>The CPU clock in BCD, as the CPU gives it.</summary>
	public static void CpuTime(DateTime time, _STWCPUTIME* cpuTime)
	{
		Func<int, ushort> bcd = v => (ushort)Convert.ToInt32(v.ToString(), 16);
		cpuTime->wYear = bcd(time.Year);
		cpuTime->wMonth = bcd(time.Month);
		cpuTime->wDayOfWeek = (ushort)time.DayOfWeek;
		cpuTime->wDay = bcd(time.Day);
		cpuTime->wHour = bcd(time.Hour);
		cpuTime->wMinute = bcd(time.Minute);
		cpuTime->wSecond = bcd(time.Second);
		cpuTime->wMilliseconds = bcd(time.Millisecond);
	}
}
