/*
 * Keeps one adapter instance's native-side state and translates between managed callers and
 * unmanaged structures read and written by raw byte offsets. GetCnctInfo reads connection settings
 * out of the open-information block held in m_lpstEcmOpen. On failure it stores a code in
 * m_dwLastError, which GetLastError later returns. String setters copy caller text into buffers
 * from Module1 or the global heap. SetRemotePassword must run before GetRemotePassword can yield a
 * value. Helper routines classify error codes, copy real-time monitor settings into a packed
 * layout and forward message lookups to DatFileLoader, while cleanup from Dispose or
 * FinalizeInstance goes through Terminate.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.SW1DNN_LLUTL.DatFileLoader;
using ESAdapterStruct = GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.CommunicationAdapter
{
    // .NETオブジェクトに必要な定義
    public unsafe partial class ESAdapter : IDisposable
    {
        /// <summary>
        /// Stored as given by SetDrive; nothing in this class reads it back.
        /// </summary>
        private int m_lDriveName;                   // ドライブ名
        /// <summary>
        /// Open-information block read by GetCnctInfo at fixed byte offsets; while it is null,
        /// GetCnctInfo fails.
        /// </summary>
        private _STWECMOPEN* m_lpstEcmOpen;
        private bool m_bOpenFlg;					// Openフラグ
        private ushort m_wRetryCnt;					// リトライ回数(現在の値)
        /// <summary>
        /// Written by the failure paths of GetCnctInfo and returned unchanged by GetLastError; a
        /// fresh instance holds 0.
        /// </summary>
        private uint m_dwLastError;					// ESAdapterが返却したエラー値
        /// <summary>
        /// Owned buffer, freed and replaced on each SetRegistryPathInformation call.
        /// </summary>
        private char* m_lpszPath;
        private ushort m_wLanguageID;				// 言語ＩＤ
        private char* m_lpszCnctString;
        private int m_lMultiSetting;
        /// <summary>
        /// Set to true only by SetRemotePassword; it gates whether GetRemotePassword reads
        /// m_lpszRemotePassword.
        /// </summary>
        private bool m_bRmtFlag;					// Openのパスワード設定しているか
        private ResourceManager m_resourceManager;  // リソース管理
        /// <summary>
        /// Points into memory from Marshal.StringToHGlobalUni, so it must be released with
        /// Marshal.FreeHGlobal rather than Module1.delete.
        /// </summary>
        private char* m_lpszRemotePassword;			// リモートパスワード

        private ESCommunicationW* m_pOnlineCommunication;
        private ESDataLoggingW* m_pOnlineDataLogging;
        private ESFileW* m_pOnlineFile;
        private ESDeviceBlockW* m_pOnlineDeviceBlock;
        private ESMemoryW* m_pOnlineMemory;
        private ESCpuSystemW* m_pOnlineCpuSystem;
        private ESSystemW* m_pOnlineSystem;

        private ESDeviceCodeW* m_pESDeviceCodeW;
        private ESTraceW* m_pOnlineTrace;

        /// コンストラクタ
        /// 各メンバの初期化を行う
        public ESAdapter()
        {
            // Only some pointers are reset here, but C# class fields already start zeroed, so
            // every pointer is null, every flag false and m_dwLastError 0.
            m_lpstEcmOpen = null;
            m_lpszPath = null;
            m_lpszCnctString = null;
            m_pOnlineCommunication = null;
            m_pOnlineDataLogging = null;
            m_pESDeviceCodeW = null;
            m_pOnlineTrace = null;
        }

        // デストラクタ
        void _ESAdapter()
        {
        }

        /// <summary>
        /// 終了処理関数
        /// Openで確保した領域の開放をすべて行う
        /// </summary>
        void FinalizeInstance()
        {

            // All release work is delegated to Terminate, the same routine that both Dispose paths
            // reach.
            Terminate();
        }

        /// <summary>
        /// ESのCOMオブジェクトからの接続情報を取得する。
        /// </summary>
        /// <param name="lplUnitType">
        /// 接続するユニットタイプ。	[out]
        /// </param>
        /// <param name="lplProtocolType">
        /// 通信に使用するプロトコルの種別。	[out]
        /// </param>
        /// <param name="lpszHostAddress">
        /// 通信に使用するホスト情報。
        /// 接続して利用設定などで設定しているホスト情報を取得します。[out]
        /// </param>
        /// <param name="lIONumber">
        /// PLCに対する通信経路のマルチドロップ局番またはCC-Link IEのコントローラステーションネットワークNo.。[out]
        /// </param>
        /// <param name="lplTimeOut">
        /// タイムアウト時間。[out]
        /// </param>
        /// <param name="lpwRetryCnt">
        /// リトライ回数。[out]
        /// </param>
        /// <param name="lplMultiSetting">
        /// パラレル通信指定。[out]
        /// </param>
        /// <param name="lpPortNumber">
        /// 使用するPCのCOMポート番号を取得します。[out]
        /// </param>
        /// <param name="lpBaudRate">
        /// 通信速度を表示します。[out]
        /// </param>
        /// <returns>
        /// 0：エラー。処理に失敗しました。
        /// 1：正常終了
        /// </returns>
        public unsafe int GetCnctInfo(int* lplUnitType, int* lplProtocolType, char** lpszHostAddress, int* lIONumber, int* lplTimeOut, ushort* lpwRetryCnt, int* lplMultiSetting, int* lpPortNumber, int* lpBaudRate)
        {
            // Only these four pointers are checked, so callers must also pass valid targets for
            // lIONumber, lplMultiSetting, lpPortNumber and lpBaudRate, since those are written
            // unconditionally on success.
            if (lplUnitType != null && lplProtocolType != null && lplTimeOut != null && lpwRetryCnt != null)
            {
                _STWECMOPEN* lpstEcmOpen = this.m_lpstEcmOpen;
                // A missing open block is reported with a different code from the null-argument
                // case, so GetLastError can tell the two failures apart.
                if (lpstEcmOpen == null)
                {
                    this.m_dwLastError = 0x10000003u;
                    return 0;
                }
                *lplUnitType = *(int*)((byte*)lpstEcmOpen + 28);
                *lplProtocolType = *(int*)((byte*)m_lpstEcmOpen + 36);

                // The host string is optional: when this slot is null, *lpszHostAddress is left
                // exactly as the caller set it.
                char* hostAddress = *(char**)((byte*)m_lpstEcmOpen + 64);
                if (hostAddress != null)
                {
                    // The +1 counts the terminator. For "abc", lstrlenW gives 3, so length is 4
                    // and size is 8 bytes of UTF-16.
                    uint length = (uint)(Module1.lstrlenW(hostAddress) + 1);
                    uint size;
                    // Doubling a length above 0x7FFFFFFF would wrap a uint, so the size saturates
                    // to 0xFFFFFFFF instead.
                    if (length <= 0x7FFFFFFF)
                    {
                        size = length << 1;
                    }
                    else
                    {
                        size = 0xFFFFFFFF;
                    }
                    *lpszHostAddress = (char*)Module1.@new(size);
                    hostAddress = *(char**)((byte*)m_lpstEcmOpen + 64);
                    // The caller gets a freshly allocated copy, and the block's own string stays
                    // owned by m_lpstEcmOpen.
                    Module1.wcscpy_s(*lpszHostAddress, (uint)(Module1.lstrlenW(hostAddress) + 1), hostAddress);
                }
                *lplTimeOut = *(int*)((byte*)m_lpstEcmOpen + 72);
                *lpwRetryCnt = m_wRetryCnt;

                *lIONumber = *(int*)((byte*)m_lpstEcmOpen + 20);
                *lplMultiSetting = m_lMultiSetting;
                *lpPortNumber = *(int*)((byte*)m_lpstEcmOpen + 40);
                *lpBaudRate = *(int*)((byte*)m_lpstEcmOpen + 44);
                return 1;
            }
            else
            {
                this.m_dwLastError = 0x10000001u;
                return 0;
            }
        }

        /// <summary>
        /// ドライブ名を設定する。
        /// </summary>
        /// <param name="lDriveName">
        ///ドライブ名[in]
        /// </param>
        public void SetDrive(int lDriveName)
        {
            this.m_lDriveName = lDriveName;
        }

        /// <summary>
        /// OpenまたはOpenExに失敗した場合にエラーコードを取得する。
        /// </summary>
        /// <returns>
        /// ESAdapterが返却したエラー値
        /// </returns>
        public UInt32 GetLastError()
        {
            return this.m_dwLastError;
        }

        /// <summary>
        /// 情報保存のファイルパスを設定する
        /// </summary>
        /// <param name="lpszPath">
        /// 情報保存の先
        /// 情報保存のファイルパス[in]
        /// </param>
        public unsafe void SetRegistryPathInformation(char* lpszPath)
        {
            uint size;
            uint length;
            char* oldPath;

            oldPath = this.m_lpszPath;
            if (oldPath != null)
            {
                // The previous path buffer is released first, so repeated calls keep only one
                // allocation alive.
                Module1.delete(oldPath);
            }
            // lpszPath must be non-null and terminated. Its size is computed as in GetCnctInfo, so
            // a 5-character path allocates 12 bytes.
            length = (uint)(Module1.lstrlenW(lpszPath) + 1);
            if (length <= 0x7FFFFFFF)
            {
                size = length << 1;
            }
            else
            {
                size = 0xFFFFFFFF;
            }
            m_lpszPath = (char*)Module1.@new(size);
            Module1.wcscpy_s(m_lpszPath, (uint)(Module1.lstrlenW(lpszPath) + 1), lpszPath);
        }

        /// <summary>
        /// リモートパスワードが指定されているか取得する
        /// </summary>
        /// <param name="rmtPassW">
        /// リモートユニットのパスワードを取得します。[out]
        /// </param>
        /// <returns>
        /// 常にtrue
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetRemotePassword(ref string rmtPassW)
        {
            // Without a prior SetRemotePassword, rmtPassW keeps the caller's value. The result is
            // true on every path, so it carries no status.
            if (m_bRmtFlag)
            {
                if (m_lpszRemotePassword != null)
                {
                    rmtPassW = new string(m_lpszRemotePassword);
                }
            }
            return true;
        }

        /// <summary>
        /// リモートパスワードの設定する。
        /// </summary>
        /// <param name="strRmtPass">
        ///リモート側のパスワード[in]
        /// </param>
        /// <returns>
        /// true：設定成功
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetRemotePassword(string strRmtPass)
        {
            // A new global allocation is made on every call, and the pointer replaces whatever
            // m_lpszRemotePassword held.
            IntPtr lpstrPW = Marshal.StringToHGlobalUni(strRmtPass);
            this.m_lpszRemotePassword = (char*)lpstrPW.ToPointer();
            this.m_bRmtFlag = true;
            return true;
        }

        /** ESのエラーかどうかチェックを行う
         *
         * @param dwErrorCode エラーコード
         * @return 0：ESのエラー
         *         1：ESのエラーではない
         */
        int IsESError(uint dwErrorCode)
        {
            int result;

            // Only the top byte is tested, and the return sense is inverted. For example,
            // 0x15001234 masks to 0x15000000 and yields 0, meaning an ES error, while 0x10000003
            // yields 1.
            if ((dwErrorCode & 0xFF000000) == 0x15000000u)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }


        /** リアルタイムモニタ情報のWSTRへのコピー
         *
         * @param from コピー元(_STWREALTIMEMON_INFO_ESA)
         * @param to コピー先(_STWREALTIMEMON_INFO)
         * @param ptdev_set 先頭ポインタ
         *
         * @return なし
         */
        unsafe void SetWRealTimeMonInfo(ESAdapterStruct.STWREALTIMEMON_INFO_ESA from, _STWREALTIMEMON_INFO* to, _STREALTIMEMON_DEV_SET* ptdev_set)
        {
            ushort index;
            // The destination uses a byte-packed layout, which is why fields sit at odd offsets
            // such as 27 and 35. The trigger-log section begins at byte 39 of it.
            _STWREALTIMEMON_TRGLOG_SET* ptly_set = (_STWREALTIMEMON_TRGLOG_SET*)((byte*)to + 39);

            *((byte*)to + 0) = from.hstRealTimeMonCondition.ucTypeFlag;
            *((byte*)to + 1) = from.hstRealTimeMonCondition.ucStepFlag;
            *(int*)((byte*)to + 6) = (int)from.hstRealTimeMonCondition.dwSequenceStepNumber;
            *(int*)((byte*)to + 14) = (int)from.hstRealTimeMonCondition.dwMask;
            *(int*)((byte*)to + 18) = (int)from.hstRealTimeMonCondition.dwData;
            *(ushort*)((byte*)to + 22) = from.hstRealTimeMonCondition.wBitMode;
            *(ushort*)((byte*)to + 24) = from.hstRealTimeMonCondition.wMode;
            *((byte*)to + 26) = from.hstRealTimeMonCondition.ucRadixType;
            // Each string goes into a pointer slot inside the destination; the slot's address is
            // passed so ConvertStrToWSTR can fill it in place.
            this.ConvertStrToWSTR(from.hstRealTimeMonCondition.hszFileName, (char**)((byte*)to + 2));
            this.ConvertStrToWSTR(from.hstRealTimeMonCondition.hszDevice, (char**)((byte*)to + 10));
            *(ushort*)((byte*)to + 27) = from.hstRealTimeMonDevList.wLength;
            ushort deviceCount = from.hstRealTimeMonDevList.wDeviceCount;
            *(ushort*)((byte*)to + 29) = deviceCount;
            this.ConvertStrToWSTR(from.hstRealTimeMonDevList.hszDeviceList, (char**)((byte*)to + 31));
            index = 0;
            // The guard keeps the do-while from writing a device entry when the count is zero.
            // Otherwise entries 0 through deviceCount-1 are filled, e.g. three entries for a count
            // of 3.
            if (0 < deviceCount)
            {
                do
                {
                    *(ushort*)Module1.DevSetAt(ptdev_set, index) = from.hstRealTimeMonDevList.hstDevSetting[index].wDeviceNo;
                    *(ushort*)((byte*)Module1.DevSetAt(ptdev_set, index) + 2) = from.hstRealTimeMonDevList.hstDevSetting[index].wDeviceType;
                    *(ushort*)((byte*)Module1.DevSetAt(ptdev_set, index) + 4) = from.hstRealTimeMonDevList.hstDevSetting[index].wDeviceTypeSize;
                    *((byte*)Module1.DevSetAt(ptdev_set, index) + 6) = from.hstRealTimeMonDevList.hstDevSetting[index].ucViewFormat;
                    *((byte*)Module1.DevSetAt(ptdev_set, index) + 7) = from.hstRealTimeMonDevList.hstDevSetting[index].ucDigits;
                    ++index;
                }
                while (index < deviceCount);
            }
            *(int*)((byte*)to + 35) = *(int*)((byte*)ptdev_set + 4);
            *(int*)((byte*)ptly_set + 1) = from.hstRealTimeMonTrgLog.lMonitorPoints;
            *((byte*)ptly_set + 0) = from.hstRealTimeMonTrgLog.ucTrgType;
            *((byte*)ptly_set + 5) = from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.ucTypeFlag;
            *((byte*)ptly_set + 6) = from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.ucStepFlag;
            // The trigger condition repeats the main condition's fields, shifted to the trigger
            // section's own offsets 5 through 31.
            this.ConvertStrToWSTR(from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.hszFileName, (char**)((byte*)ptly_set + 7));
            *(int*)((byte*)ptly_set + 11) = (int)from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.dwSequenceStepNumber;
            this.ConvertStrToWSTR(from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.hszDevice, (char**)((byte*)ptly_set + 15));
            *(int*)((byte*)ptly_set + 19) = (int)from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.dwMask;
            *(int*)((byte*)ptly_set + 23) = (int)from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.dwData;
            *(ushort*)((byte*)ptly_set + 27) = from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.wBitMode;
            *(ushort*)((byte*)ptly_set + 29) = from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.wMode;
            *((byte*)ptly_set + 31) = from.hstRealTimeMonTrgLog.hstRealTimeMonCondition.ucRadixType;
        }


        /** リモートユニットの現在時刻のWSTRへのコピー
         *
         * @param from コピー元
         * @param to コピー先
         *
         * @return なし
         */
        unsafe void SetWCpuTime(_STWCPUTIME* from, ESAdapterStruct.STWCPUTIME_ESA to)
        {
            // Each field is copied one to one from the native time structure into the target's
            // matching member.
            to.usYear = 	from->wYear;
            to.usMonth = from->wMonth;
            to.usDay = from->wDay;
            to.usDayOfWeek = from->wDayOfWeek;
            to.usHour = from->wHour;
            to.usMinute = from->wMinute;
            to.usSecond = from->wSecond;
            to.usMilliseconds = from->wMilliseconds;
        }

        /** ESAdaptorメッセージ文字配列の取得
         * 引数で与えられた文字配列にメッセージをセットする
         *
         * @param dwMsgID 		メッセージID
         * @param lpszMsg 		メッセージ文字配列を保存する文字配列
         *
         * @retval Succeeded 	OK
         * @retval Failed 		NG
         */
        unsafe int GetESAdapterMessage(uint dwMsgID, char** lpszMsg)
        {
            // Each message call builds a new DatFileLoader and returns its result code unchanged.
            // The message text goes to *lpszMsg.
            return new DatFileLoader.DatFileLoader().GetESAdapterMessage(dwMsgID, lpszMsg);
        }

        /** D-NaVIメッセージ文字配列の取得
         * 引数で与えられた文字配列にメッセージをセットする
         *
         * @param dwMsgID 		メッセージID
         * @param lpszMsg 		メッセージ文字配列を保存する文字配列
         *
         * @retval Succeeded 	OK
         * @retval Failed 		NG
         */
        unsafe int GetDNaviMessage(uint dwMsgID, char** lpszMsg)
        {
            return new DatFileLoader.DatFileLoader().GetDNaviMessage(dwMsgID, lpszMsg);
        }

        /** D-NaVIExメッセージ文字配列の取得
         * 引数で与えられた文字配列にメッセージをセットする
         *
         * @param dwMsgID 		メッセージID
         * @param lpszMsg 		メッセージ文字配列を保存する文字配列
         *
         * @retval Succeeded 	OK
         * @retval Failed 		NG
         */
        unsafe int GetDNaviExMessage(uint dwMsgID, char** lpszMsg)
        {
            return new DatFileLoader.DatFileLoader().GetDNaviExMessage(dwMsgID, lpszMsg);
        }

        /**
         * リモートパスワードのエラーコードが指定されているかどうかを判定する。
         *
         * @param [in]	errorCode	エラーコード
         *
         * @retval	0	リモートパスワードのエラーコードではない
         * @retval	1	リモートパスワードのエラーコード
         */
        int IsRemotePasswordErrorCode(int errorCode)
        {
            // Only the low 16 bits decide the result. For example, 0x1234C812 reduces to 0xC812.
            int errorCodeLowWord = errorCode & 0xFFFF;
            if (errorCodeLowWord <= 0xC201)
            {
                // Below 0xC202, matches are 0xC200–0xC201, 0x4170–0x4171 and 0x8411. Every other
                // value in this range returns 0.
                if (errorCodeLowWord >= 0xC200)
                {
                    return 1;
                }
                if (errorCodeLowWord < 0x4170)
                {
                    return 0;
                }
                if (errorCodeLowWord <= 0x4171 || errorCodeLowWord == 0x8411)
                {
                    return 1;
                }

                return 0;
            }

            // Above 0xC201, matches are 0xE200–0xE201 and 0xC810–0xC816. For 0xC812 the unsigned
            // difference is 2, which is within 6, so it returns 1. For 0xC300 the difference wraps
            // to a huge value and returns 0.
            if (errorCodeLowWord > 0xE201 || errorCodeLowWord < 0xE200 && (uint)(errorCodeLowWord - 0xC810) > 6)
            {
                return 0;
            }

            return 1;
        }



        /// <summary>
        /// Terminate runs whether or not disposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.Terminate();
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after the release, so the object's cleanup runs once
            // through this path.
            GC.SuppressFinalize(this);
        }
    }
}
