// Stand-in for the commercial grid control's hit-test result: the row and column under a point (-1 outside).
namespace C1.Win.C1FlexGrid
{
	public struct HitTestInfo
	{
		public HitTestInfo(int row, int column, int x, int y) { Row = row; Column = column; X = x; Y = y; }
		public int Row { get; }
		public int Column { get; }
		public int X { get; }
		public int Y { get; }
	}
}
