/*
 * Device-name text box that validates through the checker singleton for its CPU type. SetCPUType
 * has to run before validation, otherwise LCPU rules apply.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// デバイス名入力テキストボックス（CPU別のデバイスチェッカーで検証）。
    /// </summary>
    public class CustomDeviceDataTextBox : CustomTextBox
    {
        private LOGGING_OBJECT cpuType = LOGGING_OBJECT.LCPU;

        public CommonDeviceChecker.DeviceCheckMode DeviceCheckMode { get; set; }

        /// <summary>チェックに使うCPUを設定します。</summary>
        public void SetCPUType(LOGGING_OBJECT cpuType)
        {
            this.cpuType = cpuType;
        }

        protected override CommonChecker.ErrCheckNum CheckText(string text)
        {
            CommonDeviceChecker checker;
            // Any CPU type other than RCPU and FX5CPU, QCPU included, uses the LCPU checker.
            switch (this.cpuType)
            {
                case LOGGING_OBJECT.RCPU:
                    checker = RCPUDeviceChecker.GetInstance();
                    break;
                case LOGGING_OBJECT.FX5CPU:
                    checker = FX5CPUDeviceChecker.GetInstance();
                    break;
                default:
                    checker = LCPUDeviceChecker.GetInstance();
                    break;
            }
            DeviceInfo deviceInfo;
            // Checks a single point in the configured mode, and any rejection becomes FormatErr,
            // never RangeErr. Empty text never gets here because the base class handles it first.
            return checker.CheckDeviceName(text, 1, this.DeviceCheckMode, out deviceInfo) ? CommonChecker.ErrCheckNum.NoErr : CommonChecker.ErrCheckNum.FormatErr;
        }
    }
}
