/*
 * Both public methods load the file into a ViewSettingReader and read it onto a copy made by
 * CopyOf. Only on success is the copy copied into the ref argument. A conflict only brings up a
 * message, and the setting is still applied. Apply also compares the shown signals and asks before
 * a change that needs the graph cleared.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
	/// <summary>
	/// グラフ設定の反映: reads a view setting file onto a copy of the group setting and copies it
	/// into the given group setting, which the window holds, only when reading succeeded. A setting
	/// that shows other signals needs the graph cleared, which the user confirms first.
	/// </summary>
	public class ViewSettingApply
	{
		public bool Apply(IWin32Window owner, FileInfo file, ref GroupSetting groupSetting, out bool isNeedClearGraph)
		{
			isNeedClearGraph = false;
			ViewSettingReader reader = Load(file);
			// Reading onto a copy leaves groupSetting untouched when reading fails or the user
			// cancels.
			GroupSetting copy = CopyOf(groupSetting);
			bool conflicting;
			if (!reader.ReadTrend(copy, out conflicting))
			{
				MessageBoxEx.Show(owner, string.Format(Resources.VIEWER_MSG_NOT_VIEW_SETTING_FILE, file.Name), Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// This is set before the question, so it stays true when the user cancels and false is
			// returned.
			isNeedClearGraph = !SameShowSignals(groupSetting, copy);
			if (isNeedClearGraph && MessageBoxEx.Show(owner, Resources.VIEWER_MSG_SET_VIEW_SETTING_CONFIRM_CLEAR_GRAPH, Define.VIEWER_TITLE,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
			{
				return false;
			}
			if (conflicting)
			{
				MessageBoxEx.Show(owner, Resources.VIEWER_MSG_VIEW_SETTING_CONFLICT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			groupSetting.Copy(copy);
			return true;
		}

		/// <summary>
		/// Unlike Apply, a failed read shows no message and the shown signals are not compared.
		/// </summary>
		public bool ApplyRealTimeECInfo(IWin32Window owner, FileInfo file, ref GroupSetting graphPropGroupSetting)
		{
			GroupSetting copy = CopyOf(graphPropGroupSetting);
			bool conflicting;
			if (!Load(file).ReadRealTimeECInfo(copy, out conflicting))
			{
				return false;
			}
			if (conflicting)
			{
				MessageBoxEx.Show(owner, Resources.VIEWER_MSG_VIEW_SETTING_CONFLICT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			graphPropGroupSetting.Copy(copy);
			return true;
		}

		private static ViewSettingReader Load(FileInfo file)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs named in the file are not fetched. Load
			// errors are not caught here.
			doc.XmlResolver = null;
			doc.Load(file.FullName);
			return new ViewSettingReader(doc);
		}

		private static GroupSetting CopyOf(GroupSetting gs)
		{
			GroupSetting copy = GroupSettingFactory.CreateInstance(gs.AllSignals);
			copy.Copy(gs);
			return copy;
		}

		private static bool SameShowSignals(GroupSetting a, GroupSetting b)
		{
			// Order counts: signal numbers [1,2] and [2,1] are treated as different.
			if (a.ShowSignalCount != b.ShowSignalCount)
			{
				return false;
			}
			for (int i = 0; i < a.ShowSignalCount; i++)
			{
				if (a[i].Config.No != b[i].Config.No)
				{
					return false;
				}
			}
			return true;
		}
	}
}
