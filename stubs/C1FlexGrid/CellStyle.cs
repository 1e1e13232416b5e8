// Stand-in for the commercial grid control's cell style: colours, font, border and margins. A style
// without its own back colour, fore colour or font takes those of the style it is based on (Normal's
// back colour and font are the grid's), when they change too; a colour still empty falls back to the
// grid's Normal style when drawn. Border and margins are copied from the base style when it is made.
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
				Border.Width = basedOn.Border.Width; Border.Color = basedOn.Border.Color; Margins = basedOn.Margins;
			}
		}
		public string Name { get; }
		private readonly CellStyle basedOn;
		private Color backColor, foreColor;
		public Color BackColor { get { return backColor.IsEmpty && basedOn != null ? basedOn.BackColor : backColor; } set { backColor = value; } }
		public Color ForeColor { get { return foreColor.IsEmpty && basedOn != null ? basedOn.ForeColor : foreColor; } set { foreColor = value; } }
		private Font font;
		public Font Font { get { return font ?? basedOn?.Font; } set { font = value; } }
		public CellBorder Border { get; } = new CellBorder();
		public Padding Margins { get; set; } = new Padding(2, 1, 2, 1);
	}
}
