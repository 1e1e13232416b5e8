/*
 * Parses tab-separated, UTF-16LE historical event files into a HistoricalEventArgs that holds the
 * module info, the detected code page, an optional comment and one DataColumnInfo per data row.
 * IsMatch checks only the file ID and version in the first record. ToObject passes
 * NotSupportedException through unchanged and turns every other failure into FormatException. In
 * the first record, the third to sixth fields give the line numbers of a date-format line, a
 * column-header line, the first data line and a comment line, and the parse loop handles each
 * later line according to which of these numbers it equals. Progress and date problems are
 * recorded in fileToObjectInfo.Result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using Microsoft.VisualBasic.FileIO;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class TsvFileAccessor : AbsFileAccessor
    {
        /// <summary>
        /// The tab is used as the parser delimiter and also to split and rejoin lines in
        /// GetFieldInfo, so a format line must use the same separator.
        /// </summary>
        private static readonly string separator = "\t";
        public TsvFileAccessor()
        {
        }

        /// <summary>
        /// テキストフィールドパーサーを作成
        /// </summary>
        /// <param name="data">UTF-16LE</param>
        private TextFieldParser GetTextFieldPaser(byte[] data)
        {
            // The parser always decodes the bytes as UTF-16LE; the code page detected in
            // ToObjectWrapped is only reported in args, not used here.
            MemoryStream stream = new MemoryStream(data);
            Encoding encoding = Encoding.Unicode;
            TextFieldParser parser = new TextFieldParser(stream, encoding);
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(separator);

            // 引用符で囲まれたフィールドとして扱わない
            parser.HasFieldsEnclosedInQuotes = false;

            // 空白をトリムしない
            parser.TrimWhiteSpace = false;
            return parser;
        }

        /// <summary>
        /// 指定したデータがTSVであるか
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool IsMatch(byte[] data)
        {
            // Any exception yields false, for example when the data is empty (ReadFields returns
            // null) or the first record has only one field.
            bool ret = false;
            try
            {
                TextFieldParser parser = GetTextFieldPaser(data);
                string[] rec = parser.ReadFields();
                if (rec[0].Equals(Definition.UnicodeTargetFileID)
                    && rec[1].Equals(Definition.UnicodeTargetFileVers_RDL))
                {
                    ret = true;
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Splits a tab-joined line, treats the last five fields as number, event, status, comment
        /// and values, and rejoins everything before them with tabs as the date-time pattern. For
        /// example, with seven fields such as "yyyy/MM/dd", "HH:mm:ss" and five more, the pattern
        /// is "yyyy/MM/dd\tHH:mm:ss" spanning 2 fields, and the number field is at index 2. A line
        /// with fewer than six fields gives null.
        /// </summary>
        private FieldInfo[] GetFieldInfo(string analyzeLine)
        {

            List<FieldInfo> infoList = new List<FieldInfo>();

            string[] analyze = analyzeLine.Split(separator.ToCharArray());
            if (analyze.Length < 6)
            {
                return null;
            }
            
            int index = 0;

            //日時
            string analyzePoint = string.Empty;
            // With exactly six fields, this leaves one field for the date-time pattern.
            int analyzeCnt = analyze.Length - 5;
            for (index = 0; index < analyzeCnt; index++)
            {
                if (analyzePoint != string.Empty)
                {
                    analyzePoint += separator;
                }
                analyzePoint += analyze[index];
            }
            FieldInfo infoFileDicision = new FieldInfo(0, analyzePoint, analyze.Length - 5, separator);
            infoList.Add(infoFileDicision);

            //通し番号
            string analyzeNum = analyze[index];
            // The post-increment passes the current position and then advances it, so the five
            // fixed fields get consecutive indexes after the date fields.
            FieldInfo infoNum = new FieldInfo(
                index++,
                analyzeNum,
                1,
                separator);
            infoList.Add(infoNum);

            //イベント名
            string analyzeEvent = analyze[index];
            FieldInfo infoEvent = new FieldInfo(
                index++,
                analyzeEvent,
                1,
                separator);
            infoList.Add(infoEvent);

            //状態
            string analyzeStatus = analyze[index];
            FieldInfo infoStatus = new FieldInfo(
                index++,
                analyzeStatus,
                1,
                separator);
            infoList.Add(infoStatus);

            //コメント
            string analyzeComment = analyze[index];
            FieldInfo infoComment = new FieldInfo(
                index++,
                analyzeComment,
                1,
                separator);
            infoList.Add(infoComment);

            //実測値
            string analyzeData = analyze[index];
            FieldInfo infoData = new FieldInfo(
                index++,
                analyzeData,
                1,
                separator);
            infoList.Add(infoData);

            return infoList.ToArray();
        }

        /// <summary>
        /// バイナリからオブジェクトへの変換
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override object ToObject(byte[] data)
        {
            object ret = null;
            try
            {
                ret = ToObjectWrapped(data);
            }
            catch (NotSupportedException notSupport)
            {
                // This keeps an unsupported version distinguishable from a malformed file; all
                // other errors keep only their message inside a FormatException.
                throw notSupport;
            }
            catch (Exception e)
            {
                throw new FormatException(e.Message);
            }

            return ret;
        }

        private object ToObjectWrapped(byte[] data)
        {
            // The field is replaced on every call, and Result starts as Unknown so that later
            // steps can record a problem before the final Success check.
            this.fileToObjectInfo = new ObjectInfo(Common.Define.FormatType.Tsv);
            fileToObjectInfo.Result = ObjectInfo.ResultKind.Unknown;
            HistoricalEventArgs args = new HistoricalEventArgs();
            args.Type = Definition.FormatType.Tsv;

            //エンコーディング取得(先頭64[KByte]から取得する)
            int execSize = data.Length;
            // Encoding detection looks at no more than 64 KiB, extended to the end of the line
            // that crosses that limit. If the first '\n' at or after offset 65536 is at position
            // p, execSize becomes p+1, or p+2 when a CR (13) follows it. With no newline, the
            // whole data is used.
            const int execMaxAnalizeSize = 1024 * 64;
            if (execSize > execMaxAnalizeSize)
            {
                execSize = execMaxAnalizeSize;
                for (; execSize < data.Length; execSize++)
                {
                    //改行があるか
                    if (data[execSize] == '\n')
                    {
                        execSize++;
                        //INDEER-NからINDEERに直った時、10 13 10と並んだままになるケースをBASEのBOM判定処理に指摘されて発覚した
                        //未知の不具合はまだありそうだが、今のところ10,13,10と並んでも問題はない。
                        if (execSize >= data.Length || data[execSize] != 13)
                        {
                            break;
                        }
                        execSize++;
                        break;
                    }
                }
            }
            // DetectEncoding takes an sbyte array, so the prefix is copied; only its CodePage is
            // kept.
            sbyte[] execData = new sbyte[execSize];
            Buffer.BlockCopy(data, 0, execData, 0, execSize);
            int codePage = Common.EncodingUtil.DetectEncoding(execData).CodePage;
            execData = null;
            args.DetectCodePage = codePage;
            

            TextFieldParser parser = GetTextFieldPaser(data);
            FieldInfo[] infos = null;
            string strFileKindKeyWord = string.Empty;
            string strRDLVersion = string.Empty;
            long firstLineFormat = 0;
            long lineBeforeDataHeader = 0;
            long skipLine = 0;
            long fileCommentIndex = 0;
            bool isDateTimeFormatFine = true;
            // An empty value in fields 2 to 5 means 0. A record with fewer than five fields or a
            // non-numeric value throws here, and ToObject turns that into FormatException. The
            // sixth field, the comment line, is optional.
            if (!parser.EndOfData)
            {
                string[] rec = parser.ReadFields();
                strFileKindKeyWord = rec[0];
                strRDLVersion = rec[1];
                lineBeforeDataHeader = (string.IsNullOrEmpty(rec[2])) ? 0 : Convert.ToInt64(rec[2]);
                skipLine = (string.IsNullOrEmpty(rec[3])) ? 0 : Convert.ToInt64(rec[3]);
                firstLineFormat = (string.IsNullOrEmpty(rec[4])) ? 0 : Convert.ToInt64(rec[4]);
                if (rec.Length >= 6)
                {
                    fileCommentIndex = (string.IsNullOrEmpty(rec[5])) ? 0 : Convert.ToInt64(rec[5]);
                }
            }

            // Empty data leaves the keyword empty and ends up here as FormatException.
            if (!strFileKindKeyWord.Equals(Definition.UnicodeTargetFileID))
            {
                throw new FormatException();
            }
            if (!strRDLVersion.Equals(Definition.UnicodeTargetFileVers_RDL))
            {
                throw new NotSupportedException(
                    Resources.MessageThisComesFromFuture);
            }
            // Module info is looked up by the version string; an unknown version is reported as
            // unsupported.
            ModuleInfo info = ModuleInfoManagement.GetModuleInfoHistorical(strRDLVersion);
            if (info == null)
            {
                throw new NotSupportedException();
            }
            args.Module = info;

            // The first data line must come after the header line; for example, skipLine 3 with
            // firstLineFormat 3 throws, and ToObject reports it as FormatException.
            if (firstLineFormat <= skipLine || firstLineFormat < skipLine)
            {
                throw new ArgumentOutOfRangeException();
            }

            //dateTimeFormatの取得
            if (lineBeforeDataHeader == 0)
            {
                // A date-format line number of 0 means the built-in default format line is used;
                // otherwise infos stays null until that line is read in the loop.
                infos = GetFieldInfo(Definition.DefualtLineDataFormat);
                fileToObjectInfo.DateTimeFormat = infos[0].DataPattern;
            }

            //項目名
            if (skipLine == 0 && infos != null)
            {
                string[] def = Definition.DefaultDataHeader;
                for (int i = 0; i < infos.Length; i++)
                {
                    // The default header names are indexed by field position, so DefaultDataHeader
                    // needs an entry for every FieldIndex of the default format.
                    infos[i].FieldType = def[infos[i].FieldIndex];
                }
            }

            //解析
            while (!parser.EndOfData)
            {
                long currentLine = parser.LineNumber;
                string[] rec = parser.ReadFields();

                //ファイル種別を持つ行のDateTimeFormatで解析処理を作り直す
                if (currentLine == lineBeforeDataHeader)
                {
                    // Fields are rejoined with tabs so that GetFieldInfo can split them again into
                    // date and fixed columns.
                    String delimiter = "";
                    String joinedLine = "";
                    foreach(string val in rec){
                        joinedLine += delimiter;
                        joinedLine += val;
                        delimiter = separator;
                    }
                    infos = GetFieldInfo(joinedLine);
                    if (skipLine == 0)
                    {
                        // Names come from the default header by the default format's field
                        // positions, which assumes the file's format line has the same field
                        // layout.
                        FieldInfo[] defInfos = GetFieldInfo(Definition.DefualtLineDataFormat);
                        string[] def = Definition.DefaultDataHeader;
                        for (int i = 0; i < infos.Length; i++)
                        {
                            infos[i].FieldType = def[defInfos[i].FieldIndex];
                        }
                    }
                    fileToObjectInfo.DateTimeFormat = infos[0].DataPattern;
                    isDateTimeFormatFine = DateFormatConveter.IsValidDateTimeFormat(infos[0].DataPattern);
                    // An invalid pattern is recorded only while Result is still Unknown, and
                    // isDateTimeFormatFine then makes data rows skip time parsing.
                    if (!isDateTimeFormatFine
                        && fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                    {
                        fileToObjectInfo.Result = ObjectInfo.ResultKind.InsufficientDateTimeFormat;
                    }
                }
                else if (currentLine == skipLine)
                {
                    for (int i = 0; i < infos.Length; i++)
                    {
                        // The header cell at each field's index becomes its type name, and that
                        // name chooses the branch used for data rows below.
                        infos[i].FieldType = rec[infos[i].FieldIndex];
                    }
                }
                else if (currentLine >= firstLineFormat)
                {
                    DataColumnInfo columnInfo = new DataColumnInfo();
                    for (int i = 0; i < infos.Length; i++)
                    {
                        if (infos[i].FieldType.Equals("NUMBER"))
                        {
                            // For example, "7" becomes "007" and "1234" stays "1234"; text that
                            // does not fit in Int16 throws and ends as FormatException.
                            columnInfo.DataColumnEventNum
                                = string.Format("{0:000}", Convert.ToInt16(infos[i].ToString(rec)));

                        }
                        else if (infos[i].FieldType.Equals("EVENT"))
                        {
                            columnInfo.DataColumnEventName = Encoding.Unicode.GetBytes( infos[i].ToString(rec) );
                        }
                        else if (infos[i].FieldType.Equals("STATUS"))
                        {
                            columnInfo.DataColumnStaus = infos[i].ToString(rec);
                        }
                        else if (infos[i].FieldType.Equals("COMMENT"))
                        {
                            columnInfo.DataColumnComment = Encoding.Unicode.GetBytes(infos[i].ToString(rec));
                        }
                        else if (infos[i].FieldType.Equals("VALUES"))
                        {
                            columnInfo.DataColumnReadData = Encoding.Unicode.GetBytes( infos[i].ToString(rec) );
                        }
                        else
                        {
                            // Any field type other than the five names is parsed as the log time.
                            // A parse failure sets ContainInvalidDateTime, overwriting any earlier
                            // result, and the row is still added without a time.
                            try
                            {
                                if (isDateTimeFormatFine)
                                {
                                    columnInfo.DataColumnLogTime = infos[i].ToDateTime(rec);
                                }
                            }
                            catch
                            {
                                fileToObjectInfo.Result = ObjectInfo.ResultKind.ContainInvalidDateTime;
                            }
                        }
                    }
                    args.Data.Add(columnInfo);
                }
                else if (currentLine == fileCommentIndex)
                {
                    string delimiter = "";
                    string joinedLine = "";
                    foreach (string val in rec)
                    {
                        joinedLine += delimiter;
                        joinedLine += val;
                        delimiter = separator;
                    }
                    // The comment line is stored as its fields rejoined with tabs.
                    args.Comment = joinedLine;
                }
            }

            if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
            {
                // Success is set only when no step recorded a problem.
                fileToObjectInfo.Result = ObjectInfo.ResultKind.Success;
            }
            return args;
        }

        public override AbsMonitorWindow CreateWindow(HistoricalWindowArgs createArgs, object usersObject)
        {
            HistoricalEventWindow ret = null;
            // A window is created only when the user object is a HistoricalEventArgs; otherwise,
            // or when the base window is not a HistoricalEventWindow, null is returned.
            HistoricalEventArgs _args = usersObject as HistoricalEventArgs;
            if (_args != null)
            {
                ret = base.CreateWindow(createArgs, usersObject) as HistoricalEventWindow;
            }
            return ret;
        }
    }
}
