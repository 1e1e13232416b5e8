/*
 * Declares plain data holders for an adapter layer. Each class has public fields and a constructor
 * that sets numeric fields to zero and fills most string fields with a fixed count of NUL
 * characters, so those strings start with a known length rather than empty. Some classes nest
 * others: STCNCTPROPERTY owns a time record, STWORKDEVICE_NO65 owns a common block plus ten
 * individual entries, and STWREALTIMEMON_INFO_ESA gathers a condition, a device list and a
 * trigger-log setting, each created fresh per instance. The classes have no behaviour beyond
 * construction, so callers fill and read the fields directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct
{
	public class Plcchg_Result
	{
		public int lChangeType;
		public string szMsg;

		public unsafe Plcchg_Result()
		{
			this.lChangeType = 0;
			// The message starts as 132 NUL characters, so szMsg.Length is 132 and
			// string.IsNullOrEmpty returns false until a caller replaces it.
			this.szMsg = new string('\0', 132);
		}
	}

	public class EDeviceName
	{
		public byte cDevCode;
		public byte cExtCode;
		public ushort wDevNo;
		public ushort wExtNo;
		public ushort wDevMod;
		public ushort wExtMod;

		public EDeviceName()
		{
			this.cDevCode = 0;
			this.cExtCode = 0;
			this.wDevNo = 0;
			this.wExtNo = 0;
			this.wDevMod = 0;
			this.wExtMod = 0;
		}
	}

	public class STLOGGINGPARAFILEDUM
	{
		public string strFileName;
		/// <summary>
		/// lpbFileData starts null and lFileDataSize at 0. Nothing here keeps the size equal to the
		/// array length, so a caller that assigns the array has to set the size separately.
		/// </summary>
		public byte[] lpbFileData;
		public int lFileDataSize;

		public unsafe STLOGGINGPARAFILEDUM()
		{
			this.strFileName = new string('\0', 128);
			this.lpbFileData = null;
			this.lFileDataSize = 0;
		}
	}

	/// <summary>
	/// An all-zero instance is not a valid calendar date, since month and day both start at 0
	/// rather than 1.
	/// </summary>
	public class STUPDATETIME_CS
	{	//SYSTEMTHME usYear to usMilliseconds
		public ushort usYear;
		public ushort usMonth;
		public ushort usDayOfWeek;          // No Conversion
		public ushort usDay;
		public ushort usHour;
		public ushort usMinute;
		public ushort usSecond;
		public ushort usMilliseconds;

		public STUPDATETIME_CS()
		{
			this.usYear = 0;
			this.usMonth = 0;
			this.usDayOfWeek = 0;
			this.usDay = 0;
			this.usHour = 0;
			this.usMinute = 0;
			this.usSecond = 0;
			this.usMilliseconds = 0;
		}
	}

	public class STCNCTPROPERTY
	{
		public uint dwTotalSize;

		public uint dwVersion;

		public string strName;

		public string strTitle;

		public string strComment;

		public STUPDATETIME_CS stLastUpdate;		// In C#.Net, struct means a class in C++/CLI.

		public int bMainRoute;

		public int bActiveRoute;

		public string strRoute;

		public string strImageFile;

		public string strRouteInformation;

		public string strPC_IF;

		public string strPLC_IF;

		public string strNet_Route1;

		public string strNet_Route2;

		public string strMultiCpu;

        public string strRedundantCpu;        

		/// <summary>
		/// Buffer lengths differ by field: 128 characters for names, paths and interfaces, 512 for
		/// the comment and route information, and 256 for the two network routes. stLastUpdate is a
		/// new zeroed time record for each instance, so two instances never share it.
		/// </summary>
		public unsafe STCNCTPROPERTY()
		{
			this.dwTotalSize = 0u;
			this.dwVersion = 0u;
            this.strName = new string('\0', 128);
            this.strTitle = new string('\0', 128);
            this.strComment = new string('\0', 512);
			this.stLastUpdate = new STUPDATETIME_CS();
			this.bMainRoute = 0;
			this.bActiveRoute = 0;
            this.strRoute = new string('\0', 128);
            this.strImageFile = new string('\0', 128);
            this.strRouteInformation = new string('\0', 512);
            this.strPC_IF = new string('\0', 128);
            this.strPLC_IF = new string('\0', 128);
            this.strNet_Route1 = new string('\0', 256);
            this.strNet_Route2 = new string('\0', 256);
            this.strMultiCpu = new string('\0', 128);
            this.strRedundantCpu = new string('\0', 128);
		}
	}

	public class STWORKDEVICE_COMMON
	{
		public ushort wDriveNo;

		public ushort wIndiviDataSize;

		public STWORKDEVICE_COMMON()
		{
			this.wDriveNo = 0;
			this.wIndiviDataSize = 0;
		}
	}

	public class STWORKDEVICE_NO65_INDIVIDUAL
	{
		public string strFilePath;

		public string strFileTitle;

		public ushort wLoggingType;

		public ushort wLoggingStatus;

		public ushort wProgres;

		public STWORKDEVICE_NO65_INDIVIDUAL()
		{
			this.wLoggingType = 0;
			this.wLoggingStatus = 0;
			// Unlike most string fields in this file, the path and title start as string.Empty
			// with length 0, not as NUL-filled buffers.
			this.strFilePath = string.Empty;
			this.strFileTitle = string.Empty;
			this.wProgres = 0;
		}
	}

	public class STWORKDEVICE_NO65
	{
		public STWORKDEVICE_COMMON cCommonData;

		public STWORKDEVICE_NO65_INDIVIDUAL[] acIndividualData;

		public STWORKDEVICE_NO65()
		{
			this.cCommonData = new STWORKDEVICE_COMMON();
			// The array holds ten distinct entries, none of them null, so acIndividualData[9] can
			// be used right after construction. Index 10 throws IndexOutOfRangeException.
			this.acIndividualData = new STWORKDEVICE_NO65_INDIVIDUAL[10];
			for (int t = 0 ; t < 10 ; t++) {
				this.acIndividualData[t] = new STWORKDEVICE_NO65_INDIVIDUAL();
			}
		}
	}

	public class STFILELIST_LLUTIL_ESA
	{
		public ushort wFileType;
		public string szFileName;
		public string szLongFileName;
		public byte cAttribute;
		public ushort wLastTime;
		public ushort wLastDay;
		public Int32 lFileSize;
		public string szTitleData;

        public unsafe STFILELIST_LLUTIL_ESA()
		{
			this.wFileType = 0;
			// The short file name buffer is 12 characters, far narrower than the 128 used for the
			// long name and the title.
			this.szFileName = new string('\0', 12); ;
			this.szLongFileName = new string('\0', 128);
			this.cAttribute = 0;
			this.wLastTime = 0;
			this.wLastDay = 0;
			this.lFileSize = 0;
			this.szTitleData = new string('\0', 128);
		}
	}

	public class STPROJECTPARAMETER
	{
		public string szCpuTypeName;

		public string szProjectName;

		public string szSeriesName;

		public int lCodePage;

		public int lProjectMode;

		public unsafe STPROJECTPARAMETER()
		{
			// Buffer sizes are 16, 90 and 12 characters for the CPU type, project and series names
			// respectively.
			this.szCpuTypeName = new string('\0', 16);
			this.szProjectName = new string('\0', 90);
			this.szSeriesName = new string('\0', 12);
			this.lCodePage = 0;
			this.lProjectMode = 0;
		}
	}

	public class STFORDSTATE_LLUTIL_ESA
	{
		public string strLogName;
		public string strSrvName;
		public uint dwCompNum;
		public uint dwErrNum;
		public ushort wState;
		public ushort wErrCode;


        public unsafe STFORDSTATE_LLUTIL_ESA()
		{
			this.strLogName = new string('\0', 64);
			// strSrvName uses 90 characters both here and in STFORDHISTORY_LLUTIL_ESA, while the
			// log and file names use 64.
			this.strSrvName = new string('\0', 90);
			this.dwCompNum = 0u;
			this.dwErrNum = 0u;
			this.wState = 0;
			this.wErrCode = 0;
		}
	}


	public class STFORDHISTORY_LLUTIL_ESA
	{
		public ushort wErrType;
		/// <summary>
		/// The year is a 16-bit word, while the fields from month to second are single bytes.
		/// </summary>
		public ushort wYear;
		public byte bvteMonth;
		public byte bvteDay;
		public byte bvteHour;
		public byte bvteMinu;
		public byte bvteSec;
		public ushort wLogNo;
		public string strFileName;
		public string strSrvName;
		public ushort wErrCode;

        public unsafe STFORDHISTORY_LLUTIL_ESA()
		{
			this.wErrType = 0;
			this.wYear = 0;
			this.bvteMonth = 0;
			this.bvteDay = 0;
			this.bvteHour = 0;
			this.bvteMinu = 0;
			this.bvteSec = 0;
			this.wLogNo = 0;
			this.strFileName = new string('\0', 64);
			this.strSrvName = new string('\0', 90);
			this.wErrCode = 0;
		}
	}

	public class STWREALTIMEMON_CONDITION_ESA
	{	// Realtime Monitoring Condition
		public byte ucTypeFlag;
		public byte ucStepFlag;
		public string hszFileName;
		public uint dwSequenceStepNumber;
		public string hszDevice;
		public uint dwMask;
		public uint dwData;
		public ushort wBitMode;
		public ushort wMode;
		public byte ucRadixType;

        public unsafe STWREALTIMEMON_CONDITION_ESA()
		{
			this.ucTypeFlag = 0;
			this.ucStepFlag = 0;
			this.hszFileName = new string('\0', 256);
			this.dwSequenceStepNumber = 0u;
			// The file name gets 256 characters, while the device string gets 254.
			this.hszDevice = new string('\0', 254);
			this.dwMask = 0u;
			this.dwData = 0u;
			this.wBitMode = 0;
			this.wMode = 0;
			this.ucRadixType = 0;
		}
	}

	public class STREALTIMEMON_DEV_SET_ESA
	{	// Device Setting while aquisition
		public ushort wDeviceNo;
		public ushort wDeviceType;
		public ushort wDeviceTypeSize;
		public byte ucViewFormat;
		public byte ucDigits;

		public STREALTIMEMON_DEV_SET_ESA()
		{
			this.wDeviceNo = 0;
			this.wDeviceType = 0;
			this.wDeviceTypeSize = 0;
			this.ucViewFormat = 0;
			this.ucDigits = 0;
		}
	}

	public class STWREALTIMEMON_DEVICE_ESA
	{	// Realtime aquisition device settings
		public ushort wLength;
		public ushort wDeviceCount;
		public string hszDeviceList;
		public STREALTIMEMON_DEV_SET_ESA[] hstDevSetting;

        public unsafe STWREALTIMEMON_DEVICE_ESA()
		{
			this.wLength = 0;
			this.wDeviceCount = 0;
			// The device list buffer is 8193 characters. hstDevSetting stays null and wDeviceCount
			// stays 0, so the settings array has to be allocated before any element is indexed.
			this.hszDeviceList = new string('\0', 8193);
			this.hstDevSetting = null;
		}
	}

	public class STWREALTIMEMON_TRGLOG_SET_ESA
	{	// Conditions for Trigger Log
		public byte ucTrgType;
		public int lMonitorPoints;
		public STWREALTIMEMON_CONDITION_ESA hstRealTimeMonCondition;

		public STWREALTIMEMON_TRGLOG_SET_ESA()
		{
			this.ucTrgType = 0;
			this.lMonitorPoints = 0;
			// This condition is a separate object from the one held in STWREALTIMEMON_INFO_ESA, so
			// changing one leaves the other as it was.
			this.hstRealTimeMonCondition = new STWREALTIMEMON_CONDITION_ESA();
		}
	}

	public class STWREALTIMEMON_INFO_ESA
	{
		public STWREALTIMEMON_CONDITION_ESA hstRealTimeMonCondition;
		public STWREALTIMEMON_DEVICE_ESA hstRealTimeMonDevList;
		public STWREALTIMEMON_TRGLOG_SET_ESA hstRealTimeMonTrgLog;

		public STWREALTIMEMON_INFO_ESA()
		{
			// All three parts are allocated eagerly, so none of them is null after construction.
			// The device list inside still carries a null settings array.
			this.hstRealTimeMonCondition = new STWREALTIMEMON_CONDITION_ESA();
			this.hstRealTimeMonDevList = new STWREALTIMEMON_DEVICE_ESA();
			this.hstRealTimeMonTrgLog = new STWREALTIMEMON_TRGLOG_SET_ESA();
		}
	}

	public class STREALTIMEMON_DATA_ESA
	{	// Aquisition result data
		public ushort wResultScanCount;
		public ushort wResultDeviceSize;
		public byte[] ucRealTimeMonResultData;

		public STREALTIMEMON_DATA_ESA()
		{
			this.wResultScanCount = 0;
			this.wResultDeviceSize = 0;
			// The result buffer is allocated at 1920 bytes, and its length stays 1920 whatever
			// wResultScanCount and wResultDeviceSize hold. Both counts start at 0.
			this.ucRealTimeMonResultData = new byte[1920];
		}
	}

	/// <summary>
	/// This has the same eight-field layout as STUPDATETIME_CS but is a separate type, so values
	/// move between the two only by copying field by field.
	/// </summary>
	public class STWCPUTIME_ESA
	{
		public ushort usYear;
		public ushort usMonth;
		public ushort usDayOfWeek;          // No Conversion
		public ushort usDay;
		public ushort usHour;
		public ushort usMinute;
		public ushort usSecond;
		public ushort usMilliseconds;

        public STWCPUTIME_ESA()
		{
			this.usYear = 0;
			this.usMonth = 0;
			this.usDayOfWeek = 0;
			this.usDay = 0;
			this.usHour = 0;
			this.usMinute = 0;
			this.usSecond = 0;
			this.usMilliseconds = 0;
		}
	}
}
