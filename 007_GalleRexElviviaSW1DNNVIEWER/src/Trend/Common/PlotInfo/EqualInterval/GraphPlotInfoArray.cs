/*
 * Keeps the most recent plot entries in a fixed ring buffer and reads them back oldest first. Add
 * writes at currentPosition, goes back to slot 0 at the end and overwrites the oldest entry once
 * the buffer is full. The indexer turns a logical position into a slot counted from
 * currentPosition. SetMaxSize rebuilds the buffer by adding the entries again oldest first, so
 * shrinking keeps only the newest.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
	public class GraphPlotInfoArray
	{
		private GraphPlotInfo[] plotInfos;
		private int plotInfoSize;
		private int plotInfoCount;
		private int currentPosition;

		public int MaxSize
		{
			get { return this.plotInfoSize; }
		}

		public int Count
		{
			get { return this.plotInfoCount; }
		}

		/// <summary>
		/// Logical index 0 is the oldest entry; any exception, such as an index past the array,
		/// returns null instead of throwing.
		/// </summary>
		public GraphPlotInfo this[int index]
		{
			get
			{
				int arrayIndex = 0;
				try
				{
					arrayIndex = this.GetArrayIndex(index);

					return this.plotInfos[arrayIndex];
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// One extra slot is allocated, so capacity, MaxSize and the cap on Count are all size + 1.
		/// </summary>
		public GraphPlotInfoArray(int size)
		{
			this.plotInfos = new GraphPlotInfo[size + 1];
			this.plotInfoSize = size + 1;
		}

		private int GetArrayIndex(int index)
		{
			//如果是第一次取数据（数组不满）
			if (currentPosition < plotInfoSize &&
				plotInfos[currentPosition] == null)
			{
				//直接返回index
				return index;
			}
			else
			{
				//找到从哪开始
				int offSet = this.currentPosition;

				//超过最大数就从0开始
				if ((offSet + index) >= this.plotInfoSize)
				{
					// Example with MaxSize 4 after adding A to E: the slots hold E, B, C, D and
					// currentPosition is 1, so index 0 maps to slot 1 (B) and index 3 gives 1 + 3
					// - 4 = 0 (E).
					return (offSet + index) - this.plotInfoSize;
				}
				else
				{
					return offSet + index;
				}
			}
		}

		public void Add(GraphPlotInfo info)
		{
			if (this.currentPosition == this.plotInfoSize)
			{
				this.currentPosition = 0;
			}
			this.plotInfos[this.currentPosition++] = info;

			//追加数据的数目
			if (this.plotInfoCount < plotInfoSize)
			{
				this.plotInfoCount++;
			}
		}

		public void Clear()
		{
			this.currentPosition = 0;
			this.plotInfoCount = 0;
			for (int i = 0; i < plotInfoSize; i++)
			{
				this.plotInfos[i] = null;
			}
		}

		public void DisposeArray()
		{
			for (int i = 0; i < plotInfoSize; i++)
			{
				if (this.plotInfos[i] != null)
				{
					this.plotInfos[i].DisposeInfo();
				}
				this.plotInfos[i] = null;
			}
			this.plotInfos = null;
			this.plotInfoSize = 0;
		}

		private void CopyTo(GraphPlotInfoArray dstArray)
		{
			if (dstArray == null)
			{
				return;
			}
			dstArray.currentPosition = this.currentPosition;
			dstArray.plotInfos = this.plotInfos;
			dstArray.plotInfoSize = this.plotInfoSize;
			dstArray.plotInfoCount = this.plotInfoCount;
		}

		public void SetMaxSize(int newSize, GraphPlotInfoArray copyArray)
		{
			if (this == copyArray)
			{
				GraphPlotInfoArray newArray = new GraphPlotInfoArray(newSize);
				for (int i = 0; i < copyArray.Count; i++)
				{
					newArray.Add(copyArray[i]);
				}
				// This instance takes over the new buffer and counters, because the other branch
				// clears this before reading copyArray and would read back empty slots.
				newArray.CopyTo(this);
			}
			else
			{
				this.plotInfoSize = newSize + 1;

				//データを配列にコピー
				plotInfos = new GraphPlotInfo[newSize + 1];
				this.Clear();
				for (int i = 0; i < copyArray.Count; i++)
				{
					this.Add(copyArray[i]);
				}
			}
		}
	}
}
