/*
 * Decodes a logging data file, given as a byte array, into a GraphInfo. The GraphInfo holds a
 * group setting that describes the signals and a plot-info manager with one entry per sampled
 * record. IsMatch gives a quick yes-or-no test on the file header. ToObject repeats the header
 * checks, enforces a minimum and maximum version per format and looks up module info, then follows
 * one of two layouts chosen by the module type: fixed-size records for HSDL, NZ2DL and RDL, or
 * variable-length, flag-driven records for RCPU and FX5CPU. Between the signal table and the
 * records it builds the group setting, may apply the base setting file, and rejects files with no
 * displayable signal; afterwards it inserts separator entries wherever record index numbers jump.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    /// <summary>
    /// バイナリファイルを読み込むためのクラスです。
    /// </summary>
    public class LoggingBinaryReader : LoggingFileAccessor
    {
        /// <summary>
        /// When true, which is the default, ToObject runs the group setting built from the file
        /// through BaseSettingControll.Apply before it builds plot data. When false, the file's own
        /// signal settings are used as read.
        /// </summary>
        private bool isApplyBaseSetting = true;

        /// <summary>
        /// バイナリファイルを読み込むためのクラスのインスタンスを新規に作成します。
        /// </summary>
        public LoggingBinaryReader()
        {

        }
        /// <summary>
        /// ToObject reads this flag on each call, so it must be set before that call to take
        /// effect.
        /// </summary>
        public bool IsApplyBaseSetting
        {
            get { return isApplyBaseSetting; }
            set { isApplyBaseSetting = value; }
        }
        /// <summary>
        /// ファイルが当ローダで扱うことのできるものかどうかを判定します。
        /// </summary>
        /// <param name="data">データ列。</param>
        /// <returns>当ローダで扱うことのできるファイルならばtrue、そうでなければfalse。</returns>
        public override bool IsMatch(byte[] data)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (BinaryReader br = new BinaryReader(ms))
                {
                    string strID = new string(br.ReadChars(4));
                    // The version byte is read only to step past it to the type byte; ToObject
                    // enforces the version limits, and this method does not.
                    byte nVers = Convert.ToByte(br.ReadByte());
                    int nType = Convert.ToInt32(br.ReadByte());
                    string strUnit = new string(br.ReadChars(16));

                    // Five header combinations are accepted. The first three pair a file ID with
                    // both a type and a unit type. The RCPU and FX5CPU IDs need only their type,
                    // so their 16-character unit field is never compared.
                    if (strID.Equals(Definition.BINARY_TARGET_FILE_ID)
                        && nType.Equals(Definition.BINARY_TARGET_TYPE)
                        && strUnit.Equals(Definition.BINARY_TARGET_UNIT_TYPE))
                    {
                        return true;
                    }
                    else if (strID.Equals(Definition.BINARY_TARGET_FILE_ID)
                        && nType.Equals(Definition.BINARY_TARGET_TYPE_NZ)
                        && strUnit.Equals(Definition.BINARY_TARGET_UNIT_TYPE_NZ))
                    {
                        return true;
                    }
                    else if (strID.Equals(Definition.BINARY_TARGET_FILE_ID_RDL)
                        && nType.Equals(Definition.BINARY_TARGET_TYPE_RDL)
                        && strUnit.Equals(Definition.BINARY_TARGET_UNIT_TYPE_RDL))
                    {
                        return true;
                    }
                    else if (strID.Equals(Definition.BINARY_TARGET_FILE_ID_RCPU)
                        && nType.Equals(Definition.BINARY_TARGET_TYPE_RCPU))
                    {
                        return true;
                    }
                    else if (strID.Equals(Definition.BINARY_TARGET_FILE_ID_FX5CPU)
                        && nType.Equals(Definition.BINARY_TARGET_TYPE_FX5CPU))
                    {
                        return true;
                    }
                    else
                    {
                        // 不正なファイル
                        return false;
                    }
                }
            }
            catch
            {
                // A read past the end of short data, or any other exception, makes the method
                // answer false instead of throwing.
                return false;
            }
        }

        /// <summary>
        /// データ列をオブジェクトに変換します。
        /// </summary>
        /// <param name="data">データ列。</param>
        /// <returns>作成したオブジェクト。</returns>
        public override object ToObject(byte[] data)
        {
            // Stays null until the GraphInfo is built at the end. Every failure before that point
            // leaves by an exception, so a normal return carries a GraphInfo.
            GraphInfo ret = null;
            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // ファイルデータ読込
                int nFileLength = data.Length;

                // The header layout matches IsMatch, but the checks here are stricter: a bad ID,
                // type or unit type throws FormatException instead of returning false.
                string strFileId = new string(br.ReadChars(4));
                // The version byte is widened to ushort and compared below against a per-format
                // minimum and maximum.
                ushort nVers = br.ReadByte();
                byte nType = br.ReadByte();
                string strUnitType = new string(br.ReadChars(16));

                // 不正のファイルアクセス対策
                if (strFileId != Definition.BINARY_TARGET_FILE_ID
                    && strFileId != Definition.BINARY_TARGET_FILE_ID_RCPU
                    && strFileId != Definition.BINARY_TARGET_FILE_ID_RDL
                    && strFileId != Definition.BINARY_TARGET_FILE_ID_FX5CPU)
                {
                    throw new FormatException();
                }
                if (strFileId == Definition.BINARY_TARGET_FILE_ID)
                {
                    // With the shared file ID, the type byte and the unit type must each be one of
                    // the two variants, standard or NZ.
                    if (nType != Definition.BINARY_TARGET_TYPE
                        && nType != Definition.BINARY_TARGET_TYPE_NZ)
                    {
                        throw new FormatException();
                    }
                    else if (strUnitType != Definition.BINARY_TARGET_UNIT_TYPE
                        && strUnitType != Definition.BINARY_TARGET_UNIT_TYPE_NZ)
                    {
                        throw new FormatException();
                    }
                }
                // RCPU and FX5CPU files are checked by ID and type only; their unit field is read
                // but not validated.
                if (strFileId == Definition.BINARY_TARGET_FILE_ID_RCPU
                    && nType != Definition.BINARY_TARGET_TYPE_RCPU)
                {
                    throw new FormatException();
                }
                // RDL files need both the RDL type and the RDL unit type; a mismatch in either one
                // throws.
                if (strFileId == Definition.BINARY_TARGET_FILE_ID_RDL)
                {
                    if (nType == Definition.BINARY_TARGET_TYPE_RDL)
                    {
                        if (strUnitType != Definition.BINARY_TARGET_UNIT_TYPE_RDL)
                        {
                            throw new FormatException();
                        }
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }
                if (strFileId == Definition.BINARY_TARGET_FILE_ID_FX5CPU
                    && nType != Definition.BINARY_TARGET_TYPE_FX5CPU)
                {
                    throw new FormatException();
                }

                // ファイルバージョンチェック
                string strVersErrorMsg;
                // A version below the format's minimum raises NotSupportedException carrying a
                // localized message that names the logging file type. This is a different
                // exception type from the FormatException used for a malformed header.
                if (strFileId == Definition.BINARY_TARGET_FILE_ID
                    && nType == Definition.BINARY_TARGET_TYPE)
                {
                    if (nVers < Definition.BINARY_TARGET_VERS)
                    {
                        strVersErrorMsg = string.Format(Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(strVersErrorMsg);
                    }
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID
                    && nType == Definition.BINARY_TARGET_TYPE_NZ)
                {
                    if (nVers < Definition.BINARY_TARGET_VERS_NZ)
                    {
                        strVersErrorMsg = string.Format(Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(strVersErrorMsg);
                    }
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_RCPU
                    && nType == Definition.BINARY_TARGET_TYPE_RCPU)
                {
                    if (nVers < Definition.BINARY_TARGET_VERS_RCPU)
                    {
                        strVersErrorMsg = string.Format(Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(strVersErrorMsg);
                    }
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_RDL
                    && nType == Definition.BINARY_TARGET_TYPE_RDL)
                {
                    if (nVers < Definition.BINARY_TARGET_VERS_RDL)
                    {
                        strVersErrorMsg = string.Format(Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(strVersErrorMsg);
                    }
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_FX5CPU
                    && nType == Definition.BINARY_TARGET_TYPE_FX5CPU)
                {
                    if (nVers < Definition.BINARY_TARGET_VERS_FX5CPU)
                    {
                        strVersErrorMsg = string.Format(Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(strVersErrorMsg);
                    }
                }
                else
                {
                    // 当ルートには来ないが、念のため
                    throw new FormatException();
                }

                // ファイルにあるユニットタイプ（例：QD62D_1）が当ロジックで扱うことができるデータかどうかをチェック
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.ModuleInfo moduleInfo = null;
                // These branches cap the version from above and choose the module info. For the
                // shared ID the branch is picked by unit type, and for the other IDs by ID alone.
                // A header that fits no branch, for example one whose version is over the cap,
                // falls to the final else and gets FormatException.
                if (strFileId == Definition.BINARY_TARGET_FILE_ID
                    && nVers <= Definition.BINARY_TARGET_VERS
                    && strUnitType == Definition.BINARY_TARGET_UNIT_TYPE)
                {
                    // The key strings passed to GetModuleInfoHistorical are used as they stand.
                    // The Type of the returned module info is what selects the HSDL/NZ2DL/RDL or
                    // RCPU/FX5CPU layout from here on.
                    moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical("1"/*type*/);
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID
                    && nVers <= Definition.BINARY_TARGET_VERS_NZ
                    && strUnitType == Definition.BINARY_TARGET_UNIT_TYPE_NZ)
                {
                    moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical("NZ2DL_2"/*typeNZ*/);
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_RCPU
                    && nVers <= Definition.BINARY_TARGET_VERS_RCPU)
                {
                    moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical("RCPU_1"/*typeRCPU*/);
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_RDL
                    && nVers <= Definition.BINARY_TARGET_VERS_RDL
                    && strUnitType == Definition.BINARY_TARGET_UNIT_TYPE_RDL)
                {
                    moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical("RD81DL96_1"/*typeRD*/);
                }
                else if (strFileId == Definition.BINARY_TARGET_FILE_ID_FX5CPU
                    && nVers <= Definition.BINARY_TARGET_VERS_FX5CPU)
                {
                    moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical("FX5CPU_1"/*typeFX5CPU*/);
                }
                else
                {
                    // 当ルートには来ないが、念のため
                    throw new FormatException();
                }

                // A null module info is rejected as a format error, since every later branch reads
                // its Type.
                if (moduleInfo == null)
                {
                    throw new FormatException();
                }

                // Only the HSDL, NZ2DL and RDL layouts carry a 32-bit offset of the first record
                // and a 32-bit record size after the header. The RCPU and FX5CPU layouts go
                // straight to the flag word, so both values stay at zero for them.
                uint nDataStart = 0;
                if (moduleInfo.Type.Equals("HSDL") || moduleInfo.Type.Equals("NZ2DL"))
                {
                    nDataStart = br.ReadUInt32();
                }
                if (moduleInfo.Type.Equals("RDL"))
                {
                    // データ開始位置
                    nDataStart = br.ReadUInt32();
                }

                int nDataSize = 0;
                if (moduleInfo.Type.Equals("HSDL") || moduleInfo.Type.Equals("NZ2DL") || moduleInfo.Type.Equals("RDL"))
                {
                    nDataSize = br.ReadInt32();
                }

                // This flag word tells which optional fields each record carries; what each bit
                // means depends on the layout, as set out in the two branches below.
                ushort nIsIndex = br.ReadUInt16();
                bool isDateTime = false;
                bool isMsec = false;
                bool isTriggerConditionFlag = false;
                bool isIndex = false;
                bool isCycle = false;
                bool isStepNumber = false;
                bool isProgramNoInformation = false;
                bool isProgramNo = false;
                bool isSamplingCycle = false;

                // Fixed-record layout: bit 0x0001 means timestamp seconds, 0x0002 a sub-second
                // part, 0x0004 an index and 0x0008 a trigger condition. The record loop reads
                // these fields in that order when their bits are set. For example, flags 0x0005
                // give records with seconds and index but no sub-second or trigger field.
                if (moduleInfo.Type.Equals("HSDL") || moduleInfo.Type.Equals("NZ2DL") || moduleInfo.Type.Equals("RDL"))
                {
                    // サンプリングデータ
                    if ((nIsIndex & 0x0001) == 0x0001)
                    {
                        isDateTime = true;
                    }
                    if ((nIsIndex & 0x0002) == 0x0002)
                    {
                        isMsec = true;
                    }
                    if ((nIsIndex & 0x0004) == 0x0004)
                    {
                        isIndex = true;
                    }
                    if ((nIsIndex & 0x0008) == 0x0008)
                    {
                        isTriggerConditionFlag = true;
                    }
                }
                else if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                {
                    // サンプリングデータ以外対応
                    isDateTime = (nIsIndex & 0x0001) == 0x0001 ? true : false;
                    // Variable layout: 0x0001 timestamp, 0x0002 64-bit cycle, 0x0004 step number,
                    // 0x0008 program number and name per record, 0x0010 trigger condition, 0x0020
                    // index, 0x0080 file title in the header, 0x0100 program-name block before the
                    // records. Bit 0x0040 is not examined.
                    isCycle = (nIsIndex & 0x0002) == 0x0002 ? true : false;
                    isStepNumber = (nIsIndex & 0x0004) == 0x0004 ? true : false;
                    isProgramNoInformation = (nIsIndex & 0x0008) == 0x0008 ? true : false;
                    isTriggerConditionFlag = (nIsIndex & 0x0010) == 0x0010 ? true : false;
                    isIndex = (nIsIndex & 0x0020) == 0x0020 ? true : false;
                    isProgramNo = (nIsIndex & 0x0080) == 0x0080 ? true : false;
                    isSamplingCycle = (nIsIndex & 0x0100) == 0x0100 ? true : false;
                }

                // The file title exists only in the RCPU/FX5CPU layout, and only when flag 0x0080
                // is set. It is a 16-bit byte length followed by the raw bytes, and it is decoded
                // later, once the code page is known.
                ushort nFileTitleLen = 0;
                byte[] fileTitle = null;
                if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                {
                    if (isProgramNo)
                    {
                        // ファイルタイトル
                        nFileTitleLen = br.ReadUInt16();
                        // ReadBytes returns fewer bytes than asked for when the data ends early,
                        // rather than throwing.
                        fileTitle = br.ReadBytes(nFileTitleLen);
                    }
                }

                // サンプリング情報ブロック
                ushort nSignalCount = br.ReadUInt16();
                // These per-signal arrays are indexed by position in the signal table and drive
                // the record loops. signal[i] starts true and is cleared for signals of an
                // unsupported type, so their values are never added to a plot entry.
                bool[] signal = new bool[nSignalCount];
                ushort[] nDataSizes = new ushort[nSignalCount];
                Define.DATA_TYPE[] type = new Define.DATA_TYPE[nSignalCount];

                // Holds one SignalConfig per supported signal, in table order; it becomes the
                // group setting's signal list.
                ArrayList signalConfigs = new ArrayList();
                // code pageを自動判定するためのバッファ
                List<Byte> rawCommentBuffer = new List<Byte>();

                // ラベルは使用しない
                for (int i = 0; i < nSignalCount; i++)
                {
                    signal[i] = true; // 全部true

                    if (moduleInfo.Type.Equals("HSDL") || moduleInfo.Type.Equals("NZ2DL") || moduleInfo.Type.Equals("RDL"))
                    {
                        // Each entry holds the total entry size, the value size in bytes and a
                        // type code, followed by a comment that fills the rest. The entry size
                        // counts the three 16-bit fields, hence the subtraction of 6. An entry
                        // size of 38 leaves a 32-byte comment, and a size under 6 is a format
                        // error.
                        ushort nSignalInfoSize = br.ReadUInt16();

                        ushort nSignalDataSize = br.ReadUInt16();
                        // This is the signal's value size in every record; the record loop uses it
                        // to skip strings, binary values and unknown types.
                        nDataSizes[i] = nSignalDataSize;

                        ushort nVarTypeCode = br.ReadUInt16();

                        if (nSignalInfoSize < 6)
                        {
                            throw new FormatException();
                        }

                        // コメント
                        byte[] rawComment = br.ReadBytes(nSignalInfoSize - 6);

                        // Non-zero comment bytes from all signals are pooled, so that for HSDL and
                        // NZ2DL files the code page can be detected from every comment at once.
                        // RDL files fill this buffer too, but they get UTF-16LE whatever it
                        // contains.
                        foreach (byte b in rawComment)
                        {
                            if (b != 0)
                            {
                                rawCommentBuffer.Add(b);
                            }
                        }

                        // The type code and the value size together pick the data type. Code 1
                        // means signed, 2 unsigned and 4 BCD, each with size 2 or 4; code 3 means
                        // floating point with size 4 or 8. Any other size leaves UNDEF. For
                        // example, code 2 with size 4 gives ULONG, and code 1 with size 8 gives
                        // UNDEF.
                        Define.DATA_TYPE tmp = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.UNDEF;
                        if (nVarTypeCode == 0)
                        {
                            tmp = Define.DATA_TYPE.BIT;
                        }
                        else if (nVarTypeCode == 1)
                        {
                            if (nSignalDataSize == 2) { tmp = Define.DATA_TYPE.SHORT; }
                            else if (nSignalDataSize == 4) { tmp = Define.DATA_TYPE.LONG; }
                        }
                        else if (nVarTypeCode == 2)
                        {
                            if (nSignalDataSize == 2) { tmp = Define.DATA_TYPE.USHORT; }
                            else if (nSignalDataSize == 4) { tmp = Define.DATA_TYPE.ULONG; }
                        }
                        else if (nVarTypeCode == 3)
                        {
                            if (nSignalDataSize == 4) { tmp = Define.DATA_TYPE.FLOAT; }
                            else if (nSignalDataSize == 8) { tmp = Define.DATA_TYPE.DOUBLE; }
                        }
                        else if (nVarTypeCode == 4)
                        {
                            if (nSignalDataSize == 2) { tmp = Define.DATA_TYPE.BCD16; }
                            else if (nSignalDataSize == 4) { tmp = Define.DATA_TYPE.BCD32; }
                        }
                        else if (nVarTypeCode == 5)
                        {
                            tmp = Define.DATA_TYPE.STRING;
                        }
                        else if (nVarTypeCode == 6)
                        {
                            tmp = Define.DATA_TYPE.BINARY;
                        }
                        else
                        {
                            tmp = Define.DATA_TYPE.UNDEF;
                        }
                        type[i] = tmp;

                        // Codes above 6 exclude the signal and create no SignalConfig. Its value
                        // bytes are still skipped by nDataSizes in the record loop, which keeps
                        // the later fields aligned.
                        if (nVarTypeCode > 6)
                        {
                            // 続き読み。データ型、サイズ以外にマトモなロジックが無い。。。
                            signal[i] = false;
                        }
                        else
                        {
                            SignalConfig signalConfig = SignalConfigFactory.CreateInstance();
                            // No is 1-based and matches the signal's position in the file's table,
                            // even when earlier signals were excluded.
                            signalConfig.No = i + 1;
                            // RawName gets the undecoded comment bytes, including any zero bytes
                            // that were left out of the code-page buffer.
                            signalConfig.RawName = rawComment;
                            signalConfig.DataType = tmp;
                            signalConfig.DataSize = nSignalDataSize;
                            signalConfigs.Add(signalConfig);
                        }

                    }
                    else if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                    {
                        // An RCPU/FX5CPU entry holds entry size, output type and array element
                        // count. For output types up to 9 it goes on with a second flag word,
                        // value size, name length and name, and an optional comment.
                        ushort nSignalInfoSize = br.ReadUInt16();

                        ushort outputType = br.ReadUInt16();
                        ushort arrayElementQuantity = br.ReadUInt16();
                        // Codes 0 and 7 to 9 are mapped here directly, and codes 1 to 6 through
                        // GetDataTypeFromOutputType. These codes differ from the HSDL type codes:
                        // 2 means LONG here but an unsigned type there.
                        switch (outputType)
                        {
                            case 0x0000:
                                type[i] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.BIT;
                                break;
                            case 0x0001:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0002:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0003:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0004:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0005:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0006:
                                type[i] = (GetDataTypeFromOutputType(outputType));
                                break;
                            case 0x0007:
                                type[i] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.STRING;
                                break;
                            case 0x0008:
                                type[i] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.BINARY;
                                break;
                            case 0x0009:
                                type[i] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.TIME;
                                break;
                            default:
                                type[i] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.UNDEF;
                                break;
                        }
                        // Output types above 9 exclude the signal. Nothing more of its entry is
                        // read, and its value size stays 0.
                        if (outputType > 9)
                        {
                            // 続き読み。データ型、サイズ以外にマトモなロジックが無い。。。
                            signal[i] = false;
                        }
                        else
                        {
                            ushort outputType2 = br.ReadUInt16();
                            // Bit 0x0004 of the second flag word means a length-prefixed comment
                            // follows the name.
                            bool saveComment = (outputType2 & ((ushort)0x0004)) == ((ushort)0x0004);
                            ushort nSignalDataSize = br.ReadUInt16();
                            // BIT signals get a value size of 1 whatever the file states. The
                            // record loop reads BIT values as 16-bit words anyway, so this size
                            // only reaches the SignalConfig.
                            nSignalDataSize = type[i] == Define.DATA_TYPE.BIT ? (ushort)1 : nSignalDataSize;
                            nDataSizes[i] = nSignalDataSize;

                            ushort nNameLength = br.ReadUInt16();
                            byte[] rawLabelName = br.ReadBytes(nNameLength);

                            byte[] commentBytes = null;
                            ushort commentLength = 0;
                            if (saveComment)
                            {
                                commentLength = br.ReadUInt16();
                                commentBytes = br.ReadBytes(commentLength);
                            }

                            SignalConfig signalConfig = SignalConfigFactory.CreateInstance();
                            signalConfig.No = i + 1;
                            signalConfig.RawName = rawLabelName;
                            signalConfig.RawComment = commentBytes;
                            // The comment counts as output only when its flag is set and its
                            // length is non-zero, so a flagged but empty comment is treated as no
                            // comment.
                            signalConfig.IsOutputComment = saveComment && commentLength > 0 ? true : false;
                            signalConfig.DataType = type[i];
                            signalConfig.DataSize = nSignalDataSize;
                            signalConfigs.Add(signalConfig);
                        }
                    }
                }

                // Code page choice: RCPU, RDL and FX5CPU names and comments are UTF-16LE. Other
                // types, such as HSDL and NZ2DL, get a code page detected from the pooled comment
                // bytes.
                GroupSetting groupSetting = GroupSettingFactory.CreateInstance(signalConfigs);
                // ファイルタイプによって下記のように分岐処理を行う。
                if (moduleInfo.Type.Equals("RCPU"))
                {
                    groupSetting.IsApplyUTF16LE = true;
                    groupSetting.CurrentCodePage = Encoding.Unicode.CodePage;
                }
                else if (moduleInfo.Type.Equals("RDL"))
                {
                    groupSetting.IsApplyUTF16LE = true;
                    groupSetting.CurrentCodePage = Encoding.Unicode.CodePage;
                }
                else if (moduleInfo.Type.Equals("FX5CPU"))
                {
                    // FX5用のバイナリデータはUTF16にコード変換して格納されている
                    groupSetting.IsApplyUTF16LE = true;
                    groupSetting.CurrentCodePage = Encoding.Unicode.CodePage;
                }
                else
                {
                    int codepage = EncodingUtil.DetectEncoding(rawCommentBuffer.ToArray()).CodePage;
                    groupSetting.CurrentCodePage = codepage;
                }

                // The module info, format and file title are recorded only when the setting's
                // Config is a LoggingConfig; otherwise this whole step is skipped.
                LoggingConfig loggingConfig = groupSetting.Config as LoggingConfig;
                if (loggingConfig != null)
                {
                    loggingConfig.ModuleInfo = moduleInfo;
                    loggingConfig.FormatType = Define.FormatType.Binary;
                    if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                    {
                        if (isProgramNo)
                        {
                            // The title is decoded with the code page set above, which is UTF-16LE
                            // for RCPU and FX5CPU, so this step must stay after the code-page
                            // assignment. fileTitle is not null here because the same isProgramNo
                            // flag guarded its read.
                            loggingConfig.FileTitle = Encoding.GetEncoding(groupSetting.CurrentCodePage).GetString(fileTitle);
                        }
                    }
                }

                // Base settings are applied to a copy. Only a SUCCESS result is copied back, so
                // any other result leaves the group setting as it was built from the file.
                if (isApplyBaseSetting)
                {
                    GroupSetting oldGroupSetting = GroupSettingFactory.CreateInstance(new ArrayList());
                    oldGroupSetting.Copy(groupSetting);
                    //ファイルに含まれているGroupSettingクラスの情報に対して、基本設定ファイルを適用する
                    BaseSettingControll.RESULT result = BaseSettingControll.Apply(oldGroupSetting);
                    if (result == BaseSettingControll.RESULT.SUCCESS)
                    {
                        groupSetting.Copy(oldGroupSetting);
                    }
                }
                // 選択信号数の更新
                groupSetting.UpdateShowSignals();
                // 選択信号数と表示信号数のズレ（LW設定、LW表示）
                if (groupSetting.ShowSignalCount < 1)
                {
                    // After signal selection, possibly changed by the base settings, no signal is
                    // left to show. The file is then rejected with a localized message rather than
                    // producing an empty graph.
                    string errMsg = Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND;
                    throw new ApplicationException(errMsg);
                }

                // Data types are collected from the group setting's signal list after the base
                // settings step, not from the type array used for reading.
                var outputTypes = new Define.DATA_TYPE[groupSetting.AllSignalCount];
                {
                    for (int i = 0; i < groupSetting.AllSignalCount; i++)
                    {
                        SignalSetting signalSetting = groupSetting.AllSignals[i] as SignalSetting;
                        outputTypes[i] = signalSetting.Config.DataType;
                    }

                    // Every GraphPlotInfo created below shares this base, separators included.
                    var plotInfoBase = new GraphPlotInfoBase(groupSetting.AllSignalCount, groupSetting.ShowSignalCount, outputTypes);

                    if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                    {
                        // プログラム名情報ブロック読込
                        if (isSamplingCycle)
                        {
                            // The program-name block is a 32-bit length followed by that many
                            // bytes, which are skipped without use. The length is clamped to the
                            // bytes left in the stream.
                            uint nNameLength = br.ReadUInt32();
                            br.ReadBytes((int)Math.Min(nNameLength, br.BaseStream.Length - br.BaseStream.Position));
                        }
                    }

                    var plotInfos = new ArrayList();
                    if (moduleInfo.Type.Equals("HSDL") || moduleInfo.Type.Equals("NZ2DL") || moduleInfo.Type.Equals("RDL"))
                    {
                        // The record size must be positive and the data start must lie within the
                        // file. num counts whole records from start to end: with 1000 bytes of
                        // data, a start of 200 and a record size of 40, num is 20, and a trailing
                        // partial record is ignored.
                        if (nDataSize <= 0 || nDataStart > nFileLength)
                        {
                            throw new FormatException();
                        }
                        int num = (nFileLength - (int)nDataStart) / nDataSize;
                        // Records are read from the stated start offset, not from where the signal
                        // table ended, so any bytes in between are skipped.
                        br.BaseStream.Seek(nDataStart, SeekOrigin.Begin);
                        for (int j = 0; j < num; j++)
                        {
                            // Each record becomes one GraphPlotInfo that shares plotInfoBase.
                            var plotInfo = new GraphPlotInfo(plotInfoBase);

                            // Each fixed-size record starts with a byte that is discarded, and it
                            // ends with another discarded byte read after the signal values.
                            br.ReadByte();
                            uint seconds = 0;
                            if (isDateTime)
                            {
                                seconds = br.ReadUInt32();
                            }
                            uint microsec = 0;
                            if (isMsec)
                            {
                                microsec = br.ReadUInt32();
                            }
                            if (isDateTime)
                            {
                                DateTime dt = new DateTime(1970, 1, 1);
                                // Seconds count from the Unix epoch and are added to a DateTime of
                                // unspecified kind, so no time-zone conversion takes place.
                                dt = dt.AddSeconds(seconds);
                                if (isMsec)
                                {
                                    // The sub-second field holds microseconds, so a stored 500000
                                    // adds 500 ms to the time.
                                    double x = ((double)microsec / Math.Pow(10, 3));
                                    dt = dt.AddMilliseconds(x);
                                }

                                plotInfo.DateTime = dt;
                                plotInfo.IsValidDateTime = true;
                            }
                            else
                            {
                                // A record without a timestamp gets the current time as a
                                // placeholder; IsValidDateTime set to false marks that value as
                                // not from the file.
                                plotInfo.DateTime = DateTime.Now;
                                plotInfo.IsValidDateTime = false;
                            }

                            uint index = 0;
                            if (isIndex)
                            {
                                index = br.ReadUInt32();
                            }
                            if (isIndex)
                            {
                                plotInfo.Index = index;
                            }
                            else
                            {
                                // Without an index field, records are numbered 1, 2, 3 and so on
                                // in read order, so the separator pass below finds no gaps.
                                plotInfo.Index = (uint)(j + 1);
                            }

                            ushort nTriggerConditionFlag = 0x0000;
                            if (isTriggerConditionFlag)
                            {
                                nTriggerConditionFlag = br.ReadUInt16();
                            }
                            plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.NONE;
                            // Trigger codes 1, 2 and 3 map to ON, OFF and ONOFF; any other code
                            // keeps NONE.
                            if (isTriggerConditionFlag)
                            {
                                if (nTriggerConditionFlag == 0x0001)
                                {
                                    plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.ON;
                                }
                                else if (nTriggerConditionFlag == 0x0002)
                                {
                                    plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.OFF;
                                }
                                else if (nTriggerConditionFlag == 0x0003)
                                {
                                    plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.ONOFF;
                                }
                            }
                            plotInfo.PlotKind = Common.PlotInfo.EqualInterval.PLOT_KIND.NORMAL;

                            // showIndex counts only included signals, so plot slots stay
                            // contiguous. With three signals where the second is excluded, the
                            // first goes to slot 0 and the third to slot 1.
                            int showIndex = 0;
                            for (int i = 0; i < nSignalCount; i++)
                            {
                                object obj = null;
                                Common.PlotInfo.EqualInterval.DATA_STATUS status =
                                    Common.PlotInfo.EqualInterval.DATA_STATUS.OK;
                                // A failed read, such as running off the end of the data, marks
                                // this value NG and leaves obj null. The loop then goes on with
                                // the next signal and the next record.
                                try
                                {
                                    switch (type[i])
                                    {
                                        case Define.DATA_TYPE.BIT:
                                            obj = br.ReadByte();
                                            break;
                                        case Define.DATA_TYPE.SHORT:
                                            obj = br.ReadInt16();
                                            break;
                                        case Define.DATA_TYPE.USHORT:
                                            obj = br.ReadUInt16();
                                            break;
                                        case Define.DATA_TYPE.LONG:
                                            obj = br.ReadInt32();
                                            break;
                                        case Define.DATA_TYPE.ULONG:
                                            obj = br.ReadUInt32();
                                            break;
                                        case Define.DATA_TYPE.FLOAT:
                                            obj = br.ReadSingle();
                                            break;
                                        case Define.DATA_TYPE.DOUBLE:
                                            obj = br.ReadDouble();
                                            break;
                                        case Define.DATA_TYPE.BCD16:
                                            {
                                                // BCD is decoded by printing the raw value in hex
                                                // and parsing those digits as decimal, so 0x1234
                                                // gives 1234. A nibble from A to F makes the parse
                                                // fail; the hex text is then stored instead, with
                                                // status NG.
                                                ushort value = br.ReadUInt16();
                                                try
                                                {
                                                    obj = ushort.Parse(value.ToString("X"));
                                                }
                                                catch
                                                {
                                                    obj = value.ToString("X");
                                                    status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                                                }
                                                break;
                                            }
                                        case Define.DATA_TYPE.BCD32:
                                            {
                                                // This is the same decoding with up to eight digits:
                                                // 0x00012345 prints as 12345 and yields 12345.
                                                uint value = br.ReadUInt32();
                                                try
                                                {
                                                    obj = uint.Parse(value.ToString("X"));
                                                }
                                                catch
                                                {
                                                    obj = value.ToString("X");
                                                    status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                                                }
                                                break;
                                            }
                                        // String and binary values, and unknown types in the
                                        // default case, are skipped by their declared size and
                                        // stored as null. This keeps the reader aligned with the
                                        // next signal.
                                        case Define.DATA_TYPE.STRING:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                        case Define.DATA_TYPE.BINARY:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                        default:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                    status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                                }

                                if (signal[i])
                                {
                                    plotInfo.Add(showIndex, obj, status);
                                    showIndex++;
                                }
                            }
                            // This is the record's trailing byte. The loop does not seek for each
                            // record, so the next record is read from wherever this one ended.
                            br.ReadByte();
                            plotInfos.Add(plotInfo);
                        }
                    }
                    else if (moduleInfo.Type.Equals("RCPU") || moduleInfo.Type.Equals("FX5CPU"))
                    {
                        // The variable layout has no record count, so records are read until
                        // PeekChar reports the end of the stream.
                        while (br.PeekChar() != -1)
                        {
                            var plotInfo = new GraphPlotInfo(plotInfoBase);

                            // Two leading 16-bit words of each record are skipped; a matching
                            // trailing word is read after the values.
                            br.ReadUInt16();
                            br.ReadUInt16();
                            if (isDateTime)
                            {
                                // Six bytes give the year offset from 2000, then month, day, hour,
                                // minute and second; a first byte of n means year 2000 + n. The
                                // 16-bit milliseconds are read only after the DateTime is built.
                                // An invalid field makes the constructor throw; that is rethrown
                                // as a plain Exception and ends the whole read.
                                byte[] acquisitionTime = br.ReadBytes(6);
                                try
                                {
                                    DateTime dt = new DateTime(
                                     2000 + acquisitionTime[0], acquisitionTime[1], acquisitionTime[2],
                                     acquisitionTime[3], acquisitionTime[4], acquisitionTime[5]);
                                    ushort millisecond = br.ReadUInt16();
                                    dt = dt.AddMilliseconds(millisecond);
                                    plotInfo.DateTime = dt;
                                    plotInfo.IsValidDateTime = true;
                                }
                                catch
                                {
                                    throw new Exception();
                                }
                            }
                            else
                            {
                                plotInfo.DateTime = DateTime.Now;
                                plotInfo.IsValidDateTime = false;
                            }

                            if (isCycle)
                            {
                                // Optional fields follow in a fixed order, each present only when
                                // its flag bit is set: cycle (64-bit), step number (32-bit),
                                // program number with a length-prefixed raw name, index, and
                                // trigger condition.
                                long cyc = br.ReadInt64();
                                plotInfo.Cycle = cyc;
                            }
                            if (isStepNumber)
                            {
                                uint stepNumber = br.ReadUInt32();
                                plotInfo.StepNumber = stepNumber;
                            }
                            if (isProgramNoInformation)
                            {
                                // The program number and the name are stored as they are, the name
                                // as undecoded bytes.
                                ushort overload = br.ReadUInt16();
                                plotInfo.ProgNo = overload;
                                ushort nNameLength = br.ReadUInt16();
                                byte[] pName = br.ReadBytes(nNameLength);
                                plotInfo.ProgRawName = pName;
                            }
                            uint index = 0;
                            if (isIndex)
                            {
                                index = br.ReadUInt32();
                            }
                            if (isIndex)
                            {
                                plotInfo.Index = index;
                            }
                            else
                            {
                                // Without an index field, the number is one more than the count of
                                // entries read so far. No separators have been inserted yet, so
                                // the numbers run 1, 2, 3 without gaps.
                                plotInfo.Index = (uint)(plotInfos.Count + 1);
                            }

                            // Unlike the fixed-record branch, TriggerCondition is assigned only
                            // when the flag is set; codes other than 1 to 3 give NONE.
                            ushort nTriggerConditionFlag = 0x0000;
                            if (isTriggerConditionFlag)
                            {
                                nTriggerConditionFlag = br.ReadUInt16();
                                switch(nTriggerConditionFlag)
                                {
                                    case 0x0001:
                                        plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.ON;
                                        break;
                                    case 0x0002:
                                        plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.OFF;
                                        break;
                                    case 0x0003:
                                        plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.ONOFF;
                                        break;
                                    default:
                                        plotInfo.TriggerCondition = Common.PlotInfo.EqualInterval.TRIGGER_CONDITION.NONE;
                                        break;
                                }
                            }
                            plotInfo.PlotKind = Common.PlotInfo.EqualInterval.PLOT_KIND.NORMAL;

                            int allIndex = 0;
                            for (int i = 0; i < nSignalCount; i++)
                            {
                                object obj = null;
                                Common.PlotInfo.EqualInterval.DATA_STATUS status =
                                    Common.PlotInfo.EqualInterval.DATA_STATUS.OK;
                                try
                                {
                                    switch (type[i])
                                    {
                                        case Define.DATA_TYPE.BIT:
                                            // BIT values take a 16-bit word here, unlike the
                                            // single byte of the fixed-record layout. Only 0 and 1
                                            // become bytes. Any other word throws inside the try,
                                            // so obj keeps the raw short and the value is marked
                                            // NG.
                                            obj = br.ReadInt16();
                                            if ((short)obj == 0)
                                            {
                                                obj = (byte)0;
                                            }
                                            else if ((short)obj == 1)
                                            {
                                                obj = (byte)1;
                                            }
                                            else
                                            {
                                                throw new Exception();
                                            }
                                            break;
                                        case Define.DATA_TYPE.SHORT:
                                            obj = br.ReadInt16();
                                            break;
                                        case Define.DATA_TYPE.USHORT:
                                            obj = br.ReadUInt16();
                                            break;
                                        case Define.DATA_TYPE.LONG:
                                            obj = br.ReadInt32();
                                            break;
                                        case Define.DATA_TYPE.ULONG:
                                            obj = br.ReadUInt32();
                                            break;
                                        case Define.DATA_TYPE.FLOAT:
                                            obj = br.ReadSingle();
                                            break;
                                        case Define.DATA_TYPE.DOUBLE:
                                            obj = br.ReadDouble();
                                            break;
                                        case Define.DATA_TYPE.STRING:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                        case Define.DATA_TYPE.BINARY:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                        // TIME values are skipped by their declared size, like
                                        // strings and binary data, and stored as null.
                                        case Define.DATA_TYPE.TIME:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                        default:
                                            br.ReadBytes(nDataSizes[i]);
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                    status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                                }

                                if (signal[i])
                                {
                                    // allIndex counts only included signals, just as showIndex
                                    // does in the fixed-record loop.
                                    plotInfo.Add(allIndex, obj, status);
                                    allIndex++;
                                }
                            }
                            // This is the record's trailing 16-bit word; the next record starts
                            // right after it.
                            br.ReadUInt16();
                            plotInfos.Add(plotInfo);
                        }
                    }
                    // index番号が不連続なデータの間表示に差込区切り線を差込（LW設定、LW表示）
                    for (int index = 1; index < plotInfos.Count; index++)
                    {
                        // A separator goes between two neighbours whose indexes do not step by
                        // one. After an index at or above LOGGING_INDEX_MAX, a restart at 0 counts
                        // as continuous. For example, indexes 5, 6, 9 gain one separator between 6
                        // and 9. After an insert, index is bumped so the next comparison starts
                        // from the record after the separator.
                        GraphPlotInfo info1 = plotInfos[index - 1] as GraphPlotInfo;
                        GraphPlotInfo info2 = plotInfos[index] as GraphPlotInfo;

                        // Once the previous index has reached the maximum, any next index other
                        // than 0 is treated as a break.
                        if (info1.Index >= Definition.LOGGING_INDEX_MAX)
                        {
                            if (info2.Index != 0 && info2.PlotKind != Common.PlotInfo.EqualInterval.PLOT_KIND.SEPARATOR)
                            {
                                GraphPlotInfo separator = new GraphPlotInfo(plotInfoBase);
                                separator.PlotKind = Common.PlotInfo.EqualInterval.PLOT_KIND.SEPARATOR;
                                plotInfos.Insert(index, separator);
                                index++;
                            }
                        }
                        else if (info2.Index != info1.Index + 1 && info2.PlotKind != Common.PlotInfo.EqualInterval.PLOT_KIND.SEPARATOR)
                        {
                            GraphPlotInfo separator = new GraphPlotInfo(plotInfoBase);
                            separator.PlotKind = Common.PlotInfo.EqualInterval.PLOT_KIND.SEPARATOR;
                            plotInfos.Insert(index, separator);
                            index++;
                        }
                    }

                    {
                        // Entries, separators included, are added in list order. The manager also
                        // gets the shared plot base and the group's code page.
                        var plotInfoManger = new GraphPlotInfoManager(400, plotInfos.Count);
                        plotInfoManger.PlotInfoBase = plotInfoBase;

                        // EqualIntervalモードのみだから。。。
                        for (int i = 0; i < plotInfos.Count; i++)
                        {
                            plotInfoManger.AddInfo(plotInfos[i] as GraphPlotInfo);
                        }
                        plotInfoManger.CurrentCodePage = groupSetting.CurrentCodePage;

                        // The result pairs the group setting with the plot data, and it is
                        // returned after the reader and the stream are disposed.
                        var graphInfo = new GraphInfo
                        {
                            Setting = groupSetting,
                            PlotInfo = plotInfoManger,
                        };

                        ret = graphInfo;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 出力形式からデータタイプを取得します。
        /// </summary>
        private Define.DATA_TYPE GetDataTypeFromOutputType(int outputType)
        {
            // Maps RCPU/FX5CPU output-type codes: 0 BIT, 1 SHORT, 2 LONG, 3 USHORT, 4 ULONG, 5
            // FLOAT, 6 DOUBLE, 7 STRING, 8 BINARY, 9 TIME, and anything else UNDEF. ToObject calls
            // it only for codes 1 to 6 and maps the other codes itself, with the same results.
            switch (outputType)
            {
                case 0x0000:
                    return Define.DATA_TYPE.BIT;
                case 0x0001:
                    return Define.DATA_TYPE.SHORT;
                case 0x0002:
                    return Define.DATA_TYPE.LONG;
                case 0x0003:
                    return Define.DATA_TYPE.USHORT;
                case 0x0004:
                    return Define.DATA_TYPE.ULONG;
                case 0x0005:
                    return Define.DATA_TYPE.FLOAT;
                case 0x0006:
                    return Define.DATA_TYPE.DOUBLE;
                case 0x0007:
                    return Define.DATA_TYPE.STRING;
                case 0x0008:
                    return Define.DATA_TYPE.BINARY;
                case 0x0009:
                    return Define.DATA_TYPE.TIME;
                default:
                    return Define.DATA_TYPE.UNDEF;
            }
        }
    }
}
