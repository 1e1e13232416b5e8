// Stand-in for the commercial grid control's glyphs: small check box and tree images, drawn on first use.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class GridGlyphs
	{
		private readonly Dictionary<GlyphEnum, Image> images = new Dictionary<GlyphEnum, Image>();

		/// <summary>
		/// This stub has no setter, unlike the real grid, where a glyph's image can be replaced.
		/// </summary>
		public Image this[GlyphEnum glyph]
		{
			get
			{
				Image image;
				if (!images.TryGetValue(glyph, out image))
				{
					Bitmap b = new Bitmap(13, 13);
					using (Graphics g = Graphics.FromImage(b))
					{
						if (glyph == GlyphEnum.Collapsed || glyph == GlyphEnum.Expanded)
						{
							g.FillRectangle(Brushes.White, 2, 2, 8, 8);
							g.DrawRectangle(Pens.Gray, 2, 2, 8, 8);
							g.DrawLine(Pens.Black, 4, 6, 8, 6);
							if (glyph == GlyphEnum.Collapsed) g.DrawLine(Pens.Black, 6, 4, 6, 8);
						}
						else
						{
							ControlPaint.DrawCheckBox(g, 0, 0, 13, 13, glyph == GlyphEnum.Unchecked ? ButtonState.Normal
								: glyph == GlyphEnum.Checked ? ButtonState.Checked : ButtonState.Checked | ButtonState.Inactive);
						}
					}
					images[glyph] = image = b;
				}
				return image;
			}
		}
	}
}
