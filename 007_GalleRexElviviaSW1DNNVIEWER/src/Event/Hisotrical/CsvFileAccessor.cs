/*
 * Recognizes a comma-separated event log and converts it into a HistoricalEventArgs holding one
 * entry per data row. IsMatch checks the first row for the file ID and one of three accepted
 * versions. It also records whether the bytes begin with a UTF-8 BOM followed by "[EVENT]";
 * ToObject depends on that flag, so IsMatch must run first on the same instance and data. The
 * conversion reads line numbers from the header row and builds column layouts with GetFieldInfo
 * and FieldInfo. It then decodes rows and records the outcome in fileToObjectInfo, which is
 * rebuilt on each call.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.FileIO;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class CsvFileAccessor : AbsFileAccessor
    {
        /// <summary>
        /// Set only by IsMatch. When true, GetTextFildPaser strips the BOM and ToObjectWrapped
        /// skips code-page detection.
        /// </summary>
        private bool isUTF8;

        public CsvFileAccessor()
        {
        }

        /// <summary>
        /// Splits on plain commas with no quote handling and no trimming, so cells keep their
        /// quotes and spaces. Text is always decoded with the external encoding, whatever code page
        /// is detected later.
        /// </summary>
        private TextFieldParser GetTextFildPaser(byte[] data)
        {
            // ファイルの先頭がUTF-8 BOM付きの場合はBOMを取り除く
            if (isUTF8)
            {
                // The BOM is removed only when at least 4 bytes exist; for example, 100 bytes
                // become 97. IsMatch clears the flag before calling here, so during matching the
                // BOM is kept.
                var bak = (byte[])data.Clone();
                if (4 <= bak.Length)
                {
                    data = new byte[bak.Length - 3];
                    Buffer.BlockCopy(bak, 3, data, 0, bak.Length - 3);
                }
            }

            // TextFieldParserのEOF動作を変えるため(64KB単位の行を作らない)
            var con = new MemoryStream(data);

            var encoding = Encoding.GetEncoding(Elvivia.SW1DNN_VIEWER.Common.Define.externalEncoding);
            TextFieldParser parser = new TextFieldParser(con, encoding);
            parser.TextFieldType = FieldType.Delimited;
            parser.SetDelimiters(",");
            parser.HasFieldsEnclosedInQuotes = false;
            parser.TrimWhiteSpace = false;

            return parser;
        }

        /// <summary>
        /// 自身がファイルの内容を解釈して操作できるかどうかの判定を行う
        /// </summary>
        /// <param name="data">入力ファイル</param>
        /// <returns>判定結果</returns>
        public override bool IsMatch(byte[] data)
        {
            string[] splited;
            string id = Definition.CsvTargetFileID;
            string moduleVers = Definition.CsvTargetFileVers.ToString();
            string moduleVers_nz = Definition.CsvTargetFileVers_nz;
            bool ret = false;

            isUTF8 = false;

            try
            {
                TextFieldParser parser = GetTextFildPaser(data);

                // On empty data ReadFields returns null; the indexing below then throws and the
                // catch yields false.
                splited = parser.ReadFields();

                // ヘッダーがあるか確認
                // この中でスプレッドシートのUTF-8 BOMについても判定する
                if (data.Length >= 10 &&
                    data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF &&
                    data[3] == '[' && data[4] == 'E' && data[5] == 'V' &&
                    data[6] == 'E' && data[7] == 'N' && data[8] == 'T' && data[9] == ']')
                {
                    isUTF8 = true;
                }

                // Field 0 must equal the ID, and field 1 must be the version number or its _nz
                // form. A row with fewer than two cells throws and gives false.
                if (id.Equals(splited[0]))
                {
                    if (moduleVers.Equals(splited[1]) || moduleVers_nz.Equals(splited[1]))
                    {
                        ret = true;
                    }
                }

                //シーケンサDATALINELOGGのデータファイルのチェック
                //バージョン情報無としているので、対応バージョンはすべて処理する
                if (id.Equals(splited[0])) 
                {
                    if (Definition.CsvTargetFileVers_RDL.Equals(splited[1]))
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// カンマ分割する形式指定文字列の中にカンマ分割対象がいくつあるかを求める
        /// </summary>
        /// <param name="fieldFormat"></param>
        /// <returns></returns>
        private int CountCannma(string fieldFormat)
        {
            // Counts commas in the first bracketed group only. For example, "X[a,b],Y[c,d]" gives
            // 1, and a format without brackets gives 0.
            int count = 0;
            var regex = new Regex(@"\[[^]]+\]");
            Match match = regex.Match(fieldFormat);
            if (match.Success)
            {
                var numRegex = new Regex(",");
                for (Match numMatch = numRegex.Match(match.Value); numMatch.Success; numMatch = numMatch.NextMatch())
                {
                    ++count;
                }
            }
            return count;
        }
        /// <summary>
        /// 解析行から項目情報を取得する
        /// </summary>
        /// <param name="analyzeLine"></param>
        /// <returns></returns>
        private FieldInfo[] GetFieldInfo(string analyzeLine)
        {
            // All parts except the last five are rejoined into one format starting at column 0 and
            // spanning Length - 5 columns, so a pattern containing commas stays whole. Each of the
            // last five parts becomes a one-column field. For example, 8 parts give a first field
            // over columns 0-2 and single fields at columns 3 to 7.
            List<FieldInfo> fieldInfoList = new List<FieldInfo>();
            
            // カンマ区切りで分割
            string[] splitedLine = analyzeLine.Split(',');
            // With fewer than six parts the layout cannot be filled; callers index the null result
            // and throw.
            if (splitedLine.Length < 6)
            {
                // 項目数不足の場合は無効形式。
                return null;
            }

            int counter = 0;
            string fieldFormat = string.Empty;
            int fieldRequestedSize = splitedLine.Length - 5;
            for (; counter < fieldRequestedSize; ++counter)
            {
                if (fieldFormat != string.Empty)
                {
                    fieldFormat += ",";
                }
                fieldFormat += splitedLine[counter];
            }

            FieldInfo columnFieldLine = new FieldInfo(0, fieldFormat, splitedLine.Length - 5);
            fieldInfoList.Add(columnFieldLine);

            string columnLogTime = splitedLine[counter];
            FieldInfo fieldLogTime = new FieldInfo(counter++, columnLogTime, 1);
            fieldInfoList.Add(fieldLogTime);

            string columnEventNum = splitedLine[counter];
            FieldInfo fieldEventNum = new FieldInfo(counter++, columnEventNum, 1);
            fieldInfoList.Add(fieldEventNum);

            string columnEventName = splitedLine[counter];
            FieldInfo fieldEventName = new FieldInfo(counter++, columnEventName, 1);
            fieldInfoList.Add(fieldEventName);

            string columnStatus = splitedLine[counter];
            FieldInfo fieldStatus = new FieldInfo(counter++, columnStatus, 1);
            fieldInfoList.Add(fieldStatus);

            string columnReadData = splitedLine[counter];
            FieldInfo fieldReadData = new FieldInfo(counter++, columnReadData, 1);
            fieldInfoList.Add(fieldReadData);

            return fieldInfoList.ToArray();
        }

        /// <summary>
        /// WindowsFormsに表示できるオブジェクトへの変換を行う
        /// </summary>
        /// <param name="data">入力ファイル</param>
        /// <returns>操作結果</returns>
        public override object ToObject(byte[] data)
        {
            // NotSupportedException passes through unchanged. Every other failure, including the
            // FormatException thrown inside, becomes a FormatException carrying the original
            // message.
            object result = null;

            try
            {
                result = ToObjectWrapped(data);
            }
            catch (System.NotSupportedException) { throw; }
            catch (System.Exception e) { throw new FormatException(e.Message); }

            return result;
        }

        private object ToObjectWrapped(byte[] data)
        {
            // Result starts as Unknown. Date-time problems may replace it, and only a remaining
            // Unknown becomes Success at the end.
            fileToObjectInfo = new ObjectInfo(Elvivia.SW1DNN_VIEWER.Common.Define.FormatType.Csv);
            fileToObjectInfo.Result = ObjectInfo.ResultKind.Unknown;
            HistoricalEventArgs histArgs = new HistoricalEventArgs();

            histArgs.Type = Definition.FormatType.Csv;

            int length = data.Length;
            // Past 65536 bytes, the sample used for detection ends after the first '\n' at or
            // beyond that offset, plus a following '\r'. Example: a '\n' at 65600 gives 65601
            // bytes, or 65602 if byte 65601 is '\r'. With no newline, the whole data is used.
            if (length > 65536)
            {
                length = 65536;
                for (; length < data.Length; ++length)
                {
                    if (data[length] == (byte)'\n')
                    {
                        ++length;
                        if (length >= data.Length || data[length] != (byte)'\r')
                        {
                            break;
                        }
                        ++length;
                        break;
                    }
                }
            }

            sbyte[] analyze = new sbyte[length];
            Buffer.BlockCopy(data, 0, analyze, 0, length);

            int codePage;
            if (isUTF8)
            {
                codePage = Encoding.UTF8.CodePage;
            }
            else
            {
                codePage = EncodingUtil.DetectEncoding(analyze).CodePage;
            }

            analyze = null;

            // The detected page is only stored here; parsing below still uses the external
            // encoding.
            histArgs.DetectCodePage = codePage;

            TextFieldParser parser = GetTextFildPaser(data);

            FieldInfo[] analyzeFields = null;
            string fileType = string.Empty;
            long descCommentLine = 0L, descFielrdRenewLine = 0L;
            long descLoggingStartLine = 0L; 
            string version = string.Empty;
            bool isParsableTime = true;

            // Empty line-number cells mean 0, which marks that line as absent. A non-numeric cell
            // or a short header throws, and ToObject reports it as FormatException.
            if (!parser.EndOfData)
            {
                string[] splitedLine = parser.ReadFields();

                fileType = splitedLine[(int)CsvDefinition.csvFileInfo.FILETYPE];
                version = splitedLine[(int)CsvDefinition.csvFileInfo.VERSION] ?? string.Empty;
                descCommentLine = string.IsNullOrEmpty(splitedLine[(int)CsvDefinition.csvFileInfo.DESCCOMMENTLINE]) ? 0L
                    : Convert.ToInt64(splitedLine[(int)CsvDefinition.csvFileInfo.DESCCOMMENTLINE]);
                descFielrdRenewLine = string.IsNullOrEmpty(splitedLine[(int)CsvDefinition.csvFileInfo.DESCFIELDRENEWLINE]) ? 0L
                    : Convert.ToInt64(splitedLine[(int)CsvDefinition.csvFileInfo.DESCFIELDRENEWLINE]);
                descLoggingStartLine = string.IsNullOrEmpty(splitedLine[(int)CsvDefinition.csvFileInfo.LOGGINGSTARTLINE]) ? 0L
                    : Convert.ToInt64(splitedLine[(int)CsvDefinition.csvFileInfo.LOGGINGSTARTLINE]);
            }

            // Checks run in order: a wrong type gives FormatException, an unaccepted version gives
            // NotSupportedException with the resource message, and a version without module info
            // gives a bare NotSupportedException.
            if (!fileType.Equals(Definition.CsvTargetFileID))
            {
                throw new FormatException();
            }

            if ((!version.Equals(Definition.CsvTargetFileVers)) &&
                (!version.Equals(Definition.CsvTargetFileVers_nz)) &&
                (!version.Equals(Definition.CsvTargetFileVers_RDL)))
            {
                throw new NotSupportedException(Resources.MessageThisComesFromFuture);
            }

            ModuleInfo moduleInfo = ModuleInfoManagement.GetModuleInfoHistorical(version);
            if (moduleInfo == null)
            {
                throw new NotSupportedException();
            }
            histArgs.Module = moduleInfo;

            // 不正インデックス
            if ((descLoggingStartLine <= descFielrdRenewLine) || (descLoggingStartLine < descFielrdRenewLine))
            {
                throw new ArgumentOutOfRangeException();
            }

            // 解析行が無い場合、デフォルト解析フォーマットを使う
            if (descCommentLine == 0L)
            {
                analyzeFields = GetFieldInfo(Elvivia.SW1DNN_VIEWER.Event.Definition.DefualtLineDataFormat);
                fileToObjectInfo.DateTimeFormat = analyzeFields[0].DataPattern;
            }

            // 項目行が無い場合、デフォルトヘッダーを使う
            if (descFielrdRenewLine == 0L && analyzeFields != null)
            {
                string[] defaultFields = Elvivia.SW1DNN_VIEWER.Event.Definition.DefaultDataHeader;
                for (int fieldCounter = 0; fieldCounter < analyzeFields.Length; ++fieldCounter)
                {
                    analyzeFields[fieldCounter].FieldType = defaultFields[analyzeFields[fieldCounter].FieldIndex];
                }
            }

            while (!parser.EndOfData)
            {
                // LineNumber is read before ReadFields, so it names the row about to be consumed;
                // the first row after the header is 2. A row matching the comment or renew line is
                // never treated as data.
                long lineNumber = parser.LineNumber;
                string[] splitedLine = parser.ReadFields();

                if (lineNumber == descCommentLine)
                {
                    // The parser has already split this row, so its cells are rejoined with commas
                    // for GetFieldInfo to split by its own rule.
                    string separate = "";
                    string line = "";
                    foreach (string current in splitedLine)
                    {
                        line += separate;
                        line += current;
                        separate = ",";
                    }
                    analyzeFields = GetFieldInfo(line);
                    // Without a renew line, types come from the default header at the default
                    // layout's column positions, matched to this layout field by field.
                    if (descFielrdRenewLine == 0L)
                    {
                        FieldInfo[] defaultInfos = GetFieldInfo(Elvivia.SW1DNN_VIEWER.Event.Definition.DefualtLineDataFormat);
                        string[] defaultFields = Elvivia.SW1DNN_VIEWER.Event.Definition.DefaultDataHeader;
                        for (int fieldCounter = 0; fieldCounter < analyzeFields.Length; ++fieldCounter)
                        {
                            analyzeFields[fieldCounter].FieldType = defaultFields[defaultInfos[fieldCounter].FieldIndex];
                        }
                    }
                    // The first field's bracketed pattern becomes the file's date-time format. If
                    // it is rejected, no row's time is parsed.
                    fileToObjectInfo.DateTimeFormat = analyzeFields[0].DataPattern;
                    isParsableTime = LoggerUnit.DateFormatConveter.IsValidDateTimeFormat(analyzeFields[0].DataPattern);
                    if (!isParsableTime && fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
                    {
                        fileToObjectInfo.Result = ObjectInfo.ResultKind.InsufficientDateTimeFormat;
                    }
                }
                else if (lineNumber == descFielrdRenewLine)
                {
                    // Each type is taken from this row's cell at the field's start column. If no
                    // layout has been set yet, analyzeFields is null and the conversion fails as
                    // FormatException; the same happens for data rows.
                    for (int fieldCounter = 0; fieldCounter < analyzeFields.Length; ++fieldCounter)
                    {
                        analyzeFields[fieldCounter].FieldType = splitedLine[analyzeFields[fieldCounter].FieldIndex];
                    }
                }
                else if (lineNumber >= descLoggingStartLine)
                {
                    // Rows before the logging start that are neither the comment line nor the
                    // renew line are skipped.
                    DataColumnInfo dataColumnInfo = new DataColumnInfo();
                    for (int fieldCounter = 0; fieldCounter < analyzeFields.Length; ++fieldCounter)
                    {
                        // The event number is zero-padded to three digits: "7" gives "007", and
                        // "1234" stays "1234".
                        if (analyzeFields[fieldCounter].FieldType.Equals("NUMBER")) {
                            //行番号です
                            dataColumnInfo.DataColumnEventNum = string.Format("{0:000}",Convert.ToInt16(analyzeFields[fieldCounter].ToString(splitedLine)));
                        }
                        else if (analyzeFields[fieldCounter].FieldType.Equals("EVENT"))
                        {
                            //イベント名を入れる
                            dataColumnInfo.DataColumnEventName = Encoding.GetEncoding(Elvivia.SW1DNN_VIEWER.Common.Define.externalEncoding).GetBytes(analyzeFields[fieldCounter].ToString(splitedLine));
                        }
                        else if (analyzeFields[fieldCounter].FieldType.Equals("STATUS"))
                        {
                            //ステータスを入れる
                            dataColumnInfo.DataColumnStaus = analyzeFields[fieldCounter].ToString(splitedLine);
                        }
                        else if (analyzeFields[fieldCounter].FieldType.Equals("COMMENT"))
                        {
                            //コメントを入れる
                            dataColumnInfo.DataColumnComment = Encoding.GetEncoding(Elvivia.SW1DNN_VIEWER.Common.Define.externalEncoding).GetBytes(analyzeFields[fieldCounter].ToString(splitedLine));
                        }
                        else if (analyzeFields[fieldCounter].FieldType.Equals("VALUES"))
                        {
                            //データ値を入れる
                            dataColumnInfo.DataColumnReadData = Encoding.GetEncoding(Elvivia.SW1DNN_VIEWER.Common.Define.externalEncoding).GetBytes(analyzeFields[fieldCounter].ToString(splitedLine));
                        }
                        else
                        {
                            // Any other type name is treated as the log time. If parsing fails,
                            // the whole result is marked ContainInvalidDateTime, that row's time
                            // is left unset, and the row is still added.
                            try
                            {
                                if (isParsableTime)
                                {
                                    dataColumnInfo.DataColumnLogTime = analyzeFields[fieldCounter].ToDateTime(splitedLine);
                                }
                            }
                            catch
                            {
                                fileToObjectInfo.Result = ObjectInfo.ResultKind.ContainInvalidDateTime;
                            }
                        }
                    }
                    histArgs.Data.Add(dataColumnInfo);
                }
            }
            if (fileToObjectInfo.Result == ObjectInfo.ResultKind.Unknown)
            {
                fileToObjectInfo.Result = ObjectInfo.ResultKind.Success;
            }

            return histArgs;
        }

        /// <summary>
        /// 表示用クラスのインスタンスを作って返す
        /// </summary>
        /// <param name="createArgs"></param>
        /// <param name="usersObject"></param>
        /// <returns></returns>
        public override AbsMonitorWindow CreateWindow(HistoricalWindowArgs createArgs, object usersObject)
        {
            HistoricalEventWindow result = null;

            // Returns null unless usersObject is a HistoricalEventArgs, and also when the base
            // window is not a HistoricalEventWindow.
            var histArgs = usersObject as HistoricalEventArgs;

            if (histArgs != null)
            {
                result = base.CreateWindow(createArgs, usersObject) as HistoricalEventWindow;
            }
            return result;
        }
    }
}
