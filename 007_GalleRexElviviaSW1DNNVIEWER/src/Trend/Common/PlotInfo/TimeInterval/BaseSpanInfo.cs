using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
	/// <summary>
	/// A span of time on the time axis, ordered by its start and then its end.
	/// </summary>
	public class BaseSpanInfo : IComparable
	{
		public DateTime StartDateTime { get; set; }
		public DateTime EndDateTime { get; set; }

		public BaseSpanInfo() { }

		public BaseSpanInfo(DateTime startDateTime, DateTime endDateTime)
		{
			StartDateTime = startDateTime;
			EndDateTime = endDateTime;
		}

		public int CompareTo(object obj)
		{
			BaseSpanInfo other = (BaseSpanInfo)obj;
			int result = StartDateTime.CompareTo(other.StartDateTime);
			return result != 0 ? result : EndDateTime.CompareTo(other.EndDateTime);
		}
	}
}
