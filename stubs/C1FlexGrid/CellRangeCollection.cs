// Stand-in for the commercial grid control's merged ranges: cells of a range are drawn as one cell
// showing the top left value.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
	public class CellRangeCollection : List<CellRange>
	{
	}
}
