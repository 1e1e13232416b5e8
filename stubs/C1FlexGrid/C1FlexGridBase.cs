// Stand-in for the commercial grid control: a plain control that keeps rows, columns, cell values and
// styles (or shows a bound DataTable / DataView), draws them as a simple grid under fixed header rows
// and beside fixed columns, selects a cell or row on click and edits a cell in a text box.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class C1FlexGridBase : Control, ISupportInitialize
	{
		private readonly VScrollBar vScroll = new VScrollBar();
		private readonly HScrollBar hScroll = new HScrollBar();
		private readonly TextBox textEditor = new TextBox();
		private readonly ComboBox comboEditor = new ComboBox();
		private Control editor;
		private int editRow, editCol;
		private int row = -1, col = -1;
		private bool cursorSet;
		private int resizeCol = -1, resizeX;
		private bool redraw = true;
		private object dataSource;
		private DataView view;

		public C1FlexGridBase()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			Rows = new RowCollection(this);
			Cols = new ColumnCollection(this);
			Styles = new CellStyleCollection(Font);
			BackColor = SystemColors.Window;
			Rows.Count = 50;
			Cols.Count = 10;
			vScroll.Dock = DockStyle.Right;
			hScroll.Dock = DockStyle.Bottom;
			vScroll.Scroll += delegate { Invalidate(); };
			hScroll.Scroll += delegate { Invalidate(); };
			Controls.Add(vScroll);
			Controls.Add(hScroll);
			textEditor.BorderStyle = BorderStyle.None;
			comboEditor.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		#region events
		public event RowColEventHandler AfterEdit;
		public event RowColEventHandler BeforeEdit;
		public event RowColEventHandler LeaveEdit;
		public event RowColEventHandler AfterResizeColumn;
		public event RowColEventHandler CellChanged;
		public event RowColEventHandler CellButtonClick;
		public event EventHandler ChangeEdit;
		public event EventHandler SelChange;
		public event BeforeMouseDownEventHandler BeforeMouseDown;
		public event OwnerDrawCellEventHandler OwnerDrawCell;
		#endregion

		#region properties
		public RowCollection Rows { get; }
		public ColumnCollection Cols { get; }
		public CellStyleCollection Styles { get; }
		public CellRangeCollection MergedRanges { get; } = new CellRangeCollection();
		public GridGlyphs Glyphs { get; } = new GridGlyphs();
		public GridTree Tree { get; } = new GridTree();
		public DrawModeEnum DrawMode { get; set; }
		public AllowDraggingEnum AllowDragging { get; set; }
		public AllowMergingEnum AllowMerging { get; set; }
		public AllowSortingEnum AllowSorting { get; set; }
		public bool AllowEditing { get; set; } = true;
		public bool ExtendLastCol { get; set; }
		public ScrollFlags ScrollOptions { get; set; }
		public ScrollBars ScrollBars { get; set; } = ScrollBars.Both;
		/// <summary>
		/// StyleInfo is only stored in this stub, unlike the real grid, where setting it defines
		/// the grid's styles and reading it describes them.
		/// </summary>
		public string StyleInfo { get; set; }
		/// <summary>"count,fixed,width,width,...": the column count, the fixed columns and the widths of the first columns.</summary>
		public string ColumnInfo
		{
			get
			{
				string s = Cols.Count + "," + Cols.Fixed;
				for (int c = 0; c < Cols.Count; c++) s += "," + Cols[c].Width;
				return s;
			}
			set
			{
				string[] v = value.Split(',');
				Cols.Count = int.Parse(v[0]);
				Cols.Fixed = int.Parse(v[1]);
				for (int c = 0; c + 2 < v.Length && c < Cols.Count; c++) Cols[c].Width = int.Parse(v[c + 2]);
			}
		}
		/// <summary>
		/// In this stub FocusRect, KeyActionEnter, SelectionMode's other settings, DropMode,
		/// ShowCellLabels and ScrollOptions are only stored and change nothing. In the real grid
		/// they shape the focus rectangle, the Enter key, drag and drop, cell tips and scrolling.
		/// </summary>
		public FocusRectEnum FocusRect { get; set; }
		public KeyActionEnum KeyActionEnter { get; set; }
		public SelectionModeEnum SelectionMode { get; set; }
		public ShowButtonsEnum ShowButtons { get; set; }
		public DropModeEnum DropMode { get; set; }
		public bool ShowCellLabels { get; set; }
		public int MouseRow { get; private set; } = -1;
		public int MouseCol { get; private set; } = -1;
		/// <summary>The cell editor while a cell is being edited, otherwise null.</summary>
		public Control Editor
		{
			get { return editor; }
		}
		public bool Redraw
		{
			get { return redraw; }
			set { redraw = value; if (value) Invalidate(); }
		}
		/// <summary>Until a cell is selected the cursor is on the first scrollable cell, as the grid starts.</summary>
		public int Row
		{
			get { return cursorSet ? row : Rows.Count > Rows.Fixed ? Rows.Fixed : -1; }
			set { Select(value, Col); }
		}
		public int Col
		{
			get { return cursorSet ? col : Cols.Count > Cols.Fixed ? Cols.Fixed : -1; }
			set { Select(Row, value); }
		}
		public CellRange Selection
		{
			get
			{
				return SelectionMode == SelectionModeEnum.Row
					? GetCellRange(Row, Cols.Fixed, Row, Cols.Count - 1) : GetCellRange(Row, Col);
			}
		}
		/// <summary>Scroll offset of the scrolling cells (zero or negative, as drawn).</summary>
		public Point ScrollPosition
		{
			get { return new Point(-hScroll.Value, -vScroll.Value); }
			set
			{
				hScroll.Value = Math.Max(hScroll.Minimum, Math.Min(hScroll.Maximum, -value.X));
				vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(vScroll.Maximum, -value.Y));
				Invalidate();
			}
		}
		public ScrollBars ScrollBarsVisible
		{
			get { return (ScrollBars)((hScroll.Visible ? 1 : 0) | (vScroll.Visible ? 2 : 0)); }
		}
		/// <summary>A DataTable or DataView: a column per field after the fixed columns, a row per view row after the fixed rows.</summary>
		public object DataSource
		{
			get { return dataSource; }
			// Only a DataTable or DataView binds in this stub. Any other value is stored, but the
			// rows and columns stay as they were, whereas the real grid also binds other list
			// sources.
			set
			{
				if (view != null) view.ListChanged -= View_ListChanged;
				dataSource = value;
				view = value as DataView ?? (value as DataTable)?.DefaultView;
				if (view == null) return;
				view.ListChanged += View_ListChanged;
				Cols.Count = Cols.Fixed + view.Table.Columns.Count;
				Bind();
				for (int i = 0; i < view.Table.Columns.Count; i++)
				{
					DataColumn dc = view.Table.Columns[i];
					Column c = Cols[Cols.Fixed + i];
					c.Name = dc.ColumnName;
					c.DataType = dc.DataType;
					if (Rows.Fixed > 0) Rows[0].Data[c] = dc.Caption;
				}
			}
		}
		#endregion

		#region cells
		public object this[int row, int col]
		{
			get
			{
				Row r = Rows[row];
				Column c = Cols[col];
				if (r.Item != null && c.Name != null && r.Item.Row.Table.Columns.Contains(c.Name))
				{
					object v = r.Item[c.Name];
					return v is DBNull ? null : v;
				}
				object o;
				return r.Data.TryGetValue(c, out o) ? o : null;
			}
			set
			{
				// as the callers expect, setting a cell to the value it holds changes nothing and raises no CellChanged
				if (Equals(this[row, col], value)) return;
				Row r = Rows[row];
				Column c = Cols[col];
				if (r.Item != null && c.Name != null && r.Item.Row.Table.Columns.Contains(c.Name))
				{
					r.Item[c.Name] = value ?? DBNull.Value;
				}
				else
				{
					r.Data[c] = value;
				}
				CellChanged?.Invoke(this, new RowColEventArgs(row, col));
				Invalidate();
			}
		}
		public string GetDataDisplay(int row, int col)
		{
			object v = this[row, col];
			System.Collections.IDictionary map = Cols[col].DataMap;
			if (v != null && map != null && map.Contains(v)) v = map[v];
			return v == null ? "" : v.ToString();
		}
		public void SetCellStyle(int row, int col, CellStyle style)
		{
			Rows[row].Styles[Cols[col]] = style;
			Invalidate();
		}
		/// <summary>The style set on the cell itself, or null.</summary>
		public CellStyle GetCellStyle(int row, int col)
		{
			CellStyle s;
			return Rows[row].Styles.TryGetValue(Cols[col], out s) ? s : null;
		}
		/// <summary>The style the cell is drawn with: its own, else its row's, else Fixed or Normal.</summary>
		public CellStyle GetCellStyleDisplay(int row, int col)
		{
			return GetCellStyle(row, col) ?? Rows[row].Style ?? (row < Rows.Fixed || col < Cols.Fixed ? Styles.Fixed : Styles.Normal);
		}
		public void SetCellImage(int row, int col, Image image)
		{
			Rows[row].Images[Cols[col]] = image;
			Invalidate();
		}
		public CellRange GetCellRange(int row, int col)
		{
			return GetCellRange(row, col, row, col);
		}
		public CellRange GetCellRange(int r1, int c1, int r2, int c2)
		{
			return new CellRange(this, r1, c1, r2, c2);
		}
		/// <summary>Inserts a row at the index with the tab-separated values in its columns.</summary>
		public Row AddItem(string item, int index)
		{
			Row r = new Row(this);
			Rows.List.Insert(index, r);
			string[] values = item.Split('\t');
			for (int i = 0; i < values.Length && i < Cols.Count; i++) r.Data[Cols[i]] = values[i];
			Changed();
			return r;
		}
		/// <summary>Removes the last row.</summary>
		public void RemoveItem()
		{
			Rows.Count = Rows.Count - 1;
		}
		#endregion

		#region selection, hit test, layout
		public void Select(int row, int col)
		{
			if (row >= Rows.Count) row = Rows.Count - 1;
			if (col >= Cols.Count) col = Cols.Count - 1;
			if (row == Row && col == Col && cursorSet) return;
			cursorSet = true;
			this.row = row;
			this.col = col;
			ShowCell(row);
			Invalidate();
			SelChange?.Invoke(this, EventArgs.Empty);
		}
		public HitTestInfo HitTest()
		{
			Point p = PointToClient(MousePosition);
			return HitTest(p.X, p.Y);
		}
		public HitTestInfo HitTest(int x, int y)
		{
			int hr = -1, hc = -1;
			if (DataArea.Contains(x, y))
			{
				for (int r = 0, top = 0; r < Rows.Count && hr < 0; r++)
				{
					int h = Rows[r].Visible ? Rows[r].Height : 0;
					int t = r < Rows.Fixed ? top : top - vScroll.Value;
					if (y >= t && y < t + h && (r < Rows.Fixed || y >= Extent(true, true))) hr = r;
					top += h;
				}
				for (int c = 0; c < Cols.Count && hc < 0; c++)
				{
					Rectangle rc = GetCellRect(0, c, false);
					if (x >= rc.Left && x < rc.Right && (c < Cols.Fixed || x >= Extent(false, true))) hc = c;
				}
			}
			return new HitTestInfo(hr, hc, x, y);
		}
		/// <summary>The cell's rectangle in client coordinates (fixed rows and columns do not scroll).</summary>
		public Rectangle GetCellRect(int row, int col, bool show)
		{
			if (show) ShowCell(row);
			int x = Cols[col].Left, y = 0;
			for (int r = 0; r < row; r++) if (Rows[r].Visible) y += Rows[r].Height;
			if (col >= Cols.Fixed) x -= hScroll.Value;
			if (row >= Rows.Fixed) y -= vScroll.Value;
			int w = Cols[col].Visible ? Cols[col].Width : 0;
			if (ExtendLastCol && col == Cols.Count - 1) w = Math.Max(w, DataArea.Right - x);
			return new Rectangle(x, y, w, Rows[row].Visible ? Rows[row].Height : 0);
		}
		private Rectangle DataArea
		{
			get { return new Rectangle(0, 0, ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0), ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0)); }
		}
		private int Extent(bool rows, bool fixedOnly)
		{
			int n = 0;
			if (rows) for (int r = 0; r < (fixedOnly ? Math.Min(Rows.Fixed, Rows.Count) : Rows.Count); r++) n += Rows[r].Visible ? Rows[r].Height : 0;
			else for (int c = 0; c < (fixedOnly ? Math.Min(Cols.Fixed, Cols.Count) : Cols.Count); c++) n += Cols[c].Visible ? Cols[c].Width : 0;
			return n;
		}
		/// <summary>Scrolls so that the row is inside the visible data area.</summary>
		private void ShowCell(int row)
		{
			if (row < Rows.Fixed || row >= Rows.Count) return;
			Rectangle rc = GetCellRect(row, 0, false);
			int top = Extent(true, true);
			if (rc.Top < top) vScroll.Value = Math.Max(0, vScroll.Value - (top - rc.Top));
			else if (rc.Bottom > DataArea.Bottom) vScroll.Value = Math.Min(vScroll.Maximum, vScroll.Value + rc.Bottom - DataArea.Bottom);
		}
		/// <summary>Sizes the scroll bars after rows, columns or the control's size changed.</summary>
		internal void Changed()
		{
			int h = Extent(true, false), w = Extent(false, false);
			vScroll.Visible = (ScrollBars & ScrollBars.Vertical) != 0 && h > ClientSize.Height;
			hScroll.Visible = (ScrollBars & ScrollBars.Horizontal) != 0 && w > ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
			vScroll.Maximum = Math.Max(0, h - DataArea.Height + vScroll.LargeChange - 1);
			hScroll.Maximum = Math.Max(0, w - DataArea.Width + hScroll.LargeChange - 1);
			vScroll.SmallChange = Rows.DefaultSize;
			if (!vScroll.Visible) vScroll.Value = 0;
			if (!hScroll.Visible) hScroll.Value = 0;
			Invalidate();
		}
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (Rows != null) Changed();
		}
		#endregion

		#region binding
		internal void FixedChanged()
		{
			if (view != null) Bind();
			Changed();
		}
		private void View_ListChanged(object sender, ListChangedEventArgs e)
		{
			// a filter set on a worker thread is shown by the control's own thread
			if (InvokeRequired) Invoke(new MethodInvoker(Bind));
			else Bind();
		}
		/// <summary>Keeps the fixed rows and makes one row for each row of the view after them.</summary>
		private void Bind()
		{
			for (int i = 0; i < Rows.Fixed; i++)
			{
				if (i >= Rows.List.Count || Rows.List[i].Item != null) Rows.List.Insert(i, new Row(this));
			}
			Rows.List.RemoveRange(Rows.Fixed, Rows.List.Count - Rows.Fixed);
			foreach (DataRowView item in view)
			{
				Rows.List.Add(new Row(this) { Item = item });
			}
			if (row >= Rows.Count) row = Rows.Count - 1;
			Changed();
		}
		#endregion

		#region drawing
		/// <summary>The control's colour and font are those of the Normal style.</summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			Styles.Normal.BackColor = BackColor;
			base.OnBackColorChanged(e);
		}
		protected override void OnFontChanged(EventArgs e)
		{
			Styles.Normal.Font = Font;
			base.OnFontChanged(e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			if (!redraw) return;
			Graphics g = e.Graphics;
			g.Clear(Styles.EmptyArea.BackColor);
			Rectangle area = DataArea;
			int fixedW = Extent(false, true), fixedH = Extent(true, true);
			for (int r = 0, top = 0; r < Rows.Count; r++)
			{
				int h = Rows[r].Visible ? Rows[r].Height : 0;
				int y = r < Rows.Fixed ? top : top - vScroll.Value;
				top += h;
				if (y >= area.Bottom) break;
				if (h == 0 || y + h <= (r < Rows.Fixed ? 0 : fixedH)) continue;
				for (int c = 0; c < Cols.Count; c++)
				{
					Rectangle rc = GetCellRect(0, c, false);
					rc = new Rectangle(rc.X, y, rc.Width, h);
					if (!Merge(r, c, ref rc)) continue;
					// scrolling cells are clipped off the fixed rows and columns they pass under
					Rectangle clip = Rectangle.FromLTRB(c < Cols.Fixed ? 0 : fixedW, r < Rows.Fixed ? 0 : fixedH, area.Right, area.Bottom);
					clip.Intersect(rc);
					if (clip.Width <= 0 || clip.Height <= 0 || !clip.IntersectsWith(e.ClipRectangle)) continue;
					g.SetClip(clip);
					DrawCell(g, r, c, rc);
				}
			}
			g.ResetClip();
		}
		/// <summary>False for a cell hidden under a merged range; the range's first cell gets the range's rectangle.</summary>
		private bool Merge(int r, int c, ref Rectangle rc)
		{
			// In this stub any mode but None merges just the ranges listed in MergedRanges. In the
			// real grid, FixedOnly merges neighbouring fixed cells that hold equal contents, and
			// only Custom reads MergedRanges.
			if (AllowMerging == AllowMergingEnum.None) return true;
			foreach (CellRange m in MergedRanges)
			{
				if (!m.Contains(r, c)) continue;
				if (r != Math.Min(m.r1, m.r2) || c != Math.Min(m.c1, m.c2)) return false;
				rc = Rectangle.Union(rc, GetCellRect(Math.Max(m.r1, m.r2), Math.Max(m.c1, m.c2), false));
			}
			return true;
		}
		private void DrawCell(Graphics g, int r, int c, Rectangle rc)
		{
			CellStyle style = GetCellStyleDisplay(r, c);
			Image image;
			Rows[r].Images.TryGetValue(Cols[c], out image);
			string text = GetDataDisplay(r, c);
			if (DrawMode == DrawModeEnum.OwnerDraw)
			{
				OwnerDrawCellEventArgs e = new OwnerDrawCellEventArgs(g, r, c, rc, style, text, image);
				OwnerDrawCell?.Invoke(this, e);
				if (e.Handled) return;
				style = e.Style; text = e.Text; image = e.Image;
			}
			bool selected = r >= Rows.Fixed && c >= Cols.Fixed && Selection.Contains(r, c);
			Color back = selected ? Styles.Highlight.BackColor : style.BackColor.IsEmpty ? Styles.Normal.BackColor : style.BackColor;
			Color fore = selected && !Styles.Highlight.ForeColor.IsEmpty ? Styles.Highlight.ForeColor : style.ForeColor.IsEmpty ? Styles.Normal.ForeColor : style.ForeColor;
			using (Brush b = new SolidBrush(back)) g.FillRectangle(b, rc);
			if (style.Border.Width > 0)
			{
				using (Pen p = new Pen(style.Border.Color)) g.DrawRectangle(p, rc.X - 1, rc.Y - 1, rc.Width, rc.Height);
			}
			Rectangle inner = new Rectangle(rc.X + style.Margins.Left, rc.Y + style.Margins.Top, rc.Width - style.Margins.Horizontal, rc.Height - style.Margins.Vertical);
			if (Rows[r].Node != null && c == Tree.Column)
			{
				// tree rows are indented by their level
				inner.X += Rows[r].Node.Level * Tree.Indent;
				inner.Width -= Rows[r].Node.Level * Tree.Indent;
			}
			if (image != null)
			{
				Rectangle ir = Cols[c].ImageAlign == ImageAlignEnum.Stretch ? inner : new Rectangle(inner.X, inner.Y + (inner.Height - image.Height) / 2, image.Width, image.Height);
				g.DrawImage(image, ir);
				inner.X += ir.Width + 2;
				inner.Width -= ir.Width + 2;
			}
			// This stub always draws text on the left and ignores the style's alignment. In the
			// real grid, the General alignment puts numbers on the right.
			TextRenderer.DrawText(g, text, style.Font ?? Font, inner, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (Cols[c].ComboList == "..." && ShowButtons != ShowButtonsEnum.WhenEditing && r >= Rows.Fixed)
			{
				ControlPaint.DrawButton(g, new Rectangle(rc.Right - 16, rc.Y, 16, rc.Height), ButtonState.Normal);
			}
		}
		#endregion

		#region mouse and keys
		protected override void OnMouseDown(MouseEventArgs e)
		{
			BeforeMouseDownEventArgs be = new BeforeMouseDownEventArgs(e);
			BeforeMouseDown?.Invoke(this, be);
			if (!be.Cancel)
			{
				Focus();
				HitTestInfo hit = HitTest(e.X, e.Y);
				resizeCol = ColumnEdgeAt(e.X, e.Y);
				if (resizeCol >= 0)
				{
					resizeX = e.X - Cols[resizeCol].Width;
				}
				else if (hit.Row >= Rows.Fixed && hit.Column >= Cols.Fixed)
				{
					Select(hit.Row, hit.Column);
					if (Cols[hit.Column].ComboList == "..." && e.X >= GetCellRect(hit.Row, hit.Column, false).Right - 16)
					{
						CellButtonClick?.Invoke(this, new RowColEventArgs(hit.Row, hit.Column));
					}
				}
			}
			base.OnMouseDown(e);
		}
		/// <summary>The resizable column whose right edge in the fixed rows is at the point, or -1.</summary>
		private int ColumnEdgeAt(int x, int y)
		{
			if (y >= Extent(true, true)) return -1;
			for (int c = 0; c < Cols.Count; c++)
			{
				if (Cols[c].Visible && Cols[c].AllowResizing && Math.Abs(GetCellRect(0, c, false).Right - x) <= 3) return c;
			}
			return -1;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			HitTestInfo hit = HitTest(e.X, e.Y);
			MouseRow = hit.Row;
			MouseCol = hit.Column;
			if (resizeCol >= 0) Cols[resizeCol].Width = Math.Max(1, e.X - resizeX);
			Cursor = resizeCol >= 0 || ColumnEdgeAt(e.X, e.Y) >= 0 ? Cursors.VSplit : Cursors.Default;
			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (resizeCol >= 0)
			{
				int c = resizeCol;
				resizeCol = -1;
				AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, c));
			}
			base.OnMouseUp(e);
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			ScrollPosition = new Point(ScrollPosition.X, ScrollPosition.Y + e.Delta / 120 * 3 * Rows.DefaultSize);
			base.OnMouseWheel(e);
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			if (row >= Rows.Fixed && col >= Cols.Fixed && AllowEditing && Cols[col].AllowEditing) StartEditing(row, col);
			base.OnDoubleClick(e);
		}
		protected override bool IsInputKey(Keys keyData)
		{
			return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			// Only the arrow keys and F2 are handled in this stub. The real grid also moves with
			// Page Up, Page Down, Home and End, and starts editing when a character is typed.
			int r = row, c = col;
			if (e.KeyCode == Keys.Up) r--;
			else if (e.KeyCode == Keys.Down) r++;
			else if (e.KeyCode == Keys.Left) c--;
			else if (e.KeyCode == Keys.Right) c++;
			else if (e.KeyCode == Keys.F2) StartEditing(row, col);
			while (r > row && r < Rows.Count - 1 && !Rows[r].Visible) r++;
			while (r < row && r > Rows.Fixed && !Rows[r].Visible) r--;
			if (r >= Rows.Fixed && r < Rows.Count && c >= Cols.Fixed && c < Cols.Count) Select(r, c);
		}
		#endregion

		#region editing
		/// <summary>Shows an editor over the cell unless BeforeEdit cancels.</summary>
		public bool StartEditing(int row, int col)
		{
			FinishEditing(true);
			RowColEventArgs e = new RowColEventArgs(row, col);
			BeforeEdit?.Invoke(this, e);
			if (e.Cancel) return false;
			string list = Cols[col].ComboList;
			editor = Cols[col].Editor ?? (string.IsNullOrEmpty(list) || list == "..." ? (Control)textEditor : comboEditor);
			if (editor == comboEditor)
			{
				comboEditor.Items.Clear();
				comboEditor.Items.AddRange(list.Split('|'));
			}
			editRow = row;
			editCol = col;
			editor.Text = GetDataDisplay(row, col);
			editor.Bounds = GetCellRect(row, col, true);
			Controls.Add(editor);
			editor.TextChanged += Editor_TextChanged;
			editor.KeyDown += Editor_KeyDown;
			editor.Leave += Editor_Leave;
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			return true;
		}
		/// <summary>Hides the editor; when saving, the editor's text goes to the cell (converted to the column's type) and AfterEdit is raised.</summary>
		private void FinishEditing(bool save)
		{
			Control ed = editor;
			if (ed == null) return;
			LeaveEdit?.Invoke(this, new RowColEventArgs(editRow, editCol));
			editor = null;
			ed.TextChanged -= Editor_TextChanged;
			ed.KeyDown -= Editor_KeyDown;
			ed.Leave -= Editor_Leave;
			ed.Hide();
			Controls.Remove(ed);
			if (save)
			{
				Type type = Cols[editCol].DataType;
				object value = ed.Text;
				try
				{
					if (type != null && type != typeof(string) && ed.Text != "") value = Convert.ChangeType(ed.Text, type);
					this[editRow, editCol] = value;
					AfterEdit?.Invoke(this, new RowColEventArgs(editRow, editCol));
				}
				catch (FormatException) { }
				catch (InvalidCastException) { }
			}
			Focus();
		}
		private void Editor_TextChanged(object sender, EventArgs e)
		{
			ChangeEdit?.Invoke(this, e);
		}
		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				FinishEditing(e.KeyCode == Keys.Enter);
			}
		}
		private void Editor_Leave(object sender, EventArgs e)
		{
			FinishEditing(true);
		}
		#endregion

		public void BeginInit()
		{
		}
		public void EndInit()
		{
			Changed();
		}
	}
}
