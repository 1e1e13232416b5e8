/*
 * Tests the viewer's real-time monitoring against a simulated CPU chosen by CPUSIM_MODEL and a
 * simulated logger unit on the loopback address. The unit's settings and distributed data come
 * from text and binary files written into its folder. The tests cover setting files, unit
 * distribution, RCPU scans, trend and event windows, pausing and ending, device checkers and the
 * condition panel's checks. Windows come from the main frame controller's private factory methods
 * called by reflection, and private fields such as the records manager, legend grid and status
 * label are read the same way. Waits pump messages with Application.DoEvents under bounded sleeps,
 * and each change to CPUSIM_MODEL is undone in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007 real-time monitor.
    public class Part007RealTimeTests
    {
        /// <summary>
        /// Builds a fresh two-device setting on each call: D100 as a word, M0 as a bool, the
        /// default RCPU buffer size, a once-only trigger on M10 keeping 50 records after it, and
        /// the RCPU file version. Because a new object is built each time, its FileVersion can be
        /// compared with one read from a file.
        /// </summary>
        private static RealTimeMonitorSettingInfo TwoDeviceSetting()
        {
            RealTimeMonitorSettingInfo info = new RealTimeMonitorSettingInfo();
            foreach (string name in new[] { "D100", "M0" })
            {
                Device device = new Device();
                device.DeviceName = name;
                device.DeviceType = name == "M0" ? DeviceType.BoolType : DeviceType.WordType;
                info.DeviceSetting.Devices.Add(device);
            }
            info.MonitorConditionSetting.BufferSize = MonitorConditionSetting.BUFFERSIZE_DEFAULT_RCPU;
            info.MonitorConditionSetting.TriggerSetting.TriggerType = TriggerType.Once;
            info.MonitorConditionSetting.TriggerSetting.TriggerCondition.Device = "M10";
            info.MonitorConditionSetting.TriggerSetting.RecordCountAfterTrigger = 50;
            info.SetFileVersion(Define.LOGGING_OBJECT.RCPU);
            return info;
        }

        [Fact]
        public void MonitorSettingFile_IsReadBackAsWritten()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                // The file is written and read back with both results checked, then each field is
                // compared; the buffer size reads back as 256 from the RCPU default.
                Assert.Equal(RealTimeMonitorSettingWriter.WriteResult.No_Error, new RealTimeMonitorSettingWriter().WriteSettingFile(path, TwoDeviceSetting()));
                RealTimeMonitorSettingInfo read;
                Assert.Equal(RealTimeMonitorSettingReader.ReadResult.No_Error, new RealTimeMonitorSettingReader().ReadSettingFile(path, out read));
                Assert.Equal(new[] { "D100", "M0" }, read.DeviceSetting.Devices.ConvertAll(d => d.DeviceName).ToArray());
                Assert.Equal(DeviceType.BoolType, read.DeviceSetting.Devices[1].DeviceType);
                Assert.Equal(TriggerType.Once, read.MonitorConditionSetting.TriggerSetting.TriggerType);
                Assert.Equal("M10", read.MonitorConditionSetting.TriggerSetting.TriggerCondition.Device);
                Assert.Equal(50, read.MonitorConditionSetting.TriggerSetting.RecordCountAfterTrigger);
                Assert.Equal(256, read.MonitorConditionSetting.BufferSize);
                Assert.Equal(TwoDeviceSetting().FileVersion, read.FileVersion);
            }
            finally
            {
                // Deleting here removes the file even when an assert fails; File.Delete does not
                // throw when the file is missing.
                File.Delete(path);
            }
        }

        [Fact]
        public void MonitorSettingFile_TooLongPathIsReportedAsAResult()
        {
            // A 300-character name is past the 260-character Windows path limit, and the writer
            // must return ToLongPath_Error rather than throw.
            string path = Path.Combine(Path.GetTempPath(), new string('a', 300) + ".xml");
            Assert.Equal(RealTimeMonitorSettingWriter.WriteResult.ToLongPath_Error, new RealTimeMonitorSettingWriter().WriteSettingFile(path, TwoDeviceSetting()));
        }

        // The logger-unit stand-in of Part007OnlineTests (127.0.0.1:49900) with a trend and an event setting.
        private static UnitClient ConnectedUnit()
        {
            // Writes the unit's setting files and distribution data, then connects. logging.txt
            // starts with the code page 65001 that GetLoggingSetting returns, then one
            // tab-separated row per setting: 1 enabled as "Line A", and 2 disabled as "Unused".
            // event.txt holds enabled event setting 3, "Alarms", and datalist_1.txt gives setting
            // 1 the signals Temp (SHORT, 2 bytes) and Speed (FLOAT, 4 bytes).
            string unit = Path.Combine(Part007OnlineTests.unitDir, "_unit");
            File.WriteAllText(Path.Combine(unit, "logging.txt"), "65001\n1\t1\tLine A\t0\t0\t100\t0\t1\t0\n2\t0\tUnused\t0\n");
            File.WriteAllText(Path.Combine(unit, "event.txt"), "65001\n3\t1\tAlarms\n");
            File.WriteAllText(Path.Combine(unit, "datalist_1.txt"), "1\tTemp\tSHORT\t2\n2\tSpeed\tFLOAT\t4\n");
            using (MemoryStream records = new MemoryStream())
            {
                // Three length-prefixed records: record i is the 4-byte length 2 then the bytes i
                // and 0. The file is therefore 3 × 6 = 18 bytes, beginning 02 00 00 00 00 00.
                for (byte i = 0; i < 3; i++)
                {
                    records.Write(BitConverter.GetBytes(2), 0, 4);
                    records.Write(new byte[] { i, 0 }, 0, 2);
                }
                File.WriteAllBytes(Path.Combine(unit, "distribute_1.bin"), records.ToArray());
            }
            UnitClient client = new UnitClient(new LoggerUnitInfo { SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT, ConnectionType = Define.UNIT_CONNECTION_TYPE.IP_ADDRESS, IPAddress = IPAddress.Loopback });
            // Connect is retried every 100 ms while the unit starts. Failures on attempts 0 to 49
            // are caught, and attempt 50's exception escapes because the filter is false, about 5
            // s in all.
            for (int i = 0; ; i++)
            {
                try
                {
                    client.Connect();
                    return client;
                }
                catch (GalleRex.HsDataLoggerUnit.UnitManageClientException) when (i < 50)
                {
                    Thread.Sleep(100);   // the stand-in is still starting
                }
            }
        }

        [Fact]
        public void UnitClient_DistributesTheChosenSignalsOfALoggingSetting()
        {
            using (UnitClient client = ConnectedUnit())
            {
                LoggingSettingInfo[] settings;
                int codePage;
                // The enabled flags follow the rows of logging.txt: true for setting 1, false for
                // setting 2.
                Assert.True(client.GetLoggingSetting(out settings, out codePage));
                Assert.Equal(65001, codePage);
                Assert.Equal(new[] { true, false }, Array.ConvertAll(settings, s => s.Enabled));
                Assert.Equal(Define.LOGGING_SETTING_KIND.TREND_SETTING, settings[0].Kind);

                int received = 0;
                // Callbacks arrive on another thread, hence Interlocked.
                client.DistributeDataReceived += data => Interlocked.Increment(ref received);
                ArrayList signals = new ArrayList();
                ushort errCode;
                // Asking setting 1 for signal number 2 only must fill the list with Speed's
                // configuration alone; then up to 5 s are given for two distributions before
                // ending.
                Assert.True(client.BeginDistributeLoggingData(1, new[] { 2 }, signals, out errCode));
                Assert.Equal("Speed", ((SignalConfig)Assert.Single(signals)).Name);
                for (int i = 0; i < 50 && received < 2; i++) Thread.Sleep(100);
                Assert.True(received >= 2);
                Assert.True(client.EndDistributeLoggingData());
            }
        }

        [Fact]
        public void EventSettingReader_AcceptsAnEnabledEventSettingOfTheUnit()
        {
            // Connecting once and disposing writes the unit's files and waits until the unit
            // answers. The reader then checks enabled event setting 3 over the network, with null
            // as the second argument, and fills the setting name from event.txt.
            ConnectedUnit().Dispose();
            LocationOfFile location = new LocationOfFile();
            location.SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT;
            location.ConnectionType = Define.UNIT_CONNECTION_TYPE.IP_ADDRESS;
            location.ServerAddress = IPAddress.Loopback;
            location.LoggingSettingNo = 3;
            Assert.True(new EventSettingReader().CheckEventCondition(location, null));
            Assert.Equal("Alarms", location.LoggingSettingName);
        }

        [Fact]
        public void UnitClient_DistributesAnEventSettingThatHasNoDataListAtItsOwnCycle()
        {
            using (UnitClient client = ConnectedUnit())
            {
                // event setting 3 distributes every 2 s; the logging settings have no number 3
                File.WriteAllText(Path.Combine(Part007OnlineTests.unitDir, "_unit", "event.txt"), "65001\n3\t1\tAlarms\t1\t0\t0\t0\t2\n");
                // one record: the event binary header with no events
                byte[] header = { 12, 0, 0, 0, 0, 0, 0xE9, 0xFD, 0, 0, 2, 0, 0, 0, 0, 0 };
                // event.txt was rewritten after connecting, for a setting 3 that has no data list,
                // and distribute_3.bin is a single 16-byte record.
                File.WriteAllBytes(Path.Combine(Part007OnlineTests.unitDir, "_unit", "distribute_3.bin"), header);
                List<long> received = new List<long>();
                Stopwatch watch = Stopwatch.StartNew();
                // Callback times come from one Stopwatch and are added under a lock because they
                // arrive on another thread.
                client.DistributeDataReceived += data => { lock (received) received.Add(watch.ElapsedMilliseconds); };
                ushort errCode;
                // No signal numbers and an empty list are passed, since the event setting has no
                // data list.
                Assert.True(client.BeginDistributeLoggingData(3, new int[0], new ArrayList(), out errCode));
                for (int i = 0; i < 60 && received.Count < 2; i++) Thread.Sleep(100);
                Assert.True(client.EndDistributeLoggingData());
                lock (received)
                {
                    Assert.True(received.Count >= 2);
                    // The wait allows 6 s for two callbacks; the gap between the first two must
                    // lie between 1700 and 4000 ms, around the 2 s cycle.
                    Assert.InRange(received[1] - received[0], 1700, 4000);
                }
            }
        }

        // The CPU stand-in as an RCPU scans every 10 ms from the monitor's start; the viewer's client
        // asks for one scan at a time, as often as it can.
        [Fact]
        public void RcpuClient_ReceivesEachScanTheCpuMadeOnceWithItsValues()
        {
            // The former value is saved so finally can restore it; a null restores by removing the
            // variable.
            string model = Environment.GetEnvironmentVariable("CPUSIM_MODEL");
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "RCPU");
            RealTimeMonitorSettingInfo setting = TwoDeviceSetting();
            LoggerUnitInfo cpu = new LoggerUnitInfo { SelectObject = Define.LOGGING_OBJECT.RCPU, DzConnectData = new CDZCnctData { szHostAddress = "127.0.0.1", lTimeOut = 5000 } };
            List<short> d100 = new List<short>();
            bool bitsFollow = true;
            try
            {
                using (RCPUClient client = new RCPUClient(null, cpu))
                {
                    // a scan is D100 (word) then M0 (bit, 2 bytes): D100 counts up from 100, M0 toggles every 5 scans
                    client.RealTimeMonitorDataReceived += (count, data) =>
                    {
                        // Each scan is 4 bytes: D100 at s × 4 and M0 at s × 4 + 2. M0 must equal
                        // ((D100 − 100) / 5) % 2 with integer division, so D100 104 gives 0, 105
                        // gives 1 and 110 gives 0. bitsFollow stays true only while every scan
                        // matches.
                        lock (d100)
                            for (int s = 0; s < count; s++)
                            {
                                d100.Add(BitConverter.ToInt16(data, s * 4));
                                bitsFollow &= BitConverter.ToInt16(data, s * 4 + 2) == (d100[d100.Count - 1] - 100) / 5 % 2;
                            }
                    };
                    DateTime start;
                    Assert.True(client.Connect());
                    Assert.True(client.SetRealTimeMonitorCondition(setting, out start));
                    Stopwatch watch = Stopwatch.StartNew();
                    Assert.True(client.StartRealTimeMonitor());
                    // Waits up to 5 s for 10 scans.
                    for (int i = 0; i < 50 && d100.Count < 10; i++)
                        Thread.Sleep(100);   // at least 10 scans, however slowly a busy machine runs the worker
                    Assert.True(client.StopRealTimeMonitor(setting));
                    // The CPU makes one scan per 10 ms from the start, so at most elapsed / 10 + 1
                    // scans exist: after 230 ms, 24. More received values than that would mean a
                    // scan came twice.
                    long made = watch.ElapsedMilliseconds / 10 + 1;
                    lock (d100)
                    {
                        Assert.InRange(d100.Count, 10, made);
                        Assert.Equal(100, d100[0]);
                        // The first value is 100 and no value is at or below the one before it, so
                        // each scan arrived once and in order.
                        Assert.Empty(d100.Where((v, i) => i > 0 && v <= d100[i - 1]));
                        Assert.True(bitsFollow);
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CPUSIM_MODEL", model);
            }
        }

        /// <summary>
        /// Prepares what Program.Main would. The private static realTimeList of
        /// ModuleInfoManagement is filled from ModuleInfo_en-US.xml in the test's base folder, and
        /// Program.ThisApplication gets a MainFrame. Both steps check first, so calls from several
        /// tests leave one list and one frame for the process.
        /// </summary>
        private static void AsInTheProgram()
        {
            // As Program.Main's ModuleInfoManagement.Load, the real-time modules from the test's folder
            IList modules = (IList)typeof(ModuleInfoManagement).GetField("realTimeList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModuleInfo", "ModuleInfo_en-US.xml"));
            if (modules.Count == 0)
                foreach (XmlNode node in document.DocumentElement.SelectNodes(ModuleInfoManagement.NODENAME_REALTIME))
                    modules.Add(new ModuleInfo(node));
            FieldInfo application = typeof(MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication");
            if (application.GetValue(null) == null)
                application.SetValue(null, new MainFrame());   // the windows report to the main frame, as in the program
        }

        [Fact]
        public void RcpuMonitorWindow_NamesItsSignalsAfterTheDevices()
        {
            AsInTheProgram();
            // The CPU is an LCPU: it refuses the RCPU monitor (whose message is closed as a user would),
            // so that only the window's own set-up runs.
            string model = Environment.GetEnvironmentVariable("CPUSIM_MODEL");
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "LCPU");
            // Every 100 ms the timer closes any modal form, such as the message shown when the CPU
            // refuses the monitor; it ticks while that form's modal loop runs on this thread.
            System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 100 };
            ok.Tick += delegate { foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) form.Close(); };
            ok.Start();
            try
            {
                RealTimeMonitorSettingInfo setting = TwoDeviceSetting();
                LocationOfFile cpu = new LocationOfFile { SelectObject = Define.LOGGING_OBJECT.RCPU, DzConnectData = new CDZCnctData { szHostAddress = "127.0.0.1", lTimeOut = 5000 } };
                // GetRealTimeMonitorTrendWindow is private, so it is called by reflection on a new
                // MainFrameController with the location, the setting and display data.
                RealTimeMonitorTrendWindow window = (RealTimeMonitorTrendWindow)typeof(MainFrameController).GetMethod("GetRealTimeMonitorTrendWindow", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new MainFrameController(), new object[] { cpu, setting, new DisplayRealTimeData() });
                // as the settings form's Start Monitor does
                Assert.False((bool)typeof(RealTimeMonitorTrendWindow).GetMethod("StartMonitor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { setting }));
                // StartMonitor must return false against the LCPU, yet the window's signals are
                // still named D100 and M0 after the devices.
                Assert.Equal(new[] { "D100", "M0" }, window.groupSetting.AllSignals.Cast<SignalSetting>().Select(s => s.Config.Name));
            }
            finally
            {
                // Disposing the timer stops it before the model is restored.
                ok.Dispose();
                Environment.SetEnvironmentVariable("CPUSIM_MODEL", model);
            }
        }

        // Online > End Monitor, then Begin Monitor: the CPU monitor starts again with the devices it had
        [Fact]
        public void RcpuMonitorWindow_BeginsAgainAfterEndMonitor()
        {
            AsInTheProgram();
            string model = Environment.GetEnvironmentVariable("CPUSIM_MODEL");
            Environment.SetEnvironmentVariable("CPUSIM_MODEL", "RCPU");
            try
            {
                RealTimeMonitorSettingInfo setting = TwoDeviceSetting();
                LocationOfFile cpu = new LocationOfFile { SelectObject = Define.LOGGING_OBJECT.RCPU, DzConnectData = new CDZCnctData { szHostAddress = "127.0.0.1", lTimeOut = 5000 } };
                using (RealTimeMonitorTrendWindow window = (RealTimeMonitorTrendWindow)typeof(MainFrameController).GetMethod("GetRealTimeMonitorTrendWindow", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new MainFrameController(), new object[] { cpu, setting, new DisplayRealTimeData() }))
                {
                    // Reading Handle forces the window's handle to be created before the monitor
                    // starts.
                    Assert.NotEqual(IntPtr.Zero, window.Handle);   // the scans reach the window through its handle
                    Assert.True((bool)typeof(RealTimeMonitorTrendWindow).GetMethod("StartMonitor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { setting }));
                    // The records manager is a private field of AbsTrendWindow, read by reflection
                    // to see how many records arrived.
                    GraphPlotInfoManager records = (GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                    // Two rounds: each pumps messages for up to 5 s until records exist, ends the
                    // monitor and checks that records were kept. Between the rounds the graph is
                    // cleared and the monitor begun again, and the signal names must still be D100
                    // and M0 afterwards.
                    for (int round = 0; round < 2; round++)
                    {
                        for (int i = 0; i < 50 && records.AllDataLength == 0; i++)
                        {
                            // DoEvents lets the window process the scans delivered through its
                            // handle while the thread waits.
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        window.EndMonitor();
                        Assert.NotEqual(0, records.AllDataLength);
                        if (round == 0)
                        {
                            window.ClearGraph();
                            window.BeginMonitor();
                        }
                    }
                    Assert.Equal(new[] { "D100", "M0" }, window.groupSetting.AllSignals.Cast<SignalSetting>().Select(s => s.Config.Name));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CPUSIM_MODEL", model);
            }
        }

        // A logger-unit real-time window on setting 4 of the unit: Temp (SHORT), Speed (FLOAT), Count (LONG);
        // its record holds 7, 2.5 and 1234
        private static RealTimeTrendWindow LineBWindow()
        {
            // Starts the unit with setting 4, "Line B", whose data list is Temp (SHORT), Speed
            // (FLOAT) and Count (LONG), plus one distribution record. It then builds the trend
            // window through the controller's private GetRealTimeTrendWindow.
            AsInTheProgram();
            ConnectedUnit().Dispose();
            string unit = Path.Combine(Part007OnlineTests.unitDir, "_unit");
            File.WriteAllText(Path.Combine(unit, "logging.txt"), "65001\n4\t1\tLine B\t1\t0\t100\t0\t1\t0\n");
            File.WriteAllText(Path.Combine(unit, "datalist_4.txt"), "1\tTemp\tSHORT\t2\n2\tSpeed\tFLOAT\t4\n3\tCount\tLONG\t4\n");
            // A record is the 8-byte DateTime.ToBinary time, the short 7, the float 2.5 and the
            // int 1234: 8 + 2 + 4 + 4 = 18 bytes. The file holds the 4-byte length 18 and then the
            // record, 22 bytes.
            byte[] record = BitConverter.GetBytes(DateTime.Now.ToBinary()).Concat(BitConverter.GetBytes((short)7)).Concat(BitConverter.GetBytes(2.5f)).Concat(BitConverter.GetBytes(1234)).ToArray();
            File.WriteAllBytes(Path.Combine(unit, "distribute_4.bin"), BitConverter.GetBytes(record.Length).Concat(record).ToArray());
            LocationOfFile location = new LocationOfFile { SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT, ConnectionType = Define.UNIT_CONNECTION_TYPE.IP_ADDRESS, ServerAddress = IPAddress.Loopback, LoggingSettingNo = 4, LoggingSettingName = "Line B" };
            RealTimeTrendWindow window = (RealTimeTrendWindow)typeof(MainFrameController).GetMethod("GetRealTimeTrendWindow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new MainFrameController(), new object[] { location, new LoggingSettingInfo() });
            Assert.NotEqual(IntPtr.Zero, window.Handle);   // the records reach the window through its handle
            return window;
        }

        // Graph View > Select Logging Data: untick Speed, OK
        private static void HideSpeed(RealTimeTrendWindow window)
        {
            // Modal runs the Select Logging Data command and handles the dialog it opens: in the
            // first TreeView, the child "Speed" of the first root node is unticked and the accept
            // button pressed.
            Part007FavoriteTests.Modal(() => window.ViewSelectLogginDataMenuItemStatus.Call(null), form =>
            {
                form.Controls.OfType<TreeView>().First().Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Speed").Checked = false;
                ((Button)form.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void RealTimeTrendWindow_ShowsEachSignalAfterAHiddenOneWithItsOwnValue()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                HideSpeed(window);
                window.BeginMonitor();
                // The legend grid is a private field read by reflection; rows 1 and 2 hold a
                // signal's name in column 4 and its value in column 5. With Speed hidden, row 2 is
                // Count and must show 1234, Count's own value, not Speed's 2.5.
                C1.Win.C1FlexGrid.C1FlexGrid legend = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsTrendWindow).GetField("c1FlexGrid_loggingList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Waits up to 5 s, pumping messages, until Count's value cell is filled.
                for (int i = 0; i < 50 && string.IsNullOrEmpty(legend[2, 5] as string); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                window.EndMonitor();
                Assert.Equal(new object[] { "Temp", "7", "Count", "1234" }, new[] { legend[1, 4], legend[1, 5], legend[2, 4], legend[2, 5] });
            }
        }

        // The shown page holds 401 records; the legend follows the newest record past it, and after End the scroll bar reaches every record
        [Fact]
        public void RealTimeTrendWindow_LegendAndScrollBarAfterEndShowTheNewestRecordPastAFullPage()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                window.BeginMonitor();
                RealTimeController controller = (RealTimeController)typeof(RealTimeTrendWindow).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Feeds 450 records straight into the controller in the unit's record layout: the
                // time, Temp = i as a short, then 8 zero bytes for Speed and Count.
                for (short i = 1; i <= 450; i++)   // as the unit's distributed records reach the window, Temp = record number
                    controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.AddSeconds(i).ToBinary()).Concat(BitConverter.GetBytes(i)).Concat(new byte[8]).ToArray());
                C1.Win.C1FlexGrid.C1FlexGrid legend = (C1.Win.C1FlexGrid.C1FlexGrid)typeof(AbsTrendWindow).GetField("c1FlexGrid_loggingList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // The legend follows the newest record, number 450.
                Assert.Equal("450", legend[1, 5]);
                window.EndMonitor();
                ScrollBar bar = ((HScrollBarAndButton)typeof(AbsTrendWindow).GetField("hScrollBar_graph", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).hScrollBar;
                // With 450 records and 401 on a page, the last page starts at zero-based index 449
                // − 400 = 49, which is record 50, and the maximum is the last zero-based index,
                // 449.
                Assert.Equal(new[] { 449, 49 }, new[] { bar.Maximum, bar.Value });   // the last page, records 50..450
            }
        }

        // The status bar names the cursor's record by its running number in the monitor, as readers number records from 1
        [Fact]
        public void RealTimeTrendWindow_StatusBarNamesTheNewestRecordsNumber()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                window.BeginMonitor();
                RealTimeController controller = (RealTimeController)typeof(RealTimeTrendWindow).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                for (short i = 1; i <= 3; i++)
                    controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.AddSeconds(i).ToBinary()).Concat(BitConverter.GetBytes(i)).Concat(new byte[8]).ToArray());
                ToolStripStatusLabel cursorTime = (ToolStripStatusLabel)typeof(AbsTrendWindow).GetField("label_cursorTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // After three records the cursor is on the newest, numbered from 1: "Index : 3".
                Assert.Equal("Index : 3", cursorTime.Text);
                window.EndMonitor();
            }
        }

        // Graph View > Change Plot Format > Time Interval Plot while monitoring is refused with a message; the next record is still added
        [Fact]
        public void RealTimeTrendWindow_RefusesTimeIntervalPlotAndGoesOnTakingRecords()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                // AbsMonitorWindow.Show joins the window to the MainFrame held in
                // Program.ThisApplication.
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.Show(window, (MainFrame)typeof(MainFrame).Assembly.GetType("GalleRex.Elvivia.SW1DNN_VIEWER.Program").GetField("ThisApplication").GetValue(null));   // joined to the main frame as the program shows it
                window.BeginMonitor();
                RealTimeController controller = (RealTimeController)typeof(RealTimeTrendWindow).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                GraphPlotInfoManager records = (GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.ToBinary()).Concat(BitConverter.GetBytes((short)1)).Concat(new byte[8]).ToArray());
                // Modal runs the Time Interval Plot command, closes each message form and returns
                // the messages; only the refusal is expected.
                List<string> messages = Part007FavoriteTests.Modal(() => window.ViewTimeIntervalPlotMenuItemStatus.Call(null), form => form.Close());
                Assert.Equal(new[] { "Time-interval plot cannot be used in a real-time trend window." }, messages);
                // Taken after the refusal, so records the unit distributed meanwhile are counted.
                int count = records.AllDataLength;   // with any the unit distributed meanwhile
                controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.AddSeconds(1).ToBinary()).Concat(BitConverter.GetBytes((short)2)).Concat(new byte[8]).ToArray());
                ToolStripStatusLabel cursorTime = (ToolStripStatusLabel)typeof(AbsTrendWindow).GetField("label_cursorTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // The plot format stays EqualInterval, its menu item stays checked and the format
                // combo stays at index 0. The record sent after the refusal is added, giving count
                // + 1 records with the cursor on the newest.
                Assert.Equal(new object[] { Definition.GraphPlotFormat.EqualInterval, true, 0, count + 1, "Index : " + (count + 1) },
                    new object[] { window.graphPlotFormat, window.ViewEqualIntervalPlotMenuItemStatus.Checked, window.ViewChangePlotFormatMenuItemStatus.SelectedIndex, records.AllDataLength, cursorTime.Text });
                window.EndMonitor();
            }
        }

        // Records that come while paused are kept aside: a redraw shows the page and the cursor's record of the pause; Restart or End adds them and goes to the newest
        [Fact]
        public void RealTimeTrendWindow_PausedGraphKeepsItsPageAndCursorUntilRestartOrEnd()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                window.BeginMonitor();
                RealTimeController controller = (RealTimeController)typeof(RealTimeTrendWindow).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                GraphPlotInfoManager records = (GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                ToolStripStatusLabel cursorTime = (ToolStripStatusLabel)typeof(AbsTrendWindow).GetField("label_cursorTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                // Records 1 to 450 arrive while running, and 451 to 480 after PauseMonitor.
                for (short i = 1; i <= 480; i++)
                {
                    if (i == 451)
                        window.PauseMonitor();
                    controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.AddSeconds(i).ToBinary()).Concat(BitConverter.GetBytes(i)).Concat(new byte[8]).ToArray());
                }
                window.UpdateDisplay();   // as a right click redraws the paused graph
                // A redraw while paused keeps the cursor on record 450 and the first signal's
                // Index at 50 (450 − 400); the kept records are not shown.
                Assert.Equal(new object[] { "Index : 450", 50u }, new object[] { cursorTime.Text, records.GetSignalInfoByIndex(0).Index });
                window.RestartMonitor();
                // Restart adds the 30 kept records and moves to the newest: 480, with Index 80
                // (480 − 400).
                Assert.Equal(new object[] { "Index : 480", 80u }, new object[] { cursorTime.Text, records.GetSignalInfoByIndex(0).Index });
                window.PauseMonitor();
                for (short i = 481; i <= 510; i++)
                    controller.DataReceivedAction(BitConverter.GetBytes(DateTime.Now.AddSeconds(i).ToBinary()).Concat(BitConverter.GetBytes(i)).Concat(new byte[8]).ToArray());
                // Records 481 to 510 came while paused again, and End adds them: 510, with Index
                // 110.
                window.EndMonitor();
                window.UpdateDisplay();
                Assert.Equal(new object[] { "Index : 510", 110u }, new object[] { cursorTime.Text, records.GetSignalInfoByIndex(0).Index });
            }
        }

        // Events that come while paused are kept aside: End lists them in order, and Clear Graph drops those kept before it
        [Fact]
        public void RealTimeEventWindow_EndListsTheEventsKeptWhilePausedAndClearGraphDropsThem()
        {
            AsInTheProgram();
            ConnectedUnit().Dispose();
            // Sets up event setting 5 and 50 distribution records. Each is a 4-byte length 28,
            // then 28 bytes: 12 header bytes, the 8-byte time, the event number n as a short and 6
            // zero bytes (12 + 8 + 2 + 6 = 28).
            string unit = Path.Combine(Part007OnlineTests.unitDir, "_unit");
            File.WriteAllText(Path.Combine(unit, "event.txt"), "65001\n5\t1\tAlarms\t1\t0\t1000\t0\t1\t0\n");
            // one event a record, numbered 1, 2, ...: header (result, code page, type 2, count 1), time, number, status, name, comment
            File.WriteAllBytes(Path.Combine(unit, "distribute_5.bin"), Enumerable.Range(1, 50).SelectMany(n => BitConverter.GetBytes(28)
                .Concat(new byte[] { 0, 0, 0xE9, 0xFD, 0, 0, 2, 0, 1, 0, 0, 0 }).Concat(BitConverter.GetBytes(DateTime.Now.ToBinary())).Concat(BitConverter.GetBytes((short)n)).Concat(new byte[6])).ToArray());
            LocationOfFile location = new LocationOfFile { SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT, ConnectionType = Define.UNIT_CONNECTION_TYPE.IP_ADDRESS, ServerAddress = IPAddress.Loopback, LoggingSettingNo = 5 };
            using (RealTimeEventWindow window = (RealTimeEventWindow)typeof(MainFrameController).GetMethod("GetRealTimeEventWindow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new MainFrameController(), new object[] { location }))
            {
                Assert.NotEqual(IntPtr.Zero, window.Handle);   // the events reach the window through its handle
                // The listed rows and the paused list are private fields read by reflection; wait
                // pumps messages for up to 5 s until its condition holds.
                DataTable listed = (DataTable)typeof(GalleRex.Elvivia.SW1DNN_VIEWER.Event.AbsEventWindow).GetField("table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                IList kept = (IList)typeof(RealTimeEventWindow).GetField("pausedData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Action<Func<bool>> wait = done => { for (int i = 0; i < 50 && !done(); i++) { Application.DoEvents(); Thread.Sleep(100); } };
                window.BeginMonitor();
                wait(() => listed.Rows.Count > 0);
                window.PauseMonitor();
                wait(() => kept.Count > 1);
                // Events listed plus events kept. After End the rows must be numbered 1 to that
                // count in column 1, so the kept events are appended in order, none lost or
                // repeated.
                int count = listed.Rows.Count + kept.Count;
                window.EndMonitor();
                Assert.Equal(Enumerable.Range(1, count).Select(n => n.ToString()), listed.Rows.Cast<DataRow>().Select(r => r[1].ToString()));
                // Second session: the events kept after the pause are dropped by Clear Graph, so
                // Restart and End add nothing and the table ends empty.
                window.BeginMonitor();
                window.PauseMonitor();
                wait(() => kept.Count > 0);
                window.OnlineClearGraphMenuItemStatus.Call(null);   // Clear Graph, Yes
                window.RestartMonitor();
                window.EndMonitor();
                Assert.Equal(0, listed.Rows.Count);
            }
        }

        // Records are kept by shown position, so the ones drawn before the change would show under another signal.
        [Fact]
        public void RealTimeTrendWindow_AcceptedSelectionEndsTheMonitorAndClearsTheFormerRecords()
        {
            using (RealTimeTrendWindow window = LineBWindow())
            {
                GraphPlotInfoManager records = (GraphPlotInfoManager)typeof(AbsTrendWindow).GetField("graphPlotInfoManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                window.BeginMonitor();
                // Waits until the running monitor holds a record, so the clearing checked below
                // has something to clear.
                for (int i = 0; i < 50 && records.DataLength == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.NotEqual(0, records.DataLength);
                // Accepting a new selection while monitoring must stop the monitor and empty both
                // record counts.
                HideSpeed(window);
                Assert.Equal(Define.MONITOR_MODE.STOPPING, window.GetMonitorMode());
                Assert.Equal(0, records.DataLength);
                Assert.Equal(0, records.AllDataLength);   // nor kept for the cursor, the legend or the scroll bar
            }
        }

        [Fact]
        public void FX5CPUDeviceChecker_ReadsDXNumbersInHexadecimal()
        {
            DeviceInfo info;
            string end;
            // DX numbers are hexadecimal: DX1F is 31, and 2 points run from DX1F to DX20, since
            // 0x1F + 1 = 0x20.
            Assert.True(FX5CPUDeviceChecker.GetInstance().CheckDeviceName("DX1F", 2, CommonDeviceChecker.DeviceCheckMode.Mid, out info, out end));
            Assert.Equal(0x1F, info.IDeviceNo);
            Assert.Equal("DX20", end);
        }

        [Fact]
        public void RCPUDeviceChecker_RefusesAnUnknownDeviceName()
        {
            DeviceInfo info;
            string end;
            // D100 is accepted as a word device; the unknown name QQ12 is refused.
            Assert.True(RCPUDeviceChecker.GetInstance().CheckDeviceName("D100", 1, CommonDeviceChecker.DeviceCheckMode.Mid, out info, out end));
            Assert.Equal(DeviceInfo.deviceType.Word, info.DeviceType);
            Assert.False(RCPUDeviceChecker.GetInstance().CheckDeviceName("QQ12", 1, CommonDeviceChecker.DeviceCheckMode.Mid, out info, out end));
        }

        // Monitor condition: timing on M0 with the falling edge, then on D100, Start Monitor; in the
        // settings window that opens again, going back to M0 brings the falling edge back
        [Fact]
        public void MonitorSettingWindow_KeepsTheBitFormulaChosenBeforeAMonitorStart()
        {
            BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            // The MonitorStart handler returns true, so Start succeeds without a CPU. form reads
            // the current private modelessSettingForm on each call, since Start replaces it, and
            // panel reads a named private field of that form's condition panel.
            RealTimeMonitorSettingController controller = new RealTimeMonitorSettingController(null, Define.LOGGING_OBJECT.RCPU, new DisplayRealTimeData());
            controller.MonitorStart += delegate { return true; };
            Func<RealTimeMonitorSettingForm> form = () => (RealTimeMonitorSettingForm)typeof(RealTimeMonitorSettingController).GetField("modelessSettingForm", any).GetValue(controller);
            Func<string, object> panel = name => typeof(MonitorConditionSettingPanel).GetField(name, any).GetValue(typeof(RealTimeMonitorSettingForm).GetField("monitorConditionPanel", any).GetValue(form()));
            controller.OpenRealTimeMonitorSettingFormModeless(1);
            try
            {
                ((DataGridView)typeof(RealTimeMonitorSettingForm).GetField("gridDevice", any).GetValue(form())).Rows[0].Cells[0].Value = "D100";
                ((CustomComboBox)panel("cmbTimingType")).SelectedIndex = 1;
                ((CheckBox)panel("chkTimingDevice")).Checked = true;
                ((TextBox)panel("txtTimingDevice")).Text = "M0";
                ((CustomComboBox)panel("cmbTimingConditionFormula")).IntValue = (int)TimingSetting.TimingConditionFormulaType.Down;
                ((TextBox)panel("txtTimingDevice")).Text = "D100";
                ((TextBox)panel("txtRecordCountAfterTrigger")).Text = "100";
                // The inputs above put D100 in the grid, then choose timing type index 1 with
                // device M0 and the falling-edge formula. They then change the device to D100 and
                // set 100 records after the trigger. Start is clicked, and a new form must replace
                // this one.
                RealTimeMonitorSettingForm first = form();
                ((Button)typeof(RealTimeMonitorSettingForm).GetField("btnStart", any).GetValue(first)).PerformClick();
                Assert.NotSame(first, form());
                ((TextBox)panel("txtTimingDevice")).Text = "M0";
                // Going back to M0 in the new form must bring back the falling-edge formula chosen
                // before the start.
                Assert.Equal((int)TimingSetting.TimingConditionFormulaType.Down, ((CustomComboBox)panel("cmbTimingConditionFormula")).IntValue);
            }
            finally
            {
                // Disposes whichever form is current when the test ends.
                form().Dispose();
            }
        }

        [Fact]
        public void MonitorConditionPanel_LcpuHexCompareValuesLeftEmptyAreReportedNotThrown()
        {
            using (Form form = new Form())
            using (MonitorConditionSettingPanel panel = new MonitorConditionSettingPanel())
            {
                // The panel reports LCPU as its target and is hosted in a form with default
                // display data. It is then given timing and trigger conditions that compare D100
                // and D200 for equality in hexadecimal.
                panel.GetTargetCPUType += delegate { return Define.LOGGING_OBJECT.LCPU; };
                form.Controls.Add(panel);
                panel.SetBackUpDisplayData(new BackUpDisplayData());
                panel.InitializeDisplayData();
                MonitorConditionSetting setting = new MonitorConditionSetting();
                setting.TimingSetting.TimingType = TimingType.Condition;
                setting.TimingSetting.TimingCondition.SpecifiedDevice = true;
                setting.TimingSetting.TimingCondition.Device = "D100";
                setting.TimingSetting.TimingCondition.ConditionFormula = TimingSetting.TimingConditionFormulaType.Equal;
                setting.TimingSetting.TimingCondition.Radix = TimingSetting.TimingRadix.Hex;
                setting.TriggerSetting.TriggerType = TriggerType.Once;
                setting.TriggerSetting.TriggerCondition.SpecifiedDevice = true;
                setting.TriggerSetting.TriggerCondition.Device = "D200";
                setting.TriggerSetting.TriggerCondition.ConditionFormula = TriggerSetting.TriggerConditionFormulaType.Equal;
                setting.TriggerSetting.TriggerCondition.Radix = TriggerSetting.TriggerRadix.Hex;
                panel.SetMonitorConditionData(setting);
                // Forms open beforehand are recorded, so the 50 ms timer closes and counts only
                // forms opened by the checks; it ticks inside the modal loop of each message.
                List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                HashSet<Form> told = new HashSet<Form>();
                using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    closer.Tick += delegate
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
                        {
                            told.Add(f);
                            f.Close();
                        }
                    };
                    closer.Start();
                    // Each compare-value box is emptied in turn, and CheckDisplayData must return
                    // false without throwing. The text is then restored so only one box is empty
                    // per check.
                    foreach (string name in new[] { "txtTimingValue", "txtTriggerValue" })
                    {
                        TextBox box = (TextBox)typeof(MonitorConditionSettingPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                        string kept = box.Text;
                        box.Text = "";
                        Assert.False(panel.CheckDisplayData());
                        box.Text = kept;
                    }
                }
                // One message per emptied box, two in all.
                Assert.Equal(2, told.Count);
            }
        }
    }
}
