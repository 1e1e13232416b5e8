/*
 * Connects ESAdapter to a SimSession. Open registers one session with SimCpu and creates all nine
 * ES objects on its handle; Terminate removes that handle and frees them along with the stored
 * path and remote password. Later calls get the session through the Session property, which
 * returns null until Open has run and refreshes the session's password first. Calls report 1 or 0
 * (or true or false) through Result, which keeps the session's error in m_dwLastError for
 * GetErrorMessage, or a fixed code when there is no session. File listing, logging file reads,
 * device name conversion and the real-time monitor all run on that one session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ESAdapterStruct = GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.CommunicationAdapter
{
    public unsafe partial class ESAdapter
    {
        /// <summary>
        /// 通信オブジェクトを生成する（接続設定は既定値）
        /// </summary>
        /// <returns>0：エラー 1：正常終了</returns>
        public int Open()
        {
            // A second Open while open returns 1 and keeps the existing objects and settings.
            if (m_bOpenFlg)
            {
                return 1;
            }
            // SimCpu.Model chooses the session's PlcType: FX5CPU gets 0x50, and any other model
            // gets 0x40.
            SimSession session = new SimSession { PlcType = SimCpu.Model == "FX5CPU" ? 0x50u : 0x40u };
            // Every ES object below is built on the handle SimCpu.Add returns, so they all work on
            // this one session.
            int handle = SimCpu.Add(session);
            m_pOnlineCommunication = Module1.NewES<ESCommunicationW>(handle);
            m_pOnlineDataLogging = Module1.NewES<ESDataLoggingW>(handle);
            m_pOnlineFile = Module1.NewES<ESFileW>(handle);
            m_pOnlineDeviceBlock = Module1.NewES<ESDeviceBlockW>(handle);
            m_pOnlineMemory = Module1.NewES<ESMemoryW>(handle);
            m_pOnlineCpuSystem = Module1.NewES<ESCpuSystemW>(handle);
            m_pOnlineSystem = Module1.NewES<ESSystemW>(handle);
            m_pESDeviceCodeW = Module1.NewES<ESDeviceCodeW>(handle);
            m_pOnlineTrace = Module1.NewES<ESTraceW>(handle);
            // The open block is allocated with Module1.@new. It starts with no host address,
            // lIONumber 1023 and the session's timeout, and SetCnctInfo later overwrites these.
            m_lpstEcmOpen = (_STWECMOPEN*)Module1.@new((uint)sizeof(_STWECMOPEN));
            *m_lpstEcmOpen = new _STWECMOPEN { lIONumber = 1023, lTimeOut = session.TimeOut };
            // This is the drive that DataLoggingOpen and GetAllFileListForLFN select.
            m_lDriveName = 2;
            m_bOpenFlg = true;
            return 1;
        }

        /// <summary>
        /// Openで確保した領域をすべて開放する
        /// </summary>
        public void Terminate()
        {
            if (m_bOpenFlg)
            {
                // The handle is read from the communication object, so this removal has to come
                // before that object is deleted below.
                SimCpu.Remove(m_pOnlineCommunication->Handle);
                void*[] objects = { m_pOnlineCommunication, m_pOnlineDataLogging, m_pOnlineFile, m_pOnlineDeviceBlock, m_pOnlineMemory, m_pOnlineCpuSystem, m_pOnlineSystem, m_pESDeviceCodeW, m_pOnlineTrace };
                foreach (void* es in objects)
                {
                    Module1.delete(es);
                }
                // A host address exists only after SetCnctInfo has set one.
                if (m_lpstEcmOpen->lpszHostAddress != IntPtr.Zero)
                {
                    Module1.delete((void*)m_lpstEcmOpen->lpszHostAddress);
                }
                Module1.delete(m_lpstEcmOpen);
                m_lpstEcmOpen = null;
                m_bOpenFlg = false;
            }
            // The path and remote password are freed even when not open. Each pointer is nulled so
            // a second Terminate skips it.
            if (m_lpszPath != null)
            {
                Module1.delete(m_lpszPath);
                m_lpszPath = null;
            }
            if (m_lpszRemotePassword != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_lpszRemotePassword);
                m_lpszRemotePassword = null;
            }
        }

        /** 文字列のWSTRへのコピー
         * 構造体の文字列欄は32ビット幅なので、ネイティブ文字列のハンドルを格納する
         */
        unsafe void ConvertStrToWSTR(string from, char** to)
        {
            *(int*)to = Module1.NewWString(from);
        }

        /// <summary>
        /// 接続のセッション（リモートパスワードを渡してから返す）
        /// </summary>
        private SimSession Session
        {
            get
            {
                // Before Open, or after Terminate, there is no session, and callers fail through
                // Result with its fixed code.
                if (!m_bOpenFlg)
                {
                    return null;
                }
                SimSession session = m_pOnlineCommunication->Session;
                // Each access passes session.Password by ref to GetRemotePassword, so the session
                // holds what that call supplies before any use.
                GetRemotePassword(ref session.Password);
                return session;
            }
        }

        /// <summary>
        /// 処理結果を返す。失敗時はセッションのエラーを保持する
        /// </summary>
        private int Result(SimSession session, bool ok)
        {
            if (session == null)
            {
                // A missing session is recorded as 0x10000003, which GetErrorMessage routes to
                // GetESAdapterMessage because its top byte is 0x10.
                m_dwLastError = 0x10000003u;
                return 0;
            }
            // Success leaves m_dwLastError as it was.
            if (!ok)
            {
                m_dwLastError = session.LastError;
            }
            return ok ? 1 : 0;
        }

        /// <summary>
        /// 接続情報を設定する。
        /// </summary>
        public int SetCnctInfo(int lUnitType, int lProtocolType, string szHostAddress, int lIONumber, int lTimeOut, ushort wRetryCnt, int lMultiSetting, int lPortNumber, int lBaudRate)
        {
            SimSession session = Session;
            if (session == null)
            {
                return Result(null, false);
            }
            // A host address from an earlier call is released before the new one replaces it.
            if (m_lpstEcmOpen->lpszHostAddress != IntPtr.Zero)
            {
                Module1.delete((void*)m_lpstEcmOpen->lpszHostAddress);
            }
            // A null host becomes an empty string, both here and in the session.
            m_lpstEcmOpen->lpszHostAddress = Marshal.StringToHGlobalUni(szHostAddress ?? "");
            m_lpstEcmOpen->lUnitType = lUnitType;
            m_lpstEcmOpen->lProtocolType = lProtocolType;
            m_lpstEcmOpen->lIONumber = lIONumber;
            m_lpstEcmOpen->lTimeOut = lTimeOut;
            m_lpstEcmOpen->lPortNumber = lPortNumber;
            m_lpstEcmOpen->lBaudRate = lBaudRate;
            // The retry count and multi setting are kept only in fields. The session takes just
            // the host and the timeout.
            m_wRetryCnt = wRetryCnt;
            m_lMultiSetting = lMultiSetting;
            session.Host = szHostAddress ?? "";
            session.TimeOut = lTimeOut;
            return 1;
        }

        /// <summary>
        /// 接続先CPUが対応CPUか確認する。
        /// </summary>
        public int CheckPLCType()
        {
            SimSession session = Session;
            return Result(session, session != null && session.WhoAreYou());
        }

        /// <summary>
        /// 接続先CPUの形名を取得する。
        /// </summary>
        public int GetCnctCPU(ref string strCpuType)
        {
            SimSession session = Session;
            if (Result(session, session != null && session.WhoAreYou()) == 0)
            {
                return 0;
            }
            // The model comes from SimCpu.Model, not from the session, and strCpuType is written
            // only after WhoAreYou succeeds.
            strCpuType = SimCpu.Model;
            return 1;
        }

        /// <summary>
        /// ドライブ(SetDrive)のフォルダにあるファイルの一覧を取得する。lplLength は入力で最大件数、出力で件数。
        /// </summary>
        public int GetAllFileListForLFN(string strPath, ref ESAdapterStruct.STFILELIST_LLUTIL_ESA[] fileList, ref int lplLength)
        {
            SimSession session = Session;
            // The listing always uses drive m_lDriveName, which Open sets to 2.
            if (session == null || !session.SetDrive((ushort)m_lDriveName))
            {
                return Result(session, false);
            }
            // Lists strPath itself without its subfolders. A null result fails with the session's
            // error.
            FileSystemInfo[] files = session.List(strPath, false);
            if (files == null)
            {
                return Result(session, false);
            }
            List<ESAdapterStruct.STFILELIST_LLUTIL_ESA> list = new List<ESAdapterStruct.STFILELIST_LLUTIL_ESA>();
            foreach (FileSystemInfo file in files)
            {
                // lplLength caps the entries. With 3 the list stops after three entries; with 0 or
                // less the list comes back empty, yet the call still returns 1.
                if (list.Count >= lplLength)
                {
                    break;
                }
                DateTime time = file.LastWriteTime;
                ESAdapterStruct.STFILELIST_LLUTIL_ESA entry = new ESAdapterStruct.STFILELIST_LLUTIL_ESA();
                // The short name and the long name are both the plain file name.
                entry.szFileName = file.Name;
                entry.szLongFileName = file.Name;
                // Attributes use the FAT values: 0x10 for a folder and 0x20 (archive) for a file.
                // A folder's size is 0, and a file's size is cast to int.
                entry.cAttribute = (byte)(file is DirectoryInfo ? 0x10 : 0x20);
                entry.lFileSize = file is FileInfo ? (int)((FileInfo)file).Length : 0;
                // The date is packed as in FAT: years since 1980 in bits 9 to 15, the month in
                // bits 5 to 8 and the day in bits 0 to 4.
                entry.wLastDay = (ushort)((time.Year - 1980) << 9 | time.Month << 5 | time.Day);
                // The time keeps two-second steps: 13:45:31 packs to 13<<11 | 45<<5 | 31/2 = 26624
                // + 1440 + 15 = 28079.
                entry.wLastTime = (ushort)(time.Hour << 11 | time.Minute << 5 | time.Second / 2);
                list.Add(entry);
            }
            fileList = list.ToArray();
            // On return lplLength holds the count actually filled. On failure both outputs are
            // left unchanged.
            lplLength = fileList.Length;
            return 1;
        }

        /// <summary>
        /// ロギングファイルの読出しを準備する。
        /// </summary>
        public int DataLoggingOpen()
        {
            SimSession session = Session;
            // Only selects drive m_lDriveName; no file is opened until DataLoggingRead.
            return Result(session, session != null && session.SetDrive((ushort)m_lDriveName));
        }

        /// <summary>
        /// ロギングファイルの読出しを開始する。
        /// </summary>
        public int DataLoggingRead(string strPath)
        {
            SimSession session = Session;
            // Opens strPath on the session for the size, progress and data calls that follow.
            return Result(session, session != null && session.Open(strPath));
        }

        public int DataLoggingGetProgress(ref int lProgress)
        {
            SimSession session = Session;
            return Result(session, session != null && session.Progress(out lProgress));
        }

        public int DataLoggingGetSize(ref int lSize)
        {
            SimSession session = Session;
            return Result(session, session != null && session.Size(out lSize));
        }

        /// <summary>
        /// 読み出したデータを取得する。lplSize は入力でバッファサイズ、出力で取得サイズ。
        /// </summary>
        public int DataLoggingGetData(ref int lplResult, ref int lplSize, byte[] lpbData)
        {
            SimSession session = Session;
            // A missing session is treated as a read of -1, so the failure path runs and Result
            // records its fixed code.
            int read = session == null ? -1 : session.Read(lpbData, 0, lplSize);
            // lplResult is 1 on success and 0 on failure. lplSize is replaced by the count read
            // only on success, so after a failure it still holds the buffer size.
            lplResult = read < 0 ? 0 : 1;
            if (read >= 0)
            {
                lplSize = read;
            }
            return Result(session, read >= 0);
        }

        public int DataLoggingClose()
        {
            SimSession session = Session;
            return Result(session, session != null && session.Close());
        }

        /// <summary>
        /// デバイス名からデバイスコードに変換する。
        /// </summary>
        public int ConvertToEDevCodeFromString(string strDevice, ESAdapterStruct.EDeviceName lpDevice, ref ushort wDevModInfo)
        {
            // Parses with the second flag true, unlike CDZClientlib, and also returns DevModInfo.
            // A bad name records SimCpu.ErrDevice and leaves lpDevice unchanged.
            SimDeviceName device = SimDeviceName.Parse(strDevice, true);
            if (device == null)
            {
                m_dwLastError = SimCpu.ErrDevice;
                return 0;
            }
            lpDevice.cDevCode = device.DevCode;
            lpDevice.cExtCode = device.ExtCode;
            lpDevice.wDevNo = device.DevNo;
            lpDevice.wExtNo = device.ExtNo;
            lpDevice.wDevMod = device.DevMod;
            // wExtMod is always written as 0.
            lpDevice.wExtMod = 0;
            wDevModInfo = device.DevModInfo;
            return 1;
        }

        /// <summary>
        /// デバイスコードからデバイス名に変換する。
        /// </summary>
        public int ConvertToStringFromEDevCode(ESAdapterStruct.EDeviceName lpDevice, ushort wDevModInfo, ref string strDevice)
        {
            // wDevModInfo is passed on to Format. A null name records SimCpu.ErrDevice and leaves
            // strDevice unchanged.
            string name = SimDeviceName.Format(true, lpDevice.cDevCode, lpDevice.cExtCode, lpDevice.wDevNo, lpDevice.wExtNo, lpDevice.wDevMod, wDevModInfo);
            if (name == null)
            {
                m_dwLastError = SimCpu.ErrDevice;
                return 0;
            }
            strDevice = name;
            return 1;
        }

        /// <summary>
        /// システム領域のデバイス(0x104番から6点)を読み出す。
        /// </summary>
        public int ReadWorkDevice104(ushort[] lpwData)
        {
            SimSession session = Session;
            // The values are copied only after WhoAreYou succeeds.
            if (Result(session, session != null && session.WhoAreYou()) == 0)
            {
                return 0;
            }
            // Copies the shorter of the two lengths. A 4-element buffer gets the first four
            // values, and a longer buffer keeps its extra elements.
            Array.Copy(session.WorkDevice104, lpwData, Math.Min(lpwData.Length, session.WorkDevice104.Length));
            return 1;
        }

        /// <summary>
        /// エラーコードのメッセージを取得する。
        /// </summary>
        public int GetErrorMessage(uint dwErrorCode, ref string strMessage)
        {
            char* message = null;
            int result;
            // Codes whose top byte is 0x10 come from this adapter; for example 0x10000003 &
            // 0xFF000000 is 0x10000000. IsESError splits the other codes between the two DNavi
            // lookups.
            if ((dwErrorCode & 0xFF000000) == 0x10000000u)
            {
                result = GetESAdapterMessage(dwErrorCode, &message);
            }
            else if (IsESError(dwErrorCode) == 0)
            {
                result = GetDNaviExMessage(dwErrorCode, &message);
            }
            else
            {
                result = GetDNaviMessage(dwErrorCode, &message);
            }
            // The native text is copied and freed with FreeHGlobal only when the lookup returned
            // 1. Otherwise strMessage is unchanged.
            if (result == 1)
            {
                strMessage = new string(message);
                Marshal.FreeHGlobal((IntPtr)message);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonUsable(ref bool bUsable)
        {
            // Always returns true. bUsable is true only when CheckPLCType returns 1.
            bUsable = CheckPLCType() == 1;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonOpen()
        {
            SimSession session = Session;
            // Unlike CDZClientlib, no open flag is set here.
            return Result(session, session != null && session.MonOpen()) == 1;
        }

        /// <summary>
        /// リアルタイムモニタ情報をCPUに登録する。CPUの開始時刻(BCD)を返す。
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonRegistData(ushort wBufferSize, byte ucMonType, byte ucScanTiming, ESAdapterStruct.STWREALTIMEMON_INFO_ESA info, ref ESAdapterStruct.STWCPUTIME_ESA startTime)
        {
            SimSession session = Session;
            if (session == null)
            {
                return Result(null, false) == 1;
            }
            _STWREALTIMEMON_INFO to = new _STWREALTIMEMON_INFO();
            // The native device set is sized by the caller's device count.
            _STREALTIMEMON_DEV_SET* devSet = Module1.NewDevSet(info.hstRealTimeMonDevList.wDeviceCount);
            _STWCPUTIME time;
            bool ok;
            try
            {
                SetWRealTimeMonInfo(info, &to, devSet);
                // Registration goes through the trace object built on the session's handle.
                ok = Module1.TraceRegist(m_pOnlineTrace, &to, &time);
            }
            finally
            {
                // Reads five 32-bit string handles out of the struct, at byte offsets 2, 10, 46
                // and 54 plus hszDeviceList, and hands each to SimCpu.Remove. This runs in
                // finally, so they are released even when filling or registering throws. Fields
                // never filled are still 0 from the new struct.
                int[] strings = { *(int*)((byte*)&to + 2), *(int*)((byte*)&to + 10), to.hszDeviceList, *(int*)((byte*)&to + 46), *(int*)((byte*)&to + 54) };
                foreach (int handle in strings)
                {
                    SimCpu.Remove(handle);
                }
                Module1.DeleteDevSet(devSet);
            }
            if (ok)
            {
                // The start time is written back only on success.
                SetWCpuTime(&time, startTime);
            }
            // A failed TraceRegist records the session's LastError.
            return Result(session, ok) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonRun(ushort wRequestCount)
        {
            SimSession session = Session;
            // The second argument is the length of a new STREALTIMEMON_DATA_ESA's result array,
            // the array RealTimeMonGetResult copies into.
            return Result(session, session != null && session.MonRun(wRequestCount, new ESAdapterStruct.STREALTIMEMON_DATA_ESA().ucRealTimeMonResultData.Length)) == 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonGetResult(ref ushort wActResultSize, ref ESAdapterStruct.STREALTIMEMON_DATA_ESA result)
        {
            SimSession session = Session;
            if (session == null)
            {
                return Result(null, false) == 1;
            }
            // Copies the whole session result from index 0, and Array.Copy throws if it is longer
            // than the caller's array. The sizes are cast to ushort.
            Array.Copy(session.Result, result.ucRealTimeMonResultData, session.Result.Length);
            result.wResultScanCount = (ushort)session.ResultScans;
            result.wResultDeviceSize = (ushort)session.ResultScanSize;
            wActResultSize = (ushort)session.Result.Length;
            return true;
        }

        /// <summary>
        /// リアルタイムモニタを停止する。CPUの停止時刻(BCD)を返す。
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonStop(ushort wBufferSize, byte ucMonType, byte ucScanTiming, ESAdapterStruct.STWREALTIMEMON_INFO_ESA info, ref ESAdapterStruct.STWCPUTIME_ESA endTime)
        {
            SimSession session = Session;
            if (Result(session, session != null && session.MonStop()) == 0)
            {
                return false;
            }
            _STWCPUTIME time;
            // The end time is the PC's current time converted by Module1.CpuTime, not a time read
            // from the CPU. It is set only after MonStop succeeds.
            Module1.CpuTime(DateTime.Now, &time);
            SetWCpuTime(&time, endTime);
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RealTimeMonClose()
        {
            SimSession session = Session;
            // Closing fails with Result's fixed code when Open has not run.
            return Result(session, session != null && session.MonClose()) == 1;
        }
    }
}
