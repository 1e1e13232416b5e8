using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval
{
	/// <summary>
	/// 時間間隔表示用グラフ情報配列: the samples of one file keyed and sorted by their time (several
	/// samples may share a time), with the spans of invalid times and of lost samples.
	/// </summary>
	public class GraphPlotInfoArrayForTimeInterval
	{
		public SortedList<DateTime, List<GraphPlotInfoForTimeInterval>> GraphPlotInfoMap { get; }
			= new SortedList<DateTime, List<GraphPlotInfoForTimeInterval>>();
		public List<InvaridSpanInfo> InvaridSpanInfoList { get; set; } = new List<InvaridSpanInfo>();
		public List<LossSamplingSpanInfo> LossSamplingSpanInfoList { get; set; } = new List<LossSamplingSpanInfo>();

		public DateTime MinDateTime
		{
			get { return GraphPlotInfoMap.Count == 0 ? DateTime.MinValue : GraphPlotInfoMap.Keys[0]; }
		}

		public DateTime MaxDateTime
		{
			get { return GraphPlotInfoMap.Count == 0 ? DateTime.MinValue : GraphPlotInfoMap.Keys[GraphPlotInfoMap.Count - 1]; }
		}

		public uint MinIndex { get; private set; } = uint.MaxValue;
		public uint MaxIndex { get; private set; }

		public void AddGraphPlotInfo(GraphPlotInfoForTimeInterval info)
		{
			List<GraphPlotInfoForTimeInterval> list;
			if (!GraphPlotInfoMap.TryGetValue(info.DataDateTime, out list))
			{
				list = new List<GraphPlotInfoForTimeInterval>();
				GraphPlotInfoMap.Add(info.DataDateTime, list);
			}
			list.Add(info);
			MinIndex = Math.Min(MinIndex, info.DataIndex);
			MaxIndex = Math.Max(MaxIndex, info.DataIndex);
		}

		/// <summary>The first sample at the time, or null.</summary>
		public GraphPlotInfoForTimeInterval GetGraphPlotInfo(DateTime dateTime)
		{
			List<GraphPlotInfoForTimeInterval> list;
			return GraphPlotInfoMap.TryGetValue(dateTime, out list) && list.Count > 0 ? list[0] : null;
		}

		public void AddInvaridSpanInfo(DateTime startDateTime, DateTime endDateTime)
		{
			InvaridSpanInfoList.Add(new InvaridSpanInfo(startDateTime, endDateTime));
		}

		public void AddLossSamplingSpanInfo(DateTime startDateTime, DateTime endDateTime, uint ascendingOrderNumber)
		{
			LossSamplingSpanInfoList.Add(new LossSamplingSpanInfo(startDateTime, endDateTime, ascendingOrderNumber));
		}

		/// <summary>
		/// Sets preDateTime to the last sample time before target and postDateTime to the first one
		/// after it. Outside the samples both sides take the nearest end sample, so a drawn period
		/// reaching past the data still starts and ends on samples.
		/// </summary>
		public void SearchPreAndPostDateTime(ref DateTime preDateTime, ref DateTime postDateTime, DateTime targetDateTime)
		{
			IList<DateTime> keys = GraphPlotInfoMap.Keys;
			int low = 0, high = keys.Count - 1;
			while (low <= high)
			{
				int mid = (low + high) / 2;
				if (keys[mid] < targetDateTime)
				{
					low = mid + 1;
				}
				else
				{
					high = mid - 1;
				}
			}
			if (keys.Count == 0)
			{
				return;
			}
			// keys[high] < target <= keys[low]
			preDateTime = keys[System.Math.Max(high, 0)];
			int post = low < keys.Count && keys[low] == targetDateTime ? low + 1 : low;
			postDateTime = keys[System.Math.Min(post, keys.Count - 1)];
		}

		public void DisposePlotInfo()
		{
			foreach (List<GraphPlotInfoForTimeInterval> list in GraphPlotInfoMap.Values)
			{
				foreach (GraphPlotInfoForTimeInterval info in list)
				{
					info.DisposeInfo();
				}
			}
			GraphPlotInfoMap.Clear();
			InvaridSpanInfoList.Clear();
			LossSamplingSpanInfoList.Clear();
		}
	}
}
