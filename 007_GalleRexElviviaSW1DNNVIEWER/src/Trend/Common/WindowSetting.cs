/*
 * Serializes a trend window's settings into an XmlDocument rooted at a Trend element, with
 * optional Position, Locations, GroupSetting and RealTimeECInfo sections. TrendWindowSetting holds
 * one on/off flag per section, and each appender checks its flag, so callers choose the output by
 * setting flags before AppendChildTrend. GroupSetting expands into GroupUserSetting, GroupConfig
 * and ShowSignals, with a SignalSetting and SignalConfig for each shown signal. Fields become
 * child elements through ParseElement. Locations are written before the group settings because the
 * writer remembers the first location's host name and puts it into later LoggingConfig output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using System.Drawing;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// Every flag defaults to true; the AppendChildTrend overloads without a location list set
	/// OutPositon and OutLocation to false on this shared object, and that stays in effect for any
	/// later call.
	/// </summary>
	public class TrendWindowSetting
	{
		private bool outPositon = true;
		public bool OutPositon
		{
			get { return this.outPositon; }
			set { this.outPositon = value; }
		}

		private bool outLocation = true;
		public bool OutLocation
		{
			get { return this.outLocation; }
			set { this.outLocation = value; }
		}

		private bool outGroupSetting = true;
		public bool OutGroupSetting
		{
			get { return this.outGroupSetting; }
			set { this.outGroupSetting = value; }
		}

		private bool outGroupUserSetting = true;
		public bool OutGroupUserSetting
		{

			get { return this.outGroupUserSetting; }
			set { this.outGroupUserSetting = value; }
		}

		private bool outScrollbarPosition = true;
		public bool OutScrollbarPosition
		{
			get { return this.outScrollbarPosition; }
			set { this.outScrollbarPosition = value; }
		}

		private bool outCursorPosition = true;
		public bool OutCursorPosition
		{
			get { return this.outCursorPosition; }
			set { this.outCursorPosition = value; }
		}

		private bool outMultiCursorPosition = true;
		public bool OutMultiCursorPosition
		{
			get { return this.outMultiCursorPosition; }
			set { this.outMultiCursorPosition = value; }
		}

		private bool outIsShowMultiCursor = true;
		public bool OutIsShowMultiCursor
		{
			get { return this.outIsShowMultiCursor; }
			set { this.outIsShowMultiCursor = value; }

		}

		private bool outGroupConfig = true;
		public bool OutGroupConfig
		{
			get { return this.outGroupConfig; }
			set { this.outGroupConfig = value; }
		}

		private bool outShowSignals = true;
		public bool OutShowSignals
		{
			get { return this.outShowSignals; }
			set { this.outShowSignals = value; }
		}
	}

	public class WindowSettingWriter
	{
		public MainFrame MainFrame;

		/// <summary>
		/// When this is null every appender returns without writing anything.
		/// </summary>
		private TrendWindowSetting windowSetting;
		private Base64Util base64;
		/// <summary>
		/// Holds the host name from the last call that had a non-empty location list; it stays
		/// empty until such a call.
		/// </summary>
		private string szHostName = "";

		public WindowSettingWriter(TrendWindowSetting setting)
		{
			this.windowSetting = setting;
			// Encodes LoggingSettingName and GroupConfig Name as text under the internal encoding;
			// signal names instead go through Convert.ToBase64String on raw bytes.
			this.base64 = new Base64Util(Define.internalEncoding);
		}

		public void AppendChildTrend(XmlDocument xmlDoc, GroupSetting gs)
		{
			// Both sections are switched off because locations is null here and
			// AppendChildLocation would otherwise read its Count.
			windowSetting.OutPositon = false;
			windowSetting.OutLocation = false;
			Rectangle rct = new Rectangle(0, 0, 0, 0);
			List<LocationOfFile> locs = null;
			AppendChildTrend(xmlDoc, rct, locs, gs);
		}
		public void AppendChildTrend(XmlDocument xmlDoc, Rectangle position, List<LocationOfFile> locations, GroupSetting gs)
		{
			if (xmlDoc == null)
			{
				return;
			}

			// LoadXml replaces whatever the document held, so FirstChild below is the new Trend
			// element.
			xmlDoc.LoadXml("<Trend></Trend>");
			this.AppendChildPosition(xmlDoc, xmlDoc.FirstChild, position);
			this.AppendChildLocation(xmlDoc, xmlDoc.FirstChild, locations);
			if (locations != null && locations.Count > 0)
			{
				// The host name of the first location is remembered for later GroupConfig output;
				// an empty list keeps the host name already remembered.
				szHostName = locations[0].HostName;
			}
			this.AppendChildGroupSetting(xmlDoc, xmlDoc.FirstChild, gs);
		}

		/// <summary>
		/// 追加XML書き込み（データFLOW関連）
		/// </summary>
		public void AppendChildTrend(
			XmlDocument xmlDoc,
			GroupSetting groupSetting,
			Define.DATA_SCIENCE_MONITOR_TYPE monitorType,
			Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType,
			GroupSetting graphPropGroupSetting)
		{
			//ロケーションは設定しないように変更。
			windowSetting.OutPositon = false;
			windowSetting.OutLocation = false;

			Rectangle position = new Rectangle(0, 0, 0, 0);
			List<LocationOfFile>locations = null;

			// Rectangle.Empty makes AppendChildRealTimeECInfo leave out the history window
			// position.
			this.AppendChildTrend(xmlDoc, position, locations, groupSetting, monitorType, settingType,
				graphPropGroupSetting, Rectangle.Empty);
		}

		/// <summary>
		/// 追加XML書き込み（データFLOW関連）
		/// </summary>
		public void AppendChildTrend(
			XmlDocument xmlDoc,
			Rectangle position,
			List<LocationOfFile> locations,
			GroupSetting groupSetting,
			Define.DATA_SCIENCE_MONITOR_TYPE monitorType,
			Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType,
			GroupSetting graphPropGroupSetting,
			Rectangle historyWindowRectangle)
		{
			if (xmlDoc == null)
			{
				return;
			}

			xmlDoc.LoadXml("<Trend></Trend>");
			this.AppendChildPosition(xmlDoc, xmlDoc.FirstChild, position);
			this.AppendChildLocation(xmlDoc, xmlDoc.FirstChild, locations);
			if (locations != null && locations.Count > 0)
			{
				szHostName = locations[0].HostName;
			}
			this.AppendChildGroupSetting(xmlDoc, xmlDoc.FirstChild, groupSetting);
			// RealTimeECInfo goes in after GroupSetting, so it ends up as the last child of Trend.
			this.AppendChildRealTimeECInfo(xmlDoc, xmlDoc.FirstChild, monitorType, settingType,
				graphPropGroupSetting, historyWindowRectangle);
		}

		private void AppendChildPosition(XmlDocument xmlDoc, XmlNode xmlNode, Rectangle position)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutPositon == false)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			ht["Width"] = position.Width.ToString();
			ht["Height"] = position.Height.ToString();
			ht["X"] = position.X.ToString();
			ht["Y"] = position.Y.ToString();

			xmlNode.AppendChild(ParseElement(xmlDoc, "Position", ht));
		}

		private void AppendChildLocation(XmlDocument xmlDoc, XmlNode xmlNode, List<LocationOfFile> locations)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutLocation == false)
			{
				return;
			}

			// The Locations element is built detached and attached only after every Location has
			// been added.
			XmlNode locationsNode = xmlDoc.CreateElement("Locations");

			// One ConnectDataUtil is reused for every location; both connect-data properties are
			// reassigned on each pass before exporting.
			ConnectDataUtil util = new ConnectDataUtil();
			for (int i = 0; i < locations.Count; i++)
			{
				Hashtable ht = new Hashtable();
				ht["Path"] = locations[i].Path;
				// ServerAddress is omitted when null, while the other location fields are written
				// unconditionally.
				if (locations[i].ServerAddress != null)
				{
					ht["ServerAddress"] = locations[i].ServerAddress.ToString();
				}
				ht["ConnectionType"] = locations[i].ConnectionType.ToString();
				ht["StorageMedium"] = locations[i].StorageMedium.ToString();
				ht["SelectObject"] = locations[i].SelectObject.ToString();
				ht["LoggingSettingNo"] = locations[i].LoggingSettingNo.ToString();
				ht["LoggingSettingName"] = this.base64.Encode(locations[i].LoggingSettingName);
				ht["HostName"] = locations[i].HostName;

				// AppendChild returns the appended node, so n is the Location element that
				// receives the exported connection data children.
				XmlNode n = locationsNode.AppendChild(ParseElement(xmlDoc, "Location", ht));
				util.CDZCnctData = locations[i].DzConnectData;
				util.ConnectDataString = locations[i].ConnectString;
				util.ExportXmlNode(xmlDoc, ref n);

				//共通接続先文字列を追加(3.7.0 I/F)
				util.ConnectCommonData = locations[i].ConnectCommonData;
				util.ExportConnectCommonDataNode(xmlDoc, ref n);
			}

			xmlNode.AppendChild(locationsNode);
		}

		private void AppendChildGroupSetting(XmlDocument xmlDoc, XmlNode xmlNode, GroupSetting gs)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutGroupSetting == false)
			{
				return;
			}

			Hashtable ht = new Hashtable();

			// An empty table gives a bare GroupSetting element; its children come from the three
			// calls below, each under its own flag.
			XmlNode gsNode = xmlNode.AppendChild(ParseElement(xmlDoc, "GroupSetting", ht));


			XmlAttribute codePageAttr = xmlDoc.CreateAttribute("CodePage");
			codePageAttr.Value = gs.CurrentCodePage.ToString();
			gsNode.Attributes.Append(codePageAttr);


			AppendChildGroupUserSetting(xmlDoc, gsNode, gs.UserSetting);
			AppendChildGroupConfig(xmlDoc, gsNode, gs.Config);
			AppendChildShowSignals(xmlDoc, gsNode, gs);
		}

		private void AppendChildGroupUserSetting(XmlDocument xmlDoc, XmlNode xmlNode, GroupUserSetting gus)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutGroupUserSetting == false)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			// Several values are written in more than one form: TimeLabelKind carries the _compat
			// value and DateTimeLabelKind the current one, and the view rate appears as
			// ViewRateScale38, ViewRateScale34 and ViewRate.
			ht["IsHightright"] = gus.IsHightright.ToString();
			ht["IsBoldLine"] = gus.IsBoldLine.ToString();
			ht["TimeLabelKind"] = gus.TimeLabelKind_compat.ToString();
			ht["DateTimeLabelKind"] = gus.TimeLabelKind.ToString();
			ht["IsGraphLegend"] = gus.IsGraphLegend.ToString();
			ht["IsShowSignalName"] = gus.IsShowSignalName.ToString();
			ht["IsShowCursorLabel"] = gus.IsShowCursorLabel.ToString();
			ht["ViewRateScale38"] = gus.ViewRate.ToString();
			ht["ViewRateScale34"] = gus.ViewRate_compat_Ex38.ToString();
			ht["ViewRate"] = gus.ViewRate_compat.ToString();
			ht["FocusSignalNo"] = gus.FocusSignalNo.ToString();
			ht["FontSizeLevel"] = gus.FontSizeLevel.ToString();
			ht["IsShowVerticalGrid"] = gus.IsShowVerticalGrid.ToString();
			ht["IsShowHorizontalGrid"] = gus.IsShowHorizontalGrid.ToString();
			// Scrollbar and cursor values each have a flag of their own, so they can be left out
			// while the rest of GroupUserSetting is still written.
			if (this.windowSetting.OutScrollbarPosition)
			{
				ht["ScrollbarPosition"] = gus.ScrollbarPosition.ToString();
			}
			if (this.windowSetting.OutCursorPosition)
			{
				ht["CursorPosition"] = gus.CursorPosition.ToString();
			}
			if (this.windowSetting.OutMultiCursorPosition)
			{
				ht["MultiCursorPosition"] = gus.MultiCursorPosition.ToString();
			}
			if (this.windowSetting.OutIsShowMultiCursor)
			{
				ht["IsShowMultiCursor"] = gus.IsShowMultiCursor.ToString();
			}
			xmlNode.AppendChild(ParseElement(xmlDoc, "GroupUserSetting", ht));
		}

		private void AppendChildGroupConfig(XmlDocument xmlDoc, XmlNode xmlNode, GroupConfig gc)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutGroupConfig == false)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			ht["No"] = gc.No.ToString();
			ht["Name"] = this.base64.Encode(gc.Name);

			// Connection, storage and file fields exist only on LoggingConfig; for other
			// GroupConfig types only No and Name are written.
			LoggingConfig lc = gc as LoggingConfig;
			if (lc != null)
			{
				ht["ConnectionType"] = lc.ConnectionType.ToString();
				if (lc.IPAddress != null)
				{
					ht["IPAddress"] = lc.IPAddress.ToString();
				}
				ht["StorageMedium"] = lc.StorageMedium.ToString();
				ht["LoggingObject"] = lc.LoggingObject.ToString();
				ht["FilePath1"] = lc.FilePath1;
				ht["FilePath2"] = lc.FilePath2;
				ht["FormatType"] = lc.FormatType.ToString();
				ht["szConnectString"] = lc.ConnectString;

				// Takes the host name remembered from the locations, not a value from lc.
				ht["HostName"] = szHostName;
			}

			XmlElement xmlEle = ParseElement(xmlDoc, "GroupConfig", ht);
			// The nested RealTimeMonitorSetting is added only when the info passes
			// IsValidRealTimeMonitorSettingInfo.
			if ((gc != null) &&
				(this.IsValidRealTimeMonitorSettingInfo(gc.RealTimeMonitorSettingInfo)))
			{
				// SetFileVersion receives gc.LoggingObject before GetRealTimeMonitorSettingNode
				// serializes the info.
				gc.RealTimeMonitorSettingInfo.SetFileVersion(gc.LoggingObject);
				XmlNode rtmsNode = this.GetRealTimeMonitorSettingNode(gc.RealTimeMonitorSettingInfo);
				if (rtmsNode != null)
				{
					// A node from another XmlDocument cannot be appended directly; ImportNode with
					// deep set to true copies it and all its descendants into xmlDoc.
					XmlNode setNode = xmlDoc.ImportNode(rtmsNode, true);
					xmlEle.AppendChild(setNode);
				}
			}

			xmlNode.AppendChild(xmlEle);
		}

		/// <summary>
		/// リアルタイムモニタ設定情報が有効かどうかを取得する
		/// </summary>
		private bool IsValidRealTimeMonitorSettingInfo(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
		{
			// Valid means at least one device plus non-null timing and trigger settings, each with
			// a condition; the checks short-circuit and any failure returns false.
			if((realTimeMonitorSettingInfo != null)&&
			   (realTimeMonitorSettingInfo.DeviceSetting != null)&&
			   (realTimeMonitorSettingInfo.DeviceSetting.Devices != null)&&
			   (realTimeMonitorSettingInfo.DeviceSetting.Devices.Count >= 1)&&
			   (realTimeMonitorSettingInfo.MonitorConditionSetting.TimingSetting != null)&&
			   (realTimeMonitorSettingInfo.MonitorConditionSetting.TimingSetting.TimingCondition != null)&&
			   (realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting != null)&&
			   (realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting.TriggerCondition != null))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// リアルタイムモニタ設定情報のXMLノードを取得する
		/// </summary>
		private XmlNode GetRealTimeMonitorSettingNode(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
		{
			XmlNode node = null;

			RealTimeMonitorSettingWriter writer = new RealTimeMonitorSettingWriter();
			Byte[] bData;
			RealTimeMonitorSettingWriter.WriteResult result = writer.WriteSettingToBuffers(realTimeMonitorSettingInfo, out bData);

			// Any writer result other than No_Error aborts the whole write with a plain Exception
			// that propagates out of AppendChildTrend.
			if (result !=  RealTimeMonitorSettingWriter.WriteResult.No_Error)
			{
				throw new Exception();
			}

			using (MemoryStream ms = new MemoryStream(bData))
	        {
				// ドキュメントを読み込む
				XmlDocument tempDoc = new XmlDocument();
				ms.Position = 0;
				// The buffer is parsed as a complete document; SelectSingleNode then finds
				// RealTimeMonitorSetting only as the root element and returns null otherwise, in
				// which case the caller adds nothing.
				tempDoc.Load(ms);

				// ファイルを元にノードを取得
				node = tempDoc.SelectSingleNode("RealTimeMonitorSetting");
			}

			// ノードを返す
			return node;
		}

		private void AppendChildShowSignals(XmlDocument xmlDoc, XmlNode xmlNode, GroupSetting gs)
		{
			if (this.windowSetting == null)
			{
				return;
			}
			if (this.windowSetting.OutShowSignals == false)
			{
				return;
			}

			XmlElement ssNode = xmlDoc.CreateElement("ShowSignals");

			// Only the first ShowSignalCount entries of the group are written, and null entries
			// are skipped without a placeholder element.
			for (int i = 0; i < gs.ShowSignalCount; i++)
			{
				SignalSetting ss = gs[i];
				if (ss != null)
				{
					AppendChildSignalSetting(xmlDoc, ssNode, ss);
				}
			}

			xmlNode.AppendChild(ssNode);
		}

		private void AppendChildSignalSetting(XmlDocument xmlDoc, XmlNode xmlNode, SignalSetting ss)
		{
			if (this.windowSetting == null)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			ht["LineColorNum"] = ss.LineColorNum.ToString();
			ht["LineStyle"] = ss.LineStyle.ToString();
			// Limits and draw ratios are formatted through NumberFormatConverter rather than
			// ToString.
			ht["UpperLimit"] = NumberFormatConverter.ToString(ss.UpperLimit);
			ht["LowerLimit"] = NumberFormatConverter.ToString(ss.LowerLimit);
			ht["RatioOfDrawY"] = NumberFormatConverter.ToString(ss.RatioOfDrawY);
			ht["RatioOfDrawHeight"] = NumberFormatConverter.ToString(ss.RatioOfDrawHeight);
			ht["IsVisible"] = ss.IsVisible.ToString();
			ht["IsLogScale"] = ss.IsLogScale.ToString();

			ht["ScalingOperator1"] = ss.ScalingOperator1.ToString();
			ht["ScalingValue1"] = ss.ScalingValue1.ToString();
			ht["ScalingOperator2"] = ss.ScalingOperator2.ToString();
			ht["ScalingValue2"] = ss.ScalingValue2.ToString();

			XmlNode n = xmlNode.AppendChild(ParseElement(xmlDoc, "SignalSetting", ht));

			// SignalConfig becomes a child of this SignalSetting element, not a sibling.
			this.AppendChildSignalConfig(xmlDoc, n, ss.Config);
		}

		private void AppendChildSignalConfig(XmlDocument xmlDoc, XmlNode xmlNode, SignalConfig sc)
		{
			if (this.windowSetting == null)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			ht["No"] = sc.No.ToString();
			// The name is stored from its raw bytes, with no text encoding step.
			ht["Name"] = Convert.ToBase64String(sc.RawName);
			ht["DataType"] = sc.DataType.ToString();
			ht["DataSize"] = sc.DataSize.ToString();

			xmlNode.AppendChild(ParseElement(xmlDoc, "SignalConfig", ht));
		}

		/// <summary>
		/// 実時間EC関連情報をXMLに追加する
		/// </summary>
		private void AppendChildRealTimeECInfo(XmlDocument xmlDoc, XmlNode xmlNode,
			Define.DATA_SCIENCE_MONITOR_TYPE monitorType,
			Define.DATA_SCIENCE_FLOW_SETTING_TYPE settingType,
			GroupSetting graphPropGroupSetting,
			Rectangle historyWindowRectangle)
		{
			// Unlike the other sections, RealTimeECInfo has no flag of its own and is written
			// whenever windowSetting is set.
			if (this.windowSetting == null)
			{
				return;
			}

			Hashtable ht = new Hashtable();
			ht["MonitorType"] = monitorType.ToString();
			ht["SettingType"] = settingType.ToString();
			XmlNode realTimeNode = xmlNode.AppendChild(ParseElement(xmlDoc, "RealTimeECInfo", ht));

			// グラフ表示プロパティ情報があれば追加する
			if (graphPropGroupSetting != null)
			{
				// The graph property group goes inside RealTimeECInfo with the same layout and the
				// same flags as the main GroupSetting.
				this.AppendChildGroupSetting(xmlDoc, realTimeNode, graphPropGroupSetting);
			}
			//履歴ウィンドウのポジション情報があれば追加する
			if(historyWindowRectangle != Rectangle.Empty)
			{
				// AppendChildPosition still checks OutPositon, so a non-empty history rectangle is
				// dropped when that flag is false.
				this.AppendChildPosition(xmlDoc, realTimeNode, historyWindowRectangle);
			}
		}

		/// <summary>
		/// Builds one element with a child element per table entry, named by the key and holding
		/// the value as text; the casts require string keys and values.
		/// </summary>
		private XmlElement ParseElement(XmlDocument xmlDoc, string elementName, Hashtable attibutes)
		{
			XmlElement xmlEl = xmlDoc.CreateElement(elementName);

			// Hashtable does not keep insertion order, so sibling order in the output need not
			// match the order in which callers filled the table.
			foreach (DictionaryEntry entry in attibutes)
			{
				XmlElement xmlElSub = xmlDoc.CreateElement((string)entry.Key);
				XmlText xmlTxt = xmlDoc.CreateTextNode((string)entry.Value);
				xmlElSub.AppendChild(xmlTxt);
				xmlEl.AppendChild(xmlElSub);
			}

			return xmlEl;
		}
	}
}
