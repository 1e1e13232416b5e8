// Stand-in for the commercial grid control's owner-draw arguments: the handler may change the text,
// image or style of the cell, or draw it itself and set Handled.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public class OwnerDrawCellEventArgs : EventArgs
	{
		public OwnerDrawCellEventArgs(Graphics g, int row, int col, Rectangle bounds, CellStyle style, string text, Image image)
		{
			Graphics = g; Row = row; Col = col; Bounds = bounds; Style = style; Text = text; Image = image;
		}
		public Graphics Graphics { get; }
		public int Row { get; }
		public int Col { get; }
		public Rectangle Bounds { get; }
		public CellStyle Style { get; set; }
		public string Text { get; set; }
		public Image Image { get; set; }
		public bool Handled { get; set; }
	}
}
