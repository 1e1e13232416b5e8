/*
 * Puts the native DZ client behind calls that attach the client manager, make and close a project,
 * set connection data, list and read files on the CPU's card, convert device names and run a
 * real-time monitor. CreateProjectCore passes the manager that Attach made to
 * Module1.CreateClient, so Attach comes first. Later calls reach the session through the Session
 * property, which returns null and records an error when no project client exists. Failing calls
 * keep their code in m_dwLastError, which GetLastError reads and GetErrorMessage turns into text.
 * File reads run Open, Read and Close on the one session, and the monitor runs Open, RegistData,
 * Run, GetResult and Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia
{
	public abstract partial class CDZClientlib
	{
		/// <summary>
		/// Error of the last failed call, read by GetLastError.
		/// </summary>
		private uint m_dwLastError;

		/// <summary>
		/// Creates the client manager only on the first call and reuses it afterwards. Returns the
		/// code that GetErrorMessage calls "not attached" when creation yields null.
		/// </summary>
		public unsafe uint Attach()
		{
			if (this.m_lpdzClientManager == null)
			{
				this.m_lpdzClientManager = Module1.CreateClientManager();
			}
			return this.m_lpdzClientManager != null ? Success : 2231500820u;
		}

		private unsafe uint TerminatePlatform()
		{
			// With no manager there is nothing to terminate, so this reports Success.
			return this.m_lpdzClientManager != null ? Module1.TerminateClientManager(this.m_lpdzClientManager) : Success;
		}

		private unsafe void ReleaseNativeResources()
		{
			if (this.m_lpdzClientManager != null)
			{
				Module1.DeleteClientManager(this.m_lpdzClientManager);
				// Nulling the pointer after the delete makes a second call do nothing and lets a
				// later Attach create a new manager.
				this.m_lpdzClientManager = null;
			}
		}

		public virtual uint CreateProject(PLC_TYPE ePlcType, MEMORY_CARD_TYPE eMemoryCard)
		{
			// Passes true as bLoadRegistry to Module1.CreateClient;
			// CreateProjectWithoutLoadingRegistry passes false.
			return this.CreateProjectCore(ePlcType, eMemoryCard, true);
		}

		/// <summary>
		/// Makes the project with the library's default connection settings, not the kept ones.
		/// </summary>
		public uint CreateProjectWithoutLoadingRegistry(PLC_TYPE ePlcType, MEMORY_CARD_TYPE eMemoryCard)
		{
			return this.CreateProjectCore(ePlcType, eMemoryCard, false);
		}

		private unsafe uint CreateProjectCore(PLC_TYPE ePlcType, MEMORY_CARD_TYPE eMemoryCard, bool bLoadRegistry)
		{
			stObjID id;
			// CreateClient writes the project's object ID into the local id. A null client returns
			// before any project field is changed.
			CDZClient* client = Module1.CreateClient(this.m_lpdzClientManager, (uint)ePlcType, (uint)eMemoryCard, bLoadRegistry, &id);
			if (client == null)
			{
				return 2231500820u;
			}
			// The ID is copied off the stack into AllocHGlobal memory so it outlives this call,
			// and it must be released with Marshal.FreeHGlobal, as CDZProject.Dispose does for its
			// own m_lpstProjectID.
			STOBJECTID* projectId = (STOBJECTID*)Marshal.AllocHGlobal(sizeof(STOBJECTID));
			STOBJECTID.CopyFrom(projectId, (STOBJECTID*)&id);
			this.m_lpdzClient = client;
			// m_lpCabClient is cleared, so a new project starts with only the one client.
			this.m_lpCabClient = null;
			this.m_lpstProjectID = projectId;
			return Success;
		}

		public virtual uint CloseProject()
		{
			// Passes true as bSaveRegistry to Module1.DeleteClient;
			// CloseProjectWithoutSavingRegistry passes false.
			return this.CloseProjectCore(true);
		}

		/// <summary>
		/// Closes the project without keeping its connection settings.
		/// </summary>
		public uint CloseProjectWithoutSavingRegistry()
		{
			return this.CloseProjectCore(false);
		}

		private unsafe uint CloseProjectCore(bool bSaveRegistry)
		{
			CDZProject project = this.getProject();
			// Fails with the not-attached code when there is no project or the project holds no
			// client.
			if (project == null || project.m_lpdzClient == null)
			{
				return 2231500820u;
			}
			Module1.DeleteClient(project.m_lpdzClient, bSaveRegistry);
			this.m_lpdzClient = null;
			return Success;
		}

		private unsafe SimSession Session
		{
			get
			{
				// Every session call goes through here. A missing project or client records the
				// not-attached code in m_dwLastError before returning null, so callers only need
				// to return false.
				CDZProject project = this.getProject();
				if (project == null || project.m_lpdzClient == null)
				{
					this.m_dwLastError = 2231500820u;
					return null;
				}
				return project.m_lpdzClient->Session;
			}
		}

		/// <summary>
		/// Keeps the session's error when ok is false.
		/// </summary>
		private bool Check(SimSession session, bool ok)
		{
			// Only failures are recorded. A success leaves the last error in place, so
			// GetLastError may still report an earlier failure.
			if (!ok)
			{
				this.m_dwLastError = session.LastError;
			}
			return ok;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetLastError(ref uint dwErrorCode)
		{
			// Always returns true, with the code kept by the last recorded failure.
			dwErrorCode = this.m_dwLastError;
			return true;
		}

		/// <summary>
		/// The text of an error code, in the library's words.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetErrorMessage(uint dwErrorCode, ref string strMessage)
		{
			// Three codes this wrapper raises itself are worded here; every other code is looked
			// up with SimCpu.Message.
			switch (dwErrorCode)
			{
				case 2231500803u:
					strMessage = "An output argument is missing.";
					break;
				case 2231500820u:
					strMessage = "The DZ client is not attached or no project is open.";
					break;
				case 2231500822u:
					strMessage = "The CPU series could not be determined.";
					break;
				default:
					strMessage = SimCpu.Message(dwErrorCode);
					break;
			}
			// Reports false when SimCpu.Message has no text for the code.
			return strMessage != null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool WhoAreYou()
		{
			SimSession session = this.Session;
			return session != null && this.Check(session, session.WhoAreYou());
		}

		/// <summary>
		/// A QCPU of the QnUDV series, which takes an SD card.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool IsQnUDVCPU()
		{
			int series = 0;
			// Asks for the series of the QCPU type. A failure keeps its code, and only a
			// successful answer of 0x34 counts.
			uint result = this.GetPlcSeriesEx((int)QCpuType, &series);
			if (result != Success)
			{
				this.m_dwLastError = result;
			}
			return result == Success && series == 0x34;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetCnctData(CDZCnctData cnctData)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			// The CPU type in cnctData is not applied; GetCnctData reports the session's own
			// PlcType instead. A null host is stored as an empty string.
			session.UnitType = cnctData.lUnitType;
			session.Host = cnctData.szHostAddress ?? "";
			session.TimeOut = cnctData.lTimeOut;
			// The retry count is kept on this object, not in the session.
			this.m_lRetryCount = cnctData.lRetryCount;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetCnctData(CDZCnctData cnctData)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			cnctData.lCpuType = (int)session.PlcType;
			cnctData.lUnitType = session.UnitType;
			cnctData.szHostAddress = session.Host;
			cnctData.lTimeOut = session.TimeOut;
			cnctData.lRetryCount = this.m_lRetryCount;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetDriveData(ushort wDriveNo)
		{
			SimSession session = this.Session;
			return session != null && this.Check(session, session.SetDrive(wDriveNo));
		}

		/// <summary>
		/// Every file of the drive, named by its path from the root with '/'. An ATA card (QCPU) has no
		/// folders: there each file is named by its name alone, as QCPUClient opens and downloads them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetAllPlcFileList(int lDriveNo, ref UnitFileInfo[] fileInfos, ref int lCount)
		{
			SimSession session = this.Session;
			// A drive that cannot be selected fails here with the session's error.
			if (session == null || !this.Check(session, session.SetDrive((ushort)lDriveNo)))
			{
				return false;
			}
			List<UnitFileInfo> list = new List<UnitFileInfo>();
			// Lists from the root with the recursive flag set. A null result means the listing
			// failed, and its error is recorded.
			FileSystemInfo[] files = session.List("", true);
			if (files == null)
			{
				return this.Check(session, false);
			}
			// Folders are left out. Only files go into the list, each marked as an archive file.
			foreach (FileInfo file in files.OfType<FileInfo>())
			{
				list.Add(new UnitFileInfo(session.CardType == ATACard ? file.Name : SimSession.RelativeName(file), file.Length, file.LastWriteTime, UnitFileAttributes.ArchiveFile));
			}
			// The outputs are written only on success; on failure fileInfos and lCount keep their
			// values.
			fileInfos = list.ToArray();
			lCount = fileInfos.Length;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Open(ref int lSize, short sMode, string strFileName, short sGroup, string strPassword, short sPcGroup)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			// Only read mode is accepted. Any other mode hands SimCpu.ErrArgument to session.Fail,
			// and that result is checked like any other failure.
			if (sMode != modeRead)
			{
				return this.Check(session, session.Fail(SimCpu.ErrArgument));
			}
			// The size is asked for only after the file opened, and it lands in lSize.
			return this.Check(session, session.Open(strFileName)) && this.Check(session, session.Size(out lSize));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetProgress(ref int lProgress)
		{
			SimSession session = this.Session;
			return session != null && this.Check(session, session.Progress(out lProgress));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetSize(ref int lSize)
		{
			SimSession session = this.Session;
			return session != null && this.Check(session, session.Size(out lSize));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Read(ref byte[] lpbData, int lSize, ref int lTransCount)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			// Reads up to lSize bytes into lpbData from offset 0. A negative count signals
			// failure, and lTransCount receives it as is.
			lTransCount = session.Read(lpbData, 0, lSize);
			return this.Check(session, lTransCount >= 0);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Close()
		{
			SimSession session = this.Session;
			return session != null && this.Check(session, session.Close());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetRemotePassword(ref string strPassword)
		{
			SimSession session = this.Session;
			if (session != null)
			{
				// strPassword is left unchanged when there is no session.
				strPassword = session.Password;
			}
			return session != null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetRemotePassword(string strPassword)
		{
			SimSession session = this.Session;
			if (session != null)
			{
				// A null password is stored as an empty string.
				session.Password = strPassword ?? "";
			}
			return session != null;
		}

		/// <summary>
		/// Fills the codes of a device name (D100, X1F, K4M0, D0.1, D10Z2); Success or the library's error.
		/// </summary>
		public uint ConvertToEDevCodeFromString(string strDevice, EDeviceName lpDevice)
		{
			// A name that does not parse records and returns SimCpu.ErrDevice, leaving lpDevice
			// untouched.
			SimDeviceName device = SimDeviceName.Parse(strDevice, false);
			if (device == null)
			{
				return this.m_dwLastError = SimCpu.ErrDevice;
			}
			lpDevice.cDevCode = device.DevCode;
			lpDevice.cExtCode = device.ExtCode;
			lpDevice.wDevNo = device.DevNo;
			lpDevice.wExtNo = device.ExtNo;
			lpDevice.wDevMod = device.DevMod;
			// The extension modifier is always written as 0.
			lpDevice.wExtMod = 0;
			return Success;
		}

		public uint ConvertToStringFromEDevCode(EDeviceName lpDevice, ref string strDevice)
		{
			// lpDevice.wExtMod is not read; 0 goes in its place. A null name records and returns
			// SimCpu.ErrDevice and leaves strDevice unchanged.
			string name = SimDeviceName.Format(false, lpDevice.cDevCode, lpDevice.cExtCode, lpDevice.wDevNo, lpDevice.wExtNo, lpDevice.wDevMod, 0);
			if (name == null)
			{
				return this.m_dwLastError = SimCpu.ErrDevice;
			}
			strDevice = name;
			return Success;
		}

		/// <summary>
		/// Copies a string into native memory in the culture's code page; the caller frees it.
		/// </summary>
		private unsafe sbyte* ConvertStringToChar(string str)
		{
			if (str == null)
			{
				return null;
			}
			// The terminator is appended before encoding so the native copy ends in a zero. The
			// code page comes from GetCodePageByThreadCulture.
			byte[] bytes = Encoding.GetEncoding(this.GetCodePageByThreadCulture()).GetBytes(str + "\0");
			// The memory comes from AllocHGlobal, so the caller releases it with
			// Marshal.FreeHGlobal.
			IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
			Marshal.Copy(bytes, 0, buffer, bytes.Length);
			return (sbyte*)buffer;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonUsable(ref bool bUsable)
		{
			// Reports usability through bUsable, and the call itself always returns true. A failed
			// WhoAreYou also records its error.
			bUsable = this.WhoAreYou();
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonOpen()
		{
			SimSession session = this.Session;
			if (session == null || !this.Check(session, session.MonOpen()))
			{
				return false;
			}
			// The open flag is set only after MonOpen succeeds.
			this.m_bIsOpenRealTimeMon = 1;
			return true;
		}

		/// <summary>
		/// Sends the monitor settings to the CPU; the CPU's start time comes back in BCD.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RealTimeMonRegistData(ushort wBufferSize, byte ucMonType, byte ucScanTiming, CDZRealTimeMonInfo lpstRealTimeMonInfo, ref CDZRealTimeMonStartTime lpstRealTimeMonStartTime)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			_STREALTIMEMON_INFO info = new _STREALTIMEMON_INFO();
			// The native device list is sized to the number of device sets the caller gave.
			DevBackupList* devSet = Module1.NewDevBackupList(lpstRealTimeMonInfo.lpRealTimeMonDevList.arylpRealTimeMonDevSet.Length);
			DateTime start;
			bool ok;
			try
			{
				this.ConvertType(lpstRealTimeMonInfo, &info, devSet);
				// Registers through the client of the open project, with the info and device list
				// that ConvertType filled.
				ok = this.Check(session, Module1.RealTimeMonRegist(this.getProject().m_lpdzClient, &info, out start));
			}
			finally
			{
				// Runs even when converting or registering throws, so each buffer the info may
				// hold is released. FreeHGlobal does nothing for a field still zero from the new
				// struct.
				Marshal.FreeHGlobal(info.lpszMESFileName);
				Marshal.FreeHGlobal(info.lpszWordDevice);
				Marshal.FreeHGlobal(info.lpszBitDevice);
				Marshal.FreeHGlobal(info.lpMonInfo.lpBuff);
				Marshal.FreeHGlobal(info.lpQueConInfo.lpcon.lpszMrsFName);
				Marshal.FreeHGlobal(info.lpQueConInfo.lpcon.lpszWordDevice);
				Marshal.FreeHGlobal(info.lpQueConInfo.lpcon.lpszBitDevice);
				Module1.DeleteDevBackupList(devSet);
			}
			if (ok)
			{
				// The start time is written back only when registering succeeded.
				SetStartTime(start, lpstRealTimeMonStartTime);
			}
			return ok;
		}

		private static void SetStartTime(DateTime time, CDZRealTimeMonStartTime startTime)
		{
			// Packs the last two decimal digits of v as BCD, tens in the high nibble and units in
			// the low. 37 gives 3<<4|7 = 0x37, and a year such as 2031 keeps only 31, giving 0x31.
			Func<int, byte> bcd = v => (byte)((v / 10 % 10) << 4 | v % 10);
			startTime.ucYear = bcd(time.Year);
			startTime.ucMonth = bcd(time.Month);
			startTime.ucDay = bcd(time.Day);
			startTime.ucHour = bcd(time.Hour);
			startTime.ucMinits = bcd(time.Minute);
			startTime.ucSecond = bcd(time.Second);
			// The hundreds digit of the milliseconds goes in the high byte and the BCD of the last
			// two digits in the low byte: 456 gives 4<<8 | 0x56 = 0x0456.
			startTime.wMsec = (ushort)(time.Millisecond / 100 << 8 | bcd(time.Millisecond % 100));
		}

		/// <summary>
		/// Lets the CPU run wRequestCount scans of the registered devices.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonRun(ushort wRequestCount)
		{
			SimSession session = this.Session;
			// The second argument is the length of the result array a new CDZRealTimeMonData
			// carries, the same array RealTimeMonGetResult copies into.
			return session != null && this.Check(session, session.MonRun(wRequestCount, new CDZRealTimeMonData().arybRealTimeMonResultData.Length));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonGetResult(ref ushort wActResultSize, ref CDZRealTimeMonData lpstRealTimeMonData)
		{
			SimSession session = this.Session;
			if (session == null)
			{
				return false;
			}
			// The whole session result is copied from index 0. Array.Copy throws if it is longer
			// than the caller's array.
			Array.Copy(session.Result, lpstRealTimeMonData.arybRealTimeMonResultData, session.Result.Length);
			lpstRealTimeMonData.wResultScanCount = (ushort)session.ResultScans;
			lpstRealTimeMonData.wResultDeviceSize = (ushort)session.ResultScanSize;
			wActResultSize = (ushort)session.Result.Length;
			return true;
		}

		private bool RealTimeMonStopProcess(ushort wBufferSize, byte ucMonType, byte ucScanTiming, CDZRealTimeMonInfo lpstRealTimeMonInfo, ref CDZRealTimeMonStartTime lpstRealTimeMonStartTime)
		{
			SimSession session = this.Session;
			if (session == null || !this.Check(session, session.MonStop()))
			{
				return false;
			}
			// Stopping stamps the PC's current local time, not a time read from the CPU, in the
			// same BCD form.
			SetStartTime(DateTime.Now, lpstRealTimeMonStartTime);
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonClose()
		{
			SimSession session = this.Session;
			// The open flag is cleared before the session is checked, so it is off even when there
			// is no session or MonClose fails.
			this.m_bIsOpenRealTimeMon = 0;
			return session != null && this.Check(session, session.MonClose());
		}
	}
}
