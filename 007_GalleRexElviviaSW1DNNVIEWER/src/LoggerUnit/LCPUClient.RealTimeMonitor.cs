/*
 * Adds real-time monitoring to LCPUClient. SetRealTimeMonitorCondition turns a monitor setting
 * into DZ client structures through GetRealTimeMonInfo and GetCondition. It then opens the
 * monitor, registers the structures and decodes the CPU's BCD start time. StartRealTimeMonitor
 * runs a BackgroundWorker that polls the CPU every 100 ms and raises RealTimeMonitorDataReceived
 * with copied bytes. The volatile isRealTimeMonitoring flag is shared by the caller and the
 * worker: clearing it in either stop method ends the loop. The worker's calls, the stop request
 * and the close all lock on the shared dz instance.
 */
using System;
using System.ComponentModel;
using System.Threading;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// LCPUClient のリアルタイムモニタ（登録したデバイスの値を CPU のスキャン毎に受け取る）。
    /// </summary>
    public partial class LCPUClient
    {
        public delegate void RealTimeMonitorDataReceivedEventHandler(int scanCount, byte[] data);
        public delegate void RealTimeMonitorCompletedEventHandler(bool result);

        /// <summary>スキャンのデータを受信した（scanCount スキャン分、デバイス順に値が並ぶ）</summary>
        public event RealTimeMonitorDataReceivedEventHandler RealTimeMonitorDataReceived;
        /// <summary>モニタが終わった（false: 異常終了）</summary>
        public event RealTimeMonitorCompletedEventHandler RealTimeMonitorCompleted;

        /// <summary>
        /// Scan count passed to RealTimeMonRun on every poll of the worker loop.
        /// </summary>
        private const ushort REALTIME_MONITOR_REQUEST_COUNT = 10;
        /// <summary>
        /// Pause after each poll, whether or not data came back.
        /// </summary>
        private const int REALTIME_MONITOR_INTERVAL_MILI_SEC = 100;

        /// <summary>モニタのワーカーが動いている間 true</summary>
        protected volatile bool isRealTimeMonitoring;
        /// <summary>
        /// A new worker is created on every StartRealTimeMonitor, with its own handler
        /// subscriptions.
        /// </summary>
        private BackgroundWorker realTimeMonitorWorker;

        /// <summary>CPU がリアルタイムモニタを使えるか</summary>
        public virtual bool IsUsableRealTimeMonitor(ref bool usableRealTimeMonitor)
        {
            // The return value says whether the query itself worked; whether the CPU supports
            // monitoring comes back through the ref argument.
            bool result = dz.RealTimeMonUsable(ref usableRealTimeMonitor);
            if (!result)
            {
                ShowLastErrorMessage();
            }
            return result;
        }

        /// <summary>モニタ条件を CPU に登録し、CPU の開始時刻を返します</summary>
        public virtual bool SetRealTimeMonitorCondition(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo, out DateTime startTime)
        {
            // Stays MinValue on every false return.
            startTime = DateTime.MinValue;
            ushort bufferSize;
            byte monitorType, scanTiming;
            CDZRealTimeMonInfo info;
            // Fails when the setting is null, has no devices, has no monitor condition or uses an
            // unsupported device type. Nothing has been opened yet, so there is nothing to close.
            if (!GetRealTimeMonInfo(realTimeMonitorSettingInfo, out bufferSize, out monitorType, out scanTiming, out info))
            {
                MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_RTM_REQUEST_DATA_ERROR);
                return false;
            }
            CDZRealTimeMonStartTime time = new CDZRealTimeMonStartTime();
            // Registration runs only after a successful open. On either failure the last DZ error
            // is shown and the monitor is closed, so no half-open session is left.
            if (!dz.RealTimeMonOpen() || !dz.RealTimeMonRegistData(bufferSize, monitorType, scanTiming, info, ref time))
            {
                ShowLastErrorMessage();
                dz.RealTimeMonClose();
                return false;
            }
            // Decodes one packed BCD byte: 0x25 gives 2*10 + 5 = 25.
            Func<byte, int> bcd = v => (v >> 4) * 10 + (v & 0x0F);
            // The year byte holds two digits added to 2000. The millisecond word keeps the
            // hundreds in its high byte and two BCD digits in its low byte: 0x0345 gives 3*100 +
            // 45 = 345. A decoded value out of range makes the DateTime constructor throw.
            startTime = new DateTime(2000 + bcd(time.ucYear), bcd(time.ucMonth), bcd(time.ucDay), bcd(time.ucHour), bcd(time.ucMinits), bcd(time.ucSecond),
                (time.wMsec >> 8) * 100 + bcd((byte)time.wMsec));
            return true;
        }

        /// <summary>モニタのワーカーを始めます</summary>
        public bool StartRealTimeMonitor()
        {
            // Expects SetRealTimeMonitorCondition to have opened and registered the monitor
            // already. This method itself never fails.
            this.realTimeMonitorWorker = new BackgroundWorker();
            this.realTimeMonitorWorker.DoWork += realTimeMonitorWorker_DoWork;
            this.realTimeMonitorWorker.RunWorkerCompleted += realTimeMonitorWorker_RunWorkerCompleted;
            // Set before RunWorkerAsync, so the loop's first check sees true.
            this.isRealTimeMonitoring = true;
            this.realTimeMonitorWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>モニタを止め、CPU の登録を解除します</summary>
        public virtual bool StopRealTimeMonitor(RealTimeMonitorSettingInfo registeredRealTimeMonitorSettingInfo)
        {
            bool ret = true;
            try
            {
                // The stop request is sent only while the worker is marked running, but the
                // finally block closes the monitor in every case.
                if (this.isRealTimeMonitoring)
                {
                    // Cleared before taking the lock, so the worker leaves its loop at the next
                    // check and raises no more data. Taking the lock waits for any poll that is in
                    // progress.
                    this.isRealTimeMonitoring = false;
                    ushort bufferSize;
                    byte monitorType, scanTiming;
                    CDZRealTimeMonInfo info;
                    CDZRealTimeMonStartTime endTime = new CDZRealTimeMonStartTime();
                    lock (dz)
                    {
                        // If the stored setting cannot be converted, RealTimeMonStop is skipped
                        // and false is returned.
                        ret = GetRealTimeMonInfo(registeredRealTimeMonitorSettingInfo, out bufferSize, out monitorType, out scanTiming, out info) &&
                            dz.RealTimeMonStop(bufferSize, monitorType, scanTiming, info, ref endTime);
                    }
                    if (!ret)
                    {
                        ShowLastErrorMessage();
                    }
                }
            }
            finally
            {
                // Runs even when nothing was running or the stop threw, so the session opened by
                // SetRealTimeMonitorCondition is always closed here.
                lock (dz)
                {
                    dz.RealTimeMonClose();
                }
            }
            return ret;
        }

        /// <summary>エラーを出さずにモニタを止めます</summary>
        public virtual void StopRealTimeMonitorByForce(RealTimeMonitorSettingInfo registeredRealTimeMonitorSettingInfo)
        {
            // Shows no messages and ignores every result. A null setting and a null info are
            // replaced by empty objects, so the forced stop and close are still sent, possibly
            // with zero sizes and types.
            this.isRealTimeMonitoring = false;
            lock (dz)
            {
                ushort bufferSize;
                byte monitorType, scanTiming;
                CDZRealTimeMonInfo info;
                CDZRealTimeMonStartTime endTime = new CDZRealTimeMonStartTime();
                GetRealTimeMonInfo(registeredRealTimeMonitorSettingInfo ?? new RealTimeMonitorSettingInfo(), out bufferSize, out monitorType, out scanTiming, out info);
                dz.RealTimeMonStopByForced(bufferSize, monitorType, scanTiming, info ?? new CDZRealTimeMonInfo(), ref endTime);
                dz.RealTimeMonClose();
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread, so RealTimeMonitorDataReceived is raised off the
        /// UI thread.
        /// </summary>
        protected virtual void realTimeMonitorWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool ret = true;
            try
            {
                // Ends when a stop clears the flag or when a run or result call fails; either way
                // e.Result records which happened.
                while (this.isRealTimeMonitoring && ret)
                {
                    CDZRealTimeMonData data = new CDZRealTimeMonData();
                    ushort size = 0;
                    lock (dz)
                    {
                        // Under the lock, the result is fetched only if the run request succeeded.
                        ret = dz.RealTimeMonRun(REALTIME_MONITOR_REQUEST_COUNT) && dz.RealTimeMonGetResult(ref size, ref data);
                    }
                    // The flag is checked again after the call, so a stop that arrives during the
                    // call suppresses the data. Empty results and zero scan counts are dropped.
                    if (ret && this.isRealTimeMonitoring && size > 0 && data.wResultScanCount > 0)
                    {
                        // Copies only the valid first size bytes into an exact-length array. If
                        // size is larger than the source, Array.Copy throws and the catch below
                        // ends the loop with false.
                        byte[] result = new byte[size];
                        Array.Copy(data.arybRealTimeMonResultData, result, size);
                        OnRealTimeMonitorDataReceived(data.wResultScanCount, result);
                    }
                    Thread.Sleep(REALTIME_MONITOR_INTERVAL_MILI_SEC);
                }
            }
            catch (Exception)
            {
                // Any exception, including one from an event handler, ends monitoring as a
                // failure.
                ret = false;
            }
            finally
            {
                // Always sets a bool result, so the completion handler can tell a normal stop
                // (true) from a failure (false).
                e.Result = ret;
            }
        }

        protected virtual void realTimeMonitorWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Counts as a normal end only when there was no error and the worker returned true.
            bool running = e.Error == null && e.Result is bool && (bool)e.Result;
            // An error message is shown only when the worker failed while still marked running; a
            // failure after a stop request stays silent.
            if (!running && this.isRealTimeMonitoring)
            {
                ShowLastErrorMessage();
            }
            // Cleared so that a later StopRealTimeMonitor skips the stop request and only closes.
            this.isRealTimeMonitoring = false;
            OnRealTimeMonitorCompleted(running);
        }

        protected void OnRealTimeMonitorDataReceived(int scanCount, byte[] data)
        {
            if (RealTimeMonitorDataReceived != null) RealTimeMonitorDataReceived(scanCount, data);
        }

        protected void OnRealTimeMonitorCompleted(bool result)
        {
            if (RealTimeMonitorCompleted != null) RealTimeMonitorCompleted(result);
        }

        /// <summary>設定をDZクライアントのモニタ情報にします</summary>
        private static bool GetRealTimeMonInfo(RealTimeMonitorSettingInfo setting, out ushort bufferSize, out byte monitorType, out byte scanTiming, out CDZRealTimeMonInfo info)
        {
            bufferSize = 0;
            monitorType = scanTiming = 0;
            info = null;
            // Any of these cases returns false with info null and the other outputs zero; the stop
            // methods rely on this.
            if (setting == null || setting.DeviceSetting.Devices.Count == 0 || setting.MonitorConditionSetting == null)
            {
                return false;
            }
            info = new CDZRealTimeMonInfo();
            // One entry per configured device, filled in the same order.
            info.lpRealTimeMonDevList.arylpRealTimeMonDevSet = new CDZRealTimeMonDevSet[setting.DeviceSetting.Devices.Count];
            for (int i = 0; i < setting.DeviceSetting.Devices.Count; i++)
            {
                Device device = setting.DeviceSetting.Devices[i];
                CDZRealTimeMonDevSet devSet = new CDZRealTimeMonDevSet();
                // Device numbers are 1-based positions in the list: the third device gets 3.
                devSet.wDeviceNo = (ushort)(i + 1);
                devSet.szDeviceName = device.DeviceName;
                // Maps each device type to a DZ type code and size; IntType and DIntType use the
                // Uword and Udword codes as written.
                switch (device.DeviceType)
                {
                    case DeviceType.BoolType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Bit; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_Bit; break;
                    case DeviceType.WordType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Word; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_Word; break;
                    case DeviceType.IntType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Uword; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_Word; break;
                    case DeviceType.DWordType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Dword; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_DWord; break;
                    case DeviceType.DIntType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Udword; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_DWord; break;
                    case DeviceType.FloatType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Float; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_Float; break;
                    case DeviceType.DoubleType: devSet.wDeviceType = CDZClientlib.RealTime_Mon_Dev_Double; devSet.wDeviceTypeSize = CDZClientlib.RealTime_Mon_DevSize_Double; break;
                    // Any other type fails the whole conversion even though earlier devices were
                    // filled.
                    default: return false;
                }
                info.lpRealTimeMonDevList.arylpRealTimeMonDevSet[i] = devSet;
            }
            TimingCondition timing = setting.MonitorConditionSetting.TimingSetting.TimingCondition;
            // The enums are passed as ints; GetCondition reads them by those numbers.
            info.lpRealTimeMonCondition = GetCondition(timing.SpecifiedDevice, timing.Device, timing.DeviceType, (int)timing.ConditionFormula, (int)timing.Radix,
                timing.ConditionValue, timing.ProgramName, timing.StepNumber, (int)timing.ExecuteCondition);
            TriggerSetting trigger = setting.MonitorConditionSetting.TriggerSetting;
            TriggerCondition condition = trigger.TriggerCondition;
            info.lpRealTimeMonTrgLog.lpRealTimeMonConditionTrg = GetCondition(condition.SpecifiedDevice, condition.Device, condition.DeviceType, (int)condition.ConditionFormula,
                (int)condition.Radix, condition.ConditionValue, condition.ProgramName, condition.StepNumber, (int)condition.ExecuteCondition);
            // Series uses the progression trigger type, and every other trigger type uses
            // one-shot.
            info.lpRealTimeMonTrgLog.ucTrgType = (byte)(trigger.TriggerType == TriggerType.Series ? CDZClientlib.RealTime_Mon_Trg_Progression : CDZClientlib.RealTime_Mon_Trg_OneShot);
            info.lpRealTimeMonTrgLog.lMonitorPoints = trigger.RecordCountAfterTrigger;
            // The buffer size is truncated to 16 bits.
            bufferSize = (ushort)setting.MonitorConditionSetting.BufferSize;
            // Once and Series use trigger monitoring; any other trigger type uses progression
            // monitoring.
            monitorType = (byte)(trigger.TriggerType == TriggerType.Once || trigger.TriggerType == TriggerType.Series ? CDZClientlib.RealTime_Mon_Trigger : CDZClientlib.RealTime_Mon_Progression);
            // Condition timing runs on the condition; any other timing runs every scan.
            scanTiming = (byte)(setting.MonitorConditionSetting.TimingSetting.TimingType == TimingType.Condition ? CDZClientlib.RealTime_Mon_Condition_Run : CDZClientlib.RealTime_Mon_Scan_Run);
            return true;
        }

        /// <summary>
        /// タイミング / トリガの条件（判定式 0:↑ 1:↓ 2:一致 3:変化、実行条件 0:常時 1:ON 2:OFF 3:↑ 4:↓）
        /// </summary>
        private static CDZRealTimeMonCondition GetCondition(bool specifiedDevice, string device, DeviceType deviceType, int formula, int radix, long value, string program, int step, int execute)
        {
            CDZRealTimeMonCondition condition = new CDZRealTimeMonCondition();
            bool bit = deviceType == DeviceType.BoolType;
            // Without a specified device the condition uses a step number; otherwise a BoolType
            // device makes it a bit condition and any other type makes it a word condition.
            condition.ucTypeFlag = (byte)(!specifiedDevice ? CDZClientlib.Detailedconditions_StepNo : bit ? CDZClientlib.Detailedconditions_Bit : CDZClientlib.Detailedconditions_Word);
            // Only one of the bit and word device names is filled; the other is empty, and both
            // are empty for step conditions.
            condition.szBitDevice = specifiedDevice && bit ? device : string.Empty;
            // Only formula 1 selects falling; 0, 2 and 3 all give rising for the bit mode.
            condition.wBitMode = formula == 1 ? CDZClientlib.BitDevice_Down : CDZClientlib.BitDevice_Up;
            condition.szWordDevice = specifiedDevice && !bit ? device : string.Empty;
            // Only formula 3 selects change; 0, 1 and 2 all give match for the word mode.
            condition.wWordMode = formula == 3 ? CDZClientlib.WordDevice_Change : CDZClientlib.WordDevice_Match;
            // Truncated to 16 bits: 70000 becomes 4464.
            condition.wWordData = (ushort)value;
            // Radix 1 is hexadecimal; every other value is decimal.
            condition.ucRadixType = (byte)(radix == 1 ? CDZClientlib.Radix_Hex : CDZClientlib.Radix_Dec);
            condition.szFileName = program ?? string.Empty;
            condition.dwSequenceStepNumber = (uint)step;
            ushort[] steps = { CDZClientlib.StepConditions_Full, CDZClientlib.StepConditions_On, CDZClientlib.StepConditions_Off, CDZClientlib.StepConditions_Up, CDZClientlib.StepConditions_Down };
            // Execute 0 to 4 picks from the table in order; anything else falls back to the first
            // entry, so 3 gives Up and 7 gives Full.
            condition.ucStepFlag = (byte)(execute >= 0 && execute < steps.Length ? steps[execute] : CDZClientlib.StepConditions_Full);
            return condition;
        }
    }
}
