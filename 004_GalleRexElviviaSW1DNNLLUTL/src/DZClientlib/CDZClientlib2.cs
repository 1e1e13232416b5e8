/*
 * Wraps one ESAdapter, opened in the constructor and terminated in Dispose, behind methods that
 * return uint status codes or bools. Most uint methods pass the adapter's int result through
 * Result, which turns 1 into DZCLILIB_SUCCESS and any other value into the adapter's last error
 * code. Where the adapter's data arrives in locals or adapter structures, it is copied into the
 * caller's objects only when the call returned 1, so on failure the caller's variables keep what
 * they held. Real-time monitor calls return the adapter's bool unchanged, and
 * RealTimeMonStopByForced runs open, stop and close as one call.
 */
using System;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct;
using ESAdapterStruct = GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib
{
    /// <summary>
    /// RCPU / FX5CPU との通信（ESAdapter経由）。戻り値 uint は CDZClientlibErr.DZCLILIB_SUCCESS かエラーコード。
    /// 定数の値は CDZClientlib と同じ。
    /// </summary>
    public class CDZClientlib2 : IDisposable
    {
        /// <summary>
        /// Codes grouped by name prefix; groups reuse the same small numbers (0 is both Progression
        /// and Scan_Run, 2 is both StepConditions_Up and BitDevice_Up), so a value only means
        /// something within its own group.
        /// </summary>
        public const ushort RealTime_Mon_Progression = 0;
        public const ushort RealTime_Mon_Trigger = 1;
        public const ushort RealTime_Mon_Scan_Run = 0;
        public const ushort RealTime_Mon_Condition_Run = 1;
        public const ushort RealTime_Mon_Time_Run = 2;
        public const ushort RealTime_Mon_RTM_Command_Run = 3;
        public const ushort RealTime_Mon_Dev_Bit = 0;
        public const ushort RealTime_Mon_Dev_Word = 1;
        public const ushort RealTime_Mon_Dev_Dword = 2;
        public const ushort RealTime_Mon_Dev_Uword = 3;
        public const ushort RealTime_Mon_Dev_Udword = 4;
        public const ushort RealTime_Mon_Dev_Float = 5;
        public const ushort RealTime_Mon_Dev_Double = 6;
        /// <summary>
        /// A bit device is given the same size, 2, as a word device.
        /// </summary>
        public const ushort RealTime_Mon_DevSize_Bit = 2;
        public const ushort RealTime_Mon_DevSize_Word = 2;
        public const ushort RealTime_Mon_DevSize_DWord = 4;
        public const ushort RealTime_Mon_DevSize_Float = 4;
        public const ushort RealTime_Mon_DevSize_Double = 8;
        public const ushort RealTime_Mon_Trg_OneShot = 0;
        public const ushort RealTime_Mon_Trg_Progression = 1;
        public const ushort Detailedconditions_StepNo = 0;
        public const ushort Detailedconditions_Word = 1;
        public const ushort Detailedconditions_Bit = 2;
        public const ushort Detailedconditions_Dword = 4;
        public const ushort StepConditions_Up = 2;
        public const ushort StepConditions_Down = 4;
        public const ushort StepConditions_Off = 5;
        public const ushort StepConditions_On = 6;
        public const ushort StepConditions_Full = 15;
        public const ushort BitDevice_Up = 2;
        public const ushort BitDevice_Down = 4;
        public const ushort WordDevice_Match = 1;
        public const ushort WordDevice_Change = 2;
        public const ushort Radix_Dec = 0;
        public const ushort Radix_Hex = 1;
        public const ushort Dev_Radix_10 = 0;
        /// <summary>
        /// Masks keep the low 16 bits for a word value or all 32 bits for a double word; for
        /// example 0x12345678 &amp; WordDevice_Mask_Value gives 0x5678.
        /// </summary>
        public const uint WordDevice_Mask_Value = 0xFFFF;
        public const uint DWordDevice_Mask_Value = 0xFFFFFFFF;

        /// <summary>
        /// One adapter instance shared by every method of the object for its whole lifetime.
        /// </summary>
        protected CommunicationAdapter.ESAdapter m_esAdapter = new CommunicationAdapter.ESAdapter();

        public CDZClientlib2()
        {
            // Open's return value is not checked here; IsUsable tests separately whether opening
            // succeeds.
            m_esAdapter.Open();
        }

        /// <summary>
        /// ESの通信オブジェクトが作れるか（通信ライブラリが使えるか）
        /// </summary>
        public static bool IsUsable()
        {
            // Probes with a separate, short-lived adapter so this object's own adapter is not
            // involved; any exception thrown while creating, opening or terminating yields false
            // instead of propagating.
            try
            {
                using (CommunicationAdapter.ESAdapter adapter = new CommunicationAdapter.ESAdapter())
                {
                    bool usable = adapter.Open() == 1;
                    // Terminate is called even when Open did not return 1, before the using block
                    // disposes the adapter.
                    adapter.Terminate();
                    return usable;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the adapter's convention of 1 for success to DZCLILIB_SUCCESS; any other value,
        /// such as 0, is replaced by GetLastError, so callers get the adapter's error code rather
        /// than the raw return.
        /// </summary>
        private uint Result(int ret)
        {
            return ret == 1 ? CDZClientlibErr.DZCLILIB_SUCCESS : m_esAdapter.GetLastError();
        }

        public uint GetNaviErrorCode()
        {
            return m_esAdapter.GetLastError();
        }

        public uint GetErrorMessageFromErrCode(uint dwErrorCode, ref string strMessage)
        {
            // On success strMessage is filled and DZCLILIB_SUCCESS returned; on failure the method
            // returns dwErrorCode itself rather than GetLastError.
            return m_esAdapter.GetErrorMessage(dwErrorCode, ref strMessage) == 1 ? CDZClientlibErr.DZCLILIB_SUCCESS : dwErrorCode;
        }

        public unsafe uint GetCnctInfo(ref int lUnitType, ref int lProtocolType, ref string strHostAddress, ref int lIONumber, ref int lTimeOut, ref ushort wRetryCnt, ref int lMultiSetting, ref int lPortNumber, ref int lBaudRate)
        {
            // The adapter fills these native locals through pointers; host stays null unless the
            // adapter hands back a string buffer.
            char* host = null;
            int unitType, protocolType, ioNumber, timeOut, multiSetting, portNumber, baudRate;
            ushort retryCnt;
            int ret = m_esAdapter.GetCnctInfo(&unitType, &protocolType, &host, &ioNumber, &timeOut, &retryCnt, &multiSetting, &portNumber, &baudRate);
            if (ret == 1)
            {
                lUnitType = unitType;
                lProtocolType = protocolType;
                lIONumber = ioNumber;
                lTimeOut = timeOut;
                wRetryCnt = retryCnt;
                lMultiSetting = multiSetting;
                lPortNumber = portNumber;
                lBaudRate = baudRate;
                // With no host buffer, strHostAddress keeps its previous value; otherwise the text
                // up to the first null character is copied into a managed string, and only after
                // that copy is the buffer passed to Module1.delete.
                if (host != null)
                {
                    strHostAddress = new string(host);
                    Module1.delete(host);
                }
            }
            return Result(ret);
        }

        public uint SetCnctInfo(int lUnitType, int lProtocolType, string strHostAddress, int lIONumber, int lTimeOut, ushort wRetryCnt, int lMultiSetting, int lPortNumber, int lBaudRate)
        {
            return Result(m_esAdapter.SetCnctInfo(lUnitType, lProtocolType, strHostAddress, lIONumber, lTimeOut, wRetryCnt, lMultiSetting, lPortNumber, lBaudRate));
        }

        /// <summary>
        /// ステータスバーに出す接続先の文字列
        /// </summary>
        public uint GetStatusBarCnctString(ref string strCnctString)
        {
            // Locals start at zero or empty only so they can be passed by ref; all but host are
            // discarded after the call.
            int unitType = 0, protocolType = 0, ioNumber = 0, timeOut = 0, multiSetting = 0, portNumber = 0, baudRate = 0;
            ushort retryCnt = 0;
            string host = string.Empty;
            uint ret = GetCnctInfo(ref unitType, ref protocolType, ref host, ref ioNumber, ref timeOut, ref retryCnt, ref multiSetting, ref portNumber, ref baudRate);
            if (ret == CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                // Example: an empty or null host gives "CPU", host "H1" gives "CPU H1"; when
                // GetCnctInfo fails, strCnctString is left unchanged and its error code is
                // returned.
                strCnctString = string.IsNullOrEmpty(host) ? "CPU" : "CPU " + host;
            }
            return ret;
        }

        public uint CheckPLCType()
        {
            return Result(m_esAdapter.CheckPLCType());
        }

        public uint GetCnctCPU(ref string strCpuType)
        {
            return Result(m_esAdapter.GetCnctCPU(ref strCpuType));
        }

        public uint SetDriveData(ushort wDriveNo)
        {
            // SetDrive's result is not inspected, and the method reports DZCLILIB_SUCCESS in every
            // case.
            m_esAdapter.SetDrive(wDriveNo);
            return CDZClientlibErr.DZCLILIB_SUCCESS;
        }

        public uint GetAllFileListForLFN(string strPath, ref STFILELIST_LLUTIL[] fileList, ref int lLength)
        {
            // Empty starting array for the by-ref call; on success each adapter entry is copied
            // field by field into a new STFILELIST_LLUTIL in the same order, while on failure
            // fileList stays as passed and lLength holds whatever the adapter wrote.
            ESAdapterStruct.STFILELIST_LLUTIL_ESA[] list = new ESAdapterStruct.STFILELIST_LLUTIL_ESA[0];
            int ret = m_esAdapter.GetAllFileListForLFN(strPath, ref list, ref lLength);
            if (ret == 1)
            {
                fileList = Array.ConvertAll(list, f => new STFILELIST_LLUTIL { szFileName = f.szFileName, szLongFileName = f.szLongFileName, cAttribute = f.cAttribute, wLastTime = f.wLastTime, wLastDay = f.wLastDay, lFileSize = f.lFileSize });
            }
            return Result(ret);
        }

        /// <summary>
        /// Each data-logging method forwards to the adapter method of the same name and converts
        /// its int result through Result.
        /// </summary>
        public uint DataLoggingOpen()
        {
            return Result(m_esAdapter.DataLoggingOpen());
        }

        public uint DataLoggingRead(string strPath)
        {
            return Result(m_esAdapter.DataLoggingRead(strPath));
        }

        public uint DataLoggingGetProgress(ref int lProgress)
        {
            return Result(m_esAdapter.DataLoggingGetProgress(ref lProgress));
        }

        public uint DataLoggingGetSize(ref int lSize)
        {
            return Result(m_esAdapter.DataLoggingGetSize(ref lSize));
        }

        public uint DataLoggingGetData(ref int lResult, ref int lSize, byte[] lpbData)
        {
            return Result(m_esAdapter.DataLoggingGetData(ref lResult, ref lSize, lpbData));
        }

        public uint DataLoggingClose()
        {
            return Result(m_esAdapter.DataLoggingClose());
        }

        public uint WorkDevice104Read(ref STWORKDEVICE_NO104 stWorkDevice104)
        {
            // The adapter reads six words into this buffer; indexes 0 to 2 fill the wDirect fields
            // and 3 to 5 the wOther fields, each in state, error, move order.
            ushort[] data = new ushort[6];
            int ret = m_esAdapter.ReadWorkDevice104(data);
            if (ret == 1)
            {
                stWorkDevice104 = new STWORKDEVICE_NO104 { wDirectStateFlg = data[0], wDirectErrFlg = data[1], wDirectMoveFlg = data[2], wOtherStateFlg = data[3], wOtherErrFlg = data[4], wOtherMoveFlg = data[5] };
            }
            return Result(ret);
        }

        public uint ConvertToEDevCodeFromString(string strDevice, EDeviceName2 lpDevice)
        {
            ESAdapterStruct.EDeviceName device = new ESAdapterStruct.EDeviceName();
            // modInfo comes back beside the device structure and is stored in wDevModInfo; on
            // success wExtMod is narrowed to a byte and wExtModInfo is set to 0.
            ushort modInfo = 0;
            int ret = m_esAdapter.ConvertToEDevCodeFromString(strDevice, device, ref modInfo);
            if (ret == 1)
            {
                lpDevice.cDevCode = device.cDevCode;
                lpDevice.cExtCode = device.cExtCode;
                lpDevice.wDevNo = device.wDevNo;
                lpDevice.wExtNo = device.wExtNo;
                lpDevice.wDevMod = device.wDevMod;
                lpDevice.wDevModInfo = modInfo;
                lpDevice.wExtMod = (byte)device.wExtMod;
                lpDevice.wExtModInfo = 0;
            }
            return Result(ret);
        }

        public uint ConvertToStringFromEDevCode(EDeviceName2 lpDevice, ref string strDevice)
        {
            // wDevModInfo travels as its own argument rather than inside the adapter structure,
            // and wExtModInfo is not passed at all.
            ESAdapterStruct.EDeviceName device = new ESAdapterStruct.EDeviceName { cDevCode = lpDevice.cDevCode, cExtCode = lpDevice.cExtCode, wDevNo = lpDevice.wDevNo, wExtNo = (ushort)lpDevice.wExtNo, wDevMod = lpDevice.wDevMod, wExtMod = lpDevice.wExtMod };
            return Result(m_esAdapter.ConvertToStringFromEDevCode(device, lpDevice.wDevModInfo, ref strDevice));
        }

        /// <summary>
        /// MarshalAs U1 marshals the bool return as a single byte for interop callers; these
        /// monitor methods return the adapter's bool directly, so their failures are not turned
        /// into error codes through Result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonUsable(ref bool bUsable)
        {
            return m_esAdapter.RealTimeMonUsable(ref bUsable);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonOpen()
        {
            return m_esAdapter.RealTimeMonOpen();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonRegistData(ushort wBufferSize, byte ucMonType, byte ucScanTiming, ESAdapterStruct.STWREALTIMEMON_INFO_ESA info, ref ESAdapterStruct.STWCPUTIME_ESA startTime)
        {
            return m_esAdapter.RealTimeMonRegistData(wBufferSize, ucMonType, ucScanTiming, info, ref startTime);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonRun(ushort wRequestCount)
        {
            return m_esAdapter.RealTimeMonRun(wRequestCount);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonGetResult(ref ushort wActResultSize, ref ESAdapterStruct.STREALTIMEMON_DATA_ESA result)
        {
            return m_esAdapter.RealTimeMonGetResult(ref wActResultSize, ref result);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonStop(ushort wBufferSize, byte ucMonType, byte ucScanTiming, ESAdapterStruct.STWREALTIMEMON_INFO_ESA info, ref ESAdapterStruct.STWCPUTIME_ESA endTime)
        {
            return m_esAdapter.RealTimeMonStop(wBufferSize, ucMonType, ucScanTiming, info, ref endTime);
        }

        /// <summary>
        /// 停止のためだけにモニタを開き、停止して閉じる（開いたままのモニタが無くても止められる）。
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonStopByForced(ushort wBufferSize, byte ucMonType, byte ucScanTiming, ESAdapterStruct.STWREALTIMEMON_INFO_ESA info, ref ESAdapterStruct.STWCPUTIME_ESA endTime)
        {
            // Returns false without calling Stop when Open fails; when Open succeeded, the finally
            // block closes the monitor even if Stop returns false or throws, and Close's own
            // result is ignored.
            bool opened = m_esAdapter.RealTimeMonOpen();
            try
            {
                return opened && m_esAdapter.RealTimeMonStop(wBufferSize, ucMonType, ucScanTiming, info, ref endTime);
            }
            finally
            {
                if (opened)
                {
                    m_esAdapter.RealTimeMonClose();
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonClose()
        {
            return m_esAdapter.RealTimeMonClose();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing is not consulted: the adapter is terminated on every call, whether from
            // Dispose() or a derived class.
            m_esAdapter.Terminate();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
