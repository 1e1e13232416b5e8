using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
	/// <summary>
	/// A span in which samples were lost, between two plotted samples; AscendingOrderNumber is the
	/// position in the data where the loss was found.
	/// </summary>
	public class LossSamplingSpanInfo : BaseSpanInfo
	{
		public uint AscendingOrderNumber { get; set; }

		public LossSamplingSpanInfo() { }

		public LossSamplingSpanInfo(DateTime startDateTime, DateTime endDateTime, uint ascendingOrderNumber)
			: base(startDateTime, endDateTime)
		{
			AscendingOrderNumber = ascendingOrderNumber;
		}
	}
}
