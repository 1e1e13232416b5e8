/*
 * Holds the connection settings for one selectable logging object: a connection type, an address
 * given as an IPAddress or as a host name string, a free-text comment, which LOGGING_OBJECT is
 * selected, two connection-parameter objects and a connection string. Every property is a plain
 * get/set with no checks, so any combination of values, including nulls, can be stored. Clone
 * builds a separate copy field by field. It turns null or empty strings into string.Empty and
 * creates fresh CDZCnctData and CConnectCommonData objects when the source holds them. The three
 * is* methods each compare SelectObject with a single LOGGING_OBJECT value.
 */
using System;
using System.Net;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// Implements ICloneable, so Clone returns object and callers must cast the result back to
    /// LoggerUnitInfo.
    /// </summary>
    public class LoggerUnitInfo : ICloneable
    {
        #region n—ñ‹“^(get/set)
        /// <summary>
        /// Ú‘±‚ğs‚¤‚Æ‚«‚Ì‚â‚èŽæ‚è‚ÌŽí—Ş
        /// </summary>
        private UNIT_CONNECTION_TYPE connectionType;

        public UNIT_CONNECTION_TYPE ConnectionType
        {
            get
            {

                return connectionType;
            }
            set
            {
                connectionType = value;
            }
        }

        /// <summary>
        /// ƒy[ƒWƒƒ“ƒoIP‚ğŽw’è‚µ‚¢‚Ä‚¢‚éê‡@‚±‚±‚Éİ’è
        /// </summary>
        private IPAddress ipAddress;
        /// <summary>
        /// ƒy[ƒWƒƒ“ƒoIP‚ğŽæ“¾A‚Ü‚½‚ÍİS‚é
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        /// <summary>
        /// ƒz[ƒXWindowsƒR[ƒhŠ—‚Æ’Ê¬P‚ğŽw’è‚µ‚Ä‚¢‚éê‡@‚±‚±‚Éİ’è
        /// </summary>
        private string hostName;
        /// <summary>
        /// ƒz[ƒXWindowsƒR[ƒhŠ—‚Æ’Ê¬P‚ğŽæ“¾A‚Ü‚½‚ÍİS‚é
        /// </summary>
        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }

        /// <summary>
        /// ‘I‘ğ‚·‚é—p“r
        /// </summary>
        private string comment;

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Starts as UNIT, so a newly constructed instance answers true from isLoggerUnit until
        /// another value is assigned.
        /// </summary>
        private LOGGING_OBJECT selectObject = LOGGING_OBJECT.UNIT;
        public LOGGING_OBJECT SelectObject
        {
            get
            {
                return selectObject;
            }
            set
            {
                selectObject = value;
            }
        }

        /// <summary>
        /// Both parameter objects start as null. Clone keeps a null here as null, unlike the string
        /// fields, which it turns into string.Empty.
        /// </summary>
        private CDZCnctData dzconnectData = null;
        private CConnectCommonData connectCommonData = null;
        /// <summary>
        /// Starts as String.Empty, but the setter also accepts null. Clone then turns that null
        /// into string.Empty in the copy.
        /// </summary>
        private string dzconnectString = String.Empty;
        public CDZCnctData DzConnectData
        {
            get
            {
                return dzconnectData;
            }
            set
            {
                dzconnectData = value;
            }
        }
        public CConnectCommonData ConnectCommonData
        {
            get
            {
                return connectCommonData;
            }
            set
            {
                connectCommonData = value;
            }
        }
        public string DzConnectString
        {
            get
            {
                return dzconnectString;
            }
            set
            {
                dzconnectString = value;
            }
        }
        #endregion
        /// <summary>
        /// ƒRƒ“ƒXƒgƒ‰ƒNƒ^
        /// </summary>
        public LoggerUnitInfo()
        {
        }
        /// <summary>
        /// –{ƒIƒuƒWƒFƒNƒg‚Ì•¡»‚ğŒ³‚Éu‚«Š·‚¦‚é@row‚É‘Î‚µ‚Äæ‚è‚·‚¬‚½‚Æ‚«—p
        /// </summary>
        public object Clone()
        {
            // The parameterless constructor leaves selectObject at UNIT and dzconnectString at
            // String.Empty. Both are overwritten below, so the defaults do not leak into the copy.
            LoggerUnitInfo temp = new LoggerUnitInfo();
            // A null or empty source becomes string.Empty. For example, a source whose Comment is
            // null yields a clone whose Comment returns "", so comparing the two with null checks
            // gives different results. A non-empty string goes through String.Clone, which returns
            // the same string instance.
            temp.comment = (this.comment == null || this.comment == string.Empty) ? string.Empty : this.comment.Clone() as string;
            // Goes through the property rather than the field. Because the setter only stores the
            // value, the effect is the same.
            temp.ConnectionType = this.ConnectionType;
            temp.dzconnectString = (this.dzconnectString == null || this.dzconnectString == string.Empty) ? string.Empty : this.dzconnectString.Clone() as string;
            temp.hostName = (this.hostName == null || this.hostName == string.Empty) ? string.Empty : this.hostName.Clone() as string;
            // Only the reference is assigned, so the source and the clone share one IPAddress
            // instance.
            temp.ipAddress = this.ipAddress;
            temp.selectObject = this.selectObject;

            // A source without connection parameters produces a clone without them, so the clone's
            // DzConnectData getter also returns null.
            if (this.dzconnectData == null)
            {
                temp.dzconnectData = null;
            }
            else
            {
                // A new object is created so that later assignments to the clone's fields do not
                // change the source's. Any CDZCnctData field that is not listed below keeps
                // whatever value new CDZCnctData() gives it. A field added to that class has to be
                // added to this list, or it will be lost on cloning.
                temp.dzconnectData = new CDZCnctData();

                temp.dzconnectData.lStructSize = this.dzconnectData.lStructSize;
                temp.dzconnectData.lPortNumber = this.dzconnectData.lPortNumber;
                temp.dzconnectData.lNetworkNumber = this.dzconnectData.lNetworkNumber;
                temp.dzconnectData.lStationNumber = this.dzconnectData.lStationNumber;
                temp.dzconnectData.lUnitNumber = this.dzconnectData.lUnitNumber;
                temp.dzconnectData.lConnectUnitNumber = this.dzconnectData.lConnectUnitNumber;
                temp.dzconnectData.lIONumber = this.dzconnectData.lIONumber;
                temp.dzconnectData.lCpuType = this.dzconnectData.lCpuType;
                temp.dzconnectData.lUnitType = this.dzconnectData.lUnitType;
                temp.dzconnectData.lPacketType = this.dzconnectData.lPacketType;
                temp.dzconnectData.lProtocolType = this.dzconnectData.lProtocolType;
                temp.dzconnectData.lBaudRate = this.dzconnectData.lBaudRate;
                temp.dzconnectData.lDataBits = this.dzconnectData.lDataBits;
                temp.dzconnectData.lParity = this.dzconnectData.lParity;
                temp.dzconnectData.lStopBits = this.dzconnectData.lStopBits;
                temp.dzconnectData.lControl = this.dzconnectData.lControl;
                // Follows the same null-or-empty rule as the strings at the top of Clone, so a
                // null szHostAddress becomes string.Empty in the copy.
                temp.dzconnectData.szHostAddress = (this.dzconnectData.szHostAddress == null || this.dzconnectData.szHostAddress == string.Empty) ? string.Empty : this.dzconnectData.szHostAddress.Clone() as string;
                temp.dzconnectData.lCpuTimeOut = this.dzconnectData.lCpuTimeOut;
                temp.dzconnectData.lTimeOut = this.dzconnectData.lTimeOut;
                temp.dzconnectData.lBufferSize = this.dzconnectData.lBufferSize;
                temp.dzconnectData.lSumCheck = this.dzconnectData.lSumCheck;
                temp.dzconnectData.lSourceNetworkNumber = this.dzconnectData.lSourceNetworkNumber;
                temp.dzconnectData.lSourceStationNumber = this.dzconnectData.lSourceStationNumber;
                temp.dzconnectData.lDestinationPortNumber = this.dzconnectData.lDestinationPortNumber;
                temp.dzconnectData.lDestinationIONumber = this.dzconnectData.lDestinationIONumber;
                temp.dzconnectData.lConnectChannelNumber = this.dzconnectData.lConnectChannelNumber;
                temp.dzconnectData.lMultiDropChannelNumber = this.dzconnectData.lMultiDropChannelNumber;
                temp.dzconnectData.lThroughNetworkType = this.dzconnectData.lThroughNetworkType;
                temp.dzconnectData.lIntelligentPreferenceBit = this.dzconnectData.lIntelligentPreferenceBit;
                temp.dzconnectData.lDidPropertyBit = this.dzconnectData.lDidPropertyBit;
                temp.dzconnectData.lDsidPropertyBit = this.dzconnectData.lDsidPropertyBit;
                temp.dzconnectData.lMultiSetting = this.dzconnectData.lMultiSetting;
                temp.dzconnectData.lRetryCount = this.dzconnectData.lRetryCount;
                temp.dzconnectData.lPortNumber = this.dzconnectData.lPortNumber;
                temp.dzconnectData.lBaudRate = this.dzconnectData.lBaudRate;
            }

            // Follows the same pattern as dzconnectData: null stays null, and otherwise a new
            // object is filled field by field.
            if (this.connectCommonData == null)
            {
                temp.connectCommonData = null;
            }
            else
            {
                // A new CConnectCommonData is created for the same reason as at the CDZCnctData
                // copy. Fields left out of the list below keep the values set by its parameterless
                // constructor.
                temp.connectCommonData = new CConnectCommonData();

                temp.connectCommonData.wCpuSeries = this.connectCommonData.wCpuSeries;
                temp.connectCommonData.wAboutCpuType = this.connectCommonData.wAboutCpuType;
                temp.connectCommonData.wCompIF = this.connectCommonData.wCompIF;
                temp.connectCommonData.lPortType = this.connectCommonData.lPortType;
                temp.connectCommonData.lMacMode = this.connectCommonData.lMacMode;
                temp.connectCommonData.lCompCom = this.connectCommonData.lCompCom;
                temp.connectCommonData.lCompBoard = this.connectCommonData.lCompBoard;
                temp.connectCommonData.lCompBaudRate = this.connectCommonData.lCompBaudRate;
                temp.connectCommonData.lCompSSCChNo = this.connectCommonData.lCompSSCChNo;
                temp.connectCommonData.lCompNetwork = this.connectCommonData.lCompNetwork;
                temp.connectCommonData.lCompStation = this.connectCommonData.lCompStation;
                temp.connectCommonData.lEtherPrtcl = this.connectCommonData.lEtherPrtcl;
                temp.connectCommonData.lBoardType = this.connectCommonData.lBoardType;

                temp.connectCommonData.wPCIF = this.connectCommonData.wPCIF;
                temp.connectCommonData.lCpuMode = this.connectCommonData.lCpuMode;
                temp.connectCommonData.lPCNetwork = this.connectCommonData.lPCNetwork;
                temp.connectCommonData.lPCStation = this.connectCommonData.lPCStation;
                temp.connectCommonData.wPCUnit = this.connectCommonData.wPCUnit;
                temp.connectCommonData.lPCParity = this.connectCommonData.lPCParity;
                temp.connectCommonData.bPCSumCheck = this.connectCommonData.bPCSumCheck;
                temp.connectCommonData.lPCIPAddrType = this.connectCommonData.lPCIPAddrType;
                temp.connectCommonData.lIPAddr1 = this.connectCommonData.lIPAddr1;
                temp.connectCommonData.lIPAddr2 = this.connectCommonData.lIPAddr2;
                temp.connectCommonData.lIPAddr3 = this.connectCommonData.lIPAddr3;
                temp.connectCommonData.lIPAddr4 = this.connectCommonData.lIPAddr4;
                // szHost is assigned as is, without the null-or-empty rule used for szHostAddress.
                // A null therefore stays null in the copy, and a non-null value is the same string
                // instance.
                temp.connectCommonData.szHost = this.connectCommonData.szHost;
                temp.connectCommonData.lPortNo = this.connectCommonData.lPortNo;
                temp.connectCommonData.lEtherPortType = this.connectCommonData.lEtherPortType;
                temp.connectCommonData.lEtherNetNo = this.connectCommonData.lEtherNetNo;
                temp.connectCommonData.lEtherStaNo = this.connectCommonData.lEtherStaNo;
                temp.connectCommonData.lParamCnv = this.connectCommonData.lParamCnv;
                temp.connectCommonData.lA6TELCnv = this.connectCommonData.lA6TELCnv;
                temp.connectCommonData.wNetKind = this.connectCommonData.wNetKind;
                temp.connectCommonData.wNetKind2 = this.connectCommonData.wNetKind2;
                temp.connectCommonData.lNetStartIO = this.connectCommonData.lNetStartIO;
                temp.connectCommonData.lNetStartIO2 = this.connectCommonData.lNetStartIO2;
                temp.connectCommonData.lNetNetwork = this.connectCommonData.lNetNetwork;
                temp.connectCommonData.lNetStation = this.connectCommonData.lNetStation;
                temp.connectCommonData.lNet2Network = this.connectCommonData.lNet2Network;
                temp.connectCommonData.lNet2Station = this.connectCommonData.lNet2Station;
                temp.connectCommonData.lMultiCpuStatus = this.connectCommonData.lMultiCpuStatus;
                temp.connectCommonData.lMultiCpuNum = this.connectCommonData.lMultiCpuNum;
                temp.connectCommonData.lTimeSelfSta = this.connectCommonData.lTimeSelfSta;
                temp.connectCommonData.lDlgOpenMode = this.connectCommonData.lDlgOpenMode;
                temp.connectCommonData.lRetryTimes = this.connectCommonData.lRetryTimes;
                temp.connectCommonData.lGotMode = this.connectCommonData.lGotMode;
                temp.connectCommonData.lSerialSetupParity = this.connectCommonData.lSerialSetupParity;
                temp.connectCommonData.lSerialSetupDataBits = this.connectCommonData.lSerialSetupDataBits;
                temp.connectCommonData.lSerialSetupStopBits = this.connectCommonData.lSerialSetupStopBits;
                temp.connectCommonData.lEtherTimeout = this.connectCommonData.lEtherTimeout;
                temp.connectCommonData.lRedundantCpuStatus = this.connectCommonData.lRedundantCpuStatus;
                temp.connectCommonData.lRedundantCpuMode = this.connectCommonData.lRedundantCpuMode;
                temp.connectCommonData.lGOTF900TransparentMode = this.connectCommonData.lGOTF900TransparentMode;
                temp.connectCommonData.lGOT1000TransparentMode = this.connectCommonData.lGOT1000TransparentMode;
                temp.connectCommonData.lGOT1000TransparentMode_FX = this.connectCommonData.lGOT1000TransparentMode_FX;
            }
            // The result is typed as object because of ICloneable. The connection-parameter
            // objects are separate instances, while the strings and the IPAddress are shared with
            // the source.
            return temp;
        }

        /// <summary>
        /// Returns true only when SelectObject equals LOGGING_OBJECT.UNIT. Because that is the
        /// field's initial value, a fresh instance returns true.
        /// </summary>
        public bool isLoggerUnit()
        {
            if (this.SelectObject != LOGGING_OBJECT.UNIT)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when SelectObject equals LOGGING_OBJECT.NZ2DL_UNIT. A fresh instance
        /// returns false until SelectObject is set to that value.
        /// </summary>
        public bool isNZ2DLUnit()
        {
            if (this.SelectObject != LOGGING_OBJECT.NZ2DL_UNIT)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when SelectObject equals LOGGING_OBJECT.RDL. If SelectObject holds a
        /// value other than UNIT, NZ2DL_UNIT and RDL, all three checks return false.
        /// </summary>
        public bool isRDLUnit()
        {
            if (this.SelectObject != LOGGING_OBJECT.RDL)
            {
                return false;
            }
            return true;
        }
    }
}
