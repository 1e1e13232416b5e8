/*
 * Reads UTF-16LE tab-separated logging files and turns them into a GraphInfo that holds a group
 * setting and a list of plot rows. IsMatch checks only the marker at the start of the first line.
 * ToObject reads the line numbers of each section from the first line, then passes each later line
 * to the definition, header, device comment or data reader. The definition reader builds parallel
 * lists of data columns, formats and signal configs, and records where the extra columns are; the
 * header reader and the data reader use those lists. The first problem found is recorded in the
 * inherited fileToObjectInfo, and later readers never overwrite it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.BaseSetting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    /// <summary>
    /// ロギングファイルを読み込むクラス(TSV)
    /// </summary>
    /// <remarks></remarks>
    public class LoggingTsvReader : LoggingCsvReader
    {
        /// <summary>
        /// プログNo.列
        /// </summary>
        /// <remarks></remarks>
        protected const int ProgNoCol = 5;

        /// <summary>
        /// Fileの先頭判定文字
        /// </summary>
        /// <remarks></remarks>
        private const string BEGGINING_DATA_STRING = "[LOGGING]";

        /// <summary>
        /// Encoding
        /// </summary>
        /// <remarks></remarks>
        private Encoding enc;

        /// <summary>
        /// Initializes a new instance of the LoggingTsvReader class. 
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public LoggingTsvReader()
        {
            // Little-endian UTF-16 that emits no byte order mark. The same encoding is used to
            // read lines and to turn names, comments and bit texts into raw bytes. Its code page
            // is stored in the settings by ReadDataHeaderRow.
            this.enc = new UnicodeEncoding(false, false);
        }

        /// <summary>
        /// 指定したデータを認識できるか分析する
        /// </summary>
        /// <param name="data">識別対象のデータ</param>
        /// <returns>認識できる場合はtrue。それ以外はfalse</returns>
        /// <remarks></remarks>
        public override bool IsMatch(byte[] data)
        {
            // Any failure while decoding ends in false rather than an exception. This includes
            // ReadLine giving null when no line can be read.
            try
            {
                // Null or empty input is rejected before any stream is opened.
                if (data == null || data.Length <= 0)
                {
                    return false;
                }

                // Only the first line is decoded. The file matches when that line begins with the
                // logging marker, whatever follows it.
                string readText = string.Empty;

                // Initializing = New MemoryStream
                using (MemoryStream ms = new MemoryStream(data))
                {
                    // Initializing = StreamReader
                    using (StreamReader sr = new StreamReader(ms, enc))
                    {
                        // Readling First Line.
                        readText = sr.ReadLine();
                    } // End Using sr
                } // End Using ms

                // Comparing Beginning string.
                return readText.StartsWith(BEGGINING_DATA_STRING);
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// グラフ情報オブジェクトを生成する
        /// </summary>
        /// <param name="data">ファイル内容</param>
        /// <returns>生成したグラフ情報オブジェクト</returns>
        /// <remarks></remarks>
        public override object ToObject(byte[] data)
        {
            // Empty input returns null without creating or changing fileToObjectInfo.
            GraphInfo info = null;

            if (data == null || data.Length <= 0)
            {
                return info;
            }

            // isReadLastLine stays true when the buffer does not end with a line break, and the
            // loop below then drops the final line. In UTF-16LE a newline is the bytes 0A 00, so
            // the last byte is 0 and the one before it is 0A; the '\0' branch covers that case.
            // For example, text ending in "\r\n" ends with 0A 00, so isReadLastLine becomes false
            // and the last line is read.
            bool isReadLastLine = true;
            if (data[data.Length - 1] == (byte)'\n' || data[data.Length - 1] == (byte)'\r')
            {
                isReadLastLine = false;
            }
            else if (data[data.Length - 1] == (byte)'\0')
            {
                if ((data.Length >= 2 && data[data.Length - 2] == (byte)'\n')
                    || (data.Length >= 2 && data[data.Length - 2] == (byte)'\r'))
                {
                    isReadLastLine = false;
                }
            }

            // A new ObjectInfo is made for each call. Its Result stays Unknown until a reader
            // records the first problem, and it becomes Success at the end only if nothing was
            // recorded.
            fileToObjectInfo = new ObjectInfo(FormatType.Tsv);
            fileToObjectInfo.Result = ObjectInfo.ResultKind.Unknown;

            // 変数生成
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (StreamReader sr = new StreamReader(ms, enc))
                {
                    string beginningText = string.Empty;
                    string timeInfo = string.Empty;
                    string sFileTitle = string.Empty;
                    int dataDeffinitionCode = -1;
                    int dataHeaderCode = -1;
                    int deviceCommentCode = -1;
                    int dataCode = -1;
                    int deviceIndexCode = -1;

                    int lineNumber = 0;
                    int readline = 0;
                    string sLineData;

                    // 1 line(先頭文字列と取得時刻) Beginning(先頭文字列)　Time(取得時刻)
                    if ((sLineData = sr.ReadLine()) == null)
                    {
                        // A buffer with no line at all is not a logging file.
                        throw new FormatException();
                    }
                    readline = readline + 1;
                    lineNumber = 0;
                    // The first line holds the marker in column 0 and the time text in column 1.
                    // From column 2 on it holds the line numbers of the other sections. With fewer
                    // than two columns beginningText stays empty and the check below fails.
                    string[] splitted = sLineData.Split('\t');
                    if (splitted != null && splitted.Length >= 2)
                    {
                        beginningText = splitted[0].Trim();
                        timeInfo = splitted[1];
                    }

                    if (beginningText != BEGGINING_DATA_STRING)
                    {
                        throw new FormatException();
                    }

                    // The time text from column 1 selects the module description. An unknown one
                    // is reported as NotSupportedException with a localized file-version message.
                    ModuleInfo moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical(timeInfo);
                    if (moduleInfo == null)
                    {
                        //'Wrong tsv version.

                        string s = string.Format(
                            Resources.VIEWER_MSG_ILLEGAL_FILE_VERSION, Resources.VIEWER_FILE_TYPE_LOGGING);
                        throw new NotSupportedException(s);
                    }

                    // 先頭行から各行の行番号を取得する(RDL, FX5CPU, ECBSはデバイスコメント行なし)
                    bool isNoDeviceCommentRow = moduleInfo.Type.Equals("RDL")
                        || moduleInfo.Type.Equals("FX5CPU")
                        || moduleInfo.Type.Equals("ECBS");
                    foreach (string column in splitted)
                    {
                        int columnIndex = lineNumber++;
                        if (column == string.Empty)
                        {
                            continue;
                        }

                        if (isNoDeviceCommentRow)
                        {
                            switch (columnIndex)
                            {
                                case 2:
                                    dataDeffinitionCode = int.Parse(column);
                                    break;
                                case 3:
                                    dataHeaderCode = int.Parse(column);
                                    break;
                                case 4:
                                    dataCode = int.Parse(column);
                                    break;
                                case 5:
                                    deviceIndexCode = int.Parse(column);
                                    break;
                            }
                        }
                        else
                        {
                            switch (columnIndex)
                            {
                                case 2:
                                    dataDeffinitionCode = int.Parse(column);
                                    break;
                                case 3:
                                    dataHeaderCode = int.Parse(column);
                                    break;
                                case 4:
                                    deviceCommentCode = int.Parse(column);
                                    break;
                                case 5:
                                    dataCode = int.Parse(column);
                                    break;
                                case 6:
                                    deviceIndexCode = int.Parse(column);
                                    break;
                            }
                        }
                    }

                    // The device comment and device index lines are optional. While they stay -1
                    // they never equal readline, which starts at 1.
                    if (dataDeffinitionCode == -1 || dataHeaderCode == -1 || dataCode == -1)
                    {
                        throw new FormatException("The lineNumber of the first line is not set.");
                    }

                    // 変数生成
                    ArrayList dataCols = new ArrayList();
                    // noneIndex is the running row number used as Index when the file has no INDEX
                    // column. ReadDataRow advances it once for each data row.
                    uint noneIndex = 1;
                    int[] iAditCol = new int[] { -1, -1, -1, -1, -1, -1 };  // Index, Trigger, Interval, ProgName, StepNumber, ProgNo  テキストファイルの何列目
                    ArrayList dateTimeFormatList = new ArrayList();
                    ArrayList dataFormatList = new ArrayList();
                    // ReadDataDefinionRow fills this with the ON text, the OFF text and the whole
                    // trigger text.
                    string[] strTrigger = new string[3];
                    ArrayList signals = null;
                    GroupSetting gs = null;
                    GraphPlotInfoBase plotInfoBase = null;
                    ArrayList graphPlotInfoArray = new ArrayList();

                    // Lines are dispatched by their number, and the data test comes first, so
                    // every line from dataCode onward is a data row. The definition line must come
                    // before the header line. The header must come before the comment and data
                    // lines, because those steps use signals, gs, dataCols and plotInfoBase built
                    // earlier.
                    while ((sLineData = sr.ReadLine()) != null)
                    {
                        // EndOfStream is true right after the last line is read. When the buffer
                        // had no trailing line break, that line is skipped rather than parsed.
                        if (sr.EndOfStream)
                        {
                            if (isReadLastLine)
                            {
                                break;
                            }
                        }

                        readline = readline + 1;
                        if (readline >= dataCode)
                        {
                            // データ行
                            GraphPlotInfo info1 = ReadDataRow(sLineData, plotInfoBase, gs, dateTimeFormatList, dataFormatList, dataCols, ref noneIndex, iAditCol, strTrigger);
                            // Data rows are kept in file order; separators are inserted after the
                            // loop.
                            graphPlotInfoArray.Add(info1);
                        }
                        else if (readline == deviceIndexCode) // 　　設定しているDEVICE INDEX行
                        {
                            // The device index line becomes the file title only for RCPU, RDL and
                            // FX5CPU. It must come before the header line, because the title is
                            // passed to ReadDataHeaderRow there.
                            if (moduleInfo.Type.Equals("RCPU"))
                            {
                                sFileTitle = sLineData;
                            }
                            else if (moduleInfo.Type.Equals("RDL"))
                            {
                                sFileTitle = sLineData;
                            }
                            else if (moduleInfo.Type.Equals("FX5CPU"))
                            {
                                sFileTitle = sLineData;
                            }
                        }
                        else if (readline == dataDeffinitionCode) // 設定しているDATA DEFINITION行
                        {
                            // Fills the format lists, dataCols and iAditCol in place, and returns
                            // one signal config for each typed column.
                            signals = ReadDataDefinionRow(sLineData, ref dateTimeFormatList, ref dataFormatList, ref dataCols, ref iAditCol, ref strTrigger);
                        }
                        else if (readline == dataHeaderCode) // 設定しているDATA HEADER行
                        {
                            gs = ReadDataHeaderRow(sLineData, ref signals, dataCols, moduleInfo, strTrigger, sFileTitle);

                            // The base setting is applied to a copy. The copy is written back only
                            // on SUCCESS, so a failed apply leaves the settings read from the file
                            // unchanged.
                            if (isApplyBaseSetting)
                            {
                                GroupSetting baseGs = GroupSettingFactory.CreateInstance(new ArrayList());
                                baseGs.Copy(gs);
                                BaseSettingControll.RESULT result = BaseSettingControll.Apply(baseGs);
                                if (result == BaseSettingControll.RESULT.SUCCESS)
                                {
                                    gs.Copy(baseGs);
                                }
                            }

                            // DATA行は、上記で生成した変数gsの設定を基にGraphPlotInfoBaseを生成する
                            DATA_TYPE[] dataTypes = new DATA_TYPE[gs.AllSignalCount];
                            // One data type is taken per signal, in AllSignals order, so the plot
                            // base knows how to store each value column.
                            for (int j = 0; j < gs.AllSignalCount; j++)
                            {
                                SignalSetting signal = gs.AllSignals[j] as SignalSetting;
                                dataTypes[j] = signal.Config.DataType;
                            }

                            plotInfoBase = new GraphPlotInfoBase(gs.AllSignalCount, gs.ShowSignalCount, dataTypes);

                            // 日付時刻フォーマットの確認
                            List<string> formats = new List<string>();
                            // The date/time formats are joined with tabs for fileToObjectInfo; for
                            // example, formats A and B give "A\tB".
                            fileToObjectInfo.DateTimeFormat = string.Empty;
                            if (dateTimeFormatList.Count > 0)
                            {
                                foreach (string format in dateTimeFormatList)
                                {
                                    formats.Add(format);
                                    if (!string.IsNullOrEmpty(fileToObjectInfo.DateTimeFormat))
                                    {
                                        fileToObjectInfo.DateTimeFormat += '\t';
                                    }

                                    fileToObjectInfo.DateTimeFormat += format;
                                }

                                // When the formats fail validation, the list is set to null so
                                // ReadDataRow skips date parsing for every row.
                                // InsufficientDateTimeFormat is recorded only if no earlier result
                                // exists.
                                if (!IsValidDateTimeFormat(formats.ToArray()))
                                {
                                    dateTimeFormatList = null;
                                    if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                                    {
                                        fileToObjectInfo.Result = ObjectInfo.ResultKind.InsufficientDateTimeFormat;
                                    }
                                }
                            }
                        }
                        else if (readline == deviceCommentCode)  //   設定しているDEVICE COMMENT行と同じ場合
                        {
                            // デバイスコメント行
                            ReadDeviceCommentRow(sLineData, gs, dataCols);
                        }
                    }

                    // Walks each pair of neighbouring rows and inserts a separator wherever the
                    // index sequence breaks. After an insertion, k moves past the separator, so
                    // the next pass compares the current row with the one after it. For example,
                    // indexes 5, 6, 9 get a separator between 6 and 9. Once prev reaches
                    // LOGGING_INDEX_MAX, a following 0 counts as a wrap and gets no separator,
                    // while any other value gets one.
                    for (int k = 1; k < graphPlotInfoArray.Count; k++)
                    {
                        GraphPlotInfo prev = graphPlotInfoArray[k - 1] as GraphPlotInfo;
                        GraphPlotInfo curr = graphPlotInfoArray[k] as GraphPlotInfo;
                        
                        #region not Id Sweep

                        // Logging系
                        if (prev.Index >= Definition.LOGGING_INDEX_MAX)
                        {
                            if (curr.Index != 0 && curr.PlotKind != PLOT_KIND.SEPARATOR)
                            {
                                // SEPERATORがない非Id Sweepの上位桁カウントアップ時は挿入
                                GraphPlotInfo seperator = new GraphPlotInfo(plotInfoBase);
                                seperator.PlotKind = PLOT_KIND.SEPARATOR;
                                graphPlotInfoArray.Insert(k, seperator);
                                k = k + 1;
                            }
                        }
                        else if (curr.Index != prev.Index + 1 && curr.PlotKind != PLOT_KIND.SEPARATOR)
                        {
                            // SEPERATORがない非Id Sweepかつ数値が連続していない場合は挿入
                            GraphPlotInfo seperator = new GraphPlotInfo(plotInfoBase);
                            seperator.PlotKind = PLOT_KIND.SEPARATOR;
                            graphPlotInfoArray.Insert(k, seperator);
                            k = k + 1;
                        }

                        #endregion
                    }

                    // The manager is sized to the final row count, separators included. It uses
                    // the plot base and code page from the group setting, which exist only after a
                    // header line has been read.
                    GraphPlotInfoManager localGraphPlotInfoManager =
                        new GraphPlotInfoManager(400, graphPlotInfoArray.Count);
                    localGraphPlotInfoManager.PlotInfoBase = plotInfoBase;
                    localGraphPlotInfoManager.CurrentCodePage = gs.CurrentCodePage;

                    for (int plotInfoIndex = 0; plotInfoIndex < graphPlotInfoArray.Count; plotInfoIndex++)
                    {
                        localGraphPlotInfoManager.AddInfo(graphPlotInfoArray[plotInfoIndex] as GraphPlotInfo);
                    }

                    info = new GraphInfo
                    {
                        Setting = gs,
                        PlotInfo = localGraphPlotInfoManager
                    };
                }
            }

            // Success is set only when no reader flagged a date/time problem; otherwise the
            // earlier result is kept, and info is still returned.
            if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
            {
                fileToObjectInfo.Result = ObjectInfo.ResultKind.Success;
            }

            return info;
        }

        /// <summary>
        /// データ定義行の読み込み
        /// </summary>
        /// <param name="line">行</param>
        /// <param name="dateTimeFormatList">日付時刻定義リスト</param>
        /// <param name="dataFormatList">データ定義リスト</param>
        /// <param name="iAditCol">テキストファイルの何列目にあるかを格納</param>
        /// <param name="strTrigger"></param>
        /// <param name="dataCols">データ列</param>
        /// <returns>シグナル設定のリスト</returns>
        /// <remarks></remarks>
        protected override ArrayList ReadDataDefinionRow(string line, ref ArrayList dateTimeFormatList, ref ArrayList dataFormatList, ref ArrayList dataCols, ref int[] iAditCol, ref string[] strTrigger)
        {
            // TSVは、すべての列を対象とする
            ArrayList signals = new ArrayList();
            // Every column is examined, and its position i is recorded in dataCols or iAditCol so
            // that data rows can be split the same way.
            string[] splitted = line.Split('\t');
            for (int i = 0; i < splitted.Length; i++)
            {
                if (splitted[i].StartsWith("DATETIME"))
                {
                    // 日付(複数)
                    string datetimeFormat = string.Empty;
                    // The text after "DATETIME" and one more character, the opening bracket, is
                    // the first format piece. A format split by tabs continues over the following
                    // columns. It ends at a piece ending in ']' whose next column starts with a
                    // known keyword. For example, "DATETIME[A", "B]", "INDEX" adds "A" and "B" and
                    // leaves i on "B]", so the outer loop resumes at INDEX. ReadDataRow reads the
                    // date pieces from columns 0 onward, which matches this layout when DATETIME
                    // is the first column.
                    datetimeFormat = splitted[i].Substring("DATETIME".Length + 1);

                    for (; i < splitted.Length - 1; i++)
                    {
                        if (splitted[i + 1].StartsWith("INDEX")
                            || splitted[i + 1].StartsWith("BIT[")
                            || splitted[i + 1].StartsWith("SHORT[")
                            || splitted[i + 1].StartsWith("USHORT[")
                            || splitted[i + 1].StartsWith("LONG[")
                            || splitted[i + 1].StartsWith("ULONG[")
                            || splitted[i + 1].StartsWith("FLOAT[")
                            || splitted[i + 1].StartsWith("DOUBLE[")
                            || splitted[i + 1].StartsWith("BCD16[")
                            || splitted[i + 1].StartsWith("BCD32[")
                            || splitted[i + 1].StartsWith("STRING[")
                            || splitted[i + 1].StartsWith("RAW[")
                            || splitted[i + 1].StartsWith("TRIGGER[")
                            || splitted[i + 1].StartsWith("INTERVAL")
                            || splitted[i + 1].StartsWith("STEP NO.")
                            || splitted[i + 1].StartsWith("PROGRAM NAME")
                            || splitted[i + 1].StartsWith("PROGRAM NO.")
                            || splitted[i + 1].StartsWith("TIME"))
                        {
                            // The closing bracket is removed from the last piece before it is
                            // stored.
                            if (datetimeFormat[datetimeFormat.Length - 1] == ']')
                            {
                                dateTimeFormatList.Add(datetimeFormat.Substring(0, datetimeFormat.Length - 1));
                                break;
                            }
                        }

                        // A piece that is not the last is stored as it is, and the next column
                        // becomes the current piece.
                        dateTimeFormatList.Add(datetimeFormat);
                        datetimeFormat = splitted[i + 1];
                    }
                }
                else if (splitted[i] == "INDEX")
                {
                    // Index
                    iAditCol[0] = i;
                }
                else if(splitted[i].StartsWith("TRIGGER"))
                {
                    // Trigger,Trigger列はonStr,offStr,onoff型なのでデータ型変換なし。
                    iAditCol[1] = i;
                    // The trigger text lies between the first '[' and the last character. For
                    // example, "TRIGGER[ON;OFF]" has '[' at 7, so splitEnd starts at 8 with length
                    // 15 - 7 - 2 = 6, giving "ON;OFF".
                    int beginIndex = splitted[i].IndexOf('[');
                    string splitStart = splitted[i].Substring(0, beginIndex);          
                    string splitEnd = splitted[i].Substring(beginIndex + 1, splitted[i].Length - splitStart.Length - 2);
                   
                    string[] strSplit = splitEnd.Split(';');
                    // With no ';' the single text serves as both ON and OFF. The whole text is
                    // also kept so that ReadDataRow can detect ONOFF rows.
                    if (splitEnd == strSplit[0])
                    {
                        strTrigger[0] = strSplit[0];
                        strTrigger[1] = strSplit[0];
                    }
                    else
                    {
                        strTrigger[0] = strSplit[0];             //strSplit[0]は「ON」 　strSplit[1]は「OFF」
                        strTrigger[1] = strSplit[1];
                    }

                    strTrigger[2] = splitEnd;                   //  strTrigger[2]は「ON;OFF」
                }
                else if(splitted[i] == "INTERVAL")
                {
                    // Interval
                    iAditCol[2] = i;
                }
                else if (splitted[i] == "PROGRAM NO.")
                {
                    // ProgramNo
                    iAditCol[ProgNoCol] = i;
                }
                else if (splitted[i] == "PROGRAM NAME")
                {
                    // ProgramName
                    iAditCol[3] = i;
                }
                else if (splitted[i] == "STEP NO.")
                {
                    // StepNo
                    iAditCol[4] = i;
                }
                else
                {
                    string name = string.Empty;
                    string format = string.Empty;
                    // Other columns are read as TYPE[format], where format is the text between '['
                    // and the last character. For example, "STRING[32]" gives the name STRING and
                    // the format "32". A column without '[' uses its whole text as the name and an
                    // empty format.
                    int beginIndex = splitted[i].IndexOf('[');
                    if (beginIndex != -1)
                    {
                        name = splitted[i].Substring(0, beginIndex);
                        format = splitted[i].Substring(beginIndex + 1, splitted[i].Length - name.Length - 2);
                    }
                    else
                    {
                        name = splitted[i];
                    }

                    // Names not listed stay UNDEF, and the column is ignored with no signal made.
                    // STRING and RAW take their size from the format, so their format must be an
                    // integer.
                    DATA_TYPE dataType = DATA_TYPE.UNDEF;
                    int dataSize = 0;
                    switch (name)
                    {
                        case "BIT":
                            dataType = DATA_TYPE.BIT;
                            dataSize = 1;
                            break;
                        case "SHORT":
                            dataType = DATA_TYPE.SHORT;
                            dataSize = 2;
                            break;
                        case "USHORT":
                            dataType = DATA_TYPE.USHORT;
                            dataSize = 2;
                            break;
                        case "LONG":
                            dataType = DATA_TYPE.LONG;
                            dataSize = 4;
                            break;
                        case "ULONG":
                            dataType = DATA_TYPE.ULONG;
                            dataSize = 4;
                            break;
                        case "FLOAT":
                            dataType = DATA_TYPE.FLOAT;
                            dataSize = 4;
                            break;
                        case "DOUBLE":
                            dataType = DATA_TYPE.DOUBLE;
                            dataSize = 8;
                            break;
                        case "BCD16":
                            dataType = DATA_TYPE.BCD16;
                            dataSize = 2;
                            break;
                        case "BCD32":
                            dataType = DATA_TYPE.BCD32;
                            dataSize = 4;
                            break;
                        case "STRING":
                            dataType = DATA_TYPE.STRING;
                            dataSize = int.Parse(format);
                            break;
                        case "RAW":
                            dataType = DATA_TYPE.BINARY;
                            dataSize = int.Parse(format);
                            break;
                        case "TIME":
                            dataType = DATA_TYPE.TIME;
                            dataSize = 4;
                            break;
                    }

                    if (dataType != DATA_TYPE.UNDEF)
                    {
                        // The column index, its format and its signal config are added together.
                        // Entry j of dataCols, dataFormatList and the returned signals therefore
                        // describe the same column, and the header, comment and data readers rely
                        // on that pairing.
                        dataCols.Add(i);
                        dataFormatList.Add(format);
                        SignalConfig config = SignalConfigFactory.CreateInstance();
                        config.DataType = dataType;
                        config.DataSize = dataSize;

                        LoggingDataConfig loggingConfig = config as LoggingDataConfig;
                        if (loggingConfig != null && dataType == DATA_TYPE.BIT)
                        {
                            // A BIT format holds the ON and OFF texts separated by ';'; for
                            // example, "A;B" stores A and B as UTF-16LE bytes.
                            string[] bitoo = format.Split(';');
                            loggingConfig.RawBitOnStr = this.enc.GetBytes(bitoo[0]);
                            loggingConfig.RawBitOffStr = this.enc.GetBytes(bitoo[1]);
                        }

                        signals.Add(config);
                    }
                }
            }
            
            return signals;
        }

        /// <summary>
        /// データヘッダ行の読み込み
        /// </summary>
        /// <param name="line">行</param>
        /// <param name="signals">シグナル設定リスト</param>
        /// <param name="info">モジュール情報</param>
        /// <param name="strTrigger">TriggerのOnStrとOffStr</param>
        /// <param name="sFileTitle"></param>
        /// <param name="dataCols">データ列</param>
        /// <returns>グループ設定</returns>
        /// <remarks></remarks>
        protected override GroupSetting ReadDataHeaderRow(
            string line, 
            ref ArrayList signals,
            ArrayList dataCols,
            ModuleInfo info, 
            string[] strTrigger, string sFileTitle)
        {
            // A module description is required, because its Type decides whether the file title is
            // stored.
            if (info == null)
            {
                throw new FormatException();
            }

            // The code page of the UTF-16LE reader is recorded both in the group setting and in
            // the logging config.
            int codepage = this.enc.CodePage;

            string[] splitted = line.Split('\t');
            GroupSetting gs = GroupSettingFactory.CreateInstance(signals);
            gs.IsApplyUTF16LE = true;
            gs.CurrentCodePage = codepage;

            // Signal j is named from the header cell at dataCols[j] and numbered j + 1. For
            // example, with data columns 3 and 5, the first signal takes cell 3 and gets No 1.
            for (int j = 0; j < dataCols.Count; j++)
            {
                LoggingDataSetting currSetting = gs.AllSignals[j] as LoggingDataSetting;
                if (currSetting != null && currSetting.Config != null)
                {
                    currSetting.Config.No = j + 1;
                    currSetting.Config.Name = splitted[(int)dataCols[j]];
                }
            }

            LoggingConfig config = gs.Config as LoggingConfig;
            if (config != null)
            {
                // モジュール情報の設定
                config.ModuleInfo = info;

                // フォーマットの設定
                config.FormatType = FormatType.Tsv;

                // Triggerの設定
                config.TriggerOnStr = strTrigger[0];
                config.TriggerOffStr = strTrigger[1];
                // The file title from the device index line is kept only for these module types;
                // for others FileTitle is not set here.
                if (config.ModuleInfo.Type.Equals("RCPU"))
                {
                    config.FileTitle = sFileTitle;
                }
                else if (config.ModuleInfo.Type.Equals("RDL"))
                {
                    config.FileTitle = sFileTitle;
                }
                else if (config.ModuleInfo.Type.Equals("FX5CPU"))
                {
                    config.FileTitle = sFileTitle;
                }

                config.ReadCodePage = codepage;
            }

            // Visible signals are recounted before the check. A file with no visible signal is
            // refused with a localized ApplicationException.
            gs.UpdateShowSignals();

            // 表示データ数のチェック
            if (gs.ShowSignalCount < 1)
            {
                string err = Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND;
                throw new ApplicationException(err);
            }
            return gs;
        }

        /// <summary>
        /// データ行の読み込み
        /// </summary>
        /// <param name="line">行データ</param>
        /// <param name="plotInfoBase">描画情報ベース</param>
        /// <param name="gs">グループ設定</param>
        /// <param name="dateTimeFormatList">日付時刻定義リスト</param>
        /// <param name="dataFormatList">データ定義リスト</param>
        /// <param name="dataCols">データ列</param>
        /// <param name="noneIndex">解析順序でIndexナシのときに使用している数値</param>
        /// <param name="iAditCol">テキストファイルの何列目にあるかを格納</param>
        /// <param name="strTrigger"></param>
        /// <returns>グラフ描画情報</returns>
        /// <remarks></remarks>
        protected override GraphPlotInfo ReadDataRow(string line, GraphPlotInfoBase plotInfoBase, GroupSetting gs, ArrayList dateTimeFormatList, ArrayList dataFormatList, ArrayList dataCols, ref uint noneIndex, int[] iAditCol, string[] strTrigger)
        {
            //strLine(datetime, data)
            string[] splitted = line.Split('\t');

            // Each row starts as a plot whose date/time is not valid until parsing succeeds.
            GraphPlotInfo info = new GraphPlotInfo(plotInfoBase);
            info.IsValidDateTime = false;

            //Datetime
            if (dateTimeFormatList != null && 0 < dateTimeFormatList.Count)
            {
                try
                {
                    // The first N cells of the row are the date/time pieces, where N is the number
                    // of formats. ConvertStringToDateTime combines them, and a MinValue result
                    // leaves IsValidDateTime false.
                    string[] datetimeFormat = new string[dateTimeFormatList.Count];
                    string[] stringDateTime = new string[dateTimeFormatList.Count];
                    for (int i = 0; i < dateTimeFormatList.Count; i++)
                    {
                        datetimeFormat[i] = dateTimeFormatList[i].ToString();
                        stringDateTime[i] = splitted[i];
                    }

                    DateTime dt = ConvertStringToDateTime(datetimeFormat, stringDateTime);
                    info.DateTime = dt;
                    if (dt != DateTime.MinValue)
                    {
                        info.IsValidDateTime = true;
                    }
                }
                catch
                {
                    // Any failure here, including a row too short for the pieces, sets the row's
                    // time to MinValue. ContainInvalidDateTime is recorded only if no earlier
                    // result exists, and the row is still kept.
                    if (this.fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                    {
                        this.fileToObjectInfo.Result = ObjectInfo.ResultKind.ContainInvalidDateTime;
                    }

                    info.DateTime = DateTime.MinValue;
                }
            }

            // An empty interval cell is skipped. Values from 0 to 100000000000 become Cycle. -1 is
            // accepted but leaves Cycle unset. Any other number, or non-numeric text, throws
            // FormatException.
            if (iAditCol[2] > -1 && !string.IsNullOrEmpty(splitted[iAditCol[2]]))
            {
                long tmpLng;
                if (long.TryParse(splitted[iAditCol[2]], out tmpLng))
                {
                    if ((100000000000 >= tmpLng) && (0 <= tmpLng))
                    {
                        info.Cycle = tmpLng;
                    }
                    else if (-1 != tmpLng)
                    {
                        throw new System.FormatException("Cycle value is illegal.");
                    }
                }
                else
                {
                    throw new System.FormatException("Cycle value is illegal.");
                }
            }

            if (iAditCol[5] > -1)
            {
                uint tmpInt;
                // A program number that does not parse as uint, such as "-1" or blank text,
                // becomes null.
                if (uint.TryParse(splitted[iAditCol[5]], out tmpInt))
                {
                    info.ProgNo = (int)tmpInt;
                }
                else
                {
                    info.ProgNo = null;
                }
            }

            if (iAditCol[3] > -1)
            {
                try
                {
                    // Program names of up to 60 characters are stored as UTF-16LE bytes. Longer
                    // names, and any other failure inside the try such as a missing cell, come out
                    // as FormatException.
                    if ((60 >= splitted[iAditCol[3]].Length))
                    {
                        info.ProgRawName = enc.GetBytes(splitted[iAditCol[3]]);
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

            if (iAditCol[4] > -1)
            {
                // Step numbers longer than 7 characters throw. Shorter ones that do not parse as
                // uint leave StepNumber unset.
                if ((7 >= splitted[iAditCol[4]].Length))
                {
                    uint tmpInt;
                    if (uint.TryParse(splitted[iAditCol[4]], out tmpInt))
                    {
                        info.StepNumber = tmpInt;
                    }
                }
                else
                {
                    throw new FormatException("StepNumber value is illegal.");
                }
            }

            // Without an INDEX column the row takes the running counter. noneIndex advances for
            // every row either way, so rows without INDEX count up by one from the value ToObject
            // passes in, starting at 1.
            info.Index = noneIndex;
            if (iAditCol[0] > -1)
            {
                try
                {
                    info.Index = uint.Parse(splitted[iAditCol[0]]);
                }
                catch
                {
                    throw new FormatException("Index value is illegal.");
                }
            }
            noneIndex = noneIndex + 1;

            info.PlotKind = PLOT_KIND.NORMAL;

            if (dataCols.Count > 0)
            {
                for (int i = 0; i < dataCols.Count; i++)
                {
                    // Signal i is read from cell dataCols[i] with format i, using the data type
                    // set in the definition row. The status returned with the value is stored
                    // beside it.
                    SignalSetting sigSetting = (SignalSetting)gs.AllSignals[i];

                    DATA_STATUS stat;
                    //Data
                    object data = this.ConvertStringToValue(sigSetting.Config.DataType, splitted[(int)dataCols[i]], (string)dataFormatList[i], out stat);

                    info.Add(i, data, stat);
                }
            }

            // Trigger
            info.TriggerCondition = TRIGGER_CONDITION.NONE;
            // The cell is compared with the ON text, then the OFF text, then the full trigger
            // text. When ON and OFF are the same text, the ON check wins. A row shorter than the
            // trigger column keeps NONE.
            if (iAditCol[1] > -1 && splitted.Length > iAditCol[1])
            {
                if (strTrigger[0] == splitted[iAditCol[1]])
                {
                    info.TriggerCondition = TRIGGER_CONDITION.ON;
                }
                else if (strTrigger[1] == splitted[iAditCol[1]])
                {
                    info.TriggerCondition = TRIGGER_CONDITION.OFF;
                }
                else if (strTrigger[2] == splitted[iAditCol[1]])
                {
                    info.TriggerCondition = TRIGGER_CONDITION.ONOFF;
                }
            }

            return info;
        }

        /// <summary>
        /// デバイスコメント行の読み込み
        /// </summary>
        /// <param name="line">読み込んだ行データ</param>
        /// <param name="gs">グループ設定</param>
        /// <param name="dataCols"></param>
        /// <remarks></remarks>
        protected void ReadDeviceCommentRow(string line, GroupSetting gs, ArrayList dataCols)
        {
            // Needs the group setting built from the header line. Each data column's non-empty
            // cell becomes that signal's comment, stored as UTF-16LE bytes with comment output
            // switched on. Empty cells leave the signal as it was.
            string[] splitted = line.Split('\t');
            for (int i = 0; i < dataCols.Count; i++)
            {
                LoggingDataSetting currSetting = gs.AllSignals[i] as LoggingDataSetting;
                if (currSetting != null)
                {
                    // Comment cells are taken from the same dataCols positions that gave the names
                    // and values.
                    string comment = splitted[(int)dataCols[i]];
                    if (!string.IsNullOrEmpty(comment))
                    {
                        currSetting.Config.IsOutputComment = true;
                        currSetting.Config.RawComment = this.enc.GetBytes(comment);
                    }
                }
            }
        }
    }
}
