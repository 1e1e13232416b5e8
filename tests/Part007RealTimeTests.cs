using System;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007 real-time monitor (jobs 19-22).
    public class Part007RealTimeTests
    {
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
                File.Delete(path);
            }
        }

        [Fact]
        public void MonitorSettingFile_TooLongPathIsReportedAsAResult()
        {
            string path = Path.Combine(Path.GetTempPath(), new string('a', 300) + ".xml");
            Assert.Equal(RealTimeMonitorSettingWriter.WriteResult.ToLongPath_Error, new RealTimeMonitorSettingWriter().WriteSettingFile(path, TwoDeviceSetting()));
        }
    }
}
