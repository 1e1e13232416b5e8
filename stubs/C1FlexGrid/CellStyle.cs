// Stand-in for the commercial grid control's cell style: colours, font, border and margins; an empty
// colour falls back to the grid's Normal style when drawn, and a style without its own font takes the
// font of the style it is based on (the grid's font for Normal), when it changes too.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class CellStyle
	{
		public CellStyle(string name, CellStyle basedOn)
		{
			Name = name;
			this.basedOn = basedOn;
			if (basedOn != null)
			{
				BackColor = basedOn.BackColor; ForeColor = basedOn.ForeColor;
				Border.Width = basedOn.Border.Width; Border.Color = basedOn.Border.Color; Margins = basedOn.Margins;
			}
		}
		public string Name { get; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		private readonly CellStyle basedOn;
		private Font font;
		public Font Font { get { return font ?? basedOn?.Font; } set { font = value; } }
		public CellBorder Border { get; } = new CellBorder();
		public Padding Margins { get; set; } = new Padding(2, 1, 2, 1);
	}
}
