/*
 * Wraps a native client manager for PLC access behind an abstract, disposable class whose
 * subclasses supply the project through getProject. Mode, type and monitor codes live in static
 * fields set by the static constructor. ConvertType flattens real-time monitoring settings into a
 * native structure whose strings and device records are unmanaged memory. Stopping a monitor needs
 * an open monitor session, either one already marked open or one opened and closed around the
 * stop. Teardown runs TerminatePlatform before ReleaseNativeResources, and the pointer-typed
 * properties write through to the project when one exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GalleRex.Elvivia
{
	public abstract partial class CDZClientlib : IDisposable
	{
		protected abstract CDZProject getProject();

		/// <summary>
		/// Codes compared with or passed to native calls; they are ordinary mutable statics whose
		/// values come from the static constructor, so an assignment elsewhere changes them for
		/// every instance.
		/// </summary>
		public static uint Success;

		public static uint LCpuType;

		public static uint QCpuType;

		public static uint SDCard;

		public static uint ATACard;

		public static short filePcGroupPc;

		public static short sysFilePcGroupGen;

		public static short modeRead;

		public static short modeWrite;

		public static ushort extendRom;

		public static ushort RealTime_Mon_Run;

		public static ushort RealTime_Mon_Stop;

		public static ushort RealTime_Mon_Progression;

		public static ushort RealTime_Mon_Trigger;

		public static ushort RealTime_Mon_Scan_Run;

		public static ushort RealTime_Mon_Condition_Run;

		public static ushort RealTime_Mon_Dev_Bit;

		public static ushort RealTime_Mon_Dev_Word;

		public static ushort RealTime_Mon_Dev_Dword;

		public static ushort RealTime_Mon_Dev_Uword;

		public static ushort RealTime_Mon_Dev_Udword;

		public static ushort RealTime_Mon_Dev_Float;

		public static ushort RealTime_Mon_Dev_Double;

		public static ushort RealTime_Mon_Trg_OneShot;

		public static ushort RealTime_Mon_Trg_Progression;

		public static ushort Detailedconditions_StepNo;

		public static ushort Detailedconditions_Word;

		public static ushort Detailedconditions_Bit;

		public static ushort StepConditions_Up;

		public static ushort StepConditions_Down;

		public static ushort StepConditions_Off;

		public static ushort StepConditions_On;

		public static ushort StepConditions_Full;

		public static ushort BitDevice_Up;

		public static ushort BitDevice_Down;

		public static ushort WordDevice_Match;

		public static ushort WordDevice_Change;

		public static ushort Radix_Dec;

		public static ushort Radix_Hex;

		/// <summary>
		/// Byte sizes per monitored device type: a bit device takes 2 bytes like a word, DWord and
		/// Float take 4, and Double takes 8.
		/// </summary>
		public static ushort RealTime_Mon_DevSize_Bit;

		public static ushort RealTime_Mon_DevSize_Word;

		public static ushort RealTime_Mon_DevSize_DWord;

		public static ushort RealTime_Mon_DevSize_Float;

		public static ushort RealTime_Mon_DevSize_Double;

		/// <summary>
		/// Native manager pointer; while it is null, Detach returns Success without terminating and
		/// GetPlcSeriesEx reports its no-manager code.
		/// </summary>
		private unsafe CDZClientManager* m_lpdzClientManager;
		protected int m_bIsSimulation;
		/// <summary>
		/// Nonzero means a real-time monitor session is open; RealTimeMonStop does nothing while it
		/// is zero.
		/// </summary>
		private int m_bIsOpenRealTimeMon;
		private int m_lRetryCount;

		static CDZClientlib()
		{
			CDZClientlib.RealTime_Mon_DevSize_Double = 8;
			CDZClientlib.RealTime_Mon_DevSize_Float = 4;
			CDZClientlib.RealTime_Mon_DevSize_DWord = 4;
			CDZClientlib.RealTime_Mon_DevSize_Word = 2;
			CDZClientlib.RealTime_Mon_DevSize_Bit = 2;
			CDZClientlib.Radix_Hex = 1;
			CDZClientlib.Radix_Dec = 0;
			CDZClientlib.WordDevice_Change = 2;
			CDZClientlib.WordDevice_Match = 1;
			CDZClientlib.BitDevice_Down = 4;
			CDZClientlib.BitDevice_Up = 2;
			CDZClientlib.StepConditions_Full = 15;
			CDZClientlib.StepConditions_On = 6;
			CDZClientlib.StepConditions_Off = 5;
			CDZClientlib.StepConditions_Down = 4;
			CDZClientlib.StepConditions_Up = 2;
			CDZClientlib.Detailedconditions_Bit = 2;
			CDZClientlib.Detailedconditions_Word = 1;
			CDZClientlib.Detailedconditions_StepNo = 0;
			CDZClientlib.RealTime_Mon_Trg_Progression = 1;
			CDZClientlib.RealTime_Mon_Trg_OneShot = 0;
			CDZClientlib.RealTime_Mon_Dev_Double = 6;
			CDZClientlib.RealTime_Mon_Dev_Float = 5;
			CDZClientlib.RealTime_Mon_Dev_Udword = 4;
			CDZClientlib.RealTime_Mon_Dev_Uword = 3;
			CDZClientlib.RealTime_Mon_Dev_Dword = 2;
			CDZClientlib.RealTime_Mon_Dev_Word = 1;
			CDZClientlib.RealTime_Mon_Dev_Bit = 0;
			CDZClientlib.RealTime_Mon_Condition_Run = 1;
			CDZClientlib.RealTime_Mon_Scan_Run = 0;
			CDZClientlib.RealTime_Mon_Trigger = 1;
			CDZClientlib.RealTime_Mon_Progression = 0;
			CDZClientlib.RealTime_Mon_Stop = 1;
			CDZClientlib.RealTime_Mon_Run = 0;
			CDZClientlib.extendRom = 2;
			CDZClientlib.Success = 0u;
			CDZClientlib.LCpuType = 9u;
			CDZClientlib.QCpuType = 3u;
			CDZClientlib.SDCard = 6u;
			CDZClientlib.ATACard = 3u;
			CDZClientlib.filePcGroupPc = 1;
			CDZClientlib.sysFilePcGroupGen = 0;
			CDZClientlib.modeRead = 0;
			CDZClientlib.modeWrite = 4113;
		}

		/// <summary>
		/// Starts with no manager, so methods that depend on it take their no-manager paths until
		/// it is set.
		/// </summary>
		public unsafe CDZClientlib()
		{
			this.m_lpdzClientManager = null;
		}

		/// <summary>
		/// Same teardown order as Dispose(true): the platform is terminated before native resources
		/// are released.
		/// </summary>
		private void DestroyClient()
		{
			this.TerminatePlatform();
			this.ReleaseNativeResources();
		}

		/// <summary>
		/// Ends the platform session without releasing native resources, so the object must still
		/// be disposed afterwards; with no manager it returns Success without a native call.
		/// </summary>
		public unsafe uint Detach()
		{
			uint num = Success;
			if (this.m_lpdzClientManager != null)
			{
				num = this.TerminatePlatform();
			}
			return num;
		}

		public int GetCodePageByThreadCulture()
		{
			// Uses the UI culture's LCID. Each neutral ID (17, 18, 4, 31748, 7, 9) shares its code
			// page with the regional IDs listed beside it.
			int lCID = Thread.CurrentThread.CurrentUICulture.CompareInfo.LCID;
			int result;
			// For example, LCID 1042 or 18 gives 949, and both the German and the English IDs give
			// 1252; any LCID not listed, including the invariant culture, yields 0, which callers
			// must treat as no code page found.
			switch (lCID)
			{
				case 17:
				case 1041:
					result = 932;
					break;
				case 18:
				case 1042:
					result = 949;
					break;
				case 4:
				case 2052:
				case 4100:
					result = 936;
					break;
				case 1028:
				case 3076:
				case 5124:
				case 31748:
					result = 950;
					break;
				case 7:
				case 1031:
				case 2055:
				case 3079:
				case 4103:
				case 5127:
					result = 1252;
					break;
				case 9:
				case 1033:
				case 2057:
				case 3081:
				case 4105:
				case 5129:
				case 6153:
				case 7177:
				case 8201:
				case 9225:
				case 10249:
				case 11273:
				case 12297:
				case 13321:
					result = 1252;
					break;
				default:
					result = 0;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns false without calling native code unless a monitor session is already marked
		/// open; the &amp;&amp; skips the stop in that case.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonStop(ushort wBufferSize, byte ucMonType, byte ucScanTiming, CDZRealTimeMonInfo lpstRealTimeMonInfo, ref CDZRealTimeMonStartTime lpstRealTimeMonStartTime)
		{
			return this.m_bIsOpenRealTimeMon != 0 && this.RealTimeMonStopProcess(wBufferSize, ucMonType, ucScanTiming, lpstRealTimeMonInfo, ref lpstRealTimeMonStartTime);
		}

		/// <summary>
		/// Opens its own monitor session regardless of the open flag, then stops it. The finally
		/// block closes the session only if the open succeeded, so a stop that throws still closes
		/// it, and a failed open returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RealTimeMonStopByForced(ushort wBufferSize, byte ucMonType, byte ucScanTiming, CDZRealTimeMonInfo lpstRealTimeMonInfo, ref CDZRealTimeMonStartTime lpstRealTimeMonStartTime)
		{
			bool stopped = false;
			bool opened = false;
			try
			{
				opened = this.RealTimeMonOpen();
				if (opened)
				{
					stopped = this.RealTimeMonStopProcess(wBufferSize, ucMonType, ucScanTiming, lpstRealTimeMonInfo, ref lpstRealTimeMonStartTime);
				}
			}
			finally
			{
				if (opened)
				{
					this.RealTimeMonClose();
				}
			}
			return stopped;
		}

		/// <summary>
		/// Flattens managed monitor settings into the native structure. Strings become unmanaged
		/// char buffers, device names become one buffer of back-to-back NUL-terminated names, and
		/// each device's number, type and size go into the lpstDevSet records. The pointers written
		/// into lpstinfoAfter are not freed here, so they must stay valid while the native side
		/// uses the structure.
		/// </summary>
		unsafe private void ConvertType(CDZRealTimeMonInfo lpstinfoBefore, _STREALTIMEMON_INFO* lpstinfoAfter, DevBackupList* lpstDevSet)
		{
			int devCount = lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet.GetLength(0);
			// Names are first joined with newline separators so one conversion produces the whole
			// block; the newlines become terminators further down.
			string value = "";
			int i = 0;
			if (0 < devCount)
			{
				do
				{
					string text = lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet[i].szDeviceName;
					// Every entry keeps its place in the name block, so the names line up with
					// the records; a null or empty name gives an empty string there.
					if (0 < i)
					{
						value += "\n";
					}
					value += text;
					i++;
				}
				while (i < devCount);
			}
			sbyte* fileName = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonCondition.szFileName);
			sbyte* wordDevice = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonCondition.szWordDevice);
			sbyte* bitDevice = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonCondition.szBitDevice);
			sbyte* monBuffer = this.ConvertStringToChar(value);
			sbyte* trgFileName = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.szFileName);
			sbyte* trgWordDevice = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.szWordDevice);
			sbyte* trgBitDevice = this.ConvertStringToChar(lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.szBitDevice);
			lpstinfoAfter->ucTypeFlag = lpstinfoBefore.lpRealTimeMonCondition.ucTypeFlag;
			lpstinfoAfter->ucStepFlag = lpstinfoBefore.lpRealTimeMonCondition.ucStepFlag;
			lpstinfoAfter->lpszMESFileName = (IntPtr)fileName;
			lpstinfoAfter->reserve1 = 0;
			lpstinfoAfter->reserve2 = 0;
			lpstinfoAfter->reserve3 = 0;
			lpstinfoAfter->dwSequenceStepNumber = lpstinfoBefore.lpRealTimeMonCondition.dwSequenceStepNumber;
			lpstinfoAfter->lpszWordDevice = (IntPtr)wordDevice;
			// Word type is always written as 0xFFFF for the main condition, as it is for the
			// trigger condition below, whatever the source holds.
			lpstinfoAfter->wWordType = 0xFFFF;
			lpstinfoAfter->wWordData = lpstinfoBefore.lpRealTimeMonCondition.wWordData;
			lpstinfoAfter->lpszBitDevice = (IntPtr)bitDevice;
			lpstinfoAfter->wBitMode = lpstinfoBefore.lpRealTimeMonCondition.wBitMode;
			lpstinfoAfter->wWordMode = lpstinfoBefore.lpRealTimeMonCondition.wWordMode;
			lpstinfoAfter->ucRadixType = lpstinfoBefore.lpRealTimeMonCondition.ucRadixType;
			// When the conversion yields null, wBufferSize keeps its previous value and lpBuff is
			// set to null.
			if (monBuffer != null)
			{
				sbyte* end = monBuffer;
				if (*monBuffer != 0)
				{
					do
					{
						end++;
					}
					while (*end != 0);
				}
				// Size counts the terminating zero: names X0 and D10 join to "X0\nD10", 6 chars,
				// giving 7, and the loop then turns the buffer into X0\0D10\0.
				int bufferSize = (int)(end - monBuffer) + 1;
				lpstinfoAfter->wBufferSize = (ushort)bufferSize;
				int i2 = 0;
				if (0 < bufferSize)
				{
					do
					{
						if ('\n' == monBuffer[i2])
						{
							monBuffer[i2] = 0;
						}
						i2++;
					}
					while (i2 < (int)lpstinfoAfter->wBufferSize);
				}
			}
			// wCount is the device count, matching the number of names in lpBuff and the number of
			// records written next; with no devices it is 0.
			lpstinfoAfter->lpMonInfo.wCount = (ushort)devCount;
			lpstinfoAfter->lpMonInfo.lpBuff = (IntPtr)monBuffer;
			int j = 0;
			if (0 < lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet.GetLength(0))
			{
				do
				{
					// Each record is reached through DevBackupAt and laid out as three 16-bit
					// fields at offsets 0, 2 and 4, followed by two bytes that are set to 4 and 0
					// for every device.
					byte* devSet = (byte*)Module1.DevBackupAt(lpstDevSet, j);
					*(ushort*)devSet = lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet[j].wDeviceNo;
					*(ushort*)(devSet + 2) = lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet[j].wDeviceType;
					*(ushort*)(devSet + 4) = lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet[j].wDeviceTypeSize;
					devSet[6] = 4;
					devSet[7] = 0;
					j++;
				}
				while (j < lpstinfoBefore.lpRealTimeMonDevList.arylpRealTimeMonDevSet.GetLength(0));
			}
			// Takes the pointer held at byte offset 4 inside the DevBackupList, not the list's own
			// address.
			lpstinfoAfter->lpMonInfo.lpDevFileNameSet = *(IntPtr*)((byte*)lpstDevSet + 4);
			// Trigger log settings: the trigger type and point count, then the trigger condition
			// copied field by field like the main one.
			lpstinfoAfter->lpQueConInfo.ucTrgLogType = lpstinfoBefore.lpRealTimeMonTrgLog.ucTrgType;
			lpstinfoAfter->lpQueConInfo.dwTrgPoints = lpstinfoBefore.lpRealTimeMonTrgLog.lMonitorPoints;
			lpstinfoAfter->lpQueConInfo.lpcon.ucTypeFlag = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.ucTypeFlag;
			lpstinfoAfter->lpQueConInfo.lpcon.ucStepFlag = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.ucStepFlag;
			lpstinfoAfter->lpQueConInfo.lpcon.lpszMrsFName = (IntPtr)trgFileName;
			lpstinfoAfter->lpQueConInfo.lpcon.reserve1 = 0;
			lpstinfoAfter->lpQueConInfo.lpcon.reserve2 = 0;
			lpstinfoAfter->lpQueConInfo.lpcon.reserve3 = 0;
			lpstinfoAfter->lpQueConInfo.lpcon.dwSequenceStepNumber = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.dwSequenceStepNumber;
			lpstinfoAfter->lpQueConInfo.lpcon.lpszWordDevice = (IntPtr)trgWordDevice;
			lpstinfoAfter->lpQueConInfo.lpcon.wWordType = 0xFFFF;
			lpstinfoAfter->lpQueConInfo.lpcon.wWordData = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.wWordData;
			lpstinfoAfter->lpQueConInfo.lpcon.lpszBitDevice = (IntPtr)trgBitDevice;
			lpstinfoAfter->lpQueConInfo.lpcon.wBitMode = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.wBitMode;
			lpstinfoAfter->lpQueConInfo.lpcon.wWordMode = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.wWordMode;
			lpstinfoAfter->lpQueConInfo.lpcon.ucRadixType = lpstinfoBefore.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg.ucRadixType;
		}

		/// <summary>
		/// Checks the out pointer first, then the manager, then calls the native lookup. A zero
		/// return from GetPlcSeriesExType maps to an error code, while any nonzero return leaves
		/// Success in num. Each failure yields a distinct code, so callers can tell a null argument
		/// from a missing manager or a failed lookup.
		/// </summary>
		unsafe private uint GetPlcSeriesEx(int lPlcTypeID, int* lplPlcSeriesExType)
		{
			uint result;
			if (lplPlcSeriesExType == null)
			{
				result = 2231500803u;
			}
			else
			{
				uint num = Success;
				CDZClientManager* lpdzClientManager = this.m_lpdzClientManager;
				if (lpdzClientManager != null)
				{
					if (Module1.GetPlcSeriesExType(lpdzClientManager, lPlcTypeID, lplPlcSeriesExType) == 0)
					{
						num = 2231500822u;
					}
				}
				else
				{
					num = 2231500820u;
				}
				result = num;
			}
			return result;
		}

		/// <summary>
		/// Write-only pass-through: the pointer is stored on the project returned by getProject and
		/// is dropped silently when that returns null; the same holds for the two properties below.
		/// </summary>
		private unsafe CDZClient* m_lpdzClient
		{
			set
			{
				CDZProject project = this.getProject();
				if (project != null)
				{
					project.m_lpdzClient = value;
				}
			}
		}

		private unsafe CDZClient* m_lpCabClient
		{
			set
			{
				CDZProject project = this.getProject();
				if (project != null)
				{
					project.m_lpCabClient = value;
				}
			}
		}

		private unsafe STOBJECTID* m_lpstProjectID
		{
			set
			{
				CDZProject project = this.getProject();
				if (project != null)
				{
					project.m_lpstProjectID = value;
				}
			}
		}

		/// <summary>
		/// With disposing true, the platform is terminated and then native resources are released;
		/// with false, only ReleaseNativeResources runs and TerminatePlatform is skipped.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.TerminatePlatform();
				this.ReleaseNativeResources();
			}
			else
			{
				this.ReleaseNativeResources();
			}
		}

		/// <summary>
		/// Finalization is suppressed once both teardown steps have run here.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
