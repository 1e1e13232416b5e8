/*
 * Validates a device name typed for real-time monitoring and turns it into a filled-in DeviceInfo
 * plus the name of the last device in a run of points. CheckDeviceName first asks the shared
 * client manager to parse the text into an EDeviceName2 structure. If that works,
 * ConvertToDeviceName rebuilds a normalized name from the structure's codes, and AppendDigit and
 * AppendBit add any digit prefix or bit suffix. The result is then matched against one anchored
 * regular expression per device family, where the number, its range and the end device are
 * checked. GetInstance must run first, because it sets the static manager and selects its logging
 * object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    using Common = GalleRex.Elvivia.SW1DNN_VIEWER.Common;
    /// <summary>
    /// Singleton checker for one logging object. Every device family in CheckDeviceName follows the
    /// same steps: match, parse the number, fill DeviceInfo, then range-check the start and end
    /// numbers against a per-family maximum from FX5CPUDeviceCheckerDefine.
    /// </summary>
    public class FX5CPUDeviceChecker : CommonDeviceChecker
    {
        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private FX5CPUDeviceChecker()
        {
            //呼ばない
        }

        /// <summary>
        /// Shared by every call on this class. It is reassigned on each GetInstance call and used
        /// by CheckDeviceName and ConvertToCorrectDeviceName without any null check, so GetInstance
        /// must have run before either is called.
        /// </summary>
        private static LoggerUnit.DZClientManager2 dzClientManager;
        /// <summary>
        /// Holds the single instance, created lazily on the first GetInstance call.
        /// </summary>
        private static FX5CPUDeviceChecker instance;

        /// <summary>
        /// Returns the shared checker and also points the client manager at the FX5CPU logging
        /// object. Callers should get the checker through this method right before checking names,
        /// so that the manager parses names for this object.
        /// </summary>
        public static FX5CPUDeviceChecker GetInstance()
        {
            // The manager is fetched and selected again on every call, not only when the instance
            // is first created, so a selection made elsewhere since the last call is replaced
            // here.
            dzClientManager = LoggerUnit.DZClientManager2.getInstance();
            dzClientManager.selectObject(Common.Define.LOGGING_OBJECT.FX5CPU);
            // The instance is created once and never reset; later calls only repeat the manager
            // selection above.
            if (instance == null)
            {
                instance = new FX5CPUDeviceChecker();
            }
            return instance;
        }

        /// <summary>
        /// Returns true when checkData is a usable device for the current mode and the span of
        /// points devices starting at it stays within the family maximum. On true, deviceInfo holds
        /// the parsed parts and deviceEnd holds the last device's name. On false, deviceEnd may be
        /// null and deviceInfo may be partly filled. Empty input is accepted with deviceEnd left
        /// null.
        /// </summary>
        public override Boolean CheckDeviceName(string checkData, int points, DeviceCheckMode mode, out DeviceInfo deviceInfo, out string deviceEnd)
        {
            // The caller's exact text, kept before any upper-casing or rewriting. It is used later
            // for X/Y input and for the names that are sent back through the manager.
            string orgChechData = checkData;

            // Sets both out values before any return, so even the early returns leave deviceEnd
            // null and StrDevice equal to the raw input.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = checkData;

            // Null or empty input is treated as "no device" and accepted without any parsing or
            // range check.
            if (string.IsNullOrEmpty(checkData))
            {
                return true;
            }

            // Every pattern below uses upper-case letters only, so lower-case input such as "d100"
            // is matched as "D100".
            checkData = checkData.ToUpper();
            // These qualification strings stay empty in this method and are passed as they are to
            // AddStringQualification in every branch.
            string bitExpFormat = "";
            string idxFormat = "";
            string layerCountFormat = "";
            string idxExtAddFormat = "";
            string layerCountExtAddFormat = "";

            EDeviceName2 d = new EDeviceName2();
            // A result of 0 is treated as a successful parse into d. On any other result, none of
            // the steps inside this block run, and the upper-cased text goes straight to the regex
            // checks.
            if (dzClientManager.ConvertToEDevCodeFromString(checkData, d) == 0)
            {
                // Copies the parsed codes and modification words into deviceInfo, so callers see
                // them even when a later step returns false.
                deviceInfo.IExtensionDeviceNo2 = d.wExtNo;
                deviceInfo.IIntermediateCodeDevice = d.cDevCode;
                deviceInfo.IIntermediateCodeExtension = d.cExtCode;
                deviceInfo.IDeviceModification2 = d.wDevMod;
                deviceInfo.IDeviceModificationInfo2 = d.wDevModInfo;
                deviceInfo.IExtensionModification2 = d.wExtMod;
                deviceInfo.IExtensionModificationInfo2 = d.wExtModInfo;

                //ビットによるデバイスでタイプを追加しない。
                if ((deviceInfo.IDeviceModification2 & 0x0003) > 0)
                {
                    return false;
                }
                //配列登録のデバイスに対して、デバイスを登録すると、モニタが不正データを読み出しする。そのためエラーとする。
                else if ((deviceInfo.IDeviceModification2 & 0x0300) > 0)
                {
                    return false;
                }
                // Rebuilding the name from the parsed structure replaces the typed text with one
                // normalized form before the regex checks. For example, a name given with
                // extension or index parts is rewritten into the layout that ConvertToDeviceName
                // produces.
                try
                {
                    // A name with a digit prefix from AppendDigit (such as "K4M0") or a bit suffix
                    // from AppendBit (such as "D100.A") matches none of the anchored patterns
                    // below. Such input ends at the final return false.
                    checkData = ConvertToDeviceName(d);
                    // ConvertToDeviceName returns null when the extension code is not 0, does not
                    // equal the device code, and is outside 208 to 210.
                    if (string.IsNullOrEmpty(checkData))
                    {
                        return false;
                    }
                    // In ConvertToDeviceName's table, codes 16 and 17 are X and Y with a
                    // hexadecimal format, but the X/Y pattern below only accepts octal digits 0 to
                    // 7. The upper-cased original text is used instead, so a typed "X17" is still
                    // read as octal.
                    if (d.cDevCode == 16 ||
                        d.cDevCode == 17)
                    {
                        checkData = orgChechData.ToUpper();
                    }
                }
                catch (Exception)
                {
                    // An unknown cDevCode makes the SortedList indexer in ConvertToDeviceName
                    // throw. That case, along with any other exception from the conversion, is
                    // reported as an invalid name.
                    return false;
                }
            }

            // Low and High reject the same two pattern families here. Any other mode value skips
            // both checks, so names such as "TC10" or "DX1F" go on to their own branches below.
            if (mode == CommonDeviceChecker.DeviceCheckMode.Low)
            {
                // Contact and coil names of the timer, counter and long-counter families are
                // refused in this mode, even though the later TS/TC/CS/CC/STS/STC and LCS/LCC
                // branches would accept them.
                Match totalHistRngMatch = Regex.Match(checkData, "^(LCC|TC|STC|CC)([0-9]{1,4})$");
                if (totalHistRngMatch.Success)
                {
                    return false;
                }
                
                // DX and DY are refused in this mode before the hexadecimal DX/DY branch can
                // accept them.
                Match fileRegMatch = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,4})$");
                if (fileRegMatch.Success)
                {
                    return false;
                }
            }
            else if (mode == CommonDeviceChecker.DeviceCheckMode.High)
            {
                // Same rejection of timer, counter and long-counter contacts and coils as in Low
                // mode.
                Match totalHistRngMatch = Regex.Match(checkData, "^(LCC|TC|STC|CC)([0-9]{1,4})$");
                if (totalHistRngMatch.Success)
                {
                    return false;
                }

                // Same DX/DY rejection as in Low mode.
                Match fileRegMatch = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,4})$");
                if (fileRegMatch.Success)
                {
                    return false;
                }
            }

            //L F
            Match lfMatch = Regex.Match(checkData, "^(L|F)([0-9]{1,5})$");
            // L and F take up to five decimal digits. Each pattern is anchored at both ends, so
            // the order of the branches does not matter for prefixes that look alike: "LC10"
            // cannot match here because C is not a digit.
            if (lfMatch.Success)
            {
                // The format holds the device letters with a "{0}" slot for the number. The same
                // format builds both StrDevice and deviceEnd, so both share one spelling.
                deviceInfo.StrDeviceFormat = lfMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Decimal parse. Leading zeros are dropped, so "L0012" gives IDeviceNo 12 and
                // StrDevice "L12".
                deviceInfo.IDeviceNo = Convert.ToInt32(lfMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.L_F_V_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                // The parts string keeps the digits as typed, leading zeros included, unlike
                // StrDevice.
                deviceInfo.StrDevicePartsNo = lfMatch.Groups[1].Value +
                    lfMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The start number is checked first, so a start above the maximum fails no matter
                // how many points were asked for.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    // The end number is the start plus points minus one. For example, "L100" with
                    // points 8 gives 107 and deviceEnd "L107". With points 1 the end equals the
                    // start.
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //TS TC CS CC STS STC
            Match btsmMatch = Regex.Match(checkData, "^(TS|TC|CS|CC|STS|STC)([0-9]{1,4})$");
            // Timer, counter and long-counter contacts and coils are typed as bits and share one
            // maximum. "STS5" matches here and not the later T|C|ST pattern, because that pattern
            // needs a digit straight after the letters.
            if (btsmMatch.Success)
            {
                deviceInfo.StrDeviceFormat = btsmMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(btsmMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // Checked against TS_TC_CS_CC_STS_STC_MAX_FX5CPU. With points 4 at "TS10", that
                // maximum must be at least 13.
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.TS_TC_CS_CC_STS_STC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = btsmMatch.Groups[1].Value +
                    btsmMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //R
            Match epMatch = Regex.Match(checkData, "^(R)([0-9]{1,5})$");
            // R is a word device with up to five decimal digits and its own maximum, R_MAX_FX5CPU.
            if (epMatch.Success)
            {
                deviceInfo.StrDeviceFormat = epMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(epMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.R_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = epMatch.Groups[1].Value +
                    epMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //SM
            Match smMatch = Regex.Match(checkData, "^(SM)([0-9]{1,4})$");
            // SM is a bit device with up to four decimal digits. The SM pattern cannot catch an M
            // name because its two letters are required.
            if (smMatch.Success)
            {
                deviceInfo.StrDeviceFormat = smMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(smMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.SM_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = smMatch.Groups[1].Value +
                    smMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //M
            Match mMatch = Regex.Match(checkData, "^(M)([0-9]{1,5})$");
            // M is a bit device with up to five decimal digits, checked against M_MAX_FX5CPU. For
            // example, "M100" with points 16 needs a maximum of at least 115.
            if (mMatch.Success)
            {
                deviceInfo.StrDeviceFormat = mMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(mMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.M_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = mMatch.Groups[1].Value +
                    mMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //X Y
            Match xyMatch = Regex.Match(checkData, "^(X|Y)([0-7]{1,4})$");
            // X and Y numbers are octal: only digits 0 to 7 are accepted, so "X8" or "X19" matches
            // nothing and the method returns false.
            if (xyMatch.Success)
            {
                // The number is always handed to this format already turned into an octal string,
                // so the "0" format specifier has no effect on the output.
                deviceInfo.StrDeviceFormat = xyMatch.Groups[1].Value + "{0:0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Octal parse. For example, "X17" gives IDeviceNo 15, and the range check against
                // X_Y_DX_DY_MAX_FX5CPU uses that decimal value.
                deviceInfo.IDeviceNo = Convert.ToInt32(xyMatch.Groups[2].Value, 8);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.X_Y_DX_DY_MAX_FX5CPU;
                // StrDevice is rebuilt by turning the number back into octal text, so "X017"
                // becomes "X17".
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, Convert.ToString(deviceInfo.IDeviceNo, 8));
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = xyMatch.Groups[1].Value +
                    xyMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    // The end is counted in decimal and then shown in octal. For example, "X17"
                    // with points 4 gives 15 + 3 = 18, which is written "X22".
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, Convert.ToString(tempDeviceNo, 8));
                        return true;
                    }
                }
            }

            //DX DY
            Match dxyMatch = Regex.Match(checkData, "^(DX|DY)([0-9A-F]{1,4})$");
            // DX and DY take hexadecimal numbers and are reached only when the mode is neither Low
            // nor High. They share the X/Y maximum.
            if (dxyMatch.Success)
            {
                // "{0:X}" prints the end number in upper-case hexadecimal without padding.
                deviceInfo.StrDeviceFormat = dxyMatch.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // Hexadecimal parse. For example, "DX1F" gives IDeviceNo 31.
                deviceInfo.IDeviceNo = Convert.ToInt32(dxyMatch.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.X_Y_DX_DY_MAX_FX5CPU;
                // For hexadecimal families, StrDevice is the original text passed through the
                // manager rather than text formatted from the number, so the result is whatever
                // spelling the manager gives back.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = dxyMatch.Groups[1].Value +
                    dxyMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    // For example, "DX1F" with points 2 gives 31 + 1 = 32, formatted "DX20" and
                    // then passed through the manager like StrDevice.
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            //SB
            Match sbMatch = Regex.Match(checkData, "^(SB)([0-9A-F]{1,4})$");
            // SB is a hexadecimal bit device with up to four digits, checked against
            // SB_MAX_FX5CPU. Both StrDevice and deviceEnd are passed through the manager.
            if (sbMatch.Success)
            {
                deviceInfo.StrDeviceFormat = sbMatch.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(sbMatch.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.SB_MAX_FX5CPU;
                // The original mixed-case text is what reaches the manager here, not the
                // upper-cased match.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = sbMatch.Groups[1].Value +
                    sbMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            //B
            Match btMatch = Regex.Match(checkData, "^(B)([0-9A-F]{1,4})$");
            // B is a hexadecimal bit device. The pattern needs the B to be followed straight away
            // by hexadecimal digits, so it cannot match "BL" names.
            if (btMatch.Success)
            {
                deviceInfo.StrDeviceFormat = btMatch.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // "B3FF" is parsed as 0x3FF = 1023. With points 2 the end is 1024, which is shown
                // as "B400" before being passed through the manager.
                deviceInfo.IDeviceNo = Convert.ToInt32(btMatch.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.B_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = btMatch.Groups[1].Value +
                    btMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            //D
            Match dMatch = Regex.Match(checkData, "^(D)([0-9]{1,4})$");
            // D is a word device with at most four decimal digits, so a five-digit number such as
            // "D10000" is not matched here and ends in the final return false.
            if (dMatch.Success)
            {
                deviceInfo.StrDeviceFormat = dMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(dMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.D_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = dMatch.Groups[1].Value +
                    dMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //TN CN STN
            Match tcsMatch = Regex.Match(checkData, "^(TN|CN|STN)([0-9]{1,4})$");
            // These are the timer and counter current-value names: word devices with one shared
            // maximum, TN_CN_STN_MAX_FX5CPU.
            if (tcsMatch.Success)
            {
                deviceInfo.StrDeviceFormat = tcsMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(tcsMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.TN_CN_STN_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = tcsMatch.Groups[1].Value +
                    tcsMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //T C ST
            Match tcMatch = Regex.Match(checkData, "^(T|C|ST)([0-9]{1,4})$");
            // T, C and ST followed directly by digits are also typed as words, with their own
            // maximum, T_C_ST_MAX_FX5CPU.
            if (tcMatch.Success)
            {
                deviceInfo.StrDeviceFormat = tcMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(tcMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.T_C_ST_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = tcMatch.Groups[1].Value +
                    tcMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //SD
            Match sdMatch = Regex.Match(checkData, "^(SD)([0-9]{1,5})$");
            // SD accepts up to five decimal digits, unlike D, and is checked against
            // SD_MAX_FX5CPU.
            if (sdMatch.Success)
            {
                deviceInfo.StrDeviceFormat = sdMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(sdMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.SD_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = sdMatch.Groups[1].Value +
                    sdMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //W
            Match wMatch = Regex.Match(checkData, "^(W)([0-9A-F]{1,4})$");
            // W is a hexadecimal word device. As with the other hexadecimal families, StrDevice
            // and deviceEnd are passed through the manager.
            if (wMatch.Success)
            {
                deviceInfo.StrDeviceFormat = wMatch.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // For example, "W1A" gives 26, and points 6 gives an end of 31, formatted "W1F".
                deviceInfo.IDeviceNo = Convert.ToInt32(wMatch.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.W_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = wMatch.Groups[1].Value +
                    wMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            //SW
            Match swMatch = Regex.Match(checkData, "^(SW)([0-9A-F]{1,4})$");
            // SW is a hexadecimal word device. The S is required, so a plain W name is handled by
            // the branch above.
            if (swMatch.Success)
            {
                deviceInfo.StrDeviceFormat = swMatch.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(swMatch.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.SW_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = swMatch.Groups[1].Value +
                    swMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            //LC
            Match lcMatch = Regex.Match(checkData, "^(LC)([0-9]{1,4})$");
            // LC is typed as a double word, with up to four decimal digits and a maximum shared
            // with LCS and LCC.
            if (lcMatch.Success)
            {
                deviceInfo.StrDeviceFormat = lcMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(lcMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.LC_LCS_LCC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = lcMatch.Groups[1].Value +
                    lcMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //LCN
            Match lcnMatch = Regex.Match(checkData, "^(LCN)([0-9]{1,7})$");
            // LCN takes up to seven decimal digits, so it has its own maximum. Seven digits still
            // fit in Int32 for the parse and for the end arithmetic.
            if (lcnMatch.Success)
            {
                deviceInfo.StrDeviceFormat = lcnMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(lcnMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.DWord;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.LCN_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = lcnMatch.Groups[1].Value +
                    lcnMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //LCS LCC
            Match lccMatch = Regex.Match(checkData, "^(LCS|LCC)([0-9]{1,4})$");
            // LCS and LCC are bit devices sharing LC's maximum. In Low and High modes LCC has
            // already been refused above, so only LCS gets this far in those modes.
            if (lccMatch.Success)
            {
                deviceInfo.StrDeviceFormat = lccMatch.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, bitExpFormat, idxFormat, layerCountFormat);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(lccMatch.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.LC_LCS_LCC_MAX_FX5CPU;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = lccMatch.Groups[1].Value +
                    lccMatch.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        return true;
                    }
                }
            }

            //U
            Match uMatch = Regex.Match(checkData, "^(U)([0-9A-F]{1,2})(\\\\)(G)([0-9]{1,6})$");
            // The C# literal "\\\\" becomes the regex \\, which matches one backslash. "U3\G100"
            // splits into groups "U", "3", "\", "G" and "100".
            if (uMatch.Success)
            {
                // The module part is hexadecimal. "U1F\G0" gives 31, which is checked against the
                // UG index bounds below.
                Int32 device = Convert.ToInt32(uMatch.Groups[2].Value, 16);
                // The module part stays fixed text in the format, and only the G number gets a
                // "{0}" slot, because the range of points counts along G.
                string devFormat = uMatch.Groups[1].Value +
                    uMatch.Groups[2].Value;
                string extdevFormat = uMatch.Groups[4].Value +
                    "{0}";

                devFormat = AddStringQualification(devFormat, bitExpFormat, idxExtAddFormat, layerCountExtAddFormat);
                // The G part is passed the index and layer-count qualifications, which stay empty
                // in this method. The module part is passed the separate extension-address ones.
                extdevFormat = AddStringQualification(extdevFormat, "", idxFormat, layerCountFormat);

                // The finished format for "U3\G100" is "U3\G{0}".
                deviceInfo.StrDeviceFormat = devFormat + uMatch.Groups[3].Value + extdevFormat;
                // This is the only branch that sets BNormalOnly to true.
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // IDeviceNo is the G number, not the module number, so the maximum check and the
                // end calculation run on G.
                deviceInfo.IDeviceNo = Convert.ToInt32(uMatch.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = FX5CPUDeviceCheckerDefine.UG_MAX_FX5CPU;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(orgChechData);
                // The link part holds the module prefix including the backslash, such as "U3\".
                // The number part holds "G100".
                deviceInfo.StrDevicePartsLink = uMatch.Groups[1].Value +
                    uMatch.Groups[2].Value +
                    uMatch.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = uMatch.Groups[4].Value +
                    uMatch.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";
                // The module number is checked before the G number. A module outside
                // UG_INDEX_MIN_FX5CPU to UG_INDEX_MAX_FX5CPU fails even if the G range is valid.
                if (device < FX5CPUDeviceCheckerDefine.UG_INDEX_MIN_FX5CPU || device > FX5CPUDeviceCheckerDefine.UG_INDEX_MAX_FX5CPU)
                {
                    return false;
                }
                else if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }
                else
                {
                    // For example, "U3\G100" with points 10 gives the end "U3\G109", which is then
                    // passed through the manager.
                    Int32 tempDeviceNo = deviceInfo.IDeviceNo + points - 1;
                    if (deviceInfo.IDeviceMax < tempDeviceNo)
                    {
                        return false;
                    }
                    else
                    {
                        deviceEnd = String.Format(deviceInfo.StrDeviceFormat, tempDeviceNo);
                        deviceEnd = ConvertToCorrectDeviceName(deviceEnd);
                        return true;
                    }
                }
            }

            // Reached by any text that matches none of the patterns, including names rewritten
            // with a digit prefix or bit suffix, and names with extra characters.
            return false;

        }

        /// <summary>
        /// 取得したデータを、コンバートして、デバイス名の文字列に変更する。
        /// デバイス名が正しくとれない場合は、nullを返す。
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private string ConvertToDeviceName(EDeviceName2 device)
        {
            // The table is built fresh on each call and maps cDevCode to a name prefix and number
            // format: "{0:D}" for decimal names and "{0:X}" for hexadecimal ones. Any code missing
            // from it makes the lookup below throw.
            SortedList<byte, ConvertDeviceNameInfo> tempSortedList = new SortedList<byte, ConvertDeviceNameInfo>();
            tempSortedList.Add(1, new ConvertDeviceNameInfo("M", "{0:D}"));
            tempSortedList.Add(2, new ConvertDeviceNameInfo("SM", "{0:D}"));
            tempSortedList.Add(3, new ConvertDeviceNameInfo("L", "{0:D}"));
            tempSortedList.Add(4, new ConvertDeviceNameInfo("F", "{0:D}"));
            tempSortedList.Add(5, new ConvertDeviceNameInfo("V", "{0:D}"));
            tempSortedList.Add(8, new ConvertDeviceNameInfo("S", "{0:D}"));
            // X and Y use hexadecimal formatting here. That is why CheckDeviceName swaps back to
            // the typed octal text for codes 16 and 17.
            tempSortedList.Add(16, new ConvertDeviceNameInfo("X", "{0:X}"));
            tempSortedList.Add(17, new ConvertDeviceNameInfo("Y", "{0:X}"));
            tempSortedList.Add(18, new ConvertDeviceNameInfo("FX", "{0:X}"));
            tempSortedList.Add(19, new ConvertDeviceNameInfo("FY", "{0:X}"));
            tempSortedList.Add(20, new ConvertDeviceNameInfo("B", "{0:X}"));
            tempSortedList.Add(21, new ConvertDeviceNameInfo("SB", "{0:X}"));
            tempSortedList.Add(22, new ConvertDeviceNameInfo("DX", "{0:X}"));
            tempSortedList.Add(23, new ConvertDeviceNameInfo("DY", "{0:X}"));
            tempSortedList.Add(32, new ConvertDeviceNameInfo("D", "{0:D}"));
            tempSortedList.Add(33, new ConvertDeviceNameInfo("SD", "{0:D}"));
            tempSortedList.Add(34, new ConvertDeviceNameInfo("FD", "{0:D}"));
            tempSortedList.Add(35, new ConvertDeviceNameInfo("G", "{0:D}"));
            tempSortedList.Add(39, new ConvertDeviceNameInfo("R", "{0:D}"));
            tempSortedList.Add(40, new ConvertDeviceNameInfo("ZR", "{0:D}"));
            tempSortedList.Add(44, new ConvertDeviceNameInfo("RD", "{0:D}"));
            tempSortedList.Add(46, new ConvertDeviceNameInfo("HG", "{0:D}"));
            tempSortedList.Add(48, new ConvertDeviceNameInfo("W", "{0:X}"));
            tempSortedList.Add(49, new ConvertDeviceNameInfo("SW", "{0:X}"));
            tempSortedList.Add(64, new ConvertDeviceNameInfo("TC", "{0:D}"));
            tempSortedList.Add(65, new ConvertDeviceNameInfo("TS", "{0:D}"));
            tempSortedList.Add(66, new ConvertDeviceNameInfo("T", "{0:D}"));
            tempSortedList.Add(68, new ConvertDeviceNameInfo("CC", "{0:D}"));
            tempSortedList.Add(69, new ConvertDeviceNameInfo("CS", "{0:D}"));
            tempSortedList.Add(70, new ConvertDeviceNameInfo("C", "{0:D}"));
            tempSortedList.Add(72, new ConvertDeviceNameInfo("STC", "{0:D}"));
            tempSortedList.Add(73, new ConvertDeviceNameInfo("STS", "{0:D}"));
            tempSortedList.Add(74, new ConvertDeviceNameInfo("ST", "{0:D}"));
            tempSortedList.Add(80, new ConvertDeviceNameInfo("LTC", "{0:D}"));
            tempSortedList.Add(81, new ConvertDeviceNameInfo("LTS", "{0:D}"));
            tempSortedList.Add(82, new ConvertDeviceNameInfo("LT", "{0:D}"));
            tempSortedList.Add(84, new ConvertDeviceNameInfo("LCC", "{0:D}"));
            tempSortedList.Add(85, new ConvertDeviceNameInfo("LCS", "{0:D}"));
            tempSortedList.Add(86, new ConvertDeviceNameInfo("LC", "{0:D}"));
            tempSortedList.Add(88, new ConvertDeviceNameInfo("LSTC", "{0:D}"));
            tempSortedList.Add(89, new ConvertDeviceNameInfo("LSTS", "{0:D}"));
            tempSortedList.Add(90, new ConvertDeviceNameInfo("LST", "{0:D}"));
            tempSortedList.Add(96, new ConvertDeviceNameInfo("Z", "{0:D}"));
            tempSortedList.Add(98, new ConvertDeviceNameInfo("LZ", "{0:D}"));
            tempSortedList.Add(112, new ConvertDeviceNameInfo("U", "{0:X}"));
            tempSortedList.Add(113, new ConvertDeviceNameInfo("J", "{0:D}"));
            tempSortedList.Add(114, new ConvertDeviceNameInfo("BL", "{0:D}"));

            // Holds the names used for the index part when cExtCode is 208, 209 or 210. All three
            // are present, so the lookup under that range check cannot fail.
            SortedList<byte, ConvertDeviceNameInfo> tempUtoGKindDevices = new SortedList<byte, ConvertDeviceNameInfo>();
            tempUtoGKindDevices.Add(208, new ConvertDeviceNameInfo("U", "{0:X}"));
            tempUtoGKindDevices.Add(209, new ConvertDeviceNameInfo("J", "{0:D}"));
            tempUtoGKindDevices.Add(210, new ConvertDeviceNameInfo("BL", "{0:D}"));

            //用意した値から、変換
            string bitExpFormat = "";
            string idxFormat = "";
            string cpuDeviceName = "";
            string idxDeviceName = "";

            // The SortedList indexer throws when cDevCode is not a key. CheckDeviceName catches
            // that and returns false.
            ConvertDeviceNameInfo deviceNameInfo = tempSortedList[device.cDevCode];
            cpuDeviceName = deviceNameInfo._deviceName;

            // With no extension code, the name is just the prefix plus wDevNo. For example, code
            // 32 with wDevNo 100 gives "D100".
            if (device.cExtCode == 0)
            {
                String format = deviceNameInfo._format;
                bitExpFormat = string.Format(format, device.wDevNo);
            }
            else if (device.cDevCode == device.cExtCode)
            {
                String format = deviceNameInfo._format;
                // When both codes are equal, the extension number is the high 16 bits of one
                // combined number. For example, wExtNo 1 and wDevNo 2 give 0x10002 = 65538.
                bitExpFormat = String.Format(format, ((device.wExtNo << 16) | device.wDevNo));
            }
            else if (device.cExtCode >= 208 && device.cExtCode <= 210)
            {
                String format = deviceNameInfo._format;
                // Only the top four bits of wExtNo are moved into bits 16 to 19 of the device
                // number. The low twelve bits become the index below. For example, wExtNo 0x2005
                // and wDevNo 10 give 0x2000A = 131082, with index 5.
                bitExpFormat = string.Format(format, ((device.wExtNo & 0XF000) << 4 | device.wDevNo));

                ConvertDeviceNameInfo deviceNameInfo2 = tempUtoGKindDevices[device.cExtCode];

                idxDeviceName = deviceNameInfo2._deviceName;
                format = deviceNameInfo2._format;
                // The index number is masked to twelve bits and formatted from the second table.
                // For example, cExtCode 208, wExtNo 3, cDevCode 35 and wDevNo 100 give "U3" and
                // "G100".
                idxFormat = String.Format(format, (device.wExtNo & 0xfff));
            }
            else
            {
                return null;
            }

            // extDev stays empty unless the 208 to 210 branch ran.
            string dev = cpuDeviceName + bitExpFormat;
            string extDev = idxDeviceName + idxFormat;

            // The digit prefix is added before the bit suffix. Both change only dev, so a name can
            // come out as, for example, "K4M0" or "D100.A".
            AppendDigit(device, ref dev, ref extDev);

            AppendBit(device, ref dev, ref extDev);

            String deviceName = "";

            // The index part goes first with a backslash, which gives the "U3\G100" layout that
            // the U pattern in CheckDeviceName expects.
            if (!string.IsNullOrEmpty(idxDeviceName) && !string.IsNullOrEmpty(idxFormat))
            {
                deviceName = extDev + "\\" + dev;
            }
            else
            {
                deviceName = dev;
            }

            return deviceName;
        }

        /// <summary>
        /// デバイス名にKn間接指定を付与する処理
        /// </summary>
        /// <param name="device"></param>
        /// <param name="dev"></param>
        /// <param name="extDev"></param>
        private static void AppendDigit(EDeviceName2 device, ref string dev, ref string extDev)
        {
            String digit = "";

            // The count is bits 6 to 9 of wDevModInfo plus one, so it runs from K1 to K16. For
            // example, wDevModInfo 0x00C0 gives (0xC0 >> 6) + 1 = 4, which is "K4".
            if ((device.wDevMod & 0x0030) > 0)
            {
                digit = string.Format("K{0:d}", ((device.wDevModInfo & 0x03C0) >> 6) + 1);
            }

            dev = digit + dev;
        }

        /// <summary>
        /// デバイス名にビット指定を付与する処理
        /// </summary>
        /// <param name="device"></param>
        /// <param name="dev"></param>
        /// <param name="extDev"></param>
        private static void AppendBit(EDeviceName2 device, ref string dev, ref string extDev)
        {
            String bit = "";

            // The bit number is the low six bits of wDevModInfo in upper-case hexadecimal. For
            // example, 0x0A gives ".A" and 0x1F gives ".1F".
            if ((device.wDevMod & 0x000C) > 0)
            {
                bit = string.Format(".{0:X}", (device.wDevModInfo & 0x003f));
            }

            dev = dev + bit;
        }

        /// <summary>
        /// 該当する機器用のデバイス名に変換する.
        /// </summary>
        /// <param name="deviceName">デバイス名</param>
        /// <returns>該当する機器用のデバイス名の値</returns>
        protected override string ConvertToCorrectDeviceName(string deviceName)
        {
            // The input is the starting value of the ref argument below, so it comes back as it is
            // whenever the second call leaves currentDeviceName unchanged.
            String currentDeviceName = deviceName;
            EDeviceName2 orgDevCode = new EDeviceName2();
            // The return value of this parse is not checked. If parsing fails, the structure is
            // converted back as it stands.
            dzClientManager.ConvertToEDevCodeFromString(deviceName, orgDevCode); //該当LOGGING_OBJECT用のdll経由で, 該当機器の構造体EDeviceName2を得る.
            dzClientManager.ConvertToStringFromEDevCode(orgDevCode, ref currentDeviceName); //該当LOGGING_OBJECT用のdll経由で, EDeviceName2をPassed引数に設定する.

            return currentDeviceName;
        }
    }
}
