/*
 * Plain data holders with public fields, and no behaviour beyond constructors that set numbers to
 * zero and strings and arrays to empty values. CDZRealTimeMonInfo ties the monitoring types
 * together. Creating it builds one condition, one empty device list and one trigger log, and the
 * trigger log builds a second, separate condition of its own. CDZCnctData and CConnectCommonData
 * have no constructor, so their numbers start at zero and their strings and pointer start at null.
 * Each instance owns the objects its constructor creates, and nothing is static or shared between
 * instances.
 */
using System;


namespace GalleRex.Elvivia
{
	/// <summary>
	/// The constructor sets every field to zero, which is what the runtime would already give. All
	/// fields stay public and writable after construction.
	/// </summary>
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
			this.wExtNo =0 ;
			this.wDevMod = 0;
			this.wExtMod = 0;
		}

	}
	/// <summary>
	/// With no constructor, szHostAddress and lpwDeviceSet start as null and every int starts at
	/// zero, including lStructSize, which nothing here fills in.
	/// </summary>
	public class CDZCnctData
	{
		public int lStructSize;
		public int lNetworkNumber;
		public int lStationNumber;
		public int lUnitNumber;
		public int lConnectUnitNumber;
		public int lIONumber;
		public int lCpuType;
		public int lUnitType;
		public int lPacketType;
		public int lProtocolType;
		public int lPortNumber;
		public int lBaudRate;
		public int lDataBits;
		public int lParity;
		public int lStopBits;
		public int lControl;
		public string szHostAddress;
		public int lCpuTimeOut;
		public int lTimeOut;
		public int lBufferSize;
		public int lSumCheck;
		/// <summary>
		/// A pointer field makes the project need unsafe code enabled. The garbage collector does
		/// not track the address it holds, so the memory it points at must stay alive and unmoved
		/// while the field is used.
		/// </summary>
		public unsafe ushort *lpwDeviceSet;
		public int lSourceNetworkNumber;
		public int lSourceStationNumber;
		public int lDestinationPortNumber;
		public int lDestinationIONumber;
		public int lConnectChannelNumber;
		public int lMultiDropChannelNumber;
		public int lThroughNetworkType;
		public int lIntelligentPreferenceBit;
		public int lDidPropertyBit;
		public int lDsidPropertyBit;
		public int lMultiSetting;
		public int lRetryCount;
	}

	/// <summary>
	/// With no constructor, szHost starts as null and every number starts at zero.
	/// </summary>
	public class CConnectCommonData
	{
		public ushort wCpuSeries;
		public ushort wAboutCpuType;
		public ushort wCompIF;
		public int lPortType;
		public int lMacMode;
		public int lCompCom;
		public int lCompBoard;
		public int lCompBaudRate;
		public int lCompSSCChNo;
		public int lCompNetwork;
		public int lCompStation;
		public int lEtherPrtcl;
		public int lBoardType;
		public ushort wPCIF;
		public int lCpuMode;
		public int lPCNetwork;
		public int lPCStation;
		public ushort wPCUnit;
		public int lPCParity;
		public int bPCSumCheck;
		public int lPCIPAddrType;
		public int lIPAddr1;
		public int lIPAddr2;
		public int lIPAddr3;
		public int lIPAddr4;
		public string szHost;
		public int lPortNo;
		public int lEtherPortType;
		public int lEtherNetNo;
		public int lEtherStaNo;
		public int lParamCnv;
		public int lA6TELCnv;
		public ushort wNetKind;
		public ushort wNetKind2;
		public int lNetStartIO;
		public int lNetStartIO2;
		public int lNetNetwork;
		public int lNetStation;
		public int lNet2Network;
		public int lNet2Station;

		public int lMultiCpuStatus;
		public int lMultiCpuNum;
		public int lTimeSelfSta;
		public int lDlgOpenMode;
		public int lRetryTimes;
		public int lGotMode;
		public int lSerialSetupParity;
		public int lSerialSetupDataBits;
		public int lSerialSetupStopBits;
		public int lEtherTimeout;
		public int lRedundantCpuStatus;
		public int lRedundantCpuMode;
		public int lGOTF900TransparentMode;
		public int lGOT1000TransparentMode;
		public int lGOT1000TransparentMode_FX;
	}

	public class CDZRealTimeMonCondition
	{
		public byte ucTypeFlag;
		public byte ucStepFlag;
		public string szFileName;
		public uint dwSequenceStepNumber;
		public string szWordDevice;
		public ushort wWordData;
		public string szBitDevice;
		public ushort wBitMode;
		public ushort wWordMode;
		public byte ucRadixType;

		public CDZRealTimeMonCondition()
		{
			ucTypeFlag = 0;
			ucStepFlag = 0;
			// One string instance goes into all three name fields. Strings are immutable, so later
			// assigning a new value to one field leaves the others unchanged.
			String str = "";
			szFileName = str;
			this.dwSequenceStepNumber = 0;
			szWordDevice = str;
			this.wWordData = 0;
			szBitDevice = str;
			this.wBitMode = 0;
			this.wWordMode = 0;
			this.ucRadixType = 0;
		}


	}
	public class CDZRealTimeMonDevSet
	{
		public ushort wDeviceNo;
		public ushort wDeviceType;
		public ushort wDeviceTypeSize;
		public string szDeviceName;

		public CDZRealTimeMonDevSet()
		{
			this.wDeviceNo = 0;
			this.wDeviceType = 0;
			this.wDeviceTypeSize = 0;
			this.szDeviceName = "";
		}

	}
	public class CDZRealTimeMonDevice
	{
		public CDZRealTimeMonDevSet[] arylpRealTimeMonDevSet;

		public CDZRealTimeMonDevice()
		{
			// The device list starts as a zero-length array rather than null, so a loop over it
			// runs zero times. Arrays cannot grow, so adding device sets means assigning a whole
			// new array.
			CDZRealTimeMonDevSet[] dZRealTimeMonDevSetArray = new CDZRealTimeMonDevSet[0];
			this.arylpRealTimeMonDevSet = dZRealTimeMonDevSetArray;
		}

	}
	public class CDZRealTimeMonTrgLog
	{
		public byte ucTrgType;
		public int lMonitorPoints;
		public CDZRealTimeMonCondition lpRealTimeMonConditionTrg;

		public CDZRealTimeMonTrgLog()
		{
			this.ucTrgType = 0;
			this.lMonitorPoints = 0;
			// This condition object belongs only to the trigger log and is separate from the one
			// CDZRealTimeMonInfo creates.
			this.lpRealTimeMonConditionTrg = new CDZRealTimeMonCondition();
		}

	}
	public class CDZRealTimeMonInfo
	{
		public CDZRealTimeMonCondition lpRealTimeMonCondition;
		public CDZRealTimeMonDevice lpRealTimeMonDevList;
		public CDZRealTimeMonTrgLog lpRealTimeMonTrgLog;

		public CDZRealTimeMonInfo()
		{
			// Each new CDZRealTimeMonInfo gets fresh sub-objects, so two instances never share
			// them unless a caller reassigns a field.
			this.lpRealTimeMonCondition = new CDZRealTimeMonCondition();
			this.lpRealTimeMonDevList = new CDZRealTimeMonDevice();
			this.lpRealTimeMonTrgLog = new CDZRealTimeMonTrgLog();
		}

	}
	public class CDZRealTimeMonStartTime
	{
		public byte ucYear;
		public byte ucMonth;
		public byte ucDay;
		public byte ucHour;
		public byte ucMinits;
		public byte ucSecond;
		/// <summary>
		/// The byte fields hold 0 to 255, while wMsec, a ushort, holds up to 65535.
		/// </summary>
		public ushort wMsec;

		public CDZRealTimeMonStartTime()
		{
			this.ucYear = 0;
			this.ucMonth = 0;
			this.ucDay = 0;
			this.ucHour = 0;
			this.ucMinits = 0;
			this.ucSecond = 0;
			this.wMsec = 0;
		}

	}
	public class CDZRealTimeMonData
	{
		public ushort wResultScanCount;
		public ushort wResultDeviceSize;
		public byte[] arybRealTimeMonResultData;

		public CDZRealTimeMonData()
		{
			this.wResultScanCount = 0;
			this.wResultDeviceSize = 0;
			// The result buffer is allocated up front with a fixed length of 1920 bytes. Its
			// length does not follow wResultScanCount or wResultDeviceSize, which both start at
			// zero.
			byte[] numArray = new byte[1920];
			this.arybRealTimeMonResultData = numArray;
		}

	}
}
