/*
 * Exports the plotted logging data held by a GraphPlotInfoManager as a tab-separated text file in
 * UTF-16 little-endian. MakeTsvFile stores its arguments in fields and keeps opening a save dialog
 * until the user cancels or a write succeeds. The dialog step checks the chosen path, records its
 * directory and passes the file name to WriteTsvFile. WriteTsvFile switches the code page of both
 * shared objects for the length of the write and writes several lines in order: a top line, a data
 * type line, a header line, a device comment line for RCPU only, and one line per normal record.
 * The builders line up in columns only because each one tests ModuleInfo.Type and the manager's
 * IsValidDateTime in the same order, so a cell added to one builder has to be added to the others.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using System.Globalization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// Each instance holds the manager, group setting and title from the most recent MakeTsvFile
    /// call. Every builder and helper below reads those fields, so MakeTsvFile must set them before
    /// anything else runs.
    /// </summary>
    public class LoggingTsvWriter
    {
        #region 定数定義

        /// <summary>
        /// Top lines are chosen by module type and by whether the configuration has a file title.
        /// The plain variants are followed by a separate title line, and the NotComment variants
        /// are written on their own.
        /// </summary>
        private const string strRCPUTopLine = "[LOGGING]\tRCPU_1\t3\t4\t5\t6\t2";
        private const string strRCPUTopLineNotComment = "[LOGGING]\tRCPU_1\t2\t3\t4\t5";    //<<#3313対応>>
        private const string strRDLTopLine = "[LOGGING]\tRD81DL96_1\t3\t4\t5\t2";
        private const string strRDLTopLineNotComment = "[LOGGING]\tRD81DL96_1\t2\t3\t4";    //<<#3313対応>>
        //ver.2.0対応
        private const string strFX5CPUTopLine = "[LOGGING]\tFX5CPU_1\t3\t4\t5\t2";
        private const string strFX5CPUTopLineNotComment = "[LOGGING]\tFX5CPU_1\t2\t3\t4";
        /// <summary>
        /// Used for ECBS, where {0} is filled with ModuleInfo.FileVersionString. The tab-separated
        /// tail matches the RDL and FX5CPU variants: "\t3\t4\t5\t2" with a title and "\t2\t3\t4"
        /// without one.
        /// </summary>
        private const string strTopLine = "[LOGGING]\t{0}\t3\t4\t5\t2";
        private const string strTopLineNotComment = "[LOGGING]\t{0}\t2\t3\t4";
        //ver.2.0対応 end

        private const string strRCPUTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss\tms]";
        /// <summary>
        /// Each date-time type label contains a tab, so it fills two cells. That matches the two
        /// header cells and the two cells produced by the date formats. RDL and ECBS label the
        /// second cell in microseconds, and RCPU and FX5CPU label it in milliseconds.
        /// </summary>
        private const string strRDLTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss\tus]";
        //ver.2.0対応
        private const string strFX5CPUTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss\tms]";
        private const string strECBSTypeInfoOfDateTime = "DATETIME[YYYY/MM/DD hh:mm:ss\tus]";
        //ver.2.0対応 end
        private const string strTypeInfoOfCycle = "INTERVAL";
        //ver.2.0対応
        private const string strFX5CPUTypeInfoOfCycle = "INTERVAL";
        //ver.2.0対応 end
        private const string strTypeInfoOfStepNo = "STEP NO.";
        private const string strTypeInfoOfProgramNo = "PROGRAM NO.";
        private const string strTypeInfoOfProgramName = "PROGRAM NAME";
        private const string strTypeInfoOfIndex = "INDEX";
        private const string strTypeInfoOfTrigger = "TRIGGER";
        /// <summary>
        /// Filled with a signal's on and off strings. With the default strings, this gives
        /// BIT[1;0].
        /// </summary>
        private const string strTypeInfoOfBit = "BIT[{0};{1}]";
        /// <summary>
        /// Appended after the enum member name of the signal's data type, so a SHORT signal gives
        /// SHORT[DEC.0] and a BCD32 signal gives BCD32[DEC.0].
        /// </summary>
        private const string strTypeInfoOfInteger = "[DEC.0]";
        private const string strTypeInfoOfFloat = "FLOAT[DEC.7]";
        private const string strTypeInfoOfDouble = "DOUBLE[DEC.14]";

        /// <summary>
        /// Two header cells, TIME and the fraction unit. They sit above the date cell and the
        /// fraction cell that the record formats produce.
        /// </summary>
        private const string strHeaderOfDateTime = "TIME\tmsec";
        private const string strRDLTypeHeaderOfDateTime = "TIME\tusec";
        //ver.2.0対応
        private const string strFX5CPUHeaderOfDateTime = "TIME\tmsec";
        private const string strECBSHeaderOfDateTime = "TIME\tusec";
        //ver.2.0対応 end
        private const string strHeaderOfCycle = "INTERVAL[us]";
        //ver.2.0対応
        private const string strFX5CPUHeaderOfCycle = "INTERVAL[us]";
        //ver.2.0対応 end
        private const string strHeaderOfStepNo = "STEP NO.";
        private const string strHeaderOfProgramNo = "PROGRAM NO.";
        private const string strHeaderOfProgramName = "PROGRAM NAME";
        private const string strHeaderOfIndex = "INDEX";
        private const string strHeaderOfTrigger = "Trigger";

        /// <summary>
        /// These formats are used with the invariant culture. The tab between seconds and fraction
        /// puts the date and the fraction in separate cells. A time whose fractional second is
        /// 0.1234567 gives 123 here and 123456 in the six-digit variants, because f specifiers
        /// truncate and do not round.
        /// </summary>
        private const string strDateTimeFormat = "yyyy/MM/dd HH:mm:ss\tfff";
        private const string strRDLTypeDateTimeFormat = "yyyy/MM/dd HH:mm:ss\tffffff";
        //ver.2.0対応
        private const string strFX5CPUTypeDateTimeFormat = "yyyy/MM/dd HH:mm:ss\tfff";
        private const string strECBSTypeDateTimeFormat = "yyyy/MM/dd HH:mm:ss\tffffff";
        //ver.2.0対応 end
        private const string strFloatFormat = "{0:0.0######}";
        private const string strFloatDouble = "{0:0.0#############}";

        /// <summary>
        /// These defaults are returned by the Get...Strings helpers whenever the configuration
        /// leaves its own bit or trigger string empty.
        /// </summary>
        private const string strInitBitOn = "1";
        private const string strInitBitOff = "0";
        private const string strInitTriggerOff = "-";
        private const string strInitTriggerOn = "*";
        /// <summary>
        /// Written in place of a date when a record's own date is not valid. Its embedded tab keeps
        /// it two cells wide, so the later cells stay in their columns.
        /// </summary>
        private const string InvalidDateTimeString = "****/**/** **:**:**\t******";

        private const string extensionTxt = ".txt";
        /// <summary>
        /// Cell separator. Most builders append it after every cell except the last, so lines end
        /// with the trigger cell and no tab. The device comment line is the exception: it ends with
        /// a tab.
        /// </summary>
        private const char separator = '\t';
        #endregion

        /// <summary>
        /// The encoding shared by the StreamWriter and the byte order mark step. Its CodePage is
        /// also pushed into both shared objects when IsApplyUTF16LE is set.
        /// </summary>
        private Encoding enc;

        /// <summary>
        /// UnicodeEncoding(false, false) is little-endian and emits no preamble of its own, which
        /// is why WriteTsvFile writes the byte order mark by hand.
        /// </summary>
        public LoggingTsvWriter()
        {
            //<<#3246対応>>
            enc = new UnicodeEncoding(false, false);
        }

        #region メンバ変数

        /// <summary>
        /// Set by MakeTsvFile. The record loop and the IsValidDateTime checks read from it.
        /// WriteTsvFile refuses to run while it is null.
        /// </summary>
        private GraphPlotInfoManager graphPlotInfoManager;

        /// <summary>
        /// Set by MakeTsvFile. It supplies the signal list, the per-signal configs and the logging
        /// configuration. Its CurrentCodePage is changed during a write and then restored.
        /// </summary>
        private GroupSetting groupSetting;

        /// <summary>
        /// Returns null when there is no group setting or when its Config is not a LoggingConfig.
        /// The builders dereference this without checking, so inside WriteTsvFile a null here
        /// becomes an exception that the catch block reports as a file error.
        /// </summary>
        private LoggingConfig loggingConfig
        {
            get
            {
                if (groupSetting == null)
                {
                    return null;
                }
                return groupSetting.Config as LoggingConfig;
            }
        }

        private string messageTitle = string.Empty;

        #endregion

        #region メソッド

        /// <summary>
        /// TSVファイル作成
        /// </summary>
        /// <param name="gpim"></param>
        /// <param name="gs"></param>
        /// <param name="title"></param>
        public void MakeTsvFile(GraphPlotInfoManager gpim, GroupSetting gs, string title)
        {
            // These assignments replace whatever an earlier call stored, so one instance can be
            // reused for several exports.
            groupSetting = gs;
            graphPlotInfoManager = gpim;
            messageTitle = title;
            bool succeeded = false;

            //ユーザが保存申請のキャンセルボタンを押す時点まで「保存」を申請する
            do
            {
                // ShowSaveFileDialog returns true after a cancel or a successful write, and false
                // after any rejected path or failed write. The dialog therefore keeps reappearing
                // until one of those two outcomes.
                succeeded = ShowSaveFileDialog();
            }
            while (!succeeded);
        }

        /// <summary>
        /// 保存ファイル申請ダイアログの表示
        /// </summary>
        private bool ShowSaveFileDialog()
        {
            string fileName = string.Empty;
            try
            {
                // The using block disposes the dialog on every path, including the early returns
                // inside it.
                using (System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog())
                {
                    // Starts in the directory remembered from the last export, or in the Personal
                    // folder if that directory no longer exists.
                    saveFileDialog1.InitialDirectory = GetSaveDirectoryPath();
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.Filter = Resources.VIEWER_TXT_FILE_FILTER;
                    System.Windows.Forms.DialogResult dr = saveFileDialog1.ShowDialog();
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        string dirPath = string.Empty;
                        try
                        {
                            fileName = saveFileDialog1.FileName;
                            //<<#5685対応>>
                            if (String.Compare(Path.GetExtension(fileName), extensionTxt, true) != 0)
                            {
                                // The extension check ignores case. LOG.TXT is kept as it is,
                                // data.csv becomes data.csv.txt, and a name without an extension
                                // gets .txt appended.
                                fileName += extensionTxt;
                            }
                            dirPath = Path.GetDirectoryName(fileName);
                            //ファイル名が「長すぎるファイル名」かを判定する。
                            if (FileUtil.IsPathTooLong(fileName))
                            {
                                // The path-length check uses the name after .txt has been added.
                                // Returning false shows this message and then reopens the dialog.
                                MessageBoxEx.Show(
                                    Program.ThisApplication,
                                    Resources.VIEWER_MSG_TOO_LONG_PATH,
                                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }

                            //ファイル名が予約語かを判定する。
                            string strFileName = Path.GetFileName(fileName);
                            // Only the file name part is checked against reserved names, not the
                            // directory part.
                            if (FileUtil.ContainsReservedName(strFileName))
                            {
                                MessageBoxEx.Show(
                                    Program.ThisApplication,
                                    Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME,
                                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                        catch (PathTooLongException)
                        {
                            // The Path calls above can throw PathTooLongException. That case gets
                            // the same message and the same retry as the explicit length check.
                            MessageBoxEx.Show(Program.ThisApplication,
                                Resources.VIEWER_MSG_TOO_LONG_PATH,
                                Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        //  ログ保存ディレクトリを保存する
                        RegistryAccessor.SetTxtOutputPath(dirPath);
                        // The directory is stored before the write. It therefore becomes the next
                        // initial directory even if the write fails. The write's own result
                        // decides whether the dialog reopens.
                        return WriteTsvFile(fileName);
                    }
                }
            }
            catch (Exception)
            {
                // Catches failures from the dialog itself, from the registry store and from
                // anything else escaping above. fileName can still be empty here if the failure
                // came before a file was chosen.
                MessageBoxEx.Show(Program.ThisApplication,
                    string.Format(Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName),
                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            //キャンセルのときはダイアログを閉じる
            return true;
        }

        /// <summary>
        /// TSVファイル書込
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool WriteTsvFile(string fileName)
        {
            // These early returns show no message and happen before any code page is changed.
            // MakeTsvFile treats the false result like any other failure and opens the dialog
            // again.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            if (graphPlotInfoManager == null || groupSetting == null)
            {
                return false;
            }
            // Saves the current code page so that the finally block can put it back on both
            // objects, whatever happens during the write.
            int cp = groupSetting.CurrentCodePage;
            try
            {
                // Runs inside the try, so a missing LoggingConfig ends here as a reported file
                // error instead of escaping to the caller.
                int fileCP = loggingConfig.ReadCodePage;  //<<#3265対応>>
                // Both objects get the same code page for the whole write. It is the encoder's
                // code page when IsApplyUTF16LE is set, and the configuration's ReadCodePage
                // otherwise.
                if (groupSetting.IsApplyUTF16LE)    //ver.2.0対応
                {
                    groupSetting.CurrentCodePage = enc.CodePage;
                    graphPlotInfoManager.CurrentCodePage = enc.CodePage;
                }
                else
                {
                    groupSetting.CurrentCodePage = fileCP;
                    graphPlotInfoManager.CurrentCodePage = fileCP;
                }
                // The false argument makes the writer overwrite an existing file instead of
                // appending to it.
                using (StreamWriter sw = new StreamWriter(fileName, false, enc))
                {
                    //<<#5498対応>>
                    //BOM
                    byte[] bytes = { 0xFF, 0xFE };
                    // Decoding FF FE with this little-endian encoding yields the U+FEFF character.
                    // Prefixing it to the first line puts the byte order mark at the very start of
                    // the file, because the encoding emits none itself.
                    string outbuff = enc.GetString(bytes);

                    //ヘッダ出力
                    if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                    {	//RCPU対応
                        //<<#3197対応>>
                        if (!string.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            // With a title, the top line is followed by the title on its own line.
                            // Without one, a single NotComment top line is written. The RDL,
                            // FX5CPU and ECBS branches follow the same pattern.
                            sw.WriteLine(outbuff + strRCPUTopLine);
                            sw.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {   //<<#3313対応>>
                            sw.WriteLine(outbuff + strRCPUTopLineNotComment);
                        }
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                    {	//RDL対応
                        //<<#3197対応>>
                        if (!string.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            sw.WriteLine(outbuff + strRDLTopLine);
                            sw.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {   //<<#3313対応>>
                            sw.WriteLine(outbuff + strRDLTopLineNotComment);
                        }
                    }
                    //ver.2.0対応
                    else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
                    {
                        if (!string.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            sw.WriteLine(outbuff + strFX5CPUTopLine);
                            sw.WriteLine(loggingConfig.FileTitle);
                        }
                        else
                        {
                            sw.WriteLine(outbuff + strFX5CPUTopLineNotComment);
                        }
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
                    {
                        // For ECBS, the module's file version string is inserted into the second
                        // cell of the top line.
                        string fileVer = loggingConfig.ModuleInfo.FileVersionString;
                        if (!string.IsNullOrEmpty(loggingConfig.FileTitle))
                        {
                            sw.WriteLine(outbuff + String.Format(strTopLine, fileVer));
                            sw.WriteLine(loggingConfig.FileTitle);
                        }
                        else{
                            sw.WriteLine(outbuff + String.Format(strTopLineNotComment, fileVer));
                        }

                    }
                    //ver.2.0対応 end
                    sw.WriteLine(BuildStringDataTypeInfo());
                    // The type line and the header line come straight after the top line or title.
                    // Both are built from the same field state as the records, so their cells line
                    // up with the data.
                    sw.WriteLine(BuildStringDataHeader());
                    // Only RCPU files get the device comment line, which places signal comments
                    // above their columns.
                    if (loggingConfig.ModuleInfo.Type == "RCPU")
                    {	//RCPU対応
                        sw.WriteLine(BuildStringDeviceComment());
                    }
                    /* 全周期信号が無い場合はヘッダだけの空ファイルを作成する */
                    for (int i = 0; i < graphPlotInfoManager.AllDataLength; ++i)
                    {
                        // Records are fetched by position from 0 to AllDataLength - 1, so the data
                        // lines keep the manager's order.
                        GraphPlotInfo info = graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(i);

                        if (info.PlotKind == PLOT_KIND.NORMAL)
                        {
                            try
                            {
                                // A record that fails to build is skipped without a message, so
                                // the file can hold fewer data lines than AllDataLength; only
                                // normal data lines (PLOT_KIND.NORMAL) are written at all.
                                sw.WriteLine(BuildStringRecord(info));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Reports failures in opening the file, in the header builders or in the
                // configuration lookups. Any lines already written stay in the file.
                MessageBoxEx.Show(Program.ThisApplication,
                    string.Format(Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName),
                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                // Runs after success, after the caught failure and on the early exception path.
                // Both objects therefore always get back the code page they had before the write.
                groupSetting.CurrentCodePage = cp;
                graphPlotInfoManager.CurrentCodePage = cp;
            }
            // Reached only when the file was opened and the header lines were written. Records
            // skipped by the inner catch do not change this result.
            return true;
        }

        /// <summary>
        /// データ種類行の作成
        /// </summary>
        private string BuildStringDataTypeInfo()
        {
            // Cell order: date and fraction (when the manager has valid dates), the
            // module-specific cells, INDEX, one cell per shown signal, and TRIGGER last. The
            // header and record builders use this same order.
            StringBuilder stbData = new StringBuilder();
            //未観測データあり
            if (graphPlotInfoManager.IsValidDateTime)
            {
                // The date cells appear only for the four known module types. For any other type,
                // the IsValidDateTime branch adds nothing.
                if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                {	//RCPU対応
                    stbData.Append(strRCPUTypeInfoOfDateTime).Append(separator);
                }
                else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                {	//RDL対応
                    stbData.Append(strRDLTypeInfoOfDateTime).Append(separator);
                }
                //ver.2.0対応
                else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
                {
                    stbData.Append(strFX5CPUTypeInfoOfDateTime).Append(separator);
                }
                else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
                {
                    stbData.Append(strECBSTypeInfoOfDateTime).Append(separator);
                }
                //ver.2.0対応 end
            }
            // RCPU adds four cells: interval, step number, program number and program name. FX5CPU
            // adds only the interval cell. RDL and ECBS add none here.
            if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
            {	//RCPU対応
                stbData.Append(strTypeInfoOfCycle).Append(separator);
                stbData.Append(strTypeInfoOfStepNo).Append(separator);
                stbData.Append(strTypeInfoOfProgramNo).Append(separator);
                stbData.Append(strTypeInfoOfProgramName).Append(separator);
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
            {
                //ver.2.0対応
                stbData.Append(strFX5CPUTypeInfoOfCycle).Append(separator);
            }
            stbData.Append(strTypeInfoOfIndex).Append(separator);
            // Signals are taken from index 0 to ShowSignalCount - 1. The same range is used in the
            // header and records, so column i always belongs to groupSetting[i].
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                SignalConfig sig = groupSetting[i].Config;
                switch (sig.DataType)
                {
                    case Define.DATA_TYPE.BIT:
                        //<<#3251対応>>
                        stbData.AppendFormat(strTypeInfoOfBit,
                            GetBitOnStrings(i), GetBitOffStrings(i)).Append(separator);
                        break;
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                    //<<#9756対応>>
                    case Define.DATA_TYPE.BCD16:
                    case Define.DATA_TYPE.BCD32:
                        // Enum.GetName gives the member name, for example ULONG. Together with the
                        // suffix, this gives ULONG[DEC.0].
                        stbData.Append(Enum.GetName(sig.DataType.GetType(), sig.DataType));
                        stbData.Append(strTypeInfoOfInteger).Append(separator);
                        break;
                    case Define.DATA_TYPE.FLOAT:
                        stbData.Append(strTypeInfoOfFloat).Append(separator);
                        break;
                    case Define.DATA_TYPE.DOUBLE:
                        stbData.Append(strTypeInfoOfDouble).Append(separator);
                        break;
                }
            }
            // The trigger cell has no trailing separator. Only RDL lists an off string, for
            // example TRIGGER[*;-] with the defaults, while the other modules give TRIGGER[*].
            if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
            {	//RCPU対応
                stbData.AppendFormat(strTypeInfoOfTrigger + "[{0}]", GetTriggerOnStrings());
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
            {	//RDL対応
                stbData.AppendFormat(strTypeInfoOfTrigger + "[{0};{1}]",
                    GetTriggerOnStrings(), GetTriggerOffStrings());
            }
            //ver.2.0対応
            else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
            {
                stbData.AppendFormat(strTypeInfoOfTrigger + "[{0}]", GetTriggerOnStrings());
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
            {
                stbData.AppendFormat(strTypeInfoOfTrigger + "[{0}]", GetTriggerOnStrings());
            }
            //ver.2.0対応 end
            return stbData.ToString();
        }

        /// <summary>
        /// ヘッダ出力行の作成
        /// </summary>
        private string BuildStringDataHeader()
        {
            // Builds the column titles in the same order as the type line. The date part becomes
            // TIME plus msec or usec, and the signal cells hold the signal names.
            StringBuilder stbData = new StringBuilder();
            if (graphPlotInfoManager.IsValidDateTime)
            {
                //未観測データあり
                if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                {	//RCPU対応
                    stbData.Append(strHeaderOfDateTime).Append(separator);
                }
                else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                {	//RDL対応
                    stbData.Append(strRDLTypeHeaderOfDateTime).Append(separator);
                }
                //ver.2.0対応
                else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
                {
                    stbData.Append(strFX5CPUHeaderOfDateTime).Append(separator);
                }
                else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
                {
                    stbData.Append(strECBSHeaderOfDateTime).Append(separator);
                }
                //ver.2.0対応 end
            }
            if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
            {	//RCPU対応
                stbData.Append(strHeaderOfCycle).Append(separator);
                stbData.Append(strHeaderOfStepNo).Append(separator);
                stbData.Append(strHeaderOfProgramNo).Append(separator);
                stbData.Append(strHeaderOfProgramName).Append(separator);
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
            {
                //ver.2.0対応
                stbData.Append(strFX5CPUHeaderOfCycle).Append(separator);
            }
            stbData.Append(strHeaderOfIndex).Append(separator);
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                SignalConfig sig = groupSetting[i].Config;
                switch (sig.DataType)
                {
                    case Define.DATA_TYPE.BIT:
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                    case Define.DATA_TYPE.FLOAT:
                    case Define.DATA_TYPE.DOUBLE:
                    //<<#9756対応>>
                    case Define.DATA_TYPE.BCD16:
                    case Define.DATA_TYPE.BCD32:
                        // All four module branches do the same thing. A module type outside these
                        // four gets no name cell, which leaves the header one cell short per
                        // signal compared with a known type.
                        if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                        {	//RCPU対応
                            //サイトID文字の削除
                            foreach (char c in sig.Name.ToCharArray())
                            {
                                // NUL characters are dropped and every other character is kept.
                                // For example, a name stored as "D100" followed by NUL padding
                                // becomes D100.
                                if (c != '\0')
                                {
                                    stbData.Append(c);
                                }
                            }
                            stbData.Append(separator);
                        }
                        else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                        {	//RDL対応（ELVIVIA Navigator表示名）
                            //サイトID文字の削除
                            foreach (char c in sig.Name.ToCharArray())
                            {
                                if (c != '\0')
                                {
                                    stbData.Append(c);
                                }
                            }
                            stbData.Append(separator);
                        }
                        //ver.2.0対応 FX5CPUはデバイス名
                        else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
                        {
                            //サイトID文字の削除
                            foreach (char c in sig.Name.ToCharArray())
                            {
                                if (c != '\0')
                                {
                                    stbData.Append(c);
                                }
                            }
                            stbData.Append(separator);
                        }
                        else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
                        {	//ECBS対応
                            //サイトID文字の削除
                            foreach (char c in sig.Name.ToCharArray())
                            {
                                if (c != '\0')
                                {
                                    stbData.Append(c);
                                }
                            }
                            stbData.Append(separator);
                        }
                            //ver.2.0対応 end
                        break;
                }
            }
            // The trigger title ends the line with no separator after it, matching the type line
            // and the records.
            stbData.Append(strHeaderOfTrigger);
            return stbData.ToString();
        }

        /// <summary>
        /// ヘッダ部のデバイスコメント行を作成する
        /// </summary>
        /// <returns></returns>
        private string BuildStringDeviceComment()
        {
            // The line starts with empty cells so that each signal comment lands in the same
            // column as that signal's data.
            StringBuilder stbData = new StringBuilder();
            //*観測データあり
            if (graphPlotInfoManager.IsValidDateTime)
            {
                // Two empty cells are added for the date and fraction columns, but only when the
                // date columns exist. This method is only called for RCPU, so the inner check
                // always holds here.
                if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                {	//RCPU以外は「日時」出力なし
                    stbData.Append(separator);
                    stbData.Append(separator);
                }
            }
            //「サイクル」ANDのため必ず出力
            {
                // One empty cell is added for the interval column.
                stbData.Append(separator);
            }
            // Four empty cells are added for step number, program number, program name and index.
            // With date columns this makes 2 + 1 + 4 = 7 leading tabs, which is the seven cells
            // before the first signal. Without them it makes 5 tabs.
            stbData.Append(separator);
            stbData.Append(separator);
            stbData.Append(separator);
            stbData.Append(separator);
            if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
            {	//RCPU対応
                for (int i = 0; i < groupSetting.ShowSignalCount; i++)
                {
                    SignalConfig sig = groupSetting[i].Config;
                    //コメント有無
                    if (sig.IsOutputComment)
                    {
                        // Signals whose IsOutputComment is false get an empty cell, so later
                        // comments keep their columns.
                        stbData.Append(sig.Comment).Append(separator);
                    }
                    else
                    {
                        stbData.Append(separator);
                    }
                }
            }
            // Unlike the other lines, this line ends with a tab after the last signal and has no
            // trigger cell.
            return stbData.ToString();
        }

        /// <summary>
        /// データ部のデータ行を作成する
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private string BuildStringRecord(GraphPlotInfo info)
        {
            // Builds one data line in the same cell order as the header. Any exception here, such
            // as a failed cast below, escapes to WriteTsvFile's inner catch, and the record is
            // then left out of the file.
            StringBuilder stbData = new StringBuilder();
            //未観測データあり
            if (graphPlotInfoManager.IsValidDateTime)
            {
                //<<#4893対応>> ver.2.0対応
                if (info.IsValidDateTime)
                {	// 未観測データじゃない
                    // The date cells exist whenever the manager has valid dates, even if this
                    // record's own date is not valid. Each module type uses its own precision. An
                    // unknown type falls back to the millisecond format.
                    if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
                    {	//RCPU対応
                        stbData.Append(info.DateTime.ToString(strDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("RDL"))
                    {	//RDL対応
                        stbData.Append(info.DateTime.ToString(strRDLTypeDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    //ver.2.0対応
                    else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
                    {
                        stbData.Append(info.DateTime.ToString(strFX5CPUTypeDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    else if (loggingConfig.ModuleInfo.Type.Equals("ECBS"))
                    {
                        stbData.Append(info.DateTime.ToString(strECBSTypeDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                    //ver.2.0対応 end
                    else
                    {
                        stbData.Append(info.DateTime.ToString(strDateTimeFormat, DateTimeFormatInfo.InvariantInfo));
                    }
                }
                else
                {	//未観測データである
                    // The placeholder fills both date cells. The separator below then closes the
                    // fraction cell.
                    stbData.Append(InvalidDateTimeString);
                }
                // One separator serves both the formatted date and the placeholder. The tab inside
                // each one already separates the date from the fraction.
                stbData.Append(separator);
            }

            if (loggingConfig.ModuleInfo.Type.Equals("RCPU"))
            {	//RCPU対応
                // Negative interval and step number values are written as empty cells, so -1 gives
                // an empty cell and 0 gives 0.
                stbData.Append(0 <= info.Cycle ? info.Cycle.ToString() : string.Empty).Append(separator);
                stbData.Append(0 <= info.StepNumber ? info.StepNumber.ToString() : string.Empty).Append(separator);
                {
                    // A missing program number gives an empty cell. The program name is appended
                    // as it is.
                    Int32? progNo = info.ProgNo;
                    string progNoStr = (!progNo.HasValue) ? string.Empty : info.ProgNo.ToString();
                    stbData.Append(progNoStr).Append(separator);
                    stbData.Append(info.ProgName).Append(separator);
                }
            }
            else if (loggingConfig.ModuleInfo.Type.Equals("FX5CPU"))
            {
                //ver.2.0対応
                stbData
                .Append(0L <= info.Cycle ? info.Cycle.ToString() : string.Empty)
                .Append(separator);
            }

            stbData.Append(info.Index).Append(separator);
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                // The value and its status are read per signal. The type comes from the
                // configuration, not from the boxed value, so the two must agree for the casts
                // below to succeed.
                object value = info.GetRawValue(i);
                DATA_STATUS status = info.GetStatus(i);
                Define.DATA_TYPE dataType = groupSetting[i].Config.DataType;
                //ステータスがNGの場合
                if (status == DATA_STATUS.NG)
                {
                    //Infの場合
                    char ch = '0';
                    // char.TryParse succeeds only for a one-character string. For an NG value of #
                    // the cell is #, and for N it is NaN. Any other NG value, such as 5, falls
                    // through to the normal formatting for its type.
                    if (value != null && char.TryParse(value.ToString(), out ch))
                    {
                        if (ch == '#')
                        {
                            stbData.Append('#').Append(separator);
                            continue;
                        }
                        else if (ch == 'N')
                        {
                            stbData.Append("NaN").Append(separator);
                            continue;
                        }
                    }
                }
                //ステータスがOK、データタイプがFloat/Double以外の場合
                if (status == DATA_STATUS.OK
                    && dataType != Define.DATA_TYPE.FLOAT && dataType != Define.DATA_TYPE.DOUBLE)
                {
                    //<<#3386対応>>
                    char ch = '0';
                    // For OK values of non-float types, a single N is written as NaN. Float and
                    // double values go on to their own NaN checks below.
                    if (value != null && char.TryParse(value.ToString(), out ch))
                    {
                        if (ch == 'N')
                        {
                            stbData.Append("NaN").Append(separator);
                            continue;
                        }
                    }

                }
                switch (dataType)
                {
                    // A BIT value is converted with Convert.ToInt32. Only the value 1 writes the
                    // on string, and every other value, such as 0 or 2, writes the off string.
                    case Define.DATA_TYPE.BIT:
                        //<<#2809対応>> 表示形式に関わらずBITはBit[osd; osr]のフォーマット表示
                        //<<#3251対応>>
                        //<<#3376対応>>
                        if (Convert.ToInt32(info.GetRawValue(i)) == 1)
                        {
                            stbData.Append(GetBitOnStrings(i)).Append(separator);
                        }
                        else
                        {
                            stbData.Append(GetBitOffStrings(i)).Append(separator);
                        }

                        break;
                    // Integer values are appended through their own ToString, so the cell shows
                    // the stored value as it is, with no type-specific formatting.
                    case Define.DATA_TYPE.SHORT:
                    case Define.DATA_TYPE.USHORT:
                    case Define.DATA_TYPE.LONG:
                    case Define.DATA_TYPE.ULONG:
                        //格納形式に合わせたフォーマットで値を取得できる
                        stbData.Append(info.GetRawValue(i)).Append(separator);
                        break;
                    //<<#9756対応>>
                    case Define.DATA_TYPE.BCD16:
                    // BCD values are appended unchanged, just like the integer types.
                    case Define.DATA_TYPE.BCD32:
                        //後処理でdecimalにしてるので変換せず10進数をそのまま返す
                        stbData.Append(info.GetRawValue(i)).Append(separator);
                        break;
                    case Define.DATA_TYPE.FLOAT:
                        // This unboxing cast only works if the raw value is a boxed float. Any
                        // other boxed type throws, and the record is skipped.
                        float real = (float)info.GetRawValue(i);
                        if (System.Single.IsNaN(real))
                        {
                            stbData.Append("NaN").Append(separator);
                        }
                        else if (System.Single.IsInfinity(real))
                        {
                            // Infinities are written as Inf or -Inf, and NaN as NaN, instead of
                            // going through the numeric format.
                            string signalStr = string.Format("{0}Inf",
                                System.Single.IsNegativeInfinity(real) ? "-" : string.Empty);
                            stbData.Append(signalStr).Append(separator);
                        }
                        else
                        {
                            // Finite values use strFloatFormat together with the NumberFormatInfo
                            // from NumberFormatConverter.
                            stbData.AppendFormat(NumberFormatConverter.NumberFormatInfo,
                                strFloatFormat, info.GetRawValue(i)).Append(separator);
                        }
                        break;
                    case Define.DATA_TYPE.DOUBLE:
                        // This cast needs a boxed double. Otherwise it throws and the record is
                        // skipped, the same as for floats.
                        double d = (double)info.GetRawValue(i);
                        if (Double.IsNaN(d))
                        {
                            stbData.Append("NaN").Append(separator);
                        }
                        else if (Double.IsInfinity(d))
                        {
                            string signalStr = string.Format("{0}Inf",
                                Double.IsNegativeInfinity(d) ? "-" : string.Empty);
                            stbData.Append(signalStr).Append(separator);
                        }
                        else
                        {
                            stbData.AppendFormat(NumberFormatConverter.NumberFormatInfo,
                                strFloatDouble, info.GetRawValue(i)).Append(separator);
                        }
                        break;
                    default:
                        break;
                }
            }
            // The trigger cell is the last cell and has no trailing separator. A condition other
            // than these three leaves it empty.
            switch (info.TriggerCondition)
            {
                case TRIGGER_CONDITION.ON:
                    stbData.Append(GetTriggerOnStrings());
                    break;
                case TRIGGER_CONDITION.OFF:
                    stbData.Append(GetTriggerOffStrings());
                    break;
                case TRIGGER_CONDITION.ONOFF:
                    // ONOFF joins both strings with a semicolon, which gives *;- with the
                    // defaults.
                    stbData.Append(GetTriggerOnStrings()).Append(';').Append(GetTriggerOffStrings());
                    break;
            }
            return stbData.ToString();
        }

        //<<#3251対応>>
        private string GetBitOnStrings(int index)
        {
            // Returns the signal's configured BitOnStr. It falls back to 1 when there is no group
            // setting, the index is outside 0 to ShowSignalCount - 1, the config is not a
            // LoggingDataConfig, or the string is empty.
            if (groupSetting == null)
            {
                return strInitBitOn;
            }
            if (0 <= index && groupSetting.ShowSignalCount > index)
            {
                LoggingDataConfig logSig = groupSetting[index].Config as LoggingDataConfig;
                if (logSig != null && !string.IsNullOrEmpty(logSig.BitOnStr))
                {
                    return logSig.BitOnStr;
                }
            }
            return strInitBitOn;
        }

        //<<#3251対応>>
        private string GetBitOffStrings(int index)
        {
            // Works like GetBitOnStrings but reads BitOffStr and falls back to 0.
            if (groupSetting == null)
            {
                return strInitBitOff;
            }
            if (0 <= index && groupSetting.ShowSignalCount > index)
            {
                LoggingDataConfig logSig = groupSetting[index].Config as LoggingDataConfig;
                if (logSig != null && !string.IsNullOrEmpty(logSig.BitOffStr))
                {
                    return logSig.BitOffStr;
                }
            }
            return strInitBitOff;
        }

        private string GetTriggerOnStrings()
        {
            if (groupSetting == null)
            {
                return strInitTriggerOn;
            }
            // This local shadows the loggingConfig property and repeats its lookup. The on string
            // falls back to * when there is no config or TriggerOnStr is empty.
            LoggingConfig loggingConfig = groupSetting.Config as LoggingConfig;
            if (loggingConfig != null && !string.IsNullOrEmpty(loggingConfig.TriggerOnStr))
            {
                return loggingConfig.TriggerOnStr;
            }
            return strInitTriggerOn;
        }

        private string GetTriggerOffStrings()
        {
            if (groupSetting == null)
            {
                return strInitTriggerOff;
            }
            // Same lookup for the off string, which falls back to - when TriggerOffStr is empty.
            LoggingConfig loggingConfig = groupSetting.Config as LoggingConfig;
            if (loggingConfig != null && !string.IsNullOrEmpty(loggingConfig.TriggerOffStr))
            {
                return loggingConfig.TriggerOffStr;
            }
            return strInitTriggerOff;
        }

        /// <summary>
        /// 保存ディレクトリ取得
        /// </summary>
        /// <returns></returns>
        private string GetSaveDirectoryPath()
        {
            // Returns the directory remembered from the last export if it still exists.
            // Directory.Exists returns false for a null or empty path, so an unset value also
            // falls back.
            string path = RegistryAccessor.GetTxtOutputPath();
            if (!Directory.Exists(path))
            {
                // Falls back to the user's Personal folder.
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            return path;
        }
        #endregion
    }
}
