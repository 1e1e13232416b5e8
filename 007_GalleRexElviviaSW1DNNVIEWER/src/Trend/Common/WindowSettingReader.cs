/*
 * Turns the XML under a Trend node back into window bounds, file locations and group settings.
 * Most values go through Read, so a value that is absent or badly formatted leaves its target
 * unchanged. Group settings can be read in two ways: into a new group built from the saved
 * signals, or applied to an existing group. In both cases the saved shown signals are matched by
 * number, data type and raw name bytes. The caller learns through the Conflict flags about saved
 * signals that found no match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// Reads back what WindowSettingWriter writes under a Trend node: Position, Locations and the
	/// GroupSetting (user setting, shown signals). Signals are matched to the group's signals by
	/// number, name and data type; a saved signal with no match is reported as a conflict.
	/// </summary>
	public partial class WindowSettingReader
	{
		/// <summary>
		/// Flags, so further conflict kinds can be OR-ed together; All currently equals Signals.
		/// </summary>
		[Flags]
		public enum Conflict
		{
			Nothing = 0,
			Signals = 1,
			All = Signals
		}

		/// <summary>
		/// Returns null both for a null parent and for a missing child, which Read treats as "not
		/// saved".
		/// </summary>
		private static string Text(XmlNode node, string name)
		{
			XmlNode child = node == null ? null : node.SelectSingleNode(name);
			return child == null ? null : child.InnerText;
		}

		/// <summary>
		/// Only FormatException is swallowed. An ArgumentException from Enum.Parse on an unknown
		/// name, or an OverflowException from int.Parse, reaches the caller.
		/// </summary>
		private static void Read(XmlNode node, string name, Action<string> set)
		{
			string text = Text(node, name);
			if (text != null)
			{
				try
				{
					set(text);
				}
				catch (FormatException)
				{
				}
			}
		}

		/// <summary>The window bounds; fields that are not saved keep the given value.</summary>
		public void ReadPositon(XmlNode trendNode, ref Rectangle rect)
		{
			XmlNode node = trendNode.SelectSingleNode("Position");
			// Lambdas cannot capture a ref parameter, so the setters work on a copy that is
			// written back. Example: rect (0,0,800,600) with only X=10 saved gives (10,0,800,600).
			Rectangle r = rect;
			Read(node, "X", s => r.X = int.Parse(s));
			Read(node, "Y", s => r.Y = int.Parse(s));
			Read(node, "Width", s => r.Width = int.Parse(s));
			Read(node, "Height", s => r.Height = int.Parse(s));
			rect = r;
		}

		/// <summary>Adds the saved file locations to the list.</summary>
		public void ReadLocation(XmlNode trendNode, List<LocationOfFile> locations)
		{
			XmlNodeList nodes = trendNode.SelectNodes("Locations/Location");
			Base64Util base64 = new Base64Util(internalEncoding);
			foreach (XmlNode node in nodes)
			{
				// One LocationOfFile is added per Location element, even when every child is
				// missing.
				LocationOfFile location = new LocationOfFile();
				Read(node, "Path", s => location.Path = s);
				Read(node, "ServerAddress", s => location.ServerAddress = IPAddress.Parse(s));
				Read(node, "ConnectionType", s => location.ConnectionType = (UNIT_CONNECTION_TYPE)Enum.Parse(typeof(UNIT_CONNECTION_TYPE), s));
				Read(node, "StorageMedium", s => location.StorageMedium = (LOGGING_STORAGE_MEDIUM)Enum.Parse(typeof(LOGGING_STORAGE_MEDIUM), s));
				Read(node, "SelectObject", s => location.SelectObject = (LOGGING_OBJECT)Enum.Parse(typeof(LOGGING_OBJECT), s));
				Read(node, "LoggingSettingNo", s => location.LoggingSettingNo = int.Parse(s));
				// The name is stored Base64-encoded and decoded with internalEncoding.
				Read(node, "LoggingSettingName", s => location.LoggingSettingName = base64.Decode(s));
				Read(node, "HostName", s => location.HostName = s);
				locations.Add(location);
			}
		}

		/// <summary>Signal numbers of the saved shown signals, in saved order.</summary>
		public List<long> ReadShowSignalConfigNos(XmlNode trendNode)
		{
			List<long> nos = new List<long>();
			foreach (XmlNode node in trendNode.SelectNodes("GroupSetting/ShowSignals/SignalSetting/SignalConfig/No"))
			{
				// This parses directly, not through Read, so a non-numeric No throws a
				// FormatException to the caller.
				nos.Add(long.Parse(node.InnerText));
			}
			return nos;
		}

		/// <summary>A new group built from the saved signals, with the saved settings applied.</summary>
		public void ReadGroupSetting(XmlNode trendNode, out GroupSetting gs)
		{
			ArrayList signals = new ArrayList();
			foreach (XmlNode node in trendNode.SelectNodes("GroupSetting/ShowSignals/SignalSetting/SignalConfig"))
			{
				// Each saved signal becomes one new config, and the group is built from these in
				// saved order.
				SignalConfig sc = SignalConfigFactory.CreateInstance();
				ReadSignalConfig(node, sc);
				signals.Add(sc);
			}
			gs = GroupSettingFactory.CreateInstance(signals);
			// This pairs group signals with saved configs by index and copies the saved numbers
			// onto them, so the matching below finds them by number.
			for (int i = 0; i < gs.AllSignalCount; i++)
			{
				((SignalSetting)gs.AllSignals[i]).Config.No = ((SignalConfig)signals[i]).No;
			}
			Conflict conflict;
			// The same node is applied to the new group. The conflict result is not used here.
			ReadGroupSetting(trendNode, gs, out conflict);
		}

		/// <summary>
		/// Applies the saved user setting and the saved signal settings to the group. Only the saved
		/// signals stay shown; saved signals the group lacks set Conflict.Signals.
		/// </summary>
		public void ReadGroupSetting(XmlNode trendNode, GroupSetting gs, out Conflict conflict)
		{
			conflict = Conflict.Nothing;
			XmlNode gsNode = trendNode.SelectSingleNode("GroupSetting");
			if (gsNode == null || gs == null)
			{
				return;
			}
			// The code page is read with int.Parse, outside Read, so a malformed attribute throws.
			XmlAttribute codePage = gsNode.Attributes["CodePage"];
			if (codePage != null)
			{
				gs.CurrentCodePage = int.Parse(codePage.Value);
			}
			// The user setting is applied even when no signal is saved.
			ReadGroupUserSetting(gsNode.SelectSingleNode("GroupUserSetting"), gs.UserSetting);

			XmlNodeList saved = gsNode.SelectNodes("ShowSignals/SignalSetting");
			// With no saved signals, the group's show flags are left as they were and
			// UpdateShowSignals is not called.
			if (saved.Count == 0)
			{
				return;
			}
			// Everything is hidden first, so after the loop only matched saved signals are shown.
			foreach (SignalSetting ss in gs.AllSignals)
			{
				ss.IsShow = false;
			}
			foreach (XmlNode node in saved)
			{
				// This is a scratch config used only for matching; its values never enter the
				// group.
				SignalConfig sc = new SignalConfig();
				ReadSignalConfig(node.SelectSingleNode("SignalConfig"), sc);
				SignalSetting target = null;
				foreach (SignalSetting ss in gs.AllSignals)
				{
					// Byte arrays compare by reference with ==, so the names are compared as
					// Base64 strings, which are equal exactly when the bytes are. The first match
					// wins.
					if (ss.Config.No == sc.No && ss.Config.DataType == sc.DataType
						&& Convert.ToBase64String(ss.Config.RawName) == Convert.ToBase64String(sc.RawName))
					{
						target = ss;
						break;
					}
				}
				if (target == null)
				{
					// A saved signal that the group lacks is skipped and flagged; the others still
					// apply.
					conflict |= Conflict.Signals;
					continue;
				}
				target.IsShow = true;
				// If two saved entries match the same signal, the later one's settings overwrite
				// the earlier's.
				ReadSignalSetting(node, target);
			}
			gs.UpdateShowSignals();
		}

		private static void ReadSignalConfig(XmlNode node, SignalConfig sc)
		{
			Read(node, "No", s => sc.No = int.Parse(s));
			// The name is kept as raw bytes, so matching does not depend on any encoding; the
			// comment is not read.
			Read(node, "Name", s => sc.RawName = Convert.FromBase64String(s));
			Read(node, "DataType", s => sc.DataType = (DATA_TYPE)Enum.Parse(typeof(DATA_TYPE), s));
			Read(node, "DataSize", s => sc.DataSize = int.Parse(s));
		}

		private static void ReadSignalSetting(XmlNode node, SignalSetting ss)
		{
			Read(node, "LineColorNum", s => ss.LineColorNum = int.Parse(s));
			Read(node, "LineStyle", s => ss.LineStyle = int.Parse(s));
			Read(node, "UpperLimit", s => ss.UpperLimit = NumberFormatConverter.DoubleParse(s));
			Read(node, "LowerLimit", s => ss.LowerLimit = NumberFormatConverter.DoubleParse(s));
			Read(node, "RatioOfDrawY", s => ss.RatioOfDrawY = NumberFormatConverter.SingleParse(s));
			Read(node, "RatioOfDrawHeight", s => ss.RatioOfDrawHeight = NumberFormatConverter.SingleParse(s));
			Read(node, "IsVisible", s => ss.IsVisible = bool.Parse(s));
			Read(node, "IsLogScale", s => ss.IsLogScale = bool.Parse(s));
			Read(node, "ScalingOperator1", s => ss.ScalingOperator1 = s);
			Read(node, "ScalingValue1", s => ss.ScalingValue1 = s);
			Read(node, "ScalingOperator2", s => ss.ScalingOperator2 = s);
			Read(node, "ScalingValue2", s => ss.ScalingValue2 = s);
		}

		private static void ReadGroupUserSetting(XmlNode node, GroupUserSetting gus)
		{
			if (node == null || gus == null)
			{
				return;
			}
			// Element names are matched as written. DateTimeLabelKind fills TimeLabelKind and
			// ViewRateScale38 fills ViewRate.
			Read(node, "IsHightright", s => gus.IsHightright = bool.Parse(s));
			Read(node, "IsBoldLine", s => gus.IsBoldLine = bool.Parse(s));
			Read(node, "DateTimeLabelKind", s => gus.TimeLabelKind = (Definition.TIME_LABEL_KIND)Enum.Parse(typeof(Definition.TIME_LABEL_KIND), s));
			Read(node, "IsGraphLegend", s => gus.IsGraphLegend = bool.Parse(s));
			Read(node, "IsShowSignalName", s => gus.IsShowSignalName = bool.Parse(s));
			Read(node, "IsShowCursorLabel", s => gus.IsShowCursorLabel = bool.Parse(s));
			Read(node, "ViewRateScale38", s => gus.ViewRate = int.Parse(s));
			Read(node, "FocusSignalNo", s => gus.FocusSignalNo = long.Parse(s));
			Read(node, "FontSizeLevel", s => gus.FontSizeLevel = int.Parse(s));
			Read(node, "IsShowVerticalGrid", s => gus.IsShowVerticalGrid = bool.Parse(s));
			Read(node, "IsShowHorizontalGrid", s => gus.IsShowHorizontalGrid = bool.Parse(s));
			Read(node, "ScrollbarPosition", s => gus.ScrollbarPosition = int.Parse(s));
			Read(node, "CursorPosition", s => gus.CursorPosition = int.Parse(s));
			Read(node, "MultiCursorPosition", s => gus.MultiCursorPosition = int.Parse(s));
			Read(node, "IsShowMultiCursor", s => gus.IsShowMultiCursor = bool.Parse(s));
		}
	}
}
