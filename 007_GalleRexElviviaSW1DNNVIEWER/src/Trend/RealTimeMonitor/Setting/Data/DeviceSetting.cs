/*
 * Holds the monitored devices; XmlElement on the list writes each one as a repeated Device element
 * with no wrapping element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// モニタ対象デバイスの一覧
    /// </summary>
    public class DeviceSetting
    {
        private List<Device> devices = new List<Device>();

        [XmlElement(ElementName = "Device", Type = typeof(Device))]
        public List<Device> Devices
        {
            get { return devices; }
            set { devices = value; }
        }

        public void Copy(DeviceSetting deviceSetting)
        {
            // Builds a fresh list of fresh Device objects, so later edits to either setting do not
            // reach the other.
            this.devices = new List<Device>();
            foreach (Device device in deviceSetting.Devices)
            {
                Device copy = new Device();
                copy.Copy(device);
                this.devices.Add(copy);
            }
        }
    }
}
