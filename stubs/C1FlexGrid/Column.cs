// Stand-in for the commercial grid control's column: size, edit settings, data type and name (the
// bound field), and the caller's own data.
using System;
using System.Collections;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class Column
	{
		private readonly C1FlexGridBase grid;
		private int width = -1;
		private bool visible = true;

		internal Column(C1FlexGridBase grid)
		{
			this.grid = grid;
		}
		public int Width
		{
			get { return width < 0 ? grid.Cols.DefaultSize : width; }
			set { width = value; grid.Changed(); }
		}
		/// <summary>Left edge in the grid's unscrolled coordinates.</summary>
		public int Left
		{
			get
			{
				int x = 0;
				foreach (Column c in grid.Cols.List)
				{
					if (c == this) break;
					if (c.Visible) x += c.Width;
				}
				return x;
			}
		}
		public int Right
		{
			get { return Left + Width; }
		}
		public bool Visible
		{
			get { return visible; }
			set { visible = value; grid.Changed(); }
		}
		public bool AllowEditing { get; set; } = true;
		public bool AllowResizing { get; set; } = true;
		/// <summary>"..." gives the cells a button (CellButtonClick); "a|b|c" edits with a drop-down list.</summary>
		public string ComboList { get; set; }
		public Control Editor { get; set; }
		public ImageAlignEnum ImageAlign { get; set; }
		public Type DataType { get; set; }
		public string Name { get; set; }
		public object UserData { get; set; }
		public IDictionary DataMap { get; set; }
		public void Invalidate()
		{
			grid.Invalidate();
		}
	}
}
