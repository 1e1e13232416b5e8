/*
 * Startup for the viewer. Main registers handlers for unhandled exceptions, sets the UI culture
 * and encodings, reads the launcher arguments into the static Define.LAUNCHER_TOOL and
 * Define.LAUNCHER_PLCSERIES, and then asks StartServiceUtil.Start whether to go on. When Start
 * returns true, Main attaches the client managers, loads module info, builds MainFrame with the
 * splash form and runs the message loop. When it returns false, ShowMsgForMultiStart may send a
 * message to an existing viewer window through WM_COPYDATA. Because the later checks read the
 * Define values, SetLancherStartInfo must run before them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.StartServices;
using System.Threading;
using System.Globalization;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Diagnostics;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Win32;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GXLVCursorInfo;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// The class included the method which executes the entrance method.
    /// </summary>
    static class Program
    {
        #region Declaration
        /// <summary>
        /// Main Frame form
        /// </summary>
        public static MainFrame ThisApplication = null;
        /// <summary>
        /// allcated memory
        /// </summary>
        public static IntPtr intpMessageBox;
        #endregion

        #region import method

        /// <summary>
        /// Get process freq
        /// </summary>
        /// <param name="x">x</param>
        /// <returns>process freq</returns>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceCounter(ref long x);

        /// <summary>
        /// Get process info
        /// </summary>
        /// <param name="x">x</param>
        /// <returns>process info</returns>
        [DllImport("kernel32.dll")]
        private static extern short QueryPerformanceFrequency(ref long x);

        #region MainWindow多重起動
        /// <summary>
        /// Get window handle 
        /// </summary>
        /// <param name="lpClassName">ClassName</param>
        /// <param name="lpWindowName">WindowName</param>
        /// <returns>IntPtr</returns>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        /// <summary>
        /// send a message
        /// </summary>
        /// <param name="hWnd">destination process</param>
        /// <param name="Msg">message</param>
        /// <param name="wParam">variable</param>
        /// <param name="lParam">data</param>
        /// <returns>int</returns>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
            int hWnd,                       // handle of destination window
            int Msg,                        // message
            int wParam,                     // 
            ref COPYDATASTRUCT lParam       // data
        );
        #endregion
        #endregion

        #region Constructors and Destructor

        #region Methods

        /// <summary>
        /// The entrance method of this application
        /// </summary>
        /// <param name="args">execution parameters</param>
        [STAThread]
        static void Main(string[] args)
        {
#region Catch the unexpected handled exceptions.
            // If the handlers cannot be registered, the viewer shows the can't-run message and
            // exits before any other setup.
            try
            {
                ExceptionCatcher ec = new ExceptionCatcher();//unhandled exceptions catcher
                //release unprocessed thread exceptions
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ec.OnThreadException);
                //release unprocessed exceptions
                Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(ec.OnUnhandledException);
            }
            catch (System.Exception)
            {
                MessageBox.Show(Resources.VIEWER_CANT_RUN_MSG, Resources.VIEWER_APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
#endregion
            try
            {
                // Reserves 262144 bytes (256 KiB) of unmanaged memory and exposes it through the
                // public static field intpMessageBox.
                intpMessageBox = Marshal.AllocHGlobal(262144);
                // Failures in language and encoding setup are swallowed. If ReflectDisplayLanguage
                // throws, the PreviousEncoding assignment in the same try block is skipped.
                try
                {
                    //the necessary processing at the language switch
                    ReflectDisplayLanguage(args);
                    EncodingUtil.PreviousEncoding = Encoding.GetEncoding(CodePage.SIMPLIFIED_CHINESE_CODEPAGE);
                }
                catch
                {
                    //Not processed
                }
                string sTmp = DateUtil.DatePattern;
                string sTmp2 = C1FlexExtensions.DateUtil.DatePattern;
                Define.VIEWER_TITLE = Resources.VIEWER_APP_TITLE;
                // MemoryFailPoint(100) checks that roughly 100 MB can be allocated. Only
                // NotImplementedException is caught here, so an InsufficientMemoryException
                // reaches the outer catch and leaves Main.
                try { new MemoryFailPoint(100); } catch (NotImplementedException) { } // not implemented on Mono
                StartServiceUtil ssu = new StartServiceUtil(true);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT
                    && Environment.OSVersion.Version.Major >= 5)
                {
                    // -1 is ASFW_ANY, which lets any process set the foreground window. The call
                    // is made only on NT-family Windows at major version 5 or later.
                    win32api.AllowSetForegroundWindow(-1);// enable multi logviewer execution.
                }
                // Must run before the GPPW3 check below, because that check reads the
                // LAUNCHER_TOOL and LAUNCHER_PLCSERIES values set here.
                SetLancherStartInfo(args);
#region 【GPPW 3 相当】 このツールは対象外
                // A GPPW3 launch whose series lookup gave an empty string is refused with a
                // message, before StartServiceUtil.Start is called.
                if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3 && Define.LAUNCHER_PLCSERIES == string.Empty)
                {
                    MessageBox.Show(Resources.NotLancherStartNoSupportPCTypeMessage, Resources.VIEWER_APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
#endregion

                // The arguments must be set before Start is called.
                ssu.Args = args;

                if (ssu.Start())
                {
                    // Both calls must come before the first window is created, which is the splash
                    // form below. SetCompatibleTextRenderingDefault throws
                    // InvalidOperationException once a window exists.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    //'10/03/30 UnitManagement add start
                    using (DZClientManager dcm = DZClientManager.getInstance())
                    using (DZClientManager2 dcm2 = DZClientManager2.getInstance())
                    using (AbstractDZClientManager cm = DZConnectionStringManager.getInstance())
                    using (DZConnectionStringManager2 cm2 = DZConnectionStringManager2.getInstance())
                    using (var cSplashWindow = new OpeningForm()) 
                    {
                        // The splash form is shown before the attaches, so it stays visible during
                        // attach and module loading. The using block disposes it after
                        // Application.Run returns.
                        cSplashWindow.Show();//'10/03/30 UnitManagement add mark 
                        // Any code other than CDZClientlib.Success aborts startup. The code is
                        // written in lowercase hex with no prefix, so a result of 4097 gives
                        // "NotAttach DZClient : 1001". The thrown exception unwinds the using
                        // blocks, which disposes the managers.
                        uint iRet = dcm.Attach();
                        if (CDZClientlib.Success != iRet)
                        {
                            Exception exc = new Exception(String.Format("NotAttach DZClient : {0}", Convert.ToString(iRet, 16)));
                            throw exc;
                        }
                        // The second attach is tried only after the first one succeeds, and it
                        // fails the same way.
                        iRet = cm.Attach();
                        if (CDZClientlib.Success != iRet)
                        {
                            Exception exc = new Exception(String.Format("NotAttach DZClient : {0}", Convert.ToString(iRet, 16)));
                            throw exc;
                        }
                        // Runs only after both attaches have succeeded.
                        ModuleInfoManagement.Load();
                        //'10/03/30 UnitManagement add end 

                        ThisApplication = new MainFrame();
                        // Hands the splash form to the main form. Disposal still belongs to the
                        // enclosing using block.
                        ThisApplication.SplashWindow = cSplashWindow;

                        //GXLogViewer 対応 GXLogViewerを解放する。
                        try
                        {
                            // Errors while releasing the COM objects are ignored, so the main form
                            // still runs.
                            ReleaseGXLogViewerInfoObject();
                        }
                        catch (System.Exception)
                        {
                        }                        

                        // Blocks until the main form closes. Only then do the using blocks dispose
                        // the splash form and the managers.
                        Application.Run(ThisApplication);
                    }
                }
                else
                {
                    // Reached when Start returns false.
                    ShowMsgForMultiStart(args);
                }
            }
            catch (System.Exception ex)
            {
                // Every exception from the startup path leaves Main here.
                throw ex;
            }
        }

        #region 发射启动时传递参数

        /// <summary>
        /// 发射启动时传递参数
        /// </summary>
        /// <param name="args">执行参数</param>
        private static void SetLancherStartInfo(string[] args)
        {
            // Any exception in this method, such as an index out of range or a failed table
            // lookup, leaves LAUNCHER_TOOL as NONE_OTHER.
            try
            {
                // With exactly three arguments, args[1] is the series and args[2] the tool. If
                // either one is empty, LAUNCHER_TOOL is not assigned at all.
                if (args.Length == 3)
                {
                    if (!string.IsNullOrEmpty(args[1]) && !string.IsNullOrEmpty(args[2]))
                    {
                        switch (args[2])
                        {
                            case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.SWnDN_GPPW2:
                                Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.GPPW2;
                                // For GPPW2 the series is stored exactly as passed.
                                Define.LAUNCHER_PLCSERIES = args[1];
                                break;
                            default:
                                Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.NONE_OTHER;
                                break;
                        }
                    }
                }
                else if(LancherUtil.IsGXW3LancherRun(args))
                {
                    // This branch runs only when args.Length is not 3. If args[2] does not exist,
                    // the catch below handles it.
                    switch (args[2])
                    {
                        case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.SWnDN_GPPW3:
                            Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.GPPW3;
                            using (var spt = new SupportPCTypeTable())
                            {
                                // For GPPW3 the series is converted through SupportPCTypeTable
                                // instead of being copied. An empty result makes Main exit at the
                                // GPPW3 check.
                                Define.LAUNCHER_PLCSERIES = spt.GetChangePcStringSeries(args[1]);
                            }
                            break;
                        default:
                            Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.NONE_OTHER;
                            break;
                    }
                }
                else
                {
                    Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.NONE_OTHER;
                }
            }
            catch
            {
                Define.LAUNCHER_TOOL = Define.LAUNCHER_TOOL_KIND.NONE_OTHER;
            }
        }
        #endregion

        #region 【メインウィンドウの多重起動】
        /// <summary>
        /// 获取启动程序的进程
        /// </summary>
        /// <param name="processName">进程名</param>
        /// <param name="windowTitle">窗口标题</param>
        /// <returns>获取启动程序的进程</returns>
        public static Process GetProcessInfo(string processName, string windowTitle)
        {
            // When nothing matches, the caller gets a new Process that is bound to no running
            // process, not null.
            Process p = new Process();
            Process[] ps = Process.GetProcesses();

            foreach (Process _p in ps)
            {
                // The first match in GetProcesses order wins. The title only has to begin with
                // windowTitle, so longer titles also match.
                if (_p.ProcessName == processName && _p.MainWindowTitle.StartsWith(windowTitle))
                {
                    p = _p;
                    break;
                }
            }

            return p;
        }

        /// <summary>
        /// Show MSG For Multi Start
        /// </summary>
        /// <param name="args">args</param>
        private static void ShowMsgForMultiStart(string[] args)
        {
            // Only launcher starts, GPPW2 or a GXW3 launch, notify the running viewer. A plain
            // second start returns silently.
            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW2
                || LancherUtil.IsGXW3LancherRun(args))
            {
                Process p = GetProcessInfo("GLViewer", Resources.VIEWER_APP_TITLE);
                // With a null class name, FindWindow matches a top-level window by its exact
                // title.
                IntPtr subHandle = FindWindow(null, p.MainWindowTitle.ToString());

                if (subHandle != IntPtr.Zero)
                {
                    // 尝试在其它父窗体中写窗体的数据
                    // Create data
                    string strMessage = Resources.VIEWER_MSG_ALREADY_STARTED_ERR;
                    // The byte array is used only to size cbData. The string itself goes in lpData
                    // and is marshalled as COPYDATASTRUCT declares it.
                    byte[] sarr = System.Text.Encoding.Default.GetBytes(strMessage);
                    int len = sarr.Length;
                    COPYDATASTRUCT cds = default(COPYDATASTRUCT);
                    cds.dwData = (IntPtr)0;
                    cds.lpData = strMessage;
                    // If the message is "abc" in a single-byte code page, GetBytes gives 3 bytes
                    // and cbData is set to 4.
                    cds.cbData = len + 1;    // One extra byte for the \0 character
                    // SendMessage blocks until the target window has processed WM_COPYDATA.
                    SendMessage((int)subHandle, Win32Const.WM_COPYDATA
                        , 0, ref cds
                    );
                }
            }
        }
        #endregion
        /// <summary>
        /// reflect the display language
        /// </summary>
        /// <param name="args">args</param>
        private static void ReflectDisplayLanguage(string[] args)
        {
            int nLanguageID;
            // A GXW3 launch takes the language from args[3], so that launch needs at least four
            // arguments. Any other start reads the language from the registry.
            if (LancherUtil.IsGXW3LancherRun(args))
            {
                nLanguageID = GetParamLanguageID(args[3]);
            }
            else
            {
                nLanguageID = RegistryAccessor.GetLanguageID();
            }

            // -1 means no language was found. GetParamLanguageID never returns -1, so the fallback
            // below applies only on the registry path.
            if (nLanguageID != -1) //have get had language id
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(nLanguageID);
            }
            else
            {
                // The OS UI language is kept only when it is English, Simplified Chinese or
                // Japanese. For example, a German OS falls back to English.
                switch (CultureInfo.InstalledUICulture.LCID)
                {
                    case LanguageCode.ENGLISH:
                    case LanguageCode.SIMPLIFIED_CHINESE:
                    case LanguageCode.JAPANESE:
                        //Set UICulture as OS setting
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureInfo.InstalledUICulture.LCID); 
                        break;
                    default:
                        //Default is English
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(LanguageCode.ENGLISH);
                        break;
                }
            }
            try
            {
                // An encoding name the platform does not recognize makes GetEncoding throw, and
                // the catch falls back to Encoding.Default.
                string defaultEncoding = RegistryAccessor.GetDefaultEncoding();
                EncodingUtil.DefaultEncoding = Encoding.GetEncoding(defaultEncoding);
            }
            catch
            {
                //Not processed
                EncodingUtil.DefaultEncoding = Encoding.Default;
            }
        }
        #endregion

        #region GXLogViewer 対応 GXLogViewerを解放する。
        /// <summary>
        /// GXLogViewer情報の解放
        /// </summary>
        private static void ReleaseGXLogViewerInfoObject()
        {
            GXLogViewerInfoAccessor gxlva = null;
            try
            {
                // The culture name comes from the UI culture set by ReflectDisplayLanguage, so
                // this method must run after that call.
                gxlva = new GXLogViewerInfoAccessorClass();
                gxlva.Culture = Thread.CurrentThread.CurrentUICulture.TextInfo.CultureName;
                byte bLen = gxlva.Length;
                // Length is a byte, so the loop runs at most 255 times, and the byte counter
                // cannot overflow before it stops. When Length is 0 the loop does not run.
                for (byte bCnt = 0; bCnt < bLen; bCnt++)
                {
                    IGXLogViewerInfo gxli = gxlva.get_LogViewerInfo(bCnt);
                    if (gxli != null)
                    {
                        // Releases the runtime wrapper for each entry that is not null. Null
                        // entries are skipped.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(gxli);
                        gxli = null;
                    }
                }
            }
            finally
            {
                // The finally block releases the accessor even when enumerating the entries
                // throws. The exception still propagates to Main, which ignores it.
                if (gxlva != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(gxlva);
                    gxlva = null;
                }
            }
        }
        #endregion

        #region 起動ツールのランチャーで渡されたコマンドラインの言語をIDに変換する
        /// <summary>
        /// Maps a launcher culture string to an LCID. For example, DISPLAY_CULTURE_JA_JP gives
        /// LanguageCode.JAPANESE.
        /// </summary>
        public static int GetParamLanguageID(string strLang)
        {
            int intLang = 0;
            switch (strLang)
            {
                case Define.DISPLAY_CULTURE_ZH_CN: //Simple Chainese version
                    intLang = LanguageCode.SIMPLIFIED_CHINESE;
                    break;
                case Define.DISPLAY_CULTURE_EN_US://Englilsh version
                    intLang = LanguageCode.ENGLISH;
                    break;
                case Define.DISPLAY_CULTURE_JA_JP://Japanese version
                    intLang = LanguageCode.JAPANESE;
                    break;
                // Unknown, empty or null strings map to English, so this method never returns -1.
                default:
                    intLang = LanguageCode.ENGLISH;
                    break;
            }
            return intLang;
        }
        #endregion
    }
    #endregion

}
