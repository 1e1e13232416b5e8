using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// Text of a cursor's position as the time label kind asks: the sample's index, or its date and
	/// time (a sample without a valid time shows its index).
	/// </summary>
	public class LabelFormat
	{
		private static readonly LabelFormat instance = new LabelFormat();

		public static LabelFormat GetInstance()
		{
			return instance;
		}

		private static bool IsIndex(GroupSetting gs, GraphPlotInfo info)
		{
			return gs.UserSetting.TimeLabelKind == Definition.TIME_LABEL_KIND.INDEX || !info.IsValidDateTime;
		}

		public string GetCursorTime(GraphPlotInfoManager gpim, int index, GroupSetting gs)
		{
			GraphPlotInfo info = gpim == null ? null : gpim.GetAllPeriodSignalInfoByIndex(index);
			if (info == null || gs == null)
			{
				return string.Empty;
			}
			return IsIndex(gs, info) ? info.Index.ToString() : DateUtil.MakeDateTimeStringWithMillisecond(info.DateTime);
		}

		/// <summary>The cursor's position with its label, for the status bar.</summary>
		public string GetStatusBarCursorTime(GraphPlotInfoManager gpim, int index, GroupSetting gs)
		{
			GraphPlotInfo info = gpim == null ? null : gpim.GetAllPeriodSignalInfoByIndex(index);
			if (info == null || gs == null)
			{
				return string.Empty;
			}
			return (IsIndex(gs, info) ? Resources.VIEWER_CURSOR_INDEX_LBL : Resources.VIEWER_CURSOR_TIME_LBL) + " : " + GetCursorTime(gpim, index, gs);
		}
	}
}
