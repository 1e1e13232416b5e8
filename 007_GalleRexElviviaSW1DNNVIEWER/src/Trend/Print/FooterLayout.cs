namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// フッタのレイアウト: the footer box at the bottom of the printable area, and where its text
	/// starts inside it.
	/// </summary>
	public class FooterLayout
	{
		protected PrintMargin margins;
		protected int width;
		protected int height;
		protected PrintLayouter parent;
		protected int innerMargin = PrintLayouter.ToInch(200);

		public FooterLayout(PrintMargin margins, int width, int height, PrintLayouter parent)
		{
			this.margins = margins;
			this.width = width;
			this.height = height;
			this.parent = parent;
		}

		public virtual int X { get { return margins.Left; } }
		public virtual int Y { get { return margins.Top + parent.CanvasHeight - height; } }
		public virtual int Width { get { return width; } }
		public virtual int Height { get { return height; } }
		public int InnerOffsetX { get { return X + innerMargin; } }

		/// <summary>Top of the footer's last text row (the main cursor).</summary>
		public int Y0 { get { return Y + height - innerMargin - parent.FooterFont.Height; } }
		/// <summary>Top of the row above Y0 (the second cursor's time).</summary>
		public int Y1 { get { return Y0 - parent.FooterFont.Height - innerMargin; } }
		/// <summary>Top of the row above Y1 (the difference of the cursors).</summary>
		public int Y2 { get { return Y1 - parent.FooterFont.Height - innerMargin; } }
	}
}
