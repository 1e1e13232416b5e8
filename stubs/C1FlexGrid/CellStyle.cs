// Stand-in for the commercial grid control's cell style: colours, font, border and margins; an empty
// colour or null font falls back to the grid's Normal style when drawn.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class CellStyle
	{
		public CellStyle(string name, CellStyle basedOn)
		{
			Name = name;
			if (basedOn != null)
			{
				BackColor = basedOn.BackColor; ForeColor = basedOn.ForeColor; Font = basedOn.Font;
				Border.Width = basedOn.Border.Width; Border.Color = basedOn.Border.Color; Margins = basedOn.Margins;
			}
		}
		public string Name { get; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public CellBorder Border { get; } = new CellBorder();
		public Padding Margins { get; set; } = new Padding(2, 1, 2, 1);
	}
}
