/*
 * Root object of the real-time monitor settings file, holding its version attribute, the device
 * list and the monitor conditions. A new instance carries the LCPU version 1. SetFileVersion
 * stamps the version for the target CPU, which FileVersionChecker.IsMatch can test when the file
 * is read back.
 */
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// リアルタイムモニタ設定情報（設定ファイルのルート RealTimeMonitorSetting）
    /// </summary>
    public class RealTimeMonitorSettingInfo
    {
        private int fileVersion = FileVersionChecker.LCPU_VERSION_LOWER;
        private DeviceSetting deviceSetting = new DeviceSetting();
        private MonitorConditionSetting monitorConditionSetting = new MonitorConditionSetting();

        [XmlAttribute("FileVersion")]
        public int FileVersion
        {
            get { return fileVersion; }
            set { fileVersion = value; }
        }

        [XmlElement(ElementName = "DeviceSetting", Type = typeof(DeviceSetting))]
        public DeviceSetting DeviceSetting
        {
            get { return deviceSetting; }
            set { deviceSetting = value; }
        }

        [XmlElement(ElementName = "MonitorConditionSetting", Type = typeof(MonitorConditionSetting))]
        public MonitorConditionSetting MonitorConditionSetting
        {
            get { return monitorConditionSetting; }
            set { monitorConditionSetting = value; }
        }

        /// <summary>
        /// 対象CPUのファイルバージョンを設定します
        /// </summary>
        public void SetFileVersion(Define.LOGGING_OBJECT loggingObject)
        {
            // Writes the lower bound of that CPU's band, for example 100 for RCPU.
            this.fileVersion = FileVersionChecker.GetFileVersion(loggingObject);
        }

        public void Copy(RealTimeMonitorSettingInfo info)
        {
            this.fileVersion = info.FileVersion;
            // Copies into the existing child objects rather than replacing them, so this instance
            // keeps the same DeviceSetting and MonitorConditionSetting objects.
            this.deviceSetting.Copy(info.DeviceSetting);
            this.monitorConditionSetting.Copy(info.MonitorConditionSetting);
        }
    }
}
