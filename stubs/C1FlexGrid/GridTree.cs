// Stand-in for the commercial grid control's outline tree settings: the column that shows the tree and
// the indent per level.
namespace C1.Win.C1FlexGrid
{
	public class GridTree
	{
		public int Column { get; set; } = -1;
		public int Indent { get; set; } = 16;
	}
}
