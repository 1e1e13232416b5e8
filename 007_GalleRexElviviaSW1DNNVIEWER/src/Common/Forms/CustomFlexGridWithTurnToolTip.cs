using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
	/// <summary>
	/// A grid that shows a cell's whole text in a tool tip when the cell is too narrow for it
	/// (ShowToolTip for data cells, ShowHeaderToolTip for fixed cells), and lets the owner look at
	/// a mouse move before the grid handles it (BeforeMouseMove).
	/// </summary>
	public class CustomFlexGridWithTurnToolTip : C1FlexGrid
	{
		public delegate void BeforeMouseMoveEventHandler(object sender, MouseEventArgs e);

		public event BeforeMouseMoveEventHandler BeforeMouseMove;

		public bool ShowToolTip { get; set; }
		public bool ShowHeaderToolTip { get; set; }
		/// <summary>Width of the image drawn at the left of a cell, which its text does not get.</summary>
		public int LeftCellImageWidth { get; set; }

		private readonly ToolTip toolTip = new ToolTip();
		private int tipRow = -1, tipCol = -1;

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// a hidden grid takes no mouse move, as on Windows (Mono still hands it one queued before it was hidden)
			if (!Visible)
			{
				return;
			}
			BeforeMouseMove?.Invoke(this, e);
			base.OnMouseMove(e);
			HitTestInfo hit = HitTest(e.X, e.Y);
			if (hit.Row == tipRow && hit.Column == tipCol)
			{
				return;
			}
			tipRow = hit.Row;
			tipCol = hit.Column;
			toolTip.SetToolTip(this, GetTurnedText(hit.Row, hit.Column));
		}

		/// <summary>The cell's text when it is cut off and tool tips are on for it; otherwise null.</summary>
		private string GetTurnedText(int row, int col)
		{
			if (row < 0 || col < 0 || row >= Rows.Count || col >= Cols.Count)
			{
				return null;
			}
			bool isFixed = row < Rows.Fixed || col < Cols.Fixed;
			if (isFixed ? !ShowHeaderToolTip : !ShowToolTip)
			{
				return null;
			}
			string text = GetDataDisplay(row, col);
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			Size size = TextRenderer.MeasureText(text, Font);
			return size.Width > GetCellRect(row, col, false).Width - LeftCellImageWidth ? text : null;
		}
	}
}
