/*
 * Exports the plotted logging data held by a plot-info manager to a CSV file that the user picks
 * in a save dialog. MakeCsvFile stores the manager, the group settings and the title in fields,
 * then reopens the dialog until ShowSaveFileDialog reports that it is done. ShowSaveFileDialog
 * checks the chosen path, remembers its folder in the registry and calls WriteCsvFile.
 * WriteCsvFile switches both objects to the external output code page while it writes, then
 * restores them. It writes a top line whose form depends on the module type, an optional title
 * line, a data-type line, a column-header line and one line per normal plot record, each built by
 * a helper that decides its leading columns with the same module-type and date-time checks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// Keeps per-export state in fields that each MakeCsvFile call overwrites; all the other
    /// methods read those fields rather than taking parameters.
    /// </summary>
    class LoggingCsvWriter
    {
        string messageTitle = string.Empty;
        /// <summary>
        /// Supplies the rows (AllDataLength, GetAllPeriodSignalInfoByIndex) and the file-wide
        /// IsValidDateTime flag; WriteCsvFile changes its code page only while writing.
        /// </summary>
        GraphPlotInfoManager graphPlotInfoManager;
        /// <summary>
        /// Supplies the shown-signal count, the per-signal configs indexed from 0 to
        /// ShowSignalCount-1, and the group-level config read through loggingConfig.
        /// </summary>
        GroupSetting groupSetting;

        /// <summary>
        /// Yields null when groupSetting is null or its Config is not a LoggingConfig; WriteCsvFile
        /// and the line builders dereference ModuleInfo and FileTitle on it directly, so the group
        /// config is expected to be a LoggingConfig.
        /// </summary>
        LoggingConfig loggingConfig
        {
            get
            {
                if (groupSetting == null) return null;
                return groupSetting.Config as LoggingConfig;
            }
        }

        /// <summary>
        /// Top-line family: {0} is filled with ModuleInfo.FileVersionString; the fixed lines are
        /// used with a title line after them, and the NotTitle variants when FileTitle is empty.
        /// </summary>
        const string strTopLine = "[LOGGING],{0},2,3,4";
        const string strLS910TopLine = "[LOGGING],L1,3,4,5,2";
        const string strLS910TopLineNotTitle = "[LOGGING],L1,2,3,4";
        const string strSamplingTopLine = "[LOGGING],SamplingTrace_1,3,4,5,2";
        const string strSamplingTopLineNotTitle = "[LOGGING],SamplingTrace_1,2,3,4";
        const string strQnUDVCPUTopLine = "[LOGGING],Q1,3,4,5,2";
        const string strQnUDVCPUTopLineNotTitle =  "[LOGGING],Q1,2,3,4";
        const string strRDLTopLine = "[LOGGING],RD81DL96_1,3,4,5,2";
        const string strRDLTopLineNotTitle = "[LOGGING],RD81DL96_1,2,3,4";
        /// <summary>
        /// The microsecond form is used by default, and the millisecond forms are used for LCPU and
        /// QnUDVCPU. Each text contains a comma, so the date type spans two CSV fields, which
        /// matches the two-field TIME header and the comma inside the date format.
        /// </summary>
        const string strTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss,us]";
        const string strLS910TypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss,ms]";
        const string strQnUDVCPUTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss,ms]";
        const string strTypeInfoOfCycle = "INTERVAL";
        const string strTypeInfoOfProgramName = "PROGRAM NAME";
        const string strTypeInfoOfStepNo = "STEP NO.";
        const string strTypeInfoOfIndex = "INDEX";
        /// <summary>
        /// Filled with the signal's on and off texts, e.g. the defaults give "BIT[1;0]".
        /// </summary>
        const string strTypeInfoOfBit = "BIT[{0};{1}]";
        /// <summary>
        /// Appended after the enum member name, so a SHORT signal gets "SHORT[DEC.0]".
        /// </summary>
        const string strTypeInfoOfInteger = "[DEC.0]";
        const string strTypeInfoOfFloat = "FLOAT[DEC.7]";
        const string strTypeInfoOfDouble = "DOUBLE[DEC.14]";
        const string strTypeInfoOfString = "STRING[{0}]";
        const string strTypeInfoOfBinary = "RAW[{0}]";
        const string strTypeInfoOfTrigger = "TRIGGER[{0};{1}]";
        const string strLS910TypeInfoOfTrigger = "TRIGGER[{0}]";
        /// <summary>
        /// Two fields, time and fraction, because the written date value itself contains a comma
        /// before its fraction digits.
        /// </summary>
        const string strHeaderOfDateTime = "TIME,usec";
        const string strLS910HeaderOfDateTime = "TIME,msec";
        const string strQnUDVCPUHeaderOfDateTime = "TIME,msec";
        const string strHeaderOfCycle = "INTERVAL[us]";
        const string strHeaderOfProgramName = "PROGRAM NAME";
        const string strHeaderOfStepNo = "STEP NO.";
        const string strHeaderOfIndex = "INDEX";
        const string strHeaderOfTrigger = "Trigger";
        /// <summary>
        /// Six fraction digits for the default form and three for the millisecond forms; the comma
        /// before them splits the value into the two header fields.
        /// </summary>
        const string strDateTimeFormat = "yyyy/MM/dd HH:mm:ss,ffffff";
        const string strLS910DateTimeFormat = "yyyy/MM/dd HH:mm:ss,fff";
        const string strLQnUDVCPUDateTimeFormat = "yyyy/MM/dd HH:mm:ss,fff";
        /// <summary>
        /// At least one and up to seven decimals: 2f gives "2.0" and 1.25f gives "1.25"; the double
        /// format allows up to fourteen.
        /// </summary>
        const string strFloatFormat = "{0:0.0######}";
        const string strFloatDouble = "{0:0.0#############}";
        /// <summary>
        /// Fallback texts, used when the signal or group config supplies no text of its own.
        /// </summary>
        const string strInitBitOn = "1";
        const string strInitBitOff = "0";
        const string strInitTriggerOn = "*";
        const string strInitTriggerOff = "-";
        /// <summary>
        /// Written instead of a date when the file has date columns but this row's date is invalid;
        /// it holds one comma, so the row keeps the same field count.
        /// </summary>
        const string InvalidDateTimeString = "****/**/** **:**:**,******";
        const string extensionCsv = ".csv";
        /// <summary>
        /// CSV出力ロジックの起点となるメソッド
        /// </summary>
        /// <param name="gpim">プロット情報を保持する管理クラス</param>
        /// <param name="gs">設定情報を保持する管理クラス</param>
        /// <param name="title">メッセージタイトルを発生元画面から受け取る</param>
        public void MakeCsvFile(GraphPlotInfoManager gpim, GroupSetting gs, string title)
        {
            // These must be set before the dialog loop because WriteCsvFile and the builders read
            // only the fields.
            groupSetting = gs;
            graphPlotInfoManager = gpim;
            messageTitle = title;

            // Ends only when ShowSaveFileDialog returns true, that is on cancel or after a
            // successful write; rejected paths and failed writes return false and show the dialog
            // again.
            bool isFinished = false;
            while (isFinished == false)
            {
                isFinished = ShowSaveFileDialog();
            }
        }

        /// <summary>
        /// 保存ダイアログを表示する。保存先の選択を可能とする
        /// </summary>
        /// <returns>処理を終了してよいか否か</returns>
        /// <remarks>
        /// 入力された情報をもとに指定されたファイル名で書き出す
        /// エラーが発生した場合はメッセージボックスを出力する
        /// </remarks>
        private bool ShowSaveFileDialog()
        {
            // Declared outside the try so that the outer catch can put the name in its error
            // message; the name is still empty if the failure happens before a file is chosen.
            string fileName = string.Empty;

            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // The remembered CSV folder, or the Personal folder when the remembered one
                    // does not exist.
                    dialog.InitialDirectory = GetSaveDirectoryPath();
                    // Puts the process's current directory back after the dialog closes.
                    dialog.RestoreDirectory = true;
                    dialog.Filter = Properties.Resources.VIEWER_CSV_FILE_FILTER;

                    // Any result other than OK skips to the final return true, which ends the loop
                    // in MakeCsvFile.
                    DialogResult bResult = dialog.ShowDialog();

                    if (bResult == DialogResult.OK)
                    {
                        string directoryPath = string.Empty;

                        try
                        {
                            fileName = dialog.FileName;
                            // Case-insensitive check: "log.txt" becomes "log.txt.csv", while
                            // "LOG.CSV" is kept as it is.
                            if (string.Compare(Path.GetExtension(fileName), extensionCsv, true) != 0)
                            {
                                fileName = fileName + extensionCsv;
                            }
                            // Done inside the inner try because the Path methods can throw
                            // PathTooLongException for over-long names.
                            directoryPath = Path.GetDirectoryName(fileName);

                            // Returning false after the message sends the user back to the dialog
                            // to choose a shorter path.
                            if (FileUtil.IsPathTooLong(fileName))
                            {

                                MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_TOO_LONG_PATH, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }

                            // Only the file-name part is checked for reserved device names, not
                            // the folders above it.
                            string fileNameOnly = Path.GetFileName(fileName);
                            if (FileUtil.ContainsReservedName(fileNameOnly))
                            {
                                MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                        catch (PathTooLongException)
                        {
                            // Same message and outcome as the explicit length check, for paths
                            // that the Path methods themselves reject.
                            MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_TOO_LONG_PATH, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        // Stored before writing, so the folder becomes the next initial directory
                        // even if the write then fails.
                        RegistryAccessor.SetCsvOutputPath(directoryPath);    // 出力先を保存する。

                        // The write result decides whether MakeCsvFile shows the dialog again.
                        return WriteCsvFile(fileName);
                    }
                }
            }
            catch (Exception)
            {
                //システムエラー
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName), Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Catch-all for dialog and registry failures; after the file error message it
                // returns false, which reopens the dialog.
                return false;
            }
            // Reached when the dialog is cancelled.
            return true;            
        }

        /// <summary>
        /// 実際に保持するデータを元にファイルを作ります。
        /// </summary>
        /// <returns>ファイル作成が成功したかどうか</returns>
        /// <param name="fileName">ファイル名</param>
        /// <remarks>
        /// 書き出しが成功した場合は「True」を返す
        /// 書き出しが失敗した場合は「False」を返す
        /// </remarks>
        private bool WriteCsvFile(string fileName)
        {
            // These guards return false without a message, which makes MakeCsvFile show the dialog
            // again.
            if (String.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (graphPlotInfoManager == null || groupSetting == null)
            {
                return false;
            }

            // Saved before the try so that the finally block can restore it on every exit path.
            int backupCodePage = groupSetting.CurrentCodePage;
            try
            {
                System.Text.Encoding outputEncoding = System.Text.Encoding.GetEncoding(Define.externalEncoding);//ソフト起動時に設定されている外部入出力コード
                // The code page that the source data was read with; it only decides whether
                // preamble bytes are written.
                int readCodePage = loggingConfig.ReadCodePage;//サンプリングメモリ、トレースメモリから読み込んだデータのコードページ

                //ファイルにビット状態などの文字列情報を書き出すために外部入出力コードページを使用
                groupSetting.CurrentCodePage = outputEncoding.CodePage;
                // The manager is switched too, so that record values are rendered for the output
                // encoding as well; both objects are restored in finally.
                graphPlotInfoManager.CurrentCodePage = outputEncoding.CodePage;

                // false means an existing file is overwritten, not appended to.
                using (StreamWriter writer = new StreamWriter(fileName, false, outputEncoding))
                {
                    //UTF8終端識別のプリアンブルをファイル先頭に書き出すための処理
                    //書き込み時にStreamWriterで上書きできるので、StreamWriter作成時の第三引数がEncoding.UTF8だと3byte書き出されてしまう
                    //EF BB BF(UTF-8), FE FF(Unicode), FF FE(Unicode Big endian)
                    byte[] abPreamble = new byte[] { 0xEF, 0xBB, 0xBF };
                    // Stays empty; it only prefixes each top line.
                    string strHeader = String.Empty;
                    // No text has been written yet, so the raw bytes written to BaseStream land at
                    // the very start of the file.
                    if ((65001 == readCodePage))//codepageがUTF-8の場合
                    {
                        // The preamble bytes go out as they are, before the first line (decoded
                        // through the output encoding they did not come back as EF BB BF).
                        writer.BaseStream.Write(abPreamble, 0, abPreamble.Length);
                    }
                    //ヘッダ
                    if (loggingConfig.ModuleInfo.Type.Equals("LCPU"))
                    {
                        // A non-empty FileTitle adds a second line holding the title, so the
                        // data-type line moves down by one.
                        if (!String.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            //タイトルが存在する場合
                            writer.WriteLine(strHeader + strLS910TopLine);
                            writer.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {
                            writer.WriteLine(strHeader + strLS910TopLineNotTitle);
                        }
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("HSDL") || loggingConfig.ModuleInfo.Type.Equals("HSDC") || loggingConfig.ModuleInfo.Type.Equals("NZ2DL"))
                    {
                        string strFileVer;
                        strFileVer = loggingConfig.ModuleInfo.FileVersionString;
                        // This module family always puts the file version into the top line and
                        // never writes a title line.
                        writer.WriteLine(strHeader + string.Format(strTopLine, strFileVer));
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("SamplingTrace"))
                    {
                        if (!String.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            //タイトルが存在する場合
                            writer.WriteLine(strHeader + strSamplingTopLine);
                            writer.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {
                            writer.WriteLine(strHeader + strSamplingTopLineNotTitle);
                        }
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
                    {
                        if (!String.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            //タイトルが存在する場合
                            writer.WriteLine(strHeader + strQnUDVCPUTopLine);
                            writer.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {
                            writer.WriteLine(strHeader + strQnUDVCPUTopLineNotTitle);
                        }
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                    {
                        if (!String.IsNullOrEmpty(loggingConfig.FileTitle))//タイトルが存在する場合
                        {
                            writer.WriteLine(strHeader + strRDLTopLine);
                            writer.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {
                            writer.WriteLine(strHeader + strRDLTopLineNotTitle);
                        }
                    }
                    else
                    {
                        // Any other module type gets the same versioned top line as the HSDL
                        // family.
                        writer.WriteLine(strHeader + string.Format(strTopLine, loggingConfig.ModuleInfo.FileVersionString));
                    }
                    // The data-type line and the header line come right after the top line (and
                    // title) and use the same column order as the records.
                    writer.WriteLine(BuildStringDataTypeInfo());
                    writer.WriteLine(BuildStringDataHeader());

                    // Walks every period in the manager, but writes a row only for
                    // PLOT_KIND.NORMAL entries; other kinds are skipped without a trace.
                    for (int i = 0; i < graphPlotInfoManager.AllDataLength; i++)
                    {
                        GraphPlotInfo info = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);
                        if (info.PlotKind == PLOT_KIND.NORMAL)
                        {
                            try
                            {
                                // The whole line is built before WriteLine, so an exception leaves
                                // no partial line behind; that row is dropped and the loop goes
                                // on.
                                writer.WriteLine(BuildStringRecord(info));
                            }
                            catch (Exception)
                            {
                                //ライン出力でエラーが発生した場合は次のラインをチェック。
                                continue;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //システムエラー(ファイルアクセスエラー)
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName), Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Any failure while opening or writing shows the file error message, and returning
                // false reopens the dialog.
                return false;
            }
            finally
            {
                // Restores both code pages whether the write succeeded, failed or returned early
                // from inside the try.
                groupSetting.CurrentCodePage = backupCodePage;
                graphPlotInfoManager.CurrentCodePage = backupCodePage;
            }
            // Counts as success even when individual rows were dropped by the per-row catch.
            return true;
        }

        /// <summary>
        /// ファイルの1行目に記載する文字列を作成する
        /// </summary>
        /// <returns>データタイプを記載した文字列</returns>
        private string BuildStringDataTypeInfo()
        {
            // The token order is: an optional date, then INTERVAL, STEP NO. and PROGRAM NAME for
            // LCPU and QnUDVCPU, then INDEX, one token per shown signal and the trigger token
            // last, with no trailing comma.
            StringBuilder sb = new StringBuilder();

            // The date column depends on the manager-wide flag, and the same test is used in the
            // header and record builders.
            if (graphPlotInfoManager.IsValidDateTime)
            {
                if (loggingConfig.ModuleInfo.Type.Equals("LCPU"))
                {
                    sb.Append(strLS910TypeInfoOfDateTime).Append(',');
                }
                else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
                {
                    sb.Append(strQnUDVCPUTypeInfoOfDateTime).Append(',');
                }
                else
                {
                    sb.Append(strTypeInfoOfDateTime).Append(',');
                }
            }
            // These three columns appear in the same order as in BuildStringDataHeader and
            // BuildStringRecord.
            if (loggingConfig.ModuleInfo.Type.Equals("LCPU")) //L壱式は変数値以外常に存在する
            {
                sb.Append(strTypeInfoOfCycle).Append(',');
                sb.Append(strTypeInfoOfStepNo).Append(',');
                sb.Append(strTypeInfoOfProgramName).Append(',');
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
            {
                sb.Append(strTypeInfoOfCycle).Append(',');
                sb.Append(strTypeInfoOfStepNo).Append(',');
                sb.Append(strTypeInfoOfProgramName).Append(',');
            }
            // INDEX is always present, whatever the module type.
            sb.Append(strTypeInfoOfIndex).Append(',');

            // One token per shown signal; a data type not listed in the switch adds no token.
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                SignalConfig conf = groupSetting[i].Config;

                switch (conf.DataType) //Wizardでは、今のところ１ワード型データのみSWD5-DNNVIEWでもしかサポートしていない
                {
                    case Define.DATA_TYPE.BIT:
                        // Uses the same on and off texts that the records write for this signal.
                        sb.AppendFormat(strTypeInfoOfBit, GetBitOnStrings(i), GetBitOffStrings(i)).Append(',');
                        break;
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                    case Define.DATA_TYPE.BCD16:
                    case Define.DATA_TYPE.BCD32:
                        // Enum.GetName returns the member name, so BCD16 gives "BCD16[DEC.0]".
                        sb.Append(Enum.GetName(conf.DataType.GetType(), conf.DataType)); //enum内の文字列を取得
                        sb.Append(strTypeInfoOfInteger).Append(',');
                        break;
                    case Define.DATA_TYPE.FLOAT:
                        sb.Append(strTypeInfoOfFloat).Append(',');
                        break;
                    case Define.DATA_TYPE.DOUBLE:
                        sb.Append(strTypeInfoOfDouble).Append(',');
                        break;
                    case Define.DATA_TYPE.STRING:
                        // The configured DataSize goes inside the brackets, e.g. a size of 10
                        // gives "STRING[10]".
                        sb.AppendFormat(strTypeInfoOfString, conf.DataSize).Append(',');
                        break;
                    case Define.DATA_TYPE.BINARY:
                        sb.AppendFormat(strTypeInfoOfBinary, conf.DataSize).Append(',');
                        break;
                }   //追加する必要が出れば、ここに分岐を追加する。
            }

            // HSDL, HSDC, NZ2DL and RDL declare both trigger texts, e.g. "TRIGGER[*;-]"; every
            // other module type declares only the on text, e.g. "TRIGGER[*]".
            if (loggingConfig.ModuleInfo.Type.Equals("HSDL") || loggingConfig.ModuleInfo.Type.Equals("HSDC") || loggingConfig.ModuleInfo.Type.Equals("NZ2DL"))
            {
                sb.AppendFormat(strTypeInfoOfTrigger, GetTriggerOnStrings(), GetTriggerOffStrings());
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
            {
                sb.AppendFormat(strTypeInfoOfTrigger, GetTriggerOnStrings(), GetTriggerOffStrings());
            }
            else
            {
                sb.AppendFormat(strLS910TypeInfoOfTrigger, GetTriggerOnStrings());
            }

            return sb.ToString();
        }

        /// <summary>
        /// ファイルの2行目に記載する文字列を作成する
        /// </summary>
        /// <returns>データのヘッダとなる情報を記載した文字列</returns>
        private string BuildStringDataHeader()
        {
            // Builds the column names in the same order as the type line, so that each name sits
            // above its type.
            StringBuilder sb = new StringBuilder();

            // The date header adds two fields, matching the comma-split date values.
            if (graphPlotInfoManager.IsValidDateTime)
            {
                if (loggingConfig.ModuleInfo.Type.Equals("LCPU"))
                {
                    sb.Append(strLS910HeaderOfDateTime).Append(',');
                }
                else if(loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
                {
                    sb.Append(strQnUDVCPUHeaderOfDateTime).Append(',');
                }
                else
                {
                    sb.Append(strHeaderOfDateTime).Append(',');
                }
            }
            if (loggingConfig.ModuleInfo.Type.Equals("LCPU")) //L壱式は変数値以外常に存在する
            {
                sb.Append(strHeaderOfCycle).Append(',');
                sb.Append(strHeaderOfStepNo).Append(',');
                sb.Append(strHeaderOfProgramName).Append(',');
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
            {
                sb.Append(strHeaderOfCycle).Append(',');
                sb.Append(strHeaderOfStepNo).Append(',');
                sb.Append(strHeaderOfProgramName).Append(',');
            }
            sb.Append(strHeaderOfIndex).Append(',');

            
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                SignalConfig conf = groupSetting[i].Config;
                switch (conf.DataType) //Wizardでは、今のところ１ワード型データのみSWD5-DNNVIEWでもしかサポートしていない
                {
                    case Define.DATA_TYPE.BIT:
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                    case Define.DATA_TYPE.FLOAT:
                    case Define.DATA_TYPE.DOUBLE:
                    case Define.DATA_TYPE.BCD16:
                    case Define.DATA_TYPE.BCD32:
                    case Define.DATA_TYPE.STRING:
                    case Define.DATA_TYPE.BINARY:
                        // LCPU and QnUDVCPU signal names are quoted CSV-style; other module types
                        // write the name raw, even if it contains a comma.
                        if (loggingConfig.ModuleInfo.Type.Equals("LCPU"))
                        {
                            StringBuilder strHeaderName = new StringBuilder();
                            strHeaderName.Append(conf.Name);
                            // Quotes are doubled before wrapping, so a"b becomes a""b and then
                            // "a""b".
                            if (conf.Name.Contains("\""))
                            {
                                strHeaderName.Replace("\"", "\"\"");
                            }
                            // A name with a comma or quote is wrapped, so x,y becomes "x,y" and
                            // stays one field.
                            if (conf.Name.Contains(",") || conf.Name.Contains("\""))
                            {
                                strHeaderName.Insert(0, "\"");
                                strHeaderName.Append("\"");
                            }
                            sb.Append(strHeaderName).Append(',');
                        }
                        else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
                        {
                            StringBuilder strHeaderName = new StringBuilder();
                            strHeaderName.Append(conf.Name);
                            if (conf.Name.Contains("\""))
                            {
                                strHeaderName.Replace("\"", "\"\"");
                            }
                            if (conf.Name.Contains(",") || conf.Name.Contains("\""))
                            {
                                strHeaderName.Insert(0, "\"");
                                strHeaderName.Append("\"");
                            }
                            sb.Append(strHeaderName).Append(',');
                        }
                        else
                        {
                            sb.Append(conf.Name).Append(',');
                        }
                        break;
                }   //追加する必要が出れば、ここに分岐を追加する。
            }

            // The trigger column closes the line without a trailing comma, like the type line.
            sb.Append(strHeaderOfTrigger);

            return sb.ToString();
        }

        /// <summary>
        /// ファイルの3行目以降に記載する文字列を作成する
        /// </summary>
        /// <param name="info">データを保持するデータクラス</param>
        /// <returns>実データを記載した文字列</returns>
        private string BuildStringRecord(GraphPlotInfo info)
        {
            // Builds one data line, with fields in the same order as the type and header lines.
            StringBuilder sb = new StringBuilder();

            if (graphPlotInfoManager.IsValidDateTime)
            {
                // The file-wide flag decides whether the column exists; this row's own flag
                // decides between a real date and the placeholder.
                if (info.IsValidDateTime)
                {
                    if (loggingConfig.ModuleInfo.Type.Equals("LCPU"))
                    {
                        // LCPU and QnUDVCPU rows get three fraction digits; other module types get
                        // six.
                        sb.Append(info.DateTime.ToString(strLS910DateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    else if(loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
                    {
                        sb.Append(info.DateTime.ToString(strLS910DateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    else
                    {
                        sb.Append(info.DateTime.ToString(strDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                }
                else
                {
                    sb.Append(InvalidDateTimeString);
                }

                // The comma is added after the placeholder too, so the columns stay aligned.
                sb.Append(',');
            }
            if (loggingConfig.ModuleInfo.Type.Equals("LCPU")) //変数値以外もこたえることが可能
            {
                // A negative Cycle or StepNumber becomes an empty field rather than being dropped,
                // which keeps the column count.
                sb.Append(0 <= info.Cycle ? info.Cycle.ToString() : String.Empty).Append(',');
                sb.Append(0 <= info.StepNumber ? info.StepNumber.ToString() : String.Empty).Append(',');
                sb.Append(info.ProgName).Append(',');
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("QnUDVCPU"))
            {
                sb.Append(0 <= info.Cycle ? info.Cycle.ToString() : String.Empty).Append(',');
                sb.Append(0 <= info.StepNumber ? info.StepNumber.ToString() : String.Empty).Append(',');
                sb.Append(info.ProgName).Append(',');
            }
            // Index is always written, matching the INDEX column.
            sb.Append(info.Index).Append(',');

            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                // Value, status and config are all looked up by the same signal position i.
                object val = info.GetRawValue(i);
                DATA_STATUS status = info.GetStatus(i);
                Define.DATA_TYPE defVal = groupSetting[i].Config.DataType;

                //プロットで範囲外アクセスした場合 00, FF 両端を取るとそれぞれ値がおかしいので、それぞれの場合に応じた文字列を出力
                char bValue;
                // A value with NG status is checked as a single character: '#' is written as "#"
                // and 'N' as "NaN". char.TryParse succeeds only for one-character strings, so
                // other NG values such as "12" go on to normal formatting.
                if (status == DATA_STATUS.NG)
                {
                    if (val != null && (char.TryParse(val.ToString(), out bValue) && bValue == '#'))
                    {
                        sb.Append('#').Append(',');
                        continue;
                    }
                    else if (val != null && (char.TryParse(val.ToString(), out bValue) && bValue == 'N'))
                    {
                        sb.Append("NaN").Append(',');
                        continue;
                    }
                }
                else if ((status == DATA_STATUS.OK) && (defVal != Define.DATA_TYPE.FLOAT)
                      && (defVal != Define.DATA_TYPE.DOUBLE)
                      && (val != null && (char.TryParse(val.ToString(), out bValue) && bValue == 'N')))
                {

                    //浮動小数点以外の場合で、値がNaNの場合は文字列として出力する
                    sb.Append("NaN").Append(',');
                    continue;
                }

                switch (defVal) //Wizardでは、今のところ１ワード型データのみSWD5-DNNVIEWでもしかサポートしていない
                {
                    case Define.DATA_TYPE.BIT:
                        // Only a value that converts to 1 writes the on text; 0, 2 or any other
                        // value writes the off text.
                        if (Convert.ToInt32(info.GetRawValue(i)) == 1)
                        {
                            sb.Append(GetBitOnStrings(i)).Append(',');
                        }
                        else
                        {
                            sb.Append(GetBitOffStrings(i)).Append(',');
                        }
                        break;
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                        // Appended through the value's own ToString, with no format applied.
                        sb.Append(info.GetRawValue(i)).Append(',');
                        break;
                    case Define.DATA_TYPE.BCD16:
                    case Define.DATA_TYPE.BCD32:
                        sb.Append(info.GetRawValue(i)).Append(',');
                        break;
                    case Define.DATA_TYPE.FLOAT:
                        // Unboxing needs a boxed float; any other boxed type throws
                        // InvalidCastException, which the per-row catch turns into a dropped row.
                        float fValue = (float)info.GetRawValue(i);
                        // NaN and the infinities are written as text before any numeric
                        // formatting: positive infinity gives "Inf" and negative infinity "-Inf".
                        if (float.IsNaN(fValue))
                        {
                            sb.Append("NaN,");
                        }
                        else if (float.IsInfinity(fValue))
                        {
                            string infinityString = string.Format("{0}Inf", (float.IsNegativeInfinity(fValue) ? "-" : ""));
                            sb.Append(infinityString + ",");
                        }
                        else
                        {
                            // Formatted with the NumberFormatConverter provider, so 3f gives
                            // "3.0".
                            sb.AppendFormat(NumberFormatConverter.NumberFormatInfo, strFloatFormat, info.GetRawValue(i)).Append(',');
                        }
                        break;
                    case Define.DATA_TYPE.DOUBLE:
                        // Like the FLOAT case, this needs a boxed double, or the row is dropped.
                        double dValue = (double)info.GetRawValue(i);
                        if (double.IsNaN(dValue))
                        {
                            sb.Append("NaN,");
                        }
                        else if (double.IsInfinity(dValue))
                        {
                            string infinityString = string.Format("{0}Inf", (double.IsNegativeInfinity(dValue) ? "-" : ""));
                            sb.Append(infinityString + ",");
                        }
                        else
                        {
                            // Keeps up to fourteen decimals, so 0.5 gives "0.5" and 2 gives "2.0".
                            sb.AppendFormat(NumberFormatConverter.NumberFormatInfo, strFloatDouble, info.GetRawValue(i)).Append(',');
                        }
                        break;
                }   //追加する必要が出れば、ここに分岐を追加する。
            }

            // The last field: with the default texts, ON gives "*", OFF gives "-" and ONOFF gives
            // "*;-"; any other value appends nothing, which leaves an empty last field.
            switch (info.TriggerCondition)
            {
                case TRIGGER_CONDITION.ON:
                    sb.Append(GetTriggerOnStrings());
                    break;
                case TRIGGER_CONDITION.OFF:
                    sb.Append(GetTriggerOffStrings());
                    break;
                case TRIGGER_CONDITION.ONOFF:
                    sb.Append(GetTriggerOnStrings()).Append(';').Append(GetTriggerOffStrings());
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// SignalConfig内のデータ型がBIT=ONの時間の文字列を取得
        /// </summary>
        /// <param name="index">グラフの番目</param>
        /// <returns>サンプリングメモリ、トレースメモリ等から取得した時間の設定文字列</returns>
        /// <remarks>
        /// GroupSetting.cs参照。
        /// NSFでデフォルト値を割り振っているため、がいせつは発生しない
        /// </remarks> 
        private string GetBitOnStrings(int index)
        {
            // With no group settings, the default on text "1" is returned.
            if (this.groupSetting == null)
            {
                return strInitBitOn;
            }

            // An out-of-range index, a config that is not a LoggingDataConfig, or an empty
            // BitOnStr all fall back to "1".
            if (0 <= index && index < this.groupSetting.ShowSignalCount)
            {
                LoggingDataConfig conf = this.groupSetting[index].Config as LoggingDataConfig;
                if (conf != null)
                {
                    string bitOnStr = conf.BitOnStr;
                    if (!String.IsNullOrEmpty(bitOnStr))
                    {
                        return bitOnStr;
                    }
                }
            }

            return strInitBitOn;

        }

        /// <summary>
        /// SignalConfig内のデータ型がBIT=OFFの時間の文字列を取得
        /// </summary>
        /// <param name="index">グラフの番目</param>
        /// <returns>サンプリングメモリ、トレースメモリ等から取得した時間の設定文字列</returns>
        /// <remarks>
        /// GroupSetting.cs参照。
        /// NSFでデフォルト値を割り振っているため、がいせつは発生しない
        /// </remarks> 
        private string GetBitOffStrings(int index)
        {
            // Mirrors GetBitOnStrings, with "0" as the fallback for a missing group, a bad index,
            // another config type or an empty BitOffStr.
            if (this.groupSetting == null)
            {
                return strInitBitOff;
            }

            if (0 <= index && index < this.groupSetting.ShowSignalCount)
            {
                LoggingDataConfig conf = this.groupSetting[index].Config as LoggingDataConfig;
                if (conf != null)
                {
                    string bitOffStr = conf.BitOffStr;
                    if (!String.IsNullOrEmpty(bitOffStr))
                    {
                        return bitOffStr;
                    }
                }
            }

            return strInitBitOff;

        }

        /// <summary>
        ///  * とする。TriggerOnStr 表示文字列はL壱式サポート対象外
        /// </summary>
        private string GetTriggerOnStrings()
        {
            // The trigger text is per group, not per signal: it is the group config's
            // TriggerOnStr, or "*" when that is missing or empty.
            if (this.groupSetting == null)
            {
                return strInitTriggerOn;
            }

            LoggingConfig conf = this.groupSetting.Config as LoggingConfig;
            if (conf != null)
            {
                if (!String.IsNullOrEmpty(conf.TriggerOnStr))
                {
                    return conf.TriggerOnStr;
                }
            }

            return strInitTriggerOn;

        }

        /// <summary>
        ///  -とする。TriggerOffStr 表示文字列はL壱式サポート対象外
        /// </summary>
        private string GetTriggerOffStrings()
        {
            // Returns the group config's TriggerOffStr, or "-" when there is no group, no
            // LoggingConfig or an empty text.
            if (this.groupSetting == null)
            {
                return strInitTriggerOff;
            }

            LoggingConfig conf = this.groupSetting.Config as LoggingConfig;
            if (conf != null)
            {
                if (!String.IsNullOrEmpty(conf.TriggerOffStr))
                {
                    return conf.TriggerOffStr;
                }
            }

            return strInitTriggerOff;

        }

        /// <summary>
        /// デフォルト保存パスが無効であったときにへデフォルトフォルダを返す。
        /// </summary>
        private string GetSaveDirectoryPath()
        {
            // Directory.Exists is false for a null, empty or missing path, and in each case the
            // user's Personal folder is used instead.
            string directoryName = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetCsvOutputPath();

            if (!Directory.Exists(directoryName))
            {
                directoryName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            return directoryName;
        }

    }
}
