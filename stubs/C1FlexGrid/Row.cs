// Stand-in for the commercial grid control's row: its cells' values, styles and images, and, when the
// grid is bound, the data row it shows.
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public class Row
	{
		private readonly C1FlexGridBase grid;
		private int height = -1;
		private bool visible = true;
		internal readonly Dictionary<Column, object> Data = new Dictionary<Column, object>();
		internal readonly Dictionary<Column, CellStyle> Styles = new Dictionary<Column, CellStyle>();
		internal readonly Dictionary<Column, Image> Images = new Dictionary<Column, Image>();
		internal DataRowView Item;

		internal Row(C1FlexGridBase grid)
		{
			this.grid = grid;
		}
		public int Height
		{
			get { return height < 0 ? grid.Rows.DefaultSize : height; }
			set { height = value; grid.Changed(); }
		}
		public bool Visible
		{
			get { return visible; }
			set { visible = value; grid.Changed(); }
		}
		public Node Node { get; internal set; }
		public CellStyle Style { get; set; }
		internal int Index
		{
			get { return grid.Rows.List.IndexOf(this); }
		}
		internal C1FlexGridBase Grid
		{
			get { return grid; }
		}
	}
}
