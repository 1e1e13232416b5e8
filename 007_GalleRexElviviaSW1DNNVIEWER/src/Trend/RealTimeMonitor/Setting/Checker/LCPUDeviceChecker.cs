/*
 * Checks a device name typed for real-time monitoring against the LCPU device set, and for an
 * accepted name fills a DeviceInfo with its parsed parts and works out the name of the last device
 * a given point count covers. GetInstance hands out one shared checker and, on every call, fetches
 * the DZClientManager and selects the LCPU logging object on it; CheckDeviceName and
 * ConvertToCorrectDeviceName then use that static manager, so an instance must come from
 * GetInstance before either is used. CheckDeviceName asks the manager to parse the name into an
 * EDeviceName and screens its qualification bits against the check mode. It then rebuilds a bare
 * name through ConvertToDeviceName, AppendDigit and AppendBit and tries a fixed sequence of
 * anchored regular expressions on it. The first few patterns only refuse names for certain modes;
 * the first handling pattern that matches fills the result, range-checks the start and end devices
 * and returns, and a name no handling pattern matches is refused.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// LCPUデバイスチェック用クラス。
    /// </summary>
    public class LCPUDeviceChecker : CommonDeviceChecker
    {
        /// <summary>
        /// Static and shared by every call. It is reassigned on each GetInstance call and used
        /// without a null check by CheckDeviceName and ConvertToCorrectDeviceName. That holds
        /// because the constructor is private, so any instance was created inside GetInstance after
        /// this field was set.
        /// </summary>
        private static DZClientManager dzClientManager;
        /// <summary>
        /// Created on the first GetInstance call and returned unchanged by every later call; no
        /// other code path constructs the class.
        /// </summary>
        private static LCPUDeviceChecker instance;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        private LCPUDeviceChecker()
        {
        }

        /// <summary>
        /// CommonDeviceCheckerのインスタンスを取得する。
        /// </summary>
        /// <returns></returns>
        public static LCPUDeviceChecker GetInstance()
        {
            // The manager is fetched and the LCPU object selected on every call, not only the
            // first. A caller that takes the checker from here just before checking names
            // therefore leaves the manager set to the LCPU object that the parse and formatting
            // calls below work against.
            dzClientManager = DZClientManager.getInstance();
            dzClientManager.selectObject(Define.LOGGING_OBJECT.LCPU);

            // Creation is lazy. Only the first call builds the checker; later calls skip
            // construction but still repeat the two manager steps above.
            if (instance == null)
            {
                instance = new LCPUDeviceChecker();
            }

            return instance;
        }

        /// <summary>
        /// デバイス名をチェックする。
        /// </summary>
        /// <param name="checkData">チェック対象のデバイス名。</param>
        /// <param name="points">デバイスポイント数。</param>
        /// <param name="mode">チェックモード。</param>
        /// <param name="deviceEnd">デバイスポイント数から算出した末尾デバイス番号。</param>
        /// <returns>true or false</returns>
        public override bool CheckDeviceName(string checkData, int points, DeviceCheckMode mode, out DeviceInfo deviceInfo, out string deviceEnd)
        {
            // Keeps the input exactly as typed, before upper-casing. Hex-numbered devices and link
            // devices take StrDevice from ConvertToCorrectDeviceName(original) rather than from
            // the rebuilt format string, so they need the untouched text.
            string original = checkData;
            // On every early return deviceEnd is null and deviceInfo holds only the raw string. A
            // false result can still come back with some DeviceInfo fields set, because the
            // handling blocks fill deviceInfo before their range checks. Callers should therefore
            // rely on the outputs only when the result is true.
            deviceEnd = null;
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = checkData;

            // Null or empty input is accepted with no parsing at all: the result is true,
            // deviceEnd is null and only StrDevice is set. Callers that need a real device must
            // test for an empty name themselves.
            if (string.IsNullOrEmpty(checkData))
            {
                return true;
            }

            // The manager parse receives the upper-cased text, so 'd100' and 'D100' are handled
            // alike. Every pattern below is written in capitals only.
            checkData = checkData.ToUpper();

            // 間接指定修飾のプレフィックスを格納
            string preIndirectAssignment = "";
            // 添字修飾のプレフィックスを格納
            string preIndexQualification = "";
            // デバイス修飾 番号のプレフィックスを格納
            string REGIST_NUM = "";
            // 拡張デバイス修飾 番号のプレフィックスを格納
            string EXTENSION_NUM = "";
            // 拡張デバイス修飾 テキストのプレフィックスを格納
            string str_extensionModification = "";


            // The manager fills this structure. Its device code, extension code, extension number
            // and two modification words drive both the qualification screening and the rebuilt
            // name.
            EDeviceName device = new EDeviceName();
            // A zero result means the manager parsed the name. Any other value goes to the else
            // branch and the name is refused before any pattern is tried.
            UInt32 result = dzClientManager.ConvertToEDevCodeFromString(checkData, device);

            if (result == 0)
            {
                // Copies the parsed codes into deviceInfo so the checks below and the caller read
                // them from one place. The numeric device codes compared below are the keys of the
                // nameList table in ConvertToDeviceName; for example, 0xC0 (192) maps to TC and
                // 0xA8 (168) to D.
                deviceInfo.IExtensionDeviceNo = device.wExtNo;
                deviceInfo.IIntermediateCodeDevice = device.cDevCode;
                deviceInfo.IIntermediateCodeExtension = device.cExtCode;
                deviceInfo.IDeviceModification = device.wDevMod;
                deviceInfo.IExtensionModification = device.wExtMod;

                // In Low and High mode the device codes 192, 195 and 198, which nameList maps to
                // TC, CC and SC, are refused at once. Mid mode lets them through to the later
                // checks, and the TS/TC/CS/CC/SS/SC handling block then accepts them there.
                if ((mode == DeviceCheckMode.Low) || (mode == DeviceCheckMode.High))
                {
                    //TC、CC、SCは対象外とする
                    if (
                        (deviceInfo.IIntermediateCodeDevice == 192) ||
                        (deviceInfo.IIntermediateCodeDevice == 195) ||
                        (deviceInfo.IIntermediateCodeDevice == 198)
                        )
                    {
                        return false;
                    }
                }

                //間接指定修飾の検証
                if (((deviceInfo.IDeviceModification & 0x800) == 0x800) ||
                    ((deviceInfo.IDeviceModification & 0x1800) == 0x1800))
                {
                    // BIndirectAssignment is what the mode gate after the parse reads: High and
                    // Mid both refuse any name with it set, while Low accepts it.
                    deviceInfo.BIndirectAssignment = true;
                    if ((deviceInfo.IDeviceModification & 0x800) > 0)
                    {
                        preIndirectAssignment = "@";
                    }
                    else
                    {
                        preIndirectAssignment = "@H";
                    }
                }

                //添字修飾
                if ((deviceInfo.IDeviceModification & 0xC000) > 0)
                {
                    // This flag on its own makes High mode refuse the name at the mode gate. In
                    // Mid mode it makes the FX/FY, decimal BL\S and FD blocks refuse the name.
                    deviceInfo.BIndexQualification = true;

                    if ((deviceInfo.IDeviceModification & 0xC000) == 0x4000)
                    {
                        preIndexQualification = "Z";
                    }
                    //INDEXQDEF_ZZ
                    else if ((deviceInfo.IDeviceModification & 0xC000) == 0xC000)
                    {
                        preIndexQualification = "ZZ";
                    }
                    else
                    {
                        //想定外の修飾はデバイス修飾情報を表示しない。
                        preIndexQualification = "";
                    }

                    // Z qualification on TC, TS, CC, CS, SC or SS (codes 192, 193, 195, 196, 198,
                    // 199 in nameList) is allowed only with register 0 or 1. The register is the
                    // low byte of the modification word, so a word of 0x4002 gives tmp 2 and the
                    // name is refused.
                    if (preIndexQualification == "Z")
                    {
                        // 下記デバイスの添字修飾Ｚ（Z0、Z1以外）を無効とする。
                        // TC、TS、CC、CS、SC、SS
                        if ((192 == deviceInfo.IIntermediateCodeDevice) ||
                            (193 == deviceInfo.IIntermediateCodeDevice) ||
                            (195 == deviceInfo.IIntermediateCodeDevice) ||
                            (196 == deviceInfo.IIntermediateCodeDevice) ||
                            (198 == deviceInfo.IIntermediateCodeDevice) ||
                            (199 == deviceInfo.IIntermediateCodeDevice))
                        {
                            // Masking with 0xFF keeps the value in 0..255, so the conversion to
                            // UInt16 cannot overflow.
                            UInt16 tmp = Convert.ToUInt16(deviceInfo.IDeviceModification & 0xFF);
                            if (tmp > 1)
                            {
                                return false;
                            }
                        }
                        // 下記デバイスの添字修飾Ｚを無効とする。
                        // S
                        if (152 == deviceInfo.IIntermediateCodeDevice)
                        {
                            // Code 152 is S in nameList. Z qualification on it is refused here
                            // only in Low mode. In High mode the index flag already set above
                            // makes the mode gate refuse the name, so only Mid passes it on.
                            if (mode == DeviceCheckMode.Low)
                            {
                                return false;
                            }
                        }
                    }
                    else if (preIndexQualification == "ZZ")
                    {
                        // ZZ qualification is accepted only on codes 168, 176 and 180, which
                        // nameList maps to D, ZR and W; every other device code is refused.
                        if ((176 != deviceInfo.IIntermediateCodeDevice) &&
                            (168 != deviceInfo.IIntermediateCodeDevice) &&
                            (180 != deviceInfo.IIntermediateCodeDevice))
                        {
                            //D、ZR、W以外を無効とする。
                            return false;
                        }
                        // Code 249 is the J entry of nameList2. A ZZ-qualified device reached
                        // through a J link is refused even when its own code is D, ZR or W.
                        if (249 == deviceInfo.IIntermediateCodeExtension)
                        {
                            //リンクダイレクトデバイス(J)を無効とする。
                            return false;
                        }
                        // The Format and Parse pair just turns the low byte into an int. Registers
                        // 19 and above are refused, so ZZ0 to ZZ18 pass and a low byte of 0x13
                        // fails.
                        if (int.Parse(string.Format("{0}", (deviceInfo.IDeviceModification & 0xFF))) >= 19)
                        {
                            return false;
                        }
                    }

                    // Keeps the register as the decimal text of the low byte; for example, a
                    // modification word of 0x4005 gives prefix 'Z' and REGIST_NUM '5'. It stays
                    // empty when no index bits are set, and it is used only for the device part of
                    // the name.
                    REGIST_NUM = string.Format("{0}", (deviceInfo.IDeviceModification & 0xFF));
                }

                //拡張デバイス修飾
                if ((deviceInfo.IExtensionModification & 0xC000) > 0)
                {
                    // Extension qualification sets the same BIndexQualification flag, so the mode
                    // gate and the Mid-mode vetoes treat a qualified link part like a qualified
                    // device.
                    deviceInfo.BIndexQualification = true;

                    // Here 0x4000 gives 'Z' and every other non-zero value of the 0xC000 bits
                    // gives 'ZZ'.
                    if ((deviceInfo.IExtensionModification & 0xC000) == 0x4000)
                    {
                        str_extensionModification = "Z";
                    }
                    //INDEXQDEF_ZZ
                    else
                    {
                        str_extensionModification = "ZZ";
                    }

                    // These vetoes mirror the device-word block above: Z is limited to registers 0
                    // and 1 on TC, TS, CC, CS, SC and SS and refused on S in Low mode. ZZ is
                    // limited to D, ZR and W, with no J link and a register below 19.
                    if (str_extensionModification == "Z")
                    {
                        // 下記デバイスの添字修飾Ｚ（Z0、Z1以外）を無効とする。
                        // TC、TS、CC、CS、SC、SS
                        if ((192 == deviceInfo.IIntermediateCodeDevice) ||
                            (193 == deviceInfo.IIntermediateCodeDevice) ||
                            (195 == deviceInfo.IIntermediateCodeDevice) ||
                            (196 == deviceInfo.IIntermediateCodeDevice) ||
                            (198 == deviceInfo.IIntermediateCodeDevice) ||
                            (199 == deviceInfo.IIntermediateCodeDevice))
                        {
                            UInt16 tmp = Convert.ToUInt16(deviceInfo.IDeviceModification & 0xFF);
                            if (tmp > 1)
                            {
                                return false;
                            }
                        }
                        // 下記デバイスの添字修飾Ｚを無効とする。
                        // S
                        if (152 == deviceInfo.IIntermediateCodeDevice)
                        {
                            if (mode == DeviceCheckMode.Low)
                            {
                                return false;
                            }
                        }
                    }
                    else if (str_extensionModification == "ZZ")
                    {
                        if ((176 != deviceInfo.IIntermediateCodeDevice) &&
                            (168 != deviceInfo.IIntermediateCodeDevice) &&
                            (180 != deviceInfo.IIntermediateCodeDevice))
                        {
                            //D、ZR、W以外を無効とする。
                            return false;
                        }
                        if (249 == deviceInfo.IIntermediateCodeExtension)
                        {
                            //リンクダイレクトデバイス(J)を無効とする。
                            return false;
                        }
                        if (int.Parse(string.Format("{0}", (deviceInfo.IDeviceModification & 0xFF))) >= 19)
                        {
                            return false;
                        }
                    }

                    // Keeps the extension register as the decimal text of the extension word's low
                    // byte. Only the link-type patterns below pass it, together with the extension
                    // prefix, to AddStringQualification.
                    EXTENSION_NUM = string.Format("{0}", (deviceInfo.IExtensionModification & 0xFF));
                }

                //デバイス名文字列を作成してcheckDataを上書き（変換時に情報量が落ちているはずなので）
                try
                {
                    // The rebuilt name has the device letters, number, K digit prefix, bit suffix
                    // and any link part, but none of the '@', 'Z' or 'ZZ' text. The patterns below
                    // therefore always see the bare form, and the qualifier text is passed back in
                    // through AddStringQualification with the prefixes collected above.
                    checkData = ConvertToDeviceName(device);
                }
                catch (Exception)
                {
                    return false;
                }
                // ConvertToDeviceName returns null when the extension code is not zero, not the
                // device code and not in 248..254. That case, like an empty result, is refused.
                if (string.IsNullOrEmpty(checkData))
                {
                    return false;
                }
            }
            else
            {
                // Reached when the manager's parse result is non-zero. The name is refused without
                // trying any pattern, and deviceInfo keeps only the raw string.
                return false;
            }
            
            // Mode gate. High refuses any indirect or index qualification on either the device or
            // the link part, Mid refuses indirect assignment only, and Low applies neither rule
            // here.
            if (mode == DeviceCheckMode.High)
            {
                if (deviceInfo.BIndexQualification
                    || deviceInfo.BIndirectAssignment)
                {
                    return false;
                }
            }
            else if (mode == DeviceCheckMode.Mid)
            {
                if (deviceInfo.BIndirectAssignment)
                {
                    return false;
                }
            }

            // Patterns are tried from top to bottom and every handling block returns, so the first
            // handling pattern that matches decides the result. The first few blocks only refuse
            // names for a mode and fall through when they do not refuse, letting a later block do
            // the real work.
            Match match;

            // TC, CC, SC and Z names are refused in High mode. This filter covers every Z index
            // register of up to five digits, so in High mode the Z handling block further down is
            // never reached.
            match = Regex.Match(checkData, @"^(TC|CC|SC|Z)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
            }

            // Together with the next check this refuses DX and DY names in both High and Low mode,
            // so only other modes reach the X/Y/DX/DY block below. A DX or DY name with five hex
            // digits matches here but not the four-digit handling pattern, and it ends in the
            // final refusal.
            match = Regex.Match(checkData, @"^(DX|DY)([0-9A-F]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
            }

            // Low-mode half of the DX/DY filter. The pattern is the same as above, and each check
            // tests one mode.
            match = Regex.Match(checkData, @"^(DX|DY)([0-9A-F]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }
            }

            // U\G buffer names are refused in High mode here. The U\G handling block further down
            // has no mode test of its own and relies on this one.
            match = Regex.Match(checkData, @"^(U)([0-9A-F]{1,4})(\\)(G)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
            }

            // The hex digit class also matches purely decimal link numbers, so every name the
            // later decimal BL\S pattern accepts is already refused here in High mode. A name with
            // a hex link number such as 'BL1A\S0' passes this filter in other modes but matches no
            // handling pattern.
            match = Regex.Match(checkData, @"^(BL)([0-9A-F]{1,4})(\\)(S)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
            }

            // U\G with a bit suffix is refused in High mode; the handling block for this form
            // repeats the same test.
            match = Regex.Match(checkData, @"^(U)([0-9A-F]{1,4})(\\)(G)([0-9]{1,5})(\.)([0-9A-F])$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
            }

            // L, F and V are parsed as decimal bit devices numbered 0 to 32767. The format is the
            // letter plus a '{0}' placeholder, so one string renders both the start name and the
            // end name.
            match = Regex.Match(checkData, @"^(L|F|V)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                // The indirect prefix and the device index qualifier with REGIST_NUM, collected
                // during screening, are passed to AddStringQualification. Because StrDevice and
                // deviceEnd are both formatted from this result, whatever it adds appears in both.
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                // BNormalOnly is false for every plain single-device form in this method and true
                // for every link, K-digit and bit form.
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                // The regex allows at most five decimal digits, so the parse cannot overflow an
                // int; the upper bound is enforced by the IDeviceMax test rather than by the
                // pattern.
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                // The start must not exceed IDeviceMax, so L40000 passes the regex but fails here.
                // deviceInfo is already filled when this or the end test fails, so a false result
                // still carries the parsed fields.
                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The last device is start + points - 1; for example, L100 with 16 points ends at
                // L115. A points value of 0 gives an end one below the start, which still passes
                // the max test.
                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                // The end name comes from the same format as StrDevice, so its prefix and any
                // added qualifier text match the start name.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // TS, TC, CS, CC, SS and SC share the limit 0..25471. TC, CC and SC reach this block
            // only in modes other than Low and High, because of the code check after the parse.
            match = Regex.Match(checkData, @"^(TS|TC|CS|CC|SS|SC)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // For example, TS25470 with 2 points ends at TS25471 and passes, but with 3 points
                // the end is 25472 and the name is refused.
                deviceInfo.IDeviceMax = 25471u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Same end rule as every single-device block: start plus points minus one, tested
                // against the same IDeviceMax as the start.
                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // SM numbers run from 0 to 2047; SM2040 with 10 points ends at 2049 and is refused.
            match = Regex.Match(checkData, @"^(SM)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // 2047 is also the limit of SD and of the K-digit SM forms further down.
                deviceInfo.IDeviceMax = 2047u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // M is decimal and runs to 61439. The pattern cannot take 'SM' names, because its
            // anchor requires the string to start with M.
            match = Regex.Match(checkData, @"^(M)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // 61439 is shared with B and with the K-digit M and B forms.
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // X, Y, DX and DY are numbered in hex: the number is parsed base 16 and the format
            // uses {0:X}. For example, X1F0 is 496, and with 16 points the end is 511, rendered
            // 'X1FF'. DX and DY reach this block only in modes other than High and Low.
            match = Regex.Match(checkData, @"^(X|Y|DX|DY)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // 8191 is 0x1FFF, so X1FFF is the last accepted number and X2000 is refused.
                deviceInfo.IDeviceMax = 8191u;
                // For hex-numbered devices StrDevice is the manager's canonical spelling of the
                // input as typed, not the format applied to the number. The same normalisation is
                // applied to deviceEnd below so that both names are written the same way.
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                // The end name is formatted from the number, then passed through the manager so
                // its spelling matches StrDevice.
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SB is hex-numbered up to 32767 (0x7FFF); SB7FF0 with 16 points ends at SB7FFF and
            // passes, one more point is refused.
            match = Regex.Match(checkData, @"^(SB)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // B is hex-numbered up to 61439 (0xEFFF), the same count as M but written in hex.
            match = Regex.Match(checkData, @"^(B)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // FX and FY take exactly one hex digit, so the start is always 0..15 and the start
            // test never fails. The end test still refuses FXF with 2 points. In Mid mode any
            // index qualification is refused here.
            match = Regex.Match(checkData, @"^(FX|FY)([0-9A-F]{1})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.Mid)
                {
                    if (deviceInfo.BIndexQualification)
                    {
                        return false;
                    }
                }

                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                // With the single-digit pattern, points above 16 can never fit: FX0 with 17 points
                // ends at 16 and is refused.
                deviceInfo.IDeviceMax = 15u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Decimal BL\S: the link number may be 0..319 and the S number 0..511. High mode was
            // already refused by the hex BL\S filter above, and Mid mode refuses index
            // qualification here.
            match = Regex.Match(checkData, @"^(BL)([0-9]{1,3})(\\)(S)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.Mid)
                {
                    if (deviceInfo.BIndexQualification)
                    {
                        return false;
                    }
                }

                // toNo is read first but tested only after deviceInfo is filled, so a link-number
                // refusal still leaves the parsed fields in deviceInfo.
                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0}";
                // The link part ('BL' plus its number) gets the indirect prefix and the extension
                // qualifier with EXTENSION_NUM. The device part gets only the device index
                // qualifier and REGIST_NUM, with an empty indirect prefix. The two halves are then
                // joined by the backslash taken from the third group.
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 511u;

                // Unlike the other link forms, decimal BL\S builds StrDevice from the format and
                // not from the manager's canonical spelling.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                // The Parts fields split the name for display: the link part with its backslash,
                // an empty digit part, the device letter with its number, and an empty bit part.
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                // Link numbers above 319 are refused, for example BL320\S0. Link number 0 is
                // accepted, unlike the J forms.
                if (toNo > 319)
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // J link to X or Y: the network number is decimal and must be 1..255, and the device
            // number is hex with a limit of 16383 (0x3FFF). The whole form is refused in High
            // mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(X|Y)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                // As with BL, the J part carries the indirect and extension qualifiers while the X
                // or Y part carries only the device index qualifier.
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                // The device number is hex: J1\X10 gives IDeviceNo 16, and with 8 points the end
                // is 0x17, rendered 'J1\X17' before normalisation.
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 16383u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                // The network number must be 1..255, so J0\X0 and J256\X0 are refused. Three
                // decimal digits allow up to 999, so this test is what bounds it.
                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link to SB: only three hex digits are allowed and the limit is 511 (0x1FF).
            // J1\SB200 therefore matches the pattern but fails the max test. The network rule is
            // 1..255 as for the other J forms.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(SB)([0-9A-F]{1,3})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 511u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link to W: a word device with a hex number up to 16383 and the usual 1..255
            // network rule. It is refused in High mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(W)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 16383u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link to SW: a word device, hex, up to 511, so J1\SW200 is refused by the max test
            // even though four hex digits are allowed.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(SW)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 511u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // D is decimal with up to seven digits and a limit of 421887. D421887 is the last
            // accepted start, and D1000000 is refused by the max test. A ZZ-qualified D arrives
            // here only with register 0..18.
            match = Regex.Match(checkData, @"^(D)([0-9]{1,7})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 421887u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // TN, CN, SN and R are decimal word devices limited to 32767.
            match = Regex.Match(checkData, @"^(TN|CN|SN|R)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // T, C and ST are decimal word devices with the same 25471 limit as the TS/TC group.
            // The anchors keep 'TS' and 'TC' names out, because a digit must follow the letter.
            match = Regex.Match(checkData, @"^(T|C|ST)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 25471u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // SD is decimal, 0..2047. Its bit form is handled further down.
            match = Regex.Match(checkData, @"^(SD)([0-9]{1,5})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 2047u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // W is hex with up to six digits, and its limit 421887 is 0x66FFF, the same count as D
            // but written in hex. W66FFF passes and W67000 fails the max test.
            match = Regex.Match(checkData, @"^(W)([0-9A-F]{1,6})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 421887u;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SW is hex up to 28671 (0x6FFF). A four-digit name such as SW7000 matches the pattern
            // and is refused by the max test.
            match = Regex.Match(checkData, @"^(SW)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 28671u;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // Z index registers: the pattern allows two digits and the limit is 19, so Z20 to Z99
            // are refused by the max test. High mode never reaches this block because the
            // TC/CC/SC/Z filter refused it earlier.
            match = Regex.Match(checkData, @"^(Z)([0-9]{1,2})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 19u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // FD takes one digit 0..4, so the start never exceeds the limit, but FD3 with 3 points
            // ends at FD5 and is refused. In Mid mode any index qualification is refused.
            match = Regex.Match(checkData, @"^(FD)([0-4]{1})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.Mid)
                {
                    if (deviceInfo.BIndexQualification)
                    {
                        return false;
                    }
                }

                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 4u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // ZR is decimal with up to seven digits and a limit of 393215. It is one of the three
            // devices that accept ZZ qualification.
            match = Regex.Match(checkData, @"^(ZR)([0-9]{1,7})$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = false;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 393215u;
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // U\G: the unit number is hex and must not exceed 0xFF, so U100\G0 is refused. G is
            // decimal up to 65535. High mode was refused by the filter near the top, and no
            // Mid-mode index test applies here.
            match = Regex.Match(checkData, @"^(U)([0-9A-F]{1,4})(\\)(G)([0-9]{1,5})$");
            if (match.Success)
            {
                // Unlike J and BL, the unit number is parsed base 16, so U1F\G0 gives toNo 31.
                int toNo = Convert.ToInt32(match.Groups[2].Value, 16);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 65535u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (toNo > 255)
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K-digit form on L, F or V: 'K' and a digit 1..4 in front of the device. It is
            // refused in High mode. The K5..K8 variant that follows is refused in both High and
            // Low mode.
            match = Regex.Match(checkData, @"^(K)([1-4])(L|F|V)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                // The K digit is parsed separately so IDeviceDegit can be derived from it. The
                // format is rebuilt from the parsed value, so it keeps 'K', the digit and the
                // letter in front of the number placeholder.
                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(L,F,V) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 32767u;
                // IDeviceDegit is the digit times four: K1 gives 4 and K4 gives 16.
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;//L,F,V
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The end advances by one device number per point, not by the K width: K4L100 with
                // 2 points ends at K4L101.
                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K5..K8 on L, F or V uses the same fields as the block above but is refused in High
            // and Low mode, so it passes only in other modes. K8 gives IDeviceDegit 32.
            match = Regex.Match(checkData, @"^(K)([5-8])(L|F|V)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                // Same derivation as the K1..K4 form: the digit is parsed base 10 and multiplied
                // by four below.
                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(L,F,V) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;//L,F,V
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K1..K4 on SM: the device range is 0..2047, and the form is refused in High mode.
            match = Regex.Match(checkData, @"^(K)([1-4])(SM)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(SM) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                // SM keeps its own 2047 limit in the K form, so K4SM2047 with 2 points is refused.
                deviceInfo.IDeviceMax = 2047u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K5..K8 on SM, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(K)([5-8])(SM)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(SM) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 2047u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K1..K4 on M: the range is 0..61439 with a decimal number, and the form is refused in
            // High mode.
            match = Regex.Match(checkData, @"^(K)([1-4])(M)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(M) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K5..K8 on M, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(K)([5-8])(M)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(M) + "{0}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K1..K4 on SB: the number is hex and formatted with {0:X}. As with other hex devices,
            // StrDevice and deviceEnd are normalised through the manager. The form is refused in
            // High mode.
            match = Regex.Match(checkData, @"^(K)([1-4])(SB)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(SB) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                // The SB number in the K form is parsed base 16, so K4SB10 gives IDeviceNo 16.
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5..K8 on SB, refused in High and Low mode; the rest matches the K1..K4 SB block.
            match = Regex.Match(checkData, @"^(K)([5-8])(SB)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(SB) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 32767u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K1..K4 on X or Y: hex numbers up to 8191 (0x1FFF), refused in High mode. K2X1FFF
            // with 2 points ends past the limit and is refused.
            match = Regex.Match(checkData, @"^(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(X or Y) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 8191u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5..K8 on X or Y, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(X or Y) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 8191u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K1..K4 on B: hex numbers up to 61439 (0xEFFF), refused in High mode.
            match = Regex.Match(checkData, @"^(K)([1-4])(B)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(B) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5..K8 on B, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(K)([5-8])(B)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int setKNo = Convert.ToInt32(match.Groups[2].Value, 10);

                //デバイス名フォーマット文字列="K" + 分割番号(1) + 分割情報(B) + "{0:X}"
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + setKNo.ToString() + match.Groups[3].Value + "{0:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 61439u;
                deviceInfo.IDeviceDegit = setKNo * 4;
                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[3].Value + match.Groups[4].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // BL link with a K-digit S device: the K digit comes from the fifth group, and the
            // device part of the format holds 'K', the digit and 'S' before the number
            // placeholder. The K text thus sits after the backslash. Link number limit 319, S
            // limit 511, refused in High mode.
            match = Regex.Match(checkData, @"^(BL)([0-9]{1,3})(\\)(K)([1-4])(S)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                // The K digit here is the fifth group, because the link part occupies the first
                // three.
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 511u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                // Like the plain decimal BL\S form, StrDevice comes from the format rather than
                // from the manager's spelling.
                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (toNo > 319)
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // K5..K8 variant of BL\K\S, refused in High and Low mode; the same link and device
            // limits apply.
            match = Regex.Match(checkData, @"^(BL)([0-9]{1,3})(\\)(K)([5-8])(S)([0-9]{1,5})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 10);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 511u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo);

                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if (toNo > 319)
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);

                return true;
            }

            // J link with a K-digit X or Y: network 1..255 decimal, hex device number up to 16383,
            // IDeviceDegit from the K digit. Refused in High mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(K)([1-4])(X|Y)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 16383u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5..K8 variant of J\K X/Y, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(K)([5-8])(X|Y)([0-9A-F]{1,4})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 16383u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link with a K-digit SB: three hex digits, limit 511, network 1..255. Refused in
            // High mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(K)([1-4])(SB)([0-9A-F]{1,3})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 511u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // K5..K8 variant of J\K SB, refused in High and Low mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(K)([5-8])(SB)([0-9A-F]{1,3})$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }
                if (mode == DeviceCheckMode.Low)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                int setKNo = Convert.ToInt32(match.Groups[5].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + match.Groups[5].Value + match.Groups[6].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2;
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = false;
                deviceInfo.BDeviceDegit = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Word;
                deviceInfo.IDeviceMax = 511u;
                deviceInfo.IDeviceDegit = setKNo * 4;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsNo = match.Groups[6].Value + match.Groups[7].Value;
                deviceInfo.StrDevicePartsBit = "";

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + points - 1;
                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // D with a bit suffix. The format has two placeholders, {0} for the word number and
            // {1:X} for the bit, and the bit is parsed base 16, so '.F' is 15. DeviceType is Bit
            // even though D is a word device elsewhere.
            match = Regex.Match(checkData, @"^(D)([0-9]{1,7})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                // The bit is one hex digit, so IDeviceBit is always 0..15 and needs no range test
                // of its own.
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 421887u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // Points are counted in bits across 16-bit words. From D100.F with 3 points, 15 +
                // 3 - 1 = 17 gives endDevice 100 + 1 = 101 and endBit 1, so deviceEnd is 'D101.1'.
                // Only the end word is tested against IDeviceMax.
                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                // Both placeholders are filled, so the end name keeps the dotted form of the start
                // name.
                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);

                return true;
            }

            // R with a bit suffix: decimal word up to 32767 and the same 16-bit carry rule as D.
            // R32767.F with 2 points moves to word 32768 and is refused.
            match = Regex.Match(checkData, @"^(R)([0-9]{1,5})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 32767u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);

                return true;
            }

            // SD with a bit suffix: decimal word 0..2047 and the same carry rule.
            match = Regex.Match(checkData, @"^(SD)([0-9]{1,5})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 2047u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);

                return true;
            }

            // W with a bit suffix: both the word and the bit are hex, and the limit is 421887
            // (0x66FFF). StrDevice and deviceEnd go through the manager's spelling like other hex
            // devices.
            match = Regex.Match(checkData, @"^(W)([0-9A-F]{1,6})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                // The word is parsed base 16 here, unlike D, R, SD and ZR bit forms, where it is
                // decimal.
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 421887u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // SW with a bit suffix: hex word up to 28671 (0x6FFF), normalised through the manager.
            match = Regex.Match(checkData, @"^(SW)([0-9A-F]{1,4})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0:X}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 28671u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // ZR with a bit suffix: decimal word up to 393215.
            match = Regex.Match(checkData, @"^(ZR)([0-9]{1,7})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 393215u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);

                return true;
            }

            // FD with a bit suffix: one digit 0..4. FD4.F with 2 points carries into FD5 and is
            // refused by the end test.
            match = Regex.Match(checkData, @"^(FD)([0-4]{1})(\.)([0-9A-F])$");
            if (match.Success)
            {
                deviceInfo.StrDeviceFormat = match.Groups[1].Value + "{0}" + match.Groups[3].Value + "{1:X}";
                deviceInfo.StrDeviceFormat = AddStringQualification(deviceInfo.StrDeviceFormat, preIndirectAssignment, preIndexQualification, REGIST_NUM);
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[2].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[4].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 4u;

                deviceInfo.StrDevice = string.Format(deviceInfo.StrDeviceFormat, deviceInfo.IDeviceNo, deviceInfo.IDeviceBit);
                deviceInfo.StrDevicePartsLink = "";
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[1].Value + match.Groups[2].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[3].Value + match.Groups[4].Value;

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);

                return true;
            }

            // U\G with a bit suffix: hex unit number up to 0xFF and decimal G up to 65535. The bit
            // placeholder goes after the device part, so the bit follows the G number. Refused in
            // High mode.
            match = Regex.Match(checkData, @"^(U)([0-9A-F]{1,4})(\\)(G)([0-9]{1,5})(\.)([0-9A-F])$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 16);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                // Only the word number and the bit are placeholders. The unit text is fixed in the
                // format, so deviceEnd keeps the same unit as the start.
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2 + match.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 10);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 65535u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[6].Value + match.Groups[7].Value;

                if (toNo > 255)
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                // The same 16-bit carry applies: U0\G10.E with 4 points gives 14 + 4 - 1 = 17, so
                // the end is G11 bit 1.
                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link to W with a bit suffix: network 1..255, hex word up to 16383, hex bit.
            // Refused in High mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(W)([0-9A-F]{1,4})(\.)([0-9A-F])$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2 + match.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 16383u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[6].Value + match.Groups[7].Value;

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }

            // J link to SW with a bit suffix: three hex digits for the word, limit 511, network
            // 1..255. Refused in High mode.
            match = Regex.Match(checkData, @"^(J)([0-9]{1,3})(\\)(SW)([0-9A-F]{1,3})(\.)([0-9A-F])$");
            if (match.Success)
            {
                if (mode == DeviceCheckMode.High)
                {
                    return false;
                }

                int toNo = Convert.ToInt32(match.Groups[2].Value, 10);
                string pre1 = match.Groups[1].Value + match.Groups[2].Value;
                string pre2 = match.Groups[4].Value + "{0:X}";
                pre1 = AddStringQualification(pre1, preIndirectAssignment, str_extensionModification, EXTENSION_NUM);
                pre2 = AddStringQualification(pre2, "", preIndexQualification, REGIST_NUM);
                deviceInfo.StrDeviceFormat = pre1 + match.Groups[3].Value + pre2 + match.Groups[6].Value + "{1:X}";
                deviceInfo.BNormalOnly = true;
                deviceInfo.BBitExpression = true;
                deviceInfo.IDeviceNo = Convert.ToInt32(match.Groups[5].Value, 16);
                deviceInfo.IDeviceBit = Convert.ToInt32(match.Groups[7].Value, 16);
                deviceInfo.DeviceType = DeviceInfo.deviceType.Bit;
                deviceInfo.IDeviceMax = 511u;

                deviceInfo.StrDevice = ConvertToCorrectDeviceName(original);
                deviceInfo.StrDevicePartsLink = match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value;
                deviceInfo.StrDevicePartsDegit = "";
                deviceInfo.StrDevicePartsNo = match.Groups[4].Value + match.Groups[5].Value;
                deviceInfo.StrDevicePartsBit = match.Groups[6].Value + match.Groups[7].Value;

                if ((255 < toNo) || (0 >= toNo))
                {
                    return false;
                }

                if (deviceInfo.IDeviceMax < deviceInfo.IDeviceNo)
                {
                    return false;
                }

                int endDevice = deviceInfo.IDeviceNo + ((deviceInfo.IDeviceBit + points - 1) / 16);
                int endBit = (deviceInfo.IDeviceBit + points - 1) % 16;

                if (deviceInfo.IDeviceMax < endDevice)
                {
                    return false;
                }

                deviceEnd = string.Format(deviceInfo.StrDeviceFormat, endDevice, endBit);
                deviceEnd = ConvertToCorrectDeviceName(deviceEnd);

                return true;
            }
            // Reached when no handling pattern matched. Names that only the filters above matched,
            // such as DX with five hex digits or BL\S with a hex link number, end here as refused.
            return false;
        }

        /// <summary>
        /// Builds a name string from a parsed EDeviceName using two code-to-letters tables:
        /// nameList for device codes and nameList2 for the link codes 248..254 that have entries.
        /// It throws KeyNotFoundException for a code with no entry and returns null for an
        /// extension code with no known layout. Otherwise it returns the device part, preceded by
        /// the link part and a backslash when a link is present. The K digit and bit suffix are
        /// added by AppendDigit and AppendBit.
        /// </summary>
        private string ConvertToDeviceName(EDeviceName device)
        {
            // Both tables are built anew on each call and used only for keyed lookup through the
            // indexer.
            SortedList<byte, ConvertDeviceNameInfo> nameList = new SortedList<byte, ConvertDeviceNameInfo>();
            SortedList<byte, ConvertDeviceNameInfo> nameList2 = new SortedList<byte, ConvertDeviceNameInfo>();

            // Each entry's format string sets the radix of the number: {0:D} writes decimal and
            // {0:X} upper-case hex. This matches the digit classes that CheckDeviceName's patterns
            // expect for each device.
            nameList.Add(0x90, new ConvertDeviceNameInfo("M", "{0:D}"));
            nameList.Add(0x91, new ConvertDeviceNameInfo("SM", "{0:D}"));
            nameList.Add(0x92, new ConvertDeviceNameInfo("L", "{0:D}"));
            nameList.Add(0x93, new ConvertDeviceNameInfo("F", "{0:D}"));
            nameList.Add(0x94, new ConvertDeviceNameInfo("V", "{0:D}"));
            nameList.Add(0x98, new ConvertDeviceNameInfo("S", "{0:D}"));
            nameList.Add(0x9C, new ConvertDeviceNameInfo("X", "{0:X}"));
            nameList.Add(0x9D, new ConvertDeviceNameInfo("Y", "{0:X}"));
            nameList.Add(0x9E, new ConvertDeviceNameInfo("FX", "{0:X}"));
            nameList.Add(0x9F, new ConvertDeviceNameInfo("FY", "{0:X}"));
            nameList.Add(0xA0, new ConvertDeviceNameInfo("B", "{0:X}"));
            nameList.Add(0xA1, new ConvertDeviceNameInfo("SB", "{0:X}"));
            nameList.Add(0xA2, new ConvertDeviceNameInfo("DX", "{0:X}"));
            nameList.Add(0xA3, new ConvertDeviceNameInfo("DY", "{0:X}"));
            nameList.Add(0xA8, new ConvertDeviceNameInfo("D", "{0:D}"));
            nameList.Add(0xA9, new ConvertDeviceNameInfo("SD", "{0:D}"));
            nameList.Add(0xAA, new ConvertDeviceNameInfo("FD", "{0:D}"));
            nameList.Add(0xAB, new ConvertDeviceNameInfo("G", "{0:D}"));
            nameList.Add(0xAF, new ConvertDeviceNameInfo("R", "{0:D}"));
            nameList.Add(0xB0, new ConvertDeviceNameInfo("ZR", "{0:D}"));
            nameList.Add(0xB4, new ConvertDeviceNameInfo("W", "{0:X}"));
            nameList.Add(0xB5, new ConvertDeviceNameInfo("SW", "{0:X}"));
            nameList.Add(0xC0, new ConvertDeviceNameInfo("TC", "{0:D}"));
            nameList.Add(0xC1, new ConvertDeviceNameInfo("TS", "{0:D}"));
            nameList.Add(0xC2, new ConvertDeviceNameInfo("T", "{0:D}"));
            nameList.Add(0xC3, new ConvertDeviceNameInfo("CC", "{0:D}"));
            nameList.Add(0xC4, new ConvertDeviceNameInfo("CS", "{0:D}"));
            nameList.Add(0xC5, new ConvertDeviceNameInfo("C", "{0:D}"));
            nameList.Add(0xC6, new ConvertDeviceNameInfo("SC", "{0:D}"));
            nameList.Add(0xC7, new ConvertDeviceNameInfo("SS", "{0:D}"));
            nameList.Add(0xC8, new ConvertDeviceNameInfo("ST", "{0:D}"));
            nameList.Add(0xCC, new ConvertDeviceNameInfo("Z", "{0:D}"));
            nameList.Add(0xD8, new ConvertDeviceNameInfo("U", "{0:X}"));
            nameList.Add(0xDC, new ConvertDeviceNameInfo("BL", "{0:D}"));
            nameList.Add(0xE0, new ConvertDeviceNameInfo("J", "{0:D}"));

            // Only three link codes have entries: 0xF8 for U, 0xF9 for J and 0xFC for BL. Any
            // other code in 248..254 makes the lookup below throw, and CheckDeviceName turns that
            // exception into a refusal.
            nameList2.Add(0xF8, new ConvertDeviceNameInfo("U", "{0:X}"));
            nameList2.Add(0xFC, new ConvertDeviceNameInfo("BL", "{0:D}"));
            nameList2.Add(0xF9, new ConvertDeviceNameInfo("J", "{0:D}"));

            string dev = "";
            string extDev = "";
            string ext2Dev = "";
            string ext2DevNo = "";

            // The device letters from nameList are stored in ext2Dev and put in front of the
            // device number below. ext2DevNo later holds the link letters.
            ConvertDeviceNameInfo deviceInfo = nameList[device.cDevCode];
            ext2Dev = deviceInfo._deviceName;

            // With no extension code, the number is wDevNo alone, formatted in the device's radix.
            if (device.cExtCode == 0)
            {
                dev = string.Format(deviceInfo._format, device.wDevNo);
            }
            else if (device.cDevCode == device.cExtCode)
            {
                // An extension code equal to the device code carries the high half of a large
                // number. wExtNo 1 and wDevNo 0x2345 give 0x12345, which the decimal D format
                // writes as 'D74565'.
                dev = string.Format(deviceInfo._format, ((device.wExtNo << 16) | device.wDevNo));
            }
            else if (device.cExtCode >= 248 && device.cExtCode <= 254)
            {
                // For link codes 248..254, the top nibble of wExtNo extends the device number by
                // 16 bits and its low twelve bits are the link number. wExtNo 0x1005 with wDevNo
                // 0x20 gives device number 0x10020 and link number 5.
                dev = string.Format(deviceInfo._format, (((device.wExtNo & 0xF000) << 4) | device.wDevNo));

                ConvertDeviceNameInfo deviceInfo2 = nameList2[device.cExtCode];
                ext2DevNo = deviceInfo2._deviceName;
                // The link number uses the link entry's radix, hex for U and decimal for J and BL;
                // wExtNo 0x0A on U gives 'UA'.
                extDev = string.Format(deviceInfo2._format, (device.wExtNo & 0xFFF));
            }
            else
            {
                // Any other extension code has no known layout and yields null, which
                // CheckDeviceName treats as a refusal.
                return null;
            }

            // Both strings are built even when there is no link; the link string is then empty and
            // is not used in the result.
            string devNoStr = ext2Dev + dev;
            string extDevNoStr = ext2DevNo + extDev;

            // The digit prefix is added first and the bit suffix second, giving forms such as
            // 'K4M100' or 'D100.A'. Both helpers update the device and link strings by reference.
            AppendDigit(device, ref devNoStr, ref extDevNoStr);
            AppendBit(device, ref devNoStr, ref extDevNoStr);

            string str = "";
            // A link name is joined as link part, backslash, device part; 'J3' and 'X10' give
            // 'J3\X10'. Without a link, only the device part is returned, with its digit prefix
            // and bit suffix.
            if (!string.IsNullOrEmpty(ext2DevNo) && !string.IsNullOrEmpty(extDev))
            {
                //04/04/01 add Jがつくデバイスのデバイス名を反転して返す
                str = extDevNoStr + @"\" + devNoStr;
            }
            else
            {
                str = devNoStr;
            }

            return str;
        }

        /// <summary>
        /// Puts a 'K' digit prefix in front when bit 0x2000 of a modification word is set. The
        /// digit is bits 8..10 plus one, so a device word of 0x2300 gives 'K4'. The device word
        /// drives dev and the extension word drives extDev, and each string is left unchanged when
        /// its bit is clear.
        /// </summary>
        private void AppendDigit(EDeviceName device, ref string dev, ref string extDev)
        {
            string digit1 = "";
            if ((device.wDevMod & 0x2000) > 0)
            {
                // (mask 0x700) >> 8 yields 0..7, so the prefix runs from K1 to K8, the range the
                // K-digit patterns in CheckDeviceName accept.
                digit1 = string.Format("K{0:d}", ((device.wDevMod & 0x700) >> 8) + 1);
            }

            dev = digit1 + dev;

            string digit2 = "";
            if ((device.wExtMod & 0x2000) > 0)
            {
                digit2 = string.Format("K{0:d}", ((device.wExtMod & 0x700) >> 8) + 1);
            }

            extDev = digit2 + extDev;
        }

        /// <summary>
        /// Appends '.' and a low byte in hex when bit 0x1000 of a modification word is set; a
        /// device word of 0x100A turns 'D100' into 'D100.A'. The device string and the link string
        /// are each handled under their own word's flag.
        /// </summary>
        private void AppendBit(EDeviceName device, ref string dev, ref string extDev)
        {
            string bit1 = "";
            if ((device.wDevMod & 0x1000) > 0)
            {
                // The low byte is written with {0:X}, so bit 10 becomes 'A', which is the single
                // hex digit the bit-form patterns expect.
                bit1 = string.Format(".{0:X}", (device.wDevMod & 0xff));
            }

            dev += bit1;

            string bit2 = "";
            if ((device.wExtMod & 0x1000) > 0)
            {
                bit2 = string.Format(".{0:X}", (device.wDevMod & 0xff));
            }

            extDev += bit2;
        }

        /// <summary>
        /// デバイス名を正式な表記に変換する。
        /// </summary>
        /// <param name="deviceName">変換対象のデバイス名。</param>
        /// <returns>変換後のデバイス名</returns>
        protected override string ConvertToCorrectDeviceName(string deviceName)
        {
            // Round-trips a name through the manager to get its canonical spelling: the name is
            // parsed into an EDeviceName and then formatted back. The parse status is not
            // examined. correctName starts as the input and is passed by reference, so the input
            // comes back as given if the formatting call does not replace it. It relies on
            // dzClientManager having been set by GetInstance.
            string correctName = deviceName;
            EDeviceName device = new EDeviceName();
            dzClientManager.ConvertToEDevCodeFromString(deviceName, device);
            dzClientManager.ConvertToStringFromEDevCode(device, ref correctName);
            return correctName;
        }
    }
}
