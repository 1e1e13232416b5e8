// Stand-in for the commercial grid control's cell range: rows r1..r2 and columns c1..c2 of a grid.
using System;

namespace C1.Win.C1FlexGrid
{
	public struct CellRange
	{
		private readonly C1FlexGridBase grid;
		public int r1, c1, r2, c2;

		internal CellRange(C1FlexGridBase grid, int r1, int c1, int r2, int c2)
		{
			this.grid = grid;
			this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2;
		}
		public int TopRow
		{
			get { return Math.Min(r1, r2); }
		}
		/// <summary>The style the range's top left cell is drawn with, leaving out the selection highlight.</summary>
		public CellStyle StyleDisplay
		{
			get { return grid.GetCellStyleDisplay(TopRow, Math.Min(c1, c2)); }
		}
		internal bool Contains(int row, int col)
		{
			return row >= Math.Min(r1, r2) && row <= Math.Max(r1, r2) && col >= Math.Min(c1, c2) && col <= Math.Max(c1, c2);
		}
	}
}
