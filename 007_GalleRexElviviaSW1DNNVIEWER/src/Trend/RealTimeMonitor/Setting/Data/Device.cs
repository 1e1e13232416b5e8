/*
 * Serializable entry for one monitored device, written as DeviceName and DeviceType XML
 * attributes. A new entry starts with an empty name and the type Empty.
 */
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// モニタ対象デバイス
    /// </summary>
    public class Device
    {
        private string deviceName = string.Empty;
        private DeviceType deviceType = DeviceType.Empty;

        [XmlAttribute("DeviceName")]
        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        [XmlAttribute("DeviceType")]
        public DeviceType DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public void Copy(Device device)
        {
            // Copies field values only and leaves the argument untouched.
            this.deviceName = device.DeviceName;
            this.deviceType = device.DeviceType;
        }
    }
}
