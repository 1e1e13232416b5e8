/*
 * Converts binary logger files into delimited text files, one output file per input. ConvertFiles
 * walks a queue of files and reports progress through a BackgroundWorker. For each file,
 * ConvertFile calls LoadBinFile and then SaveFile. LoadBinFile reads and checks a fixed header,
 * then sends the stream to one of four body readers. The reader is chosen by file ID, version and
 * file type, and fills the DataLoggingInfo or EventLoggingInfo of a BinFileInfo. SaveFile picks
 * the matching writer by the same ID, version and type test, and the writer turns that information
 * into rows passed through AppUtil.ConvertDataToText. Helpers decode typed values, BCD, strings
 * and timestamps into text, check user-entered date, bit and number formats, and queue new files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Msg;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Util
{
    /// <summary>
    /// 変換ユーティリティクラス
    /// </summary>
    public static class ConvertUtil
    {
        #region 定数

        /// <summary>
        /// preamble UTF-8
        /// </summary>
        private const int Codepage_UTF8 = 65001;

        /// <summary>
        /// ビット型テキスト
        /// </summary>
        private const string DataTypeBitText = "BIT";

        /// <summary>
        /// 符号付き16bit整数型テキスト
        /// </summary>
        private const string DataTypeShortText = "SHORT";

        /// <summary>
        /// 符号付き32bit整数型テキスト
        /// </summary>
        private const string DataTypeLongText = "LONG";

        /// <summary>
        /// 符号なし16bit整数型テキスト
        /// </summary>
        private const string DataTypeUShortText = "USHORT";

        /// <summary>
        /// 符号なし32bit整数型テキスト
        /// </summary>
        private const string DataTypeULongText = "ULONG";

        /// <summary>
        /// 単精度浮動小数点数型テキスト
        /// </summary>
        private const string DataTypeFloatText = "FLOAT";

        /// <summary>
        /// 倍精度浮動小数点数型テキスト
        /// </summary>
        private const string DataTypeDoubleText = "DOUBLE";

        /// <summary>
        /// BCD16型テキスト
        /// </summary>
        private const string DataTypeBcd16Text = "BCD16";

        /// <summary>
        /// BCD32型テキスト
        /// </summary>
        private const string DataTypeBcd32Text = "BCD32";

        /// <summary>
        /// 文字型テキスト
        /// </summary>
        private const string DataTypeStringText = "STRING";

        /// <summary>
        /// バイナリ型テキスト
        /// </summary>
        private const string DataTypeRawText = "RAW";

        /// <summary>
        /// NaN型テキスト
        /// </summary>
        private const string NaNText = "NaN";

        /// <summary>
        /// スタートイベント文字列 QD81DL96
        /// </summary>
        private const string UnitStartEventNameText_QD81DL96 = "QD81DL96 Start";

        /// <summary>
        /// スタートイベント文字列 RD81DL96
        /// </summary>
        private const string UnitStartEventNameText_RD81DL96 = "RD81DL96 Start";

        /// <summary>
        /// スタートイベント文字列 NZ2DL
        /// </summary>
        private const string UnitStartEventNameText_NZ2DL = "NZ2DL Start";

        /// <summary>
        /// BinDataLoggerファイルID
        /// </summary>
        private const int FileIdSize = 4;

        /// <summary>
        /// 機種名サイズ
        /// </summary>
        private const int ModelNameSize = 16;

        /// <summary>
        /// ファイルタイプデータロギングテキスト RCPU
        /// </summary>
        private const string DataHeaderFileType_RCPU = "[LOGGING]";

        /// <summary>
        /// 日付セルテキスト(時間指定) RCPU
        /// </summary>
        private const string DataDataTypeDateTimeFormat_RCPU = "DATETIME[{0}]";

        /// <summary>
        /// インターバルセルテキスト RCPU
        /// </summary>
        private const string DataDataTypeInterval_RCPU = "INTERVAL";

        /// <summary>
        /// ステップ番号セルテキスト RCPU
        /// </summary>
        private const string DataDataTypeStepNo_RCPU = "STEP NO.";

        /// <summary>
        /// プログラム番号セルテキスト RCPU
        /// </summary>
        private const string DataDataTypeProgramNo_RCPU = "PROGRAM NO.";

        /// <summary>
        /// プログラム名セルテキスト RCPU
        /// </summary>
        private const string DataDataTypeProgramName_RCPU = "PROGRAM NAME";

        /// <summary>
        /// インデックスセルテキスト RCPU
        /// </summary>
        private const string DataDataTypeIndex_RCPU = "INDEX";

        /// <summary>
        /// トリガ条件セルテキスト RCPU
        /// </summary>
        private const string DataDataTypeTriggerFormat_RCPU = "TRIGGER[{0}]";

        /// <summary>
        /// 日付名セルテキスト(インターバル) RCPU
        /// </summary>
        private const string DataDataNameInterval_RCPU = "INTERVAL[us]";

        /// <summary>
        /// ステップ番号名セルテキスト RCPU
        /// </summary>
        private const string DataDataNameStepNo_RCPU = "STEP NO.";

        /// <summary>
        /// プログラム番号名セルテキスト RCPU
        /// </summary>
        private const string DataDataNameProgramNo_RCPU = "PROGRAM NO.";

        /// <summary>
        /// プログラム名名セルテキスト RCPU
        /// </summary>
        private const string DataDataNameProgramName_RCPU = "PROGRAM NAME";

        /// <summary>
        /// インデックス名セルテキスト RCPU
        /// </summary>
        private const string DataDataNameIndex_RCPU = "INDEX";

        /// <summary>
        /// ファイルタイプデータロギングテキスト FX5CPU
        /// </summary>
        private const string DataHeaderFileType_FX5CPU = "[LOGGING]";

        /// <summary>
        /// 日付セルテキスト(時間指定) FX5CPU
        /// </summary>
        private const string DataDataTypeDateTimeFormat_FX5CPU = "DATETIME[{0}]";

        /// <summary>
        /// インターバルセルテキスト FX5CPU
        /// </summary>
        private const string DataDataTypeInterval_FX5CPU = "INTERVAL";

        /// <summary>
        /// インデックスセルテキスト FX5CPU
        /// </summary>
        private const string DataDataTypeIndex_FX5CPU = "INDEX";

        /// <summary>
        /// トリガ条件セルテキスト FX5CPU
        /// </summary>
        private const string DataDataTypeTriggerFormat_FX5CPU = "TRIGGER[{0}]";

        /// <summary>
        /// 日付名セルテキスト(インターバル) FX5CPU
        /// </summary>
        private const string DataDataNameInterval_FX5CPU = "INTERVAL[us]";

        /// <summary>
        /// インデックス名セルテキスト FX5CPU
        /// </summary>
        private const string DataDataNameIndex_FX5CPU = "INDEX";

        #endregion 定数

        #region パブリック関数

        /// <summary>
        /// ファイル変換を行います。
        /// </summary>
        /// <param name="cnvInstractionInfo">変換指示情報</param>
        /// <param name="worker">バックグラウンドワーカ</param>
        /// <param name="convertCnt">変換実行済件数</param>
        /// <returns>成否</returns>
        public static AppResult ConvertFiles(
            ConvertInstractionInfo cnvInstractionInfo,
            BackgroundWorker worker,
            ref int convertCnt)
        {
            // Works on a copy because each successful file is removed from
            // cnvInstractionInfo.CnvFileInfoList inside the loop, and removing from a dictionary
            // while enumerating it throws; the copy also keeps the total count fixed for progress
            // and position text.
            Dictionary<ConvertFileInfo, ConvertModelType> cnvFileInfoList =
                new Dictionary<ConvertFileInfo, ConvertModelType>(cnvInstractionInfo.CnvFileInfoList);

            // convertCnt is a ref parameter so the caller can read how many files were attempted
            // after a cancel; it counts every attempted file, whether its conversion succeeded or
            // failed.
            convertCnt = 0;
            // The percentage reported for a file is the one computed after the previous successful
            // file, so the first file is reported at 0.
            int progressPercentage = 0;
            foreach (ConvertFileInfo cnvFileInfo in cnvFileInfoList.Keys)
            {
                // Incremented before reporting, so the first file is reported as position 1 of N.
                convertCnt++;

                string filePath = cnvFileInfo.BinFilePath;
                string initFilePath = cnvFileInfo.ConvertFilePath;
                string fileName = Path.GetFileName(filePath);

                // The progress state is a list of three strings read by index on the receiving
                // side: position, total count and file name, in that order.
                List<string> userState = new List<string>();
                userState.Add(convertCnt.ToString());
                userState.Add(cnvFileInfoList.Count.ToString());
                userState.Add(fileName);
                object o = userState;

                // BackgroundWorker.ReportProgress throws InvalidOperationException when the worker
                // was not created with WorkerReportsProgress set, so the caller must enable it.
                worker.ReportProgress(progressPercentage, o);
                // The output format settings come from the file's ConvertFileType, so files of
                // different kinds in one batch can be formatted differently.
                OutputFormatInfo formatInfo = ConvertInfoUtil.GetFormatInfoFromConvertFileType(cnvFileInfo.ConvertFileType);

                // Parsing and writing happen together for each file; nothing is kept between files
                // except the counters.
                AppResult result = ConvertFile(cnvFileInfo, formatInfo);
                // Removal, the cancel check and the progress update all happen only in this
                // branch, after a file succeeds; a failed file leaves the percentage where it was.
                if (!result.IsError)
                {
                    // After the loop, the caller's list holds only files that failed or were not
                    // reached because of cancellation.
                    cnvInstractionInfo.CnvFileInfoList.Remove(cnvFileInfo);

                    // Cancellation is polled between files, never in the middle of one, so the
                    // file just written is always complete.
                    bool isCancel = worker.CancellationPending;
                    if (isCancel)
                    {
                        break;
                    }

                    // Scales to at most 95 percent: for example 3 of 10 files gives (3 / 10) * 95
                    // = 28.5, truncated to 28, and the last file gives 95.
                    progressPercentage = (int)(((double)convertCnt / (double)cnvFileInfoList.Count) * 95);
                }
            }

            // The returned result is a success whatever happened to individual files; per-file
            // failures show only as entries left in CnvFileInfoList.
            return new AppResult();
        }

        /// <summary>
        /// 指定のファイルを変換します。
        /// </summary>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult ConvertFile(ConvertFileInfo cnvFileInfo, OutputFormatInfo formatInfo)
        {
            // This instance is replaced by LoadBinFile's out parameter, so only the object built
            // there reaches SaveFile.
            BinFileInfo binFileInfo = new BinFileInfo();

            // Saving is skipped when loading fails, so no output file is created or truncated for
            // a file whose header or body is rejected.
            AppResult result = LoadBinFile(cnvFileInfo, out binFileInfo, formatInfo);
            if (result.IsError)
            {
                return result;
            }

            // SaveFile reads the BinFileInfo filled by the loaders; the load must finish before
            // this call.
            result = SaveFile(cnvFileInfo, binFileInfo, formatInfo);
            if (result.IsError)
            {
                return result;
            }

            // A fresh success result is returned; the results of the two steps carry no data
            // beyond their error state.
            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、バイナリファイル情報を作成します。
        /// </summary>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult LoadBinFile(ConvertFileInfo cnvFileInfo, out BinFileInfo binFileInfo, OutputFormatInfo formatInfo)
        {
            // The out parameter must be assigned on every path, including the early error returns
            // inside the using block.
            binFileInfo = new BinFileInfo();

            // The using block closes the file on every return, including both early error returns.
            using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(cnvFileInfo.BinFilePath)))
            {
                // The header comes first in the stream: 4 ID bytes, 1 version byte, 1 type byte
                // and 16 model-name bytes, 22 bytes in all. The body readers start from the
                // position left here.
                AppResult result = LoadBinFileHeader(binaryReader, ref binFileInfo);

                if (result.IsError)
                {
                    // The header's own error is replaced by a generic AppError, so callers see
                    // only failure, not which check failed.
                    return new AppResult(new AppError());
                }

                //コード変換値の設定
                binFileInfo.CodePage = ConvertInfoUtil.GetBinFileCodepageFromConvertFileType(ConvertInfoUtil.GetConvertFileTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion));
                
                // Runs after CodePage is assigned in the line above, because every body reader
                // decodes column names, comments and program names with binFileInfo.CodePage.
                result = LoadBinFileDataLoggerVer1(binaryReader, ref binFileInfo, formatInfo);
                if (result.IsError)
                {
                    return new AppResult(new AppError());
                }
            }

            // Reached only when both the header and the body were accepted and the reader has
            // consumed the body.
            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、ヘッダ情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <returns>成否</returns>
        public static AppResult LoadBinFileHeader(BinaryReader binaryReader, ref BinFileInfo binFileInfo)
        {
            // The ID is decoded as UTF-8 no matter what the file's code page is, because the code
            // page itself is derived from this ID and the version. Text from the first NUL onward
            // is dropped.
            binFileInfo.FileId = GetOnlineStringValue(binaryReader.ReadBytes(FileIdSize), Codepage_UTF8);
            // The version and the type are single raw bytes; CheckBinFileHeader and the
            // dispatchers compare them against small integers.
            binFileInfo.FileVersion = binaryReader.ReadByte();
            binFileInfo.FileType = binaryReader.ReadByte();
            // Public so AddFiles can check a file's header without parsing its body; the 16-byte
            // model name is stored but not checked.
            binFileInfo.ModelName = GetOnlineStringValue(binaryReader.ReadBytes(ModelNameSize), Codepage_UTF8);

            // チェック処理
            return CheckBinFileHeader(binFileInfo);
        }

        /// <summary>
        /// 変換対象のファイルのヘッダ部をチェックします。
        /// </summary>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <returns>成否</returns>
        private static AppResult CheckBinFileHeader(BinFileInfo binFileInfo)
        {
            // The model type is first derived from the ID and version by ConvertInfoUtil. Each
            // case then checks the ID, version and allowed file types again, so a header passes
            // only if every field agrees with the derived model.
            switch (ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion))
            {
                case ConvertModelType.RDL:
                    // "MRLB" version 1 accepts type 1 (data logging) and type 2 (event logging).
                    if (
                        (!(binFileInfo.FileId == "MRLB")) ||
                        (binFileInfo.FileVersion != 1) ||
                        ((binFileInfo.FileType != 1) && (binFileInfo.FileType != 2))
                        )
                    {
                        return new AppResult(new AppError());
                    }
                    break;

                case ConvertModelType.HSDL:
                    // "MDLB" version 1 accepts both data and event logging types.
                    if (
                        (!(binFileInfo.FileId == "MDLB")) ||
                        (binFileInfo.FileVersion != 1) ||
                        ((binFileInfo.FileType != 1) && (binFileInfo.FileType != 2))
                        )
                    {
                        return new AppResult(new AppError());
                    }
                    break;

                case ConvertModelType.NZ2DL:
                    // The same "MDLB" ID with version 2 is a separate model; only the version byte
                    // tells it apart from the previous case.
                    if (
                        (!(binFileInfo.FileId == "MDLB")) ||
                        (binFileInfo.FileVersion != 2) ||
                        ((binFileInfo.FileType != 1) && (binFileInfo.FileType != 2))
                        )
                    {
                        return new AppResult(new AppError());
                    }
                    break;

                case ConvertModelType.RCPU:
                    // "MRCB" version 1 accepts only type 1, because this format has only a data
                    // logging reader.
                    if (
                        (!(binFileInfo.FileId == "MRCB")) ||
                        (binFileInfo.FileVersion != 1) ||
                        (binFileInfo.FileType != 1)
                        )
                    {
                        return new AppResult(new AppError());
                    }
                    break;

                case ConvertModelType.FX5CPU:
                    // "MFCB" version 1, like "MRCB", accepts only data logging type 1.
                    if (
                        (!(binFileInfo.FileId == "MFCB")) ||
                        (binFileInfo.FileVersion != 1) ||
                        (binFileInfo.FileType != 1)
                        )
                    {
                        return new AppResult(new AppError());
                    }
                    break;

                default:
                    // Any other model type, including whatever ConvertInfoUtil returns for an
                    // unknown ID, is rejected.
                    return new AppResult(new AppError());
            }

            // Success here means the header is one of the five accepted ID, version and type
            // combinations.
            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、ファイル情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">ファイル情報</param>
        private static AppResult LoadBinFileDataLoggerVer1(
            BinaryReader binaryReader,
            ref BinFileInfo binFileInfo,
            OutputFormatInfo formatInfo)
        {
            // The catch-all turns any exception a body reader lets through into a generic error.
            // The body readers catch only EndOfStreamException themselves, so errors such as an
            // out-of-range DateTime end here.
            try
            {
                // The same three ID and version pairs select the logger path in SaveFile; the two
                // tests must be kept in step or a parsed file would have no writer.
                if ((binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MRLB") ||
                    (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MDLB") ||
                    (binFileInfo.FileVersion == 2 && binFileInfo.FileId == "MDLB"))
                {
                    // データロギング
                    if (binFileInfo.FileType == 1)
                    {
                        // Type 1 bodies contain a column table followed by fixed-size records.
                        return LoadBinFileDataVer1(binaryReader, binFileInfo, formatInfo);
                    }
                    // イベントロギング
                    else if (binFileInfo.FileType == 2)
                    {
                        // Type 2 bodies contain optional name lists followed by variable-size
                        // event records.
                        return LoadBinFileEventVer1(binaryReader, binFileInfo, formatInfo);
                    }
                    else
                    {
                        // Not reachable after CheckBinFileHeader, which allows only types 1 and 2
                        // for these IDs.
                        return new AppResult(new AppError());
                    }
                }
                // MRCB
                else if (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MRCB")
                {
                    // "MRCB" supports only the data logging layout.
                    if (binFileInfo.FileType == 1)
                    {
                        // Uses the option-flag layout shared with the "MFCB" reader.
                        return LoadBinFileDataRCPUVer1(binaryReader, binFileInfo, formatInfo);
                    }
                    else
                    {
                        return new AppResult(new AppError());
                    }
                }
                // MFCB
                else if (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MFCB")
                {
                    // "MFCB" is read with a separate method whose layout matches the "MRCB" one.
                    if (binFileInfo.FileType == 1)
                    {
                        return LoadBinFileDataFX5CPUVer1(binaryReader, binFileInfo, formatInfo);
                    }
                    else
                    {
                        return new AppResult(new AppError());
                    }
                }
                else
                {
                    // Reached for ID and version pairs that no body reader handles.
                    return new AppResult(new AppError());
                }
            }
            catch (Exception)
            {
                // Also covers exceptions thrown by DateTime construction, dictionary inserts and
                // BitConverter calls inside the readers.
                return new AppResult(new AppError());
            }
        }

        /// <summary>
        /// 変換対象のファイルを読込み、ファイル情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">ファイル情報</param>
        private static AppResult LoadBinFileDataVer1(BinaryReader binaryReader, BinFileInfo binFileInfo, OutputFormatInfo optionInfo)
        {
            // Columns and records parsed below are stored through setarea into the logging
            // information that SaveFileDataLoggingLoggerVer1 later writes out.
            DataLoggingInfo setarea = binFileInfo.DataLoggingInfo;

            try
            {
                // RecordSz is not checked until the end, where the file length must equal RecordSz
                // plus the summed record sizes; so it stands for the number of bytes before the
                // first record.
                uint RecordSz = binaryReader.ReadUInt32();
                // recSz is one record size for the whole file; it is added once for each parsed
                // record, not measured from the bytes actually read.
                uint recSz = binaryReader.ReadUInt32();
                // The option bits decide both which optional fields every record contains and
                // which columns the writer emits: 0x0001 seconds, 0x0002 nanoseconds, 0x0004
                // index, 0x0008 trigger.
                UInt16 nOpt = binaryReader.ReadUInt16();
                // The column count fixes both the number of column entries that follow and the
                // number of values in every record.
                UInt16 columnCnt = binaryReader.ReadUInt16();

                //Data option information
                setarea.IsOutputDateTimeSecond = !((nOpt & 0x0001) == 0);
                // The nanosecond field is read only when this bit is set, and GetUnitDateTimeText
                // adds it only then, so the flag has to stay with the record data.
                setarea.IsOutputDateTimeNanoSecond = !((nOpt & 0x0002) == 0);
                setarea.IsOutputIndex = !((nOpt & 0x0004) == 0);
                setarea.IsOutputTrigger = !((nOpt & 0x0008) == 0);

                //Column information
                for (int col = 0; col < columnCnt; ++col)
                {
                    // Each column entry holds a 2-byte entry size, a 2-byte value size, a 2-byte
                    // type code and then the name bytes.
                    DataLoggingColInfo setareaColumn = new DataLoggingColInfo();

                    // cbInf covers the whole entry, including these three 2-byte fields.
                    UInt16 cbInf = binaryReader.ReadUInt16();
                    UInt16 columnSz = binaryReader.ReadUInt16();

                    // Subtracting the 6 bytes of fixed fields leaves the name length; for example
                    // cbInf 14 gives an 8-byte name. A value below 6 means a corrupt entry.
                    int cch = cbInf - 6;
                    if (cch < 0)
                    {
                        return new AppResult(new AppError());
                    }
                    bool isError;
                    // The type code and the value size are checked together: code 1 with size 2
                    // becomes Short and with size 4 becomes Long, and any other pairing fails.
                    DataType dataType = GetDataType(binaryReader.ReadUInt16(), size: columnSz, isError: out isError);
                    if (isError)
                    {
                        return new AppResult(new AppError());
                    }
                    // The name is decoded with the file's code page, and text from the first NUL
                    // onward is dropped, so padded names come out trimmed.
                    String columnName = GetOnlineStringValue(binaryReader.ReadBytes(cch), binFileInfo.CodePage);

                    setareaColumn.DataSize = columnSz;
                    setareaColumn.DataType = dataType;
                    setareaColumn.DataName = columnName;
                    // Columns are appended in file order; record values later line up with this
                    // list by position.
                    setarea.ColDataList.Add(setareaColumn);
                }

                // Holds the running total of declared record sizes, used in the final length
                // check.
                long dwRecordSz = 0;
                // PeekChar returns -1 at the end of the stream without moving the position, so the
                // loop stops exactly at the end and not inside a record.
                while (binaryReader.PeekChar() != -1)
                {
                    DataLoggingRecordInfo setareaRow = new DataLoggingRecordInfo();

                    // Every record is framed by a 0xFF start byte and a 0xFE end byte; either one
                    // being wrong rejects the whole file.
                    Byte lfTerm = binaryReader.ReadByte();

                    if (lfTerm != 0xFF)
                    {
                        return new AppResult(new AppError());
                    }

                    //DateTime Printing (Seconds Format)
                    if (setarea.IsOutputDateTimeSecond)
                    {
                        // Seconds since 1970-01-01, as GetUnitDateTimeText later interprets them.
                        setareaRow.DateTimeSecond = binaryReader.ReadUInt32();
                    }

                    //DateTime Printing (NanoSeconds Format)
                    if (setarea.IsOutputDateTimeNanoSecond)
                    {
                        // Nanoseconds within the second; stored as a separate field and added as
                        // 100 ns ticks when written.
                        setareaRow.DateTimeNanoSecond = binaryReader.ReadUInt32();

                        // A nanosecond value must stay below one second, 0 to 999,999,999;
                        // 1,000,000,000 or more is rejected.
                        if (setareaRow.DateTimeNanoSecond > 999999999)
                        {
                            return new AppResult(new AppError());
                        }
                    }

                    //Index Printing
                    if (setarea.IsOutputIndex)
                    {
                        // A 4-byte counter, written as plain decimal text.
                        setareaRow.Index = binaryReader.ReadUInt32();
                    }

                    //Trigger Printing
                    if (setarea.IsOutputTrigger)
                    {
                        bool isError;
                        // Only 0 (None), 1 (On) and 2 (Off) are valid; any other trigger value
                        // rejects the file.
                        setareaRow.TriggerType = GetTriggerType(binaryReader.ReadUInt16(), out isError);
                        if (isError == true)
                        {
                            return new AppResult(new AppError());
                        }
                    }

                    //Data Printing
                    for (int col = 0; col < columnCnt; ++col)
                    {
                        // Each value takes exactly its column's DataSize bytes, so the column
                        // table read above decides how the record bytes are cut.
                        uint elem = setarea.ColDataList[col].DataSize;
                        // BinaryReader.ReadBytes returns a shorter array instead of throwing near
                        // the end of the stream; the ReadByte for the end marker then throws
                        // EndOfStreamException.
                        Byte[] pbyt2 = binaryReader.ReadBytes((int)elem);
                        setareaRow.DataList.Add(pbyt2);
                    }

                    // The 0xFE end marker confirms that the column sizes added up to the record's
                    // real length.
                    Byte term = binaryReader.ReadByte();
                    if (term != 0xFE)
                    {
                        return new AppResult(new AppError());
                    }

                    // The record is added only after its end marker passes, so no partial record
                    // is kept.
                    setarea.RecordDataList.Add(setareaRow);

                    // For example, RecordSz 100 with three records of recSz 20 requires a file
                    // length of 100 + 60 = 160 bytes.
                    dwRecordSz += recSz;
                }

                //最終レコードの境界と, dwOfs + dwRecordSz がずれた場合. エラー.
                if (binaryReader.BaseStream.Length != RecordSz + dwRecordSz)
                {
                    // A length mismatch means the declared sizes and the data read disagree, and
                    // the file is rejected even though every record was framed correctly.
                    return new AppResult(new AppError());
                }
            }
            catch (EndOfStreamException)
            {
                // A read past the end inside a record, for example a missing end marker, is
                // reported as a generic error.
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、ファイル情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">ファイル情報</param>
        private static AppResult LoadBinFileDataRCPUVer1(BinaryReader binaryReader, BinFileInfo binFileInfo, OutputFormatInfo optionInfo)
        {
            // Reads the option-flag layout: options, optional comment, column table, optional
            // special device block and then records. It has no record markers and no final length
            // check.
            DataLoggingInfo setarea = binFileInfo.DataLoggingInfo;

            try
            {
                // The option bits used below are 0x0001 date and time, 0x0002 cycle, 0x0004 step
                // number, 0x0008 program, 0x0010 trigger, 0x0020 index, 0x0040 device comment,
                // 0x0080 record comment and 0x0100 special device block.
                UInt16 opt = binaryReader.ReadUInt16();

                bool isIndex = false;
                bool isTrigger = false;
                bool isDateTimeSeconds = false;
                bool isCycleTime = false;
                bool isStepNo = false;
                bool isProgram = false;
                bool isDeviceComment = false;
                bool isRecordComment = false;
                bool isDevicesAan = false;

                //時刻情報[秒以下]
                isDateTimeSeconds = ((UInt16)(opt & 0x0001) == 0x0001) ? true : false;
                // Each flag is copied into setarea for the writer, and the local copy drives
                // record parsing; both must come from the same bit.
                setarea.IsOutputDateTimeSecond = isDateTimeSeconds;

                //周期時間情報
                isCycleTime = ((UInt16)(opt & 0x0002) == 0x0002) ? true : false;
                // The cycle field is an 8-byte value in each record when this bit is set.
                setarea.IsOutputCycle = isCycleTime;

                //ステップ番号
                isStepNo = (((UInt16)(opt & 0x0004)) == 0x0004) ? true : false;
                setarea.IsOutputStepNo = isStepNo;

                //プログラム情報
                isProgram = (((UInt16)(opt & 0x0008)) == 0x0008) ? true : false;
                setarea.IsOutputProgramNameAndNo = isProgram;

                //トリガデバイス情報付加
                isTrigger = (((UInt16)(opt & 0x0010)) == 0x0010) ? true : false;
                // In this layout a trigger value of 1 becomes Match; On and Off are not produced.
                setarea.IsOutputTrigger = isTrigger;

                //インデックス情報(ロギングカウント)
                isIndex = (((UInt16)(opt & 0x0020)) == 0x0020) ? true : false;
                setarea.IsOutputIndex = isIndex;

                //デバイスコメント情報
                isDeviceComment = (((UInt16)(opt & 0x0040)) == 0x0040) ? true : false;
                setarea.IsOutputDeviceComment = isDeviceComment;

                //レコードコメント情報
                isRecordComment = (((UInt16)(opt & 0x0080)) == 0x0080) ? true : false;
                // Bit 0x0080 both adds the comment block below and makes the writer emit the
                // comment row and the longer first row.
                setarea.IsOutputComment = isRecordComment;

                //特殊デバイス情報付加
                isDevicesAan = (((UInt16)(opt & 0x0100)) == 0x0100) ? true : false;

                // The comment block is present only when bit 0x0080 is set: a 2-byte length, then
                // that many bytes in the file's code page.
                UInt16 commentLen = 0;
                Byte[] commentByte = null;

                if (isRecordComment)
                {
                    //システムコメントデータ
                    commentLen = binaryReader.ReadUInt16();
                    commentByte = binaryReader.ReadBytes(commentLen);
                    setarea.Comment = GetOnlineStringValue(commentByte, binFileInfo.CodePage);
                }

                // The column count comes after the optional comment, so the comment must be read
                // first to keep the reader aligned.
                UInt16 columnCnt = binaryReader.ReadUInt16();

                //項目情報
                for (int col = 0; col < columnCnt; ++col)
                {
                    // Each column entry is: status, data info, output type, option order, a 2-byte
                    // value read into off, a 2-byte name length, the name bytes, and then an
                    // optional device comment.
                    DataLoggingColInfo setareaColumn = new DataLoggingColInfo();

                    //ステータス
                    //奇数bit : ワード
                    //偶数bit : ビット
                    UInt16 status = binaryReader.ReadUInt16();

                    //デバイスのデータ情報
                    UInt16 dataInfo = binaryReader.ReadUInt16();

                    //出力形式 : CPU ユニットレコードエディタ出力形式と同じ
                    UInt16 outputType = binaryReader.ReadUInt16();

                    if (status < 0)
                    {
                        return new AppResult(new AppError());
                    }
                    bool isError;
                    // The data info code and the output type are combined into one DataType; an
                    // unknown combination rejects the file.
                    DataType dataType = GetDataTypeCPU(dataInfo, outputType, out isError);
                    if (isError)
                    {
                        return new AppResult(new AppError());
                    }
                    setareaColumn.DataType = dataType;

                    //オプション順序番号
                    UInt16 optOrder = binaryReader.ReadUInt16();
                    //オプション数
                    bool isOptExp = (optOrder & 0x0004) == 0x0004;

                    // The value read into off becomes the column's DataSize, and DataSize is the
                    // byte count read for this column in every record.
                    UInt16 off = binaryReader.ReadUInt16();
                    // size is the length of the device name bytes that follow, not the size of the
                    // column's values.
                    UInt16 size = binaryReader.ReadUInt16();

                    //デバイス名称データ
                    Byte[] columnName = binaryReader.ReadBytes(size);
                    String columnNameString = GetOnlineStringValue(columnName, binFileInfo.CodePage);

                    //オプション拡張
                    String deviceCommentString = string.Empty;
                    // Bit 0x0004 of the option order adds a length-prefixed device comment to this
                    // column entry; without it the comment stays an empty string.
                    if (isOptExp == true)
                    {
                        ushort deviceCommentLen = binaryReader.ReadUInt16();
                        byte[] deviceComment = binaryReader.ReadBytes(deviceCommentLen);
                        deviceCommentString = GetOnlineStringValue(deviceComment, binFileInfo.CodePage);
                    }

                    // DataType is assigned a second time with the same value; the DataSize, name
                    // and comment are all taken from this entry.
                    setareaColumn.DataSize = off;
                    setareaColumn.DataType = dataType;
                    setareaColumn.DataName = columnNameString;
                    setareaColumn.DeviceComment = deviceCommentString;
                    setarea.ColDataList.Add(setareaColumn);
                }

                //特殊デバイス情報
                if (isDevicesAan)
                {
                    // The special device block is a 4-byte length followed by that many bytes;
                    // reading it moves the reader to the first record.
                    UInt32 len = binaryReader.ReadUInt32();
                    Byte[] Data = binaryReader.ReadBytes((int)len);
                }

                //レコード情報:MRCB 繰り返し部分
                while (binaryReader.PeekChar() != -1)
                {
                    // Each record is: 2-byte status, 2-byte reserved word, the optional fields in
                    // flag order, then one value per column, then 2 more bytes.
                    DataLoggingRecordInfo setareaRow = new DataLoggingRecordInfo();

                    // The record status and reserved word are read to keep the reader aligned; no
                    // record is rejected based on them.
                    UInt16 recordStatus = binaryReader.ReadUInt16();
                    UInt16 recordReserved = binaryReader.ReadUInt16();

                    //時刻情報[ミリ秒以下]取得
                    if (isDateTimeSeconds)
                    {
                        // Six bytes give the year offset from 2000, then month, day, hour, minute
                        // and second. For example bytes 24, 1, 15, 10, 30, 0 give 2024-01-15
                        // 10:30:00.
                        Byte[] year = binaryReader.ReadBytes(6);
                        // The DateTime constructor throws ArgumentOutOfRangeException for values
                        // such as month 0; the local catch does not handle it, so
                        // LoadBinFileDataLoggerVer1's catch-all reports the error.
                        DateTime datetime = new DateTime(2000 + year[0], year[1], year[2], year[3], year[4], year[5]);
                        UInt16 milliSecond = binaryReader.ReadUInt16();
                        // The millisecond field is added as an offset, so a value of 1000 or more
                        // rolls over into the next second instead of failing.
                        datetime = datetime.AddMilliseconds(milliSecond);
                        setareaRow.DateTimeMiliSecond = datetime;
                    }

                    //周期時間情報
                    if (isCycleTime)
                    {
                        // An 8-byte unsigned cycle value, later written as invariant decimal text.
                        setareaRow.Cycle = binaryReader.ReadUInt64();
                    }

                    //ステップ番号情報
                    if (isStepNo)
                    {
                        UInt32 stepno = 0;
                        stepno = binaryReader.ReadUInt32();
                        setareaRow.StepNo = stepno;
                    }

                    //プログラム番号とプログラム名取得
                    if (isProgram)
                    {
                        // The program number is followed by a length-prefixed name in the file's
                        // code page; both columns are written only when the program flag is set.
                        UInt16 programNumber = binaryReader.ReadUInt16();
                        setareaRow.ProgramNo = programNumber;

                        // The name length is 2 bytes, and the name is decoded with trailing NUL
                        // text dropped.
                        UInt16 programNameLen = binaryReader.ReadUInt16();
                        Byte[] programName = binaryReader.ReadBytes(programNameLen);
                        setareaRow.ProgramName = GetOnlineStringValue(programName, binFileInfo.CodePage);
                    }

                    //インデックス情報
                    if (isIndex)
                    {
                        UInt32 count = 0;
                        count = binaryReader.ReadUInt32();
                        setareaRow.Index = count;
                    }

                    //トリガ情報取得
                    if (isTrigger)
                    {
                        // Only 1 maps to Match; every other value silently becomes None, unlike
                        // GetTriggerType, which rejects unknown values.
                        UInt16 triggerType = binaryReader.ReadUInt16();
                        setareaRow.TriggerType = (triggerType == 0x01) ? TriggerType.Match : TriggerType.None;
                    }

                    //各デバイス値情報
                    for (int col = 0; col < columnCnt; ++col)
                    {
                        // Reads each column's DataSize bytes; column order follows the column
                        // table.
                        UInt16 elem = setarea.ColDataList[col].DataSize;
                        Byte[] pbyt2 = binaryReader.ReadBytes(elem);
                        setareaRow.DataList.Add(pbyt2);
                    }

                    // Each record ends with two more bytes, read before the next record; their
                    // value is not checked.
                    UInt16 padding = binaryReader.ReadUInt16();

                    // Records end only when PeekChar reports the end, so extra trailing bytes are
                    // parsed as further records or cause an end-of-stream error.
                    setarea.RecordDataList.Add(setareaRow);
                }
            }
            //ファイルの終端に到達した場合
            catch (EndOfStreamException)
            {
                // Running out of data partway through a record or a header field rejects the file.
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、ファイル情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">ファイル情報</param>
        private static AppResult LoadBinFileDataFX5CPUVer1(BinaryReader binaryReader, BinFileInfo binFileInfo, OutputFormatInfo optionInfo)
        {
            // Parses the same field order as LoadBinFileDataRCPUVer1 step by step: options,
            // comment, column table, special device block and records. A layout change made to one
            // reader should be checked against the other.
            DataLoggingInfo setarea = binFileInfo.DataLoggingInfo;

            try
            {
                // The option bits have the same meanings and positions as in the "MRCB" reader,
                // and they set the same DataLoggingInfo flags.
                UInt16 opt = binaryReader.ReadUInt16();

                bool isIndex = false;
                bool isTrigger = false;
                bool isDateTimeSeconds = false;
                bool isCycleTime = false;
                bool isStepNo = false;
                bool isProgram = false;
                bool isDeviceComment = false;
                bool isRecordComment = false;
                bool isDevicesAan = false;

                //時刻情報[秒以下]
                isDateTimeSeconds = ((UInt16)(opt & 0x0001) == 0x0001) ? true : false;
                setarea.IsOutputDateTimeSecond = isDateTimeSeconds;

                //周期時間情報
                isCycleTime = ((UInt16)(opt & 0x0002) == 0x0002) ? true : false;
                setarea.IsOutputCycle = isCycleTime;

                //ステップ番号
                isStepNo = (((UInt16)(opt & 0x0004)) == 0x0004) ? true : false;
                setarea.IsOutputStepNo = isStepNo;

                //プログラム情報
                isProgram = (((UInt16)(opt & 0x0008)) == 0x0008) ? true : false;
                setarea.IsOutputProgramNameAndNo = isProgram;

                //トリガデバイス情報付加
                isTrigger = (((UInt16)(opt & 0x0010)) == 0x0010) ? true : false;
                setarea.IsOutputTrigger = isTrigger;

                //インデックス情報(ロギングカウント)
                isIndex = (((UInt16)(opt & 0x0020)) == 0x0020) ? true : false;
                setarea.IsOutputIndex = isIndex;

                //デバイスコメント情報
                isDeviceComment = (((UInt16)(opt & 0x0040)) == 0x0040) ? true : false;
                setarea.IsOutputDeviceComment = isDeviceComment;

                //レコードコメント情報
                isRecordComment = (((UInt16)(opt & 0x0080)) == 0x0080) ? true : false;
                setarea.IsOutputComment = isRecordComment;

                //特殊デバイス情報付加
                isDevicesAan = (((UInt16)(opt & 0x0100)) == 0x0100) ? true : false;

                UInt16 commentLen = 0;
                Byte[] commentByte = null;

                // A 2-byte length and then the comment bytes, present only with bit 0x0080;
                // SaveFileDataLoggingFX5CPUVer1 then writes a separate comment row.
                if (isRecordComment)
                {
                    //システムコメントデータ
                    commentLen = binaryReader.ReadUInt16();
                    commentByte = binaryReader.ReadBytes(commentLen);
                    setarea.Comment = GetOnlineStringValue(commentByte, binFileInfo.CodePage);
                }

                // The column count must be read after the optional comment for the reader to stay
                // aligned.
                UInt16 columnCnt = binaryReader.ReadUInt16();

                //項目情報
                for (int col = 0; col < columnCnt; ++col)
                {
                    DataLoggingColInfo setareaColumn = new DataLoggingColInfo();

                    //ステータス
                    //奇数bit : ワード
                    //偶数bit : ビット
                    UInt16 status = binaryReader.ReadUInt16();

                    //デバイスのデータ情報
                    UInt16 dataInfo = binaryReader.ReadUInt16();

                    //出力形式 : CPU ユニットレコードエディタ出力形式と同じ
                    UInt16 outputType = binaryReader.ReadUInt16();

                    if (status < 0)
                    {
                        return new AppResult(new AppError());
                    }
                    bool isError;
                    DataType dataType = GetDataTypeCPU(dataInfo, outputType, out isError);
                    if (isError)
                    {
                        return new AppResult(new AppError());
                    }
                    setareaColumn.DataType = dataType;

                    //オプション順序番号
                    UInt16 optOrder = binaryReader.ReadUInt16();
                    //オプション数
                    bool isOptExp = (optOrder & 0x0004) == 0x0004;

                    // As in the "MRCB" reader, the value read into off becomes DataSize, the
                    // per-record byte count, and the following field is the name length.
                    UInt16 off = binaryReader.ReadUInt16();
                    UInt16 size = binaryReader.ReadUInt16();

                    //デバイス名称データ
                    Byte[] columnName = binaryReader.ReadBytes(size);
                    String columnNameString = GetOnlineStringValue(columnName, binFileInfo.CodePage);

                    //オプション拡張
                    String deviceCommentString = string.Empty;
                    if (isOptExp == true)
                    {
                        ushort deviceCommentLen = binaryReader.ReadUInt16();
                        byte[] deviceComment = binaryReader.ReadBytes(deviceCommentLen);
                        deviceCommentString = GetOnlineStringValue(deviceComment, binFileInfo.CodePage);
                    }

                    setareaColumn.DataSize = off;
                    setareaColumn.DataType = dataType;
                    setareaColumn.DataName = columnNameString; 
                    setareaColumn.DeviceComment = deviceCommentString;
                    setarea.ColDataList.Add(setareaColumn);
                }

                //特殊デバイス情報
                if (isDevicesAan)
                {
                    // A 4-byte length followed by that many bytes, read only to reach the record
                    // area.
                    UInt32 len = binaryReader.ReadUInt32();
                    Byte[] Data = binaryReader.ReadBytes((int)len);
                }

                //レコード情報:MFCB 繰り返し部分
                while (binaryReader.PeekChar() != -1)
                {
                    DataLoggingRecordInfo setareaRow = new DataLoggingRecordInfo();

                    // Each record begins with a 2-byte status and a 2-byte reserved word, as in
                    // the "MRCB" layout.
                    UInt16 recordStatus = binaryReader.ReadUInt16();
                    UInt16 recordReserved = binaryReader.ReadUInt16();

                    //時刻情報[ミリ秒以下]取得
                    if (isDateTimeSeconds)
                    {
                        // A year offset from 2000 plus month, day, hour, minute and second, then 2
                        // bytes of milliseconds; invalid field values throw and are caught by the
                        // dispatcher.
                        Byte[] year = binaryReader.ReadBytes(6);
                        DateTime datetime = new DateTime(2000 + year[0], year[1], year[2], year[3], year[4], year[5]);
                        UInt16 milliSecond = binaryReader.ReadUInt16();
                        datetime = datetime.AddMilliseconds(milliSecond);
                        setareaRow.DateTimeMiliSecond = datetime;
                    }

                    //周期時間情報
                    if (isCycleTime)
                    {
                        setareaRow.Cycle = binaryReader.ReadUInt64();
                    }

                    //ステップ番号情報
                    if (isStepNo)
                    {
                        UInt32 stepno = 0;
                        stepno = binaryReader.ReadUInt32();
                        setareaRow.StepNo = stepno;
                    }

                    //プログラム番号とプログラム名取得
                    if (isProgram)
                    {
                        UInt16 programNumber = binaryReader.ReadUInt16();
                        setareaRow.ProgramNo = programNumber;

                        UInt16 programNameLen = binaryReader.ReadUInt16();
                        Byte[] programName = binaryReader.ReadBytes(programNameLen);
                        setareaRow.ProgramName = GetOnlineStringValue(programName, binFileInfo.CodePage);
                    }

                    //インデックス情報
                    if (isIndex)
                    {
                        UInt32 count = 0;
                        count = binaryReader.ReadUInt32();
                        setareaRow.Index = count;
                    }

                    //トリガ情報取得
                    if (isTrigger)
                    {
                        UInt16 triggerType = binaryReader.ReadUInt16();
                        // Only 1 becomes Match; any other value becomes None without an error.
                        setareaRow.TriggerType = (triggerType == 0x01) ? TriggerType.Match : TriggerType.None;
                    }

                    //各デバイス値情報
                    for (int col = 0; col < columnCnt; ++col)
                    {
                        // Value widths come from the DataSize set in the column loop.
                        UInt16 elem = setarea.ColDataList[col].DataSize;
                        Byte[] pbyt2 = binaryReader.ReadBytes(elem);
                        setareaRow.DataList.Add(pbyt2);
                    }

                    // Two more bytes end each record; their value is not checked.
                    UInt16 padding = binaryReader.ReadUInt16();

                    setarea.RecordDataList.Add(setareaRow);
                }
            }
            //ファイルの終端に到達した場合
            catch (EndOfStreamException)
            {
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// 変換対象のファイルを読込み、トリガー情報を作成します。
        /// </summary>
        /// <param name="binaryReader">BinaryReaderクラス</param>
        /// <param name="binFileInfo">ファイル情報</param>
        private static AppResult LoadBinFileEventVer1(
            BinaryReader binaryReader,
            BinFileInfo binFileInfo,
            OutputFormatInfo formatInfo)
        {
            // Reads event logging bodies: option flags, an optional event name list, an optional
            // data name list, and then variable-size records framed by 0xFF and 0xFE.
            EventLoggingInfo setarea = binFileInfo.EventLoggingInfo;
            // Maps a trigger ID to its event name. It is used only for records that carry no
            // inline event name.
            SortedDictionary<int, string> eventNameList = new SortedDictionary<int, string>();
            // Keys are 1-based positions in the data name list; each device entry's data number is
            // looked up here to name the value.
            SortedDictionary<int, string> dataNameList = new SortedDictionary<int, string>();

            try
            {
                //レコード長取得
                uint recordSz = binaryReader.ReadUInt32();

                //オプションビット情報の取得
                UInt16 opt = binaryReader.ReadUInt16();

                //ナノ秒情報付加
                setarea.IsOutputDateTimeNanoSecond = ((opt & 0x0002) == 0) ? false : true;

                //イベント名付加
                setarea.IsOutputEventName = ((opt & 0x0008) == 0) ? false : true;

                //コメント付加
                setarea.IsOutputComment = ((opt & 0x0010) == 0) ? false : true;

                //イベント名一覧付加
                setarea.IsOutputEventNameList = ((opt & 0x4000) == 0) ? false : true;

                //データ名一覧付加
                setarea.IsOutputDataNameList = ((opt & 0x8000) == 0) ? false : true;

                //設定時のトリガ情報の取得
                if (setarea.IsOutputEventNameList)
                {
                    // The event name list holds a 2-byte count and then, for each entry, a 2-byte
                    // length, a 2-byte trigger ID and the name bytes. Option bits: 0x0002
                    // nanoseconds, 0x0008 inline event name, 0x0010 comment, 0x4000 event name
                    // list, 0x8000 data name list.
                    UInt16 num = binaryReader.ReadUInt16();
                    for (int i = 0; i < num; i++)
                    {
                        // leng counts the whole entry, including its own 2 bytes and the 2-byte
                        // trigger ID.
                        UInt16 leng = binaryReader.ReadUInt16();
                        UInt16 triggerId = binaryReader.ReadUInt16();

                        // For example leng 12 leaves 12 - 4 = 8 name bytes; a value below 4 is
                        // corrupt.
                        int cbText = leng - 4;
                        if (cbText < 0)
                        {
                            return new AppResult(new AppError());
                        }
                        string eventName = GetOnlineStringValue(binaryReader.ReadBytes(cbText), binFileInfo.CodePage);
                        // SortedDictionary.Add throws ArgumentException on a duplicate trigger ID,
                        // and the dispatcher's catch-all turns that into a failed load.
                        eventNameList.Add(triggerId, eventName);
                    }
                }

                if (setarea.IsOutputDataNameList)
                {
                    // The data name list holds a 2-byte count and then, for each entry, a 2-byte
                    // length followed by the name bytes.
                    UInt16 num = binaryReader.ReadUInt16();
                    for (int i = 0; i < num; i++)
                    {
                        UInt16 leng = binaryReader.ReadUInt16();

                        // Only the 2-byte length field is included in leng here, so leng 10 gives
                        // an 8-byte name.
                        int cbText = leng - 2;
                        if (cbText < 0)
                        {
                            return new AppResult(new AppError());
                        }
                        string dataName = GetOnlineStringValue(binaryReader.ReadBytes(cbText), binFileInfo.CodePage);
                        // Names are numbered 1, 2, 3 by their position; device entries in records
                        // refer to these numbers.
                        int dataNumber = i + 1;
                        dataNameList.Add(dataNumber, dataName);
                    }
                }

                // The running total of each record's own declared size, checked against the file
                // length after the loop.
                long dwRecordSz = 0;
                // Stops when PeekChar reports the end of the stream; every pass must consume one
                // complete framed record.
                while (binaryReader.PeekChar() != -1)
                {
                    EventLoggingRecordInfo eventLoggingRecordInfo = new EventLoggingRecordInfo();
                    // Every event record starts with 0xFF; a missing start marker rejects the
                    // file.
                    Byte term = binaryReader.ReadByte();

                    //レコードの識別子の取得
                    if (term != 0xFF)
                    {
                        return new AppResult(new AppError());
                    }

                    uint recSz = 0;
                    // Unlike data logging, each event record declares its own size, and these
                    // sizes are summed for the final length check.
                    recSz = binaryReader.ReadUInt32();
                    // Seconds since 1970, always present in event records; nanoseconds are
                    // optional.
                    eventLoggingRecordInfo.DateTimeSecond = binaryReader.ReadUInt32();

                    //時刻情報[ナノ秒以下]情報取得
                    if (setarea.IsOutputDateTimeNanoSecond)
                    {
                        // Must be below one second, as in the data logging reader.
                        eventLoggingRecordInfo.DateTimeNanoSecond = binaryReader.ReadUInt32();

                        if (eventLoggingRecordInfo.DateTimeNanoSecond > 999999999)
                        {
                            return new AppResult(new AppError());
                        }
                    }

                    // EventNo is the key looked up in the event name list, and 0 is treated
                    // specially below.
                    eventLoggingRecordInfo.EventNo = binaryReader.ReadUInt16();
                    // Status is written out as its numeric value; only 0 and 1 are accepted.
                    eventLoggingRecordInfo.EventStatus = binaryReader.ReadUInt16();
                    if ((eventLoggingRecordInfo.EventStatus != 0) &&
                        (eventLoggingRecordInfo.EventStatus != 1))
                    {
                        return new AppResult(new AppError());
                    }

                    //イベント名情報取得
                    if (setarea.IsOutputEventName)
                    {
                        // When names are inline, each record carries a 2-byte length and the name
                        // bytes, and the event name list is not consulted.
                        UInt16 leng = binaryReader.ReadUInt16();
                        eventLoggingRecordInfo.EventName = GetOnlineStringValue(binaryReader.ReadBytes(leng), binFileInfo.CodePage);
                    }
                    else
                    {
                        // Without inline names, the name comes from the event name list; an event
                        // number that is not in the list leaves EventName unset.
                        bool containsEventNoKey = eventNameList.ContainsKey(eventLoggingRecordInfo.EventNo);
                        if (containsEventNoKey)
                        {
                            eventLoggingRecordInfo.EventName = eventNameList[eventLoggingRecordInfo.EventNo];
                        }
                    }

                    //ユニットスタート設定の場合、設定情報から取得できないため、定数から設定する  
                    //NZ2DL、RD81DL96、QD81DL06全てに同じイベント番号
                    //対象機種、ファイルバージョン一緒にチェックしてるため、問題ないと判断
                    if (eventLoggingRecordInfo.EventNo == 0)
                    {
                        // Event number 0 always gets the unit-start text for the model, replacing
                        // any inline or listed name.
                        eventLoggingRecordInfo.EventName = GetUnitStartEventNameText(binFileInfo.FileId, binFileInfo.FileVersion);
                    }

                    //コメント情報取得
                    if (setarea.IsOutputComment)
                    {
                        // A record comment is a 2-byte length followed by bytes in the file's code
                        // page.
                        UInt16 leng = binaryReader.ReadUInt16();
                        eventLoggingRecordInfo.Comment = GetOnlineStringValue(binaryReader.ReadBytes(leng), binFileInfo.CodePage);
                    }

                    //デバイスの各情報
                    UInt16 num = binaryReader.ReadUInt16();
                    // The device entry count is read from each record, so records can carry
                    // different numbers of values.
                    for (int i = 0; i < num; i++)
                    {
                        // Each device entry is: 2-byte total size, 2-byte data number, 2-byte
                        // value size, 2-byte type code, and then the value bytes.
                        UInt16 size = binaryReader.ReadUInt16();
                        UInt16 dataNumber = binaryReader.ReadUInt16();

                        //ヘッダを除いたサイズ
                        UInt16 headerExceptSize = binaryReader.ReadUInt16();

                        // The total size must be the value size plus 6; for example a 2-byte value
                        // requires size 8.
                        if (size != headerExceptSize + 6)
                        {
                            return new AppResult(new AppError());
                        }

                        bool isError;
                        // The type code is checked against the value size with the same table as
                        // data logging columns, so code 2 with 2 bytes gives UShort.
                        DataType dataType = GetDataType(binaryReader.ReadUInt16(), size: headerExceptSize, isError: out isError);
                        if (isError)
                        {
                            return new AppResult(new AppError());
                        }
                        // Data numbers 0x1000 (COUNT) and 0x1001 (PHASE) are accepted only as
                        // 2-byte unsigned values.
                        if (dataNumber == 0x1000 && dataType != DataType.UShort)
                        {
                            return new AppResult(new AppError());
                        }

                        if (dataNumber == 0x1001 && dataType != DataType.UShort)
                        {
                            return new AppResult(new AppError());
                        }

                        // ReadBytes may return fewer bytes at the end of the stream; a short value
                        // then fails in the formatter or at the end-marker read.
                        Byte[] dataValueBytes = binaryReader.ReadBytes(headerExceptSize);

                        string dataText = string.Empty;

                        switch (dataNumber)
                        {
                            // COUNT
                            case 0x1000:
                                // COUNT is formatted with a freshly constructed OutputFormatInfo
                                // instead of the user's formatInfo, so user number settings do not
                                // apply to it.
                                dataText = GetDataValueText(
                                    bytes: dataValueBytes,
                                    dataType: dataType,
                                    binfileInfo: binFileInfo,
                                    optionInfo: new OutputFormatInfo(),
                                    isError: out isError);
                                break;

                            // PHASE
                            case 0x1001:
                                // The phase is read as a 2-byte unsigned value; only 0 to 3 are
                                // accepted, matching the texts in GetDeviceDataValueOrderText.
                                ushort phaseValue = BitConverter.ToUInt16(dataValueBytes, 0);
                                // A phase of 4 or more rejects the whole file, not just this
                                // value.
                                if (phaseValue >= 4)
                                {
                                    return new AppResult(new AppError());
                                }

                                dataText = GetDataValueText(
                                    bytes: dataValueBytes,
                                    dataType: dataType,
                                    binfileInfo: binFileInfo,
                                    optionInfo: new OutputFormatInfo(),
                                    isError: out isError);
                                break;

                            default:
                                // All other data numbers use the user's format settings, the same
                                // ones data logging values use.
                                dataText = GetDataValueText(
                                    bytes: dataValueBytes,
                                    dataType: dataType,
                                    binfileInfo: binFileInfo,
                                    optionInfo: formatInfo,
                                    isError: out isError);
                                break;
                        }

                        if (isError == true)
                        {
                            return new AppResult(new AppError());
                        }

                        // Values are stored as formatted text; SaveFileEventLogging only joins
                        // them and does no further formatting.
                        EventLoggingDeviceInfo eventLoggingDeviceInfo = new EventLoggingDeviceInfo();
                        eventLoggingDeviceInfo.DataNumber = dataNumber;
                        eventLoggingDeviceInfo.Value = dataText;

                        //デバイス名称
                        bool containsDataNumberKey = dataNameList.ContainsKey(dataNumber);
                        // Numbers missing from the data name list leave DataName unset; the writer
                        // still prints "name=value" with whatever name is stored.
                        if (containsDataNumberKey)
                        {
                            eventLoggingDeviceInfo.DataName = dataNameList[(int)dataNumber];
                        }

                        eventLoggingRecordInfo.EventDeviceDataList.Add(eventLoggingDeviceInfo);
                    }

                    // The 0xFE end marker confirms that the device entries were read to their
                    // declared sizes.
                    byte lftterm = binaryReader.ReadByte();
                    if (lftterm != 0xFE)
                    {
                        return new AppResult(new AppError());
                    }

                    // A record is added only after its end marker is checked.
                    setarea.RecordDataList.Add(eventLoggingRecordInfo);
                    // Adds the record's own declared size for the length check.
                    dwRecordSz += recSz;
                }

                //最終レコードの境界と, dwOfs + dwRecordSz がずれた場合. エラー.
                if (binaryReader.BaseStream.Length != recordSz + dwRecordSz)
                {
                    // The file length must equal the leading size field plus all record sizes; for
                    // example 40 + 25 + 30 requires 95 bytes.
                    return new AppResult(new AppError());
                }
            }
            //ファイルの終端に到達した場合
            catch (EndOfStreamException)
            {
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// 出力対象のCSVファイルを保存します。
        /// </summary>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult SaveFile(ConvertFileInfo cnvFileInfo, BinFileInfo binFileInfo, OutputFormatInfo formatInfo)
        {
            try
            {
                // The chosen writer's result replaces this value; the method ends by returning a
                // fresh success.
                AppResult result = new AppResult();

                // 出力のファイル名チェック  
                foreach (string inputProhibitedCharacter in AppConst.InputProhibitedCharacters)
                {
                    // The output file name up to its first dot is compared with each entry in
                    // AppConst.InputProhibitedCharacters; for example "NAME.csv" is tested as
                    // "NAME". A match throws, and the catch below turns that into an error.
                    if (Path.GetFileName(cnvFileInfo.ConvertFilePath).Split('.')[0] == inputProhibitedCharacter)
                    {
                        throw new Exception();
                    }
                }

                // Must match the ID and version tests in LoadBinFileDataLoggerVer1 so that each
                // parsed body has a writer.
                if ((binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MRLB") ||
                    (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MDLB") ||
                    (binFileInfo.FileVersion == 2 && binFileInfo.FileId == "MDLB"))
                {
                    // データロギング
                    if (binFileInfo.FileType == 1)
                    {
                        // The output uses the same code page as the input text. Passing false for
                        // append overwrites any existing file, and the file is created before any
                        // row is written.
                        using (StreamWriter writer = new StreamWriter(cnvFileInfo.ConvertFilePath, false, Encoding.GetEncoding(binFileInfo.CodePage)))
                        {
                            result = SaveFileDataLoggingLoggerVer1(writer, cnvFileInfo, binFileInfo, formatInfo);
                            if (result.IsError)
                            {
                                return new AppResult(new AppError());
                            }
                        }
                    }
                    // イベントロギング
                    else if (binFileInfo.FileType == 2)
                    {
                        // Event logging uses its own layout with a fixed set of columns.
                        using (StreamWriter writer = new StreamWriter(cnvFileInfo.ConvertFilePath, false, Encoding.GetEncoding(binFileInfo.CodePage)))
                        {
                            result = SaveFileEventLogging(writer, cnvFileInfo, binFileInfo, formatInfo);
                            if (result.IsError)
                            {
                                return new AppResult(new AppError());
                            }
                        }
                    }
                }
                // MRCB
                else if (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MRCB")
                {
                    if (binFileInfo.FileType == 1)
                    {
                        // "MRCB" output adds cycle, step, program and device comment columns that
                        // the other writers do not emit.
                        using (StreamWriter writer = new StreamWriter(cnvFileInfo.ConvertFilePath, false, Encoding.GetEncoding(binFileInfo.CodePage)))
                        {
                            result = SaveFileDataLoggingRCPUVer1(writer, cnvFileInfo, binFileInfo, formatInfo);
                            if (result.IsError)
                            {
                                return new AppResult(new AppError());
                            }
                        }
                    }
                }
                // MFCB
                else if (binFileInfo.FileVersion == 1 && binFileInfo.FileId == "MFCB")
                {
                    if (binFileInfo.FileType == 1)
                    {
                        // "MFCB" output includes the cycle and index columns but no step or
                        // program columns.
                        using (StreamWriter writer = new StreamWriter(cnvFileInfo.ConvertFilePath, false, Encoding.GetEncoding(binFileInfo.CodePage)))
                        {
                            result = SaveFileDataLoggingFX5CPUVer1(writer, cnvFileInfo, binFileInfo, formatInfo);
                            if (result.IsError)
                            {
                                return new AppResult(new AppError());
                            }
                        }
                    }
                }
                else
                {
                    // An unknown ID and version pair ends here; a known pair with an unhandled
                    // file type returns success without writing.
                    return new AppResult(new AppError());
                }
            }
            catch (Exception)
            {
                // Write failures, such as a locked file, an invalid path, an unknown code page or
                // a prohibited name, all become a generic error.
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// 変換モードごとのユニットスタートイベント名を取得します。
        /// </summary>
        private static string GetUnitStartEventNameText(string fileId, byte fileVersion)
        {
            // Selects the text written for event number 0; model types outside the three logger
            // models fall back to the same text as RDL.
            ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(fileId, fileVersion);
            string unitStartEventNameText = string.Empty;

            switch (convertModelType)
            {
                case ConvertModelType.RDL:
                    unitStartEventNameText = UnitStartEventNameText_RD81DL96;
                    break;

                case ConvertModelType.HSDL:
                    unitStartEventNameText = UnitStartEventNameText_QD81DL96;
                    break;

                case ConvertModelType.NZ2DL:
                    unitStartEventNameText = UnitStartEventNameText_NZ2DL;
                    break;

                default:
                    unitStartEventNameText = UnitStartEventNameText_RD81DL96;
                    break;
            }

            return unitStartEventNameText;
        }

        /// <summary>
        /// 出力対象のCSVファイルにデータを保存します。
        /// </summary>
        /// <param name="writer">出力先ストリーム</param>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult SaveFileDataLoggingLoggerVer1(StreamWriter writer, ConvertFileInfo cnvFileInfo, BinFileInfo binFileInfo, OutputFormatInfo formatInfo)
        {
            // The model decides the text in the second cell of the first row; models other than
            // the three logger models are rejected.
            string fileType = string.Empty;
            ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);
            switch (convertModelType)
            {
                case ConvertModelType.RDL:
                    fileType = "RD81DL96_1";
                    break;

                case ConvertModelType.HSDL:
                    fileType = "1";
                    break;

                case ConvertModelType.NZ2DL:
                    fileType = "NZ2DL_2";
                    break;

                default:
                    return new AppResult(new AppError());
            }

            //日付フォーマットと日付名
            string[] dataDateTimeFormatArray = Regex.Split(formatInfo.DateFormat, ",");
            // DateFormat and DateName are parallel comma lists, and each piece becomes its own
            // column; for example "YYYY/MM/DD,hh:mm:ss" with "DATE,TIME" gives two date columns.
            string[] dataDateTimeNameArray = Regex.Split(formatInfo.DateName, ",");
            // Unequal piece counts would misalign the heading row with the value rows, so such
            // formats are refused before anything is written.
            if (dataDateTimeNameArray.Length != dataDateTimeFormatArray.Length)
            {
                return new AppResult(new AppError());
            }

            // Holds the columns and records filled by LoadBinFileDataVer1.
            DataLoggingInfo dataLoggingInfo = binFileInfo.DataLoggingInfo;

            // TriggerName heads the trigger column, and the rise and fall texts go into that
            // column's format cell.
            string dataAddDateTimeSecond = formatInfo.TriggerName;
            string onText = formatInfo.TriggerRise;
            string offText = formatInfo.TriggerFall;

            //CSVデータ出力
            //以下の項目を書き込む
            //・データファイル種別
            //・機種種別
            int rowIndex = 3;
            int entryCount = dataLoggingInfo.RecordDataList.Count;
            // Every row array below is sized with this count, so it must match the cells the
            // writer actually fills.
            int dataVer1ColCount = GetCsvFileDataVer1ColCount(dataLoggingInfo, dataDateTimeFormatArray);

            // The first row has five cells: the "[LOGGING]" marker, the model text and the fixed
            // texts "2", "3", "4".
            string[] dataList = new string[5];
            dataList[0] = "[LOGGING]";
            dataList[1] = fileType;
            dataList[2] = "2";
            dataList[3] = "3";
            dataList[4] = "4";

            // Each row is passed as an array of cells to AppUtil.ConvertDataToText with the file
            // ID and version, and the returned text is written as it is.
            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //データフォーマット表示出力
            dataList = new string[dataVer1ColCount];
            // Column order for this writer is date and time pieces, index, data columns and
            // trigger; the heading row and the value rows use the same order.
            int index = 0;
            if (dataLoggingInfo.IsOutputDateTimeSecond)
            {
                // The whole DateFormat is wrapped before splitting, so "A,B" becomes
                // "DATETIME[A,B]" and then the cells "DATETIME[A" and "B]"; one bracket pair spans
                // all date cells.
                string dataDateTimeFormat = string.Format(CultureInfo.InvariantCulture, DataDataTypeDateTimeFormat_RCPU, formatInfo.DateFormat);
                string[] formatTexts = Regex.Split(dataDateTimeFormat, ",");
                foreach (string formatText in formatTexts)
                {
                    dataList[index] = formatText;
                    index++;
                }
            }
            // The index column follows the date columns and comes before the data columns.
            if (dataLoggingInfo.IsOutputIndex)
            {
                dataList[index] = DataDataTypeIndex_RCPU;
                index++;
            }
            foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
            {
                // Each data column's format cell is its type plus format, such as "SHORT[DEC.0]"
                // or "STRING[32]".
                dataList[index] = GetDataTypeText(colInfo.DataType, colInfo.DataSize, formatInfo);
                index++;
            }
            if (dataLoggingInfo.IsOutputTrigger)
            {
                // For example rise "ON" and fall "OFF" give the cell "TRIGGER[ON;OFF]".
                dataList[index] = string.Format(CultureInfo.InvariantCulture, "TRIGGER[{0};{1}]", onText, offText);
                index++;
            }

            // The second row describes each column's format.
            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //見出し表示
            dataList = new string[dataVer1ColCount];
            {
                // The third row holds the headings: the date name pieces, "INDEX", column names
                // and the trigger name.
                index = 0;
                if (dataLoggingInfo.IsOutputDateTimeSecond)
                {
                    foreach (string dateTimeName in dataDateTimeNameArray)
                    {
                        dataList[index] = dateTimeName;
                        index++;
                    }
                }
                if (dataLoggingInfo.IsOutputIndex)
                {
                    dataList[index] = DataDataNameIndex_RCPU;
                    index++;
                }
                foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
                {
                    dataList[index] = colInfo.DataName;
                    index++;
                }
                if (dataLoggingInfo.IsOutputTrigger)
                {
                    dataList[index] = dataAddDateTimeSecond;
                    index++;
                }

                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //見出し以下の各情報
            int step = rowIndex;
            {
                // Each record produces one row whose cells follow the heading order.
                foreach (DataLoggingRecordInfo recordInfo in dataLoggingInfo.RecordDataList)
                {
                    dataList = new string[dataVer1ColCount];
                    int columnIndex = 0;

                    if (dataLoggingInfo.IsOutputDateTimeSecond)
                    {
                        foreach (string dateTimeFormat in dataDateTimeFormatArray)
                        {
                            // Each date piece is formatted from the record's seconds, and
                            // nanoseconds are added only when the file's option bit was set.
                            string timeText = GetUnitDateTimeText(
                                dateTimeFormat,
                                recordInfo.DateTimeSecond,
                                recordInfo.DateTimeNanoSecond,
                                dataLoggingInfo.IsOutputDateTimeNanoSecond);
                            dataList[columnIndex] = timeText;
                            columnIndex++;
                        }
                    }

                    if (dataLoggingInfo.IsOutputIndex)
                    {
                        dataList[columnIndex] = recordInfo.Index.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    // A record holds one byte array per column in column order, so index i selects
                    // both the value and its column type.
                    for (int i = 0; i < recordInfo.DataList.Count; i++)
                    {
                        bool isError;
                        DataType dataType = dataLoggingInfo.ColDataList[i].DataType;
                        string dataText = GetDataValueText(recordInfo.DataList[i], dataType, binFileInfo, formatInfo, out isError);
                        if (isError)
                        {
                            return new AppResult(new AppError());
                        }

                        dataList[columnIndex] = dataText;
                        columnIndex++;
                    }
                    if (dataLoggingInfo.IsOutputTrigger)
                    {
                        // Converts the trigger state to the user's rise or fall text, or an empty
                        // cell for None.
                        dataList[columnIndex] = GetTriggetrText(recordInfo.TriggerType, formatInfo);
                        columnIndex++;
                    }

                    step++;

                    writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
                }
            }

            return new AppResult();
        }

        /// <summary>
        /// データ取得情報(FX5CPU)を保存します。
        /// </summary>
        /// <param name="writer">出力先ストリーム</param>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult SaveFileDataLoggingFX5CPUVer1(
            StreamWriter writer,
            ConvertFileInfo cnvFileInfo,
            BinFileInfo binFileInfo,
            OutputFormatInfo formatInfo)
        {
            // Writes rows in this order: header row, optional comment row, format row, heading
            // row, then one row per record.
            DataLoggingInfo dataLoggingInfo = binFileInfo.DataLoggingInfo;

            int DataListLength = -1;
            int DataTypeIndex = -1;
            int VersionIndex = -1;
            int DataFileTypeIndex = -1;
            int DataModelIndex = -1;
            int DataSettingIndex = -1;
            int DataCommnetIndex = -1;

            //項目名数
            if (dataLoggingInfo.IsOutputComment)
            {
                // The first row gets a sixth cell only when a record comment is present.
                DataListLength = 6;
                DataTypeIndex = 0;
                VersionIndex = 1;
                DataFileTypeIndex = 2;
                DataModelIndex = 3;
                DataSettingIndex = 4;
                DataCommnetIndex = 5;
            }
            else
            {
                DataListLength = 5;
                DataTypeIndex = 0;
                VersionIndex = 1;
                DataFileTypeIndex = 2;
                DataModelIndex = 3;
                DataSettingIndex = 4;
            }

            string AddDataFileType = string.Empty;
            string AddDataModel = string.Empty;
            string AddSetting = string.Empty;
            string AddCommentSetting = string.Empty;
            string AddVerion = string.Empty;
            // With a comment the first row reads "[LOGGING]", "FX5CPU_1", "3", "4", "5", "2";
            // without one it reads "[LOGGING]", "FX5CPU_1", "2", "3", "4".
            if (dataLoggingInfo.IsOutputComment)
            {
                AddDataModel = "3";
                AddSetting = "4";
                AddCommentSetting = "5";
                AddVerion = "2";
            }
            else
            {
                AddDataModel = "2";
                AddSetting = "3";
                AddCommentSetting = "4";
            }

            // Only the FX5CPU model type is written by this method; any other model type is an
            // error.
            ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);

            switch (convertModelType)
            {
                case ConvertModelType.FX5CPU:
                    AddDataFileType = "FX5CPU_1";
                    break;

                default:
                    return new AppResult(new AppError());
            }

            //日付フォーマットと日付名
            string[] dataDateTimeFormatArray = Regex.Split(formatInfo.DateFormat, ",");
            string[] dataDateTimeNameArray = Regex.Split(formatInfo.DateName, ",");
            if (dataDateTimeNameArray.Length != dataDateTimeFormatArray.Length)
            {
                return new AppResult(new AppError());
            }

            //「トリガー条件」「ON」「ON」[文字属性:TEXT]
            string addDataCommentTimeSecond = formatInfo.TriggerName;
            // This format shows the single match text, because its reader produces only Match or
            // None.
            string onText = formatInfo.TriggerMatch;

            int onText1 = (dataLoggingInfo.IsOutputComment) ? 4 : 3;

            int entryCount = dataLoggingInfo.RecordDataList.Count;
            int dataVer1ColCount = GetCsvFileDataVer1ColCount(dataLoggingInfo, dataDateTimeFormatArray);

            // The cell indexes chosen above decide where each fixed text goes in this first row.
            string[] dataList = new string[DataListLength];
            dataList[DataTypeIndex] = DataHeaderFileType_FX5CPU;
            dataList[VersionIndex] = AddDataFileType;
            dataList[DataFileTypeIndex] = AddDataModel;
            dataList[DataModelIndex] = AddSetting;
            dataList[DataSettingIndex] = AddCommentSetting;
            if (dataLoggingInfo.IsOutputComment)
            {
                dataList[DataCommnetIndex] = AddVerion;
            }

            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //コメント取得
            if (dataLoggingInfo.IsOutputComment)
            {
                // The record comment is written as a one-cell row right after the first row.
                dataList = new string[1];
                int index = 0;
                dataList[index] = dataLoggingInfo.Comment;
                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //データフォーマット表示出力
            dataList = new string[dataVer1ColCount];
            // Column order is date and time pieces, cycle, index, data columns, then trigger.
            // GetCsvFileDataVer1ColCount counts the same columns plus step and program, which stay
            // off for this format.
            int columnIndex = 0;
            if (dataLoggingInfo.IsOutputDateTimeSecond)
            {
                string dataDateTimeFormat = string.Format(CultureInfo.InvariantCulture, DataDataTypeDateTimeFormat_FX5CPU, formatInfo.DateFormat);
                string[] formatTexts = Regex.Split(dataDateTimeFormat, ",");
                foreach (string formatText in formatTexts)
                {
                    dataList[columnIndex] = formatText;
                    columnIndex++;
                }
            }

            // The cycle column is headed "INTERVAL" in the format row and "INTERVAL[us]" in the
            // heading row.
            if (dataLoggingInfo.IsOutputCycle)
            {
                dataList[columnIndex] = DataDataTypeInterval_FX5CPU;
                columnIndex++;
            }

            if (dataLoggingInfo.IsOutputIndex)
            {
                dataList[columnIndex] = DataDataTypeIndex_FX5CPU;
                columnIndex++;
            }

            foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
            {
                dataList[columnIndex] = GetDataTypeText(colInfo.DataType, colInfo.DataSize, formatInfo);
                columnIndex++;
            }

            if (dataLoggingInfo.IsOutputTrigger)
            {
                // For example a match text "ON" gives "TRIGGER[ON]".
                dataList[columnIndex] = string.Format(CultureInfo.InvariantCulture, DataDataTypeTriggerFormat_FX5CPU, onText);
                columnIndex++;
            }

            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //見出し表示
            dataList = new string[dataVer1ColCount];
            {
                // Headings use the same column order as the format row above.
                columnIndex = 0;
                if (dataLoggingInfo.IsOutputDateTimeSecond)
                {
                    foreach (string dateTimeName in dataDateTimeNameArray)
                    {
                        dataList[columnIndex] = dateTimeName;
                        columnIndex++;
                    }
                }
                if (dataLoggingInfo.IsOutputCycle)
                {
                    dataList[columnIndex] = DataDataNameInterval_FX5CPU;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputIndex)
                {
                    dataList[columnIndex] = DataDataNameIndex_FX5CPU;
                    columnIndex++;
                }
                foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
                {
                    dataList[columnIndex] = colInfo.DataName;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputTrigger)
                {
                    dataList[columnIndex] = addDataCommentTimeSecond;
                    columnIndex++;
                }

                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //見出し以下の各情報
            {
                foreach (DataLoggingRecordInfo recordInfo in dataLoggingInfo.RecordDataList)
                {
                    dataList = new string[dataVer1ColCount];
                    columnIndex = 0;
                    if (dataLoggingInfo.IsOutputDateTimeSecond)
                    {
                        foreach (string dateTimeFormat in dataDateTimeFormatArray)
                        {
                            // Record times have millisecond precision, so any fraction digits past
                            // the third come out as zeros.
                            string timeText = GetCPUDateTimeText(dateTimeFormat, recordInfo.DateTimeMiliSecond);
                            dataList[columnIndex] = timeText;
                            columnIndex++;
                        }
                    }

                    if (dataLoggingInfo.IsOutputCycle)
                    {
                        // The cycle value is written as a plain invariant decimal, without the
                        // user's number formatting.
                        dataList[columnIndex] = recordInfo.Cycle.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    if (dataLoggingInfo.IsOutputIndex)
                    {
                        dataList[columnIndex] = recordInfo.Index.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    for (int i = 0; i < recordInfo.DataList.Count; i++)
                    {
                        DataType dataType = dataLoggingInfo.ColDataList[i].DataType;

                        bool isError;
                        string dataText = GetDataValueText(
                                            recordInfo.DataList[i],
                                            dataType,
                                            binFileInfo,
                                            formatInfo,
                                            out isError
                                            );
                        if (isError)
                        {
                            return new AppResult(new AppError());
                        }

                        dataList[columnIndex] = dataText;
                        columnIndex++;
                    }
                    if (dataLoggingInfo.IsOutputTrigger)
                    {
                        dataList[columnIndex] = GetTriggetrText(recordInfo.TriggerType, formatInfo);
                        columnIndex++;
                    }

                    writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
                }
            }

            return new AppResult();
        }

        /// <summary>
        /// データ取得情報(RCPU)を保存します。
        /// </summary>
        /// <param name="writer">出力先ストリーム</param>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult SaveFileDataLoggingRCPUVer1(StreamWriter writer,
            ConvertFileInfo cnvFileInfo,
            BinFileInfo binFileInfo,
            OutputFormatInfo formatInfo)
        {
            // Writes a header row, an optional comment row, a format row, a heading row, a device
            // comment row and then one row per record.
            DataLoggingInfo dataLoggingInfo = binFileInfo.DataLoggingInfo;

            int DataListLength = -1;
            int DataTypeIndex = -1;
            int VersionIndex = -1;
            int DataFileTypeIndex = -1;
            int DataModelIndex = -1;
            int DataSettingIndex = -1;
            int DataTriggerIndex = -1;
            int DataCommnetIndex = -1;

            //項目名数
            if (dataLoggingInfo.IsOutputComment)
            {
                // The first row has seven cells with a comment and six without.
                DataListLength = 7;
                DataTypeIndex = 0;
                VersionIndex = 1;
                DataFileTypeIndex = 2;
                DataModelIndex = 3;
                DataSettingIndex = 4;
                DataTriggerIndex = 5;
                DataCommnetIndex = 6;
            }
            else
            {
                DataListLength = 6;
                DataTypeIndex = 0;
                VersionIndex = 1;
                DataFileTypeIndex = 2;
                DataModelIndex = 3;
                DataSettingIndex = 4;
                DataTriggerIndex = 5;
            }

            string AddDataFileType = string.Empty;
            string AddDataModel = string.Empty;
            string AddSetting = string.Empty;
            string AddTriggerSetting = string.Empty;
            string AddCommentSetting = string.Empty;
            // With a comment the first row reads "[LOGGING]", "RCPU_1", "3", "4", "5", "6", "2";
            // without one it reads "[LOGGING]", "RCPU_1", "2", "3", "4", "5".
            if (dataLoggingInfo.IsOutputComment)
            {
                AddDataFileType = "3";
                AddDataModel = "4";
                AddSetting = "5";
                AddTriggerSetting = "6";
                AddCommentSetting = "2";
            }
            else
            {
                AddDataFileType = "2";
                AddDataModel = "3";
                AddSetting = "4";
                AddTriggerSetting = "5";
            }

            // Only the RCPU model type is written by this method.
            ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);

            string ModelType = string.Empty;
            switch (convertModelType)
            {
                case ConvertModelType.RCPU:
                    ModelType = "RCPU_1";
                    break;

                default:
                    return new AppResult(new AppError());
            }

            //日付フォーマットと日付名
            string[] dataDateTimeFormatArray = Regex.Split(formatInfo.DateFormat, ",");
            string[] dataDateTimeNameArray = Regex.Split(formatInfo.DateName, ",");
            if (dataDateTimeNameArray.Length != dataDateTimeFormatArray.Length)
            {
                return new AppResult(new AppError());
            }

            //「トリガー条件」「ON」「ON」[文字属性:TEXT]
            string addDataCommentTimeSecond = formatInfo.TriggerName;
            string onText = formatInfo.TriggerMatch;

            bool onCommentText = (dataLoggingInfo.IsOutputComment) ? true : false;

            int dataVer1ColCount = GetCsvFileDataVer1ColCount(dataLoggingInfo, dataDateTimeFormatArray);

            // The first row's cells are placed by the indexes chosen above.
            string[] dataList = new string[DataListLength];
            dataList[DataTypeIndex] = DataHeaderFileType_RCPU;
            dataList[VersionIndex] = ModelType;
            dataList[DataFileTypeIndex] = AddDataFileType;
            dataList[DataModelIndex] = AddDataModel;
            dataList[DataSettingIndex] = AddSetting;
            dataList[DataTriggerIndex] = AddTriggerSetting;
            if (dataLoggingInfo.IsOutputComment)
            {
                dataList[DataCommnetIndex] = AddCommentSetting;
            }

            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //コメント取得
            dataList = new string[dataVer1ColCount];
            // The comment row is written only when the flag is set; otherwise no row is added
            // here.
            if (dataLoggingInfo.IsOutputComment)
            {
                dataList = new string[1];
                int index = 0;
                dataList[index] = dataLoggingInfo.Comment;
                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //データフォーマット表示出力
            dataList = new string[dataVer1ColCount];
            // Column order is date pieces, cycle, step number, program number, program name,
            // index, data columns, trigger; it matches GetCsvFileDataVer1ColCount.
            int columnIndex = 0;
            if (dataLoggingInfo.IsOutputDateTimeSecond)
            {
                string dataDateTimeFormat = string.Format(CultureInfo.InvariantCulture, DataDataTypeDateTimeFormat_RCPU, formatInfo.DateFormat);
                string[] formatTexts = Regex.Split(dataDateTimeFormat, ",");
                foreach (string formatText in formatTexts)
                {
                    dataList[columnIndex] = formatText;
                    columnIndex++;
                }
            }
            if (dataLoggingInfo.IsOutputCycle)
            {
                dataList[columnIndex] = DataDataTypeInterval_RCPU;
                columnIndex++;
            }
            if (dataLoggingInfo.IsOutputStepNo)
            {
                dataList[columnIndex] = DataDataTypeStepNo_RCPU;
                columnIndex++;
            }
            // The program flag adds two columns, program number and program name.
            if (dataLoggingInfo.IsOutputProgramNameAndNo)
            {
                dataList[columnIndex] = DataDataTypeProgramNo_RCPU;
                columnIndex++;
                dataList[columnIndex] = DataDataTypeProgramName_RCPU;
                columnIndex++;
            }
            if (dataLoggingInfo.IsOutputIndex)
            {
                dataList[columnIndex] = DataDataTypeIndex_RCPU;
                columnIndex++;
            }
            foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
            {
                dataList[columnIndex] = GetDataTypeText(colInfo.DataType, colInfo.DataSize, formatInfo);
                columnIndex++;
            }
            if (dataLoggingInfo.IsOutputTrigger)
            {
                dataList[columnIndex] = string.Format(CultureInfo.InvariantCulture, DataDataTypeTriggerFormat_RCPU, onText);
                columnIndex++;
            }

            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //見出し表示
            dataList = new string[dataVer1ColCount];
            {
                // Headings follow the same column order as the format row.
                columnIndex = 0;
                if (dataLoggingInfo.IsOutputDateTimeSecond)
                {
                    foreach (string dateTimeName in dataDateTimeNameArray)
                    {
                        dataList[columnIndex] = dateTimeName;
                        columnIndex++;
                    }
                }
                if (dataLoggingInfo.IsOutputCycle)
                {
                    dataList[columnIndex] = DataDataNameInterval_RCPU;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputStepNo)
                {
                    dataList[columnIndex] = DataDataNameStepNo_RCPU;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputProgramNameAndNo)
                {
                    dataList[columnIndex] = DataDataNameProgramNo_RCPU;
                    columnIndex++;
                    dataList[columnIndex] = DataDataNameProgramName_RCPU;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputIndex)
                {
                    dataList[columnIndex] = DataDataNameIndex_RCPU;
                    columnIndex++;
                }
                foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
                {
                    dataList[columnIndex] = colInfo.DataName;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputTrigger)
                {
                    dataList[columnIndex] = addDataCommentTimeSecond;
                    columnIndex++;
                }

                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //デバイスコメント取得
            dataList = new string[dataVer1ColCount];
            {
                // This extra row is always written. Every non-data cell is empty, and data cells
                // hold each column's device comment when the device comment flag is set, or are
                // empty otherwise.
                columnIndex = 0;
                if (dataLoggingInfo.IsOutputDateTimeSecond)
                {
                    foreach (string dateTimeName in dataDateTimeNameArray)
                    {
                        dataList[columnIndex] = string.Empty;
                        columnIndex++;
                    }
                }
                if (dataLoggingInfo.IsOutputCycle)
                {
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputStepNo)
                {
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputProgramNameAndNo)
                {
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputIndex)
                {
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                }
                foreach (DataLoggingColInfo colInfo in dataLoggingInfo.ColDataList)
                {
                    // The device comment flag affects only this row; the comments themselves were
                    // read whenever a column entry carried one.
                    if (dataLoggingInfo.IsOutputDeviceComment)
                    {
                        dataList[columnIndex] = colInfo.DeviceComment;
                    } else
                    {
                        dataList[columnIndex] = string.Empty;
                    }
                    columnIndex++;
                }
                if (dataLoggingInfo.IsOutputTrigger)
                {
                    dataList[columnIndex] = string.Empty;
                    columnIndex++;
                }

                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
            }

            //見出し以下の各情報
            {
                // Value rows use the column order of the format row.
                foreach (DataLoggingRecordInfo recordInfo in dataLoggingInfo.RecordDataList)
                {
                    dataList = new string[dataVer1ColCount];
                    columnIndex = 0;
                    if (dataLoggingInfo.IsOutputDateTimeSecond)
                    {
                        foreach (string dateTimeFormat in dataDateTimeFormatArray)
                        {
                            string timeText = GetCPUDateTimeText(dateTimeFormat, recordInfo.DateTimeMiliSecond);
                            dataList[columnIndex] = timeText;
                            columnIndex++;
                        }
                    }

                    if (dataLoggingInfo.IsOutputCycle)
                    {
                        dataList[columnIndex] = recordInfo.Cycle.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    if (dataLoggingInfo.IsOutputStepNo)
                    {
                        // Step and program numbers are written as plain invariant decimals.
                        dataList[columnIndex] = recordInfo.StepNo.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    if (dataLoggingInfo.IsOutputProgramNameAndNo)
                    {
                        dataList[columnIndex] = recordInfo.ProgramNo.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                        dataList[columnIndex] = recordInfo.ProgramName.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    if (dataLoggingInfo.IsOutputIndex)
                    {
                        dataList[columnIndex] = recordInfo.Index.ToString(CultureInfo.InvariantCulture);
                        columnIndex++;
                    }

                    for (int i = 0; i < recordInfo.DataList.Count; i++)
                    {
                        DataType dataType = dataLoggingInfo.ColDataList[i].DataType;

                        bool isError;
                        string dataText = GetDataValueText(
                                            recordInfo.DataList[i],
                                            dataType,
                                            binFileInfo,
                                            formatInfo,
                                            out isError
                                            );
                        if (isError)
                        {
                            return new AppResult(new AppError());
                        }

                        dataList[columnIndex] = dataText;
                        columnIndex++;
                    }
                    if (dataLoggingInfo.IsOutputTrigger)
                    {
                        dataList[columnIndex] = GetTriggetrText(recordInfo.TriggerType, formatInfo);
                        columnIndex++;
                    }

                    writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
                }
            }

            return new AppResult();
        }

        /// <summary>
        /// 変換対象列の情報を取得します。
        /// </summary>
        /// <param name="dataLoggingInfo">ファイル情報</param>
        /// <returns>列数</returns>
        private static int GetCsvFileDataVer1ColCount(DataLoggingInfo dataLoggingInfo, string[] dateFormats)
        {
            // Sums every optional column plus the data columns. For example two date pieces, index
            // on, three data columns and trigger on give 2 + 1 + 3 + 1 = 7.
            int dataVer1ColCount = 0;

            if (dataLoggingInfo.IsOutputDateTimeSecond)
            {
                // Each comma-separated date format piece takes one column.
                dataVer1ColCount += dateFormats.Length;
            }
            if (dataLoggingInfo.IsOutputIndex)
            {
                dataVer1ColCount++;
            }
            if (dataLoggingInfo.IsOutputCycle)
            {
                dataVer1ColCount++;
            }
            if (dataLoggingInfo.IsOutputStepNo)
            {
                dataVer1ColCount++;
            }
            // Program number and program name count as two columns.
            if (dataLoggingInfo.IsOutputProgramNameAndNo)
            {
                dataVer1ColCount++;
                dataVer1ColCount++;
            }

            // Every data column counts, whatever its type.
            dataVer1ColCount += dataLoggingInfo.ColDataList.Count;

            if (dataLoggingInfo.IsOutputTrigger)
            {
                dataVer1ColCount++;
            }

            return dataVer1ColCount;
        }

        /// <summary>
        /// 出力対象のCSVファイルにデータを保存します。
        /// </summary>
        /// <param name="writer">出力先ストリーム</param>
        /// <param name="cnvFileInfo">変換ファイル情報</param>
        /// <param name="binFileInfo">バイナリファイル情報</param>
        /// <param name="formatInfo">出力形式情報</param>
        /// <returns>成否</returns>
        private static AppResult SaveFileEventLogging(StreamWriter writer, ConvertFileInfo cnvFileInfo, BinFileInfo binFileInfo, OutputFormatInfo formatInfo)
        {
            // Event output has a fixed layout: date pieces followed by five columns for number,
            // event, status, comment and values.
            string fileType = string.Empty;
            ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);

            switch (convertModelType)
            {
                case ConvertModelType.RDL:
                    fileType = "RD81DL96_1";
                    break;

                case ConvertModelType.HSDL:
                    fileType = "1";
                    break;

                case ConvertModelType.NZ2DL:
                    fileType = "NZ2DL_2";
                    break;

                default:
                    return new AppResult(new AppError());
            }

            //日付フォーマットと日付名
            string[] dataDateTimeFormatArray = Regex.Split(formatInfo.DateFormat, ",");
            string[] dataDateTimeNameArray = Regex.Split(formatInfo.DateName, ",");
            if (dataDateTimeNameArray.Length != dataDateTimeFormatArray.Length)
            {
                return new AppResult(new AppError());
            }

            EventLoggingInfo eventLoggingInfo = binFileInfo.EventLoggingInfo;

            //CSVデータ出力
            //以下の項目を書き込む
            //・データファイル種別
            //・機種種別
            int rowIndex = 3;
            int entryCount = eventLoggingInfo.RecordDataList.Count;
            // The column count is five fixed columns plus one per date piece; the event flags do
            // not change it.
            int dataVer1ColCount = 5 + dataDateTimeFormatArray.Length;

            string[] dataList = new string[5];
            // The first row marks the file as "[EVENT]" and is otherwise built like the data
            // logging one.
            dataList[0] = "[EVENT]";
            dataList[1] = fileType;
            dataList[2] = "2";
            dataList[3] = "3";
            dataList[4] = "4";

            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //データフォーマット表示出力
            dataList = new string[dataVer1ColCount];
            int columnIndex = 0;

            // The same bracket split as in the data writers: "A,B" becomes the cells "DATETIME[A"
            // and "B]".
            string dataDateTimeFormat = string.Format(CultureInfo.InvariantCulture, "DATETIME[{0}]", formatInfo.DateFormat);
            string[] formatTexts = Regex.Split(dataDateTimeFormat, ",");
            foreach (string formatText in formatTexts)
            {
                dataList[columnIndex] = formatText;
                columnIndex++;
            }
            // The five format cells are fixed texts and do not depend on the file's options.
            dataList[columnIndex] = "SHORT[DEC.0]";
            columnIndex++;
            dataList[columnIndex] = "STRING[32]";
            columnIndex++;
            dataList[columnIndex] = "SHORT[DEC.0]";
            columnIndex++;
            dataList[columnIndex] = "STRING[32]";
            columnIndex++;
            dataList[columnIndex] = "STRING[16664]";
            columnIndex++;
            
            writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

            //見出し表示
            dataList = new string[dataVer1ColCount];
            {
                columnIndex = 0;
                // The date name pieces head the date columns, and then the five fixed headings
                // follow.
                foreach (string dateTimeName in dataDateTimeNameArray)
                {
                    dataList[columnIndex] = dateTimeName;
                    columnIndex++;
                }

                dataList[columnIndex] = "NUMBER";
                columnIndex++;
                dataList[columnIndex] = "EVENT";
                columnIndex++;
                dataList[columnIndex] = "STATUS";
                columnIndex++;
                dataList[columnIndex] = "COMMENT";
                columnIndex++;
                dataList[columnIndex] = "VALUES";
                columnIndex++;

                writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));

                //見出し以下の各情報
                foreach (EventLoggingRecordInfo recordInfo in eventLoggingInfo.RecordDataList)
                {
                    // Every record fills all columns; a name or comment that was never set goes in
                    // as whatever the record holds.
                    dataList = new string[dataVer1ColCount];
                    columnIndex = 0;

                    foreach (string dateTimeFormat in dataDateTimeFormatArray)
                    {
                        // Nanoseconds are added only when the file's option bit was set.
                        string timeText = GetUnitDateTimeText(
                            dateTimeFormat,
                            recordInfo.DateTimeSecond,
                            recordInfo.DateTimeNanoSecond,
                            eventLoggingInfo.IsOutputDateTimeNanoSecond);
                        dataList[columnIndex] = timeText;
                        columnIndex++;
                    }

                    dataList[columnIndex] = recordInfo.EventNo.ToString(CultureInfo.InvariantCulture);
                    columnIndex++;
                    dataList[columnIndex] = recordInfo.EventName;
                    columnIndex++;
                    dataList[columnIndex] = recordInfo.EventStatus.ToString(CultureInfo.InvariantCulture);
                    columnIndex++;
                    dataList[columnIndex] = recordInfo.Comment;
                    columnIndex++;

                    StringBuilder sb = new StringBuilder();
                    // The VALUES cell is filled only when the file carried a data name list;
                    // otherwise it is empty even if the records have device values.
                    if (binFileInfo.EventLoggingInfo.IsOutputDataNameList)
                    {
                        foreach (EventLoggingDeviceInfo eventDeviceData in recordInfo.EventDeviceDataList)
                        {
                            // A ';' goes before every entry after the first, so three values
                            // become "a=1;b=2;c=3".
                            bool isEmpty = string.IsNullOrEmpty(sb.ToString());
                            if (!isEmpty)
                            {
                                sb.Append(";");
                            }

                            string eventDeviceDataText;
                            // COUNT is written as "Count=value" and PHASE as a phase text; all
                            // other values are written as "name=value".
                            if (eventDeviceData.DataNumber == 0x1000)
                            {
                                eventDeviceDataText = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0}={1}",
                                    "Count",
                                    eventDeviceData.Value);
                            }
                            else if (eventDeviceData.DataNumber == 0x1001)
                            {
                                // For example a phase of "2" gives "Phase=2" and "0" gives
                                // "Complete".
                                eventDeviceDataText = GetDeviceDataValueOrderText(eventDeviceData.Value);
                            }
                            else
                            {
                                // Uses the name from the data name list, found by the value's
                                // 1-based data number.
                                eventDeviceDataText = string.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0}={1}",
                                    eventDeviceData.DataName,
                                    eventDeviceData.Value);
                            }
                            sb.Append(eventDeviceDataText);
                        }
                    }
                    // The values cell is always written, even when it is empty.
                    dataList[columnIndex] = sb.ToString();
                    columnIndex++;

                    writer.Write(AppUtil.ConvertDataToText(dataList, binFileInfo.FileId, binFileInfo.FileVersion));
                }
            }

            return new AppResult();
        }

        /// <summary>
        /// デバイスデータの順序情報のテキストを取得します。
        /// </summary>
        /// <param name="dataValue">デバイスデータの値</param>
        /// <returns>デバイスデータの順序情報テキスト</returns>
        private static string GetDeviceDataValueOrderText(string dataValue)
        {
            // Keys are strings because the phase arrives as already formatted text; only exactly
            // "0" to "3" match.
            SortedList<string, string> orderTextList = new SortedList<string, string>();
            orderTextList.Add("0", "Complete");
            orderTextList.Add("1", "Phase=1");
            orderTextList.Add("2", "Phase=2");
            orderTextList.Add("3", "Phase=3");

            string eventOrderText = string.Empty;
            // Any other text yields an empty string, which then becomes the whole entry in the
            // VALUES cell.
            bool containsKey = orderTextList.ContainsKey(dataValue);
            if (containsKey)
            {
                eventOrderText = orderTextList[dataValue];
            }

            return eventOrderText;
        }

        /// <summary>
        /// データタイプ情報のテキストを取得します。
        /// </summary>
        /// <param name="dataType">データタイプ</param>
        /// <param name="size">データサイズ</param>
        /// <param name="optionInfo">出力形式情報</param>
        /// <returns>データタイプテキスト</returns>
        private static string GetDataTypeText(DataType dataType, ushort size, OutputFormatInfo optionInfo)
        {
            // Builds the format cell for a column: "BIT[on;off]" for bits, "TYPE[FORMAT.digits]"
            // for numbers, and "TYPE[size]" for strings and raw bytes.
            string text = string.Empty;

            switch (dataType)
            {
                //ビット情報
                case DataType.Bit:
                    string onText = optionInfo.OutputFormatBitInfo.BitOnText;
                    string offText = optionInfo.OutputFormatBitInfo.BitOffText;
                    // Under the default bit format the cell is always "BIT[1;0]", whatever texts
                    // are stored.
                    if (optionInfo.OutputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Default)
                    {
                        onText = "1";
                        offText = "0";
                    }
                    text = string.Format(CultureInfo.InvariantCulture, "{0}[{1};{2}]",
                                                          GetDataTypeText(dataType),
                                                          onText,
                                                          offText
                                                          );
                    break;

                // 数値情報
                case DataType.Short:
                case DataType.Long:
                case DataType.UShort:
                case DataType.ULong:
                case DataType.Float:
                case DataType.Double:
                case DataType.Bcd16:
                case DataType.Bcd32:
                    // The number format is looked up by the column's exact type, so Short and Long
                    // can be formatted differently.
                    OutputFormatNumberInfo formatNumberInfo = optionInfo.OutputFormatNumberInfoMap[dataType];
                    text = string.Format(CultureInfo.InvariantCulture, "{0}[{1}]",
                                                          GetDataTypeText(dataType),
                                                          GetOutputFormatNumberText(formatNumberInfo)
                                                          );
                    break;

                // 文字列・バイナリ情報
                case DataType.String:
                case DataType.Raw:
                    // The byte size goes into the brackets; for example a 32-byte string column
                    // gives "STRING[32]".
                    text = string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", GetDataTypeText(dataType), size);
                    break;

                // None gives an empty cell. Time has no case either, so Time columns also get an
                // empty format cell.
                case DataType.None:
                    break;
            }

            return text;
        }

        /// <summary>
        /// 数値型の内容情報のテキストを取得します。
        /// </summary>
        /// <param name="outputFormatNumberInfo">出力形式情報(数値)</param>
        /// <returns>表示形式テキスト</returns>
        private static string GetOutputFormatNumberText(OutputFormatNumberInfo outputFormatNumberInfo)
        {
            // Produces "DEC.2"-style text. Only decimal and exponential carry the user's digit
            // count; the others use 0.
            string text = string.Empty;
            int digit = 0;
            switch (outputFormatNumberInfo.OutputFormatNumberType)
            {
                // 10進表示、指数表示
                case OutputFormatNumberType.Decimal:
                case OutputFormatNumberType.Exponential:
                    digit = outputFormatNumberInfo.NumberDigit;
                    break;

                // フォーマット指定なし
                case OutputFormatNumberType.None:
                    break;

                // 16進表示
                case OutputFormatNumberType.Hexadecimal:
                    break;
            }

            // For example hexadecimal gives "HEX.0". None gives ".0", because
            // GetOutputFormatNumberTypeText has no text for it.
            text = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", GetOutputFormatNumberTypeText(outputFormatNumberInfo.OutputFormatNumberType), digit);

            return text;
        }

        /// <summary>
        /// データタイプテキストを取得します。
        /// </summary>
        /// <param name="dataType">データタイプ</param>
        /// <returns>変換情報</returns>
        private static string GetDataTypeText(DataType dataType)
        {
            // The lookup table is rebuilt on every call; types missing from it, such as None and
            // Time, give an empty string.
            SortedList<DataType, string> list = new SortedList<DataType, string>();
            list.Add(DataType.Bit, DataTypeBitText);
            list.Add(DataType.Short, DataTypeShortText);
            list.Add(DataType.Long, DataTypeLongText);
            list.Add(DataType.UShort, DataTypeUShortText);
            list.Add(DataType.ULong, DataTypeULongText);
            list.Add(DataType.Float, DataTypeFloatText);
            list.Add(DataType.Double, DataTypeDoubleText);
            list.Add(DataType.Bcd16, DataTypeBcd16Text);
            list.Add(DataType.Bcd32, DataTypeBcd32Text);
            list.Add(DataType.String, DataTypeStringText);
            list.Add(DataType.Raw, DataTypeRawText);

            string dataTypeText = string.Empty;
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
            // type.
            bool containsKey = list.ContainsKey(dataType);
            if (containsKey)
            {
                dataTypeText = list[dataType];
            }

            return dataTypeText;
        }

        /// <summary>
        /// 数値型内容のテキストを取得します。
        /// </summary>
        /// <param name="value">数値型内容</param>
        /// <returns>数値型内容テキスト</returns>
        private static string GetOutputFormatNumberTypeText(OutputFormatNumberType value)
        {
            // Only the three named formats have text; None maps to an empty string.
            SortedList<OutputFormatNumberType, string> list = new SortedList<OutputFormatNumberType, string>();
            list.Add(OutputFormatNumberType.Decimal, "DEC");
            list.Add(OutputFormatNumberType.Exponential, "EXP");
            list.Add(OutputFormatNumberType.Hexadecimal, "HEX");

            string dataTypeText = string.Empty;
            bool containsKey = list.ContainsKey(value);
            if (containsKey)
            {
                dataTypeText = list[value];
            }

            return dataTypeText;
        }

        /// <summary>
        /// トリガタイプテキストを取得します。
        /// </summary>
        /// <param name="value">トリガタイプ</param>
        /// <param name="optionInfo">出力形式情報</param>
        /// <returns>トリガタイプテキスト</returns>
        private static string GetTriggetrText(TriggerType value, OutputFormatInfo optionInfo)
        {
            // None gives an empty cell, and On, Off and Match give the user's rise, fall and match
            // texts.
            SortedDictionary<TriggerType, string> list = new SortedDictionary<TriggerType, string>();
            list.Add(TriggerType.None, string.Empty);
            list.Add(TriggerType.On, optionInfo.TriggerRise);
            list.Add(TriggerType.Off, optionInfo.TriggerFall);
            list.Add(TriggerType.Match, optionInfo.TriggerMatch);

            string triggerTypeText = string.Empty;
            bool containsKey = list.ContainsKey(value);
            if (containsKey)
            {
                triggerTypeText = list[value];
            }

            return triggerTypeText;
        }

        /// <summary>
        /// データタイプを取得します。
        /// </summary>
        /// <param name="value">データタイプ内容</param>
        /// <param name="size">サイズ(データ数)</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>データタイプ</returns>
        private static DataType GetDataType(ushort value, ushort size, out bool isError)
        {
            // Works in two steps: the file's type code picks a base type, and then the value size
            // must be one the base type allows, which can widen it.
            isError = false;
            // Maps codes 0 to 6 to base types; codes 7 and above are rejected.
            SortedDictionary<ushort, DataType> dataTypeList = new SortedDictionary<ushort, DataType>();
            dataTypeList.Add(0, DataType.Bit);
            dataTypeList.Add(1, DataType.Short);
            dataTypeList.Add(2, DataType.UShort);
            dataTypeList.Add(3, DataType.Float);
            dataTypeList.Add(4, DataType.Bcd16);
            dataTypeList.Add(5, DataType.String);
            dataTypeList.Add(6, DataType.Raw);

            DataType dataType = DataType.None;
            bool containsKey = dataTypeList.ContainsKey(value);
            if (containsKey)
            {
                dataType = dataTypeList[value];
            }
            else
            {
                //バイナリファイルのデータが「0～6」以外の場合は、結果表示エリアにエラーメッセージを表示
                isError = true;
                return DataType.None;
            }

            // Valid pairs: Bit with 1 byte; Short or UShort with 2 bytes, widened to Long or ULong
            // with 4; Float with 4 bytes, widened to Double with 8; Bcd16 with 2 bytes, widened to
            // Bcd32 with 4.
            if (dataType == DataType.Bit && size == 1)
            {
                dataType = DataType.Bit;
            }
            else if (dataType == DataType.Short && size == 2)
            {
                dataType = DataType.Short;
            }
            else if (dataType == DataType.Short && size == 4)
            {
                dataType = DataType.Long;
            }
            else if (dataType == DataType.UShort && size == 2)
            {
                dataType = DataType.UShort;
            }
            else if (dataType == DataType.UShort && size == 4)
            {
                dataType = DataType.ULong;
            }
            else if (dataType == DataType.Float && size == 4)
            {
                dataType = DataType.Float;
            }
            else if (dataType == DataType.Float && size == 8)
            {
                dataType = DataType.Double;
            }
            else if (dataType == DataType.Bcd16 && size == 2)
            {
                dataType = DataType.Bcd16;
            }
            else if (dataType == DataType.Bcd16 && size == 4)
            {
                dataType = DataType.Bcd32;
            }
            else if (dataType == DataType.String && size >= 1 && size <= 8192)
            {
                // Strings and raw data may be 1 to 8192 bytes; 0 or 8193 is rejected.
                dataType = DataType.String;
            }
            else if (dataType == DataType.Raw && size >= 1 && size <= 8192)
            {
                dataType = DataType.Raw;
            }
            else
            {
                // Any other size, such as a 3-byte Short, is rejected.
                isError = true;
                return DataType.None;
            }

            return dataType;
        }

        /// <summary>
        /// データタイプを取得します(CPU)
        /// </summary>
        /// <param name="dataTypeNum">デバイスのデータタイプ情報</param>
        /// <param name="outputType">出力形式情報</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>データタイプ</returns>
        private static DataType GetDataTypeCPU(ushort dataTypeNum, ushort outputType, out bool isError)
        {
            // Turns a device data code and an output type into one DataType; None in any form sets
            // isError.
            DataType dataType = DataType.None;
            isError = false;

            // Codes 0, 7, 8 and 9 fix the type directly, and codes 1 to 6 take it from the output
            // type.
            switch (dataTypeNum)
            {
                // ビット
                case 0:
                    dataType = DataType.Bit;
                    break;
                // ワード
                case 1:
                    // For codes 1 to 6 the output type alone decides the type, so a word device
                    // can be shown as, for example, Float.
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // ダブルワード
                case 2:
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // 16bit符号無し整数
                case 3:
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // 32bit符号無し整数
                case 4:
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // 単精度実数
                case 5:
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // 倍精度実数
                case 6:
                    dataType = GetDataTypeFromOutputType(outputType);
                    break;
                // 文字列
                case 7:
                    dataType = DataType.String;
                    break;
                // バイナリ
                case 8:
                    dataType = DataType.Raw;
                    break;
                // 時間
                case 9:
                    // Time is the only source of DataType.Time, which GetDataValueText formats as
                    // a duration.
                    dataType = DataType.Time;
                    break;
                default:
                    dataType = DataType.None;
                    break;
            }

            // A None result from any path, including output type 9, is reported as an error.
            if (dataType == DataType.None)
            {
                isError = true;
            }

            return dataType;
        }

        /// <summary>
        /// 出力形式からデータタイプを取得します。
        /// </summary>
        /// <param name="outputType">出力形式</param>
        /// <returns>データタイプ</returns>
        private static DataType GetDataTypeFromOutputType(int outputType)
        {
            // Output types 0 to 8 map to concrete types; 9 and anything else give None.
            switch (outputType)
            {
                case 0:
                    return DataType.Bit;

                case 1:
                    return DataType.Short;

                case 2:
                    return DataType.Long;

                case 3:
                    return DataType.UShort;

                case 4:
                    return DataType.ULong;

                case 5:
                    return DataType.Float;

                case 6:
                    return DataType.Double;

                case 7:
                    return DataType.String;

                case 8:
                    return DataType.Raw;

                // Output type 9 maps to None and so is rejected by GetDataTypeCPU.
                case 9:
                    return DataType.None;

                default:
                    return DataType.None;
            }
        }

        /// <summary>
        /// トリガタイプを取得します。
        /// </summary>
        /// <param name="value">トリガタイプの値</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>トリガタイプ</returns>
        private static TriggerType GetTriggerType(ushort value, out bool isError)
        {
            // Used by the data logging reader: 0 is None, 1 is On, 2 is Off, and anything else is
            // an error.
            isError = false;

            SortedDictionary<ushort, TriggerType> triggerList = new SortedDictionary<ushort, TriggerType>();
            triggerList.Add(0x0000, TriggerType.None);
            triggerList.Add(0x0001, TriggerType.On);
            triggerList.Add(0x0002, TriggerType.Off);

            TriggerType triggerType = TriggerType.None;
            bool containsTriggerType = triggerList.ContainsKey(value);
            if (containsTriggerType)
            {
                triggerType = triggerList[value];
            }
            else
            {
                //トリガ情報がなければエラー
                isError = true;
                return TriggerType.None;
            }

            return triggerType;
        }

        /// <summary>
        /// データタイプに応じたデータ値のテキストを取得します。
        /// </summary>
        /// <param name="bytes">データ値の情報</param>
        /// <param name="dataType">データタイプ</param>
        /// <param name="binfileInfo">バイナリ情報ファイル情報</param>
        /// <param name="optionInfo">オプション情報</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>データ値のテキスト</returns>
        private static string GetDataValueText(byte[] bytes, DataType dataType, BinFileInfo binfileInfo, OutputFormatInfo optionInfo, out bool isError)
        {
            // The byte array must be at least as long as the type needs; BitConverter throws when
            // it is shorter, and the callers' catch blocks turn that into a failure.
            isError = false;

            string text = string.Empty;
            switch (dataType)
            {
                case DataType.Bit:
                    // Only the first byte is used, and it must be exactly 0 or 1.
                    byte byteValue = bytes[0];
                    text = GetDataBitValueText(byteValue, optionInfo.OutputFormatBitInfo, out isError);
                    if (isError)
                    {
                        return string.Empty;
                    }
                    break;
                case DataType.Short:
                    // BitConverter reads in the machine's byte order, which on a little-endian
                    // host matches a low-byte-first file.
                    short shortValue = BitConverter.ToInt16(bytes, 0);
                    text = GetDataNumberValueText(shortValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;
                case DataType.Long:
                    Int32 intValue = BitConverter.ToInt32(bytes, 0);
                    text = GetDataNumberValueText(intValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;
                case DataType.UShort:
                    ushort ushortValue = BitConverter.ToUInt16(bytes, 0);
                    text = GetDataNumberValueText(ushortValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;
                case DataType.ULong:
                    uint uintValue = BitConverter.ToUInt32(bytes, 0);
                    text = GetDataNumberValueText(uintValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;

                case DataType.Float:
                    // The float is widened to double before formatting, so 0.1f becomes about
                    // 0.100000001490116, which the decimal digit rounding in GetUnitDecimalText
                    // then cuts back.
                    double floatValue = BitConverter.ToSingle(bytes, 0);
                    text = GetDataNumberValueText(floatValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;

                case DataType.Double:
                    double doubleValue = BitConverter.ToDouble(bytes, 0);
                    text = GetDataNumberValueText(doubleValue, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    break;

                case DataType.Bcd16:
                    uint bcd16Value;
                    // Bcd16 takes 4 digits from 2 bytes. Any digit above 9 writes "NaN" instead of
                    // failing the file.
                    AppResult bcd16Result = GetBcdValue(bytes, 0, 4, out bcd16Value);
                    if (bcd16Result.IsError == true)
                    {
                        text = NaNText;
                    }
                    else
                    {
                        //パースは成功している見通し
                        text = GetDataNumberValueText((ushort)bcd16Value, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    }
                    break;

                case DataType.Bcd32:
                    uint bcd32Value;
                    // Bcd32 takes 8 digits from 4 bytes; a value of up to 99,999,999 fits in uint.
                    AppResult bcd32Result = GetBcdValue(bytes, 0, 8, out bcd32Value);
                    if (bcd32Result.IsError == true)
                    {
                        text = NaNText;
                    }
                    else
                    {
                        //パースは成功している見通し
                        text = GetDataNumberValueText(bcd32Value, optionInfo.OutputFormatNumberInfoMap[dataType], ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binfileInfo.FileId, binfileInfo.FileVersion));
                    }
                    break;

                case DataType.String:
                    // Strings are decoded with the file's code page and filtered character by
                    // character by GetDataTypeStringValue.
                    string strText = GetDataTypeStringValue(bytes, binfileInfo.CodePage);
                    text = strText;
                    break;

                case DataType.Raw:
                    // Raw bytes become two uppercase hex digits each, in file order; for example
                    // 0x0A, 0xFF give "0AFF".
                    StringBuilder rawData = new StringBuilder();
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        // "X2" pads single-digit bytes with a leading zero so every byte takes two
                        // characters.
                        rawData.Append(string.Format(CultureInfo.InvariantCulture, "{0:X2}", bytes[i]));
                    }
                    text = rawData.ToString();
                    break;

                case DataType.Time:
                    // Time values are formatted as durations; a parse failure sets isError, which
                    // the caller checks.
                    text = GetDataTimeValueText(bytes, out isError);
                    break;

                case DataType.None:
                    break;
            }

            return text;
        }

        /// <summary>
        /// BCDデータの値を取得します。
        /// </summary>
        /// <param name="bytes">バイトデータ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="count">BCDデータのサイズ(4bit単位)</param>
        /// <param name="value">BCDデータの値</param>
        /// <returns>成否</returns>
        private static AppResult GetBcdValue(byte[] bytes, int offset, int count, out uint value)
        {
            // Each byte holds two digits with the low nibble first, and digits are weighted 1, 10,
            // 100 and so on from the first nibble.
            value = 0;
            int baseValue = 1;
            for (int i = 0; i < count; ++i)
            {
                // Even positions read the low nibble (shift 0), and odd positions read the high
                // nibble (shift 4) of the same byte.
                int nextValueShift = (i % 2) * 4; //4bitごとのシフト量
                // For example bytes 0x34, 0x12 with count 4 give nibbles 4, 3, 2, 1, so 4*1 + 3*10
                // + 2*100 + 1*1000 = 1234.
                int val = (bytes[offset + (i / 2)] & (0x000f << nextValueShift)) >> nextValueShift;
                // A nibble of 10 to 15 is not a decimal digit, so the whole value fails and the
                // caller writes "NaN".
                if (val < 0 || val > 9)
                {
                    return new AppResult(new AppError());
                }

                // With count 8 the largest weight used is 10^7; baseValue ends at 10^8 and stays
                // within int.
                value += (uint)(baseValue * val);
                baseValue *= 10;
            }

            return new AppResult();
        }

        /// <summary>
        /// ビット型のデータ値のテキストを表示形式に沿って取得します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="outputFormatBitInfo">出力形式情報(ビット)</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>データ値のテキスト</returns>
        private static string GetDataBitValueText(byte value, OutputFormatBitInfo outputFormatBitInfo, out bool isError)
        {
            // The default bit format always uses "1" and "0"; otherwise the user's texts are used.
            isError = false;
            string text = string.Empty;
            string onText = outputFormatBitInfo.BitOnText;
            string offText = outputFormatBitInfo.BitOffText;
            if (outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Default)
            {
                onText = "1";
                offText = "0";
            }

            // Only 0x01 and 0x00 are valid bit bytes; any other byte is an error for the whole
            // file.
            if (value == 0x01)
            {
                text = onText;
            }
            else if (value == 0x00)
            {
                text = offText;
            }
            else
            {
                isError = true;
                return string.Empty;
            }

            return text;
        }

        /// <summary>
        /// 数値型データ値のテキストを表示形式に沿って取得します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="outputFormatNumberInfo">出力形式情報(数値)</param>
        /// <param name="type">機種種別</param>
        /// <returns>データ値のテキスト</returns>
        private static string GetDataNumberValueText(object value, OutputFormatNumberInfo outputFormatNumberInfo, ConvertModelType type)
        {
            // Handles three formats: decimal with a range check, exponential with the user's
            // digits, and hexadecimal. Values are passed as boxed objects so each format can use
            // the runtime type.
            string valueText = string.Empty;
            double checkValue = 0;
            string valueString;
            double maxValue = 0.0;
            bool isChangeDigit;
            String outputFormat;
            String outputFormat2;
            
            // Decimal output may switch to exponential notation when the value is outside the
            // model's range.
            if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Decimal)
            {
                // Floating types are turned into invariant text here so TryParse below reads them
                // with a '.' decimal point.
                if (value is float)
                {
                    valueString = ((float)value).ToString(CultureInfo.InvariantCulture);
                }
                else if (value is double)
                {
                    valueString = ((double)value).ToString(CultureInfo.InvariantCulture);
                }
                else if (value is decimal)
                {
                    valueString = ((decimal)value).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // Integer types use their own ToString, whose digits TryParse reads back
                    // unchanged.
                    valueString = value.ToString();
                }

                //指数表示へ強制変換する極大値を機種ごとに設定する
                maxValue = 0.0;
                // The upper bound is 4,294,967,295 for the two CPU model types and 2,147,483,647
                // for the others; the lower bound is always -2,147,483,648.
                switch (type)
                {
                    case ConvertModelType.FX5CPU:
                    case ConvertModelType.RCPU:
                        maxValue = (double)4.294967295e+9;
                        break;

                    case ConvertModelType.RDL:
                    case ConvertModelType.HSDL:
                    case ConvertModelType.NZ2DL:
                        maxValue = (double)2.147483647e+9;
                        break;
                    case ConvertModelType.Other:
                        maxValue = (double)2.147483647e+9;
                        break;
                }
                    
                // For example a uint of 3,000,000,000 from an RDL file is above 2,147,483,647, so
                // it is written in exponential form even though decimal output was chosen.
                if (Double.TryParse(
                    valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out checkValue)
                    && ((checkValue > maxValue || checkValue < -2147483648)))
                {
                    //指数表示、小数点以下指定解除
                    valueText = string.Format(CultureInfo.InvariantCulture, "{0:E9}", value);
                    // .NET's "E9" gives at least three exponent digits, such as
                    // "3.000000000E+009"; this trims it to "3.000000000E+09".
                    valueText = GetUnitExponentialText(valueText);
                }
                else
                {
                    // GetUnitDecimalText accepts only double, so integer values come back with the
                    // flag set and are formatted directly below; for example a short 42 with 2
                    // digits gives "42.00".
                    valueText = GetUnitDecimalText(value, outputFormatNumberInfo.NumberDigit, out isChangeDigit);
                    // The flag is also set for doubles whose G17 text does not parse as a decimal,
                    // such as "1E-05"; those are formatted straight from the double.
                    if (isChangeDigit)
                    {
                        outputFormat = string.Format(CultureInfo.InvariantCulture, "{{0:F{0}}}", outputFormatNumberInfo.NumberDigit);
                        valueText = string.Format(CultureInfo.InvariantCulture, outputFormat, value);
                    }
                }
            }
            else if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Exponential)
            {
                // For example 3 digits turn 12345 into "1.235E+004", trimmed to "1.235E+04".
                outputFormat2 = string.Format(CultureInfo.InvariantCulture, "{{0:E{0}}}", outputFormatNumberInfo.NumberDigit);
                valueText = string.Format(CultureInfo.InvariantCulture, outputFormat2, value);
                valueText = GetUnitExponentialText(valueText);
            }
            else if (outputFormatNumberInfo.OutputFormatNumberType == OutputFormatNumberType.Hexadecimal)
            {
                // The "X" format accepts only integer types, so float and double values throw
                // FormatException here. A negative short such as -1 gives "FFFF".
                valueText = string.Format(CultureInfo.InvariantCulture, "{0:X}", value);
            }

            return valueText;
        }

        /// <summary>
        /// 10進表現(小数あり)のテキストを取得します。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="numberDigit">小数桁数</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>値テキスト</returns>
        private static string GetUnitDecimalText(object value, int numberDigit, out bool isError)
        {
            // The caller treats isError as "format directly with F{digits}" rather than as a
            // failure.
            string text = string.Empty;
            isError = false;
            // Only boxed doubles are handled here; floats were widened to double by
            // GetDataValueText before reaching this point.
            if (!(value is double))
            {
                isError = true;
                return string.Empty;
            }

            //float演算誤差の影響を受けないように,17桁でダブルキャストして値を出力する
            text = string.Format(CultureInfo.InvariantCulture, "{0:G17}", (double)value);

            // The G17 text is parsed into a decimal so the final rounding happens in decimal; for
            // example 2.675 comes out as "2.6749999999999998", which rounds to "2.67" with 2
            // digits.
            decimal decimalValue;
            // NumberStyles.Number does not accept an exponent or "NaN", so such G17 texts fail
            // here and the caller falls back to formatting the double.
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimalValue))
            {
                isError = true;
                return string.Empty;
            }

            // Builds a format like "{0:F3}" from the digit count, 0 to 14 as enforced by
            // CheckOutputFormatNumberInfo.
            string dataFormat = string.Format(CultureInfo.InvariantCulture, "{{0:F{0}}}", numberDigit);
            text = string.Format(CultureInfo.InvariantCulture, dataFormat, decimalValue);

            return text;
        }

        /// <summary>
        /// 日時型データ値のテキストを表示形式に沿って取得します。
        /// </summary>
        /// <param name="values">値</param>
        /// <param name="isError">エラー有無</param>
        /// <returns>日時型データ値のテキスト</returns>
        private static string GetDataTimeValueText(byte[] values, out bool isError)
        {
            // Formats a signed 4-byte millisecond count as "T#" followed by its units, starting
            // from the largest unit that is not zero.
            isError = false;
            string text = string.Empty;

            try
            {
                string timeFormat = string.Empty;
                // Read into a long so that negating Int32.MinValue cannot overflow.
                long milliSecond = BitConverter.ToInt32(values, 0);
                // The sign is kept in the prefix and the magnitude is formatted, so -1500 gives
                // "T#-1s500ms".
                if (milliSecond < 0)
                {
                    timeFormat = "T#-{0}";
                    milliSecond *= -1;
                }
                else
                {
                    timeFormat = "T#{0}";
                }

                // The TimeSpan supplies the day, hour, minute, second and millisecond parts.
                TimeSpan ts = TimeSpan.FromMilliseconds(milliSecond);

                // Lower units are always printed once a higher one is, so 90,061,001 ms gives
                // "T#1d1h1m1s1ms" and 3,600,000 ms gives "T#1h0m0s0ms".
                if (ts.Days > 0)
                {
                    // The first Format call puts the unit pattern into the prefix, so "T#{0}"
                    // becomes "T#{0}d{1}h{2}m{3}s{4}ms" before the second call fills in the
                    // values.
                    timeFormat = string.Format(timeFormat, "{0}d{1}h{2}m{3}s{4}ms");
                    text = string.Format(timeFormat, ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                }
                else if (ts.Hours > 0)
                {
                    timeFormat = string.Format(timeFormat, "{0}h{1}m{2}s{3}ms");
                    text = string.Format(timeFormat, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                }
                else if (ts.Minutes > 0)
                {
                    timeFormat = string.Format(timeFormat, "{0}m{1}s{2}ms");
                    text = string.Format(timeFormat, ts.Minutes, ts.Seconds, ts.Milliseconds);
                }
                else if (ts.Seconds > 0)
                {
                    timeFormat = string.Format(timeFormat, "{0}s{1}ms");
                    text = string.Format(timeFormat, ts.Seconds, ts.Milliseconds);
                }
                else if (ts.Milliseconds > 0)
                {
                    // A zero duration matches no branch and gives an empty string.
                    timeFormat = string.Format(timeFormat, "{0}ms");
                    text = string.Format(timeFormat, ts.Milliseconds);
                }
            }
            catch
            {
                // A byte array shorter than 4 bytes makes BitConverter throw, which sets isError.
                isError = true;
            }

            return text;
        }

        /// <summary>
        /// 指数表現のテキストが適合するものであるか判定し,変更後のテキストを取得します。
        /// </summary>
        /// <param name="text">指数表現のテキスト</param>
        /// <returns>変更後のテキスト</returns>
        private static string GetUnitExponentialText(string text)
        {
            // Infinity texts are shortened to "Inf" and "-Inf"; any other text goes through the
            // exponent check.
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add("Infinity", "Inf");
            list.Add("-Infinity", "-Inf");

            bool containsKey = list.ContainsKey(text);
            if (containsKey)
            {
                return list[text];
            }

            // The groups are the mantissa, "E+" or "E-", and the exponent digits.
            Match match = Regex.Match(text, "(.*)(E\\+|E-)(.*)");
            if (match.Success)
            {
                int exp;
                // For example "1.5E+003" gives exponent 3.
                bool isInt = Int32.TryParse(match.Groups[3].Value, out exp);

                if (isInt)
                {
                    // "d2" pads to at least two digits, so 3 becomes "03", while 120 stays "120".
                    string exp_str = string.Format("{0:d2}", exp);
                    return string.Format("{0}{1}{2}", match.Groups[1].Value, match.Groups[2].Value, exp_str);
                }
                else
                {
                    return text;
                }
            }
            else
            {
                return text;
            }
        }

        /// <summary>
        /// 入力ファイル名の拡張子を出力ファイルの拡張子に変更します。
        /// </summary>
        /// <param name="text">入力ファイル名のテキスト</param>
        /// <returns>変更後のファイル名</returns>
        public static string GetInitFile(string text, ConvertFileType fileType)
        {
            // Only a trailing ".BIN", in any letter case, is replaced; for example "LOG01.bin"
            // becomes "LOG01" plus the type's extension, and a name without ".BIN" is returned
            // unchanged.
            string convertExtensionText = ConvertInfoUtil.GetFileExtensionFromConvertFileType(fileType);
            // The extension text is used as the regex replacement, so a '$' in it would be read as
            // a substitution marker.
            string resetText = Regex.Replace(text, "\\.BIN$", convertExtensionText, RegexOptions.IgnoreCase);

            return resetText;
        }

        /// <summary>
        /// ファイルパステキストを全てファイルリストに追加します。
        /// </summary>
        /// <param name="cnvList">変換情報群</param>
        /// <param name="binFileList">バイナリファイル情報群</param>
        /// <param name="isRemoved">リストから除去されるファイルが存在していたか否か</param>
        /// <returns>成否</returns>
        public static AppResult AddFiles(Dictionary<ConvertFileInfo, ConvertModelType> cnvList, List<string> binFileList, out bool isRemoved)
        {
            // The text box is created only to measure path length with GetTextLength.
            CustomFilePathTextBox customFilePathTextBox = new CustomFilePathTextBox();
            isRemoved = false;
            // RemoveAll on this copy works as both a filter and a loop: files the predicate keeps
            // have already been added to cnvList inside it.
            List<string> distinctBinFileList = new List<string>();
            distinctBinFileList.AddRange(binFileList);
            // The predicate returns true to drop a file and false once the file has been queued.
            distinctBinFileList.RemoveAll(
                delegate(string file)
                {
                    // DoEvents runs pending UI messages for each file, so a long drop list does
                    // not freeze the window.
                    Application.DoEvents();
                    try
                    {
                        // Missing files and files whose extension is not ".BIN" in any letter case
                        // are dropped.
                        if ((!File.Exists(file))
                            || String.Compare(Path.GetExtension(file),
                            ".BIN", StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            return true;
                        }

                        // Paths longer than 512, as measured by the text box, are dropped.
                        int length = customFilePathTextBox.GetTextLength(file);
                        if (length > 512)
                        {
                            return true;
                        }

                        BinFileInfo binFileInfo = new BinFileInfo();

                        // Only the 22-byte header is read and checked here; the body is parsed
                        // later, during conversion.
                        using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(file)))
                        {
                            AppResult result = LoadBinFileHeader(binaryReader, ref binFileInfo);
                            if (result.IsError)
                            {
                                return true;
                            }
                        }

                        // The file type decides the output extension passed to GetInitFile.
                        ConvertFileType convertFileType = ConvertInfoUtil.GetConvertFileTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);
                        //コード変換値の設定
                        binFileInfo.CodePage = ConvertInfoUtil.GetBinFileCodepageFromConvertFileType(convertFileType);

                        // Paths already queued are dropped; the comparison here is exact and
                        // case-sensitive.
                        foreach (ConvertFileInfo cnvInstractionInfo in cnvList.Keys)
                        {
                            if (cnvInstractionInfo.BinFilePath == file)
                            {
                                return true;
                            }
                        }

                        // The model type is stored as the dictionary value for each queued file.
                        ConvertModelType convertModelType = ConvertInfoUtil.GetConvertModelTypeFromBinFileInfo(binFileInfo.FileId, binFileInfo.FileVersion);
                        cnvList.Add(new ConvertFileInfo(file, GetInitFile(file, convertFileType), convertFileType), convertModelType);
                    }
                    catch
                    {
                        // Any exception, for example an unreadable file, drops the file instead of
                        // stopping the batch.
                        return true;
                    }

                    //エラーなし
                    return false;
                });

            // 除去要素あり
            if (distinctBinFileList.Count != binFileList.Count)
            {
                // The count differs if any file was dropped for any reason, including being
                // already queued.
                isRemoved = true;
            }

            #region ファイル登録数の上限制限(256)

            // Keeps the first 256 entries in the dictionary's enumeration order and removes the
            // rest.
            int cnt = 0;

            // A copy is enumerated so that entries can be removed from cnvList inside the loop.
            Dictionary<ConvertFileInfo, ConvertModelType> cnvListTemp = new Dictionary<ConvertFileInfo, ConvertModelType>(cnvList);
            foreach (ConvertFileInfo key in cnvListTemp.Keys)
            {
                cnt += 1;

                // For example a 300-entry list loses 44 entries and sets isRemoved.
                if (cnt > 256)
                {
                    cnvList.Remove(key);
                    isRemoved = true;
                }
            }

            #endregion ファイル登録数の上限制限(256)

            return new AppResult();
        }

        /// <summary>
        /// 重複しているデータを除去します。
        /// </summary>
        /// <param name="cnvList">変換情報群</param>
        /// <param name="isRemoved">リストから除去されるファイルが存在していたか否か</param>
        private static void RemoveDuplicate(List<ConvertFileInfo> cnvList, ref bool isRemoved)
        {
            // Scans from the end and compares each entry with every earlier one, so the earliest
            // copy of a path survives.
            for (int i = cnvList.Count - 1; i >= 0; i--)
            {
                for (int j = i - 1; j >= 0; j--)
                {
                    // Paths are compared ignoring case, so "A.BIN" and "a.bin" are treated as
                    // duplicates.
                    bool isDup = String.Compare(cnvList[i].BinFilePath, cnvList[j].BinFilePath, StringComparison.OrdinalIgnoreCase) == 0;
                    if (isDup)
                    {
                        // Removing at i and then breaking is safe because the outer loop next
                        // moves to i - 1, which has not shifted.
                        cnvList.RemoveAt(i);
                        isRemoved = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// バイナリファイルから文字列に変換します。(デフォルトでは末尾のNULL文字を取り除く)
        /// </summary>
        /// <param name="bytes">バイナリファイルのデータ・デバイス名から作成したファイル名の保持</param>
        /// <param name="codePage">コード変換値</param>
        /// <returns>ファイル名の内容文字列</returns>
        private static string GetOnlineStringValue(byte[] bytes, int codePage)
        {
            // Decodes the whole array.
            return GetOnlineStringValue(bytes, 0, bytes.Length, codePage);
        }

        /// <summary>
        /// バイナリファイルから文字列に変換します。(デフォルトでは末尾のNULL文字を取り除く)
        /// </summary>
        /// <param name="bytes">バイナリファイルのデータ・デバイス名から作成したファイル名の保持</param>
        /// <param name="offset">バイナリファイルのデータ・デバイス名から作成したファイル名の保持先の初期化値</param>
        /// <param name="size">サイズ(データ数)</param>
        /// <param name="codePage">コード変換値</param>
        /// <returns>ファイル名の内容文字列</returns>
        private static string GetOnlineStringValue(byte[] bytes, int offset, int size, int codePage)
        {
            // Encoding.GetEncoding throws for code pages the runtime does not support.
            String text = Encoding.GetEncoding(codePage).GetString(bytes, offset, size);
            // Drops the first NUL and the text after it, so "ABC" followed by three NULs gives
            // "ABC".
            text = Regex.Replace(text, "(\\0)(.)*$", string.Empty);

            return text;
        }

        /// <summary>
        /// バイナリファイルから文字列に変換します。
        /// </summary>
        /// <param name="bytes">バイナリファイルのデータ・デバイス名から作成したファイル名の保持</param>
        /// <param name="codePage">コード変換値</param>
        /// <returns>成否</returns>
        private static AppResult CheckOnlineStringNullChar(byte[] bytes, int codePage)
        {
            // Checks that NULs appear only as trailing padding.
            string text = Encoding.GetEncoding(codePage).GetString(bytes, 0, bytes.Length);
            // Trailing NULs are stripped first, so "AB" followed by two NULs passes.
            text = Regex.Replace(text, "(\\0)+$", string.Empty);

            // Any NUL left after stripping, such as in "A", NUL, "B", means a NUL in the middle
            // and fails.
            if (text.Contains("\0"))
            {
                return new AppResult(new AppError());
            }

            return new AppResult();
        }

        /// <summary>
        /// String型データ値のテキストを表示形式に沿って取得します。
        /// </summary>
        /// <param name="dataBytes">値</param>
        /// <param name="codePage">codePage</param>
        /// <returns>String型データ値のテキスト</returns>
        private static string GetDataTypeStringValue(byte[] dataBytes, int codePage)
        {
            // Unicodeは2バイト以上使用するので特別処理
            if (codePage == Encoding.Unicode.CodePage)
            {
                // UTF-16 text is decoded as a whole, with trailing NUL characters trimmed and no
                // character filtering.
                return Encoding.Unicode.GetString(dataBytes).TrimEnd(new char[] { '\0' });
            }

            // 返却値
            StringBuilder returnstr = new StringBuilder();

            // データのNULL文字以降を除外する
            List<byte> tempbytes = new List<byte>();
            // Bytes from the first zero byte onward are ignored.
            foreach (byte dataByte in dataBytes)
            {
                if (dataByte == 0)
                {
                    break;
                }
                tempbytes.Add(dataByte);
            }
            // Work continues on the bytes before the first zero.
            byte[] data = tempbytes.ToArray();

            // Set after a two-byte character so the loop skips that character's second byte.
            bool preSkip = false;

            // 文字コードと条件のチェックを行う
            for (int i = 0; i < data.Length; i++)
            {
                // 前回のループで使用した文字
                if (preSkip)
                {
                    // Clearing the flag makes exactly one byte get skipped.
                    preSkip = false;
                    continue;
                }

                // 1Byteコード文字であるか
                if (IsUnitEnabledSingleByteChar(data[i], codePage))
                {
                    // Accepted single bytes are decoded one at a time with the file's code page.
                    byte[] b = new byte[1];
                    // データを複写する
                    Array.Copy(data, i, b, 0, 1);
                    // 文字を取得したByte配列から変換する
                    char c = Encoding.GetEncoding(codePage).GetString(b).ToCharArray()[0];
                    returnstr.Append(c);
                }
                // 2Byteコード文字であるか
                else
                {
                    // A byte that is not an accepted single byte is tried as the first of a pair;
                    // a last byte with no partner becomes '.'.
                    if (i < (data.Length - 1))
                    {
                        byte[] b = new byte[2];
                        Array.Copy(data, i, b, 0, 2);
                        // For example bytes 0x41, 0x2C, 0x42 give "A.B": 0x2C is a comma, so it is
                        // refused as a single byte, and it is not a valid first byte of a pair
                        // either.
                        bool isUnitEnableDoubleByteChar = IsUnitEnabledDoubleByteChar(b);
                        if (isUnitEnableDoubleByteChar)
                        {
                            // 文字を取得したByte配列から変換する
                            char c = Encoding.GetEncoding(codePage).GetString(b).ToCharArray()[0];
                            returnstr.Append(c);
                            preSkip = true;
                        }
                        else
                        {
                            // A failed pair becomes '.', and only one byte is used up, so the next
                            // byte gets its own try.
                            returnstr.Append('.');
                        }
                    }
                    else
                    {
                        // A byte left at the end with no partner also becomes '.'.
                        returnstr.Append('.');
                    }
                }
            }

            // The result contains only accepted characters and '.' placeholders, with no quotes,
            // commas or semicolons.
            return returnstr.ToString();
        }

        /// <summary>
        /// 1バイトであるか判定をする。
        /// </summary>
        /// <param name="byteData">読み取ったByte</param>
        /// <returns>1バイトであるか</returns>
        private static bool IsUnitEnabledSingleByteChar(Byte byteData, int codepage)
        {
            // The byte is decoded first so that double quote, comma and semicolon are refused
            // whatever the code page.
            char c = Encoding.GetEncoding(codepage).GetString(new byte[] { byteData }).ToCharArray()[0];
            // These three characters could split or quote a cell in the output, so they are turned
            // into '.' instead.
            switch (c)
            {
                case '"':
                case ',':
                case ';':
                    return false;
            }

            // Printable single bytes 0x20 to 0x7E are accepted.
            if (byteData >= 0x20 && byteData <= 0x7E)
            {
                return true;
            }

            // The range 0xA1 to 0xDF is also accepted as single bytes; every other byte is tried
            // as the first byte of a pair.
            if (byteData >= 0xA1 && byteData <= 0xDF)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 2バイトであるか判定をする。
        /// </summary>
        /// <param name="bytes">現在Byteと続くByte</param>
        /// <returns>2バイトであるか</returns>
        private static bool IsUnitEnabledDoubleByteChar(byte[] bytes)
        {
            // The first byte must be in 0x81 to 0x9F or 0xE0 to 0xFC.
            if (bytes[0] >= 0x81 && bytes[0] <= 0x9F || bytes[0] >= 0xE0 && bytes[0] <= 0xFC)
            {
                // The second byte must be in 0x40 to 0xFC, excluding 0x7F.
                if (bytes[1] >= 0x40 && bytes[1] <= 0xFC && bytes[1] != 0x7F)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 日付フォーマットの正否判定を行います。
        /// </summary>
        /// <param name="format">日付フォーマット</param>
        /// <returns>成否</returns>
        public static AppResult CheckDateTimeFormat(string format)
        {
            // Checks a format against the current time, discarding the preview text.
            string dateTimeText;
            return CheckDateTimeFormat(format, DateTime.Now, out dateTimeText);
        }

        /// <summary>
        /// 日付フォーマットの正否判定を行います。
        /// </summary>
        /// <param name="format">日付フォーマット</param>
        /// <param name="dateTimeText">日付時間テキスト</param>
        /// <returns>成否</returns>
        public static AppResult CheckDateTimeFormat(string format, DateTime dateTime, out string dateTimeText)
        {
            // dateTimeText stays null on every error return.
            dateTimeText = null;

            StringBuilder sb = new StringBuilder();

            // Maps user tokens to .NET custom format strings: "hh" becomes 24-hour "HH", and "us"
            // becomes "ffff00", four fraction digits followed by two literal zeros.
            Dictionary<string, string> tempList = new Dictionary<string, string>();
            tempList.Add("YYYY", "yyyy");
            tempList.Add("YY", "yy");
            tempList.Add("MM", "MM");
            tempList.Add("DD", "dd");
            tempList.Add("hh", "HH");
            tempList.Add("mm", "mm");
            tempList.Add("ss", "ss");
            // The preview for "us" ends in "00", while GetUnitDateTimeText writes six real digits
            // for the same token.
            tempList.Add("us", "ffff00");
            tempList.Add("ms", "fff");
            tempList.Add(".sssssss", ".fffffff");
            tempList.Add(".ssssss", ".ffffff");
            tempList.Add(".sssss", ".fffff");
            tempList.Add(".ssss", ".ffff");
            tempList.Add(".sss", ".fff");
            tempList.Add(".ss", ".ff");
            tempList.Add(".s", ".f");

            // Ranks tokens as year 0, month 1, day 2, hour 3, minute 4, second 5 and any
            // sub-second 6, for the check that the fields used are contiguous.
            Dictionary<string, int> digitList = new Dictionary<string, int>();
            digitList.Add("YYYY", 0);
            digitList.Add("YY", 0);
            digitList.Add("MM", 1);
            digitList.Add("DD", 2);
            digitList.Add("hh", 3);
            digitList.Add("mm", 4);
            digitList.Add("ss", 5);
            digitList.Add("us", 6);
            digitList.Add("ms", 6);
            digitList.Add(".sssssss", 6);
            digitList.Add(".ssssss", 6);
            digitList.Add(".sssss", 6);
            digitList.Add(".ssss", 6);
            digitList.Add(".sss", 6);
            digitList.Add(".ss", 6);
            digitList.Add(".s", 6);

            // Collects the distinct ranks used in the format.
            List<int> indexList = new List<int>();

            // Any ".sssss" run, which includes six and seven s's, is rejected before the scan, so
            // those longer keys are never matched here.
            if (format.Contains(".sssss"))
            {
                return new AppResult(new DateTimeFormatCheckDigitError());
            }

            string dataFormat = format;
            // Scans left to right; at each position the first key that is a prefix wins, and any
            // other character is copied as a literal.
            while (dataFormat.Length > 0)
            {
                bool isContinue = false;
                // Keys are tried in dictionary enumeration order; "YYYY" must be tried before "YY"
                // and longer ".s" runs before shorter ones for the longest token to win.
                foreach (string key in tempList.Keys)
                {
                    bool isStartsWith = dataFormat.StartsWith(key, StringComparison.Ordinal);
                    if (isStartsWith)
                    {
                        // A token that is used more than once adds its rank only once.
                        int digit = digitList[key];
                        bool digitContains = indexList.Contains(digit);
                        if (!digitContains)
                        {
                            indexList.Add(digit);
                        }

                        // For example "YYYY/MM/DD" renders the year, '/', the month, '/', then the
                        // day.
                        sb.Append(dateTime.ToString(tempList[key], CultureInfo.InvariantCulture));
                        dataFormat = dataFormat.Substring(key.Length);
                        isContinue = true;
                        break;
                    }
                }
                // Unmatched characters such as '/', ':' or spaces are copied one at a time.
                if (!isContinue)
                {
                    sb.Append(dataFormat.Substring(0, 1));
                    dataFormat = dataFormat.Substring(1);
                }
            }

            // The ranks used must form an unbroken run: "YYYY/MM/DD" gives 0, 1, 2 and passes;
            // "YYYY/DD" gives 0, 2, which is 2 ranks over a span of 3, and fails.
            if (indexList.Count > 0)
            {
                indexList.Sort();

                int minIndex = indexList[0];
                int maxIndex = indexList[indexList.Count - 1];
                // A format with no tokens at all skips this check and passes.
                if (indexList.Count != maxIndex - minIndex + 1)
                {
                    return new AppResult(new DateTimeFormatCheckError());
                }
            }

            // The preview is produced only when every check passes.
            dateTimeText = sb.ToString();
            return new AppResult();
        }

        /// <summary>
        /// 日付フォーマットとナノ秒単位設定によって表示日付文字を取得します。
        /// </summary>
        /// <param name="format">日付フォーマット</param>
        /// <param name="second">秒</param>
        /// <param name="nanoSecond">ナノ秒</param>
        /// <param name="isNanoSecond">ナノ秒単位設定</param>
        /// <returns>表示日付文字</returns>
        public static string GetUnitDateTimeText(string format, uint second, uint nanoSecond, bool isNanoSecond)
        {
            // Builds the timestamp from a 1970-01-01 base with no time zone conversion, then
            // formats it token by token like CheckDateTimeFormat.
            StringBuilder sb = new StringBuilder();

            // The seconds count from this base, so 86400 gives 1970-01-02 00:00:00.
            DateTime dateTime = new DateTime(1970, 01, 01, 00, 00, 00);
            dateTime = dateTime.AddSeconds(second);
            if (isNanoSecond)
            {
                // Ticks are 100 ns each, so 123,456,789 ns adds 1,234,567 ticks; the last two
                // nanosecond digits are lost here and come back only through the 8- and 9-digit
                // tokens.
                dateTime = dateTime.AddTicks(nanoSecond / 100);
            }

            // Same scan as CheckDateTimeFormat, but without the contiguity check and with longer
            // sub-second tokens.
            Dictionary<string, string> tempList = new Dictionary<string, string>();
            tempList.Add("YYYY", "yyyy");
            tempList.Add("YY", "yy");
            tempList.Add("MM", "MM");
            tempList.Add("DD", "dd");
            tempList.Add("hh", "HH");
            tempList.Add("mm", "mm");
            tempList.Add("ss", "ss");
            // "us" gives six real fraction digits here.
            tempList.Add("us", "ffffff");
            tempList.Add("ms", "fff");
            // DateTime shows at most 7 fraction digits, so the 8- and 9-digit tokens print 7 and
            // then add digits taken from nanoSecond.
            tempList.Add(".sssssssss", ".fffffff");
            tempList.Add(".ssssssss", ".fffffff");
            tempList.Add(".sssssss", ".fffffff");
            tempList.Add(".ssssss", ".ffffff");
            tempList.Add(".sssss", ".fffff");
            tempList.Add(".ssss", ".ffff");
            tempList.Add(".sss", ".fff");
            tempList.Add(".ss", ".ff");
            tempList.Add(".s", ".f");

            string dataFormat = format;
            while (dataFormat.Length > 0)
            {
                bool isContinue = false;
                foreach (string key in tempList.Keys)
                {
                    bool isStartsWith = dataFormat.StartsWith(key, StringComparison.Ordinal);
                    if (isStartsWith)
                    {
                        string dateTimeText = dateTime.ToString(tempList[key], CultureInfo.InvariantCulture);

                        // For example 123,456,789 ns gives ".1234567" plus 89, that is
                        // ".123456789".
                        if (key == ".sssssssss")
                        {
                            String dateTime100NanoText = string.Format(CultureInfo.InvariantCulture, "{0:d2}", nanoSecond % 100);
                            dateTimeText += dateTime100NanoText;
                        }
                        else if (key == ".ssssssss")
                        {
                            // The 8-digit form adds only the tens digit: (89) / 10 = 8, giving
                            // ".12345678".
                            String dateTime100NanoText = string.Format(CultureInfo.InvariantCulture, "{0:d1}", (nanoSecond % 100) / 10);
                            dateTimeText += dateTime100NanoText;
                        }

                        sb.Append(dateTimeText);
                        dataFormat = dataFormat.Substring(key.Length);
                        isContinue = true;
                        break;
                    }
                }
                // Characters that match no token are copied as literals.
                if (!isContinue)
                {
                    sb.Append(dataFormat.Substring(0, 1));
                    dataFormat = dataFormat.Substring(1);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 日付フォーマットから表示日付文字を取得します。
        /// </summary>
        /// <param name="format">日付フォーマット</param>
        /// <param name="dateTime">日時</param>
        /// <returns>表示日付文字</returns>
        public static string GetCPUDateTimeText(string format, DateTime dateTime)
        {
            // Formats a DateTime with the same token table, but with no nanosecond extension.
            StringBuilder sb = new StringBuilder();
            Dictionary<string, string> tempList = new Dictionary<string, string>();
            tempList.Add("YYYY", "yyyy");
            tempList.Add("YY", "yy");
            tempList.Add("MM", "MM");
            tempList.Add("DD", "dd");
            tempList.Add("hh", "HH");
            tempList.Add("mm", "mm");
            tempList.Add("ss", "ss");
            // The recorded times carry milliseconds only, so "us" gives three real digits followed
            // by "000".
            tempList.Add("us", "ffffff");
            tempList.Add("ms", "fff");
            // The 8- and 9-digit tokens both give seven fraction digits here; for 123 ms,
            // ".sssssssss" gives ".1230000".
            tempList.Add(".sssssssss", ".fffffff");
            tempList.Add(".ssssssss", ".fffffff");
            tempList.Add(".sssssss", ".fffffff");
            tempList.Add(".ssssss", ".ffffff");
            tempList.Add(".sssss", ".fffff");
            tempList.Add(".ssss", ".ffff");
            tempList.Add(".sss", ".fff");
            tempList.Add(".ss", ".ff");
            tempList.Add(".s", ".f");

            string dataFormat = format;
            while (dataFormat.Length > 0)
            {
                bool isContinue = false;
                foreach (string key in tempList.Keys)
                {
                    bool isStartsWith = dataFormat.StartsWith(key, StringComparison.Ordinal);
                    if (isStartsWith)
                    {
                        // Culture-independent formatting keeps the separators and digits the same
                        // on every system.
                        string dateTimeText = dateTime.ToString(tempList[key], CultureInfo.InvariantCulture);

                        sb.Append(dateTimeText);
                        dataFormat = dataFormat.Substring(key.Length);
                        isContinue = true;
                        break;
                    }
                }
                if (!isContinue)
                {
                    sb.Append(dataFormat.Substring(0, 1));
                    dataFormat = dataFormat.Substring(1);
                }
            }

            return sb.ToString();
        }

#region OutputFormatBitテキストをチェック
        /// <summary>
        /// Parses an "on;off"-style bit format with a resource regex, checks each text, and returns
        /// a Specify format; the pair "1" and "0" is stored as a default-constructed format.
        /// </summary>
        public static AppResult CheckOutputFormatBitInfo(
            string text,
            int codepage,
            out OutputFormatBitInfo outputFormatBitInfo)
        {
            // The text boxes are used only to run CheckKey on each text.
            CustomCharDoubleStringTextBox bitOnKeyTextBox = new CustomCharDoubleStringTextBox();
            CustomCharDoubleStringTextBox bitOffKeyTextBox = new CustomCharDoubleStringTextBox();

            // Both limits reuse ModelNameSize, 16.
            bitOnKeyTextBox.MaxLength = ModelNameSize;
            bitOffKeyTextBox.MaxLength = ModelNameSize;

            outputFormatBitInfo = new OutputFormatBitInfo();
            // Group 1 is the on text and group 2 is the off text.
            Match match = Regex.Match(text, Resources.OutputFormatBitRegexMatchPattern);
            if (match.Success)
            {
                // Checked by the text box rules first, then by length.
                string onText = match.Groups[1].Value;
                AppResult resultOn = bitOnKeyTextBox.CheckKey(onText);
                if (resultOn.IsError)
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                // The length, measured with the given code page, must be at most 16.
                int valueLengthOn = AppUtil.GetTextLength(onText, codepage);
                if (valueLengthOn > ModelNameSize)
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                // The off text goes through the same two checks as the on text.
                string offText = match.Groups[2].Value;
                AppResult resultOff = bitOffKeyTextBox.CheckKey(offText);
                if (resultOff.IsError)
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                int valueLengthOff = AppUtil.GetTextLength(offText, codepage);
                if (valueLengthOff > ModelNameSize)
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                //ONとOFFのテキストが同じ場合はエラー
                if (onText == offText)
                {
                    // Identical texts would make 1 and 0 look the same in the output, so that pair
                    // is refused with its own error type.
                    return new AppResult(new OutputFormatBitOnOffTextError());
                }

                // Specify makes the formatters use these texts instead of "1" and "0".
                outputFormatBitInfo.OutputFormatBitType = OutputFormatBitType.Specify;
                outputFormatBitInfo.BitOnText = onText;
                outputFormatBitInfo.BitOffText = offText;

                // A pair of "1" and "0" is replaced with a default-constructed
                // OutputFormatBitInfo.
                if (outputFormatBitInfo.BitOnText == "1"
                    && outputFormatBitInfo.BitOffText == "0")
                {
                    outputFormatBitInfo = new OutputFormatBitInfo();
                }

            }
            else
            {
                return new AppResult(new OutputFormatCheckError());
            }

            return new AppResult();
        }
#endregion

#region OutputFormatNumberテキストをチェック
        /// <summary>
        /// Accepts decimal or exponential formats with 0 to 14 digits, or the exact hexadecimal
        /// text when the data type allows it.
        /// </summary>
        public static AppResult CheckOutputFormatNumberInfo(
            string text,
            DataType dataType,
            out OutputFormatNumberInfo outputFormatNumberInfo)
        {
            // Both patterns are matched up front; decimal is tried first, so text that matches
            // both is read as decimal.
            outputFormatNumberInfo = new OutputFormatNumberInfo();
            Match match = Regex.Match(text, Resources.OutputFormatDecimalRegexMatchPattern);
            Match match2 = Regex.Match(text, Resources.OutputFormatExponentialRegexMatchPattern);
            // Group 1 holds the digit count.
            if (match.Success)
            {
                int digit;
                if (!int.TryParse(match.Groups[1].Value, out digit))
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                //0～14に統一
                if (digit >= 0 && digit <= 14)
                {
                    // 0 to 14 digits; 15 or more is an error.
                    outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Decimal;
                    outputFormatNumberInfo.NumberDigit = digit;
                }
                else
                {
                    return new AppResult(new OutputFormatCheckError());
                }
            }
            else if (match2.Success)
            {
                // Same digit limit as decimal.
                int digit2;
                if (!int.TryParse(match2.Groups[1].Value, out digit2))
                {
                    return new AppResult(new OutputFormatCheckError());
                }

                //0～14に統一
                if (digit2 >= 0 && digit2 <= 14)
                {
                    // Stored digits are later used in the "E{n}" format.
                    outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Exponential;
                    outputFormatNumberInfo.NumberDigit = digit2;
                }
                else
                {
                    return new AppResult(new OutputFormatCheckError());
                }
            }
            else if (text == Resources.OutputFormatHexadecimalFormat)
            {
                // Hexadecimal is allowed only when AppUtil.IsHexadecimalRadioButtonEnabled returns
                // true for this data type.
                bool isEnabled = AppUtil.IsHexadecimalRadioButtonEnabled(dataType);
                if (!isEnabled)
                {
                    return new AppResult(new OutputFormatCheckError());
                }
                outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Hexadecimal;
            }
            else
            {
                // Text matching none of the three formats is rejected.
                return new AppResult(new OutputFormatCheckError());
            }

            return new AppResult();
        }
#endregion

        /// <summary>
        /// テキスト末尾から拡張子になり得るものを削除
        /// </summary>
        /// <param name="text">元テキスト</param>
        /// <param name="extentionText">拡張ファイル</param>
        /// <returns>削除後のテキスト</returns>
        public static string GetRemovedExtentionText(string text, string extentionText)
        {

            // ドットがあったら一旦まとめて削除
            bool isStartsWithDot = text.EndsWith(".", StringComparison.Ordinal);
            // Trailing dots are removed first and returned right away, so "name.csv." becomes
            // "name.csv" and the extension is kept.
            if (isStartsWithDot)
            {
                // All trailing dots go at once; "name..." becomes "name".
                return Regex.Replace(text, "\\.+$", string.Empty);
            }

            // 拡張ファイル文字があったら削除
            bool isStartsWithExtention = text.EndsWith(extentionText, StringComparison.OrdinalIgnoreCase);
            // The extension match ignores case, so ".csv" matches "report.CSV".
            if (isStartsWithExtention)
            {
                // Escaping makes the '.' in the extension match only a literal dot; only one
                // trailing extension is removed.
                return Regex.Replace(text, Regex.Escape(extentionText) + "$", string.Empty, RegexOptions.IgnoreCase);
            }

            // Text ending in neither a dot nor the extension is returned unchanged.
            return text;
        }

        #endregion パブリック関数
    }
}
