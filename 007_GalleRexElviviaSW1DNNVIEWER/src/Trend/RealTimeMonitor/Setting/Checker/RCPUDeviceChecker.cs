/*
 * Checks a device name for an R-type CPU and works out the range of devices it covers.
 * CheckDeviceName uppercases the text and asks the shared DZClientManager2 to parse it into device
 * and extension codes. It rejects indirect and index-qualified forms, then rebuilds a canonical
 * name through ConvertToDeviceName, AppendDigit and AppendBit. That rebuilt name, not the caller's
 * text, is matched against a fixed sequence of anchored patterns; the mode removes some name
 * families first. The first pattern that matches fills the DeviceInfo, checks the start and end
 * numbers against RCPUDeviceCheckerDefine limits, and formats deviceEnd. GetInstance must run
 * before any check, because it is the only place the static client manager is fetched and switched
 * to the RCPU object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// R型CPU用チェッカ
    /// </summary>
    public class RCPUDeviceChecker : CommonDeviceChecker
    {
        /// <summary>
        /// Client manager shared by every use of the class. It is assigned only in GetInstance, so
        /// CheckDeviceName and ConvertToCorrectDeviceName both depend on GetInstance having been
        /// called first. Parsing text into device codes and printing codes back into text both go
        /// through this one object.
        /// </summary>
        private static DZClientManager2 dzClientManager;

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static RCPUDeviceChecker instance;

        /// <summary>
        /// Private, so the only way to obtain a checker is GetInstance, which also prepares the
        /// shared client manager before the instance is handed out.
        /// </summary>
        private RCPUDeviceChecker()
        {
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns></returns>
        public static RCPUDeviceChecker GetInstance()
        {
            // The manager is fetched and switched to the RCPU logging object on every call, not
            // only the first. Each caller that receives the shared instance therefore also
            // re-selects RCPU on the shared manager, whatever object was selected on it before.
            dzClientManager = DZClientManager2.getInstance();
            dzClientManager.selectObject(SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU);
            // Built on the first call and returned unchanged on every later call; the manager
            // setup above still runs each time.
            if (instance == null)
            {
                instance = new RCPUDeviceChecker();
            }
            return instance;
        }

        /// <summary>
        /// デバイスチェック
        /// </summary>
        /// <param name="checkData">チェック対象データ</param>
        /// <param name="points">点数</param>
        /// <param name="mode">チェックモード</param>
        /// <param name="deviceInfo">デバイス情報</param>
        /// <param name="deviceEnd">終了デバイス</param>
        /// <returns>有効データ有無</returns>
        public override bool CheckDeviceName(string checkData, int points, DeviceCheckMode mode, out DeviceInfo deviceInfo, out string deviceEnd)
        {
            // Caller text kept before uppercasing. Hex-numbered and network branches pass it to
            // ConvertToCorrectDeviceName to fill StrDevice, while most decimal branches rebuild
            // StrDevice from their format string.
            string strDeviceOriginal = checkData;

            // Both outputs are given values before any return, so every exit leaves them defined.
            // deviceEnd stays null on the empty-input return and on every false return, and
            // StrDevice keeps the raw input unless a pattern branch further down overwrites it.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = checkData;

            // Null or empty text counts as valid. The method returns true with deviceEnd null and
            // a DeviceInfo whose StrDevice is the empty input, without touching the client
            // manager.
            if (string.IsNullOrEmpty(checkData))
            {
                return true;
            }

            // 大文字に変換する
            checkData = checkData.ToUpper();

            // アットマークデバイスのプレフィックス
            string strIndirectPrefix = "";
            // デバイス添字のプレフィックス
            string strIndexPrefixDevice = "";
            // デバイス添字のサフィックス
            string strIndexSuffixDevice = "";
            // 拡張デバイス添字のプレフィックス
            string strIndexPrefixExtDevice = "";
            // 拡張デバイス添字のサフィックス
            string strIndexSuffixExtDevice = "";

            // Parse target that the manager fills. The uppercased text only feeds this parse: once
            // the parse succeeds, checkData is replaced by the name from ConvertToDeviceName, so
            // the patterns below never see the caller's own spelling or case.
            EDeviceName2 edevName2 = new EDeviceName2();
            // デバイス名称からビットデバイスコードへの変換
            if (dzClientManager.ConvertToEDevCodeFromString(checkData, edevName2) == 0)
            {

                // Copies the raw parse results into DeviceInfo. The modification words and their
                // info words drive the qualification checks that follow, and the device
                // modification word is read again for the High-mode digit check.
                deviceInfo.IExtensionDeviceNo2 = edevName2.wExtNo;
                deviceInfo.IIntermediateCodeDevice = edevName2.cDevCode;
                deviceInfo.IIntermediateCodeExtension = edevName2.cExtCode;
                deviceInfo.IDeviceModification2 = edevName2.wDevMod;
                deviceInfo.IDeviceModificationInfo2 = edevName2.wDevModInfo;
                deviceInfo.IExtensionModification2 = edevName2.wExtMod;
                deviceInfo.IExtensionModificationInfo2 = edevName2.wExtModInfo;

                // アットマークデバイス
                if ((deviceInfo.IDeviceModification2 & 0x03) > 0)
                {
                    // Either of the two low bits of the device modification word marks the @ form.
                    // The flag set here causes a return of false once the canonical name has been
                    // built.
                    deviceInfo.BIndirectAssignment = true;
                    strIndirectPrefix = "@";
                }
                // デバイス添字
                if ((deviceInfo.IDeviceModification2 & 0x0300) > 0)
                {
                    // Bits 8 and 9 of the device modification word mark an index register on the
                    // device. This flag alone later causes a return of false, even when the
                    // register number passes the range checks just below.
                    deviceInfo.BIndexQualification = true;

                    // The register number is the top six bits of the info word, so it ranges from
                    // 0 to 63. Example: info word 0x1400 gives (0x1400 & 0xFC00) >> 10 = 5.
                    int iIndexDevice = (deviceInfo.IDeviceModificationInfo2 & 0xFC00) >> 10;
                    // Bits 12 to 14 of the modification word pick the register family. 0 means Z
                    // and 0x3000 means LZ. Any other value leaves the prefix empty and skips the
                    // range check.
                    if ((deviceInfo.IDeviceModification2 & 0x7000) == 0)
                    {
                        strIndexPrefixDevice = "Z";
                        // A register number above the family limit fails at once, before the
                        // canonical name is built.
                        if (iIndexDevice > RCPUDeviceCheckerDefine.Z_MAX)
                        {
                            return false;
                        }
                    }
                    else if ((deviceInfo.IDeviceModification2 & 0x7000) == 0x3000)
                    {
                        strIndexPrefixDevice = "LZ";
                        if (iIndexDevice > RCPUDeviceCheckerDefine.LZ_MAX)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        strIndexPrefixDevice = "";
                    }
                    // The suffix is the register number written in decimal, so 5 becomes "5".
                    strIndexSuffixDevice = string.Format("{0}", iIndexDevice);
                }
                // 拡張デバイス添字
                if ((deviceInfo.IExtensionModification2 & 0x03) > 0)
                {
                    // The extension part, which ConvertToDeviceName turns into the station of a
                    // network form, has its own modification word. A set low bit there also counts
                    // as index qualification and leads to the same later rejection.
                    deviceInfo.BIndexQualification = true;

                    // Unlike the device part, the extension register number is the low six bits of
                    // its info word, from 0 to 63. Example: 0x0025 gives 37.
                    int iIndexExtDevice = deviceInfo.IExtensionModificationInfo2 & 0x3f;
                    // Same family choice as for the device, but read from bits 4 to 6. 0 means Z
                    // and 0x30 means LZ; anything else gives no prefix and no range check.
                    if ((deviceInfo.IExtensionModification2 & 0x70) == 0)
                    {
                        strIndexPrefixExtDevice = "Z";
                        if (iIndexExtDevice > RCPUDeviceCheckerDefine.Z_MAX)
                        {
                            return false;
                        }
                    }
                    else if ((deviceInfo.IExtensionModification2 & 0x70) == 0x30)
                    {
                        strIndexPrefixExtDevice = "LZ";
                        if (iIndexExtDevice > RCPUDeviceCheckerDefine.LZ_MAX)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        strIndexPrefixExtDevice = "";
                    }
                    strIndexSuffixExtDevice = string.Format("{0}", iIndexExtDevice);
                }

                // ConvertToDeviceName indexes a SortedList with the parsed device code. The
                // indexer throws KeyNotFoundException for a code that is missing from its table,
                // and this catch turns that, like any other exception, into a false result.
                try
                {
                    // デバイス種別とデバイス番号からデバイス名を生成する
                    checkData = ConvertToDeviceName(edevName2);
                    // A null result comes from ConvertToDeviceName when the extension code is not
                    // 0, does not equal the device code and is outside 0xD0 to 0xD2.
                    if (string.IsNullOrEmpty(checkData))
                    {
                        return false;
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                // Only a return value of 0 from the manager is treated as a successful parse. Any
                // other value rejects the text before any flag or pattern is looked at.
                return false;
            }

            // Index-qualified and @ forms are rejected here, after their qualifier strings were
            // built. Any call that gets past these two checks therefore passes only empty prefix
            // and suffix strings to AddStringQualification in the branches below.
            if (deviceInfo.BIndexQualification)
            {
                return false;
            }

            if (deviceInfo.BIndirectAssignment)
            {
                return false;
            }

            // Low mode drops two name families before the shared matching runs, Mid adds no
            // filter, and High drops more. The filters test the canonical name, so spellings that
            // parse to the same codes are filtered the same way.
            if (mode == DeviceCheckMode.Low)
            {
                // Rejects names of the TC, CC, STC, LTC, LCC and LSTC families with up to nine
                // decimal digits. In Low and High these names never reach the later branches that
                // would otherwise accept TC, CC, STC, LTC, LSTC and LCC.
                Match matchTimCovLoColel = Regex.Match(checkData, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$");
                if (matchTimCovLoColel.Success)
                {
                    return false;
                }

                // Rejects DX and DY with one to five hex digits. That is more digits than the
                // later DX/DY branch allows, so that branch is reached only in Mid mode.
                Match matchDxDyExclude = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,5})$");
                if (matchDxDyExclude.Success)
                {
                    return false;
                }
            }
            else if (mode == DeviceCheckMode.Mid)
            {
            }
            else if (mode == DeviceCheckMode.High)
            {
                // 桁指定
                if ((deviceInfo.IDeviceModification2 & 0x30) > 0)
                {
                    // This is the same bit test AppendDigit uses to put a K prefix on the name, so
                    // every K-prefixed branch further down is unreachable in High mode.
                    return false;
                }

                // 拡張デバイス
                if (deviceInfo.IIntermediateCodeExtension >= 0xD0 &&
                    deviceInfo.IIntermediateCodeExtension <= 0xD2)
                {
                    // Extension codes 0xD0 to 0xD2 are the codes that ConvertToDeviceName maps to
                    // the U, J and BL station prefixes. High mode therefore turns away every
                    // network form that contains a backslash.
                    return false;
                }

                // Same family exclusion as in Low mode. It is repeated here because High has its
                // own block rather than sharing the Low one.
                Match matchTimCovLoColel = Regex.Match(checkData, "^(TC|CC|STC|LTC|LCC|LSTC)([0-9]{1,9})$");
                if (matchTimCovLoColel.Success)
                {
                    return false;
                }

                Match matchDxDyExclude = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,5})$");
                if (matchDxDyExclude.Success)
                {
                    return false;
                }

                // High also rejects the Z and LZ registers themselves, so the Z and LZ branches
                // below serve only Low and Mid.
                Match matchZExclude = Regex.Match(checkData, "^(Z|LZ)([0-9]{1,2})$");
                if (matchZExclude.Success)
                {
                    return false;
                }
            }

            // L, F and V with one to five decimal digits. Every plain branch has the same shape:
            // build a format from the matched prefix, record number, type and limit, then check
            // that both the start and the last point fit under the limit before formatting
            // deviceEnd.
            Match matchLVF = Regex.Match(checkData, "^(L|F|V)([0-9]{1,5})$");
            if (matchLVF.Success)
            {
                // The prefix plus a decimal slot, for example "L{0}". The same format is used for
                // both StrDevice and deviceEnd, so the two are spelled alike and differ only in
                // the number.
                deviceInfo.StrDeviceFormat = matchLVF.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                // Plain names leave both flags false. Network, K-digit and dot forms set
                // BNormalOnly, and only the dot forms set BBitExpression.
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLVF.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.L_F_V_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                // The name is split into parts for callers. Link holds a network station with its
                // backslash, Degit the K prefix, No the device letters with their digits, and Bit
                // the dot suffix. A plain name fills only No.
                deviceInfo.StrDevicePartsNo = matchLVF.Groups[1].Value + matchLVF.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                // A start number above the limit fails first. The end check below would also catch
                // it, but only when points is at least 1.
                if ((long)RCPUDeviceCheckerDefine.L_F_V_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The last device of the range is the start plus points minus one. Example: "L100"
                // with 10 points gives 109, so deviceEnd is "L109". With 0 points the end is 99,
                // one below the start, and that still passes the check.
                int iL_F_V_Dev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.L_F_V_MAX < (long)iL_F_V_Dev)
                {
                    return false;
                }

                // deviceEnd reuses the start's format, so the end reads exactly like the start
                // with only the number changed.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iL_F_V_Dev);

                return true;
            }

            // TS, TC, CS, CC, STS and STC with up to seven decimal digits, typed as bits. TC, CC
            // and STC reach this branch only in Mid mode, because Low and High reject them above.
            Match matchTSTCCSCCSTSSTC = Regex.Match(checkData, "^(TS|TC|CS|CC|STS|STC)([0-9]{1,7})$");
            if (matchTSTCCSCCSTSSTC.Success)
            {
                deviceInfo.StrDeviceFormat = matchTSTCCSCCSTSSTC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchTSTCCSCCSTSSTC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.TS_TC_CS_CC_STS_STC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchTSTCCSCCSTSSTC.Groups[1].Value + matchTSTCCSCCSTSSTC.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.TS_TC_CS_CC_STS_STC_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "TS5" with 3 points ends at 7, so deviceEnd is "TS7"; a range that
                // passes TS_TC_CS_CC_STS_STC_MAX fails.
                int iTSTCCSCCSTSSTCDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.TS_TC_CS_CC_STS_STC_MAX < (long)iTSTCCSCCSTSSTCDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTSTCCSCCSTSSTCDev);

                return true;
            }

            // LTS, LTC, LSTS and LSTC with up to seven decimal digits. LTC and LSTC are removed in
            // Low and High, so in those modes only LTS and LSTS get here.
            Match matchLTSTCLSTSLSTC = Regex.Match(checkData, "^(LTS|LTC|LSTS|LSTC)([0-9]{1,7})$");
            if (matchLTSTCLSTSLSTC.Success)
            {
                deviceInfo.StrDeviceFormat = matchLTSTCLSTSLSTC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLTSTCLSTSLSTC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LTS_LTC_LSTS_LSTC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLTSTCLSTSLSTC.Groups[1].Value + matchLTSTCLSTSLSTC.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LTS_LTC_LSTS_LSTC_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LSTS20" with 4 points gives 23, so deviceEnd is "LSTS23".
                int iLTSTCLSTSLSTCDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LTS_LTC_LSTS_LSTC_MAX < (long)iLTSTCLSTSLSTCDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLTSTCLSTSLSTCDev);

                return true;
            }

            // LCS and LCC with up to seven decimal digits. LCC reaches here only in Mid mode, for
            // the same reason as the timer families above.
            Match matchLCSLCC = Regex.Match(checkData, "^(LCS|LCC)([0-9]{1,7})$");
            if (matchLCSLCC.Success)
            {
                deviceInfo.StrDeviceFormat = matchLCSLCC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLCSLCC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LCS_LCC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLCSLCC.Groups[1].Value + matchLCSLCC.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LCS_LCC_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LCS7" with 2 points ends at 8, so deviceEnd is "LCS8".
                int iLCSLCCDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LCS_LCC_MAX < (long)iLCSLCCDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLCSLCCDev);

                return true;
            }

            // SM with up to five decimal digits. It is tried before M, but anchoring already keeps
            // "SM10" out of the M branch, because M needs a digit right after its letter.
            Match matchSM = Regex.Match(checkData, "^(SM)([0-9]{1,5})$");
            if (matchSM.Success)
            {
                deviceInfo.StrDeviceFormat = matchSM.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchSM.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SM_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSM.Groups[1].Value + matchSM.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SM400" with 8 points gives "SM407"; the end, not only the start, must
                // stay within SM_MAX.
                int iSMDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)iSMDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iSMDev);

                return true;
            }

            // M with up to nine decimal digits. Nine digits stay below int.MaxValue, so the
            // Convert.ToInt32 below cannot overflow on any text this pattern accepts.
            Match matchM = Regex.Match(checkData, "^(M)([0-9]{1,9})$");
            if (matchM.Success)
            {
                deviceInfo.StrDeviceFormat = matchM.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchM.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.M_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchM.Groups[1].Value + matchM.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "M0" with 16 points ends at 15, so deviceEnd is "M15".
                int iMDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)iMDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iMDev);

                return true;
            }

            // X and Y with one to four hex digits. From here on, hex-numbered branches use a {0:X}
            // slot, parse with radix 16, and take StrDevice from ConvertToCorrectDeviceName of the
            // caller's original text instead of formatting it.
            Match matchXY = Regex.Match(checkData, "^(X|Y)([0-9A-F]{1,4})$");
            if (matchXY.Success)
            {
                // {0:X} prints the number as uppercase hex, matching the digit set the pattern
                // accepts.
                deviceInfo.StrDeviceFormat = matchXY.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchXY.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX;
                // StrDevice is taken from the caller's original text, re-spelled by the client
                // manager, rather than built from the format string.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchXY.Groups[1].Value + matchXY.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The arithmetic is on ordinary integers; only the printed form is hex. Example:
                // "X1F0" is 496, and with 32 points the end is 527, printed "X20F".
                int iDevXY = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)iDevXY)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iDevXY);
                // The formatted end goes back through the client manager, so it is spelled the
                // same way as StrDevice.
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // DX and DY with one to four hex digits, checked against DX_DY_MAX rather than the X/Y
            // limit. Low and High reject these names above, so only Mid mode reaches this branch.
            Match matchDxDy = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,4})$");
            if (matchDxDy.Success)
            {
                deviceInfo.StrDeviceFormat = matchDxDy.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchDxDy.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.DX_DY_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchDxDy.Groups[1].Value + matchDxDy.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "DX10" with 16 points gives 0x10 + 15 = 0x1F, so the end is "DX1F"
                // before it is re-spelled.
                int iDevDxDy = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)iDevDxDy)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iDevDxDy);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SB with up to seven hex digits. The largest value seven hex digits can give,
            // 0xFFFFFFF, still fits in an int, so the radix-16 parse cannot overflow.
            Match matchSB = Regex.Match(checkData, "^(SB)([0-9A-F]{1,7})$");
            if (matchSB.Success)
            {
                deviceInfo.StrDeviceFormat = matchSB.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSB.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSB.Groups[1].Value + matchSB.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SB7FF" with 2 points reaches 0x800, so the end reads "SB800".
                int iSBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)iSBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iSBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // B with up to seven hex digits. Anchoring keeps BL and SB names out, since BL has a
            // non-hex letter after B and SB does not start with B.
            Match matchB = Regex.Match(checkData, "^(B)([0-9A-F]{1,7})$");
            if (matchB.Success)
            {
                deviceInfo.StrDeviceFormat = matchB.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchB.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.B_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchB.Groups[1].Value + matchB.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "B0" with 256 points ends at 0xFF, shown as "BFF".
                int iBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)iBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // FX and FY take exactly one hex digit, so the start is 0 to 15. The whole range still
            // has to fit under FX_FY_MAX.
            Match matchFXFY = Regex.Match(checkData, "^(FX|FY)([0-9A-F]{1})$");
            if (matchFXFY.Success)
            {
                deviceInfo.StrDeviceFormat = matchFXFY.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchFXFY.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.FX_FY_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchFXFY.Groups[1].Value + matchFXFY.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.FX_FY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "FX0" with 16 points ends at 15, printed "FXF".
                int iFXFYDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.FX_FY_MAX < (long)iFXFYDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iFXFYDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Network form: BL, a station of up to three decimal digits, a backslash, then S with
            // up to five decimal digits. The doubled escape in the pattern matches the single
            // literal backslash that ConvertToDeviceName puts between station and device.
            Match matchBLS = Regex.Match(checkData, "^(BL)([0-9]{1,3})(\\\\)(S)([0-9]{1,5})$");
            if (matchBLS.Success)
            {
                // The station number is kept apart from IDeviceNo. It gets its own check against
                // BLS_INDEX_MIN and BLS_INDEX_MAX, while the count of points applies only to the S
                // number.
                int iBlIndexDev = Convert.ToInt32(matchBLS.Groups[2].Value, 10);
                string strBlsStationDegitFormat = matchBLS.Groups[1].Value + matchBLS.Groups[2].Value;
                string strBlsDeviceFormat = matchBLS.Groups[4].Value + "{0}";
                // Station and device are qualified separately. The station takes the @ prefix and
                // the extension-register qualifiers, the S part takes the device-register
                // qualifiers, and the two are then joined around the backslash.
                strBlsStationDegitFormat = AddStringQualification(strBlsStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strBlsDeviceFormat = AddStringQualification(strBlsDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strBlsStationDegitFormat + matchBLS.Groups[3].Value + strBlsDeviceFormat;
                // BNormalOnly is set for every network form, unlike the plain names above.
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchBLS.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.BLS_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                // The link part is the station letters, the station number and the backslash
                // together; the number part holds only the S side.
                deviceInfo.StrDevicePartsLink = matchBLS.Groups[1].Value + matchBLS.Groups[2].Value + matchBLS.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchBLS.Groups[4].Value + matchBLS.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.BLS_INDEX_MIN > (long)iBlIndexDev ||
                     (long)RCPUDeviceCheckerDefine.BLS_INDEX_MAX < (long)iBlIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "BL2\S10" with 5 points stays in station 2 and ends at S14, so
                // deviceEnd is "BL2\S14".
                int iBlsDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)iBlsDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iBlsDev);

                return true;
            }

            // J network form with a decimal station of up to three digits and X or Y with up to
            // four hex digits. Only the device part is hex; the station is parsed in base 10.
            Match matchJXPlastJYPlast = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(X|Y)([0-9A-F]{1,4})$");
            if (matchJXPlastJYPlast.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchJXPlastJYPlast.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJXPlastJYPlast.Groups[1].Value + matchJXPlastJYPlast.Groups[2].Value;
                string strJDeviceFormat = matchJXPlastJYPlast.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJXPlastJYPlast.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJXPlastJYPlast.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JX_JY_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJXPlastJYPlast.Groups[1].Value + matchJXPlastJYPlast.Groups[2].Value + matchJXPlastJYPlast.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJXPlastJYPlast.Groups[4].Value + matchJXPlastJYPlast.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                // The station must lie between JX_JY_INDEX_MIN and JX_JY_INDEX_MAX. A station
                // outside them fails even when the X/Y range fits.
                if ((long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\X10" with 16 points ends at 0x1F, giving "J1\X1F" before the end is
                // re-spelled.
                int iJXPlastJYPlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)iJXPlastJYPlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJXPlastJYPlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J with SB and up to three hex digits, one digit fewer than the J X/Y form; the
            // station is checked against the JSB limits.
            Match matchJSB = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(SB)([0-9A-F]{1,3})$");
            if (matchJSB.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchJSB.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJSB.Groups[1].Value + matchJSB.Groups[2].Value;
                string strJDeviceFormat = matchJSB.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJSB.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSB.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JSB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJSB.Groups[1].Value + matchJSB.Groups[2].Value + matchJSB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJSB.Groups[4].Value + matchJSB.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JSB_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSB_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J2\SB1F" with 1 point ends where it starts, so deviceEnd names the
                // same device.
                int iJSBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)iJSBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJSBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J with B and up to four hex digits. The J patterns differ in the letters after the
            // backslash, and anchoring keeps them from matching each other's names.
            Match matchJB = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(B)([0-9A-F]{1,4})$");
            if (matchJB.Success)
            {
                int iIndexDev = Convert.ToInt32(matchJB.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJB.Groups[1].Value + matchJB.Groups[2].Value;
                string strJDeviceFormat = matchJB.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJB.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJB.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JB_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJB.Groups[1].Value + matchJB.Groups[2].Value + matchJB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJB.Groups[4].Value + matchJB.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JB_INDEX_MIN > (long)iIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JB_INDEX_MAX < (long)iIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\BFF" with 2 points rolls over to 0x100, printed "J1\B100".
                int iJBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JB_MAX < (long)iJBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J with W and up to five hex digits. This is the first network form typed as a word;
            // the X/Y, SB and B station forms above are bits.
            Match matchJW = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,5})$");
            if (matchJW.Success)
            {
                int iIndexDev = Convert.ToInt32(matchJW.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJW.Groups[1].Value + matchJW.Groups[2].Value;
                string strJDeviceFormat = matchJW.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJW.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJW.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJW.Groups[1].Value + matchJW.Groups[2].Value + matchJW.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJW.Groups[4].Value + matchJW.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JW_INDEX_MIN > (long)iIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JW_INDEX_MAX < (long)iIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J3\W100" with 4 points ends at 0x103, printed "J3\W103".
                int iJWDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JW_MAX < (long)iJWDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJWDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J with SW and up to four hex digits, typed as a word. Both station and number are
            // checked against the JSW limits.
            Match matchJSW = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,4})$");
            if (matchJSW.Success)
            {
                int iIndexDev = Convert.ToInt32(matchJSW.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJSW.Groups[1].Value + matchJSW.Groups[2].Value;
                string strJDeviceFormat = matchJSW.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJSW.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSW.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JSW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJSW.Groups[1].Value + matchJSW.Groups[2].Value + matchJSW.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJSW.Groups[4].Value + matchJSW.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JSW_INDEX_MIN > (long)iIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSW_INDEX_MAX < (long)iIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JSW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\SW0" with 16 points ends at 0xF, printed "J1\SWF".
                int iJSWDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JSW_MAX < (long)iJSWDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJSWDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // D with up to eight decimal digits, the first plain word device. Branches from here
            // on mostly set Word or DWord instead of Bit.
            Match matchD = Regex.Match(checkData, "^(D)([0-9]{1,8})$");
            if (matchD.Success)
            {
                deviceInfo.StrDeviceFormat = matchD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.D_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchD.Groups[1].Value + matchD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.D_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "D100" with 10 points ends at "D109"; the end must also stay within
                // D_MAX.
                int iDDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.D_MAX < (long)iDDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iDDev);

                return true;
            }

            // R with up to five decimal digits. A longer R number matches neither this pattern nor
            // any later one, so it ends at the final false.
            Match matchR = Regex.Match(checkData, "^(R)([0-9]{1,5})$");
            if (matchR.Success)
            {
                deviceInfo.StrDeviceFormat = matchR.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchR.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.R_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchR.Groups[1].Value + matchR.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.R_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "R0" with 2 points ends at "R1".
                int iRDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.R_MAX < (long)iRDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iRDev);

                return true;
            }

            // TN, CN and STN with up to seven decimal digits, typed as words.
            Match matchTNCNSTN = Regex.Match(checkData, "^(TN|CN|STN)([0-9]{1,7})$");
            if (matchTNCNSTN.Success)
            {
                deviceInfo.StrDeviceFormat = matchTNCNSTN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchTNCNSTN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.TN_CN_STN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchTNCNSTN.Groups[1].Value + matchTNCNSTN.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.TN_CN_STN_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "CN10" with 5 points ends at "CN14".
                int iTNCNSTNDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.TN_CN_STN_MAX < (long)iTNCNSTNDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTNCNSTNDev);

                return true;
            }

            // T, C and ST with up to seven decimal digits, typed as words. Anchoring keeps names
            // such as TN, TS and STN out, because a digit must follow the letters directly.
            Match matchTCST = Regex.Match(checkData, "^(T|C|ST)([0-9]{1,7})$");
            if (matchTCST.Success)
            {
                deviceInfo.StrDeviceFormat = matchTCST.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchTCST.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.T_C_ST_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchTCST.Groups[1].Value + matchTCST.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.T_C_ST_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "ST0" with 100 points ends at "ST99".
                int iTCSTDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.T_C_ST_MAX < (long)iTCSTDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTCSTDev);

                return true;
            }

            // LTN and LSTN with up to seven decimal digits, typed as double words.
            Match matchLTNLSTN = Regex.Match(checkData, "^(LTN|LSTN)([0-9]{1,7})$");
            if (matchLTNLSTN.Success)
            {
                deviceInfo.StrDeviceFormat = matchLTNLSTN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLTNLSTN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LTN_LSTN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLTNLSTN.Groups[1].Value + matchLTNLSTN.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LTN_LSTN_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The count is of device numbers even for double-word devices, so the end is still
                // the start plus points minus one. Example: "LTN0" with 4 points ends at "LTN3".
                int iLTNLSTNDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LTN_LSTN_MAX < (long)iLTNLSTNDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLTNLSTNDev);

                return true;
            }

            // LCN with up to seven decimal digits, typed as a double word.
            Match matchLCN = Regex.Match(checkData, "^(LCN)([0-9]{1,7})$");
            if (matchLCN.Success)
            {
                deviceInfo.StrDeviceFormat = matchLCN.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLCN.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LCN_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLCN.Groups[1].Value + matchLCN.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LCN_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LCN20" with 2 points ends at "LCN21".
                int iLCNDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LCN_MAX < (long)iLCNDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLCNDev);

                return true;
            }

            // LT and LST with up to seven decimal digits, typed as double words. Names such as LTN
            // or LTS never match here, because a digit must follow the letters.
            Match matchLT = Regex.Match(checkData, "^(LT|LST)([0-9]{1,7})$");
            if (matchLT.Success)
            {
                deviceInfo.StrDeviceFormat = matchLT.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLT.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LT_LST_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLT.Groups[1].Value + matchLT.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LT_LST_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LST7" with 3 points ends at "LST9".
                int iLTDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LT_LST_MAX < (long)iLTDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLTDev);

                return true;
            }

            // LC with up to seven decimal digits, typed as a double word. LCN, LCS and LCC are
            // kept out by the same digit rule.
            Match matchLC = Regex.Match(checkData, "^(LC)([0-9]{1,7})$");
            if (matchLC.Success)
            {
                deviceInfo.StrDeviceFormat = matchLC.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLC.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LC_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLC.Groups[1].Value + matchLC.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LC_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LC0" with 1 point gives "LC0" as both start and end.
                int iLCDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LC_MAX < (long)iLCDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLCDev);

                return true;
            }

            // SD with up to five decimal digits, typed as a word.
            Match matchSD = Regex.Match(checkData, "^(SD)([0-9]{1,5})$");
            if (matchSD.Success)
            {
                deviceInfo.StrDeviceFormat = matchSD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchSD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSD.Groups[1].Value + matchSD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SD200" with 10 points ends at "SD209".
                int iSDDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SD_MAX < (long)iSDDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iSDDev);

                return true;
            }

            // W with up to seven hex digits, typed as a word. StrDevice and deviceEnd are
            // re-spelled through the manager, as in the other hex branches.
            Match matchW = Regex.Match(checkData, "^(W)([0-9A-F]{1,7})$");
            if (matchW.Success)
            {
                deviceInfo.StrDeviceFormat = matchW.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchW.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.W_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchW.Groups[1].Value + matchW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.W_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "W1FF" with 2 points ends at 0x200, printed "W200" before it is
                // re-spelled.
                int iWDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.W_MAX < (long)iWDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iWDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SW with up to seven hex digits, typed as a word and limited by SW_MAX.
            Match matchSW = Regex.Match(checkData, "^(SW)([0-9A-F]{1,7})$");
            if (matchSW.Success)
            {
                deviceInfo.StrDeviceFormat = matchSW.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSW.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSW.Groups[1].Value + matchSW.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SW10" with 32 points gives 0x10 + 31 = 0x2F, so the end is "SW2F".
                int iSWDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SW_MAX < (long)iSWDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iSWDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Z register with one or two decimal digits. High mode rejects these names above, so
            // this branch serves only Low and Mid.
            Match matchZ = Regex.Match(checkData, "^(Z)([0-9]{1,2})$");
            if (matchZ.Success)
            {
                deviceInfo.StrDeviceFormat = matchZ.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchZ.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.Z_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchZ.Groups[1].Value + matchZ.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.Z_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "Z0" with 3 points ends at "Z2"; a range running past Z_MAX fails.
                int iZDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.Z_MAX < (long)iZDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iZDev);

                return true;
            }

            // LZ register with one or two digits, typed as a double word. Like Z, it cannot be
            // reached in High mode.
            Match matchLZ = Regex.Match(checkData, "^(LZ)([0-9]{1,2})$");
            if (matchLZ.Success)
            {
                deviceInfo.StrDeviceFormat = matchLZ.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchLZ.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.LZ_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchLZ.Groups[1].Value + matchLZ.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.LZ_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "LZ1" with 2 points ends at "LZ2".
                int iLZDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.LZ_MAX < (long)iLZDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iLZDev);

                return true;
            }

            // FD takes one digit from 0 to 4, so the start is never above 4. The count of points
            // can still push the end past FD_MAX.
            Match matchFD = Regex.Match(checkData, "^(FD)([0-4]{1})$");
            if (matchFD.Success)
            {
                deviceInfo.StrDeviceFormat = matchFD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchFD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.FD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchFD.Groups[1].Value + matchFD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.FD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "FD0" with 5 points ends at "FD4"; with 6 points the end is 5 and must
                // be within FD_MAX.
                int iFDDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.FD_MAX < (long)iFDDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iFDDev);

                return true;
            }

            // ZR with up to eight decimal digits, typed as a word.
            Match matchZR = Regex.Match(checkData, "^(ZR)([0-9]{1,8})$");
            if (matchZR.Success)
            {
                deviceInfo.StrDeviceFormat = matchZR.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchZR.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.ZR_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchZR.Groups[1].Value + matchZR.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.ZR_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "ZR100000" with 50 points ends at "ZR100049".
                int iZRDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.ZR_MAX < (long)iZRDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iZRDev);

                return true;
            }

            // U network form with a one- or two-digit hex station and G with up to nine decimal
            // digits. This branch must stay ahead of the next one, which accepts one to three
            // station digits. Stations of one or two digits stop here and use the UG limits, so
            // only three-digit stations go on.
            Match matchUGlast = Regex.Match(checkData, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})$");
            if (matchUGlast.Success)
            {
                // The station is parsed as hex even though the G number is decimal. Example:
                // station "1F" is 31, which is then checked against UG_INDEX_MIN and UG_INDEX_MAX.
                int iUGAndUlastIndexDev = Convert.ToInt32(matchUGlast.Groups[2].Value, 16);
                string strUgUlastStationDegitFormat = matchUGlast.Groups[1].Value + matchUGlast.Groups[2].Value;
                string strUgUlastDeviceFormat = matchUGlast.Groups[4].Value + "{0}";
                strUgUlastStationDegitFormat = AddStringQualification(strUgUlastStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgUlastDeviceFormat = AddStringQualification(strUgUlastDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgUlastStationDegitFormat + matchUGlast.Groups[3].Value + strUgUlastDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchUGlast.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.UG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchUGlast.Groups[1].Value + matchUGlast.Groups[2].Value + matchUGlast.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchUGlast.Groups[4].Value + matchUGlast.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.UG_INDEX_MIN > (long)iUGAndUlastIndexDev ||
                     (long)RCPUDeviceCheckerDefine.UG_INDEX_MAX < (long)iUGAndUlastIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.UG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "U1\G100" with 10 points ends at G109, giving "U1\G109" after it is
                // re-spelled.
                int iUGAndUlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.UG_MAX < (long)iUGAndUlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iUGAndUlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Same U station and G form with one to three hex station digits. The previous pattern
            // already takes one and two digits, so in practice only three-digit stations reach
            // here, checked against the U3EG limits.
            Match matchU3EglastCPU = Regex.Match(checkData, "^(U)([0-9A-F]{1,3})(\\\\)(G)([0-9]{1,9})$");
            if (matchU3EglastCPU.Success)
            {
                int iUGAndUlastIndexDev = Convert.ToInt32(matchU3EglastCPU.Groups[2].Value, 16);
                string strUgUlastStationDegitFormat = matchU3EglastCPU.Groups[1].Value + matchU3EglastCPU.Groups[2].Value;
                string strUgUlastDeviceFormat = matchU3EglastCPU.Groups[4].Value + "{0}";
                strUgUlastStationDegitFormat = AddStringQualification(strUgUlastStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgUlastDeviceFormat = AddStringQualification(strUgUlastDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgUlastStationDegitFormat + matchU3EglastCPU.Groups[3].Value + strUgUlastDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3EglastCPU.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.U3EG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchU3EglastCPU.Groups[1].Value + matchU3EglastCPU.Groups[2].Value + matchU3EglastCPU.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3EglastCPU.Groups[4].Value + matchU3EglastCPU.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.U3EG_INDEX_MIN > (long)iUGAndUlastIndexDev ||
                     (long)RCPUDeviceCheckerDefine.U3EG_INDEX_MAX < (long)iUGAndUlastIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.U3EG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: station "3E0" is 992 in hex; with "G10" and 5 points the end is G14.
                int iUGAndUlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.U3EG_MAX < (long)iUGAndUlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iUGAndUlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // U with HG instead of G and a station of one to three hex digits. No earlier pattern
            // handles HG, so short stations also land here and use the U3EHG limits.
            Match matchU3Ehglast = Regex.Match(checkData, "^(U)([0-9A-F]{1,3})(\\\\)(HG)([0-9]{1,9})$");
            if (matchU3Ehglast.Success)
            {
                int iUGAndUlastIndexDev = Convert.ToInt32(matchU3Ehglast.Groups[2].Value, 16);
                string strUgUlastStationDegitFormat = matchU3Ehglast.Groups[1].Value + matchU3Ehglast.Groups[2].Value;
                string strUgUlastDeviceFormat = matchU3Ehglast.Groups[4].Value + "{0}";
                strUgUlastStationDegitFormat = AddStringQualification(strUgUlastStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgUlastDeviceFormat = AddStringQualification(strUgUlastDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgUlastStationDegitFormat + matchU3Ehglast.Groups[3].Value + strUgUlastDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3Ehglast.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.U3EHG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchU3Ehglast.Groups[1].Value + matchU3Ehglast.Groups[2].Value + matchU3Ehglast.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3Ehglast.Groups[4].Value + matchU3Ehglast.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.U3EHG_INDEX_MIN > (long)iUGAndUlastIndexDev ||
                     (long)RCPUDeviceCheckerDefine.U3EHG_INDEX_MAX < (long)iUGAndUlastIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.U3EHG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "U3E1\HG0" with 64 points ends at HG63.
                int iUGAndUlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.U3EHG_MAX < (long)iUGAndUlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iUGAndUlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // RD with up to seven decimal digits, typed as a word.
            Match matchRD = Regex.Match(checkData, "^(RD)([0-9]{1,7})$");
            if (matchRD.Success)
            {
                deviceInfo.StrDeviceFormat = matchRD.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchRD.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.RD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchRD.Groups[1].Value + matchRD.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.RD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "RD0" with 16 points ends at "RD15".
                int iRDDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.RD_MAX < (long)iRDDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iRDDev);

                return true;
            }

            // Digit-specified form: K1 to K4, then L, F or V with up to five decimal digits. These
            // names come from AppendDigit putting a K prefix on the device, which is why High mode
            // never reaches any K branch.
            Match matchKLVF = Regex.Match(checkData, "^(K)([1-4])(L|F|V)([0-9]{1,5})$");
            if (matchKLVF.Success)
            {
                // The K digit is kept as an integer and written back with ToString, so the format
                // repeats it. IDeviceDegit becomes four times that digit; K3 gives 12.
                int iLVFIndexDevice = Convert.ToInt32(matchKLVF.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKLVF.Groups[1].Value + iLVFIndexDevice.ToString() + matchKLVF.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // BDeviceDegit is set only in the K branches and marks the name as
                // digit-specified.
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKLVF.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.L_F_V_MAX;
                deviceInfo.IDeviceMax = 32767;
                deviceInfo.IDeviceDegit = iLVFIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKLVF.Groups[1].Value + matchKLVF.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKLVF.Groups[3].Value + matchKLVF.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                // These checks read IDeviceMax rather than a define, so they apply 32767, the last
                // value assigned above.
                if ((long)deviceInfo.IDeviceMax < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The point count is added to the device number as it is, without scaling by the K
                // digit. Example: "K4L0" with 2 points ends at "K4L1".
                int iKLVFDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)deviceInfo.IDeviceMax < (long)iKLVFDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKLVFDev);

                return true;
            }

            // K5 to K8 with L, F or V. Unlike the K1 to K4 branch, this one checks against
            // L_F_V_MAX itself.
            Match matchKLVFK = Regex.Match(checkData, "^(K)([5-8])(L|F|V)([0-9]{1,5})$");
            if (matchKLVFK.Success)
            {
                int iLVFIndexDevice = Convert.ToInt32(matchKLVFK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKLVFK.Groups[1].Value + iLVFIndexDevice.ToString() + matchKLVFK.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKLVFK.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.L_F_V_MAX;
                deviceInfo.IDeviceDegit = iLVFIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKLVFK.Groups[1].Value + matchKLVFK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKLVFK.Groups[3].Value + matchKLVFK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.L_F_V_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K8F10" with 4 points ends at "K8F13", with IDeviceDegit 32.
                int iKLVFKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.L_F_V_MAX < (long)iKLVFKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKLVFKDev);

                return true;
            }

            // K1 to K4 with SM and up to five decimal digits, typed as a word; IDeviceDegit is the
            // K digit times four.
            Match matchKSM = Regex.Match(checkData, "^(K)([1-4])(SM)([0-9]{1,5})$");
            if (matchKSM.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKSM.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKSM.Groups[1].Value + iIndexDevice.ToString() + matchKSM.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKSM.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SM_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKSM.Groups[1].Value + matchKSM.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKSM.Groups[3].Value + matchKSM.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K2SM10" with 3 points ends at "K2SM12", with IDeviceDegit 8.
                int iKSMDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)iKSMDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKSMDev);

                return true;
            }

            // K5 to K8 with SM, with the same limits and layout as the K1 to K4 branch.
            Match matchKSMK = Regex.Match(checkData, "^(K)([5-8])(SM)([0-9]{1,5})$");
            if (matchKSMK.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKSMK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKSMK.Groups[1].Value + iIndexDevice.ToString() + matchKSMK.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKSMK.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SM_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKSMK.Groups[1].Value + matchKSMK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKSMK.Groups[3].Value + matchKSMK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K5SM0" with 1 point gives the same name as start and end.
                int iKSMKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SM_MAX < (long)iKSMKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKSMKDev);

                return true;
            }

            // K1 to K4 with M and up to nine decimal digits, limited by M_MAX.
            Match matchKM = Regex.Match(checkData, "^(K)([1-4])(M)([0-9]{1,9})$");
            if (matchKM.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKM.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKM.Groups[1].Value + iIndexDevice.ToString() + matchKM.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKM.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.M_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKM.Groups[1].Value + matchKM.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKM.Groups[3].Value + matchKM.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K4M100" with 5 points ends at "K4M104"; IDeviceDegit is 16.
                int iKMDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)iKMDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKMDev);

                return true;
            }

            // K5 to K8 with M; K8 gives IDeviceDegit 32.
            Match matchKMK = Regex.Match(checkData, "^(K)([5-8])(M)([0-9]{1,9})$");
            if (matchKMK.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKMK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKMK.Groups[1].Value + iIndexDevice.ToString() + matchKMK.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKMK.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.M_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKMK.Groups[1].Value + matchKMK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKMK.Groups[3].Value + matchKMK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K8M0" with 2 points ends at "K8M1".
                int iKMKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.M_MAX < (long)iKMKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKMKDev);

                return true;
            }

            // K1 to K4 with SB and up to seven hex digits. The device number is parsed as hex and
            // the K digit as decimal.
            Match matchKSB = Regex.Match(checkData, "^(K)([1-4])(SB)([0-9A-F]{1,7})$");
            if (matchKSB.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKSB.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKSB.Groups[1].Value + iIndexDevice.ToString() + matchKSB.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKSB.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SB_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKSB.Groups[1].Value + matchKSB.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKSB.Groups[3].Value + matchKSB.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K1SBF" with 2 points ends at 0x10, printed "K1SB10" and then
                // re-spelled.
                int iKSBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)iKSBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKSBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5 to K8 with SB, limited by SB_MAX like the K1 to K4 form.
            Match matchKSBK = Regex.Match(checkData, "^(K)([5-8])(SB)([0-9A-F]{1,7})$");
            if (matchKSBK.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKSBK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKSBK.Groups[1].Value + iIndexDevice.ToString() + matchKSBK.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKSBK.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SB_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKSBK.Groups[1].Value + matchKSBK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKSBK.Groups[3].Value + matchKSBK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K8SB100" with 256 points ends at 0x1FF, printed "K8SB1FF".
                int iKSBKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.SB_MAX < (long)iKSBKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKSBKDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K1 to K4 with X or Y and up to four hex digits, limited by X_Y_DX_DY_MAX.
            Match matchKXY = Regex.Match(checkData, "^(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
            if (matchKXY.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKXY.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKXY.Groups[1].Value + iIndexDevice.ToString() + matchKXY.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKXY.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKXY.Groups[1].Value + matchKXY.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKXY.Groups[3].Value + matchKXY.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K2X10" with 3 points ends at 0x12, printed "K2X12" and then
                // re-spelled.
                int iKXYDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)iKXYDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKXYDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5 to K8 with X or Y, using the same limit as the K1 to K4 form.
            Match matchKXlastKXYlast = Regex.Match(checkData, "^(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
            if (matchKXlastKXYlast.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKXlastKXYlast.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKXlastKXYlast.Groups[1].Value + iIndexDevice.ToString() + matchKXlastKXYlast.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKXlastKXYlast.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 12287;
                // IDeviceMax ends as X_Y_DX_DY_MAX, the same constant the two range checks below
                // compare against.
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKXlastKXYlast.Groups[1].Value + matchKXlastKXYlast.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKXlastKXYlast.Groups[3].Value + matchKXlastKXYlast.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K5Y20" with 8 points ends at 0x27, printed "K5Y27".
                int iKXlastKXYlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.X_Y_DX_DY_MAX < (long)iKXlastKXYlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKXlastKXYlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K1 to K4 with B and up to seven hex digits, limited by B_MAX.
            Match matchKB = Regex.Match(checkData, "^(K)([1-4])(B)([0-9A-F]{1,7})$");
            if (matchKB.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKB.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKB.Groups[1].Value + iIndexDevice.ToString() + matchKB.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKB.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.B_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKB.Groups[1].Value + matchKB.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKB.Groups[3].Value + matchKB.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K3B7F" with 2 points ends at 0x80, printed "K3B80".
                int iKBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)iKBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5 to K8 with B.
            Match matchKBK = Regex.Match(checkData, "^(K)([5-8])(B)([0-9A-F]{1,7})$");
            if (matchKBK.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKBK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKBK.Groups[1].Value + iIndexDevice.ToString() + matchKBK.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKBK.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.B_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKBK.Groups[1].Value + matchKBK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKBK.Groups[3].Value + matchKBK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K6B0" with 1 point gives the same name as start and end.
                int iKBKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.B_MAX < (long)iKBKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKBKDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Digit form inside a BL network name: station, backslash, K1 to K4, then S with up to
            // five decimal digits. The K part belongs to the device side of the format, after the
            // backslash.
            Match matchKBLS = Regex.Match(checkData, "^(BL)([0-9]{1,3})(\\\\)(K)([1-4])(S)([0-9]{1,5})$");
            if (matchKBLS.Success)
            {
                // Two numbers are parsed separately: the BL station for its own range check, and
                // the K digit for IDeviceDegit.
                int iBlIndexDev = Convert.ToInt32(matchKBLS.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKBLS.Groups[5].Value, 10);
                string strBlsStationDegitFormat = matchKBLS.Groups[1].Value + matchKBLS.Groups[2].Value;
                string strBlsDeviceFormat = matchKBLS.Groups[4].Value + matchKBLS.Groups[5].Value + matchKBLS.Groups[6].Value + "{0}";
                strBlsStationDegitFormat = AddStringQualification(strBlsStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strBlsDeviceFormat = AddStringQualification(strBlsDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strBlsStationDegitFormat + matchKBLS.Groups[3].Value + strBlsDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKBLS.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.BLS_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = matchKBLS.Groups[1].Value + matchKBLS.Groups[2].Value + matchKBLS.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKBLS.Groups[4].Value + matchKBLS.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKBLS.Groups[6].Value + matchKBLS.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.BLS_INDEX_MIN > (long)iBlIndexDev ||
                     (long)RCPUDeviceCheckerDefine.BLS_INDEX_MAX < (long)iBlIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "BL1\K4S0" with 8 points ends at S7, printed "BL1\K4S7".
                int iBlsDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)iBlsDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iBlsDev);

                return true;
            }

            // BL network form with K5 to K8 and S; the station and S number use the BLS limits.
            Match matchKBLSK = Regex.Match(checkData, "^(BL)([0-9]{1,3})(\\\\)(K)([5-8])(S)([0-9]{1,5})$");
            if (matchKBLSK.Success)
            {
                int iBlIndexDev = Convert.ToInt32(matchKBLSK.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKBLSK.Groups[5].Value, 10);
                string strBlsStationDegitFormat = matchKBLSK.Groups[1].Value + matchKBLSK.Groups[2].Value;
                string strBlsDeviceFormat = matchKBLSK.Groups[4].Value + matchKBLSK.Groups[5].Value + matchKBLSK.Groups[6].Value + "{0}";
                strBlsStationDegitFormat = AddStringQualification(strBlsStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strBlsDeviceFormat = AddStringQualification(strBlsDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strBlsStationDegitFormat + matchKBLSK.Groups[3].Value + strBlsDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchKBLSK.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.BLS_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = matchKBLSK.Groups[1].Value + matchKBLSK.Groups[2].Value + matchKBLSK.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKBLSK.Groups[4].Value + matchKBLSK.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKBLSK.Groups[6].Value + matchKBLSK.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.BLS_INDEX_MIN > (long)iBlIndexDev ||
                     (long)RCPUDeviceCheckerDefine.BLS_INDEX_MAX < (long)iBlIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "BL3\K5S20" with 2 points ends at "BL3\K5S21".
                int iBlsDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.BLS_MAX < (long)iBlsDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iBlsDev);

                return true;
            }

            // J network form with K1 to K4 and X or Y. The device number is hex and the station is
            // decimal.
            Match matchKJXPlastKJYPlast = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
            if (matchKJXPlastKJYPlast.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJXPlastKJYPlast.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJXPlastKJYPlast.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJXPlastKJYPlast.Groups[1].Value + matchKJXPlastKJYPlast.Groups[2].Value;
                string strJDeviceFormat = matchKJXPlastKJYPlast.Groups[4].Value + matchKJXPlastKJYPlast.Groups[5].Value + matchKJXPlastKJYPlast.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJXPlastKJYPlast.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJXPlastKJYPlast.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JX_JY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJXPlastKJYPlast.Groups[1].Value + matchKJXPlastKJYPlast.Groups[2].Value + matchKJXPlastKJYPlast.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJXPlastKJYPlast.Groups[4].Value + matchKJXPlastKJYPlast.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJXPlastKJYPlast.Groups[6].Value + matchKJXPlastKJYPlast.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\K2X0" with 16 points ends at 0xF, printed "J1\K2XF".
                int iKJXPlastKJYPlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)iKJXPlastKJYPlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJXPlastKJYPlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J network form with K5 to K8 and X or Y.
            Match matchKJXPlastKJYPlastK = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
            if (matchKJXPlastKJYPlastK.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJXPlastKJYPlastK.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJXPlastKJYPlastK.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJXPlastKJYPlastK.Groups[1].Value + matchKJXPlastKJYPlastK.Groups[2].Value;
                string strJDeviceFormat = matchKJXPlastKJYPlastK.Groups[4].Value + matchKJXPlastKJYPlastK.Groups[5].Value + matchKJXPlastKJYPlastK.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJXPlastKJYPlastK.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJXPlastKJYPlastK.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JX_JY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJXPlastKJYPlastK.Groups[1].Value + matchKJXPlastKJYPlastK.Groups[2].Value + matchKJXPlastKJYPlastK.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJXPlastKJYPlastK.Groups[4].Value + matchKJXPlastKJYPlastK.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJXPlastKJYPlastK.Groups[6].Value + matchKJXPlastKJYPlastK.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JX_JY_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J2\K8Y100" with 2 points ends at "J2\K8Y101".
                int iKJXPlastKJYPlastDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JX_JY_MAX < (long)iKJXPlastKJYPlastDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJXPlastKJYPlastDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J network form with K1 to K4 and SB with up to three hex digits, limited by JSB_MAX.
            Match matchKJSB = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(SB)([0-9A-F]{1,3})$");
            if (matchKJSB.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJSB.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJSB.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJSB.Groups[1].Value + matchKJSB.Groups[2].Value;
                string strJDeviceFormat = matchKJSB.Groups[4].Value + matchKJSB.Groups[5].Value + matchKJSB.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJSB.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJSB.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JSB_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJSB.Groups[1].Value + matchKJSB.Groups[2].Value + matchKJSB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJSB.Groups[4].Value + matchKJSB.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJSB.Groups[6].Value + matchKJSB.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JSB_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSB_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\K1SBA" with 6 points gives 0xA + 5 = 0xF, printed "J1\K1SBF".
                int iKJSBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)iKJSBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJSBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J network form with K5 to K8 and SB.
            Match matchKJSBK = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(SB)([0-9A-F]{1,3})$");
            if (matchKJSBK.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJSBK.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJSBK.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJSBK.Groups[1].Value + matchKJSBK.Groups[2].Value;
                string strJDeviceFormat = matchKJSBK.Groups[4].Value + matchKJSBK.Groups[5].Value + matchKJSBK.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJSBK.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJSBK.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JSB_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJSBK.Groups[1].Value + matchKJSBK.Groups[2].Value + matchKJSBK.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJSBK.Groups[4].Value + matchKJSBK.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJSBK.Groups[6].Value + matchKJSBK.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JSB_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSB_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\K5SB10" with 16 points ends at 0x1F.
                int iKJSBKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JSB_MAX < (long)iKJSBKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJSBKDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J network form with K1 to K4 and B with up to four hex digits, limited by JB_MAX.
            Match matchKJB = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([1-4])(B)([0-9A-F]{1,4})$");
            if (matchKJB.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJB.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJB.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJB.Groups[1].Value + matchKJB.Groups[2].Value;
                string strJDeviceFormat = matchKJB.Groups[4].Value + matchKJB.Groups[5].Value + matchKJB.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJB.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJB.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JB_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJB.Groups[1].Value + matchKJB.Groups[2].Value + matchKJB.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJB.Groups[4].Value + matchKJB.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJB.Groups[6].Value + matchKJB.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JB_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JB_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JB_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J4\K3B7F" with 2 points ends at 0x80, printed "J4\K3B80".
                int iKJBDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.JB_MAX < (long)iKJBDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJBDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J network form with K5 to K8 and B.
            Match matchKJBK = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(K)([5-8])(B)([0-9A-F]{1,4})$");
            if (matchKJBK.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchKJBK.Groups[2].Value, 10);
                int iIndexDevice = Convert.ToInt32(matchKJBK.Groups[5].Value, 10);
                string strJStationDegitFormat = matchKJBK.Groups[1].Value + matchKJBK.Groups[2].Value;
                string strJDeviceFormat = matchKJBK.Groups[4].Value + matchKJBK.Groups[5].Value + matchKJBK.Groups[6].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchKJBK.Groups[3].Value + strJDeviceFormat;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKJBK.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JB_MAX;
                deviceInfo.IDeviceMax = 32767;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchKJBK.Groups[1].Value + matchKJBK.Groups[2].Value + matchKJBK.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = matchKJBK.Groups[4].Value + matchKJBK.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = matchKJBK.Groups[6].Value + matchKJBK.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.JSB_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSB_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                // These checks read IDeviceMax, which the second assignment above leaves at 32767.
                if ((long)deviceInfo.IDeviceMax < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\K6B0" with 32768 points ends at 32767, printed "J1\K6B7FFF", the
                // highest end these checks allow.
                int iKJBKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)deviceInfo.IDeviceMax < (long)iKJBKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKJBKDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K1 to K4 with DX or DY and one to three hex digits. Low mode reaches this branch,
            // because its anchored DX/DY exclusion does not match a K prefix. High rejects every K
            // form.
            Match matchKDXDY = Regex.Match(checkData, "^(K)([1-4])(DX|DY)([0-9A-F]{1,3})$");
            if (matchKDXDY.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKDXDY.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKDXDY.Groups[1].Value + iIndexDevice.ToString() + matchKDXDY.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDY.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.DX_DY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKDXDY.Groups[1].Value + matchKDXDY.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKDXDY.Groups[3].Value + matchKDXDY.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K1DX1F" with 1 point gives the same name as start and end.
                int iKDxDyDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)iKDxDyDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKDxDyDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5 to K8 with DX or DY, limited by DX_DY_MAX.
            Match matchKDXDYK = Regex.Match(checkData, "^(K)([5-8])(DX|DY)([0-9A-F]{1,3})$");
            if (matchKDXDYK.Success)
            {
                int iIndexDevice = Convert.ToInt32(matchKDXDYK.Groups[2].Value, 10);
                deviceInfo.StrDeviceFormat = matchKDXDYK.Groups[1].Value + iIndexDevice.ToString() + matchKDXDYK.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchKDXDYK.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.DX_DY_MAX;
                deviceInfo.IDeviceDegit = iIndexDevice * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = matchKDXDYK.Groups[1].Value + matchKDXDYK.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = matchKDXDYK.Groups[3].Value + matchKDXDYK.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "K7DY0" with 3 points ends at "K7DY2".
                int iKDxDyKDev = deviceInfo.IDeviceNo + points - 1;

                if ((long)RCPUDeviceCheckerDefine.DX_DY_MAX < (long)iKDxDyKDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iKDxDyKDev);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Bit of a word: D with up to eight decimal digits, a dot and one hex bit digit. From
            // here on the format has two slots, the word number {0} and the bit {1:X}, and
            // BBitExpression is set.
            Match matchDDot = Regex.Match(checkData, "^(D)([0-9]{1,8})(\\.)([0-9A-F])$");
            if (matchDDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchDDot.Groups[1].Value + "{0}" + matchDDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchDDot.Groups[2].Value, 10);
                // The bit digit is always parsed as hex, so A to F mean bits 10 to 15.
                deviceInfo.IDeviceBit = Convert.ToInt32(matchDDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.D_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchDDot.Groups[1].Value + matchDDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchDDot.Groups[3].Value + matchDDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.D_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // A bit range spills into later words: the bit offset plus points minus one is
                // split into whole words added to the word number and a remaining bit. Example:
                // "D100.E" with 5 points gives 14 + 4 = 18, so word 101 and bit 2, printed
                // "D101.2".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iDDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                // Only the carried word number is checked. The bit always lands in 0 to 15 because
                // of the modulo.
                if ((long)RCPUDeviceCheckerDefine.D_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iDDotBit);

                return true;
            }

            // R word with a bit, with up to five decimal digits for the word.
            Match matchRDot = Regex.Match(checkData, "^(R)([0-9]{1,5})(\\.)([0-9A-F])$");
            if (matchRDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchRDot.Groups[1].Value + "{0}" + matchRDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchRDot.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchRDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.R_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchRDot.Groups[1].Value + matchRDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchRDot.Groups[3].Value + matchRDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.R_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "R0.F" with 2 points gives 15 + 1 = 16, so word 1 and bit 0, printed
                // "R1.0". With 1 point the end stays "R0.F".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iRDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.R_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iRDotBit);

                return true;
            }

            // SD word with a bit, with up to five decimal digits for the word.
            Match matchSDDot = Regex.Match(checkData, "^(SD)([0-9]{1,5})(\\.)([0-9A-F])$");
            if (matchSDDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchSDDot.Groups[1].Value + "{0}" + matchSDDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchSDDot.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchSDDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSDDot.Groups[1].Value + matchSDDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchSDDot.Groups[3].Value + matchSDDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.SD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SD10.0" with 16 points gives bit 15 and no carry, printed "SD10.F".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iSDDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.SD_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iSDDotBit);

                return true;
            }

            // W word with a bit, with up to six hex digits for the word, one fewer than the plain
            // W branch. Word and bit are both printed in hex.
            Match matchWDot = Regex.Match(checkData, "^(W)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
            if (matchWDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchWDot.Groups[1].Value + "{0:X}" + matchWDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchWDot.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchWDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 10117631;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchWDot.Groups[1].Value + matchWDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchWDot.Groups[3].Value + matchWDot.Groups[4].Value;

                // Both checks here compare against IDeviceMax as it is set above.
                if ((long)deviceInfo.IDeviceMax < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "W1A.3" with 20 points gives 3 + 19 = 22, so word 0x1A + 1 = 0x1B and
                // bit 6, printed "W1B.6" before it is re-spelled.
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iWDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)deviceInfo.IDeviceMax < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iWDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SW word with a bit, with up to six hex digits for the word, limited by SW_MAX.
            Match matchSWDot = Regex.Match(checkData, "^(SW)([0-9A-F]{1,6})(\\.)([0-9A-F])$");
            if (matchSWDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchSWDot.Groups[1].Value + "{0:X}" + matchSWDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchSWDot.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchSWDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.SW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchSWDot.Groups[1].Value + matchSWDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchSWDot.Groups[3].Value + matchSWDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.SW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "SW2.F" with 17 points gives 15 + 16 = 31, so word 3 and bit 15,
                // printed "SW3.F".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iSWDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.SW_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iSWDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // ZR word with a bit, with up to eight decimal digits for the word.
            Match matchZRDot = Regex.Match(checkData, "^(ZR)([0-9]{1,8})(\\.)([0-9A-F])$");
            if (matchZRDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchZRDot.Groups[1].Value + "{0}" + matchZRDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchZRDot.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchZRDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.ZR_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchZRDot.Groups[1].Value + matchZRDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchZRDot.Groups[3].Value + matchZRDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.ZR_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "ZR1000.8" with 8 points gives 8 + 7 = 15, no carry, printed
                // "ZR1000.F".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iZRDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.ZR_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iZRDotBit);

                return true;
            }

            // FD with a bit: word digit 0 to 4 and bit 0 to F. A range that carries past FD_MAX
            // fails.
            Match matchFDDot = Regex.Match(checkData, "^(FD)([0-4]{1})(\\.)([0-9A-F])$");
            if (matchFDDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchFDDot.Groups[1].Value + "{0}" + matchFDDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchFDDot.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchFDDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.FD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchFDDot.Groups[1].Value + matchFDDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchFDDot.Groups[3].Value + matchFDDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.FD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "FD4.F" with 2 points gives 16, so word 5 and bit 0, which must be
                // within FD_MAX.
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iFDDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.FD_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iFDDotBit);

                return true;
            }

            // Bit form of the U station and G word, with a one- or two-digit hex station. The dot
            // and a hex bit slot go after the G number, not after the station.
            Match matchUG = Regex.Match(checkData, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
            if (matchUG.Success)
            {
                int iUGIndexDev = Convert.ToInt32(matchUG.Groups[2].Value, 16);
                string strUgStationDegitFormat = matchUG.Groups[1].Value + matchUG.Groups[2].Value;
                string strUgDeviceFormat = matchUG.Groups[4].Value + "{0}";
                strUgStationDegitFormat = AddStringQualification(strUgStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgDeviceFormat = AddStringQualification(strUgDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgStationDegitFormat + matchUG.Groups[3].Value + strUgDeviceFormat + matchUG.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchUG.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchUG.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.UG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchUG.Groups[1].Value + matchUG.Groups[2].Value + matchUG.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchUG.Groups[4].Value + matchUG.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchUG.Groups[6].Value + matchUG.Groups[7].Value;

                if ((long)RCPUDeviceCheckerDefine.UG_INDEX_MIN > (long)iUGIndexDev ||
                     (long)RCPUDeviceCheckerDefine.UG_INDEX_MAX < (long)iUGIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.UG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "U1\G100.F" with 3 points gives 15 + 2 = 17, so G101 and bit 1, printed
                // "U1\G101.1".
                int iUGDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iUGDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.UG_MAX < (long)iUGDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iUGDev, iUGDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Same bit form with exactly three hex station digits. Unlike the word-only U3EG
            // pattern, it cannot overlap the one- and two-digit pattern above. It is checked
            // against the U3EG limits.
            Match matchU3EgCPU = Regex.Match(checkData, "^(U)([0-9A-F]{3})(\\\\)(G)([0-9]{1,9})(\\.)([0-9A-F])$");
            if (matchU3EgCPU.Success)
            {
                int iUGIndexDev = Convert.ToInt32(matchU3EgCPU.Groups[2].Value, 16);
                string strUgStationDegitFormat = matchU3EgCPU.Groups[1].Value + matchU3EgCPU.Groups[2].Value;
                string strUgDeviceFormat = matchU3EgCPU.Groups[4].Value + "{0}";
                strUgStationDegitFormat = AddStringQualification(strUgStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgDeviceFormat = AddStringQualification(strUgDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgStationDegitFormat + matchU3EgCPU.Groups[3].Value + strUgDeviceFormat + matchU3EgCPU.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3EgCPU.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchU3EgCPU.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.U3EG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchU3EgCPU.Groups[1].Value + matchU3EgCPU.Groups[2].Value + matchU3EgCPU.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3EgCPU.Groups[4].Value + matchU3EgCPU.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchU3EgCPU.Groups[6].Value + matchU3EgCPU.Groups[7].Value;

                if ((long)RCPUDeviceCheckerDefine.U3EG_INDEX_MIN > (long)iUGIndexDev ||
                     (long)RCPUDeviceCheckerDefine.U3EG_INDEX_MAX < (long)iUGIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.U3EG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "U3E0\G0.0" with 33 points gives 32, so G2 and bit 0.
                int iU3EgCPUDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iU3EgCPUDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.U3EG_MAX < (long)iU3EgCPUDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iU3EgCPUDev, iU3EgCPUDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // HG bit form with exactly three hex station digits. A one- or two-digit station with
            // HG and a bit matches no pattern and ends at the final false.
            Match matchU3EhgCPU = Regex.Match(checkData, "^(U)([0-9A-F]{3})(\\\\)(HG)([0-9]{1,9})(\\.)([0-9A-F])$");
            if (matchU3EhgCPU.Success)
            {
                int iUGIndexDev = Convert.ToInt32(matchU3EhgCPU.Groups[2].Value, 16);
                string strUgStationDegitFormat = matchU3EhgCPU.Groups[1].Value + matchU3EhgCPU.Groups[2].Value;
                string strUgDeviceFormat = matchU3EhgCPU.Groups[4].Value + "{0}";
                strUgStationDegitFormat = AddStringQualification(strUgStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strUgDeviceFormat = AddStringQualification(strUgDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strUgStationDegitFormat + matchU3EhgCPU.Groups[3].Value + strUgDeviceFormat + matchU3EhgCPU.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchU3EhgCPU.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchU3EhgCPU.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.U3EHG_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchU3EhgCPU.Groups[1].Value + matchU3EhgCPU.Groups[2].Value + matchU3EhgCPU.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchU3EhgCPU.Groups[4].Value + matchU3EhgCPU.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchU3EhgCPU.Groups[6].Value + matchU3EhgCPU.Groups[7].Value;

                if ((long)RCPUDeviceCheckerDefine.U3EHG_INDEX_MIN > (long)iUGIndexDev ||
                     (long)RCPUDeviceCheckerDefine.U3EHG_INDEX_MAX < (long)iUGIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.U3EHG_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "U3E0\HG10.4" with 12 points gives 4 + 11 = 15, no carry, printed
                // "U3E0\HG10.F".
                int iU3EhgCPUDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iU3EhgCPUDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.U3EHG_MAX < (long)iU3EhgCPUDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iU3EhgCPUDev, iU3EhgCPUDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J station with a W word and a bit. The word has up to five hex digits and the bit is
            // hex.
            Match matchJWDot = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(W)([0-9A-F]{1,5})(\\.)([0-9A-F])$");
            if (matchJWDot.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchJWDot.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJWDot.Groups[1].Value + matchJWDot.Groups[2].Value;
                string strJDeviceFormat = matchJWDot.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJWDot.Groups[3].Value + strJDeviceFormat + matchJWDot.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJWDot.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchJWDot.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJWDot.Groups[1].Value + matchJWDot.Groups[2].Value + matchJWDot.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJWDot.Groups[4].Value + matchJWDot.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchJWDot.Groups[6].Value + matchJWDot.Groups[7].Value;

                if ((long)RCPUDeviceCheckerDefine.JW_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JW_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J3\W100.8" with 10 points gives 8 + 9 = 17, so word 0x101 and bit 1,
                // printed "J3\W101.1".
                int iJWDotDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iJWDotDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.JW_MAX < (long)iJWDotDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJWDotDev, iJWDotDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J station with an SW word and a bit. The word takes only one to three hex digits,
            // while the word-only J SW pattern takes four.
            Match matchJSWDot = Regex.Match(checkData, "^(J)([0-9]{1,3})(\\\\)(SW)([0-9A-F]{1,3})(\\.)([0-9A-F])$");
            if (matchJSWDot.Success)
            {
                int iJIndexDev = Convert.ToInt32(matchJSWDot.Groups[2].Value, 10);
                string strJStationDegitFormat = matchJSWDot.Groups[1].Value + matchJSWDot.Groups[2].Value;
                string strJDeviceFormat = matchJSWDot.Groups[4].Value + "{0:X}";
                strJStationDegitFormat = AddStringQualification(strJStationDegitFormat, strIndirectPrefix, strIndexPrefixExtDevice, strIndexSuffixExtDevice);
                strJDeviceFormat = AddStringQualification(strJDeviceFormat, "", strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.StrDeviceFormat = strJStationDegitFormat + matchJSWDot.Groups[3].Value + strJDeviceFormat + matchJSWDot.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                // 16 進数に変換
                deviceInfo.IDeviceNo = Convert.ToInt32(matchJSWDot.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchJSWDot.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.JSW_MAX;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(strDeviceOriginal);
                deviceInfo.StrDevicePartsLink = matchJSWDot.Groups[1].Value + matchJSWDot.Groups[2].Value + matchJSWDot.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchJSWDot.Groups[4].Value + matchJSWDot.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = matchJSWDot.Groups[6].Value + matchJSWDot.Groups[7].Value;

                if ((long)RCPUDeviceCheckerDefine.JSW_INDEX_MIN > (long)iJIndexDev ||
                     (long)RCPUDeviceCheckerDefine.JSW_INDEX_MAX < (long)iJIndexDev)
                {
                    return false;
                }

                if ((long)RCPUDeviceCheckerDefine.JSW_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "J1\SW10.E" with 4 points gives 14 + 3 = 17, so word 0x11 and bit 1.
                int iJSWDotDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iJSWDotDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.JSW_MAX < (long)iJSWDotDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iJSWDotDev, iJSWDotDotBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // RD word with a bit, with up to seven decimal digits for the word.
            Match matchRDDot = Regex.Match(checkData, "^(RD)([0-9]{1,7})(\\.)([0-9A-F])$");
            if (matchRDDot.Success)
            {
                deviceInfo.StrDeviceFormat = matchRDDot.Groups[1].Value + "{0}" + matchRDDot.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, strIndirectPrefix, strIndexPrefixDevice, strIndexSuffixDevice);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;

                deviceInfo.IDeviceNo = Convert.ToInt32(matchRDDot.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(matchRDDot.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = RCPUDeviceCheckerDefine.RD_MAX;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = matchRDDot.Groups[1].Value + matchRDDot.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = matchRDDot.Groups[3].Value + matchRDDot.Groups[4].Value;

                if ((long)RCPUDeviceCheckerDefine.RD_MAX < (long)deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Example: "RD5.C" with 8 points gives 12 + 7 = 19, so word 6 and bit 3, printed
                // "RD6.3".
                int iTempDev = deviceInfo.IDeviceNo + (deviceInfo.IDeviceBit + points - 1) / 16;
                int iRDDotBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if ((long)RCPUDeviceCheckerDefine.RD_MAX < (long)iTempDev)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, iTempDev, iRDDotBit);

                return true;
            }

            // No pattern matched the canonical name, so it is not accepted. deviceEnd stays null
            // and StrDevice still holds the raw input.
            return false;
        }

        /// <summary>
        /// デバイス名称を生成する
        /// </summary>
        /// <returns>デバイス名称</returns>
        private string ConvertToDeviceName(EDeviceName2 device)
        {
            // Turns parsed codes back into a name. Both lookup tables are rebuilt on every call.
            // Keys are device codes as returned by the manager; values pair the letters with a
            // decimal or hex format.
            SortedList<byte, ConvertDeviceNameInfo> deviceNameList = new SortedList<byte, ConvertDeviceNameInfo>();

            deviceNameList.Add(0x01, new ConvertDeviceNameInfo("M", "{0:D}"));
            deviceNameList.Add(0x02, new ConvertDeviceNameInfo("SM", "{0:D}"));
            deviceNameList.Add(0x03, new ConvertDeviceNameInfo("L", "{0:D}"));
            deviceNameList.Add(0x04, new ConvertDeviceNameInfo("F", "{0:D}"));
            deviceNameList.Add(0x05, new ConvertDeviceNameInfo("V", "{0:D}"));
            deviceNameList.Add(0x08, new ConvertDeviceNameInfo("S", "{0:D}"));
            // X, Y, FX, FY, B, SB, DX, DY, W, SW and U print hex and all others decimal, the same
            // radix the CheckDeviceName patterns expect for each prefix.
            deviceNameList.Add(0x10, new ConvertDeviceNameInfo("X", "{0:X}"));
            deviceNameList.Add(0x11, new ConvertDeviceNameInfo("Y", "{0:X}"));
            deviceNameList.Add(0x12, new ConvertDeviceNameInfo("FX", "{0:X}"));
            deviceNameList.Add(0x13, new ConvertDeviceNameInfo("FY", "{0:X}"));
            deviceNameList.Add(0x14, new ConvertDeviceNameInfo("B", "{0:X}"));
            deviceNameList.Add(0x15, new ConvertDeviceNameInfo("SB", "{0:X}"));
            deviceNameList.Add(0x16, new ConvertDeviceNameInfo("DX", "{0:X}"));
            deviceNameList.Add(0x17, new ConvertDeviceNameInfo("DY", "{0:X}"));
            deviceNameList.Add(0x20, new ConvertDeviceNameInfo("D", "{0:D}"));
            deviceNameList.Add(0x21, new ConvertDeviceNameInfo("SD", "{0:D}"));
            deviceNameList.Add(0x22, new ConvertDeviceNameInfo("FD", "{0:D}"));
            deviceNameList.Add(0x23, new ConvertDeviceNameInfo("G", "{0:D}"));
            deviceNameList.Add(0x27, new ConvertDeviceNameInfo("R", "{0:D}"));
            deviceNameList.Add(0x28, new ConvertDeviceNameInfo("ZR", "{0:D}"));
            deviceNameList.Add(0x2C, new ConvertDeviceNameInfo("RD", "{0:D}"));
            deviceNameList.Add(0x2E, new ConvertDeviceNameInfo("HG", "{0:D}"));
            deviceNameList.Add(0x30, new ConvertDeviceNameInfo("W", "{0:X}"));
            deviceNameList.Add(0x31, new ConvertDeviceNameInfo("SW", "{0:X}"));
            deviceNameList.Add(0x40, new ConvertDeviceNameInfo("TC", "{0:D}"));
            deviceNameList.Add(0x41, new ConvertDeviceNameInfo("TS", "{0:D}"));
            deviceNameList.Add(0x42, new ConvertDeviceNameInfo("T", "{0:D}"));
            deviceNameList.Add(0x44, new ConvertDeviceNameInfo("CC", "{0:D}"));
            deviceNameList.Add(0x45, new ConvertDeviceNameInfo("CS", "{0:D}"));
            deviceNameList.Add(0x46, new ConvertDeviceNameInfo("C", "{0:D}"));
            deviceNameList.Add(0x48, new ConvertDeviceNameInfo("STC", "{0:D}"));
            deviceNameList.Add(0x49, new ConvertDeviceNameInfo("STS", "{0:D}"));
            deviceNameList.Add(0x4A, new ConvertDeviceNameInfo("ST", "{0:D}"));
            deviceNameList.Add(0x50, new ConvertDeviceNameInfo("LTC", "{0:D}"));
            deviceNameList.Add(0x51, new ConvertDeviceNameInfo("LTS", "{0:D}"));
            deviceNameList.Add(0x52, new ConvertDeviceNameInfo("LT", "{0:D}"));
            deviceNameList.Add(0x54, new ConvertDeviceNameInfo("LCC", "{0:D}"));
            deviceNameList.Add(0x55, new ConvertDeviceNameInfo("LCS", "{0:D}"));
            deviceNameList.Add(0x56, new ConvertDeviceNameInfo("LC", "{0:D}"));
            deviceNameList.Add(0x58, new ConvertDeviceNameInfo("LSTC", "{0:D}"));
            deviceNameList.Add(0x59, new ConvertDeviceNameInfo("LSTS", "{0:D}"));
            deviceNameList.Add(0x5A, new ConvertDeviceNameInfo("LST", "{0:D}"));
            deviceNameList.Add(0x60, new ConvertDeviceNameInfo("Z", "{0:D}"));
            deviceNameList.Add(0x62, new ConvertDeviceNameInfo("LZ", "{0:D}"));
            deviceNameList.Add(0x70, new ConvertDeviceNameInfo("U", "{0:X}"));
            deviceNameList.Add(0x71, new ConvertDeviceNameInfo("J", "{0:D}"));
            deviceNameList.Add(0x72, new ConvertDeviceNameInfo("BL", "{0:D}"));

            // Extension codes 0xD0 to 0xD2 give the station prefixes U, J and BL. This is the same
            // range that High mode rejects and that the network branch below tests.
            SortedList<byte, ConvertDeviceNameInfo> extendNameList = new SortedList<byte, ConvertDeviceNameInfo>();

            extendNameList.Add(0xD0, new ConvertDeviceNameInfo("U", "{0:X}"));
            extendNameList.Add(0xD1, new ConvertDeviceNameInfo("J", "{0:D}"));
            extendNameList.Add(0xD2, new ConvertDeviceNameInfo("BL", "{0:D}"));

            string strDeviceName = "";
            string strDeviceNo = "";
            string strExtensionName = "";
            string strExtensionNo = "";

            // The indexer throws KeyNotFoundException for a device code missing from the table;
            // CheckDeviceName catches it and returns false.
            ConvertDeviceNameInfo tempDevnameInfo = deviceNameList[device.cDevCode];

            strDeviceName = tempDevnameInfo._deviceName;
            // Extension code 0 means a plain device whose number is just wDevNo. Example: code
            // 0x20 with wDevNo 100 gives "D100".
            if (device.cExtCode == 0)
            {
                strDeviceNo = string.Format(tempDevnameInfo._format, device.wDevNo);
            }
            else if (device.cDevCode == device.cExtCode)
            {
                // When the extension code equals the device code, wExtNo supplies the upper 16
                // bits of a 32-bit number. Example: wExtNo 1 and wDevNo 0x0010 make 0x10010, which
                // D prints as "D65552".
                strDeviceNo = string.Format(tempDevnameInfo._format, (((int)device.wExtNo << 16) | (int)device.wDevNo));
            }
            else if (device.cExtCode >= 0xD0 && device.cExtCode <= 0xD2)
            {
                // Network form. Bits 12-15 of wExtNo become bits 16-19 of the device number, and
                // wExtNo masked with 0x0FFF is the station number, written in the extension
                // table's format. Example: wExtNo 3, wDevNo 0x100, device code 0x30 (W) and
                // extension code 0xD1 (J) give "J3" and "W100", joined later as "J3\W100".
                strDeviceNo = string.Format(tempDevnameInfo._format, (((int)device.wExtNo & 0xF000) << 4) | (int)device.wDevNo);
                // The extension table is indexed only inside this range test, so its three keys
                // always cover the lookup.
                ConvertDeviceNameInfo tempExtDevnameInfo = extendNameList[device.cExtCode];
                strExtensionName = tempExtDevnameInfo._deviceName;
                strExtensionNo = string.Format(tempExtDevnameInfo._format, ((int)device.wExtNo & 0x0FFF));
            }
            else
            {
                // Any other pairing of codes has no name here; the null result makes
                // CheckDeviceName return false.
                return null;
            }

            // dev holds the device letters and number. extDev holds the station letters and
            // number, or an empty string for a plain device.
            string dev = strDeviceName + strDeviceNo;
            string extDev = strExtensionName + strExtensionNo;

            // The K digit prefix is added before the bit suffix, giving names such as "K4M0" or
            // "D100.A". Both helpers change only the device part, never the station.
            AppendDigit(device, ref dev, ref extDev);
            AppendBit(device, ref dev, ref extDev);
            string realDevice = "";
            // Plain devices come back without a backslash; only network forms get the station in
            // front.
            if (!string.IsNullOrEmpty(strExtensionName) && !string.IsNullOrEmpty(strExtensionNo))
            {
                realDevice = extDev + "\\" + dev;
            }
            else
            {
                realDevice = dev;
            }

            return realDevice;
        }

        /// <summary>
        /// デバイス名称にビットデバイス桁指定を連結
        /// </summary>
        /// <param name="device">デバイスの各情報を格納した</param>
        /// <param name="dev">デバイス文字列</param>
        /// <param name="extDev">拡張デバイス文字列</param>
        private static void AppendDigit(EDeviceName2 device, ref string dev, ref string extDev)
        {
            // Stays empty unless the device modification word has bit 4 or 5 set, so most names
            // pass through unchanged.
            string strDevice = "";
            // デバイスに桁指定がある場合
            if ((device.wDevMod & 0x30) > 0)
            {
                // The K digit is bits 6 to 9 of the info word plus one. Example: info 0x00C0 gives
                // (0xC0 >> 6) + 1 = 4, so "K4"; a zero field gives "K1".
                strDevice = string.Format("K{0:d}", ((device.wDevModInfo & 0x03C0) >> 6) + 1);
            }

            // Prepended, so "M100" becomes "K4M100". extDev is left as it was.
            dev = strDevice + dev;

            return;
        }

        /// <summary>
        /// デバイス名称にビット指定を連結
        /// </summary>
        /// <param name="device">デバイスの各情報を格納した</param>
        /// <param name="dev">デバイス文字列</param>
        /// <param name="extDev">拡張デバイス文字列</param>
        private static void AppendBit(EDeviceName2 device, ref string dev, ref string extDev)
        {
            // Stays empty unless the device modification word has bit 2 or 3 set.
            string strDevice = "";

            // デバイスにドット指定がある場合
            if ((device.wDevMod & 0x0C) > 0)
            {
                // The bit is the low six bits of the info word, printed in hex. Example: info
                // 0x000A gives ".A". The K digit in the same word uses bits 6 to 9, so the two
                // masks do not overlap.
                strDevice = string.Format(".{0:X}", device.wDevModInfo & 0x003F);
            }

            // Appended after any K prefix added by AppendDigit.
            dev = dev + strDevice;

            return;
        }

        /// <summary>
        /// FA-LTA-ESL正式名称へ変換処理
        /// </summary>
        /// <param name="deviceName">取り込み名称</param>
        /// <remarks>
        ///     表記方法の差異を吸収するために、
        ///     正しいデバイス表記である"FA-LTA-ESL正式名称"へ変換します。
        /// </remarks>
        /// <returns>
        ///     変換結果
        /// </returns>
        protected override string ConvertToCorrectDeviceName(string deviceName)
        {
            // Starts as the input, so the caller still gets a string if the manager leaves the ref
            // argument unchanged. Neither call's return code is checked.
            string strDevice = deviceName;

            // デバイスコードからデバイス名称を生成する
            EDeviceName2 edevName2 = new EDeviceName2();
            // Round trip through the shared manager: parse the text to codes, then print the codes
            // in the manager's own spelling. This relies on GetInstance having set
            // dzClientManager.
            dzClientManager.ConvertToEDevCodeFromString(deviceName, edevName2);
            dzClientManager.ConvertToStringFromEDevCode(edevName2, ref strDevice);

            return strDevice;
        }
    }
}
