/*
 * Reads a CSV logging file whose first line starts with "[LOGGING]" (optionally after a UTF-8 byte
 * order mark) and turns it into a GraphInfo that holds a GroupSetting and a GraphPlotInfoManager
 * of plot rows. IsMatch recognises the file and records the byte order mark in isUTF8, which
 * ToObject later uses, so IsMatch must be called on the same instance before ToObject. ToObject
 * takes the line numbers of the definition, header, version and first data lines from the first
 * line, then sends each later line to ReadDataDefinionRow, ReadDataHeaderRow or ReadDataRow. Those
 * calls share the column and format lists, which ToObject owns and threads through them.
 * Afterwards ToObject inserts separator plots wherever the row index sequence breaks.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    public partial class LoggingCsvReader : LoggingFileAccessor
    {
        /// <summary>
        /// These are slot numbers in the five-element iAditCol array, not CSV column numbers: each
        /// slot holds the CSV column where that field was found in the definition row, or -1 when
        /// the field is absent.
        /// </summary>
        protected const int indexCol    = 0;    //INDEX                                                 列
        protected const int triggerCol  = indexCol + 1;   //Trigger                                      列
        protected const int CycleCol    = triggerCol + 1;    //Cycle                                     列
        protected const int ProgNameCol = CycleCol + 1; //Program Name                                  列
        protected const int StepNoCol   = ProgNameCol + 1; //Step No.                                   列

        //BitON/BitOFF
        protected const int triggerOn  = 0; //1.TriggerOn
        /// <summary>
        /// Slots of strTrigger: 0 holds the ON text, 1 the OFF text and 2 the whole bracket
        /// content; slots 0 and 1 are also used to pick the two halves of a BIT column's "on;off"
        /// format.
        /// </summary>
        protected const int triggerOff = triggerOn + 1; //2.TriggerOff
        protected const int triggerOnOff = triggerOff + 1; //3.TriggerOnOff

        /// <summary>
        /// Set by IsMatch when the data starts with EF BB BF and read by ToObject to blank those
        /// three bytes, so the value carries over between the two calls.
        /// </summary>
        private bool isUTF8;

        /// <summary>
        /// 基本設定を適用するかどうか
        /// </summary>
        protected bool isApplyBaseSetting = true;

        /// <summary>
        /// 基本設定を適用するかどうか
        /// </summary>
        public bool IsApplyBaseSetting
        {
            // When true, ToObject runs BaseSettingControll.Apply on a copy of the header-derived
            // setting and keeps the copy only if the apply reports SUCCESS.
            get { return isApplyBaseSetting; }
            set { isApplyBaseSetting = value; }
        }

        #region IFileAccessor メンバ

        /// <summary>
        /// ファイルの正当チェック
        /// </summary>
        /// <param name="data">ファイルデータ</param>
        /// <returns>正当かどうか</returns>
        /// <remarks>
        /// [おまかせ]の判定用
        /// </remarks>        
        public override bool IsMatch(byte[] data)
        {
            bool ret = false;
            // Reset first so that a byte order mark seen in an earlier call does not carry over to
            // this data.
            isUTF8 = false;
            try
            {
                int num = 0;
                // With a byte order mark the signature check starts at byte 3 instead of byte 0.
                if (data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
                {
                    isUTF8 = true;
                    num = 3;
                }

                // Compares the bytes one at a time with the ASCII text "[LOGGING]"; the first
                // mismatch returns false.
                if (data[num++] != '[') return ret;
                if (data[num++] != 'L') return ret;
                if (data[num++] != 'O') return ret;
                if (data[num++] != 'G') return ret;
                if (data[num++] != 'G') return ret;
                if (data[num++] != 'I') return ret;
                if (data[num++] != 'N') return ret;
                if (data[num++] != 'G') return ret;
                if (data[num++] != ']') return ret;
                ret = true;

            }
            catch
            {
                // Data shorter than the signature throws IndexOutOfRangeException, which lands
                // here; for example, the 4 bytes "[LOG" give false rather than an error.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// データ定義行の読み込み
        /// </summary>
        /// <param name="line">データ定義行</param>
        /// <returns></returns>
        protected virtual ArrayList ReadDataDefinionRow(
            string line,
            ref ArrayList dateTimeFormatList,
            ref ArrayList dataFormatList,
            ref ArrayList dataCols,
            ref int[] iAditCol,
            ref string[] strTrigger
        )
        {
            // Gets one SignalConfig per typed data column, in column order; entry i lines up with
            // dataCols[i] and dataFormatList[i], and later code pairs them by that index.
            ArrayList readInfo = new ArrayList();
            string[] lineArray = line.Split(',');
            for (int i = 0; i < lineArray.Length; ++i)
            {
                // A DATETIME spec can itself contain commas, so it may span several CSV cells.
                // These are collected until the next cell starts a known column keyword and the
                // current piece ends with ']'.
                if (lineArray[i].StartsWith("DATETIME"))
                {
                    string target = string.Empty;
                    // Skips "DATETIME" plus one more character (the opening bracket). Example: the
                    // cells "DATETIME[yyyy/MM/dd", "HH:mm:ss]", "INDEX" give target "yyyy/MM/dd".
                    // The loop then adds that piece and takes "HH:mm:ss]". Next it sees "INDEX",
                    // strips the ']' and adds "HH:mm:ss", and stops.
                    target = lineArray[i].Substring("DATETIME".Length + 1);
                    // The loop leaves i on the last date cell, so the outer ++i moves on to the
                    // keyword cell. If DATETIME is the last cell, this loop does not run and no
                    // format is added.
                    for (; i < lineArray.Length - 1; ++i)
                    {
                        if (lineArray[i + 1].StartsWith("INDEX") ||
                            lineArray[i + 1].StartsWith("BIT[") ||
                            lineArray[i + 1].StartsWith("SHORT[") ||
                            lineArray[i + 1].StartsWith("USHORT[") ||
                            lineArray[i + 1].StartsWith("LONG[") ||
                            lineArray[i + 1].StartsWith("ULONG[") ||
                            lineArray[i + 1].StartsWith("FLOAT[") ||
                            lineArray[i + 1].StartsWith("DOUBLE[") ||
                            lineArray[i + 1].StartsWith("BCD16[") ||
                            lineArray[i + 1].StartsWith("BCD32[") ||
                            lineArray[i + 1].StartsWith("STRING[") ||
                            lineArray[i + 1].StartsWith("RAW[") ||
                            lineArray[i + 1].StartsWith("TRIGGER[") ||
                            lineArray[i + 1].StartsWith("INTERVAL") ||
                            lineArray[i + 1].StartsWith("STEP NO.") ||
                            lineArray[i + 1].StartsWith("PROGRAM NAME") 
                        )
                        {
                            // The loop stops only when the piece ends with ']'. Otherwise the
                            // following cell, even a keyword cell, is added as another part of the
                            // date spec.
                            if (target[target.Length - 1] == ']')
                            {
                                dateTimeFormatList.Add(target.Substring(0, target.Length - 1));
                                break;
                            }
                        }

                        dateTimeFormatList.Add(target);
                        target = lineArray[i + 1];
                    }
                }
                else if (lineArray[i] == "INDEX")
                {
                    // INDEX must match exactly; a column with any suffix falls through to the
                    // typed-column branch below.
                    iAditCol[indexCol] = i;
                }
                else if (lineArray[i].StartsWith("TRIGGER"))  //トリガー
                {
                    // The trigger column is recorded, and its bracket content supplies the texts
                    // that ReadDataRow compares against each row's trigger cell.
                    iAditCol[triggerCol] = i;

                    var scanIndex = lineArray[i].IndexOf('[');
                    var scanFormat = lineArray[i].Substring(0, scanIndex);
                    // The length taken removes the prefix, the '[' and the final character. For
                    // example, "TRIGGER[ON;OFF]" gives "ON;OFF", so ON is "ON", OFF is "OFF" and
                    // ON/OFF is "ON;OFF".
                    string format = lineArray[i].Substring(scanIndex + 1, lineArray[i].Length - scanFormat.Length - 2);
                    var strSplit = format.Split(';');

                    // Without a ';' Split returns the whole string as its only element, so the ON
                    // and OFF texts become the same.
                    if (format == strSplit[0])
                    {
                        strTrigger[triggerOn] = strSplit[0];
                        strTrigger[triggerOff] = strSplit[0];
                    }
                    else
                    {
                        strTrigger[triggerOn] = strSplit[0];
                        strTrigger[triggerOff] = strSplit[1];
                    }

                    strTrigger[triggerOnOff] = format;
                }
                else if (lineArray[i] == "INTERVAL")  //経過時間(秒) Cycle
                {
                    iAditCol[CycleCol] = i;
                }
                else if (lineArray[i] == "PROGRAM NAME")  
                {
                    iAditCol[ProgNameCol] = i;
                }
                else if (lineArray[i] == "STEP NO.")  
                {
                    iAditCol[StepNoCol] = i;
                }
                else
                {
                    // Every other column must have the form TYPE[format]. If a cell has no '[',
                    // IndexOf returns -1 and Substring throws, and that exception propagates out
                    // of ToObject.
                    int iBrkt = lineArray[i].IndexOf('[');
                    string datetimeFormat = lineArray[i].Substring(0, iBrkt);
                    string format = lineArray[i].Substring(iBrkt + 1, lineArray[i].Length - datetimeFormat.Length - 2);
                    DATA_TYPE type = DATA_TYPE.UNDEF;
                    int iLen = 0;
                    // iLen is the data size given to the config. Fixed-width types get a constant,
                    // while STRING and RAW take their size from the bracket content through
                    // int.Parse, which throws on a non-numeric format.
                    switch (datetimeFormat)
                    {
                        case "BIT":
                            type = DATA_TYPE.BIT;
                            iLen = 1;
                            break;
                        case "SHORT":
                            type = DATA_TYPE.SHORT;
                            iLen = 2;
                            break;
                        case "USHORT":
                            type = DATA_TYPE.USHORT;
                            iLen = 2;
                            break;
                        case "LONG":
                            type = DATA_TYPE.LONG;
                            iLen = 4;
                            break;
                        case "ULONG":
                            type = DATA_TYPE.ULONG;
                            iLen = 4;
                            break;
                        case "FLOAT":
                            type = DATA_TYPE.FLOAT;
                            iLen = 4;
                            break;
                        case "DOUBLE":
                            type = DATA_TYPE.DOUBLE;
                            iLen = 8;
                            break;
                        case "BCD16":
                            type = DATA_TYPE.BCD16;
                            iLen = 2;
                            break;
                        case "BCD32":
                            type = DATA_TYPE.BCD32;
                            iLen = 4;
                            break;
                        case "STRING":
                            type = DATA_TYPE.STRING;
                            iLen = int.Parse(format);
                            break;
                        case "RAW":
                            type = DATA_TYPE.BINARY;
                            iLen = int.Parse(format);
                            break;
                    }
                    // An unrecognised type name stays UNDEF, and the column is then skipped
                    // entirely: it is not recorded in dataCols, dataFormatList or readInfo.
                    if (type != DATA_TYPE.UNDEF)
                    {
                        dataCols.Add(i);
                        dataFormatList.Add(format);
                        SignalConfig config = SignalConfigFactory.CreateInstance();
                        config.DataType = type;
                        config.DataSize = iLen;
                        LoggingDataConfig dataConfig = config as LoggingDataConfig;
                        // The BIT on/off texts are stored only when the factory returns a
                        // LoggingDataConfig; any other SignalConfig keeps just type and size.
                        if (dataConfig != null)
                        {
                            if (type == DATA_TYPE.BIT)
                            {
                                // A BIT format needs a ';'. Without one, strAll has a single
                                // element and reading slot 1 throws IndexOutOfRangeException.
                                string[] strAll = format.Split(';');
                                dataConfig.BitOnStr = strAll[triggerOn];
                                dataConfig.BitOffStr = strAll[triggerOff];
                            }
                        }
                        readInfo.Add(config);
                    }
                }
            }
            return readInfo;
        }
        /// <summary>
        /// データ行の読み込み
        /// </summary>
        /// <param name="line">行</param>
        /// <param name="gs">グループ設定</param>
        /// <returns></returns>
        protected virtual GraphPlotInfo ReadDataRow(
            string line,
            GraphPlotInfoBase plotInfoBase,
            GroupSetting gs,
            ArrayList dateTimeFormatList,
            ArrayList dataFormatList,
            ArrayList dataCols,
            ref uint noneIndex,
            int[] iAditCol,
            string[] strTrigger
        )
        {
            // Cells are found by plain comma split, so column positions from the definition row
            // index straight into this array.
            string[] lineArray = line.Split(',');
            var plotInfo = new GraphPlotInfo(plotInfoBase);
            //日付データが取得できない場合のIndexを無効値とする
            plotInfo.IsValidDateTime = false;

            // The date parts are taken from the first Count cells of the row, which assumes the
            // date columns lead the row. ToObject passes null here once it finds the date format
            // invalid, and date parsing is then skipped.
            if (dateTimeFormatList != null &&
                0 < dateTimeFormatList.Count)
            {
                try
                {
                    string[] formats = new string[dateTimeFormatList.Count];
                    string[] datas = new string[dateTimeFormatList.Count];
                    for (int i = 0; i < dateTimeFormatList.Count; ++i)
                    {
                        formats[i] = dateTimeFormatList[i].ToString();
                        datas[i] = lineArray[i];
                    }
                    // If the converter returns DateTime.MinValue the row stays marked as having no
                    // valid date, without an exception.
                    DateTime dt = ConvertStringToDateTime(formats, datas);
                    plotInfo.DateTime = dt;
                    if (dt != DateTime.MinValue)
                    {
                        plotInfo.IsValidDateTime = true;
                    }
                }
                catch
                {
                    // Only the first problem is recorded: the result changes only while it is
                    // still Unknown, so an earlier result kind is not overwritten.
                    if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                    {
                        fileToObjectInfo.Result = ObjectInfo.ResultKind.ContainInvalidDateTime;
                    }
                    plotInfo.DateTime = DateTime.MinValue;
                }
            }

            // An empty cycle cell is ignored. A number from 0 to 100000000000 is stored, -1 is
            // accepted and leaves Cycle unchanged, and any other value or non-numeric text throws.
            // For example, "100000000001" throws and "-1" is skipped.
            if (iAditCol[CycleCol] > -1) //Cycle列が-1=なし以外のとき
            {
                if (!string.IsNullOrEmpty(lineArray[iAditCol[CycleCol]])) //文字列としてin空でないの場合　
                {
                    long cycle;
                    if (long.TryParse(lineArray[iAditCol[CycleCol]], out cycle))
                    {
                        if (cycle <= 100000000000 && 0 <= cycle)
                        {
                            plotInfo.Cycle = cycle;
                        }
                        else if (-1 != cycle)
                        {
                            throw new FormatException("Cycle value is illegal.");
                        }
                    }
                    else
                    {
                        throw new FormatException("Cycle value is illegal.");
                    }
                }
            }

            if (iAditCol[ProgNameCol] > -1) 
            {
                try
                {
                    // Names up to 8 characters are accepted. The catch also turns an
                    // IndexOutOfRangeException from a row shorter than this column index into the
                    // same FormatException.
                    if (0 <= lineArray[iAditCol[ProgNameCol]].Length && lineArray[iAditCol[ProgNameCol]].Length <= 8)
                    {
                        plotInfo.ProgName = lineArray[iAditCol[ProgNameCol]]; 
                    }
                    else 
                    {
                        throw new FormatException("ProgName value is illegal.");
                    }
                }
                catch
                {
                    throw new FormatException("ProgName value is illegal.");
                }
            }

            if (iAditCol[StepNoCol] > -1) 
            {
                // Step numbers up to 6 characters are accepted. Text that does not parse as uint
                // is silently ignored, while longer text throws.
                if (0 <= lineArray[iAditCol[StepNoCol]].Length && lineArray[iAditCol[StepNoCol]].Length <= 6)
                {
                    uint sn;
                    if (uint.TryParse(lineArray[iAditCol[StepNoCol]], out sn))
                    {
                        plotInfo.StepNumber = sn;
                    }
                }
                else 
                {
                    throw new FormatException("StepNumber value is illegal.");
                }
            }

            // noneIndex numbers rows 1, 2, 3 and so on for files without an INDEX column. It is
            // incremented for every data row, so it keeps counting even when the INDEX column
            // overrides it.
            plotInfo.Index = noneIndex;
            if (iAditCol[indexCol] > -1)
            {
                try
                {
                    plotInfo.Index = uint.Parse(lineArray[iAditCol[indexCol]]);
                }
                catch
                {
                    throw new FormatException("Index value is illegal.");
                }
            }
            noneIndex++;

            plotInfo.PlotKind = PLOT_KIND.NORMAL;
            if (dataCols.Count > 0)
            {
                for (int i = 0; i < dataCols.Count; ++i)
                {
                    // Signal i of the group setting is paired with data column i from the
                    // definition row. The data type comes from gs, which may have been changed by
                    // the base setting, not from the definition row.
                    SignalSetting ss = (SignalSetting)gs.AllSignals[i];
                    Common.PlotInfo.EqualInterval.DATA_STATUS status;
                    object value = ConvertStringToValue(ss.Config.DataType, lineArray[(int)dataCols[i]], (string)dataFormatList[i], out status);
                    plotInfo.Add(i, value, status);
                }
            }

            plotInfo.TriggerCondition = TRIGGER_CONDITION.NONE;
            // The extra length check keeps a short row from throwing; such a row simply gets no
            // trigger condition.
            if (iAditCol[triggerCol] > -1 && lineArray.Length > iAditCol[triggerCol])
            {
                // ON is tested first, so when the trigger format has no ';' (ON and OFF texts
                // equal) a matching cell is always ON. ON/OFF only matches the whole bracket text,
                // for example "ON;OFF".
                if (strTrigger[triggerOn] == lineArray[iAditCol[triggerCol]])
                {
                    plotInfo.TriggerCondition = TRIGGER_CONDITION.ON;
                }
                else if (strTrigger[triggerOff] == lineArray[iAditCol[triggerCol]])
                {
                    plotInfo.TriggerCondition = TRIGGER_CONDITION.OFF;
                }
                else if (strTrigger[triggerOnOff] == lineArray[iAditCol[triggerCol]])
                {
                    plotInfo.TriggerCondition = TRIGGER_CONDITION.ONOFF;
                }
            }

            return plotInfo;
        }

        /// <summary>
        /// 中継データ -> オブジェクト変換
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>オブジェクト</returns>
        public override object ToObject(byte[] data)
        {
            object ret = null;
            // isIncludeLastLineFeed is true when the data does not end in CR or LF. In that case
            // the loop below drops the final line as incomplete; for example, in "...\r\n1,2,3"
            // the row "1,2,3" is not read. Empty data throws on this index.
            bool isIncludeLastLineFeed = true;
            if (data[data.Length - 1] == 0x0A || data[data.Length - 1] == 0x0D)
            {
                isIncludeLastLineFeed = false;
            }
            // A fresh ObjectInfo per call; its Result stays Unknown until a problem is recorded or
            // the end of a successful read sets Success.
            fileToObjectInfo = new ObjectInfo(FormatType.Csv);
            fileToObjectInfo.Result = ObjectInfo.ResultKind.Unknown;

            if (isUTF8)
            {
                // The byte order mark is overwritten with three spaces in the caller's own array,
                // so the decoder never sees it. The Trim on the id field removes the spaces again.
                data[0] = 0x20;
                data[1] = 0x20;
                data[2] = 0x20;
            }
            using (MemoryStream ms = new MemoryStream(data))
            {
                // The stream is always decoded with the configured external encoding, even when a
                // UTF-8 byte order mark was found.
                using (StreamReader sr = new StreamReader(ms, Encoding.GetEncoding(SW1DNN_VIEWER.Common.Define.externalEncoding)))
                {
                    string id = string.Empty;
                    string ver = string.Empty;
                    string version = string.Empty;
                    int iHeaderLineNo = -1;
                    int iDefineLineNo = -1;
                    int iFirstLineNo = -1;
                    int iSecondLineNo = -1;
                    int row = 0;
                    int lineNo = 0;
                    string line = string.Empty;
                    if ((line = sr.ReadLine()) == null)  //1行目読み込み
                    {
                        throw new FormatException();
                    }
                    lineNo++;
                    row = 0;
                    // Field positions: 0 is the id, 1 the version key, 2 the definition line, 3
                    // the header line, 4 the first data line and 5 the version line. Because row++
                    // runs in the switch expression, an empty cell still uses up its position and
                    // leaves that value at -1.
                    foreach (string element in line.Split(','))
                    {
                        switch (row++)
                        {
                            case 0: //[LOGGING]
                                if (element == string.Empty) { continue; }
                                id = element.Trim();
                                break;
                            case 1: //ver
                                if (element == string.Empty) { continue; }
                                ver = element;
                                break;
                            case 2: //lineNumberOfFirstLine
                                if (element == string.Empty) { continue; }
                                // A non-numeric line number makes int.Parse throw FormatException,
                                // which propagates to the caller.
                                iDefineLineNo = int.Parse(element);
                                break;
                            case 3: //lineNumberOfSecondLine
                                if (element == string.Empty) { continue; }
                                iHeaderLineNo = int.Parse(element);
                                break;
                            case 4: //lineNumberOfData
                                if (element == string.Empty) { continue; }
                                iFirstLineNo = int.Parse(element);
                                break;
                            case 5: //lineNumberOfVersion
                                if (element == string.Empty) { continue; }
                                iSecondLineNo = int.Parse(element);
                                break;
                            default:
                                break;
                        }
                    }
                    if (id != "[LOGGING]")
                    {
                        throw new FormatException();
                    }
                    // The version field selects the module description; an unknown version is
                    // rejected with a localised NotSupportedException.
                    ModuleInfo moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical(ver);
                    if (moduleInfo == null)
                    {
                        string msg = String.Format(Properties.Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION,
                                                       Properties.Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(msg);
                    }
                    // The definition, header and first-data line numbers are required, while the
                    // version line number may stay -1.
                    if (iHeaderLineNo == -1 || iDefineLineNo == -1 || iFirstLineNo == -1)
                    {
                        throw new FormatException("The lineNumber of the first line is not set.");
                    }
                    ArrayList readDataInfo = new ArrayList();
                    uint noneIndex = 1;
                    // All five extra-column slots start as absent (-1), so a definition row
                    // without those keywords leaves those fields unread.
                    int[] iAditCol = new int[] { -1, -1, -1, -1, -1 };   // 2015.05.26 Cycle列追加

                    ArrayList dateTimeInfo = new ArrayList();
                    ArrayList dataColInfo = new ArrayList();

                    // The trigger texts stay null unless the definition row has a TRIGGER column,
                    // and ReadDataRow reads them only when that column exists.
                    string[] strTrigger = new string[3];
                    ArrayList readInfoList = null;
                    GroupSetting gs = null;
                    GraphPlotInfoBase plotInfoBase = null;
                    ArrayList plotInfoList = new ArrayList();
                    while ((line = sr.ReadLine()) != null)
                    {
                        // EndOfStream becomes true right after the last line is read, so this
                        // break drops only the final line of data that lacks a closing line break.
                        if (sr.EndOfStream == true)
                        {
                            if (isIncludeLastLineFeed == true)
                            {
                                break;
                            }
                        }
                        lineNo++;
                        // The data check comes first, so any line at or after the first-data line
                        // is parsed as a row. The definition and header lines must therefore come
                        // earlier, because rows need gs and plotInfoBase from the header row.
                        if (lineNo >= iFirstLineNo)
                        {
                            GraphPlotInfo plotInfo = ReadDataRow(
                                                         line,
                                                         plotInfoBase,
                                                         gs,
                                                         dateTimeInfo,
                                                         dataColInfo,
                                                         readDataInfo,
                                                         ref noneIndex,
                                                         iAditCol,
                                                         strTrigger
                                                     );
                            plotInfoList.Add(plotInfo);
                        }
                        else if (lineNo == iSecondLineNo)
                        {
                                // The version line is kept only for these four module types and
                                // stays empty otherwise. It reaches ReadDataHeaderRow only if it
                                // appears before the header line.
                                if (moduleInfo.Type.Equals("LCPU"))
                                {
                                    version = line;
                                }
                                else if (moduleInfo.Type.Equals("SamplingTrace"))
                                {
                                    version = line;
                                }
                                else if (moduleInfo.Type.Equals("QnUDVCPU"))
                                {
                                    version = line;
                                }
                                else if (moduleInfo.Type.Equals("RDL"))
                                {
                                    version = line;
                                }
                        }
                        else if (lineNo == iDefineLineNo)
                        {
                            // The lists are passed in this parameter order: dataColInfo receives
                            // the per-signal format strings and readDataInfo the data column
                            // positions, and ReadDataRow takes them back in the same order.
                            readInfoList = ReadDataDefinionRow(
                                              line, 
                                              ref dateTimeInfo, 
                                              ref dataColInfo,
                                              ref readDataInfo,
                                              ref iAditCol,
                                              ref strTrigger
                                          );
                        }
                        else if (lineNo == iHeaderLineNo)
                        {
                            // The header row is combined with the configs from the definition row,
                            // so the definition line must be read first; readInfoList is passed by
                            // ref and may be replaced.
                            gs = ReadDataHeaderRow(
                                     line,
                                     ref readInfoList,
                                     readDataInfo,
                                     moduleInfo,
                                     strTrigger,
                                     version
                                 );

                            if (isApplyBaseSetting)
                            {
                                // The base setting is applied to a copy, so a failed apply leaves
                                // gs exactly as read from the file.
                                GroupSetting copySetting = GroupSettingFactory.CreateInstance(new ArrayList());
                                copySetting.Copy(gs);
                                BaseSettingControll.RESULT result = BaseSettingControll.Apply(copySetting);
                                if (result == BaseSettingControll.RESULT.SUCCESS)
                                {
                                    gs.Copy(copySetting);
                                }
                            }
                            // The per-signal types are taken after the base setting step, so
                            // plotInfoBase matches the final setting.
                            DATA_TYPE[] dataTypes = new DATA_TYPE[gs.AllSignalCount];
                            for (int i = 0; i < gs.AllSignalCount; ++i)
                            {
                                SignalSetting ss = gs.AllSignals[i] as SignalSetting;
                                dataTypes[i] = ss.Config.DataType;
                            }
                            plotInfoBase = new GraphPlotInfoBase(gs.AllSignalCount, gs.ShowSignalCount, dataTypes);
                            List<string> datetimeList = new List<string>();
                            // The stored format joins the parts with commas; for example,
                            // ["yyyy/MM/dd", "HH:mm:ss"] gives "yyyy/MM/dd,HH:mm:ss".
                            fileToObjectInfo.DateTimeFormat = string.Empty;
                            if (dateTimeInfo.Count > 0)
                            {
                                foreach (string str in dateTimeInfo)
                                {
                                    datetimeList.Add(str);
                                    if (!string.IsNullOrEmpty(fileToObjectInfo.DateTimeFormat))
                                    {
                                        fileToObjectInfo.DateTimeFormat += ",";
                                    }
                                    fileToObjectInfo.DateTimeFormat += str;
                                }
                                if (!IsValidDateTimeFormat(datetimeList.ToArray()))
                                {
                                    // Setting the list to null makes every later ReadDataRow call
                                    // skip date parsing, so rows keep IsValidDateTime false
                                    // instead of failing one by one.
                                    dateTimeInfo = null;
                                    if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                                    {
                                        fileToObjectInfo.Result = ObjectInfo.ResultKind.InsufficientDateTimeFormat;
                                    }
                                }
                            }
                        }
                    }
                    // A separator plot is inserted where indices are not consecutive. Example: 5,
                    // 6, 9 gets a separator between 6 and 9. At or above LOGGING_INDEX_MAX only a
                    // wrap to 0 counts as continuous.
                    for (int i = 1; i < plotInfoList.Count; ++i)
                    {
                        GraphPlotInfo pre = plotInfoList[i - 1] as GraphPlotInfo;
                        GraphPlotInfo next = plotInfoList[i] as GraphPlotInfo;
                        if (pre.Index >= Common.Definition.LOGGING_INDEX_MAX)
                        {
                            if ((next.Index != (uint)0) &&
                                (next.PlotKind != PLOT_KIND.SEPARATOR))
                            {
                                GraphPlotInfo plotInfo = new GraphPlotInfo(plotInfoBase);
                                plotInfo.PlotKind = PLOT_KIND.SEPARATOR;
                                plotInfoList.Insert(i, plotInfo);

                                // This extra increment steps past the inserted separator, so the
                                // next comparison uses the real row that followed it as pre.
                                ++i;
                            }
                        }
                        else
                        {
                            if ((next.Index != pre.Index + (uint)1) &&
                                (next.PlotKind != PLOT_KIND.SEPARATOR))
                            {
                                GraphPlotInfo plotInfo = new GraphPlotInfo(plotInfoBase);
                                plotInfo.PlotKind = PLOT_KIND.SEPARATOR;
                                plotInfoList.Insert(i, plotInfo);

                                ++i;
                            }
                        }
                    }

                    // The manager is sized from the final list, which includes the separators. It
                    // then receives the rows in file order; gs and plotInfoBase are null here if
                    // the header line was never reached.
                    GraphPlotInfoManager gpim = new GraphPlotInfoManager(
                        400,
                        plotInfoList.Count);
                    gpim.PlotInfoBase = plotInfoBase;
                    gpim.CurrentCodePage = gs.CurrentCodePage;
                    for (int i = 0; i < plotInfoList.Count; ++i)
                    {
                        gpim.AddInfo(plotInfoList[i] as GraphPlotInfo);
                    }
                    ret = new GraphInfo() { Setting = gs, PlotInfo = gpim };
                }
            }

            // Success is set only when no earlier step recorded a result kind, so warnings such as
            // ContainInvalidDateTime survive a read that otherwise completes.
            if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
            {
                fileToObjectInfo.Result = ObjectInfo.ResultKind.Success;
            }

            return ret;
        }

        #endregion

        #region フォーマット変換

        /// <summary>
        /// 文字列=>日付
        /// </summary>
        /// <param name="formats"></param>
        /// <param name="datas"></param>
        /// <returns></returns>
        protected DateTime ConvertStringToDateTime(string[] formats, string[] datas)
        {
            // Takes the format parts and the matching cell texts as parallel arrays, element i
            // with element i.
            return DateFormatConveter.ConvertStringToDateTime(formats, datas);
        }
        /// <summary>
        /// 日付フォーマットの正当チェック
        /// </summary>
        /// <param name="formats"></param>
        /// <returns></returns>
        protected bool IsValidDateTimeFormat(string[] formats)
        {
            // The parts are joined without separators before validation, unlike the comma-joined
            // string that ToObject stores.
            string strDateTimeFormat = string.Empty;
            for (int i = 0; i < formats.Length; ++i)
            {
                strDateTimeFormat += formats[i];
            }
            return DateFormatConveter.IsValidDateTimeFormat(strDateTimeFormat);
        }


        /// <summary>
        /// 文字列=>数値
        /// </summary>
        /// <param name="type"></param>
        /// <param name="strValue"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        protected virtual object ConvertStringToValue(DATA_TYPE type, string strValue, string format, out Common.PlotInfo.EqualInterval.DATA_STATUS status)
        {
            // Status starts as OK and becomes NG only through the explicit checks below or the
            // outer catch.
            status = Common.PlotInfo.EqualInterval.DATA_STATUS.OK;
            System.Globalization.NumberStyles nstyle = System.Globalization.NumberStyles.Any;
            object value = null;
            try
            {
                // NUL characters are trimmed from both ends of the cell first.
                strValue = strValue.Trim('\0');
                // "HEX" anywhere in the column format switches every numeric parse below to
                // hexadecimal digits.
                if (format.Contains("HEX"))
                {
                    nstyle = System.Globalization.NumberStyles.HexNumber;
                }
                if (type != DATA_TYPE.STRING)
                {
                    // For non-string types a '#' in the cell marks the value NG, and the raw text
                    // is returned as the value.
                    if (strValue.Contains('#'.ToString()))
                    {
                        value = strValue;
                        status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                        return value;
                    }
                }
                if ((type != DATA_TYPE.FLOAT) && (type != DATA_TYPE.DOUBLE))
                {
                    // For non-float types the text "NaN" is NG; float and double handle NaN
                    // themselves further down.
                    if (strValue == "NaN")
                    {
                        value = strValue;
                        status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                        return value;
                    }
                }
                if (type == DATA_TYPE.BIT)
                {
                    // A BIT cell that equals the first ("on") text becomes 1. Any other text,
                    // including the off text, becomes 0.
                    string[] strAll = format.Split(';');
                    if (strValue == strAll[0])
                    {
                        strValue = "1";
                    }
                    else
                    {
                        strValue = "0";
                    }
                }
                if (type == DATA_TYPE.BIT)
                {
                    value = byte.Parse(strValue, nstyle);
                }
                else if (type == DATA_TYPE.SHORT)
                {
                    value = short.Parse(strValue, nstyle);
                }
                else if (type == DATA_TYPE.USHORT || type == DATA_TYPE.BCD16)
                {
                    value = ushort.Parse(strValue, nstyle);
                    // ushort can never be below 0, so only the upper bound 9999 matters. For
                    // example, "12345" parses but is marked NG, and the parsed number is still
                    // returned.
                    if (type == DATA_TYPE.BCD16 && ((ushort)value < (ushort)0 || (ushort)9999 < (ushort)value))
                    {
                        status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                    }
                }
                else if (type == DATA_TYPE.LONG)
                {
                    value = int.Parse(strValue, nstyle);
                }
                else if (type == DATA_TYPE.ULONG || type == DATA_TYPE.BCD32)
                {
                    value = uint.Parse(strValue, nstyle);
                    // Same rule for BCD32 with an upper bound of 99999999.
                    if (type == DATA_TYPE.BCD32 && ((uint)value < (uint)0 || (uint)99999999 < (uint)value))
                    {
                        status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG;
                    }
                }
                else if (type == DATA_TYPE.FLOAT)
                {
                    if (nstyle == System.Globalization.NumberStyles.HexNumber)
                    {
                        try
                        {
                            // The hex text is parsed to a 32-bit value and printed back with "X",
                            // which drops leading zeros. It is then padded on the right with '0'
                            // to 8 digits.
                            UInt32 uintValue = UInt32.Parse(strValue, nstyle);
                            string strHex = uintValue.ToString("X");
                            for (int i = 0; i < 8; ++i)
                            {
                                if (i >= strHex.Length)
                                {
                                    strHex += '0';
                                }
                            }
                            byte[] bytes = this.FromHexString(strHex);
                            // The hex bytes come out most significant first and are reversed
                            // before BitConverter reads them. For example, "3F800000" gives bytes
                            // 3F 80 00 00, reversed to 00 00 80 3F, which is 1.0f on a
                            // little-endian machine.
                            Array.Reverse(bytes);
                            value = BitConverter.ToSingle(bytes, 0);

                        }
                        catch (Exception)
                        {
                        }
                        // Hex floats return here. When the parse fails, value stays null and
                        // status is left unchanged.
                        return value;
                    }

                    /// Hex表記でない場合
                    /// 
                    if (strValue.CompareTo("NaN") == 0)
                    {
                        value = float.NaN;
                    }
                    else if (strValue.CompareTo("Inf") == 0)
                    {
                        value = float.PositiveInfinity;
                    }
                    else if (strValue.CompareTo("-Inf") == 0)
                    {
                        value = float.NegativeInfinity;
                    }
                    else
                    {
                        value = NumberFormatConverter.SingleParse(strValue, nstyle);
                    }

                }
                else if (type == DATA_TYPE.DOUBLE)
                {
                    if (nstyle == System.Globalization.NumberStyles.HexNumber)
                    {
                        try
                        {
                            ulong ulValue = UInt64.Parse(strValue, nstyle);
                            string strHex = ulValue.ToString("X");
                            for (int i = 0; i < 16; ++i)
                            {
                                if (i >= strHex.Length)
                                {
                                    strHex += '0';
                                }
                            }
                            byte[] bytes = this.FromHexString(strHex);
                            Array.Reverse(bytes);
                            value = BitConverter.ToDouble(bytes, 0);
                        }
                        catch (Exception)
                        {
                        }
                        return value;
                    }

                    /// Hex表記でない場合
                    /// 
                    try
                    {
                        if (strValue.CompareTo("NaN") == 0)
                        {
                            value = double.NaN;
                        }
                        else if (strValue.CompareTo("Inf") == 0)
                        {
                            value = double.PositiveInfinity;
                        }
                        else if (strValue.CompareTo("-Inf") == 0)
                        {
                            value = double.NegativeInfinity;
                        }
                        else
                        {
                            value = NumberFormatConverter.DoubleParse(strValue, nstyle);
                        }
                    }
                    catch
                    {
                        // +Inf,-Infが文字列で入り、パースに失敗した。
                        // 最大値、最小値を入れ、NaND調整処理に任せる
                        double doubleNan = 0d;
                        // When the decimal parse fails, a '-' in the text selects Double.MinValue,
                        // and anything else selects Double.MaxValue. Status stays OK here.
                        if (strValue.Contains("-"))
                        {
                            doubleNan = Double.MinValue;
                        }
                        else
                        {
                            doubleNan = Double.MaxValue;
                        }
                        value = doubleNan;
                    }


                }
            }
            catch (Exception)
            { status = Common.PlotInfo.EqualInterval.DATA_STATUS.NG; }
            // Any exception not handled above sets NG and returns whatever value was assigned
            // before the failure, often null.
            return value;
        }

        protected byte[] FromHexString(string str)
        {

            // Hex digits are read in pairs, first pair first. A trailing odd digit is ignored and
            // a non-hex pair throws; for example, "3F80" gives {0x3F, 0x80}.
            int bytesCount = str.Length / 2;
            byte[] bytes = new byte[bytesCount];
            int bytesIndex = 0;
            for (int i = 0; i < bytesCount; ++i)
            {
                bytes[i] = Convert.ToByte(str.Substring(bytesIndex, 2), 16);
                bytesIndex += 2;
            }
            return bytes;
        }

        #endregion
    }
}
