// Stand-in for the commercial grid control's cell border: width and colour of the grid lines.
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public class CellBorder
	{
		public int Width { get; set; } = 1;
		public Color Color { get; set; } = SystemColors.ControlDark;
	}
}
