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
		string[] names = Encoding.Default.GetString(block).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
		int count = Math.Min(names.Length, info->lpMonInfo.wCount);
		ushort[] types = new ushort[count], sizes = new ushort[count];
		for (int i = 0; i < count; i++)
		{
			ushort* record = (ushort*)((byte*)info->lpMonInfo.lpDevFileNameSet + 8 * i);
			types[i] = record[1];
			sizes[i] = record[2];
		}
		Array.Resize(ref names, count);
		bool ok = session.MonRegist(names, types, sizes);
		start = session.MonStart;
		return ok;
	}
}
