/*
 * Pairs a device name with a format string in two public fields, set by the constructor and
 * writable afterwards.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    public class ConvertDeviceNameInfo
    {
        public string _deviceName;
        public string _format;

        public ConvertDeviceNameInfo(string deviceName, string format)
        {
            _deviceName = deviceName;
            _format = format;
        }
    }
}
