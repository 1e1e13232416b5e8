using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
	/// <summary>
	/// ÔČánŹŔĎî
	/// </summary>
	public class InvaridSpanInfo : BaseSpanInfo
	{
		/// <summary>
		/// Ě§ŠĆtÎłRXgN^B
		/// </summary>
		public InvaridSpanInfo() { }

        /// <summary>
        /// Ě§ŠĆtÎłRXgN^B
        /// </summary>
        /// <param name="startDateTime">nNú</param>
        /// <param name="endDateTime">I¹ú</param>
        public InvaridSpanInfo(DateTime startDateTime, DateTime endDateTime) : base(startDateTime, endDateTime) { }
	}
}
