namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// ヘッダのレイアウト: the header box at the top of the printable area, and where its text starts
	/// inside it.
	/// </summary>
	public class HeaderLayout
	{
		protected PrintMargin margins;
		protected int width;
		protected int height;
		protected int innerMargin = PrintLayouter.ToInch(200);

		public HeaderLayout(PrintMargin margins, int width, int height)
		{
			this.margins = margins;
			this.width = width;
			this.height = height;
		}

		public virtual int X { get { return margins.Left; } }
		public virtual int Y { get { return margins.Top; } }
		public virtual int Width { get { return width; } }
		public virtual int Height { get { return height; } }
		public int InnerMargin { get { return innerMargin; } }
		public int InnerOffsetX { get { return X + innerMargin; } }
		public int InnerOffsetY { get { return Y + innerMargin; } }
	}
}
