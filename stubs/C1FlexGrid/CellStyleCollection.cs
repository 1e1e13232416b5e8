// Stand-in for the commercial grid control's style collection: the built-in styles and named ones.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public class CellStyleCollection
	{
		private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>();

		internal CellStyleCollection(Font font)
		{
			Normal.BackColor = SystemColors.Window; Normal.ForeColor = SystemColors.WindowText; Normal.Font = font;
			Fixed.BackColor = SystemColors.Control; Fixed.ForeColor = SystemColors.ControlText;
			Highlight.BackColor = SystemColors.Highlight; Highlight.ForeColor = SystemColors.HighlightText;
			EmptyArea.BackColor = SystemColors.AppWorkspace;
			Frozen.BackColor = SystemColors.Window;
		}
		public CellStyle this[string name]
		{
			get
			{
				CellStyle s;
				return styles.TryGetValue(name, out s) ? s : null;
			}
		}
		public CellStyle this[CellStyleEnum e]
		{
			get { return this[e.ToString()] ?? Add(e.ToString(), null); }
		}
		public CellStyle Normal { get { return this[CellStyleEnum.Normal]; } }
		public CellStyle Fixed { get { return this[CellStyleEnum.Fixed]; } }
		public CellStyle Highlight { get { return this[CellStyleEnum.Highlight]; } }
		public CellStyle EmptyArea { get { return this[CellStyleEnum.EmptyArea]; } }
		public CellStyle Frozen { get { return this[CellStyleEnum.Frozen]; } }
		/// <summary>A named style is based on Normal: its font is Normal's, the grid's, until it gets its own, so it is never null (part 006 measures text with it).</summary>
		public CellStyle Add(string name)
		{
			return Add(name, Normal);
		}
		public CellStyle Add(string name, CellStyle basedOn)
		{
			CellStyle s = new CellStyle(name, basedOn);
			styles[name] = s;
			return s;
		}
	}
}
