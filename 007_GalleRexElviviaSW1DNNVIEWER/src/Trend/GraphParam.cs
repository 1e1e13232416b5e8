/*
 * Holds one signal's drawing inputs so that two snapshots can be compared field by field: the
 * draw-area layout, the signal row sizes, the GraphPlotInfoManager position and lengths, and the
 * signal's limits and log-scale flag. equals requires every field to match. NealyEquals skips
 * currentPosition, dataLength and allDataLength, so it returns true when only those three differ.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

	/// <summary>
	/// 描画に必要なパラメータを収納するクラス
	/// </summary>
	internal class GraphParam {
		private int signalId;	//信号ID
		private int offsetX;	//オフセットX
		private int offsetY;	//オフセットY
		private int width;		//描画領域の幅
		private int height;		//描画領域の高さ
		private float signalNameHeight;
		private float signalOffsetY;
		private float signalHeight;
		private int currentPosition;
		private int maxLength;
		private int dataLength;
		private int allDataLength;
		private double upperLimit;
		private double lowerLimit;
		private bool isLogScale;

		/// <summary>
		/// Limits and the scale flag are read from gs[signalId] once, here, so later edits to gs do
		/// not change this snapshot.
		/// </summary>
		public GraphParam( GroupSetting gs, GraphPlotInfoManager gpim, int SignalId, int OffsetX, int OffsetY, int Width, int Height, float SignalNameHeight, float SignalOffsetY, float SignalHeight )
		{
			signalId = SignalId;
			offsetX = OffsetX;
			offsetY = OffsetY;
			width = Width;
			height = Height;
			signalNameHeight = SignalNameHeight;
			signalOffsetY = SignalOffsetY;
			signalHeight = SignalHeight;
			currentPosition = gpim.CurrentPosition;
			maxLength = gpim.MaxLength;
			dataLength = gpim.DataLength;
			allDataLength = gpim.AllDataLength;
			upperLimit = gs[signalId].UpperLimit;
			lowerLimit = gs[signalId].LowerLimit;
			isLogScale = gs[signalId].IsLogScale;
		}

		/// <summary>
		/// This is not an override of Object.Equals, so callers must call equals by name. Float and
		/// double fields are compared with !=, so an exact match is required.
		/// </summary>
		public bool equals( GraphParam dist ) {
			if( dist == null )
				return false;
			if( signalId != dist.signalId )
				return false;
			if( offsetX != dist.offsetX )
				return false;
			if( offsetY != dist.offsetY )
				return false;
			if( width != dist.width )
				return false;
			if( height != dist.height )
				return false;
			if( signalNameHeight != dist.signalNameHeight )
				return false;
			if( signalOffsetY != dist.signalOffsetY )
				return false;
			if( signalHeight != dist.signalHeight )
				return false;
			if( currentPosition != dist.currentPosition )
				return false;
			if( maxLength != dist.maxLength )
				return false;
			if( dataLength != dist.dataLength )
				return false;
			if( allDataLength != dist.allDataLength )
				return false;
			if( upperLimit != dist.upperLimit )
				return false;
			if( lowerLimit != dist.lowerLimit )
				return false;
			if( isLogScale != dist.isLogScale )
				return false;
			return true;
		}

		/// <summary>
		/// Same checks as equals except the three position and length values from the plot manager.
		/// For example, two snapshots that differ only in dataLength, 100 against 120, are
		/// NealyEquals but not equals.
		/// </summary>
		public bool NealyEquals(GraphParam dist)
		{
			if (dist == null)
				return false;
			if (signalId != dist.signalId)
				return false;
			if (offsetX != dist.offsetX)
				return false;
			if (offsetY != dist.offsetY)
				return false;
			if (width != dist.width)
				return false;
			if (height != dist.height)
				return false;
			if (signalNameHeight != dist.signalNameHeight)
				return false;
			if (signalOffsetY != dist.signalOffsetY)
				return false;
			if (signalHeight != dist.signalHeight)
				return false;
			if (upperLimit != dist.upperLimit)
				return false;
			if (lowerLimit != dist.lowerLimit)
				return false;
			if (maxLength != dist.maxLength)
				return false;
			if (isLogScale != dist.isLogScale)
				return false;
			return true;
		}

		/// <summary>
		/// Of the stored fields, only DataLength, AllDataLength and IsLogScale can be read from
		/// outside.
		/// </summary>
		public int DataLength
		{
			get
			{
				return dataLength;
			}
		}

		public int AllDataLength
		{
			get
			{
				return allDataLength;
			}
		}

		public bool IsLogScale
		{
			get
			{
				return isLogScale;
			}
		}
	}
}
