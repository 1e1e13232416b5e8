// Stand-in for the commercial grid control's row/column event arguments.
using System.ComponentModel;

namespace C1.Win.C1FlexGrid
{
	public class RowColEventArgs : CancelEventArgs
	{
		public RowColEventArgs(int row, int col) { Row = row; Col = col; }
		public int Row { get; }
		public int Col { get; }
	}
}
