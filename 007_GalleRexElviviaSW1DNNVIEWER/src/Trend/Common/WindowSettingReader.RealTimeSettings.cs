/*
 * Reads the real-time parts of a saved Trend node into the caller's objects. The monitor setting
 * goes to RealTimeMonitorSettingReader as a UTF-8 copy of its XML and must pass the version check
 * before it is copied. The EC info holds two enum names and, optionally, a group setting.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// リアルタイムモニタ / リアルタイム(EC) の保存情報の読み込み
	/// </summary>
	public partial class WindowSettingReader
	{
		/// <summary>
		/// GroupConfig の下の RealTimeMonitorSetting を読みます（無ければ何もしない）。対象CPUの版でなければ false。
		/// </summary>
		public bool ReadRealTimeMonitorSettingInfo(LOGGING_OBJECT loggingObject, XmlNode trendNode, DisplayRealTimeData data, string fileName)
		{
			// The ".//" path finds the element at any depth below trendNode; when none exists the
			// method reports success and leaves data unchanged.
			XmlNode node = trendNode.SelectSingleNode(".//RealTimeMonitorSetting");
			if (node == null)
			{
				return true;
			}
			RealTimeMonitorSettingInfo info;
			// The reader takes a stream, so the node's outer XML is re-encoded as UTF-8 bytes.
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(node.OuterXml)))
			{
				// Short-circuit: the version is only checked after a clean read, and either
				// failure returns false before data is touched.
				if (new RealTimeMonitorSettingReader().ReadSettingFromMemoryStream(stream, out info) != RealTimeMonitorSettingReader.ReadResult.No_Error ||
					!FileVersionChecker.IsMatch(loggingObject, info.FileVersion))
				{
					return false;
				}
			}
			data.Copy(info);
			return true;
		}

		/// <summary>
		/// RealTimeECInfo（モニタ種別, 設定種別, グラフ表示プロパティ）を読みます。無ければ false。
		/// </summary>
		public bool ReadRealTimeECInfo(XmlNode trendNode, out DATA_SCIENCE_MONITOR_TYPE monitorType, out DATA_SCIENCE_FLOW_SETTING_TYPE settingType, out GroupSetting graphPropGroupSetting)
		{
			// Set first so every return path, failures included, leaves the out values defined.
			monitorType = DATA_SCIENCE_MONITOR_TYPE.NONE;
			settingType = DATA_SCIENCE_FLOW_SETTING_TYPE.NONE;
			graphPropGroupSetting = null;
			XmlNode node = trendNode.SelectSingleNode(".//RealTimeECInfo");
			if (node == null)
			{
				return false;
			}
			try
			{
				monitorType = (DATA_SCIENCE_MONITOR_TYPE)Enum.Parse(typeof(DATA_SCIENCE_MONITOR_TYPE), node.SelectSingleNode("MonitorType").InnerText);
				settingType = (DATA_SCIENCE_FLOW_SETTING_TYPE)Enum.Parse(typeof(DATA_SCIENCE_FLOW_SETTING_TYPE), node.SelectSingleNode("SettingType").InnerText);
			}
			catch (Exception)
			{
				return false;
			}
			if (node.SelectSingleNode("GroupSetting") != null)
			{
				// Passing the RealTimeECInfo node makes the GroupSetting paths resolve below that
				// element instead of below trendNode.
				ReadGroupSetting(node, out graphPropGroupSetting);
			}
			return true;
		}
	}
}
